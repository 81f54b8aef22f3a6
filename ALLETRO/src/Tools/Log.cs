/*
 * Appends timestamped lines to a daily text file in the log folder under FileSavePath; the public
 * methods differ only in the level tag. A lock keeps lines from different threads from
 * interleaving, and any I/O failure is swallowed, so logging never throws.
 */
using System;
using System.IO;

namespace ABC.Tools
{
    /// <summary>
    /// 日志：每条追加一行到 FileSavePath 下的 log/yyyyMMdd.txt，可在任意线程调用。
    /// </summary>
    public static class Log
    {
        private static readonly object locker = new object();

        public static void Write(Exception ex)
        {
            Append("ERROR", ex == null ? "" : ex.ToString());
        }

        public static void Write(string msg)
        {
            Append("LOG", msg);
        }

        public static void Info(string msg)
        {
            Append("INFO", msg);
        }

        public static void Warning(string msg)
        {
            Append("WARN", msg);
        }

        private static void Append(string level, string msg)
        {
            try
            {
                DateTime now = DateTime.Now;
                string dir = Path.Combine(ALLETRO.Domain.ABCHelperFacade.FileSavePath, "log");
                lock (locker)
                {
                    Directory.CreateDirectory(dir);
                    // The file name and the line share one timestamp, so an entry written just
                    // before midnight stays in that day's file.
                    File.AppendAllText(Path.Combine(dir, now.ToString("yyyyMMdd") + ".txt"),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", now, level, msg, Environment.NewLine));
                }
            }
            catch
            {
                // 写日志失败时不再抛出
            }
        }
    }
}
