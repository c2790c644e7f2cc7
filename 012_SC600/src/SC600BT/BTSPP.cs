using System;

namespace SC600BT
{
    /// <summary>
    ///     @ݴ@ڼ϶ngy
    /// </summary>
    public class BTSPP : IDisposable
    {
        BTAPI btDev;

        /// <summary>
        ///     ʶٴ@󻯡
        /// </summary>
        public BTSPP()
        {
            btDev = new BTAPI();
        }

        public void Dispose()
        {
            Close();
        }
        ~BTSPP()
        {
        }

        /// <summary>
        ///     Ȩ@豸T
        /// </summary>
        public int Enable()
        {
            // The int status from BTAPI is returned unchanged.
            return btDev.BTDeviceEnable();
        }

        /// <summary>
        ///     رݻ@豸
        /// </summary>
        public int Disable()
        {
            return btDev.BTDeviceDisable();
        }

        /// <summary>
        ///     &@򿪼@˿
        /// </summary>
        public bool Open()
        {
            return btDev.OpenBTSPP();
        }

        /// <summary>
        ///     ر˿
        /// </summary>
        public void Close()
        {
            btDev.CloseBTSPP();
        }

        /// <summary>
        ///     Ͷ𣨼@L@䣩
        /// </summary>
        public int Write(byte[] buff, uint len)
        {
            // Unlike Read, no length check is made here. The buffer and length go to the device as
            // given.
            return btDev.BTSPPWrite(buff, len);
        }

        /// <summary>
        ///     $@ճ䣨@峤@ڵ@䣩
        /// </summary>
        /// <param name="buff">
        ///     ջ
        /// </param>
        /// <param name="len">
        ///     @峤@ڵ
        /// </param>
        /// <returns>
        ///     @ӷ@䣨@峤@ڵ@䣩
        /// </returns>
        public int Read(byte[] buff, uint len)
        {
            // A zero length, or one larger than the buffer, returns -1 before the device is
            // touched. A null buffer throws instead.
            if (len < 1 || buff.Length < len)
                return -1;
            return btDev.BTSPPRead(buff, len);
        }
    }
}
