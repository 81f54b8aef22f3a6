/*
 * Holds process-wide state: a set of named static fields plus a keyed store of values of any type,
 * where Set replaces any earlier value for a key and Get reads it back under the same lock.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ALLETRO.Domain
{
    /// <summary>
    /// 运行期共享的全局变量。
    /// </summary>
    public static class Vars
    {
        public static bool IsXP;
        public static JavaScriptObject AccessToken;
        public static string UserToken;
        public static string UID;
        public static string TdpsToken;
        public static string SessionId;
        public static string IP;
        public static string Region;

        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static T Get<T>(string key)
        {
            lock (values)
            {
                object v;
                // A missing key and a value of another type both give default(T); e.g. after
                // Set("n", 5), Get<string>("n") returns null.
                return values.TryGetValue(key, out v) && v is T ? (T)v : default(T);
            }
        }

        public static void Set<T>(string key, T value)
        {
            lock (values)
            {
                values[key] = value;
            }
        }
    }
}
