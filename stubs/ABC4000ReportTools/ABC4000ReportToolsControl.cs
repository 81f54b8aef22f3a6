// Stand-in for the maker's ABC4000ReportTools local report viewer: lists the report files under dirPath whose
// path names the taxpayer (NSRSBH) and shows the chosen one (HTML as its text; other files by path and size).
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace ABC4000ReportTools
{
    public class ABC4000ReportToolsControl : UserControl
    {
        public string dirPath;
        private string nsrsbh;
        private readonly ListBox list = new ListBox { Dock = DockStyle.Left, Width = 280 };
        private readonly TextBox view = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };

        public ABC4000ReportToolsControl()
        {
            Controls.Add(view);
            Controls.Add(list);
            list.SelectedIndexChanged += (s, e) => ShowFile(list.SelectedItem as string);
        }

        public string NSRSBH
        {
            get { return nsrsbh; }
            set
            {
                nsrsbh = value;
                LoadFiles();
            }
        }

        private void LoadFiles()
        {
            list.Items.Clear();
            view.Text = "没有找到本地报表";
            if (string.IsNullOrEmpty(dirPath) || string.IsNullOrEmpty(nsrsbh) || !Directory.Exists(dirPath))
            {
                return;
            }
            foreach (string f in Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories))
            {
                string rel = f.Substring(dirPath.Length).TrimStart(Path.DirectorySeparatorChar, '/');
                string ext = Path.GetExtension(f).ToLowerInvariant();
                if (rel.Contains(nsrsbh) && (ext == ".html" || ext == ".htm" || ext == ".pdf" || ext == ".xls"))
                {
                    list.Items.Add(rel);
                }
            }
            if (list.Items.Count > 0)
            {
                list.SelectedIndex = 0;
            }
        }

        private void ShowFile(string rel)
        {
            if (rel == null)
            {
                return;
            }
            string file = Path.Combine(dirPath, rel);
            try
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".html" || ext == ".htm")
                {
                    string text = Regex.Replace(File.ReadAllText(file), @"<(script|style)[\s\S]*?</\1>|<[^>]+>", " ");
                    view.Text = HttpUtility.HtmlDecode(Regex.Replace(text, @"[ \t]*(\r?\n[ \t]*)+", "\r\n").Trim());
                }
                else
                {
                    view.Text = "文件：" + file + "\r\n大小：" + new FileInfo(file).Length + " 字节";
                }
            }
            catch (Exception ex)
            {
                view.Text = "无法打开：" + file + "\r\n" + ex.Message;
            }
        }
    }
}
