/*
 * Declares the virtual Bluetooth SPP operations that BTAPI overrides; any member left
 * un-overridden does nothing and returns true or 0.
 */
namespace SC600BT
{
    abstract class BaseAPI
    {
        static BaseAPI()
        {
        }
        internal virtual bool OpenBTSPP()
        { return true; }
        internal virtual void CloseBTSPP()
        { }
        internal virtual int BTSPPWrite(byte[] buff, uint len)
        { return 0; }
        internal virtual int BTSPPRead(byte[] buff, uint len)
        { return 0; }
        internal virtual int BTDeviceEnable()
        { return 0; }
        internal virtual int BTDeviceDisable()
        { return 0; }
    }
}
