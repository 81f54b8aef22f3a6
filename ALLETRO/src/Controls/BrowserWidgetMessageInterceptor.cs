/*
 * Subclasses an existing native window so every message goes to the callback first; returning true
 * swallows it. The handle is released when the given control's own handle is destroyed.
 */
using System;
using System.Windows.Forms;

namespace ALLETRO.Controls
{
    /// <summary>
    /// 截获浏览器渲染窗口的消息，交给回调处理；回调返回 true 时消息不再传递
    /// </summary>
    public class BrowserWidgetMessageInterceptor : NativeWindow
    {
        private Func<Message, bool> forwardAction;

        public BrowserWidgetMessageInterceptor(Control control, IntPtr handle, Func<Message, bool> forwardAction)
        {
            this.forwardAction = forwardAction;
            AssignHandle(handle);
            control.HandleDestroyed += (s, e) => ReleaseHandle();
        }

        protected override void WndProc(ref Message m)
        {
            if (forwardAction != null && forwardAction(m))
            {
                return;
            }
            base.WndProc(ref m);
        }
    }
}
