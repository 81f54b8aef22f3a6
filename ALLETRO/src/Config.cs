/*
 * Fills every public static field from appSettings by reflection, using the field name as the key.
 * The static constructor loads the plain keys on first use of the class. ApplySafe and ApplyNorm
 * switch all fields at once later, and App reads these same fields to build and match addresses.
 */
using System.Configuration;
using System.Reflection;

namespace ALLETRO
{
    /// <summary>
    /// 服务地址与接口账号，取自 App.config 的 appSettings（键名与字段名相同）。
    /// </summary>
    public static class Config
    {
        public static string SERVERURL;
        public static string UCURL;
        public static string SNSURL;
        public static string AYSURL;
        public static string HSQJURL;
        public static string SOAURL;
        public static string IMGURL;
        public static string DSURL;
        public static string ZXSBCSURL;
        public static string HGPZCJURL;
        public static string GDZCJSZJURL;
        public static string ZXZF;
        public static string ZXZFDESPWD;
        public static string SOAUSER;
        public static string SOAPWD;
        public static string APIVERSION;
        public static string IPURL;

        static Config()
        {
            ApplyNorm();
        }

        /// <summary>
        /// 安全模式：有 "Safe-" 前缀的设置时优先使用。
        /// </summary>
        public static void ApplySafe()
        {
            Apply("Safe-");
        }

        public static void ApplyNorm()
        {
            Apply(null);
        }

        private static void Apply(string prefix)
        {
            foreach (FieldInfo f in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string v = prefix == null ? null : ConfigurationManager.AppSettings[prefix + f.Name];
                // For each field, a non-empty "Safe-" key wins and otherwise the plain key is
                // used. With only "Safe-SOAURL" set, SOAURL takes that value and every other field
                // keeps its plain one. A key missing in both places gives null.
                f.SetValue(null, string.IsNullOrEmpty(v) ? ConfigurationManager.AppSettings[f.Name] : v);
            }
        }
    }
}
