/*
 * Minimal HTTP client on HttpWebRequest. Get, GetJSON and Post all go through Send, which applies
 * the headers, writes a UTF-8 body when one is given and reads the whole response as UTF-8 text.
 * An HTTP error status still returns the server's body instead of throwing. Failures with no
 * response, such as timeouts, propagate to the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace ABC.Tools
{
    /// <summary>
    /// 简单的HTTP客户端：UTF-8，带超时。出错的HTTP状态码也返回服务器给出的内容。
    /// </summary>
    public class Http
    {
        /// <summary>
        /// In milliseconds; it limits both the wait for the response and each stream read or write.
        /// </summary>
        public int Timeout = 15000;

        public string Get(string url, IDictionary<string, string> headers)
        {
            return Send("GET", url, null, null, headers);
        }

        public JavaScriptObject GetJSON(string url, IDictionary<string, string> headers = null)
        {
            return JSON.Parse<JavaScriptObject>(Get(url, headers));
        }

        public string Post(string url, string body, string contentType, IDictionary<string, string> headers)
        {
            return Send("POST", url, body, contentType, headers);
        }

        public string Send(string method, string url, string body, string contentType, IDictionary<string, string> headers)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = Timeout;
            request.ReadWriteTimeout = Timeout;
            if (headers != null)
            {
                foreach (var h in headers)
                {
                    request.Headers[h.Key] = h.Value;
                }
            }
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                // A null content type falls back to form encoding, which SOAClient relies on for
                // its form bodies.
                request.ContentType = contentType ?? "application/x-www-form-urlencoded; charset=utf-8";
                request.ContentLength = data.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw;
                }
                // An error response can carry a body, so it is read like a normal one; the caller
                // must check the content.
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
