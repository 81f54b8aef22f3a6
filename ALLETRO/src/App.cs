/*
 * Keeps keyed values and tokens in local tables with an expiry in seconds since 1970, where 0
 * means never, builds service addresses from Config, and opens browser windows. Get, GetToken and
 * ClearExpDate share one rule: a row is live while expired_time is 0 or greater than the given
 * seconds. Expiry strings pass through ToSeconds, so anything that is not a whole number becomes
 * 0.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ABC.Tools;
using ALLETRO.Controls;
using ALLETRO.Domain;
using Chromium.Remote.Event;
using Newtonsoft.Json;

namespace ALLETRO
{
    /// <summary>
    /// 全局入口：本地存储、令牌、地址拼接和窗口打开。
    /// </summary>
    public static class App
    {
        /// <summary>
        /// The one shared tab window. OpenInBrowser creates it again once it has been disposed, for
        /// example after the user closes it.
        /// </summary>
        private static Frm_CefTabs cefTabs;

        public static Frm_Main Main { get; set; }

        public static DateTime Time { get; set; }

        public static string GetVerTitle()
        {
            return "ABC财税专家 V" + Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// 读取 app_store；expTime 为当前时间（1970 秒数）时只返回未过期的值。没有值时返回 ""。
        /// </summary>
        public static string Get(string domain, string name, string expTime = "")
        {
            object v;
            if (string.IsNullOrEmpty(expTime))
            {
                v = DataBase.ExecuteScalar("select value from app_store where domain=@p0 and name=@p1", domain, name);
            }
            else
            {
                // With expTime "100", a row with expired_time 50 is skipped and rows with 0 or 150
                // are returned. A non-numeric expTime becomes 0, which lets every row through.
                v = DataBase.ExecuteScalar("select value from app_store where domain=@p0 and name=@p1 and (expired_time=0 or expired_time>@p2)", domain, name, ToSeconds(expTime));
            }
            return v == null || v is DBNull ? "" : v.ToString();
        }

        /// <summary>
        /// 写入 app_store；expTime 为过期时间（1970 秒数），空或 0 表示不过期。
        /// </summary>
        public static void Set(string domain, string name, string value, string expTime = "")
        {
            // An empty or non-numeric expTime is stored as 0, which the readers treat as never
            // expiring.
            DataBase.ExecuteNonQuery("insert or replace into app_store(domain,name,value,expired_time) values(@p0,@p1,@p2,@p3)", domain, name, value, ToSeconds(expTime));
        }

        public static void SetToken(string uid, string type, string token, string nsrsbh, string expTime)
        {
            // Columns are matched by position, so nsrsbh goes to @p2 and token to @p3 even though
            // the parameters arrive in the other order.
            DataBase.ExecuteNonQuery("insert or replace into app_token(uid,type,nsrsbh,token,expired_time) values(@p0,@p1,@p2,@p3,@p4)", uid, type, nsrsbh, token, ToSeconds(expTime));
        }

        public static string GetToken(string uid, string type, string nsrsbh, string expTime)
        {
            object v;
            if (string.IsNullOrEmpty(expTime))
            {
                v = DataBase.ExecuteScalar("select token from app_token where uid=@p0 and type=@p1 and nsrsbh=@p2", uid, type, nsrsbh);
            }
            else
            {
                v = DataBase.ExecuteScalar("select token from app_token where uid=@p0 and type=@p1 and nsrsbh=@p2 and (expired_time=0 or expired_time>@p3)", uid, type, nsrsbh, ToSeconds(expTime));
            }
            return v == null || v is DBNull ? "" : v.ToString();
        }

        public static void ClearToken()
        {
            // Removes tokens of every uid and type, not only the current user's.
            DataBase.ExecuteNonQuery("delete from app_token");
        }

        /// <summary>
        /// 删除已过期的 app_store 记录。
        /// </summary>
        public static void ClearExpDate()
        {
            // Rows with expired_time 0 never expire and are kept. A row whose time equals now
            // counts as expired, which matches the strict greater-than in Get.
            DataBase.ExecuteNonQuery("delete from app_store where expired_time>0 and expired_time<=@p0", Funs.GetTime1970(DateTime.Now.ToString()));
        }

        private static long ToSeconds(string time)
        {
            long v;
            // Empty, null or non-numeric input gives 0 instead of throwing.
            return long.TryParse(time, out v) ? v : 0;
        }

        public static bool ISXP()
        {
            OperatingSystem os = Environment.OSVersion;
            // Major version 5 on the NT platform, so any NT 5.x release matches.
            return os.Platform == PlatformID.Win32NT && os.Version.Major == 5;
        }

        /// <summary>
        /// 页面脚本传入的第 index 个参数；没有该参数时返回 ""。
        /// </summary>
        public static string GetCefArg(CfrV8HandlerExecuteEventArgs e, int index)
        {
            // A missing argument list, an index past its end or a null entry all give "", so
            // callers need no checks of their own.
            if (e.Arguments == null || index >= e.Arguments.Length || e.Arguments[index] == null)
            {
                return "";
            }
            return e.Arguments[index].StringValue ?? "";
        }

        public static string BuildServerUrl(string path)
        {
            // This is plain concatenation with no separator added: a base ending in "/" plus
            // "log/cspt" gives base + "log/cspt". The slash must come from either the base or the
            // path.
            return Config.SERVERURL + path;
        }

        public static string BuildUcUrl(string path)
        {
            return Config.UCURL + path;
        }

        public static string BuildSnsUrl(string path)
        {
            return Config.SNSURL + path;
        }

        public static string BuildSOAUrl(string path)
        {
            return Config.SOAURL + path;
        }

        /// <summary>
        /// 地址的主机是否为配置的服务地址之一。
        /// </summary>
        public static bool IsMyDomains(string url)
        {
            Uri target;
            if (!Uri.TryCreate(url, UriKind.Absolute, out target))
            {
                return false;
            }
            // Every public static field of Config is tried, including account and password fields.
            // Values that are null or not absolute addresses fail TryCreate and are skipped.
            foreach (FieldInfo f in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                Uri mine;
                // Only the host is compared, so scheme, port and path are ignored.
                if (Uri.TryCreate(f.GetValue(null) as string, UriKind.Absolute, out mine) && mine.Host == target.Host)
                {
                    return true;
                }
            }
            return false;
        }

        public static Http CreateHttp()
        {
            return new Http();
        }

        /// <summary>
        /// 后台发送点击日志。
        /// </summary>
        public static void CsptLog(string module, string action, string code)
        {
            var data = new JavaScriptObject();
            data["module"] = module;
            data["action"] = action;
            data["code"] = code;
            data["uid"] = Vars.UID ?? "";
            // The body and url are fixed on the caller's thread, and the post runs later on a pool
            // thread. This method returns at once, and failures only reach the log.
            string body = JSON.ToJSON(data);
            string url = BuildServerUrl("log/cspt");
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    CreateHttp().Post(url, body, "application/json; charset=utf-8", null);
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            });
        }

        /// <summary>
        /// 在唯一的多标签浏览窗口中打开地址，窗口不存在或已关闭时新建。
        /// </summary>
        public static void OpenInBrowser(string url, IBrowser parent)
        {
            // A closed form is disposed, so the IsDisposed check makes a fresh window instead of
            // reusing a dead one. In both branches the window is shown and brought to the front.
            if (cefTabs == null || cefTabs.IsDisposed)
            {
                cefTabs = new Frm_CefTabs(url, parent);
            }
            else
            {
                cefTabs.Open(url, parent);
            }
            cefTabs.Show();
            cefTabs.Activate();
        }

        public static void OpenInIeBrowser(string url, IBrowser parent, string postData)
        {
            new Frm_IeBrowser(url, postData).Show();
        }

        public static void Logout()
        {
            if (Main != null)
            {
                // Does nothing before Main is set. Otherwise the logout is handed to
                // Main.SafeBeginInvoke instead of being called directly.
                Main.SafeBeginInvoke(() => Main.Logout());
            }
        }
    }
}
