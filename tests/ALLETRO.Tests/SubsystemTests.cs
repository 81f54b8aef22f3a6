/*
 * Drives the subsystem windows that the main page opens through loc.* and checks how they work
 * with the server. A hidden host form loads the server's tax.html in a CefBrowser. Page script is
 * run in it, and the test polls Application.OpenForms for the window that appears. Modal dialogs
 * and message boxes are answered by WithDialogs: a UI-thread timer passes each visible form to a
 * test-specific handler, which can fill in a save dialog, read a message box or recognise a report
 * window. The handler's true result closes that form, which lets the blocking call return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABC.Tools;
using ALLETRO.Controls;
using ALLETRO.HSQJ;
using ALLETRO.Hgwspz;
using ALLETRO.Znsb;
using Chromium;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// The subsystem windows the main page opens through loc.*, and what they do with the server.
    /// </summary>
    [Collection("App")]
    public class SubsystemTests
    {
        const string Uid = "10001";
        const string Nsrsbh = "91110000MA0000001A";

        readonly AppFixture app;

        public SubsystemTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Counts as arrived only once loading has finished and the whole URL string matches
        /// exactly, so a different query or trailing slash counts as elsewhere.
        /// </summary>
        static bool At(CefBrowser b, string url)
        {
            return b != null && !b.IsLoading && b.Url != null && b.Url.ToString() == url;
        }

        /// <summary>The main page (own domain) in a CefBrowser on a hidden form, as Frm_Main shows it.</summary>
        CefBrowser OpenPage(Form host)
        {
            var cef = new CefBrowser(host, app.BaseUrl + "server/tax.html");
            host.Controls.Add(cef);
            // Uses WaitUntil's default timeout; the returned CefBrowser is already on tax.html.
            Assert.True(app.WaitUntil(() => At(cef, app.BaseUrl + "server/tax.html")));
            return cef;
        }

        /// <summary>Stores a tdps token of the seed user as the page's loc.SetTdpsToken would; issued by the server unless given.</summary>
        static string StoreTdpsToken(string token = null)
        {
            // Without an argument, a real token is issued by the server through LoginTdps for the
            // seed user.
            if (token == null)
            {
                var login = SOAClient.GetInstance("ut-10001-seed").LoginTdps(Nsrsbh, "zhang", "");
                token = ((JavaScriptObject)login["data"])["logintoken"].ToString();
            }
            // Stored under the Uid and Nsrsbh pair that the tests later pass to loc.StartHgwspz.
            App.SetToken(Uid, "2", token, Nsrsbh, "");
            return token;
        }

        /// <summary>Runs act while a timer hands each visible form to handle and closes those it returns true for (and, after 20 s, every modal one).</summary>
        void WithDialogs(Action act, Func<Form, bool> handle, Func<bool> done)
        {
            // One deadline for the whole call; after it, any modal form still open is closed so
            // the blocked call can return.
            DateTime end = DateTime.Now.AddSeconds(20);
            // A Windows Forms timer ticks on the UI thread and keeps ticking inside the message
            // loop of a modal dialog, so it can reach dialogs that act is blocked on.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The snapshot with ToList is needed because Close changes OpenForms while it is
                // being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    // && binds tighter than ||, so a form is closed if handle accepts it, or if it
                    // is modal and the deadline has passed. handle is still called for every
                    // visible form on every tick.
                    if (handle(f) || DateTime.Now > end && f.Modal)
                    {
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                act();
                // WaitUntil's result is ignored; each test asserts on the values its handler
                // captured.
                app.WaitUntil(done, 20000);
            }
            finally
            {
                // Disposing stops the timer, so it no longer touches forms once the test moves on.
                timer.Dispose();
            }
        }

        [Fact]
        public void IssuedTdpsToken_OpensTheSubsystemWindowOnItsStartUrl()
        {
            string token = StoreTdpsToken();
            using (var host = new Form())
            {
                // The page script starts the subsystem exactly as the main page would, with the
                // stored user and taxpayer number.
                OpenPage(host).ExecuteJavascript("loc.StartHgwspz('" + Uid + "','" + Nsrsbh + "')");
                Frm_Hgwspz win = null;
                try
                {
                    Assert.True(app.WaitUntil(() =>
                    {
                        win = Application.OpenForms.OfType<Frm_Hgwspz>().FirstOrDefault(f => f.Visible);
                        // The window must hold exactly one CefBrowser (Single throws otherwise),
                        // and that browser must have finished loading the subsystem's
                        // login1.action start page.
                        return win != null && At(AppFixture.All(win).OfType<CefBrowser>().Single(), Config.HGPZCJURL + "gdzc/zxbb/common/login/login1.action");
                    }));
                    // The window carries the taxpayer number, the stored token and the uid it was
                    // opened for.
                    Assert.Equal(Nsrsbh, win.sbh);
                    Assert.Equal(token, win.tdpsToken);
                    Assert.Equal(Uid, win.uid);
                }
                finally
                {
                    // win stays null if no window appeared in time; only a window that was found
                    // is disposed.
                    if (win != null)
                    {
                        win.Dispose();
                    }
                }
            }
        }

        [Fact]
        public void UnknownTdpsToken_OpensNoWindowAndAsksThePageToLogInAgain()
        {
            StoreTdpsToken("tdps-not-issued");
            using (var host = new Form())
            {
                CefBrowser page = OpenPage(host);
                string relogin = null;
                // Defines clearDzsbTokenAndLogin on the page and records its first argument, which
                // is expected to be the taxpayer number.
                page.GlobalObject.AddFunction("clearDzsbTokenAndLogin").Execute += (s, e) => relogin = e.Arguments[0].StringValue;
                page.ExecuteJavascript("loc.StartHgwspz('" + Uid + "','" + Nsrsbh + "')");
                Assert.True(app.WaitUntil(() => relogin != null));
                Assert.Equal(Nsrsbh, relogin);
                // The refused token must leave no Frm_Hgwspz at all, not even a hidden one.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Frm_Hgwspz);
            }
        }

        [Fact]
        public void HgwspzDownload_FailureSaysSo_TemplateSavedWithTheBrowsersCookies()
        {
            // A unique name inside the data folder, which is the path the save dialog is told to
            // use.
            string file = Path.Combine(app.DataDir, "hgwspz-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var win = new Frm_Hgwspz())
            {
                win.Show();
                CefBrowser cef = AppFixture.All(win).OfType<CefBrowser>().Single();
                // Waits for the window's browser to reach its start page before the cookie jar is
                // read.
                Assert.True(app.WaitUntil(() => At(cef, Config.HGPZCJURL + "gdzc/zxbb/common/login/login1.action")));
                var cookies = new List<string>();
                bool visited = false;
                var visitor = new CfxCookieVisitor();
                visitor.Visit += (s, e) =>
                {
                    cookies.Add(e.Cookie.Name + "=" + e.Cookie.Value);
                    // CEF calls Visit once per cookie with a zero-based Count. With 3 cookies,
                    // Count runs 0, 1, 2 and visited becomes true on 2. With no cookies, Visit
                    // never runs and the wait below fails.
                    visited = e.Count == e.Total - 1;
                };
                // The true flag includes HttpOnly cookies, so every cookie the browser holds for
                // that site is listed.
                CfxCookieManager.GetGlobalManager(null).VisitUrlCookies(Config.AYSURL, true, visitor);
                Assert.True(app.WaitUntil(() => visited));

                string message = null;
                // In a save dialog's host form the private "owner" field holds the SaveFileDialog.
                // Its file name is filled in and Save is clicked; the result is false because the
                // dialog closes itself. A message box's text is read and the box is closed with
                // true.
                Func<Form, bool> saveAndReadMessage = f =>
                {
                    // The ?. makes forms that have no "owner" field yield null and fall through.
                    var dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as SaveFileDialog;
                    if (dialog != null)
                    {
                        Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                        Field<Button>(dialog, "openSaveButton").PerformClick();
                        return false;
                    }
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        message = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        return true;
                    }
                    return false;
                };
                // An address the server does not have must end in the failure message box.
                WithDialogs(() => cef.ExecuteJavascript("external.DownLoad('" + app.BaseUrl + "gdzc/missing.txt')"), saveAndReadMessage, () => message != null);
                Assert.Equal("下载失败！", message);

                message = null;
                // An empty address must still save a workbook. Its first cell is checked, and row
                // 3 must contain every cookie the browser held.
                WithDialogs(() => cef.ExecuteJavascript("external.DownLoad('')"), saveAndReadMessage, () => message != null);
                Assert.Equal("下载成功！", message);
                using (var fs = File.OpenRead(file))
                {
                    var sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal("hgwspzdkqd", sheet.GetRow(0).GetCell(0).StringCellValue);
                    string sent = sheet.GetRow(2).GetCell(0).StringCellValue;
                    // Each name=value pair visited above must appear in the text recorded in the
                    // workbook.
                    Assert.All(cookies, c => Assert.Contains(c, sent));
                }
            }
        }

        static T Field<T>(object o, string name)
        {
            // The private fields are declared on FileDialog, so they are looked up there whatever
            // the runtime type of o.
            return (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void HsqjOpenTb_ShowsTheReportWindowModally()
        {
            string url = app.BaseUrl + "hsqj/tb/a100000.html";
            // Built with a null argument and the test uid, which the opened report window is
            // expected to inherit.
            var frm = new Frm_HSQJ(null) { UID = Uid };
            try
            {
                frm.Show();
                Assert.True(app.WaitUntil(() => !frm.Browser.IsLoading && frm.Browser.Url != null));
                Frm_Znsb_Tb tb = null;
                string title = null;
                WithDialogs(() => frm.Browser.ExecuteJavascript("znsb.openTb('" + url + "','主表')"), f =>
                {
                    var t = f as Frm_Znsb_Tb;
                    // Accepted only when the form is the modal report window and has loaded
                    // exactly the requested page.
                    if (t != null && t.Modal && At(t.Browser, url))
                    {
                        tb = t;
                        title = t.Text;
                        return true;
                    }
                    return false;
                }, () => tb != null && !tb.Visible);
                Assert.NotNull(tb);
                Assert.Equal("主表", title);
                Assert.Equal(Uid, tb.UID);
                // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
                // disposed here.
                tb.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
