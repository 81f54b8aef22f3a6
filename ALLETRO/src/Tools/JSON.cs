/*
 * Wraps Newtonsoft.Json. Parse builds JavaScriptObject or JavaScriptArray trees through FromToken
 * and uses ordinary deserialization for any other type. ToJSON serializes with default settings.
 */
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ABC.Tools
{
    /// <summary>
    /// JSON 解析与序列化（Newtonsoft.Json 13）。JavaScriptObject/JavaScriptArray 的嵌套对象和数组也是这两种类型。
    /// </summary>
    public static class JSON
    {
        public static T Parse<T>(string json)
        {
            if (typeof(T) == typeof(JavaScriptObject) || typeof(T) == typeof(JavaScriptArray))
            {
                // DateParseHandling.None keeps date-like strings as plain strings instead of
                // turning them into DateTime values.
                using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                {
                    return (T)JavaScriptObject.FromToken(JToken.ReadFrom(reader));
                }
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJSON(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
