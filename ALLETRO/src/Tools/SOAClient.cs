/*
 * Calls SOA endpoints with two credentials: a per-user token held by each instance and one access
 * token shared by the whole process. GetInstance caches one client per user token. Each request
 * first gets the shared access token, which is refreshed through oauth/token when it is absent or
 * expired. Both tokens then replace the [userToken] and [accessToken] placeholders in the URL and
 * are also sent as headers. Each refresh notifies OnGetNewAccessToken subscribers.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ABC.Tools
{
    /// <summary>
    /// SOA接口客户端，每个用户token一个实例。accessToken全程序共用，过期前自动重新获取。
    /// </summary>
    public class SOAClient
    {
        private static readonly Dictionary<string, SOAClient> instances = new Dictionary<string, SOAClient>();
        private static readonly object tokenLock = new object();
        /// <summary>
        /// Shared by all instances and guarded by tokenLock together with accessTokenExpires.
        /// </summary>
        private static string accessToken;
        private static DateTime accessTokenExpires;
        /// <summary>
        /// A static backing field, so a handler added through any instance hears refreshes made by
        /// every instance.
        /// </summary>
        private static Action<JavaScriptObject> onGetNewAccessToken;

        private readonly string userToken;

        private SOAClient(string userToken)
        {
            this.userToken = userToken;
        }

        public static SOAClient GetInstance(string userToken)
        {
            userToken = userToken ?? "";
            lock (instances)
            {
                SOAClient client;
                if (!instances.TryGetValue(userToken, out client))
                {
                    client = new SOAClient(userToken);
                    instances[userToken] = client;
                }
                return client;
            }
        }

        /// <summary>
        /// 获取到新accessToken时触发（任一实例获取都会通知）。
        /// </summary>
        public event Action<JavaScriptObject> OnGetNewAccessToken
        {
            add { onGetNewAccessToken += value; }
            remove { onGetNewAccessToken -= value; }
        }

        private static Http Http
        {
            // SOAConfig.Http, when set, supplies the client for all requests; otherwise each
            // access creates a new Http with the default timeout.
            get { return SOAConfig.Http ?? new Http(); }
        }

        public string GetNewAccessToken()
        {
            string body = "user=" + Uri.EscapeDataString(SOAConfig.User ?? "") + "&pwd=" + Uri.EscapeDataString(SOAConfig.Pwd ?? "") + "&version=" + Uri.EscapeDataString(SOAConfig.Version ?? "");
            JavaScriptObject json = JSON.Parse<JavaScriptObject>(Http.Post(SOAConfig.SOAUrl + "oauth/token", body, null, null));
            // Success here is code "00"; any other code, or none, throws with the server's msg.
            if (json["code"] == null || json["code"].ToString() != "00")
            {
                throw new Exception("获取accessToken失败：" + json["msg"]);
            }
            lock (tokenLock)
            {
                accessToken = json["token"].ToString();
                // Expiry is set 60 seconds early: expires_in 7200 makes the token valid for 7140
                // seconds from now.
                accessTokenExpires = DateTime.Now.AddSeconds(Convert.ToDouble(json["expires_in"]) - 60);
            }
            var handler = onGetNewAccessToken;
            if (handler != null)
            {
                handler(json);
            }
            return accessToken;
        }

        private string AccessToken()
        {
            lock (tokenLock)
            {
                // The lock covers only the check; the refresh runs outside it, so the HTTP call
                // does not hold tokenLock.
                if (accessToken != null && DateTime.Now < accessTokenExpires)
                {
                    return accessToken;
                }
            }
            return GetNewAccessToken();
        }

        private string Send(string method, string url, string body)
        {
            string token = AccessToken();
            // Tokens are URL-escaped before substitution; a URL without the placeholders is left
            // unchanged.
            url = url.Replace("[userToken]", Uri.EscapeDataString(userToken)).Replace("[accessToken]", Uri.EscapeDataString(token));
            var headers = new Dictionary<string, string> { { "accessToken", token }, { "userToken", userToken } };
            return Http.Send(method, url, body, null, headers);
        }

        public JavaScriptObject Get(string url)
        {
            return JSON.Parse<JavaScriptObject>(Send("GET", url, null));
        }

        public void Delete(string url)
        {
            Send("DELETE", url, null);
        }

        /// <summary>
        /// 返回带登录信息的跳转地址（相对UC地址），失败时抛出异常。
        /// </summary>
        public string GetCswDz(string token, string url)
        {
            JavaScriptObject json = Get(SOAConfig.SOAUrl + "uc/cswdz?token=" + Uri.EscapeDataString(token ?? "") + "&url=" + Uri.EscapeDataString(url ?? ""));
            // This endpoint signals success with code "2000", unlike the "00" of the token
            // endpoint.
            if (json["code"] == null || json["code"].ToString() != "2000")
            {
                throw new Exception("获取跳转地址失败：" + json["msg"]);
            }
            return json["data"].ToString();
        }

        public JavaScriptObject LoginTdps(string nsrsbh, string uname, string pwd)
        {
            string body = "nsrsbh=" + Uri.EscapeDataString(nsrsbh ?? "") + "&uname=" + Uri.EscapeDataString(uname ?? "") + "&pwd=" + Uri.EscapeDataString(pwd ?? "") + "&token=" + Uri.EscapeDataString(userToken);
            return JSON.Parse<JavaScriptObject>(Send("POST", SOAConfig.SOAUrl + "tdps/login", body));
        }
    }
}
