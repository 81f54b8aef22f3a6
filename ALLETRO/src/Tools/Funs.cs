/*
 * Small helpers: one converts a date string to Unix seconds, and one checks whether the process
 * runs as a Windows administrator.
 */
using System;
using System.Security.Principal;

namespace ABC.Tools
{
    public static class Funs
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 日期文本距 1970-01-01(UTC) 的秒数；无时区的文本按本地时间解析，空文本（不过期）为 0。
        /// </summary>
        public static long GetTime1970(string time)
        {
            if (string.IsNullOrEmpty(time))
            {
                return 0;
            }
            DateTime t = DateTime.Parse(time);
            // Example: "1970-01-02" parsed in a UTC+8 zone is 1970-01-01 16:00 UTC, which gives
            // 57600.
            return (long)(t.ToUniversalTime() - Epoch).TotalSeconds;
        }

        public static bool IsAdmin()
        {
            try
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                // Any failure to read the identity is logged and treated as not an administrator.
                return false;
            }
        }
    }
}
