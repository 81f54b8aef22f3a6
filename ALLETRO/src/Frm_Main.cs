/*
 * Hosts an embedded Chromium browser in the body panel and ties the header navigation, tray icon
 * and window buttons to pages built from server URLs. The constructor builds the browser,
 * registers JavaScript callbacks on the page's "loc" object (login, user info, skin, navigation),
 * and starts one one-second timer whose three handlers share counters to poll notices, advance
 * App.Time and resync it from the server. Pages that need a user token go through AsynUrlCall,
 * which runs GetCswUrl on a worker thread and hands the resolved URL back to the UI thread; the
 * shared AsynUrl field both carries that result and blocks overlapping requests. Login state is
 * the visibility of Btn_Logout plus values stored through App.Set, and closing the window only
 * hides it to the tray.
 */
using Chromium;
using Chromium.Event;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Chromium.WebBrowser.Event;
using ChromiumBrowser;
using ALLETRO.Controls;
using ALLETRO.Domain;
using DevComponents.DotNetBar.Metro;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ABC.Tools;

namespace ALLETRO
{
    public partial class Frm_Main : MetroAppForm
    {
        /// <summary>
        /// Window message for a move; WndProc reacts to it by telling the embedded browser host
        /// that the window moved.
        /// </summary>
        private const int WM_MOVE = 0x0003;
        /// <summary>
        /// CSP消息对象
        /// </summary>
        CsppMessage csppMsg = new CsppMessage();
        /// <summary>
        /// Created in AddBrowser and docked into Pan_Body; most handlers dereference it with no
        /// null check, so AddBrowser has to run in the constructor before any of them can fire.
        /// </summary>
        CefBrowser Browser;
        /// <summary>
        /// Overlay window, created once on the first time the form becomes visible, and only when
        /// Vars.IsXP is set.
        /// </summary>
        ABC.Tools.Frm_Glass skin;
        /// <summary>
        /// Time of the previous header mouse-down; Pan_Header_MouseDown compares against it to tell
        /// a drag from the second press of a double-click.
        /// </summary>
        DateTime PreClickTime = System.DateTime.Now;
        DateTime goTime;
        /// <summary>
        /// Notice popup, created lazily by GetNotice on the UI thread and then reused;
        /// ResetUiToNoLogin hides it on logout.
        /// </summary>
        Frm_Notice frmNotice;
        /// <summary>
        /// 用于设置主程序的一些细节
        /// </summary>
        public System.Timers.Timer timer;
        /// <summary>
        /// Number of one-second ticks between server time syncs. Because UpdateAysCurrent starts at
        /// the same value, the first tick syncs at once.
        /// </summary>
        public int UpdateAysInterval = 600;
        /// <summary>
        /// Sync tick counter. A sync sets it to 0 and the finally block adds 1, so it reads 1
        /// afterwards and the next sync happens when it reaches 600 again, 600 ticks (about ten
        /// minutes) later.
        /// </summary>
        public int UpdateAysCurrent = 600;
        /// <summary>
        /// Stays true until the first sync attempt completes, so the clock warning is considered
        /// only once per run.
        /// </summary>
        public bool FirstSyncTime = true;
        /// <summary>
        /// Shared slot between AsynUrlCall and GetCswUrl: while non-empty a request is in flight
        /// and new ones are ignored; when the worker ends it holds the resolved URL, or "" when
        /// nothing should be opened.
        /// </summary>
        public string AsynUrl = "";

        /// <summary>
        /// 获取消息间隔
        /// </summary>
        public int GetMsgInterval = 300;
        /// <summary>
        /// Notice polling tick counter; Timer_GetMsg fetches a notice when it reaches
        /// GetMsgInterval while logged in, and Cef_OnLogined and FrmNotice_OnReaded move it.
        /// </summary>
        public int CurrentTime = 0;
        public Frm_Main()
        {
            InitializeComponent();

            // Caps the form at the primary screen's working area, which leaves out the taskbar, so
            // maximizing never grows past it.
            this.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            string verTitle = "";
            // The version title is optional; any exception from App.GetVerTitle is swallowed and
            // the designer's title text stays.
            try
            {
                verTitle = App.GetVerTitle();
                this.Text = verTitle;
                this.Lab_Title.Text = string.Format("<font color = \"#FFFFFF\">{0}</font>", App.GetVerTitle());
            }
            catch
            {
            }

            // Starting size 1200x800, above the 1000x700 minimum set in the designer.
            this.Width = 1200;
            this.Height = 800;
            // Applies the stored skin colour before the browser is created, so header, footer and
            // style manager are tinted from the start.
            this.SetStyle();
            this.AddBrowser();
            this.formButtons1.OnClickHelp += FormButtons1_OnClickHelp;
            this.formButtons1.OnClickSkin += FormButtons1_OnClickSkin;
            this.formButtons1.OnClose += FormButtons1_OnClose;
            this.formButtons1.OnExit += FormButtons1_OnExit;
            this.formButtons1.OnFeed += FormButtons1_OnFeed;
            this.formButtons1.OnSet += FormButtons1_OnSet;
            this.formButtons1.OnUpdate += FormButtons1_OnUpdate;
            this.formButtons1.OnInfo += FormButtons1_OnInfo;
            // System.Timers.Timer raises Elapsed on thread-pool threads because no
            // SynchronizingObject is set; the handlers that show UI marshal through
            // SafeBeginInvoke. Multicast handlers run in the order added: notices, local clock,
            // server sync.
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += new ElapsedEventHandler(Timer_GetMsg);
            timer.Elapsed += new ElapsedEventHandler(Timer_UpdateAppTime);
            timer.Elapsed += new ElapsedEventHandler(Timer_UpdateAysAppTime);
            timer.AutoReset = true;
            timer.Start();
        }
        /// <summary>
        /// Defers showing the form until the browser reports that its remote browser was created;
        /// the handler only calls Show when the form is still hidden.
        /// </summary>
        public void ABCShow()
        {
            Browser.RemoteBrowserCreated += Browser_RemoteBrowserCreated;
        }
        void Browser_RemoteBrowserCreated(object sender, RemoteBrowserCreatedEventArgs e)
        {
            if (!Visible)
            {
                this.SafeBeginInvoke(() =>
                {
                    this.Show();
                });
            }
        }

        /// <summary>
        /// Every UpdateAysInterval ticks fetches a date string from the AYS server and stores it in
        /// App.Time if it parses; between syncs Timer_UpdateAppTime advances App.Time one second
        /// per tick.
        /// </summary>
        private void Timer_UpdateAysAppTime(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (UpdateAysCurrent >= UpdateAysInterval)
                {
                    UpdateAysCurrent = 0;
                    // The t value from DateTime.Now.ToBinary differs on each call, so every
                    // request URL is unique.
                    string url = Config.AYSURL + "smart-accept/wssb/system/date.html?t=" + DateTime.Now.ToBinary().ToString();
                    string serverTime = App.CreateHttp().Get(url, null);
                    DateTime aysTime = DateTime.Now;
                    // When the text does not parse, App.Time keeps its current value; TryParse
                    // overwrites aysTime either way.
                    if (DateTime.TryParse(serverTime, out aysTime))
                    {
                        App.Time = aysTime;
                    }
                    // Only on the first sync: warn when the synced time and the local clock differ
                    // by more than one day, e.g. a 36-hour gap gives 1.5 > 1 and warns, a 20-hour
                    // gap does not. If parsing failed, App.Time was just seeded from DateTime.Now
                    // by the earlier handler, so no warning appears.
                    if (FirstSyncTime)
                    {
                        if (Math.Abs((App.Time - DateTime.Now).TotalDays) > 1)
                        {
                            this.SafeBeginInvoke(() =>
                            {
                                Msg.Warn("您的系统时间不正确， 将导致财税专家不能正常使用！");
                            });

                        }
                        FirstSyncTime = false;
                    }
                    // The return still runs the finally block, which is what leaves the counter at
                    // 1 after a sync.
                    return;
                }

            }
            catch (Exception ex)
            {
                // The counter was already reset before the request, so a network failure is logged
                // and not retried until another full interval; FirstSyncTime stays true, so the
                // clock check waits for the next successful attempt.
                ABC.Tools.Log.Write(ex);
            }
            finally
            {
                UpdateAysCurrent++;
            }


        }

        /// <summary>
        /// On XP, the first time the form becomes visible it creates the Frm_Glass overlay owned by
        /// this form. base.OnVisibleChanged runs in both branches, so VisibleChanged subscribers
        /// are always notified.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible && Vars.IsXP)
            {
                if (!this.DesignMode && skin == null)
                {
                    skin = new ABC.Tools.Frm_Glass(this);
                    skin.Show(this);
                }
                base.OnVisibleChanged(e);
            }
            else
            {
                base.OnVisibleChanged(e);
            }
        }
        /// <summary>
        /// Keeps App.Time moving locally: seeded from DateTime.Now while it still holds
        /// DateTime.MinValue, otherwise advanced by one second per tick, so its accuracy between
        /// syncs depends on the timer firing once per second.
        /// </summary>
        private void Timer_UpdateAppTime(object sender, ElapsedEventArgs e)
        {
            if (App.Time == DateTime.MinValue)
            {
                App.Time = DateTime.Now;
            }
            else
            {
                App.Time = App.Time.AddSeconds(1);
            }
        }
        private void CsppMsg_OnUpdateTime(DateTime time)
        {
            App.Time = time;
        }
        private void FormButtons1_OnInfo()
        {
            new Frm_About().ShowDialog();
        }

        /// <summary>
        /// Reuses the tray menu's update handler; the handler ignores its arguments, so nulls are
        /// fine.
        /// </summary>
        private void FormButtons1_OnUpdate()
        {
            在线升级ToolStripMenuItem_Click(null, null);
        }

        private void FormButtons1_OnSet()
        {
            new Frm_Set().ShowDialog();
        }

        /// <summary>
        /// The feed button opens the same feedback dialog as help, with the same login check.
        /// </summary>
        private void FormButtons1_OnFeed()
        {
            FormButtons1_OnClickHelp();
        }

        /// <summary>
        /// Routes through the tray exit handler, which shuts the whole process down.
        /// </summary>
        private void FormButtons1_OnExit()
        {
            退出ToolStripMenuItem_Click(null, null);
        }
        /// <summary>
        /// Hides the window instead of closing it and shows a tray balloon for 3000 ms, so the form
        /// and its browser stay alive; the close button and FormClosing both end here.
        /// </summary>
        private void InnerClose()
        {
            try
            {
                this.Hide();
                Noti_Main.Visible = true;
                Noti_Main.BalloonTipTitle = "ABC财税专家";

                Noti_Main.BalloonTipText = "已最小化到系统托盘,双击图标打开主界面";
                Noti_Main.ShowBalloonTip(3000);
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }    
        }
        private void FormButtons1_OnClose()
        {
            InnerClose();
        }

        /// <summary>
        /// JavaScript callback loc.SetUserInfo(uid, json). Stores the raw user JSON under key "u"
        /// in the scope named by the current main frame's host, then applies it through
        /// Cef_OnLogined on the UI thread. GetUid reads it back from Config.SERVERURL's host, so
        /// the two hosts have to match.
        /// </summary>
        void Frm_Main_Execute_SetUserInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string uid = App.GetCefArg(e, 0);
                string jsr = App.GetCefArg(e, 1);
                // Parsing comes before storing, so malformed JSON throws, is logged, and nothing
                // is saved or shown.
                JavaScriptObject json = ABC.Tools.JSON.Parse<JavaScriptObject>(jsr);
                string key = new Uri(this.Browser.Browser.MainFrame.Url).DnsSafeHost;

                App.Set(key, "u", jsr, "");
                UIHelper.SafeInvoke<object>(this, this.Cef_OnLogined, json);
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }
        /// <summary>
        /// Opens skin.html in a fixed, headerless 700x600 modal; the dialog's OnSetSkin event
        /// passes back a colour string that Cef_OnSetSkin applies and persists.
        /// </summary>
        void FormButtons1_OnClickSkin()
        {
            Dictionary<string, string> param = new Dictionary<string, string>() {
                {"isShowHeader", "false"},
                {"isFiexd", "true"},
                { "width", "700"},
                {"height","600" },
                { "title", "设置皮肤"}
            };

            Frm_SetSkin ff = new Frm_SetSkin(App.BuildServerUrl("skin.html"), param, Browser);
            ff.OnSetSkin += Cef_OnSetSkin;
            ff.ShowDialog();
        }
        private void Cef_OnSetSkin(object obj)
        {
            // The object is expected to print as a hex colour such as "#00BCD5", the form SetSkin
            // parses.
            this.SetSkin(obj.ToString());
        }
        /// <summary>
        /// The feedback page opens only when IsLogin is true; otherwise the loaded page's
        /// showErrorMessage function is called, which relies on the current page defining it.
        /// </summary>
        void FormButtons1_OnClickHelp()
        {
            if (IsLogin())
            {
                Dictionary<string, string> param = new Dictionary<string, string>() {
                    {"isShowHeader", "false"},
                    {"isFiexd", "true"},
                    { "width", "600"},
                    {"height","470" },
                    { "title", "意见反馈"}
                };
                Frm_CefBrowser ff = new Frm_CefBrowser(App.BuildServerUrl("feedback.html"), param, this.Browser);
                ff.ShowInTaskbar = false;
                ff.ShowDialog();
            }
            else
            {
                Browser.ExecuteJavascript("showErrorMessage('请登录后操作')");
            }
        }

        #region 功能区
        /// <summary>
        /// Reads the saved "skin" value from the empty scope and falls back to "#00BCD5" on first
        /// run; SetSkin then saves it, so the default is stored after the first start.
        /// </summary>
        public void SetStyle()
        {
            string colorStr = App.Get("", "skin", "");
            if (string.IsNullOrEmpty(colorStr))
            {
                colorStr = "#00BCD5";
            }
            SetSkin(colorStr);
        }
        #endregion
        #region 窗体事件区
        void Frm_Main_Load(object sender, EventArgs e)
        {
            // Only highlights the home icon; the browser already started on index.html in
            // AddBrowser.
            this.SwitchHref("#index");
        }
        /// <summary>
        /// Starts a window drag only when at least 300 ms passed since the previous press.
        /// PreClickTime is updated on every press, so presses at 0 ms and 200 ms drag once and
        /// leave the second to the DoubleClick maximize toggle.
        /// </summary>
        void Pan_Header_MouseDown(object sender, MouseEventArgs e)
        {
            DateTime now = System.DateTime.Now;
            if ((now - this.PreClickTime).TotalMilliseconds >= 300)
            {
                Win32.MoveWindow(this); //拖动本窗体
            }
            PreClickTime = now;
              
        }
        /// <summary>
        /// Nav buttons follow one pattern: drop the click while a page is loading, reset every
        /// icon, set the clicked one's highlighted image, RecalcLayout so the ItemPanel redraws it,
        /// then load the page.
        /// </summary>
        void Btn_Wybs_Click(object sender, EventArgs e)
        {
            if (IsSafe())
            {
                App.CsptLog("财税专家", "点击我的企业", "");
                ReSetImage();
                this.Btn_Wybs.Image = ALLETRO.Properties.Resources.我的企业1;
                Item_Nav.RecalcLayout();
                Pan_Body.Refresh();
                this.To("tax.html");
            }
        }

        void Btn_Wdsy_Click(object sender, EventArgs e)
        {
            if (IsSafe())
            {
                App.CsptLog("财税专家", "点击我的首页", "");
                ReSetImage();
                this.Btn_Wdsy.Image = ALLETRO.Properties.Resources.我的首页1;
                Item_Nav.RecalcLayout();
                Pan_Body.Refresh();
                this.To("index.html");
            }
        }
        /// <summary>
        /// Loads a page relative to the server base through App.BuildServerUrl directly, with no
        /// token exchange, unlike the AsynUrlCall paths.
        /// </summary>
        public void To(string url)
        {
            Browser.LoadUrl(App.BuildServerUrl(url));
        }
        /// <summary>
        /// Puts every nav button back on its normal image; callers then set exactly one highlighted
        /// image so a single tab looks active.
        /// </summary>
        private void ReSetImage()
        {
            this.Btn_Wdsy.Image = ALLETRO.Properties.Resources.我的首页;
            this.Btn_Wybs.Image = ALLETRO.Properties.Resources.我的企业;
            this.Btn_Wdkf.Image = ALLETRO.Properties.Resources.我的客服;
            this.Btn_Csbb.Image = ALLETRO.Properties.Resources.财税帮帮;
            this.Btn_Fxzl.Image = ALLETRO.Properties.Resources.发现之旅;
            this.Btn_Wshy.Image = ALLETRO.Properties.Resources.我是会员;
            this.Btn_Grzx.Image = ALLETRO.Properties.Resources.个人中心;
        }



        /// <summary>
        /// Resolved with mustLogin false, so a failed token check still opens the plain SNS URL.
        /// The icon changes only in the callback once a URL exists, while the log entry is written
        /// even if the call was dropped because another request was in flight.
        /// </summary>
        void Btn_Fxzl_Click(object sender, EventArgs e)
        {
            if (IsSafe())
            {
                string url = App.BuildSnsUrl("bangbang/find/index.html");
                Pan_Body.Refresh();
                this.AsynUrlCall(url, false, (u) =>
                {
                    if (!string.IsNullOrEmpty(u))
                    {
                        Browser.LoadUrl(u);
                        ReSetImage();
                        this.Btn_Fxzl.Image = ALLETRO.Properties.Resources.发现之旅1;
                        Item_Nav.RecalcLayout();
                    }
                });
                App.CsptLog("财税专家", "点击发现之旅", "");
            }
        }
        /// <summary>
        /// mustLogin true: without a valid token the login dialog appears first, and an empty
        /// result leaves the current page and icons as they are.
        /// </summary>
        void Btn_Wshy_Click(object sender, EventArgs e)
        {
            if (IsSafe())
            {
                string url = App.BuildUcUrl("member/external_member_index.html");
                this.AsynUrlCall(url, true, (u) =>
                {
                    if (!string.IsNullOrEmpty(u))
                    {
                        Browser.LoadUrl(u);
                        ReSetImage();
                        this.Btn_Wshy.Image = ALLETRO.Properties.Resources.我是会员1;
                        Item_Nav.RecalcLayout();
                        Pan_Body.Refresh();
                    }
                });
                App.CsptLog("财税专家", "点击我是会员", "");
            }
        }
        /// <summary>
        /// Reads the stored user JSON from Config.SERVERURL's host under "u" and returns ui.id. An
        /// empty stored value is replaced by "{}", so it parses to an empty object and the method
        /// returns "".
        /// </summary>
        public string GetUid()
        {
            string key = new Uri(Config.SERVERURL).DnsSafeHost;
            string userJson = App.Get(key, "u", "");
            userJson = string.IsNullOrEmpty(userJson) ? "{}" : userJson;
            JavaScriptObject j = ABC.Tools.JSON.Parse<JavaScriptObject>(userJson);
            if (j.Count != 0)
            {
                return ((j["ui"] as JavaScriptObject)["id"]).ToString();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Runs on a worker thread and reports only through AsynUrl. With a valid user token the
        /// result is the UC URL built from GetCswDz(token, url); without one, non-mustLogin callers
        /// get the original URL, while mustLogin callers see the login dialog first and get an
        /// exchange URL only if the token changed during login, otherwise "".
        /// </summary>
        public void GetCswUrl(string url, bool mustLogin)
        {
            try
            {
                string uid = this.GetUid();
                bool validToken = false;
                string canToken = "";
                if (!string.IsNullOrEmpty(uid))
                {
                    // A null token is turned into "" so it can be compared with the token read
                    // after login.
                    canToken = App.GetToken(uid, "1", "", "");
                    canToken = string.IsNullOrEmpty(canToken) ? "" : canToken;

                    JavaScriptObject json = SOAClient.GetInstance(Vars.UserToken).Get(App.BuildUcUrl("client_token.html?data=[userToken]&accessToken=[accessToken]"));
                    // Validity rests only on the response code: "2000" is valid, anything else
                    // goes down the login path.
                    validToken = json["code"].ToString() == "2000";
                }
                if (!validToken)
                {
                    if (!mustLogin)
                    {
                        this.AsynUrl = url;
                        return;
                    }
                    // Control.BeginInvoke plus AsyncWaitHandle.WaitOne blocks this worker until
                    // the delegate finishes on the UI thread, which includes the modal login
                    // dialog opened by ShowDialog.
                    this.BeginInvoke(new Action(() =>
                    {
                        this.Btn_Login_Click(null, null);
                    })).AsyncWaitHandle.WaitOne();

                    uid = this.GetUid();
                    string laStrToken = App.GetToken(uid, "1", "", "");
                    laStrToken = string.IsNullOrEmpty(laStrToken) ? "" : laStrToken;
                    // Example: canToken "" before login and a fresh token afterwards differ, so
                    // the exchange URL is built; if the user cancels, both stay equal and "" tells
                    // the callback to open nothing.
                    if (canToken != laStrToken)
                    {
                        //token 改变
                        this.AsynUrl = App.BuildUcUrl(SOAClient.GetInstance(Vars.UserToken).GetCswDz(laStrToken, url));
                    }
                    else
                    {
                        this.AsynUrl = "";
                    }
                }
                else
                {
                    this.AsynUrl = App.BuildUcUrl(SOAClient.GetInstance(Vars.UserToken).GetCswDz(canToken, url));
                }
            }
            catch (Exception ex)
            {
                // After any exception, non-mustLogin callers still receive the raw URL, and
                // mustLogin callers get "", so nothing opens.
                ABC.Tools.Log.Write(ex);
                if (!mustLogin)
                {
                    this.AsynUrl = url;
                    return;
                }
                this.AsynUrl = "";
            }
        }
        /// <summary>
        /// While AsynUrl is non-empty, further calls return at once, so rapid clicks open only the
        /// first page. Otherwise it seeds AsynUrl with the url, runs GetCswUrl on the thread pool
        /// through delegate BeginInvoke, and on completion hands the result to callBack on the UI
        /// thread. Callbacks treat "" as nothing to open.
        /// </summary>
        public void AsynUrlCall(string url, bool mustLogin, Action<string> callBack)
        {
            if (this.AsynUrl != "")
            {
                return;
            }
            this.AsynUrl = url;
            new Action<string, bool>(GetCswUrl).BeginInvoke(url, mustLogin, (o) =>
           {
               // The result is copied before AsynUrl is cleared to reopen the gate, so the
               // callback still sees it.
               string resolvedUrl = this.AsynUrl;
               this.AsynUrl = "";
               this.SafeBeginInvoke<string>((u) =>
               {
                   callBack(u);
               }, resolvedUrl);
           }, null);

        }
        /// <summary>
        /// Same flow as the member button, with mustLogin true.
        /// </summary>
        void Btn_Grzx_Click(object sender, EventArgs e)
        {
            if (IsSafe())
            {
                string url = App.BuildUcUrl("external_index.html");

                this.AsynUrlCall(url, true, (u) =>
                {
                    if (!string.IsNullOrEmpty(u))
                    {
                        Browser.LoadUrl(u);
                        ReSetImage();
                        this.Btn_Grzx.Image = ALLETRO.Properties.Resources.个人中心1;
                        Item_Nav.RecalcLayout();
                        Pan_Body.Refresh();
                    }
                });
                App.CsptLog("财税专家", "点击个人中心", "");
            }
        }
        /// <summary>
        /// Login state is just the logout button's visibility, set by Cef_OnLogined and cleared by
        /// ResetUiToNoLogin; no token is checked.
        /// </summary>
        public bool IsLogin()
        {
            return this.Btn_Logout.Visible;
        }
        /// <summary>
        /// Shows the 890x560 login page modally; OnLogined feeds Cef_OnLogined, the same handler
        /// the page's SetUserInfo callback uses. Because ShowDialog blocks, GetCswUrl's wait lasts
        /// until this dialog closes.
        /// </summary>
        void Btn_Login_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> param = new Dictionary<string, string>() {
                {"isShowHeader", "false"},
                {"isFiexd", "true"},
                { "width", "890"},
                {"height","560" }
            };

            Frm_Login ff = new Frm_Login("", param, this.Browser);
            ff.OnLogined += Cef_OnLogined;
            ff.ShowDialog();
        }
        /// <summary>
        /// Each WM_MOVE tells the browser host a move started. The null checks matter because
        /// Browser is null until AddBrowser runs and BrowserHost may not exist yet.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOVE)
            {
                if (Browser != null && Browser.BrowserHost != null)
                {
                    Browser.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Applies login JSON and ignores any object without "ui". It swaps the login and logout
        /// buttons, stores "ut" as Vars.UserToken and ui.id as Vars.UID, fills the nickname, VIP
        /// and level labels, and starts the avatar download.
        /// </summary>
        void Cef_OnLogined(object o)
        {
            try
            {
                Newtonsoft.Json.JavaScriptObject jso = o as Newtonsoft.Json.JavaScriptObject;
                if (jso.Count != 0 && jso.ContainsKey("ui"))
                {
                    Btn_Logout.Visible = true;
                    Btn_Login.Visible = false;
                    // Puts the notice counter three short of 300: ticks check 297, 298 and 299,
                    // and the fourth tick reaches 300 and polls, so the first notice comes about
                    // four seconds after login instead of five minutes.
                    CurrentTime = 297;
                    JavaScriptObject ui = (jso["ui"]) as JavaScriptObject;
                    Vars.UserToken = GetStringValue(jso, "ut");
                    Vars.UID = GetStringValue(ui, "id");
                    this.Lab_Nick.Text = BuilderColorText(GetStringValue(ui, "nickname"));
                    string tmp = "";
                    // VIP text example: vipLevel "3" and vipLevelName "Gold" give "3  Gold" (two
                    // spaces); a name with no level gives "  Gold" because tmp starts empty. The
                    // level label below joins its parts with one space.
                    string vipLevel = GetStringValue(ui, "vipLevel");
                    if (vipLevel != "")
                    {
                        tmp = vipLevel;
                    }
                    vipLevel = GetStringValue(ui, "vipLevelName");
                    if (vipLevel != "")
                    {
                        tmp = tmp + "  " + vipLevel;
                    }
                    this.Lab_VIP.Text = BuilderColorText(tmp);
                    tmp = "";
                    string level = GetStringValue(ui, "level");
                    if (level != "")
                    {
                        tmp = level;
                    }
                    level = GetStringValue(ui, "levelName");
                    if (level != "")
                    {
                        tmp = tmp + " " + level;
                    }
                    this.lab_User.Text = BuilderColorText(tmp);

                    // Placed 10 px right of the nickname label; Lab_Nick is AutoSize and its text
                    // is already set, so its width is current here.
                    Btn_Logout.Left = Lab_Nick.Left + Lab_Nick.Width + 10;

                    if (GetStringValue(ui, "userPicturePath") != "")
                    {
                        string userPicturePath = GetStringValue(ui, "userPicturePath");
                        // Paths starting with "http" (https included) are used as they are;
                        // anything else gets Config.IMGURL put in front.
                        string pictureUrl = userPicturePath.StartsWith("http") ? userPicturePath : Config.IMGURL + userPicturePath;
                        AsynGetImg(pictureUrl);
                    }
                    CsppMessage.Clear();
                }
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }
       public void ToDo()
        {
            try
            {
                SOAClient.GetInstance(Vars.UserToken).Get(App.BuildSOAUrl("uc/login/todo"));
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }
        /// <summary>
        /// Wraps text in DotNetBar font markup, e.g. "abc" becomes &lt;font
        /// color="#FFFFFF"&gt;abc&lt;/font&gt;; the LabelX controls render this markup.
        /// </summary>
        private string BuilderColorText(string text, string color = "FFFFFF")
        {
            return "<font color=\"#" + color + "\">" + text + "</font>";
        }
        /// <summary>
        /// Downloads the avatar on a thread-pool thread through delegate BeginInvoke, skips
        /// responses whose content type contains "html", and assigns the image on the UI thread.
        /// Failures are logged and the previous picture stays.
        /// </summary>
        public void AsynGetImg(string url)
        {
            new Action<string>(u =>
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(u);
                    Image img = null;
                    using (WebResponse res = request.GetResponse())
                    {
                        Stream responseStream = res.GetResponseStream();
                        if (responseStream != null
                            && !res.ContentType.Contains("html"))
                        {
                            // The image needs its stream for as long as it lives; the response stream closes with the response.
                            var imageData = new MemoryStream();
                            responseStream.CopyTo(imageData);
                            img = Image.FromStream(imageData);
                        }
                    }
                    if (img != null)
                    {
                        this.SafeBeginInvoke((im) =>
                        {
                            Pic_Head.Image = im;
                        }, img);
                    }
                }
                catch (Exception ex)
                {
                    ABC.Tools.Log.Write(ex);
                }
            }).BeginInvoke(url, null, null);
        }
        /// <summary>
        /// A missing key and a JSON null both give "", so callers can test the result against "".
        /// </summary>
        public string GetStringValue(Newtonsoft.Json.JavaScriptObject obj, string name)
        {
            if (obj.ContainsKey(name))
            {
                return obj[name] == null ? "" : obj[name].ToString();
            }
            return "";
        }
        /// <summary>
        /// mustLogin false, so without a valid token the plain SNS URL still opens.
        /// </summary>
        void Btn_Csbb_Click(object sender, EventArgs e)
        {
            if (IsSafe())
            {
                string url = App.BuildSnsUrl("clientbb/index.html");
                this.AsynUrlCall(url, false, (u) =>
                {
                    if (!string.IsNullOrEmpty(u))
                    {
                        Browser.LoadUrl(u);
                        ReSetImage();
                        this.Btn_Csbb.Image = ALLETRO.Properties.Resources.财税帮帮1;
                        this.Item_Nav.RecalcLayout();
                        this.Pan_Body.Refresh();
                    }
                });
                App.CsptLog("财税专家", "点击财税帮帮", "");
            }
        }
        /// <summary>
        /// Loads service.html directly through To, with no token exchange, and logs after the load
        /// has started.
        /// </summary>
        void Btn_Wdkf_Click(object sender, EventArgs e)
        {
            if (IsSafe())
            {
                ReSetImage();
                this.Btn_Wdkf.Image = ALLETRO.Properties.Resources.我的客服1;
                Item_Nav.RecalcLayout();
                Pan_Body.Refresh();
                this.To("service.html");
                App.CsptLog("财税专家", "点击小艾客服", "");
            }
        }
        /// <summary>
        /// Creates the browser on index.html and registers ten functions on the page's global "loc"
        /// object, so script such as loc.SwitchHref("#tax") reaches the handlers here; "Login" maps
        /// to Frm_Main_Execute. Handlers that touch UI marshal through SafeBeginInvoke.
        /// </summary>
        private void AddBrowser()
        {
            Browser = new CefBrowser(this, App.BuildServerUrl("index.html"));
            this.Browser.Text = "";
            this.Browser.Dock = DockStyle.Fill;
            this.Browser.DragBottom = false;
            this.Browser.DragTop = false;
            this.Browser.Size = this.Pan_Body.Size;
            this.Browser.BackColor = Color.White;
            // The cast result is used directly, so "loc" has to exist on GlobalObject at this
            // point.
            JSObject jm = this.Browser.GlobalObject["loc"] as JSObject;
            jm.AddFunction("SetUserInfo").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_Execute_SetUserInfo);
            jm.AddFunction("Login").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_Execute);
            jm.AddFunction("ToCwsUrl").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_ToCwsUrl);
            jm.AddFunction("OpenCwsUrl").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_OpenCwsUrl);
            jm.AddFunction("SetSkin").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_SetSkin);
            jm.AddFunction("Feedback").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_Feedback);
            jm.AddFunction("SwitchHref").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_SwitchHref);
            jm.AddFunction("ClearLogin").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_ClearLogin);
            jm.AddFunction("SoaToDo").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_SoaToDo);
            jm.AddFunction("GoHome").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Main_GoHome);

            this.Browser.LifeSpanHandler.OnBeforePopup += LifeSpanHandler_OnBeforePopup;
            this.Browser.LoadHandler.OnLoadEnd += LoadHandler_OnLoadEnd;
            this.Browser.RequestHandler.OnBeforeResourceLoad += RequestHandler_OnBeforeResourceLoad;
            // Added to Pan_Body only after all handlers are attached; Dock Fill makes it take the
            // whole body area.
            Pan_Body.Controls.Add(Browser);
            this.Pan_Body.PerformLayout();

        }

        /// <summary>
        /// Runs the home button logic on the UI thread, its loading check included, so the call
        /// does nothing while a page is loading.
        /// </summary>
        void Frm_Main_GoHome(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                this.SafeBeginInvoke(() =>
                {
                    this.Btn_Wdsy_Click(null, null);
                });
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        void Frm_Main_SoaToDo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                new Action(ToDo).BeginInvoke(null, null);
            }
            catch
            {
            }
        }
        private bool IsSafe()
        {
            // Nav clicks made while the browser is loading are dropped, not queued.
            return !Browser.IsLoading;
        }

        /// <summary>
        /// Copies every request header and adds "Client: alletro" so the server can tell requests come
        /// from this shell. The finally block always continues the request, so a header failure
        /// never blocks loading.
        /// </summary>
        void RequestHandler_OnBeforeResourceLoad(object sender, CfxOnBeforeResourceLoadEventArgs e)
        {
            try
            {
                List<string[]> headMap = e.Request.GetHeaderMap();
                List<string[]> newHead = new List<string[]>();
                foreach (string[] sarr in headMap)
                {
                    newHead.Add(new string[] { sarr[0], sarr[1] });
                }
                newHead.Add(new string[] { "Client", "alletro" });
                e.Request.SetHeaderMap(newHead);
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
            finally
            {
                e.SetReturnValue(CfxReturnValue.Continue);
            }
        }



        /// <summary>
        /// For main-frame loads, except on XP, reads the page source asynchronously so V_Visit can
        /// check it.
        /// </summary>
        void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            if (e.Frame.IsMain)
            {
                if (!Vars.IsXP)
                {
                    Chromium.CfxStringVisitor v = new CfxStringVisitor();
                    v.Visit += V_Visit;
                    e.Frame.GetSource(v);
                }
            }
        }

        /// <summary>
        /// When the trimmed source starts with "{" or "[", the page is taken to be a bare JSON body
        /// rather than HTML: a warning is shown and the home button logic runs on the UI thread.
        /// </summary>
        void V_Visit(object sender, CfxStringVisitorVisitEventArgs e)
        {
            try
            {
                if (e.String == null)
                {
                    return;
                }
                string res = e.String.Trim();
                if (res.StartsWith("{") || res.StartsWith("["))
                {
                    this.SafeBeginInvoke(() =>
                    {
                        Msg.Warn("服务暂时无法访问， 请稍后再试！");
                        this.Btn_Wdsy_Click(null, null);
                    });
                }
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        /// <summary>
        /// Clears the header and stored login values on the UI thread; unlike Btn_Logout_Click it
        /// neither calls the server logout nor navigates home.
        /// </summary>
        void Frm_Main_ClearLogin(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                this.SafeBeginInvoke(() =>
                {
                    this.ResetUiToNoLogin();
                    this.ClearSqliteLoginInfo();
                });

            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        /// <summary>
        /// Cancels every popup by returning true right away and opens its target through
        /// App.OpenInBrowser on the UI thread; DoEvents lets pending messages run first.
        /// </summary>
        void LifeSpanHandler_OnBeforePopup(object sender, CfxOnBeforePopupEventArgs e)
        {
            string url = e.TargetUrl;
            this.SafeBeginInvoke<string>((u) =>
            {
                Application.DoEvents();
                App.OpenInBrowser(u, this.Browser);
            }, url);
            e.SetReturnValue(true);
        }

        /// <summary>
        /// Only changes the highlighted nav icon; it does not navigate.
        /// </summary>
        void Frm_Main_SwitchHref(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string hrefKey = App.GetCefArg(e, 0);
                this.SafeBeginInvoke<string>((h) =>
                {
                    this.SwitchHref(h);
                }, hrefKey);
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        void Frm_Main_ShowMask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.SafeBeginInvoke(() =>
            {
            });
        }
        /// <summary>
        /// Same path as the help button, login check included.
        /// </summary>
        void Frm_Main_Feedback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {

                this.SafeBeginInvoke(() =>
                {
                    FormButtons1_OnClickHelp();
                });
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        /// <summary>
        /// Parses six hex digits after trimming '#' from both ends: "#00BCD5" becomes "00BCD5",
        /// giving red 0x00, green 0xBC = 188 and blue 0xD5 = 213. The colour goes to the form,
        /// header, footer and style manager. Fewer than six digits makes Substring throw.
        /// </summary>
        private void SetSkin(string colorstr)
        {
            if (string.IsNullOrEmpty(colorstr))
            {
                return;
            }
            colorstr = colorstr.Trim(new char[] { '#' });
            byte red = ABC.Tools.Safe.FromHex(colorstr.Substring(0, 2))[0];
            byte green = ABC.Tools.Safe.FromHex(colorstr.Substring(2, 2))[0];
            byte blue = ABC.Tools.Safe.FromHex(colorstr.Substring(4, 2))[0];
            Color color = Color.FromArgb(red, green, blue);
            this.BackColor = color;
            this.Pan_Header.Style.BackColor1.Color = color;
            this.Pan_Footer.Style.BackColor1.Color = color;
            this.StyleManger.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(color, color);
            this.StyleManger.ManagerColorTint = color;
            // Saved without the '#'; SetStyle later passes it back here, where Trim leaves it
            // unchanged.
            App.Set("", "skin", colorstr, "");
            this.Refresh();
        }
        /// <summary>
        /// Queues the colour change and then Activate on the UI thread, so the window comes forward
        /// after the skin is applied.
        /// </summary>
        void Frm_Main_SetSkin(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string color = App.GetCefArg(e, 0);
                this.SafeBeginInvoke<string>((u) =>
                {
                    this.SetSkin(color);
                }, color);
                this.SafeBeginInvoke(() =>
                {
                    this.Activate();
                });
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        /// <summary>
        /// Maps hash keys to nav icons: "#index" home, "#tax" Wybs, "#cs" Wdkf, "#support" Csbb,
        /// "#discovery" Fxzl, "#member" Wshy, "#uc" Grzx. Any other value, including the "" sent
        /// from notices, changes nothing and leaves the current highlight.
        /// </summary>
        private void SwitchHref(string href)
        {
            if (href == "#index")
            {
                this.ReSetImage();
                this.Btn_Wdsy.Image = ALLETRO.Properties.Resources.我的首页1;
                Item_Nav.RecalcLayout();
            }
            else if (href == "#tax")
            {
                ReSetImage();
                Btn_Wybs.Image = ALLETRO.Properties.Resources.我的企业1;
                Item_Nav.RecalcLayout();
            }
            else if (href == "#cs")
            {
                ReSetImage();
                Btn_Wdkf.Image = ALLETRO.Properties.Resources.我的客服1;
                Item_Nav.RecalcLayout();
            }
            else if (href == "#support")
            {
                ReSetImage();
                this.Btn_Csbb.Image = ALLETRO.Properties.Resources.财税帮帮1;
                this.Item_Nav.RecalcLayout();
            }
            else if (href == "#discovery")
            {
                ReSetImage();
                this.Btn_Fxzl.Image = ALLETRO.Properties.Resources.发现之旅1;
                Item_Nav.RecalcLayout();
            }
            else if (href == "#member")
            {
                ReSetImage();
                this.Btn_Wshy.Image = ALLETRO.Properties.Resources.我是会员1;
                Item_Nav.RecalcLayout();
            }
            else if (href == "#uc")
            {
                ReSetImage();
                Btn_Grzx.Image = ALLETRO.Properties.Resources.个人中心1;
                Item_Nav.RecalcLayout();
            }
        }

        void Frm_Main_OpenCwsUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {

                string url = App.GetCefArg(e, 0);
                string mustLogin = App.GetCefArg(e, 1);
                string href = App.GetCefArg(e, 2);
                this.OpenCwsUrl(url, mustLogin, href);

            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }
        /// <summary>
        /// Resolves the URL through AsynUrlCall, where only the exact string "true" means
        /// mustLogin, then highlights href and opens the result with App.OpenInBrowser rather than
        /// in the main browser.
        /// </summary>
        public void OpenCwsUrl(string url, string mustLogin, string href)
        {
            this.AsynUrlCall(url, mustLogin == "true", (u1) =>
            {
                if (!string.IsNullOrEmpty(u1))
                {
                    this.SwitchHref(href);
                    App.OpenInBrowser(u1, this.Browser);
                }
            });
        }
        /// <summary>
        /// Like OpenCwsUrl, but navigates the main page by running location.href in it;
        /// EscapeJsString keeps the URL from ending the single-quoted literal.
        /// </summary>
        void Frm_Main_ToCwsUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string url = App.GetCefArg(e, 0);
                string mustLogin = App.GetCefArg(e, 1);
                string href = App.GetCefArg(e, 2);
                this.AsynUrlCall(url, mustLogin == "true", (u1) =>
                {
                    if (!string.IsNullOrEmpty(u1))
                    {
                        this.SwitchHref(href);
                        this.Browser.ExecuteJavascript(string.Format("location.href='{0}';", EscapeJsString(u1)));
                    }
                });
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        private static string EscapeJsString(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&'
                    || c < 0x20 || c == '\u2028' || c == '\u2029')
                {
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs the logout button logic on the UI thread; the public Logout below gives other code
        /// the same entry.
        /// </summary>
        void Frm_Main_Logout(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.SafeBeginInvoke(() =>
            {
                this.Btn_Logout_Click(null, null);
            });
        }
        public void Logout()
        {
            this.Frm_Main_Logout(null, null);
        }
        /// <summary>
        /// loc.Login opens the login dialog on the UI thread.
        /// </summary>
        void Frm_Main_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.SafeBeginInvoke(() =>
            {
                this.Btn_Login_Click(null, null);
            });
        }
        /// <summary>
        /// Toggles maximize on a header double-click; MaximumSize keeps the maximized window within
        /// the working area.
        /// </summary>
        void Pan_Header_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                Application.DoEvents();
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                Application.DoEvents();
                this.WindowState = FormWindowState.Maximized;
            }
        }
        #endregion
        #region 任务栏右键

        /// <summary>
        /// Restores a minimized window, then shows and activates it, the same steps as the tray
        /// menu's open item.
        /// </summary>
        void Noti_Main_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Show();
            this.Activate();
        }

        void mask1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ends the application, since FormClosing always cancels: shuts Chromium down, disposes
        /// the tray icon so it leaves the notification area, restores the proxy, calls
        /// Application.Exit and then kills the first process whose name matches the entry assembly.
        /// </summary>
        void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ChromiumConfig.Close();
                Noti_Main.Dispose();
                this.Dispose();
                this.Close();
                this.RebackProxy();
                System.Windows.Forms.Application.Exit();

                // FullName split at ',' gives the simple name, e.g. "X, Version=...,
                // Culture=neutral" becomes "X".
                Process[] processes = Process.GetProcessesByName(System.Reflection.Assembly.GetEntryAssembly().FullName.Split(',')[0]);
                processes[0].Kill();
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }
        /// <summary>
        /// When "Proxy-Use" is stored as "1", the IE proxy setting is removed on exit.
        /// </summary>
        private void RebackProxy()
        {
            //退出
            if (App.Get("", "Proxy-Use", "") == "1")
            {
                IEProxyManagment.IEProxySetting.UnsetProxy();
            }
        }

        void 显示主窗口ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Show();
            this.Activate();
        }

        /// <summary>
        /// The updater is expected at update\ALLETROUpdate.exe under the startup folder. If it is
        /// missing, an error is shown instead.
        /// </summary>
        void 在线升级ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string updater = string.Format("{0}\\update\\ALLETROUpdate.exe", Application.StartupPath);
            if (File.Exists(updater))
            {
                Process prc = new Process();
                prc.StartInfo.FileName = updater;
                prc.Start();
            }
            else
            {
                Msg.Error("未找到升级程序，不能升级！");
            }
        }
        /// <summary>
        /// Always cancels the close and hides to the tray instead; the application is ended through
        /// the tray exit handler.
        /// </summary>
        private void Frm_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            InnerClose();
            e.Cancel = true;
        }
        #endregion

        /// <summary>
        /// Order: reset the header, blank stored login values, send the server logout on the thread
        /// pool with Vars.UserToken (left unchanged here), then go home; the home step is skipped
        /// if a page is loading.
        /// </summary>
        private void Btn_Logout_Click(object sender, EventArgs e)
        {
            ResetUiToNoLogin();
            ClearSqliteLoginInfo();
            LogoutUserToken();
            Btn_Wdsy_Click(null, null);
        }
        /// <summary>
        /// Reloads the default avatar from the form's resources, the same Pic_Head.Image entry the
        /// designer uses, clears the labels and swaps the buttons so IsLogin returns false.
        /// </summary>
        private void ResetUiToNoLogin()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_Main));
            Pic_Head.Image = ((Image)(resources.GetObject("Pic_Head.Image")));
            this.Lab_Nick.Text = "";
            this.Lab_VIP.Text = "";
            this.lab_User.Text = "";
            this.Btn_Logout.Visible = false;
            this.Btn_Login.Visible = true;
            if (frmNotice != null && frmNotice.Visible)
            {
                frmNotice.Visible = false;
            }
        }
        /// <summary>
        /// Clears the token and blanks seven values under Config.SERVERURL's host, "u" among them,
        /// so GetUid returns "" afterwards.
        /// </summary>
        private void ClearSqliteLoginInfo()
        {
            string key = new Uri(Config.SERVERURL).DnsSafeHost;
            App.ClearToken();
            App.Set(key, "bind-dzsb", "", "");
            App.Set(key, "bind-hnds", "", "");
            App.Set(key, "bind-etax", "", "");
            App.Set(key, "access", "", "");
            App.Set(key, "u", "", "");
            App.Set(key, "s", "", "");
            App.Set(key, "up", "", "");
        }

        /// <summary>
        /// Sends a DELETE to uc/logout/ followed by the token on the thread pool; Vars.UserToken is
        /// read when the work item runs, and failures are only logged.
        /// </summary>
        private void LogoutUserToken()
        {
            try
            {

                ThreadPool.QueueUserWorkItem((o) =>
                    {
                        try
                        {
                            SOAClient.GetInstance(Vars.UserToken).Delete(App.BuildSOAUrl("uc/logout/") + Vars.UserToken);
                        }
                        catch (Exception ex)
                        {
                            ABC.Tools.Log.Write(ex);
                        }
                    });

            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }

        }
        private void CookieVisitor_Visit(object sender, CfxCookieVisitorVisitEventArgs e)
        {
            Chromium.CfxCookieManager cm = Chromium.CfxCookieManager.GetGlobalManager(null);
            cm.DeleteCookies(Config.UCURL, e.Cookie.Name, null);
            cm.DeleteCookies(Config.SNSURL, e.Cookie.Name, null);
        }
        /// <summary>
        /// Runs on every tick; once CurrentTime reaches 300 (about five minutes) while logged in,
        /// it resets the counter and fetches one notice. While logged out the counter keeps growing
        /// until login sets it.
        /// </summary>
        private void Timer_GetMsg(object sender, ElapsedEventArgs e)
        {
           
            if (CurrentTime >= GetMsgInterval && IsLogin())
            {
                CurrentTime = 0;
                GetNotice();
            }
            CurrentTime++;
        }
        /// <summary>
        /// Takes one message from CsppMessage and shows it on the UI thread in the lazily created
        /// Frm_Notice; when the popup is already visible, the message is not shown this round.
        /// </summary>
        private void GetNotice()
        {
            try
            {
                Newtonsoft.Json.JavaScriptObject msg = CsppMessage.GetOne();
                if (msg != null)
                {
                    this.SafeBeginInvoke<Newtonsoft.Json.JavaScriptObject>((m) =>
                    {
                        if (frmNotice == null)
                        {
                            frmNotice = new Frm_Notice(App.BuildServerUrl("notice.html"));
                            frmNotice.OnReaded += FrmNotice_OnReaded;
                            frmNotice.OpenUrl += FrmNotice_OpenUrl;
                        }
                        if (!frmNotice.Visible)
                        {
                            frmNotice.Msg = m;
                            frmNotice.ShowMsg();
                        }
                    }, msg);
                }
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        void FrmNotice_OpenUrl(string url)
        {
            this.SafeBeginInvoke<string>((u) =>
            {
                OpenCwsUrl(u, "false", "");
            }, url);
        }

        void FrmNotice_OnReaded(Newtonsoft.Json.JavaScriptObject msg)
        {
            // Marking a notice read restarts the counter, so the next poll comes 300 ticks after
            // reading.
            CurrentTime = 0;
            CsppMessage.ReadOne(msg);
        }

        private void Item_Nav_ItemClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Logged out, a click opens the login dialog; logged in and idle, it resolves a UC page
        /// with mustLogin false and highlights the personal center icon.
        /// </summary>
        private void Pic_Head_Click(object sender, EventArgs e)
        {
            if (IsLogin())
            {
                if (IsSafe())
                {
                    string url = App.BuildUcUrl("external_index.html?url=dXNlcmluZm8vdXNlcmluZm9saXN0Lmh0bWw=");
                    Pan_Body.Refresh();
                    this.AsynUrlCall(url, false, (u) =>
                    {
                        if (!string.IsNullOrEmpty(u))
                        {
                            Browser.LoadUrl(u);
                            ReSetImage();
                            this.Btn_Grzx.Image = ALLETRO.Properties.Resources.个人中心1;
                            Item_Nav.RecalcLayout();
                        }
                    });
                }
            }
            else
            {
                Btn_Login_Click(null, null);
            }
        }
    }
}
