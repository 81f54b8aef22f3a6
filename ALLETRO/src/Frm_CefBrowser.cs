/*
 * Hosts a Chromium browser inside the base window's body panel and drives the loading overlay from
 * its load events. The main constructor applies a dictionary of string options to size, title,
 * header and buttons, then creates the browser and loads the starting URL. Popup requests are
 * cancelled and their URLs are queued on the form's thread. The designer's timer drains that queue
 * one URL per tick through App.OpenInBrowser. The context menu is emptied, and window moves are
 * reported to the browser host.
 */
using ABC.Tools;
using ALLETRO;
using Chromium;
using Chromium.Event;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Collections;
using ALLETRO.Controls;
using Newtonsoft.Json;

namespace ALLETRO
{
    /// <summary>
    /// 最基本的浏览器
    /// </summary>
    public partial class Frm_CefBrowser : Frm_Base
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, which is why WndProc checks it
        /// before use.
        /// </summary>
        public CefBrowser Browser;
        private string initUrl = "";

        public Frm_CefBrowser(string initUrl = "", Dictionary<string, string> pars = null, IBrowser parent = null)
        {
            // initUrl is stored before AddCef, which reads it, and pars is applied after
            // InitializeComponent so its size and title override the designer values.
            this.initUrl = initUrl;
            InitializeComponent();
            this.pars = pars;
            LoadPars();
            AddCef(parent);
        }

        public Frm_CefBrowser()
        {
            InitializeComponent();
        }

        #region 参数处理
        Dictionary<string, string> pars;
        //参数处理函数
        public void LoadPars()
        {
            // Keys are matched exactly and all are optional; keys not tested below have no effect.
            if (pars == null)
            {
                return;
            }
            int width = 0;
            int height = 0;
            // Width and height apply only as a pair: width "800" with height "x" changes neither.
            if (pars.ContainsKey("width") && int.TryParse(pars["width"], out width) && pars.ContainsKey("height") && int.TryParse(pars["height"], out height))
            {
                this.Width = width;
                this.Height = height;
            }

            if (pars.ContainsKey("title") && pars["title"]!= null)
            {
                this.Text = pars["title"];    //设置窗口对象的标题，属于窗口对象的成员属性
            }

            // Any present value other than exactly "true" hides the header and removes the
            // 36-pixel top padding so the body fills the window; a missing key keeps the header.
            if (pars.ContainsKey("isShowHeader") && pars["isShowHeader"] != "true")
            {
                this._Pan_Head.Hide();
                this.Padding = new Padding(0, 0, 0, 0);
            }

            if (pars.ContainsKey("isFull") && pars["isFull"] == "true")
            {
                this.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                this.WindowState = FormWindowState.Maximized;
            }
            // Buttons are hidden only for the exact text "false".
            if (pars.ContainsKey("isShowMinBut") && pars["isShowMinBut"] == "false")
            {
                this.formButtons1.ShowMin = false;
            }
            if (pars.ContainsKey("isShowMaxBut") && pars["isShowMaxBut"] == "false")
            {
                this.formButtons1.ShowMax = false;
            }
            if (pars.ContainsKey("isShowCloseBtn") && pars["isShowCloseBtn"] == "false")
            {
                this.formButtons1.ShowClose = false;
            }
        }



        #endregion

        #region 窗口事件，菜单事件

        //插入Cef浏览器函数IBrowser
        public void AddCef(IBrowser parent)
        {
            // The overlay is raised before the browser exists, and all handlers are attached
            // before LoadUrl so the first page's start and end events are caught.
            StartProgress();
            CefBrowser cb = new CefBrowser(this);
            cb.ParentBrowser = parent;
            this.Browser = cb;
            this.Browser.Dock = DockStyle.Fill;
            this._pan_Body.Controls.Add(this.Browser);
            this.Browser.LifeSpanHandler.OnBeforePopup += new CfxOnBeforePopupEventHandler(LifeSpanHandler_OnBeforePopup);
            this.Browser.ContextMenuHandler.OnBeforeContextMenu += new CfxOnBeforeContextMenuEventHandler(ContextMenuHandler_OnBeforeContextMenu);
            this.Browser.LoadHandler.OnLoadStart += new CfxOnLoadStartEventHandler(LoadHandler_OnLoadStart);
            this.Browser.LoadHandler.OnLoadEnd += new CfxOnLoadEndEventHandler(LoadHandler_OnLoadEnd);
            this.Browser.LoadUrl(initUrl);
        }

        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            // Only main-frame loads of a page other than about:blank lower the overlay; the work
            // is marshalled onto the form's thread through UIHelper.SafeBeginInvoke.
            if (e.Frame.IsMain && e.Frame.Url != "about:blank")
            {
                UIHelper.SafeBeginInvoke(this, () =>
                {
                    this._Lab_Title.Text = "";
                    this.StopProgress();
                });
            }
        }

        private void LoadHandler_OnLoadStart(object sender, CfxOnLoadStartEventArgs e)
        {
            // Every main-frame navigation, including ones started from inside the page, raises the
            // overlay again until the matching load end.
            if (e.Frame.IsMain)
            {
                UIHelper.SafeBeginInvoke(this, () =>
                {
                    this.StartProgress();
                });
            }
        }

        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Clearing the model leaves no items, so no context menu appears.
            e.Model.Clear();
        }

        /// <summary>
        /// 标题改变时显示标题
        /// </summary>
        private void DisplayHandler_OnTitleChange(object sender, CfxOnTitleChangeEventArgs e)
        {
            if (e.Browser.MainFrame.IsMain)
            {
                string title = e.Title;
                // The title is passed as the BeginInvoke argument, and a disposed form is skipped
                // because BeginInvoke on it would throw.
                if (!this.IsDisposed)
                {
                    this.BeginInvoke(new Action<string>((t) =>
                    {
                        if (t != "about:blank")
                        {
                            this._Lab_Title.Text = t;
                            this.StopProgress();
                        }
                    }), title);
                }
            }
        }

        #endregion

        #region 页面载入
        /// <summary>
        /// 显示调试器
        /// </summary>
        private void ShowDevTools()
        {
            CfxWindowInfo info;
            CfxBrowserSettings browserSettings;
            CfxPoint point;

            info = new CfxWindowInfo();
            // Developer tools open in their own top-level 800 x 600 window with no parent, a new
            // client and default settings.
            info.Style = WindowStyle.WS_OVERLAPPEDWINDOW | WindowStyle.WS_CLIPCHILDREN | WindowStyle.WS_CLIPSIBLINGS | WindowStyle.WS_VISIBLE;
            info.ParentWindow = IntPtr.Zero;
            info.Height = 600;
            info.Width = 800;
            info.WindowName = "Dev Tools";
            browserSettings = new CfxBrowserSettings();
            point = null;

            Browser.BrowserHost.ShowDevTools(info, new CfxClient(), browserSettings, point);
        }
        #endregion

        /// <summary>
        /// Touched only on the form's thread: items are enqueued through the invoke in
        /// OnBeforePopup and dequeued in timer1_Tick.
        /// </summary>
        public Queue pendingUrls = new Queue();
        public bool LbtDown = false;

        private void LifeSpanHandler_OnBeforePopup(object sender, CfxOnBeforePopupEventArgs e)
        {
            UIHelper.SafeBeginInvoke<string>(this, (u) => 
            {
                pendingUrls.Enqueue(u);
            }, e.TargetUrl);
            // Returning true cancels the popup, so CEF creates no window of its own and the target
            // URL is reached only through the queue.
            e.SetReturnValue(true);
        }

        protected override void WndProc(ref Message m)
        {
            // For message 0x0003 the browser host is told that a move or resize started; the null
            // checks cover a form without a browser and a browser whose host does not exist yet.
            if (m.Msg == 0x0003)
            {
                if (Browser != null)
                {
                    if (Browser.BrowserHost != null)
                    {
                        Browser.BrowserHost.NotifyMoveOrResizeStarted();
                    }
                }
            }

            base.WndProc(ref m);
        }
        #region 匹配

        private void ShowTitle(string t)
        {
            // Uses the same filter as the title handler, so about:blank neither sets the title nor
            // lowers the overlay.
            if (t != "about:blank")
            {
                this._Lab_Title.Text = t;

                this.StopProgress();
            }

        }
        #endregion

        #region 窗口加载附加事件
        private void Frm_CefBrowser_Load(object sender, EventArgs e)
        {
            this.Activate();
        }
        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // At most one URL leaves per tick, so a burst of popups opens over several ticks; each
            // dequeued object is turned back into a string with ToString.
            if (pendingUrls.Count > 0)
            {
                App.OpenInBrowser(pendingUrls.Dequeue().ToString(), this.Browser);
            }
        }


    }
}
