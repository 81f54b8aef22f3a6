/*
 * Changes and reads the system proxy through WinINet per-connection options. Each public method
 * builds INTERNET_PER_CONN_OPTION values, ToBuffer copies them into unmanaged memory, and List
 * wraps that pointer into the list that InternetSetOption or InternetQueryOption takes. The
 * buffer, and any strings it points to, are freed in finally blocks after the native call.
 * pszConnection is zero, which targets the LAN connection rather than a dial-up entry.
 */
using System;
using System.Runtime.InteropServices;

namespace IEProxyManagment
{
    /// <summary>
    /// 系统(IE)代理设置：通过 WinINet 的按连接选项设置局域网连接的代理。
    /// </summary>
    public static class IEProxySetting
    {
        private const int INTERNET_OPTION_REFRESH = 37;
        private const int INTERNET_OPTION_SETTINGS_CHANGED = 39;
        private const int INTERNET_OPTION_PER_CONNECTION_OPTION = 75;
        /// <summary>
        /// These are flag bits: 0x1 | 0x2 = 3 turns the proxy on, with direct access for bypassed
        /// hosts, and 0x1 alone turns the proxy off.
        /// </summary>
        private const int PROXY_TYPE_DIRECT = 0x1;
        private const int PROXY_TYPE_PROXY = 0x2;

        /// <summary>
        /// Sequential layout matches the native struct field for field, because WinINet reads this
        /// struct by reference and checks dwSize against it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct INTERNET_PER_CONN_OPTION_LIST
        {
            public int dwSize;
            public IntPtr pszConnection;
            public int dwOptionCount;
            public int dwOptionError;
            public IntPtr pOptions;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct INTERNET_PER_CONN_OPTION
        {
            public int dwOption;
            public OptionValue Value;
        }

        /// <summary>
        /// Explicit layout places the int and the pointer at the same offset, like the native
        /// union, so the union is pointer-sized.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct OptionValue
        {
            [FieldOffset(0)]
            public int dwValue;
            [FieldOffset(0)]
            public IntPtr pszValue;
        }

        [DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int dwBufferLength);

        [DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool InternetQueryOption(IntPtr hInternet, int dwOption, ref INTERNET_PER_CONN_OPTION_LIST lpBuffer, ref int lpdwBufferLength);

        /// <summary>
        /// This overload passes an option list; the IntPtr overload above serves notifications that
        /// carry no buffer.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, ref INTERNET_PER_CONN_OPTION_LIST lpBuffer, int dwBufferLength);

        /// <summary>
        /// 设置局域网连接使用代理 proxyServer("服务器:端口")，bypass 为空时不代理本地地址。
        /// </summary>
        public static void SetProxy(string proxyServer, string bypass)
        {
            IntPtr server = Marshal.StringToHGlobalUni(proxyServer);
            // Only null becomes "<local>", which tells WinINet to skip the proxy for host names
            // without a dot; an empty string is passed through as it is.
            IntPtr pass = Marshal.StringToHGlobalUni(bypass ?? "<local>");
            try
            {
                // The option structs hold only pointers, so both strings must stay allocated until
                // Apply returns, and the finally block frees them only after that.
                Apply(
                    Option(PerConnOption.INTERNET_PER_CONN_FLAGS, (IntPtr)(PROXY_TYPE_DIRECT | PROXY_TYPE_PROXY)),
                    Option(PerConnOption.INTERNET_PER_CONN_PROXY_SERVER, server),
                    Option(PerConnOption.INTERNET_PER_CONN_PROXY_BYPASS, pass));
            }
            finally
            {
                Marshal.FreeHGlobal(server);
                Marshal.FreeHGlobal(pass);
            }
        }

        /// <summary>
        /// 恢复为直接连接。
        /// </summary>
        public static void UnsetProxy()
        {
            // Only the flags option is written; the stored server and bypass list are not touched
            // here.
            Apply(Option(PerConnOption.INTERNET_PER_CONN_FLAGS, (IntPtr)PROXY_TYPE_DIRECT));
        }

        /// <summary>
        /// 局域网连接当前是否使用代理。
        /// </summary>
        public static bool GetProxyStatus()
        {
            // The zero value is a placeholder that the query overwrites.
            INTERNET_PER_CONN_OPTION[] options = { Option(PerConnOption.INTERNET_PER_CONN_FLAGS, IntPtr.Zero) };
            IntPtr buffer = ToBuffer(options);
            try
            {
                INTERNET_PER_CONN_OPTION_LIST list = List(buffer, options.Length);
                // size holds the byte length of the list struct, as InternetQueryOption requires
                // for its in/out length argument.
                int size = list.dwSize;
                if (!InternetQueryOption(IntPtr.Zero, INTERNET_OPTION_PER_CONNECTION_OPTION, ref list, ref size))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }
                // WinINet writes the result into the unmanaged array that pOptions points to, not
                // into the managed options array, so the value is read back from buffer.
                INTERNET_PER_CONN_OPTION flags = (INTERNET_PER_CONN_OPTION)Marshal.PtrToStructure(buffer, typeof(INTERNET_PER_CONN_OPTION));
                // Only the manual-proxy bit is tested: dwValue 3 gives true and 1 gives false. A
                // setup that uses only an auto-config script (0x4) or auto-detection (0x8) also
                // gives false.
                return (flags.Value.dwValue & PROXY_TYPE_PROXY) != 0;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        private static INTERNET_PER_CONN_OPTION Option(PerConnOption option, IntPtr value)
        {
            // A flag value travels as an IntPtr cast. On 64-bit the upper half is zero, and
            // little-endian order lets dwValue read the low 4 bytes.
            return new INTERNET_PER_CONN_OPTION { dwOption = (int)option, Value = new OptionValue { pszValue = value } };
        }

        private static IntPtr ToBuffer(INTERNET_PER_CONN_OPTION[] options)
        {
            // On 64-bit an option is 4 bytes plus 4 of padding plus an 8-byte union, 16 in all, so
            // three options take 48 bytes; on 32-bit each takes 8.
            int size = Marshal.SizeOf(typeof(INTERNET_PER_CONN_OPTION));
            IntPtr buffer = Marshal.AllocHGlobal(size * options.Length);
            for (int i = 0; i < options.Length; i++)
            {
                // fDeleteOld is false because freshly allocated memory holds no earlier struct
                // whose contents need freeing.
                Marshal.StructureToPtr(options[i], buffer + i * size, false);
            }
            return buffer;
        }

        private static INTERNET_PER_CONN_OPTION_LIST List(IntPtr buffer, int count)
        {
            return new INTERNET_PER_CONN_OPTION_LIST
            {
                dwSize = Marshal.SizeOf(typeof(INTERNET_PER_CONN_OPTION_LIST)),
                pszConnection = IntPtr.Zero,
                dwOptionCount = count,
                pOptions = buffer
            };
        }

        /// <summary>
        /// 写入选项后通知 WinINet 设置已改变并刷新。
        /// </summary>
        private static void Apply(params INTERNET_PER_CONN_OPTION[] options)
        {
            IntPtr buffer = ToBuffer(options);
            try
            {
                INTERNET_PER_CONN_OPTION_LIST list = List(buffer, options.Length);
                // If the call fails, the Win32 error becomes an exception, and the finally block
                // still frees the buffer.
                if (!InternetSetOption(IntPtr.Zero, INTERNET_OPTION_PER_CONNECTION_OPTION, ref list, list.dwSize))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }
                // SETTINGS_CHANGED tells WinINet the settings were altered, and REFRESH then makes
                // it reload them, so this order matters. Neither result is checked.
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_SETTINGS_CHANGED, IntPtr.Zero, 0);
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_REFRESH, IntPtr.Zero, 0);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
