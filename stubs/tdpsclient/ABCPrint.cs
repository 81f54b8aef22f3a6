// Stand-in for the maker's tdpsclient printing component (a printer): instead of printing, it writes the HTML that
// would be printed to <savePath>/print/<id>.html and shows a window saying where it went.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace tdpsclient.print
{
    public class ABCPrint
    {
        private readonly string savePath;

        public ABCPrint(string savePath)
        {
            this.savePath = savePath;
        }

        public void PrintView(string id, string cssUrl, string content)
        {
            Save(id, Document(cssUrl, "<section>\n" + content + "\n</section>"));
        }

        public void ReportPrint(string id, string cssUrl, Dictionary<string, string> reports)
        {
            Save(id, Document(cssUrl, Sections(reports)));
        }

        private void Save(string id, string html)
        {
            string dir = Path.Combine(savePath, "print");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, SafeName(id) + ".html");
            File.WriteAllText(file, html, Encoding.UTF8);
            ShowSaved("打印", file);
        }

        internal static string Sections(Dictionary<string, string> reports)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var r in reports)
            {
                sb.AppendFormat("<section id=\"{0}\" style=\"page-break-after:always\">\n{1}\n</section>\n", HttpUtility.HtmlAttributeEncode(r.Key), r.Value);
            }
            return sb.ToString();
        }

        internal static string Document(string cssUrl, string body)
        {
            string css = string.IsNullOrEmpty(cssUrl) ? "" : "<link rel=\"stylesheet\" href=\"" + HttpUtility.HtmlAttributeEncode(cssUrl) + "\">";
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\">" + css + "</head><body>\n" + body + "</body></html>\n";
        }

        internal static string SafeName(string id)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                id = id.Replace(c, '_');
            }
            return id.Replace(':', '_').Replace('|', '_');
        }

        internal static void ShowSaved(string title, string file)
        {
            Form f = new Form
            {
                Text = title,
                Width = 480,
                Height = 150,
                StartPosition = FormStartPosition.CenterScreen,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false
            };
            f.Controls.Add(new Label { Text = "已保存到：\r\n" + file, Dock = DockStyle.Fill, Padding = new Padding(12) });
            f.Show();
        }
    }
}
