// Stand-in for Microsoft.WindowsCE.Forms.MessageWindow (.NET Compact Framework): an invisible window that
// receives the messages posted to it (or broadcast) and hands each to WndProc. The window and its queue live
// in the coredll stand-in (stubs/native/coredll.c); a background thread takes the messages off the queue.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
    public class MessageWindow
    {
        [StructLayout(LayoutKind.Sequential)]
        struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int x, y;
        }

        [DllImport("coredll.dll")]
        static extern IntPtr CreateWindowExW(uint exStyle, IntPtr cls, IntPtr name, uint style, int x, int y, int w, int h,
            IntPtr parent, IntPtr menu, IntPtr inst, IntPtr param);

        [DllImport("coredll.dll")]
        static extern bool PeekMessageW(out MSG msg, IntPtr hwnd, uint min, uint max, uint remove);

        const uint PM_REMOVE = 1;
        readonly IntPtr hwnd;

        public MessageWindow()
        {
            hwnd = CreateWindowExW(0, IntPtr.Zero, IntPtr.Zero, 0, 0, 0, 0, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            if (hwnd == IntPtr.Zero) return;
            Thread pump = new Thread(Pump);
            pump.IsBackground = true;
            pump.Start();
        }

        void Pump()
        {
            while (true)
            {
                MSG m;
                if (!PeekMessageW(out m, hwnd, 0, 0, PM_REMOVE))
                {
                    Thread.Sleep(20);
                    continue;
                }
                Message msg = new Message();
                msg.Msg = (int)m.message;
                WndProc(ref msg);
            }
        }

        protected virtual void WndProc(ref Message m)
        {
        }
    }
}
