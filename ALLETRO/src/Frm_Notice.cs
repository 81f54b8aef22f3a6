/*
 * Borderless topmost window hosting a Chromium page that shows one notification at a time. The
 * page gets two callbacks on its global loc object: Readed hides the window and raises OnReaded
 * with the current Msg, and OpenUrl raises OpenUrl with the call's first argument. Msg reaches the
 * page by calling its showMsg function with Msg as JSON, which can only work once the main frame
 * has loaded. ShowMsg and the load-end handler each send only when the other's condition, loaded
 * or visible, already holds, so the message goes out exactly when both are true.
 */
using ABC.Tools;
using ALLETRO.Controls;
using Chromium.Event;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALLETRO
{
    /// <summary>
    /// 消息通知窗口，显示在屏幕工作区右下角
    /// </summary>
    public partial class Frm_Notice : Form
    {
        public event Action<JavaScriptObject> OnReaded;
        public event Action<string> OpenUrl;

        /// <summary>
        /// 当前显示的消息
        /// </summary>
        public JavaScriptObject Msg { get; set; }

        CefBrowser Browser;
        /// <summary>
        /// Set on the main frame's load end; before that ShowMsg only shows the window.
        /// </summary>
        bool loaded = false;

        public Frm_Notice(string url)
        {
            InitializeComponent();
            Browser = new CefBrowser(this);
            Browser.Dock = DockStyle.Fill;
            Controls.Add(Browser);
            JSObject loc = Browser.GlobalObject["loc"] as JSObject;
            loc.AddFunction("Readed").Execute += Frm_Notice_Readed;
            loc.AddFunction("OpenUrl").Execute += Frm_Notice_OpenUrl;
            Browser.LoadHandler.OnLoadEnd += LoadHandler_OnLoadEnd;
            Browser.LoadUrl(url);
        }

        /// <summary>
        /// 显示窗口并把消息交给页面；页面未载入完成时，载入完成后再交
        /// </summary>
        public void ShowMsg()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Bottom-right of the primary working area; with no border Width and Height are the
            // 320x220 client size, so a 1920x1040 area puts the top-left at (1600, 820).
            Location = new Point(area.Right - Width, area.Bottom - Height);
            Show();
            if (loaded)
            {
                SendMsg();
            }
        }

        private void SendMsg()
        {
            // Msg is written into the script text as a JSON literal argument.
            Browser.ExecuteJavascript("showMsg(" + JavaScriptConvert.SerializeObject(Msg) + ")");
        }

        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            // Only the main frame counts, so a subframe finishing does not mark the page ready.
            if (e.Frame.IsMain)
            {
                // The flag update and Visible check run in the delegate given to
                // UIHelper.SafeBeginInvoke, so a notice shown before loading finished gets its
                // message here.
                UIHelper.SafeBeginInvoke(this, () =>
                {
                    loaded = true;
                    if (Visible)
                    {
                        SendMsg();
                    }
                });
            }
        }

        private void Frm_Notice_Readed(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Msg is captured first, so OnReaded gets the message that was current when the
                // page reported it read, even if a handler then assigns a new Msg.
                JavaScriptObject msg = Msg;
                UIHelper.SafeBeginInvoke(this, () =>
                {
                    Hide();
                });
                if (OnReaded != null)
                {
                    OnReaded(msg);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the handlers are logged and not passed back into the browser
                // callback.
                Log.Write(ex);
            }
        }

        private void Frm_Notice_OpenUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (OpenUrl != null)
            {
                // The URL is the first argument the page passed to loc.OpenUrl, as read by
                // App.GetCefArg.
                OpenUrl(App.GetCefArg(e, 0));
            }
        }
    }
}
