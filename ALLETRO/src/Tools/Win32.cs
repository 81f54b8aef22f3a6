/*
 * Wraps three user32 calls so a borderless form can be dragged or resized by sending its window
 * the messages a title bar or border would produce. The HT constants equal the Windows hit-test
 * codes. MoveWindow releases mouse capture before sending the move command, because the control
 * that received the mouse-down holds capture. The results of the native calls are discarded.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ABC.Tools
{
    /// <summary>
    /// user32 消息函数与非客户区命中常量，供无边框窗体拖动、缩放。
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// These are the Windows hit-test values. A window procedure that returns one of them for
        /// WM_NCHITTEST makes that point act as the caption or as that edge or corner of the
        /// border.
        /// </summary>
        public const int HTCLIENT = 1;
        public const int HTCAPTION = 2;
        public const int HTLEFT = 10;
        public const int HTRIGHT = 11;
        public const int HTTOP = 12;
        public const int HTTOPLEFT = 13;
        public const int HTTOPRIGHT = 14;
        public const int HTBOTTOM = 15;
        public const int HTBOTTOMLEFT = 16;
        public const int HTBOTTOMRIGHT = 17;
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool NativeReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool NativePostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr NativeSendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        public static void ReleaseCapture()
        {
            NativeReleaseCapture();
        }

        public static void PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            // PostMessage only queues the message and returns at once, unlike SendMessage below,
            // which waits until the target window has handled it.
            NativePostMessage(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        public static void SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            NativeSendMessage(hWnd, (uint)msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        public static int LoWord(int value)
        {
            // The cast to short sign-extends, because coordinates packed in lParam can be negative
            // on multi-monitor setups: for 0x00C8FFF6, LoWord gives -10 and HiWord gives 200.
            return (short)(value & 0xFFFF);
        }

        public static int HiWord(int value)
        {
            return (short)((value >> 16) & 0xFFFF);
        }

        /// <summary>
        /// 拖动窗体：释放鼠标捕获后发送 WM_SYSCOMMAND(SC_MOVE|HTCAPTION)。
        /// </summary>
        public static void MoveWindow(Form form)
        {
            ReleaseCapture();
            // SC_MOVE | HTCAPTION is 0xF010 | 2 = 0xF012, which starts the system move loop as if
            // the caption were dragged. SendMessage returns only when the user releases the
            // button.
            SendMessage(form.Handle, WM_SYSCOMMAND, SC_MOVE | HTCAPTION, 0);
        }
    }
}
