/*
 * Registers a COM control the way regsvr32 does: it loads the library, looks up its exported
 * DllRegisterServer, calls it, then unloads the library. Each failure is written as a warning to
 * Log and Register returns normally without throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace ABC.Tools
{
    /// <summary>
    /// 注册 COM 控件(ocx)：LoadLibrary 后调用其 DllRegisterServer。
    /// </summary>
    public static class Win32DllWrap
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "LoadLibraryW")]
        private static extern IntPtr LoadLibrary(string path);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(IntPtr module, string name);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr module);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DllRegisterServer();

        public static void Register(string path)
        {
            IntPtr module = LoadLibrary(path);
            if (module == IntPtr.Zero)
            {
                Log.Warning("控件加载失败：" + path);
                return;
            }
            try
            {
                IntPtr proc = GetProcAddress(module, "DllRegisterServer");
                if (proc == IntPtr.Zero)
                {
                    Log.Warning("控件没有注册入口：" + path);
                    return;
                }
                DllRegisterServer register = (DllRegisterServer)Marshal.GetDelegateForFunctionPointer(proc, typeof(DllRegisterServer));
                int hr = register();
                // hr is an HRESULT. Only 0 (S_OK) counts as success; any other value, including
                // positive codes such as S_FALSE (1), is logged. X8 prints negatives as two's
                // complement, so -2147024891 shows as 0x80070005.
                if (hr != 0)
                {
                    Log.Warning(string.Format("控件注册失败(0x{0:X8})：{1}", hr, path));
                }
            }
            finally
            {
                // The library is unloaded on every path after a successful load, so the delegate
                // built from it cannot be used once Register returns.
                FreeLibrary(module);
            }
        }
    }
}
