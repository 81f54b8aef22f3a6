/*
 * Covers three paths that run through the app's settings and its window lifecycle. The first is
 * Frm_Load's update check: the failure counter in app.json, the label text, an error window on the
 * third failure in a row, and, in a separate process, the updater being started for a newer server
 * version. The second is loc.OpenIEWindow opening a Frm_IeBrowser. The third is the HSQJ page's
 * financial-statement import, from file choice to page callback. Modal windows are driven by
 * UI-thread timers. Changed settings and temporary files are put back or deleted in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ALLETRO.Domain;
using ALLETRO.HSQJ;
using AlletroServer;
using DevComponents.DotNetBar;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// Frm_Load's update check, loc.OpenIEWindow and the HSQJ page's financial-statement import.
    /// </summary>
    [Collection("App")]
    public class UpdateAndToolsWindowTests
    {
        readonly AppFixture app;

        public UpdateAndToolsWindowTests(AppFixture app)
        {
            this.app = app;
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port. The listener is closed again, so the number
            // names a port nothing is listening on, usable either as an unreachable address or for
            // a new server.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static T OpenForm<T>() where T : Form
        {
            // The first visible form of that type, or null.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>Runs act with UPDATEURL pointing at url, then puts the setting back.</summary>
        static void WithUpdateUrl(string url, Action act)
        {
            // The previous value is kept and restored in finally, even when act throws.
            string old = ConfigurationManager.AppSettings["UPDATEURL"];
            AppFixture.SetAppSettings(new Dictionary<string, string> { { "UPDATEURL", url } });
            try
            {
                act();
            }
            finally
            {
                AppFixture.SetAppSettings(new Dictionary<string, string> { { "UPDATEURL", old } });
            }
        }

        static string UpdateFails()
        {
            // Reads "update-fail" from app.json in FileSavePath. Convert.ToString turns a missing
            // key into "".
            return Convert.ToString(JObject.Parse(File.ReadAllText(Path.Combine(ABCHelperFacade.FileSavePath, "app.json")))["update-fail"]);
        }

        [Fact]
        public void UpdateCheck_ThirdFailureInARowShowsUpdateError()
        {
            using (var load = new Frm_Load())
            {
                // The server stand-in reports this exe's own version: a success, which clears the counter.
                AppFixture.Call(load, "CheckUpdate");
                Assert.Equal("0", UpdateFails());
                LabelX label = (LabelX)load.Controls.Find("labelX1", true).Single();
                Assert.Contains("已是最新版本", label.Text);

                // An address on a port with nothing listening makes every check fail.
                WithUpdateUrl("http://127.0.0.1:" + FreePort() + "/server/update/version", () =>
                {
                    AppFixture.Call(load, "CheckUpdate");
                    AppFixture.Call(load, "CheckUpdate");
                    // Two failures in a row leave the counter at 2, with only the label reporting
                    // the failure and no error window yet.
                    Assert.Equal("2", UpdateFails());
                    Assert.Contains("检查更新失败", label.Text);
                    Assert.Null(OpenForm<Frm_UpdateError>());

                    Frm_UpdateError shown = null;
                    // The third failure shows Frm_UpdateError modally and CheckUpdate blocks
                    // there. This timer ticks inside that modal loop, records the window and
                    // closes it so the call returns.
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        shown = OpenForm<Frm_UpdateError>();
                        if (shown != null)
                        {
                            timer.Stop();
                            shown.Close();
                        }
                    };
                    timer.Start();
                    AppFixture.Call(load, "CheckUpdate");
                    timer.Dispose();
                    Assert.NotNull(shown);
                    // Showing the error window resets the counter to 0, so the next failure starts
                    // counting from 1 again.
                    Assert.Equal("0", UpdateFails());
                });
            }
        }

        /// <summary>
        /// Application.StartupPath of the test host is the test runner's folder, so the program itself is
        /// started from a copy of the test output (data folder inside it) with its settings pointed at a server
        /// reporting 9.1.0.0.
        /// </summary>
        [Fact]
        public void UpdateCheck_NewerServerVersionStartsUpdaterWithItsUrl()
        {
            string serverDir = Path.GetDirectoryName(typeof(ServerHost).Assembly.Location);
            string dir = Path.Combine(Path.GetTempPath(), "alletro-run-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "update"));
            // Starts from the server's own data.json and changes only the version, so this second
            // server reports 9.1.0.0.
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(serverDir, "data.json")));
            data["version"] = "9.1.0.0";
            File.WriteAllText(Path.Combine(dir, "version.json"), data.ToString());
            // A separate server on a free port, serving the altered file, so the fixture's server
            // keeps its own version.
            var server = new ServerHost(FreePort(), null, Path.Combine(dir, "version.json"));
            server.Start();
            string baseUrl = "http://127.0.0.1:" + server.Port + "/";

            string exe = typeof(App).Assembly.Location;
            // GetFiles lists only the top folder, so the updater in the update subfolder is copied
            // separately below.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(exe)))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
            }
            File.Copy(Path.Combine(Path.GetDirectoryName(exe), "update", "ALLETROUpdate.exe"), Path.Combine(dir, "update", "ALLETROUpdate.exe"));
            // Every reference to the fixture server's address in the copied config is pointed at
            // the new server.
            File.WriteAllText(Path.Combine(dir, "ALLETRO.exe.config"), File.ReadAllText(exe + ".config").Replace("http://127.0.0.1:8700/", baseUrl));
            // The updater is expected to write its arguments here, one per line.
            string args = Path.Combine(dir, "update", "args.txt");
            var program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "ALLETRO.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir });
            try
            {
                // Waiting for a trailing newline means both lines have been written, not just the
                // first.
                Assert.True(app.WaitUntil(() => File.Exists(args) && File.ReadAllText(args).EndsWith("\n"), 30000));
                Assert.Equal(new[] { baseUrl + "server/update/ALLETRO.zip", "9.1.0.0" }, File.ReadAllLines(args));
            }
            finally
            {
                // The copied program is killed, given up to 5 s to exit, and then the server is
                // stopped and the folder removed.
                program.Kill();
                program.WaitForExit(5000);
                server.Stop();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PageOpenIEWindow_OpensIeBrowserWindow()
        {
            string target = app.BaseUrl + "server/service.html";
            // The two nulls are the window's remaining constructor arguments; the page comes from
            // the fixture's server.
            var page = new Frm_CefBrowser(app.BaseUrl + "server/index.html", null, null);
            Frm_IeBrowser ie = null;
            try
            {
                page.Show();
                Assert.True(app.WaitUntil(() => !page.Browser.IsLoading && page.Browser.Url != null));
                page.Browser.ExecuteJavascript("loc.OpenIEWindow('" + target + "')");
                // The assignment inside the condition keeps the found window for the checks and
                // for cleanup.
                Assert.True(app.WaitUntil(() => (ie = OpenForm<Frm_IeBrowser>()) != null));
                // Mono's WebBrowser has no engine here: it never loads, so its Url stays empty.
                Assert.Single(ie.Controls.OfType<WebBrowser>());
            }
            finally
            {
                // ie stays null if no window appeared, so only a found window is disposed.
                if (ie != null)
                {
                    ie.Dispose();
                }
                page.Dispose();
            }
        }

        [Fact]
        public void ImportCWBB_ChosenXlsReachesPageCallback()
        {
            // A one-sheet workbook with a header row and one data row; 260.25 is stored as a
            // number.
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("资产负债表");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("项目");
            sheet.GetRow(0).CreateCell(1).SetCellValue("期末余额");
            sheet.CreateRow(1).CreateCell(0).SetCellValue("货币资金");
            sheet.GetRow(1).CreateCell(1).SetCellValue(260.25);
            string xls = Path.Combine(Path.GetTempPath(), "cwbb-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var fs = File.Create(xls))
            {
                book.Write(fs);
            }

            var frm = new Frm_HSQJ(null);
            try
            {
                frm.Show();
                // Waits until the HSQJ window's browser has finished loading a page under /hsqj/.
                Assert.True(app.WaitUntil(() => !frm.Browser.IsLoading && frm.Browser.Url != null && frm.Browser.Url.ToString().Contains("/hsqj/")));
                string[] got = null;
                // Defines test.cwbbDone on the page, the callback name passed to importCWBB below.
                // It records the rows and the sheet name.
                frm.Browser.GlobalObject.AddObject("test").AddFunction("cwbbDone").Execute += (s, e) =>
                    got = new[] { e.Arguments[0].StringValue, e.Arguments[1].StringValue };

                // The dialog's button opens an OpenFileDialog; both are modal, so a timer does the user's part, posting
                // its clicks, as a timer does not tick again while its handler runs a modal loop.
                bool clicked = false, chosen = false;
                // After this deadline the timer closes every modal form, so the blocked import
                // returns and the wait below fails instead of hanging.
                DateTime end = DateTime.Now.AddSeconds(20);
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // The file chooser's host form is found by its type name.
                    Form chooser = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                    var import = OpenForm<tdpsclient.CWBBImport.FrmImport>();
                    if (DateTime.Now > end)
                    {
                        timer.Stop();
                        foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Modal).ToList())
                        {
                            m.Close();
                        }
                    }
                    else if (chooser != null && !chosen)
                    {
                        // Set before posting, so later ticks do not type into the same chooser a
                        // second time.
                        chosen = true;
                        // The host form's private "owner" field leads back to the OpenFileDialog,
                        // whose private controls are then read.
                        object dialog = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic)
                            .GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chooser);
                        var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        var open = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        // As a user types: the folder (the dialog may start in a missing one), then the file.
                        chooser.BeginInvoke(new Action(() =>
                        {
                            // Typing a folder and confirming moves the dialog there; typing the
                            // file name and confirming then chooses the file.
                            name.Text = Path.GetDirectoryName(xls);
                            open.PerformClick();
                            name.Text = Path.GetFileName(xls);
                            open.PerformClick();
                        }));
                    }
                    else if (import != null && !clicked)
                    {
                        // Set before the click is posted, so the import window's button is pressed
                        // only once.
                        clicked = true;
                        import.BeginInvoke(new Action(import.Controls.OfType<Button>().Single().PerformClick));
                    }
                };
                timer.Start();
                // Starts the import for this taxpayer number with the callback defined above.
                frm.Browser.ExecuteJavascript("znsb.importCWBB('91110000MA0000001A','test.cwbbDone')");
                Assert.True(app.WaitUntil(() => got != null, 20000));
                timer.Dispose();

                // The rows arrive as a JSON array of string arrays, so the numeric cell comes
                // through as "260.25".
                Assert.Equal("[[\"项目\",\"期末余额\"],[\"货币资金\",\"260.25\"]]", got[0]);
                Assert.Equal("资产负债表", got[1]);
                // The import window must be gone once the page has its data.
                Assert.Null(OpenForm<tdpsclient.CWBBImport.FrmImport>());
            }
            finally
            {
                frm.Dispose();
                // The temporary workbook is deleted however the test ends.
                File.Delete(xls);
            }
        }
    }
}
