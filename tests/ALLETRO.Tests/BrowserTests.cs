using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ALLETRO.Controls;
using Chromium;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>The main window and CefBrowser pages loaded through the browser stand-in.</summary>
    [Collection("App")]
    public class BrowserTests
    {
        readonly AppFixture app;

        public BrowserTests(AppFixture app)
        {
            this.app = app;
        }

        static CefBrowser BrowserOf(Frm_Main main)
        {
            // If the non-public instance field Browser is renamed, GetField gives null and
            // GetValue throws NullReferenceException.
            return (CefBrowser)typeof(Frm_Main).GetField("Browser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        bool Requested(string line)
        {
            // The lookup holds a lock on the log itself, and Contains needs the whole line to
            // match: method, path and the Client header value.
            lock (app.Server.RequestLog)
            {
                return app.Server.RequestLog.Contains(line);
            }
        }

        [Fact]
        public void MainWindow_ShowsOnceBrowserIsCreated_HomeRequestCarriesClientHeader()
        {
            Frm_Main main = new Frm_Main();
            try
            {
                main.ABCShow();
                Assert.True(app.WaitUntil(() => main.Visible));
                Assert.True(app.WaitUntil(() => Requested("GET /server/index.html Client=alletro")));
            }
            finally
            {
                main.timer.Stop();
                main.Dispose();
            }
        }

        [Fact]
        public void JsonPage_WarnsAndGoesBackHome()
        {
            Frm_Main main = new Frm_Main();
            string warning = null;
            // This WinForms Timer ticks on the UI thread while WaitUntil calls DoEvents, so it can
            // find the message box, read its private msgbox_text and close it while the test is
            // waiting.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    warning = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            try
            {
                CefBrowser browser = BrowserOf(main);
                main.Show();
                // The first page has to finish loading before the timer starts and the version URL
                // is loaded, so any warning that is caught comes from that URL.
                Assert.True(app.WaitUntil(() => browser.Url != null && !browser.IsLoading));
                timer.Start();
                browser.LoadUrl(app.BaseUrl + "server/update/version");
                Assert.True(app.WaitUntil(() => warning != null));
                Assert.Equal("服务暂时无法访问， 请稍后再试！", warning);
                // After the warning is closed, the browser must be back on the home page and done
                // loading.
                Assert.True(app.WaitUntil(() => browser.Url.AbsolutePath == "/server/index.html" && !browser.IsLoading));
            }
            finally
            {
                timer.Dispose();
                main.timer.Stop();
                main.Dispose();
            }
        }

        [Fact]
        public void FailedLoad_ShowsErrorPage()
        {
            // Binding to port 0 and then stopping gives a port that was free a moment ago, so the
            // URL most likely has no listener and the load fails.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            string dead = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/x.html";
            l.Stop();
            Frm_CefBrowser page = new Frm_CefBrowser(dead, null, null);
            string shown = null;
            var visitor = new CfxStringVisitor();
            visitor.Visit += (s, e) => shown = e.String;
            // When each load ends, the test asks the frame for its source, and the visitor stores
            // it so it can be compared with the error resource.
            page.Browser.LoadHandler.OnLoadEnd += (s, e) => e.Frame.GetSource(visitor);
            try
            {
                page.Show();
                Assert.True(app.WaitUntil(() => shown == Properties.Resources.error));
                // The frame's URL stays at the dead address, so the error page is shown in place
                // instead of being navigated to.
                Assert.Equal(dead, page.Browser.Browser.MainFrame.Url);
            }
            finally
            {
                page.Dispose();
            }
        }
    }
}
