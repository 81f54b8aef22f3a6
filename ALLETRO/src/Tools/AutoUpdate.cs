/*
 * Checks the version URL from app settings and, when the server reports a newer version than this
 * assembly, launches an external updater with the download URL and version. Progress goes out
 * through OnUpdateChange as (step, message) pairs: 10 at the start and 20 at the end. Failures are
 * counted in app.json under FileSavePath. The count resets to 0 after a successful check and after
 * the third failure in a row.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using Newtonsoft.Json;

namespace ABC.Tools
{
    public delegate void OnUpdateChangeDelegate(int step, string msg);

    /// <summary>
    /// 向服务器查询最新版本，比本程序新时启动升级程序。连续失败次数记在设置文件 app.json 的 update-fail 中（检查更新时数据库尚未就绪）。
    /// </summary>
    public class AutoUpdate
    {
        private readonly string updaterPath;

        public event OnUpdateChangeDelegate OnUpdateChange;

        public AutoUpdate(string updaterPath)
        {
            // Backslashes become the platform separator, so a Windows-style configured path also
            // works where the separator differs.
            this.updaterPath = updaterPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        private void Report(int step, string msg)
        {
            // Copying the event to a local keeps a handler that unsubscribes between the null
            // check and the call from causing a NullReferenceException.
            var handler = OnUpdateChange;
            if (handler != null)
            {
                handler(step, msg);
            }
        }

        public void Start()
        {
            try
            {
                Report(10, "正在检查更新");
                JavaScriptObject json = new Http().GetJSON(ConfigurationManager.AppSettings["UPDATEURL"]);
                Version server = new Version(json["version"].ToString());
                Version local = typeof(AutoUpdate).Assembly.GetName().Version;
                if (server > local)
                {
                    Report(20, "发现新版本" + server + "，正在启动升级程序");
                    // The updater gets the download URL in quotes, followed by the server version;
                    // this process keeps running after the updater starts.
                    Process.Start(updaterPath, "\"" + json["url"] + "\" " + server);
                }
                else
                {
                    Report(20, "已是最新版本");
                }
                SetFailCount(0);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                // Example: a stored count of 2 plus this failure gives 3, so the count goes back
                // to 0 and the user is told to update by hand; a stored 0 becomes 1.
                int fails = GetFailCount() + 1;
                if (fails >= 3)
                {
                    SetFailCount(0);
                    Report(20, "连续3次升级失败，请检查网络或手动下载安装最新版本");
                }
                else
                {
                    SetFailCount(fails);
                    Report(20, "检查更新失败");
                }
            }
        }

        private static string SettingsFile
        {
            get { return System.IO.Path.Combine(ALLETRO.Domain.ABCHelperFacade.FileSavePath, "app.json"); }
        }

        private static JavaScriptObject ReadSettings()
        {
            string file = SettingsFile;
            return System.IO.File.Exists(file) ? JSON.Parse<JavaScriptObject>(System.IO.File.ReadAllText(file)) : new JavaScriptObject();
        }

        private static int GetFailCount()
        {
            try
            {
                int count;
                // A missing key, a non-numeric value or an unreadable file all yield 0.
                return int.TryParse(Convert.ToString(ReadSettings()["update-fail"]), out count) ? count : 0;
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                return 0;
            }
        }

        private static void SetFailCount(int count)
        {
            try
            {
                JavaScriptObject settings = ReadSettings();
                // The other keys in app.json are read back and kept; only update-fail changes.
                settings["update-fail"] = count;
                System.IO.File.WriteAllText(SettingsFile, JSON.ToJSON(settings));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
    }
}
