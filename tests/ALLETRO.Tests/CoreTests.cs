/*
 * Tests the core glue between pages and the program: the page-visible loc object's store and token
 * setters with expiry, the checks that keep secrets and writes away from pages outside the
 * program's domains, and the clearing of login values at start and at logout. They also cover
 * windows opened from a page, ExeJS callbacks and the safe-mode config switch. Most tests open a
 * page on a hidden Form through Open, run script with Eval or ExecuteJavascript, and check the
 * effect through the static App store, Vars or Config. That static state is shared across the
 * "App" collection, so tests that change it restore it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ALLETRO.Controls;
using ALLETRO.Domain;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another and hands each the same
    /// AppFixture, so the static App, Vars and Config state is never touched by two tests at once.
    /// </summary>
    [Collection("App")]
    public class CoreTests
    {
        /// <summary>
        /// Expiry times in the store's text format: Future keeps a value live, and Past makes it
        /// read as expired.
        /// </summary>
        const string Future = "2099-01-01 00:00:00";
        const string Past = "2000-01-01 00:00:00";

        readonly AppFixture app;

        public CoreTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// The host of Config.SERVERURL, used as the domain key under which App.Set and App.Get
        /// keep the server pages' values.
        /// </summary>
        string ServerHost
        {
            get { return new Uri(Config.SERVERURL).DnsSafeHost; }
        }

        /// <summary>Opens url in a CefBrowser on a hidden form, as the program's windows do.</summary>
        CefBrowser Open(Form host, string url)
        {
            // Open blocks through app.WaitUntil until At sees the load finished on exactly url,
            // and fails the test if that never happens.
            var cef = new CefBrowser(host, url);
            host.Controls.Add(cef);
            Assert.True(app.WaitUntil(() => At(cef, url)));
            return cef;
        }

        static bool At(CefBrowser b, string url)
        {
            // IsLoading and Url can throw while the browser is still starting, so any exception
            // counts as "not there yet" and the polling goes on.
            try
            {
                return !b.IsLoading && b.Url.ToString() == url;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Runs page script in the browser and returns its value as text.</summary>
        string Eval(CefBrowser cef, string js)
        {
            string result = null;
            // A null value becomes the marker text so the wait below still ends, and an assertion
            // then sees a result no page call returns.
            cef.EvaluateJavascript(js, (v, ex) => result = v == null ? "(not run)" : v.StringValue);
            Assert.True(app.WaitUntil(() => result != null));
            return result;
        }

        [Fact]
        public void PageStoreAndTokens_ExpireByTheGivenTime()
        {
            // SetUserToken and SetDzsjToken also write Vars.UserToken and Vars.TdpsToken, as
            // asserted below, so the old values are saved here and put back in finally for later
            // tests.
            string uid = Vars.UID, userToken = Vars.UserToken, tdpsToken = Vars.TdpsToken;
            using (var host = new Form())
            {
                try
                {
                    var cef = Open(host, app.BaseUrl + "server/tax.html");
                    Eval(cef, "loc.Set('core-live', 'v1', '" + Future + "')");
                    Eval(cef, "loc.Set('core-old', 'v2', '" + Past + "')");
                    Assert.Equal("v1", Eval(cef, "loc.Get('core-live')"));
                    Assert.Equal("", Eval(cef, "loc.Get('core-old')"));
                    // App.Get reads the raw row for the page's host, which still holds the expired
                    // value; expiry only hides it from loc.Get until the start cleanup removes it.
                    Assert.Equal("v2", App.Get("127.0.0.1", "core-old"));

                    Eval(cef, "loc.SetUserToken('core-u1', 'tok-live', '" + Future + "')");
                    Assert.Equal("tok-live", Eval(cef, "loc.GetUserToken('core-u1')"));
                    Assert.Equal("tok-live", Vars.UserToken);
                    Eval(cef, "loc.SetUserToken('core-u2', 'tok-old', '" + Past + "')");
                    Assert.Equal("", Eval(cef, "loc.GetUserToken('core-u2')"));
                    // The raw token read bypasses expiry the same way, so the expired token is
                    // still stored.
                    Assert.Equal("tok-old", App.GetToken("core-u2", "1", "", ""));

                    // The dzsj token takes the same argument order as the other token setters.
                    Eval(cef, "loc.SetDzsjToken('core-u5', '91000005', 'dzsj-live', '" + Future + "')");
                    Assert.Equal("dzsj-live", Eval(cef, "loc.GetDzsjToken('core-u5', '91000005')"));
                    Assert.Equal("dzsj-live", Vars.TdpsToken);

                    // The start clears expired store rows and every token.
                    Frm_Load.ClearUserLoginInfo();
                    // After cleanup the expired row is gone and the live row stays, while the
                    // token is cleared although it had not expired.
                    Assert.Equal("", App.Get("127.0.0.1", "core-old"));
                    Assert.Equal("v1", App.Get("127.0.0.1", "core-live"));
                    Assert.Equal("", App.GetToken("core-u1", "1", "", ""));
                }
                finally
                {
                    Vars.UID = uid;
                    Vars.UserToken = userToken;
                    Vars.TdpsToken = tdpsToken;
                }
            }
        }

        [Fact]
        public void ForeignPage_GetsNoStoreTokensOrSecret()
        {
            // The token is put straight into the store before any page exists, so both pages below
            // ask for the same stored value.
            App.SetToken("core-u3", "1", "tok-3", "", "");
            using (var host = new Form())
            {
                var own = Open(host, app.BaseUrl + "server/tax.html");
                Assert.Equal(Config.SOAPWD, Eval(own, "loc.GetAppSecret()"));
                Assert.Equal("tok-3", Eval(own, "loc.GetUserToken('core-u3')"));

                // The same page reached through "localhost" instead of the base URL's host;
                // App.IsMyDomains rejects that URL, so the loc calls below return "" and their
                // writes are dropped.
                var foreign = Open(host, "http://localhost:" + app.Port + "/server/tax.html");
                Assert.False(App.IsMyDomains(foreign.Url.ToString()));
                Assert.Equal("", Eval(foreign, "loc.GetAppSecret()"));
                Assert.Equal("", Eval(foreign, "loc.GetUserToken('core-u3')"));
                Eval(foreign, "loc.Set('core-foreign', 'x', '" + Future + "')");
                // The foreign loc.Set stored nothing under its own host.
                Assert.Equal("", App.Get("localhost", "core-foreign"));
                var accessToken = Vars.AccessToken;
                Assert.NotNull(accessToken);
                Eval(foreign, "loc.SetAccessToken('')");
                // Assert.Same checks that the foreign SetAccessToken left the very same object in
                // Vars.AccessToken, not merely an equal one.
                Assert.Same(accessToken, Vars.AccessToken);
            }
        }

        [Fact]
        public void StartClearsTheLoginValuesItNames()
        {
            // "up" is written as well but is not in this list: the start cleanup must keep it,
            // unlike logout, which clears it.
            string[] startNames = { "", "bind-dzsb", "bind-hnds", "bind-etax", "access", "dzswj-tmp-login", "u", "s" };
            foreach (string name in startNames.Concat(new[] { "up" }))
            {
                App.Set(ServerHost, name, "x-" + name);
            }
            // The token is read back below with the same uid, kind and third key, so the cleanup
            // must remove it whatever its expiry.
            App.SetToken("core-u4", "2", "tdps", "91000000", "");
            Frm_Load.ClearUserLoginInfo();
            foreach (string name in startNames)
            {
                Assert.Equal("", App.Get(ServerHost, name));
            }
            Assert.Equal("x-up", App.Get(ServerHost, "up"));
            Assert.Equal("", App.GetToken("core-u4", "2", "91000000", ""));
        }

        [Fact]
        public void MainWindow_NavClickPostsLog_PageLogoutEmptiesSqliteLoginInfo()
        {
            // Logout clears "up" but keeps "dzswj-tmp-login", the opposite of the start cleanup
            // checked in the test above.
            string[] logoutNames = { "bind-dzsb", "bind-hnds", "bind-etax", "access", "u", "s", "up" };
            foreach (string name in logoutNames.Concat(new[] { "dzswj-tmp-login" }))
            {
                App.Set(ServerHost, name, "x-" + name);
            }
            App.SetToken("core-u4", "2", "tdps", "91000000", "");
            Frm_Main main = new Frm_Main();
            // App.Main points at this window so the page's logout can reach it; it is reset in
            // finally so later tests do not see a disposed form.
            App.Main = main;
            try
            {
                main.Show();
                CefBrowser browser = AppFixture.All(main).OfType<CefBrowser>().First();
                Assert.True(app.WaitUntil(() => At(browser, Config.SERVERURL + "index.html")));
                // Runs the nav button's click handler by name; the handler posts a log line that
                // the fixture's server records.
                AppFixture.Call(main, "Btn_Wybs_Click", null, EventArgs.Empty);
                Assert.True(app.WaitUntil(() =>
                {
                    // Logs is locked while it is read because the fixture's server adds to it
                    // while the test polls.
                    lock (app.Server.Logs)
                    {
                        return app.Server.Logs.Any(l => l.StartsWith("cspt ") && l.Contains("点击我的企业"));
                    }
                }));

                // Frm_Main.ClearSqliteLoginInfo, reached from the page's loc.Logout through App.Logout.
                browser.ExecuteJavascript("loc.Logout()");
                // The logout runs after ExecuteJavascript returns, so the test waits for "up" to
                // empty before checking the rest.
                Assert.True(app.WaitUntil(() => App.Get(ServerHost, "up") == ""));
                foreach (string name in logoutNames)
                {
                    Assert.Equal("", App.Get(ServerHost, name));
                }
                Assert.Equal("x-dzswj-tmp-login", App.Get(ServerHost, "dzswj-tmp-login"));
                Assert.Equal("", App.GetToken("core-u4", "2", "91000000", ""));
            }
            finally
            {
                App.Main = null;
                // The window's timer is stopped first so no tick runs against the disposed form.
                main.timer.Stop();
                main.Dispose();
            }
        }

        [Fact]
        public void OpenCefWindow_WithOnlyTheUrl_ReadsMissingArgumentsAsEmpty()
        {
            string target = app.BaseUrl + "server/service.html";
            using (var host = new Form())
            {
                var cef = Open(host, app.BaseUrl + "server/tax.html");
                // Only the URL is passed; the test passes if a window still opens and reaches
                // target, so the missing arguments did not stop it.
                cef.ExecuteJavascript("loc.OpenCefWindow('" + target + "')");
                Frm_CefBrowser opened = null;
                try
                {
                    Assert.True(app.WaitUntil(() =>
                    {
                        // Each poll takes the first visible Frm_CefBrowser, because hidden browser
                        // forms may also be open.
                        opened = Application.OpenForms.OfType<Frm_CefBrowser>().FirstOrDefault(f => f.Visible);
                        return opened != null && At(opened.Browser, target);
                    }));
                }
                finally
                {
                    // opened stays null when no window appeared, and a window that did appear is
                    // disposed even if the wait failed.
                    if (opened != null)
                    {
                        opened.Dispose();
                    }
                }
            }
        }

        [Fact]
        public void PageExeJS_HandsTheValueToTheCallbackAsText()
        {
            using (var host = new Form())
            {
                var cef = Open(host, app.BaseUrl + "server/tax.html");
                string got = null;
                // Registers a global exeDone function that the page can call; its handler keeps
                // the first argument as text.
                cef.GlobalObject.AddFunction("exeDone").Execute += (s, e) => got = e.Arguments[0].StringValue;
                // The JS that runs is loc.ExeJS("'say \"hi\"\\nok'", 'exeDone'). ExeJS receives
                // the code 'say "hi"\nok' with a backslash and n, and evaluating it gives say
                // "hi", a newline and ok, which is what the callback must hold.
                cef.ExecuteJavascript(@"loc.ExeJS(""'say \""hi\""\\nok'"", 'exeDone')");
                Assert.True(app.WaitUntil(() => got != null));
                Assert.Equal("say \"hi\"\nok", got);
            }
        }

        [Fact]
        public void SafeMode_SwitchesConfigToTheSafeSettings()
        {
            string norm = Config.SERVERURL;
            string safe = app.BaseUrl + "safe/server/";
            // The app setting gives the safe server URL that SetSafeMode switches to when the
            // stored Safe-Mode flag is "1".
            AppFixture.SetAppSettings(new Dictionary<string, string> { { "Safe-SERVERURL", safe } });
            var load = new Frm_Load();
            try
            {
                App.Set("", "Safe-Mode", "1");
                load.SetSafeMode();
                Assert.Equal(safe, Config.SERVERURL);
                // In safe mode UCURL follows the fixture's base URL too, not only SERVERURL.
                Assert.Equal(app.BaseUrl + "uc/", Config.UCURL);

                App.Set("", "Safe-Mode", "0");
                load.SetSafeMode();
                Assert.Equal(norm, Config.SERVERURL);
            }
            finally
            {
                App.Set("", "Safe-Mode", "0");
                AppFixture.SetAppSettings(new Dictionary<string, string> { { "Safe-SERVERURL", null } });
                // Resets the flag, removes the extra setting and applies the normal settings
                // again, so later tests get the normal URLs.
                Config.ApplyNorm();
                load.Dispose();
            }
        }
    }
}
