// Stand-in for tdpsclient's ImportXSMX (the maker's sales-detail import): asks the server stand-in
// for one taxpayer's sales-detail rows in a period and returns them as JSON text.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace tdpsclient.CWBBImport
{
    public static class ImportXSMX
    {
        public static string GetData(string nsrsbh, string shxydm, string timeBeg, string timeEnd, string name, ref string errorMsg)
        {
            try
            {
                string url = ConfigurationManager.AppSettings["AYSURL"] + "xsmx/data?nsrsbh=" + Uri.EscapeDataString(nsrsbh ?? "")
                    + "&shxydm=" + Uri.EscapeDataString(shxydm ?? "") + "&begin=" + Uri.EscapeDataString(timeBeg ?? "")
                    + "&end=" + Uri.EscapeDataString(timeEnd ?? "") + "&name=" + Uri.EscapeDataString(name ?? "");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 15000;
                string text;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
                JObject json = JObject.Parse(text);
                JArray rows = json["data"] as JArray;
                if ((string)json["code"] != "00" || rows == null || rows.Count == 0)
                {
                    errorMsg = (string)json["msg"] ?? "所选期间没有销售明细数据";
                    return "";
                }
                return rows.ToString(Newtonsoft.Json.Formatting.None);
            }
            catch (Exception ex)
            {
                errorMsg = "获取销售明细失败：" + ex.Message;
                return "";
            }
        }
    }
}
