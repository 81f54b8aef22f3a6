/*
 * Extension methods let any thread run a delegate against a WinForms control. Each method first
 * skips null or disposed controls. It then marshals the call to the control's thread, through
 * Invoke (which waits) or BeginInvoke (which returns at once), or runs the delegate directly when
 * no marshaling is needed.
 */
using System.Windows.Forms;

namespace ALLETRO
{
    public delegate void InvokeCall();

    public delegate void InvokeCall<T>(T arg);

    public delegate void InvokeCall<T1, T2>(T1 a1, T2 a2);

    /// <summary>
    /// 在控件所在线程上执行调用：不需要 Invoke 时直接执行；控件已释放时什么也不做。
    /// </summary>
    public static class UIHelper
    {
        public static void SafeInvoke(this Control c, InvokeCall call)
        {
            if (Alive(c))
            {
                // Invoke blocks until the UI thread has run call and rethrows its exceptions to
                // this caller. InvokeRequired is false when no window handle exists yet, and then
                // call runs on the calling thread.
                if (c.InvokeRequired) c.Invoke(call); else call();
            }
        }

        public static void SafeInvoke<T>(this Control c, InvokeCall<T> call, T arg)
        {
            if (Alive(c))
            {
                if (c.InvokeRequired) c.Invoke(call, arg); else call(arg);
            }
        }

        public static void SafeBeginInvoke(this Control c, InvokeCall call)
        {
            if (Alive(c))
            {
                // When marshaling is needed, the caller returns before call runs. When it is not,
                // call runs synchronously here, so timing depends on which thread the caller is
                // on.
                if (c.InvokeRequired) c.BeginInvoke(call); else call();
            }
        }

        public static void SafeBeginInvoke<T>(this Control c, InvokeCall<T> call, T arg)
        {
            if (Alive(c))
            {
                if (c.InvokeRequired) c.BeginInvoke(call, arg); else call(arg);
            }
        }

        public static void SafeBeginInvoke<T1, T2>(this Control c, InvokeCall<T1, T2> call, T1 a1, T2 a2)
        {
            if (Alive(c))
            {
                if (c.InvokeRequired) c.BeginInvoke(call, a1, a2); else call(a1, a2);
            }
        }

        private static bool Alive(Control c)
        {
            // Disposing covers the span while Dispose is still running, before IsDisposed becomes
            // true.
            return c != null && !c.IsDisposed && !c.Disposing;
        }
    }
}
