// Stand-in for the old Json.NET (1.x) types JavaScriptObject, JavaScriptArray and JavaScriptConvert,
// which no Newtonsoft.Json served today has. They hand on to Newtonsoft.Json 13.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json
{
    /// <summary>A JSON object: keys to values; an absent key reads as null.</summary>
    public class JavaScriptObject : Dictionary<string, object>
    {
        public new object this[string key]
        {
            get
            {
                object value;
                return TryGetValue(key, out value) ? value : null;
            }
            set { base[key] = value; }
        }

        /// <summary>Turns a parsed JSON token into JavaScriptObject / JavaScriptArray / plain values.</summary>
        public static object FromToken(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var obj = new JavaScriptObject();
                    foreach (var p in (JObject)token)
                    {
                        obj[p.Key] = FromToken(p.Value);
                    }
                    return obj;
                case JTokenType.Array:
                    var arr = new JavaScriptArray();
                    foreach (var item in (JArray)token)
                    {
                        arr.Add(FromToken(item));
                    }
                    return arr;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }

    /// <summary>A JSON array.</summary>
    public class JavaScriptArray : List<object>
    {
    }

    public static class JavaScriptConvert
    {
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
