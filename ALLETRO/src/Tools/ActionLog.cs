/*
 * Sends user action records to the server in the background, with one logger per user token.
 * GetInstance maps each token to a cached instance. Write serializes the data on the calling
 * thread and posts it from a thread-pool thread, with the token as a header. The caller does not
 * wait, and network failures only reach the local log.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;

namespace ABC.Tools
{
    /// <summary>
    /// 用户操作日志，后台发送到服务器。
    /// </summary>
    public class ActionLog
    {
        private static readonly Dictionary<string, ActionLog> instances = new Dictionary<string, ActionLog>();

        private readonly string userToken;

        private ActionLog(string userToken)
        {
            this.userToken = userToken;
        }

        public static ActionLog GetInstance(string userToken)
        {
            // Null is folded into the empty string because Dictionary keys cannot be null.
            userToken = userToken ?? "";
            lock (instances)
            {
                ActionLog log;
                if (!instances.TryGetValue(userToken, out log))
                {
                    log = new ActionLog(userToken);
                    instances[userToken] = log;
                }
                return log;
            }
        }

        public void Write(JavaScriptObject data)
        {
            string body = JSON.ToJSON(data);
            string url = ALLETRO.Config.SERVERURL + "log/action";
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    var headers = new Dictionary<string, string> { { "userToken", userToken } };
                    new Http().Post(url, body, "application/json; charset=utf-8", headers);
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            });
        }
    }
}
