/*
 * Resolves the data directory and seeds an empty app.json in it.
 */
using System;
using System.Configuration;
using System.IO;

namespace ALLETRO.Domain
{
    public static class ABCHelperFacade
    {
        /// <summary>
        /// 数据目录：设置 FileSavePath，未设置时为程序目录下的 data；首次使用时创建。
        /// </summary>
        public static string FileSavePath
        {
            // The setting is read again and the directory checked on every get, so a directory
            // removed while running is created again on the next access.
            get
            {
                string path = ConfigurationManager.AppSettings["FileSavePath"];
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
                }
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        /// <summary>
        /// 数据目录下没有 app.json 配置库时创建一个空的。
        /// </summary>
        public static void CreatAppJsonDB()
        {
            string file = Path.Combine(FileSavePath, "app.json");
            // An existing app.json is never overwritten; only a missing one gets "{}".
            if (!File.Exists(file))
            {
                File.WriteAllText(file, "{}");
            }
        }
    }
}
