/*
 * Tests the settings dialog's proxy handling against the system proxy and the App store. Open
 * shows a new Frm_Set and fills the check box, server and port. Click raises OnClick on a named
 * button: buttonX1 is the OK button, since it closes the dialog, and buttonX3 runs the connection
 * test. Message returns the text of the message box an action shows. Dispose, which xUnit calls
 * after each test because the class is IDisposable, disposes the dialog, unsets the system proxy
 * and stores Proxy-Use as "0", so a failed test does not leave the proxy on.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using IEProxyManagment;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// The system proxy through the settings dialog: OK stores and sets it, unchecking unsets it,
    /// Val() rejects bad input and 通讯测试 goes through the given proxy.
    /// </summary>
    [Collection("App")]
    public class ProxyTests : IDisposable
    {
        readonly AppFixture app;
        /// <summary>
        /// The dialog is kept in a field so Dispose can clean it up when a test fails midway.
        /// </summary>
        Frm_Set set;

        public ProxyTests(AppFixture app)
        {
            this.app = app;
        }

        public void Dispose()
        {
            if (set != null)
            {
                set.Dispose();
            }
            IEProxySetting.UnsetProxy();
            App.Set("", "Proxy-Use", "0", "");
        }

        Frm_Set Open(bool proxy, string server, string port)
        {
            set = new Frm_Set();
            set.Show();
            Find<CheckBoxX>("chk_SetProxy").Checked = proxy;
            Find<TextBoxX>("Txt_Server").Text = server;
            Find<TextBoxX>("Txt_Port").Text = port;
            return set;
        }

        T Find<T>(string name) where T : Control
        {
            return (T)set.Controls.Find(name, true).Single();
        }

        void Click(string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<Control>(button), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs action and returns the text of the first message box shown before waitMs pass,
        /// closing it from a timer.
        /// </summary>
        string Message(Action action, int waitMs = 0)
        {
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied first; only the first box is captured, as text is set
                // once.
                Form box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null && text == null)
                {
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                // For input checks the modal box is shown and closed during action itself, so text
                // is already set; waitMs gives the connection test time to answer.
                app.WaitUntil(() => text != null, waitMs);
            }
            finally
            {
                timer.Dispose();
            }
            return text;
        }

        [Fact]
        public void Ok_WithValidProxy_SetsSystemProxyAndStoresIt_UncheckUnsetsIt()
        {
            // The spaces around the server are trimmed before it is stored.
            Open(true, " 127.0.0.1 ", "8888");
            Click("buttonX1");
            // A valid OK closes the dialog, so it is disposed.
            Assert.True(set.IsDisposed);
            Assert.True(IEProxySetting.GetProxyStatus());
            Assert.Equal("1", App.Get("", "Proxy-Use", ""));
            Assert.Equal("127.0.0.1", App.Get("", "Proxy-Server", ""));
            Assert.Equal("8888", App.Get("", "Proxy-Port", ""));

            // Reopened, the dialog shows the stored proxy; unchecking it turns the system proxy off.
            set = new Frm_Set();
            set.Show();
            Assert.True(Find<CheckBoxX>("chk_SetProxy").Checked);
            Assert.Equal("127.0.0.1", Find<TextBoxX>("Txt_Server").Text);
            Find<CheckBoxX>("chk_SetProxy").Checked = false;
            Click("buttonX1");
            Assert.False(IEProxySetting.GetProxyStatus());
            Assert.Equal("0", App.Get("", "Proxy-Use", ""));
            // Unchecking stores Proxy-Use "0" but keeps the stored port.
            Assert.Equal("8888", App.Get("", "Proxy-Port", ""));
        }

        /// <summary>
        /// The cases are an empty server, a host name that is not an IP address, a blank port,
        /// ports 65535 and 0 out of range, and a port that is not a number.
        /// </summary>
        [Theory]
        [InlineData("", "80", "代理服务器地址不能为空！")]
        [InlineData("localhost", "80", "代理服务器地址应该是域名或者ip地址！")]
        [InlineData("127.0.0.1", " ", "代理服务器端口不能为空！")]
        [InlineData("127.0.0.1", "65535", "代理服务器端口应该大于1小于65535！")]
        [InlineData("127.0.0.1", "0", "代理服务器端口应该大于1小于65535！")]
        [InlineData("127.0.0.1", "80a", "代理服务器端口应该大于1小于65535！")]
        public void Ok_WithInvalidProxy_ShowsMessage_KeepsDialogAndProxyOff(string server, string port, string expected)
        {
            Open(true, server, port);
            Assert.Equal(expected, Message(() => Click("buttonX1")));
            Assert.False(set.IsDisposed);
            Assert.False(IEProxySetting.GetProxyStatus());
            // Proxy-Use is not "1", whether it is "0" from an earlier Dispose or absent.
            Assert.NotEqual("1", App.Get("", "Proxy-Use", ""));
        }

        [Fact]
        public void TestProxy_ThroughServerStandIn_IsUsable()
        {
            // The proxy points at the fixture's own server, so the test request shows up in its
            // log; only entries after before are searched.
            Open(true, "127.0.0.1", app.Port.ToString());
            int before = app.Server.RequestLog.Count;
            Assert.Equal("代理服务器可用！", Message(() => Click("buttonX3"), 15000));
            Assert.Contains(app.Server.RequestLog.Skip(before).ToArray(), l => l.StartsWith("GET / "));
        }

        [Fact]
        public void TestProxy_ThroughClosedPort_IsNotUsable()
        {
            // Port 0 lets the system pick a free port; stopping the listener leaves that port
            // closed, so a connection through it is refused.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int closed = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Open(true, "127.0.0.1", closed.ToString());
            Assert.Equal("代理服务器无法使用！", Message(() => Click("buttonX3"), 15000));
        }
    }
}
