/*
 * Walks the child windows of a browser handle through user32 and picks the first one whose window
 * class equals WidgetClassName. The return value tells whether one was found.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ALLETRO.Controls
{
    /// <summary>
    /// 查找浏览器控件内部的渲染窗口句柄
    /// </summary>
    public static class BrowserWidgetHandleFinder
    {
        const string WidgetClassName = "Chrome_RenderWidgetHostHWND";

        delegate bool EnumWindowProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        public static bool TryFindHandle(IntPtr browserHandle, out IntPtr widgetHandle)
        {
            IntPtr found = IntPtr.Zero;
            // The callback returns false on the first match to stop the enumeration, so when
            // several windows match only the first one seen is kept. Class names longer than the
            // 256-character buffer are truncated and cannot match.
            EnumChildWindows(browserHandle, (h, l) =>
            {
                StringBuilder name = new StringBuilder(256);
                GetClassName(h, name, name.Capacity);
                if (name.ToString() == WidgetClassName)
                {
                    found = h;
                    return false;
                }
                return true;
            }, IntPtr.Zero);
            widgetHandle = found;
            return found != IntPtr.Zero;
        }
    }
}
