// Stand-in for the portal's servers: an HttpListener serving the pages folder and the API that the
// client's classes call (the API is listed in README). All answers come from the seed
// data file and the state kept here: issued and revoked tokens, notices read, logs received.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;

namespace AlletroServer
{
    public class ServerHost
    {
        private const string PngBase64 = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";

        private readonly string pagesDir;
        private readonly JObject data;
        private readonly X509Certificate2 cert;
        private HttpListener listener;

        private readonly object state = new object();
        private readonly Dictionary<string, DateTime> accessTokens = new Dictionary<string, DateTime>();
        private readonly Dictionary<string, string> userTokens = new Dictionary<string, string>();   // token -> uid
        private readonly Dictionary<string, string[]> tdpsTokens = new Dictionary<string, string[]>(); // token -> uid, nsrsbh
        private readonly HashSet<string> readNotices = new HashSet<string>();                          // uid/id

        public int Port { get; private set; }
        public List<string> RequestLog { get; private set; }
        public List<string> Logs { get; private set; }

        public ServerHost(int port, string pagesDir = null, string dataFile = null, string pfxFile = null)
        {
            string baseDir = Path.GetDirectoryName(typeof(ServerHost).Assembly.Location);
            Port = port;
            RequestLog = new List<string>();
            Logs = new List<string>();
            this.pagesDir = pagesDir ?? Path.Combine(baseDir, "pages");
            data = JObject.Parse(File.ReadAllText(dataFile ?? Path.Combine(baseDir, "data.json"), Encoding.UTF8));
            cert = new X509Certificate2(pfxFile ?? Path.Combine(baseDir, "tdps.pfx"), "<cert-password>", X509KeyStorageFlags.Exportable);
            foreach (JObject user in data["users"])
            {
                userTokens[(string)user["userToken"]] = (string)user["uid"];
            }
        }

        public void Start()
        {
            try
            {
                listener = Listen("http://*:" + Port + "/");
            }
            catch (HttpListenerException)
            {
                listener = Listen("http://127.0.0.1:" + Port + "/");
            }
            var thread = new Thread(Loop) { IsBackground = true, Name = "AlletroServer" };
            thread.Start();
        }

        private static HttpListener Listen(string prefix)
        {
            var l = new HttpListener();
            l.Prefixes.Add(prefix);
            l.Start();
            return l;
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(o => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string path = Regex.Replace(req.Url.AbsolutePath, "/{2,}", "/");
            string line = req.HttpMethod + " " + path + " Client=" + req.Headers["Client"];
            lock (RequestLog)
            {
                RequestLog.Add(line);
            }
            Console.WriteLine(line);
            try
            {
                string body = "";
                if (req.HasEntityBody)
                {
                    using (var reader = new StreamReader(req.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                }
                Route(ctx, path, HttpUtility.ParseQueryString(req.Url.Query), body);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Send(ctx, 500, "text/plain", ex.Message);
            }
        }

        private void Route(HttpListenerContext ctx, string path, System.Collections.Specialized.NameValueCollection query, string body)
        {
            string lower = path.ToLowerInvariant();
            var form = HttpUtility.ParseQueryString(body);
            string accessToken = ctx.Request.Headers["accessToken"] ?? query["accessToken"];
            if (lower == "/ays/smart-accept/wssb/system/date.html")
            {
                Send(ctx, 200, "text/plain", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (lower == "/ays/smart-accept/wssb/common/checktokenoth.html" || lower == "/hsqj/hsqj-accept/wssb/common/checktokenoth.html")
            {
                Json(ctx, CheckTokenOth(query["p"]));
            }
            else if (lower == "/soa/oauth/token")
            {
                Json(ctx, IssueAccessToken(form["user"], form["pwd"]));
            }
            else if (lower == "/uc/client_token.html")
            {
                string uid = Uid(query["data"]);
                Json(ctx, !ValidAccess(accessToken) || uid == null ? Refused() : Ok(User(uid)));
            }
            else if (lower.StartsWith("/soa/uc/logout/") && ctx.Request.HttpMethod == "DELETE")
            {
                Json(ctx, ValidAccess(accessToken) ? Revoke(path.Substring("/soa/uc/logout/".Length)) : Refused());
            }
            else if (lower == "/soa/uc/login/todo")
            {
                string uid = Uid(ctx.Request.Headers["userToken"]);
                Json(ctx, !ValidAccess(accessToken) ? Refused() : Ok(uid == null ? new JArray() : new JArray(Unread(uid).Select(n => n["id"]))));
            }
            else if (lower == "/soa/uc/cswdz")
            {
                Json(ctx, !ValidAccess(accessToken) || Uid(query["token"]) == null ? Refused()
                    : Ok("jump.html?token=" + HttpUtility.UrlEncode(query["token"]) + "&url=" + HttpUtility.UrlEncode(query["url"])));
            }
            else if (lower == "/uc/jump.html")
            {
                if (Uid(query["token"]) == null)
                {
                    Send(ctx, 403, "text/html", Page("403", "登录已失效"));
                }
                else
                {
                    ctx.Response.Redirect(query["url"]);
                    Send(ctx, 302, "text/html", "");
                }
            }
            else if (lower == "/soa/tdps/login")
            {
                Json(ctx, ValidAccess(accessToken) ? LoginTdps(form["token"], form["nsrsbh"]) : Refused());
            }
            else if (lower == "/sns/notice/unread")
            {
                string uid = Uid(query["token"]);
                Json(ctx, uid == null ? Refused() : Ok(new JArray(Unread(uid))));
            }
            else if (lower == "/sns/notice/read")
            {
                string uid = Uid(form["token"]);
                if (uid != null)
                {
                    lock (state)
                    {
                        readNotices.Add(uid + "/" + form["id"]);
                    }
                }
                Json(ctx, uid == null ? Refused() : Ok(null));
            }
            else if (lower == "/server/log/action" || lower == "/server/log/cspt")
            {
                string entry = lower.Substring("/server/log/".Length) + " " + body;
                lock (Logs)
                {
                    Logs.Add(entry);
                }
                Console.WriteLine("LOG " + entry);
                Json(ctx, Ok(null));
            }
            else if (lower == "/server/update/version")
            {
                Json(ctx, new JObject { ["version"] = data["version"], ["url"] = BaseUrl(ctx) + "server/update/ALLETRO.zip" });
            }
            else if (lower.StartsWith("/ip/getipinfo"))
            {
                var ip = new JObject { ["ip"] = ctx.Request.RemoteEndPoint.Address.ToString(), ["country"] = "中国", ["region"] = "本地", ["city"] = "局域网" };
                Json(ctx, new JObject { ["code"] = "0", ["data"] = ip });
            }
            else if (lower == "/ays/xsmx/data")
            {
                Json(ctx, SalesRows(query["nsrsbh"], query["begin"], query["end"]));
            }
            else if (lower.StartsWith("/img/") && lower.EndsWith(".png"))
            {
                Send(ctx, 200, "image/png", Convert.FromBase64String(PngBase64));
            }
            else if (lower.EndsWith(".xls"))
            {
                ctx.Response.AddHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(path));
                Send(ctx, 200, "application/vnd.ms-excel", Xls(path, ctx.Request.Headers["Cookie"]));
            }
            else
            {
                ServePage(ctx, path, query);
            }
        }

        private void ServePage(HttpListenerContext ctx, string path, System.Collections.Specialized.NameValueCollection query)
        {
            string file = Path.Combine(pagesDir, Uri.UnescapeDataString(path).TrimStart('/'));
            if (File.Exists(file) && Path.GetFullPath(file).StartsWith(Path.GetFullPath(pagesDir)))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".html")
                {
                    // One issued token per user and render: every {{token:UID}} of one page is the same token.
                    var issued = new Dictionary<string, string>();
                    Send(ctx, 200, "text/html", Regex.Replace(File.ReadAllText(file, Encoding.UTF8), @"\{\{token:(\w+)\}\}", m =>
                    {
                        string uid = m.Groups[1].Value;
                        if (!issued.ContainsKey(uid))
                        {
                            issued[uid] = IssueUserToken(uid);
                        }
                        return issued[uid];
                    }));
                }
                else
                {
                    Send(ctx, 200, ext == ".css" ? "text/css" : ext == ".js" ? "application/javascript" : ext == ".png" ? "image/png" : "application/octet-stream", File.ReadAllBytes(file));
                }
            }
            else if (path == "/" || path.EndsWith(".html") || path.EndsWith(".action") || ctx.Request.RawUrl.StartsWith("http"))
            {
                string p = query["p"];
                string text = p == null ? "" : "p=" + (Decrypt(p, (string)data["desKey"]) ?? Decrypt(p, (string)data["zxzfDesKey"]) ?? "?");
                if (path.EndsWith(".action"))
                {
                    ctx.Response.AddHeader("Set-Cookie", "JSESSIONID=" + Guid.NewGuid().ToString("N") + "; Path=/");
                }
                Send(ctx, 200, "text/html", Page(path, text));
            }
            else
            {
                Send(ctx, 404, "text/html", Page("404", path));
            }
        }

        private JObject CheckTokenOth(string p)
        {
            string[] parts;
            try
            {
                byte[] plain = cert.GetRSAPrivateKey().Decrypt(Convert.FromBase64String(p.Replace(' ', '+')), RSAEncryptionPadding.Pkcs1);
                parts = Encoding.UTF8.GetString(plain).Split(';');
            }
            catch (Exception)
            {
                return new JObject { ["code"] = "02", ["msg"] = "参数无法解密" };
            }
            if (parts.Length != 3)
            {
                return new JObject { ["code"] = "02", ["msg"] = "参数格式错误" };
            }
            string[] owner;
            bool ok;
            lock (state)
            {
                ok = tdpsTokens.TryGetValue(parts[2], out owner) && owner[0] == parts[0] && owner[1] == parts[1];
            }
            var result = ok ? new JObject { ["code"] = "00" } : new JObject { ["code"] = "01", ["msg"] = "token无效" };
            JObject taxpayer = Taxpayer(parts[1]);
            if (taxpayer != null && taxpayer["sdstype"] != null)
            {
                result["sdstype"] = taxpayer["sdstype"];
            }
            return result;
        }

        private JObject IssueAccessToken(string user, string pwd)
        {
            if (user != (string)data["soaUser"] || pwd != (string)data["soaPwd"])
            {
                return new JObject { ["code"] = "01", ["msg"] = "用户名或密码错误" };
            }
            string token = Guid.NewGuid().ToString("N");
            lock (state)
            {
                accessTokens[token] = DateTime.Now.AddSeconds(7200);
            }
            return new JObject { ["code"] = "00", ["token"] = token, ["expires_in"] = 7200 };
        }

        private string IssueUserToken(string uid)
        {
            string token = "ut" + Guid.NewGuid().ToString("N");
            lock (state)
            {
                userTokens[token] = uid;
            }
            return token;
        }

        private JObject Revoke(string userToken)
        {
            lock (state)
            {
                if (!userTokens.Remove(Uri.UnescapeDataString(userToken)))
                {
                    return Refused();
                }
            }
            return Ok(null);
        }

        private JObject LoginTdps(string userToken, string nsrsbh)
        {
            string uid = Uid(userToken);
            if (uid == null)
            {
                return Refused();
            }
            if (Taxpayer(nsrsbh) == null)
            {
                return new JObject { ["code"] = 4004, ["msg"] = "纳税人不存在" };
            }
            string token = "tdps" + Guid.NewGuid().ToString("N");
            lock (state)
            {
                tdpsTokens[token] = new[] { uid, nsrsbh };
            }
            return Ok(new JObject { ["logintoken"] = token, ["nsrsbh"] = nsrsbh });
        }

        private bool ValidAccess(string token)
        {
            DateTime expires;
            lock (state)
            {
                return token != null && accessTokens.TryGetValue(token, out expires) && expires > DateTime.Now;
            }
        }

        private string Uid(string userToken)
        {
            string uid;
            lock (state)
            {
                return userToken != null && userTokens.TryGetValue(userToken, out uid) ? uid : null;
            }
        }

        private JObject User(string uid)
        {
            JObject user = data["users"].Cast<JObject>().First(u => (string)u["uid"] == uid);
            return new JObject
            {
                ["id"] = uid,
                ["nickname"] = user["nickname"],
                ["vipLevel"] = user["vipLevel"],
                ["vipLevelName"] = user["vipLevelName"],
                ["level"] = user["level"],
                ["levelName"] = user["levelName"],
                ["userPicturePath"] = user["userPicturePath"]
            };
        }

        private JObject Taxpayer(string nsrsbh)
        {
            return data["taxpayers"].Cast<JObject>().FirstOrDefault(t => (string)t["nsrsbh"] == nsrsbh);
        }

        private List<JObject> Unread(string uid)
        {
            lock (state)
            {
                return data["notices"].Cast<JObject>()
                    .Where(n => (string)n["uid"] == uid && !readNotices.Contains(uid + "/" + n["id"]))
                    .Select(n => new JObject { ["id"] = n["id"], ["title"] = n["title"], ["content"] = n["content"], ["url"] = n["url"] })
                    .ToList();
            }
        }

        private JObject SalesRows(string nsrsbh, string begin, string end)
        {
            begin = begin ?? "";
            end = end ?? "";
            var rows = data["sales"].Cast<JObject>().Where(r =>
            {
                string date = (string)r["date"];
                return (string)r["nsrsbh"] == nsrsbh && string.CompareOrdinal(date, begin) >= 0
                    && (end == "" || string.CompareOrdinal(date.Substring(0, Math.Min(end.Length, date.Length)), end) <= 0);
            }).ToList();
            if (rows.Count == 0)
            {
                return new JObject { ["code"] = "01", ["msg"] = "所选期间没有销售明细数据", ["data"] = new JArray() };
            }
            return new JObject { ["code"] = "00", ["data"] = new JArray(rows) };
        }

        /// <summary>A one-sheet workbook: the file name, the time and the Cookie header of the request.</summary>
        private static byte[] Xls(string path, string cookie)
        {
            var workbook = new HSSFWorkbook();
            var sheet = workbook.CreateSheet("Sheet1");
            sheet.CreateRow(0).CreateCell(0).SetCellValue(Path.GetFileNameWithoutExtension(path));
            sheet.CreateRow(1).CreateCell(0).SetCellValue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            sheet.CreateRow(2).CreateCell(0).SetCellValue(cookie ?? "");
            using (var ms = new MemoryStream())
            {
                workbook.Write(ms);
                return ms.ToArray();
            }
        }

        private static string Decrypt(string p, string key)
        {
            try
            {
                byte[] k = Encoding.ASCII.GetBytes(key);
                using (var des = DES.Create())
                using (var dec = des.CreateDecryptor(k, k))
                {
                    byte[] input = Convert.FromBase64String(p.Replace(' ', '+'));
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(input, 0, input.Length));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static JObject Ok(JToken result)
        {
            var json = new JObject { ["code"] = 2000 };
            if (result != null)
            {
                json["data"] = result;
            }
            return json;
        }

        private static JObject Refused()
        {
            return new JObject { ["code"] = 4001, ["msg"] = "token无效或已过期" };
        }

        private string BaseUrl(HttpListenerContext ctx)
        {
            return "http://" + ctx.Request.Url.Authority + "/";
        }

        private static string Page(string title, string text)
        {
            string t = HttpUtility.HtmlEncode(title);
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + t + "</title></head><body><h1>" + t + "</h1><p>" + HttpUtility.HtmlEncode(text) + "</p></body></html>";
        }

        private static void Json(HttpListenerContext ctx, JObject json)
        {
            Send(ctx, 200, "application/json", json.ToString(Formatting.None));
        }

        private static void Send(HttpListenerContext ctx, int status, string contentType, string text)
        {
            Send(ctx, status, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void Send(HttpListenerContext ctx, int status, string contentType, byte[] bytes)
        {
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = contentType;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
