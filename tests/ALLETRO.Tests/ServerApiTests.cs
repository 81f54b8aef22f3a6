/*
 * Checks the client's network calls (SOAClient, CsppMessage and CefBrowser.CheckTdpsToken) against
 * the fixture's running server. Each test checks that an answer follows server-side state: whether
 * a token was issued, whether it was revoked by logout, and whether a notice was already read.
 * User tokens come from the login page or from fixed seed tokens such as "ut-10001-seed". A JSON
 * "code" of "2000" counts as acceptance. Tests that change shared static state (an event
 * subscription, Vars.UserToken) undo it in finally blocks, because all classes in the "App"
 * collection share one AppFixture.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ABC.Tools;
using ALLETRO.Controls;
using ALLETRO.Domain;
using Newtonsoft.Json;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// The client's network classes against the server stand-in: each answer follows the server's state.
    /// </summary>
    [Collection("App")]
    public class ServerApiTests
    {
        /// <summary>
        /// Passed as is to App.BuildUcUrl; the bracketed markers are not filled in anywhere in this
        /// class.
        /// </summary>
        const string ClientTokenUrl = "client_token.html?data=[userToken]&accessToken=[accessToken]";
        const string Nsrsbh = "91110000MA0000001A";

        /// <summary>
        /// Injected by xUnit through the "App" collection; used here only for WaitUntil.
        /// </summary>
        readonly AppFixture app;

        public ServerApiTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>A user token issued by the login page, as a login through the browser gets it.</summary>
        static string LoginToken()
        {
            // Fetches the login page over plain HTTP, the way a browser login would see it.
            string page = App.CreateHttp().Get(App.BuildServerUrl("login.html"), null);
            // Takes the first "ut":"…" pair in the page. If nothing matches, Groups[1].Value is an
            // empty string, so a missing token turns into a refused token later rather than an
            // exception here.
            return Regex.Match(page, "\"ut\":\"(\\w+)\"").Groups[1].Value;
        }

        static string Code(JavaScriptObject json)
        {
            return json["code"].ToString();
        }

        [Fact]
        public void AccessTokenIsIssuedAndAnnounced()
        {
            JavaScriptObject announced = null;
            System.Action<JavaScriptObject> handler = o => announced = o;
            // The handler is attached through the instance for the empty token, while the request
            // goes through the instance for Vars.UserToken. The assertion only passes if the
            // announcement reaches a handler registered on a different instance.
            SOAClient.GetInstance("").OnGetNewAccessToken += handler;
            try
            {
                string token = SOAClient.GetInstance(Vars.UserToken).GetNewAccessToken();
                Assert.False(string.IsNullOrEmpty(token));
                Assert.Equal(token, announced["token"].ToString());
            }
            finally
            {
                // Detached in finally so that later tests do not keep writing into this test's
                // captured variable.
                SOAClient.GetInstance("").OnGetNewAccessToken -= handler;
            }
        }

        [Fact]
        public void ClientTokenAcceptsIssuedUserToken()
        {
            Assert.Equal("2000", Code(SOAClient.GetInstance(LoginToken()).Get(App.BuildUcUrl(ClientTokenUrl))));
        }

        [Fact]
        public void ClientTokenRefusesUnknownUserToken()
        {
            // Any code other than "2000" passes; the test does not fix which error the server
            // gives.
            Assert.NotEqual("2000", Code(SOAClient.GetInstance("ut-unknown").Get(App.BuildUcUrl(ClientTokenUrl))));
        }

        [Fact]
        public void LogoutRevokesUserToken()
        {
            string token = LoginToken();
            SOAClient client = SOAClient.GetInstance(token);
            // The token has to be accepted first, so that the refusal after logout can only come
            // from the logout.
            Assert.Equal("2000", Code(client.Get(App.BuildUcUrl(ClientTokenUrl))));
            client.Delete(App.BuildSOAUrl("uc/logout/") + token);
            Assert.NotEqual("2000", Code(client.Get(App.BuildUcUrl(ClientTokenUrl))));
        }

        [Fact]
        public void NoticeReadIsNotReturnedAgain()
        {
            string saved = Vars.UserToken;
            // Switches to a seed user known to have notices; the old token is restored in finally
            // for the other tests.
            Vars.UserToken = "ut-10002-seed";
            try
            {
                // Clearing before each GetOne keeps the second read from being answered by
                // whatever the first read left behind, so the assertion is about what comes back
                // after ReadOne.
                CsppMessage.Clear();
                JavaScriptObject msg = CsppMessage.GetOne();
                Assert.NotNull(msg);
                CsppMessage.ReadOne(msg);
                CsppMessage.Clear();
                JavaScriptObject next = CsppMessage.GetOne();
                // A null result is allowed, for the case where the seed user had only this one
                // unread notice.
                Assert.True(next == null || next["id"].ToString() != msg["id"].ToString());
            }
            finally
            {
                Vars.UserToken = saved;
                CsppMessage.Clear();
            }
        }

        /// <summary>
        /// Returns null if the callback has not fired within 10 s. Assert.True and Assert.False on
        /// a null bool? both fail, so a silent browser cannot pass either test.
        /// </summary>
        bool? CheckTdpsToken(string uid, string tdpsToken)
        {
            bool? result = null;
            using (Form form = new Form())
            {
                CefBrowser browser = new CefBrowser(form, "about:blank");
                form.Controls.Add(browser);
                // Forces the browser's handle to be created before the check is started on the
                // hidden form.
                browser.CreateControl();
                // The callback's second argument is the verdict; its first is not used here.
                browser.CheckTdpsToken(uid, tdpsToken, Nsrsbh, Config.AYSURL + "smart-accept/wssb/common/checkTokenOth.html?p=", (d, ok) => result = ok);
                app.WaitUntil(() => result != null, 10000);
            }
            return result;
        }

        [Fact]
        public void CheckTdpsTokenAcceptsTokenIssuedToThatUser()
        {
            JavaScriptObject login = SOAClient.GetInstance("ut-10001-seed").LoginTdps(Nsrsbh, "zhang", "");
            Assert.Equal("2000", Code(login));
            // The issued token sits in data.logintoken of the LoginTdps answer.
            string tdpsToken = ((JavaScriptObject)login["data"])["logintoken"].ToString();
            // The uid "10001" is the same user as the seed token that obtained the token.
            Assert.True(CheckTdpsToken("10001", tdpsToken));
        }

        [Fact]
        public void CheckTdpsTokenRefusesOtherToken()
        {
            // The same uid with a token the server never issued.
            Assert.False(CheckTdpsToken("10001", "tdps-not-issued"));
        }
    }
}
