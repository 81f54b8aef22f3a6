/*
 * Loads each .resx file from the res folder beside the executable into a table keyed by file name,
 * matched case-insensitively. Each file is read once into a ResxManager, whose GetString looks up
 * that in-memory copy. Load must run before GetResourceFile, which returns null for unknown names.
 * Calling Load again replaces entries that have the same name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;

namespace ABC.Tools
{
    /// <summary>
    /// 资源文件管理：读取程序目录下 res 文件夹里的 .resx，按文件名取用。
    /// </summary>
    public static class ResManager
    {
        private static readonly Dictionary<string, ResourceManager> files = new Dictionary<string, ResourceManager>(StringComparer.OrdinalIgnoreCase);

        public static void Load()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res");
            if (!Directory.Exists(dir))
            {
                // A missing res folder is not an error; lookups then return null.
                return;
            }
            foreach (string file in Directory.GetFiles(dir, "*.resx"))
            {
                lock (files)
                {
                    files[Path.GetFileNameWithoutExtension(file)] = new ResxManager(file);
                }
            }
        }

        public static ResourceManager GetResourceFile(string name)
        {
            lock (files)
            {
                ResourceManager rm;
                return files.TryGetValue(name, out rm) ? rm : null;
            }
        }

        /// <summary>
        /// 直接从 .resx 文件读取字符串的 ResourceManager。
        /// </summary>
        private class ResxManager : ResourceManager
        {
            private readonly Dictionary<string, string> values = new Dictionary<string, string>();

            public ResxManager(string file)
            {
                using (ResXResourceReader reader = new ResXResourceReader(file))
                {
                    foreach (System.Collections.DictionaryEntry entry in reader)
                    {
                        // Non-string values are stored as null, and a repeated key keeps the last
                        // value.
                        values[(string)entry.Key] = entry.Value as string;
                    }
                }
            }

            public override string GetString(string name)
            {
                string value;
                return values.TryGetValue(name, out value) ? value : null;
            }
        }
    }
}
