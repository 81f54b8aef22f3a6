/*
 * Hands out unread notices one at a time from a static queue, which one server request refills
 * whenever it runs empty. The queue is tied to the token it was filled for. Every read and change
 * happens under a lock on the queue, so concurrent callers cannot dequeue the same notice twice or
 * get one fetched for another token.
 */
using System;
using System.Collections.Generic;
using ABC.Tools;
using ALLETRO.Domain;
using Newtonsoft.Json;

namespace ALLETRO
{
    /// <summary>
    /// 登录用户的未读通知：从服务器取一批，逐条给出；读过的通知告诉服务器。
    /// </summary>
    public class CsppMessage
    {
        private static readonly Queue<JavaScriptObject> messages = new Queue<JavaScriptObject>();
        private static string messagesToken = "";

        /// <summary>
        /// 下一条未读通知，没有时为null。
        /// </summary>
        public static JavaScriptObject GetOne()
        {
            string token = Vars.UserToken ?? "";
            if (token == "")
            {
                return null;
            }
            lock (messages)
            {
                // A changed token drops the notices fetched for the previous token before anything
                // is returned.
                if (messagesToken != token)
                {
                    messages.Clear();
                    messagesToken = token;
                }
                if (messages.Count == 0)
                {
                    // The request runs inside the lock, so other callers wait for it. A reply
                    // without a data array leaves the queue empty, and null is returned.
                    JavaScriptObject json = App.CreateHttp().GetJSON(Config.SNSURL + "notice/unread?token=" + Uri.EscapeDataString(token), null);
                    JavaScriptArray data = json["data"] as JavaScriptArray;
                    if (data != null)
                    {
                        foreach (object item in data)
                        {
                            messages.Enqueue((JavaScriptObject)item);
                        }
                    }
                }
                return messages.Count > 0 ? messages.Dequeue() : null;
            }
        }

        public static void ReadOne(JavaScriptObject msg)
        {
            if (msg == null)
            {
                return;
            }
            try
            {
                // Sends the current token and the notice id form-encoded. Failures are logged and
                // not retried.
                string body = "token=" + Uri.EscapeDataString(Vars.UserToken ?? "") + "&id=" + Uri.EscapeDataString(Convert.ToString(msg["id"]));
                new Http().Post(Config.SNSURL + "notice/read", body, null, null);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// 切换用户时丢弃上一个用户的通知。
        /// </summary>
        public static void Clear()
        {
            lock (messages)
            {
                messages.Clear();
                messagesToken = "";
            }
        }
    }
}
