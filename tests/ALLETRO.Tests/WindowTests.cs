/*
 * UI tests that drive the app's real windows in-process through the shared fixture: each test
 * shows a window, clicks buttons, menu items or page script, and then polls with the fixture's
 * WaitUntil until the expected dialog, tab, URL or server request appears. Modal dialogs are
 * closed from WinForms timers, because the click that opens them blocks inside the dialog's
 * message loop, where those timers still tick. Every test disposes what it opened in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ALLETRO.Controls;
using ALLETRO.Domain;
using DevComponents.DotNetBar;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another and gives them the same AppFixture
    /// instance, so the windows and the fixture's server log are not touched by two tests at once.
    /// </summary>
    [Collection("App")]
    public class WindowTests
    {
        readonly AppFixture app;

        public WindowTests(AppFixture app)
        {
            this.app = app;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Find searches the whole child tree, and Single throws when no control or more than
            // one control has the name, so the test fails on either case.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static T OpenForm<T>() where T : Form
        {
            // Hidden forms are skipped, so a window that hides instead of closing is no longer
            // reported as open.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>
        /// Runs open (which shows a modal T, at once or through the message loop), and closes that
        /// dialog from a timer once it shows.
        /// </summary>
        T CloseDialog<T>(Action open) where T : Form
        {
            // Set only by the timer, and stays null if no visible T appeared before the deadline.
            T found = null;
            // After 15 seconds the timer closes every modal form instead, so open() returns rather
            // than leaving the test blocked.
            DateTime end = DateTime.Now.AddSeconds(15);
            // This Timer ticks on the UI thread, including inside the modal loop that open() may
            // be running, which is why it can close the dialog from there.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T f = OpenForm<T>();
                if (f != null)
                {
                    found = f;
                    timer.Stop();
                    f.Close();
                }
                else if (DateTime.Now > end)
                {
                    timer.Stop();
                    foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Modal).ToList())
                    {
                        m.Close();
                    }
                }
            };
            timer.Start();
            // For a modal dialog this call returns only after the timer has closed it.
            open();
            // Covers a dialog shown through the message loop after open() returns; the 20-second
            // wait outlasts the timer's 15-second deadline.
            app.WaitUntil(() => found != null, 20000);
            timer.Dispose();
            return found;
        }

        static void Dispose(Frm_Main main)
        {
            // The main form's timer is stopped before the form is disposed.
            main.timer.Stop();
            main.Dispose();
        }

        [Fact]
        public void MainWindowButtons_MenuReachesDialogs_CloseHidesToTray()
        {
            Frm_Main main = new Frm_Main();
            try
            {
                main.Show();
                FormButtons buttons = Find<FormButtons>(main, "formButtons1");
                ContextMenuStrip menu = Find<Button>(buttons, "Btn_Menu").ContextMenuStrip;

                Assert.NotNull(CloseDialog<Frm_Set>(() => menu.Items["Item_Set"].PerformClick()));
                Frm_About about = CloseDialog<Frm_About>(() => menu.Items["Item_Info"].PerformClick());
                Assert.Equal(App.GetVerTitle(), Find<Control>(about, "Lab_Version").Text);

                // The close button hides the main window to the tray rather than disposing it,
                // which the two asserts below check.
                Find<Button>(buttons, "Btn_Close").PerformClick();
                Assert.False(main.Visible);
                Assert.False(main.IsDisposed);
            }
            finally
            {
                Dispose(main);
            }
        }

        [Fact]
        public void PagePopup_OpensAsTabOfCefTabs()
        {
            string target = app.BaseUrl + "server/service.html";
            Frm_CefBrowser page = new Frm_CefBrowser(app.BaseUrl + "server/index.html", null, null);
            try
            {
                page.Show();
                Assert.True(app.WaitUntil(() => !page.Browser.IsLoading && page.Browser.Url != null, 10000));
                // The popup is expected in a Frm_CefTabs window, in a tab whose ParentBrowser is
                // this page's browser, and its URL must equal target exactly.
                page.Browser.ExecuteJavascript("window.open('" + target + "')");

                CefBrowser tab = null;
                Assert.True(app.WaitUntil(() =>
                {
                    Frm_CefTabs tabs = OpenForm<Frm_CefTabs>();
                    tab = tabs == null ? null : AppFixture.All(tabs).OfType<CefBrowser>().FirstOrDefault(b => b.ParentBrowser == page.Browser);
                    return tab != null && tab.Url != null && tab.Url.ToString() == target;
                }, 10000));
            }
            finally
            {
                // ToList copies the collection first, because disposing a form removes it from
                // OpenForms.
                foreach (Frm_CefTabs tabs in Application.OpenForms.OfType<Frm_CefTabs>().ToList())
                {
                    tabs.Dispose();
                }
                page.Dispose();
            }
        }

        [Fact]
        public void MemberButtonLogsIn_LoadsMemberPage_ShowsNotice_ReadedMarksItRead()
        {
            Frm_Main main = new Frm_Main();
            try
            {
                main.Show();
                CefBrowser browser = AppFixture.All(main).OfType<CefBrowser>().Single();
                Assert.True(app.WaitUntil(() => !browser.IsLoading && browser.Url != null, 10000));
                // 会员 while logged out: the login page stores the seed user's token and closes its dialog, and the
                // member page then loads through the cswdz jump; the notice timer fetches within seconds.
                Frm_Login login = null;
                // stuck is set if the login dialog is still visible after 15 seconds; it is then
                // closed so the click can return.
                bool stuck = false;
                DateTime end = DateTime.Now.AddSeconds(15);
                using (Timer watch = new Timer { Interval = 50 })
                {
                    watch.Tick += (s, e) =>
                    {
                        // The first login form seen is kept, because once it closes OpenForm no
                        // longer finds it and Assert.NotNull below needs it.
                        login = login ?? OpenForm<Frm_Login>();
                        if (login != null && login.Visible && DateTime.Now > end)
                        {
                            stuck = true;
                            login.Close();
                        }
                    };
                    watch.Start();
                    // Btn_Wshy is a private ButtonItem, which is not a Control, so it is read by
                    // reflection and clicked at its centre on the Item_Nav panel.
                    ButtonItem wshy = (ButtonItem)typeof(Frm_Main).GetField("Btn_Wshy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                    FormsUiTests.Click(Find<ItemPanel>(main, "Item_Nav"), FormsUiTests.Center(FormsUiTests.Bounds(wshy)));
                    Assert.True(app.WaitUntil(() => browser.Url != null && browser.Url.ToString() == Config.UCURL + "member/external_member_index.html", 20000));
                }
                Assert.NotNull(login);
                Assert.False(stuck);
                Assert.True(main.IsLogin());
                Assert.Contains(app.Server.RequestLog, l => l.StartsWith("GET /uc/jump.html"));

                Frm_Notice notice = null;
                Assert.True(app.WaitUntil(() => (notice = OpenForm<Frm_Notice>()) != null, 15000));
                // The notice must be the seed notice n1 and must sit flush with the bottom-right
                // corner of the primary screen's working area.
                string id = notice.Msg["id"].ToString();
                Assert.Equal("n1", id);
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Right, notice.Right);
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Bottom, notice.Bottom);

                AppFixture.All(notice).OfType<CefBrowser>().Single().ExecuteJavascript("loc.Readed()");
                Assert.True(app.WaitUntil(() => !notice.Visible, 10000));
                Assert.True(app.WaitUntil(() => app.Server.RequestLog.Any(l => l.StartsWith("POST /sns/notice/read")), 5000));
                // After the read POST, the unread list fetched with the stored token must no
                // longer contain the quoted id.
                Assert.DoesNotContain("\"" + id + "\"", new WebClient { Encoding = System.Text.Encoding.UTF8 }
                    .DownloadString(Config.SNSURL + "notice/unread?token=" + Uri.EscapeDataString(Vars.UserToken)));
            }
            finally
            {
                Dispose(main);
            }
        }
    }
}
