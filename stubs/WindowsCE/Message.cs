// Stand-in for Microsoft.WindowsCE.Forms.Message (.NET Compact Framework): a window message as
// MessageWindow.WndProc receives it.
namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public int Msg;
    }
}
