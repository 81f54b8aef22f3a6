/*
 * Tests printing and PDF saving of a page's report frame, and the local report list. The first
 * test writes index.html, whose iframe loads report.html with divs zcfzb, lrb and other, into a
 * pages folder next to the server assembly, which the fixture serves under its base URL. It calls
 * the external object's ReportPrint, PrintView and SavePDF and checks the HTML files written under
 * ABCHelperFacade.FileSavePath. The second test writes report files for two taxpayer numbers,
 * clicks the viewer's local-report item and checks that only one taxpayer's files are listed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ABC4000ReportTools;
using ALLETRO.Controls;
using ALLETRO.Domain;
using ALLETRO.Lsbbcx;
using AlletroServer;
using DevComponents.DotNetBar;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// Printing and PDF saving of a page's report frame (external.ReportPrint / SavePDF), and the local report viewer.
    /// </summary>
    [Collection("App")]
    public class PrintTests
    {
        const string Nsrsbh = "91110000MA0000001A";
        readonly AppFixture app;

        public PrintTests(AppFixture app)
        {
            this.app = app;
        }

        static void CloseSavedNotices()
        {
            // The list is copied before closing, because closing a form changes
            // Application.OpenForms while it is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "打印" || f.Text == "保存PDF").ToList())
            {
                f.Close();
            }
        }

        [Fact]
        public void ReportPrintAndSavePdfWriteTheFramesReports()
        {
            // Pages placed here are served by the fixture's server under its base URL, as the
            // index.html URL below shows.
            string pages = Path.Combine(Path.GetDirectoryName(typeof(ServerHost).Assembly.Location), "pages", "printtest");
            Directory.CreateDirectory(pages);
            File.WriteAllText(Path.Combine(pages, "report.html"),
                "<html><body>\n<div id=\"zcfzb\" class=\"report\">\n<table><tr><td>货币资金</td><td>260.25</td></tr></table>\n</div>\n" +
                "<div id=\"lrb\"><p>营业收入 900.00</p>\n</div>\n<div id=\"other\">\n<p>不打印</p>\n</div>\n</body></html>", Encoding.UTF8);
            File.WriteAllText(Path.Combine(pages, "index.html"),
                "<html><head><title>报表</title></head><body><iframe name=\"layui-layer-iframe2\" src=\"" + app.BaseUrl + "printtest/report.html\"></iframe></body></html>", Encoding.UTF8);
            string css = app.BaseUrl + "printtest/print.css";

            using (var form = new Form())
            {
                var cef = new CefBrowser(form, app.BaseUrl + "printtest/index.html") { Dock = DockStyle.Fill };
                form.Controls.Add(cef);
                form.Show();
                Assert.True(app.WaitUntil(() => !cef.IsLoading && cef.Url != null && cef.Url.ToString().EndsWith("index.html")));

                cef.ExecuteJavascript("external.ReportPrint('zcfzb:资产负债表|lrb:利润表','" + css + "')");
                // The file name joins the id:title pairs with underscores: "zcfzb:资产负债表|lrb:利润表"
                // gives zcfzb_资产负债表_lrb_利润表.html.
                string printed = Path.Combine(ABCHelperFacade.FileSavePath, "print", "zcfzb_资产负债表_lrb_利润表.html");
                Assert.True(app.WaitUntil(() => File.Exists(printed)));
                string html = File.ReadAllText(printed);
                Assert.Contains("<table><tr><td>货币资金</td><td>260.25</td></tr></table>", html);
                Assert.Contains("<p>营业收入 900.00</p>", html);
                // Only the named divs are copied, so the "other" div is left out.
                Assert.DoesNotContain("不打印", html);
                // The print file links the given stylesheet by its URL.
                Assert.Contains("href=\"" + css + "\"", html);

                // An empty id finds no element, so nothing is printed for it; a real id still prints its report.
                cef.ExecuteJavascript("external.PrintView('','" + css + "')");
                cef.ExecuteJavascript("external.PrintView('lrb','" + css + "')");
                Assert.True(app.WaitUntil(() => File.Exists(Path.Combine(ABCHelperFacade.FileSavePath, "print", "lrb.html"))));
                // No file named only ".html" was written for the empty id.
                Assert.False(File.Exists(Path.Combine(ABCHelperFacade.FileSavePath, "print", ".html")));

                cef.ExecuteJavascript("external.SavePDF('zcfzb|lrb','" + css + "','" + Nsrsbh + "')");
                // SavePDF writes <taxpayer number>_fxsm.html directly under the save path.
                string saved = Path.Combine(ABCHelperFacade.FileSavePath, Nsrsbh + "_fxsm.html");
                Assert.True(app.WaitUntil(() => File.Exists(saved)));
                Assert.Contains("<p>营业收入 900.00</p>", File.ReadAllText(saved));
                // Three notice windows are expected in all from the successful calls above; they
                // are closed so they do not stay open into later tests.
                Assert.True(app.WaitUntil(() => Application.OpenForms.Cast<Form>().Count(f => f.Text == "打印" || f.Text == "保存PDF") == 3));
                CloseSavedNotices();
            }
        }

        [Fact]
        public void LocalReportButtonShowsTaxpayersFiles()
        {
            string dir = ABCHelperFacade.FileSavePath;
            // One report sits in this taxpayer's folder and one _fxsm file belongs to another
            // number, so the list must show only this taxpayer's file.
            Directory.CreateDirectory(Path.Combine(dir, Nsrsbh));
            File.WriteAllText(Path.Combine(dir, Nsrsbh, "2026-03_zzs.html"), "<html><body><h1>增值税申报表</h1></body></html>");
            File.WriteAllText(Path.Combine(dir, "91310000MA0000002B_fxsm.html"), "<p>别家的报表</p>");

            using (var frm = new Frm_Lsbbcx())
            {
                frm.sbh = Nsrsbh;
                frm.Show();
                var report = (ABC4000ReportToolsControl)frm.GetType().GetField("report", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                Assert.False(report.Visible);

                var nav = (ItemPanel)frm.Controls.Find("Item_Nav", true).Single();
                var local = (ButtonItem)frm.GetType().GetField("buttonItem1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                var r = (Rectangle)local.GetType().GetProperty("Bounds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(local);
                // A left click at the item's middle, raised through the protected mouse handlers
                // as the window system would send it.
                var click = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
                foreach (string name in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                {
                    typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(nav, new object[] { click });
                }

                Assert.True(report.Visible);
                ListBox files = report.Controls.OfType<ListBox>().Single();
                string zzs = Path.Combine(Nsrsbh, "2026-03_zzs.html");
                // Entries are paths relative to the save path; _fxsm entries are left out of the
                // comparison, as this taxpayer's SavePDF output may also be listed.
                Assert.Equal(new[] { zzs }, files.Items.Cast<string>().Where(f => !f.Contains("_fxsm")));
                Assert.DoesNotContain(files.Items.Cast<string>(), f => f.Contains("91310000MA0000002B"));
                // Selecting an entry shows the file's contents in the viewer's text box.
                files.SelectedItem = zzs;
                Assert.Contains(report.Controls.OfType<TextBox>(), t => t.Text.Contains("增值税申报表"));
            }
        }
    }
}
