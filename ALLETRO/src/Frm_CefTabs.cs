/*
 * Runs a borderless tabbed browser window in which each tab holds a CefBrowser inside a
 * TabControlPanel. Closing a tab blanks and hides it instead of removing it, and AddCef reuses
 * such hidden tabs before building new ones; when only one visible tab remains, closing it closes
 * the window. Browser callbacks rename their own tab through the display handler's Tag, replace
 * the context menu, and send pop-ups back through App.OpenInBrowser. Both constructors apply the
 * saved skin colour. The header panel handles dragging and maximising, and the back, forward and
 * refresh buttons act on the selected tab's browser.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;
using Chromium.Event;
using System.Drawing;
using ALLETRO.Domain;
using ALLETRO.Controls;
using ABC.Tools;

namespace ALLETRO
{
    public class Frm_CefTabs : MetroAppForm
    {
        /// <summary>
        /// Companion form owned by this window; it stays null unless the window has been shown on
        /// XP.
        /// </summary>
        Frm_Glass skin;
        /// <summary>
        /// Set only by the url constructor, so it keeps the default IntPtr.Zero when the
        /// parameterless constructor is used.
        /// </summary>
        public IntPtr WinHandle;
        Queue<string> openUrls = new Queue<string>();
        /// <summary>
        /// Time of the last header press. It starts at DateTime's default value, so the first press
        /// is always far enough from it to begin a drag.
        /// </summary>
        System.DateTime PreClickTime;

        #region
        private PanelEx Pan_Header;
        private PanelEx panelEx2;
        /// <summary>
        /// Every tab's AttachedControl is a TabControlPanel whose first control is expected to be
        /// its CefBrowser; the button handlers and pop-up routing cast Controls[0] on that
        /// assumption.
        /// </summary>
        private DevComponents.DotNetBar.TabControl Tab_Browsers;
        private FormButtons windowTools1;
        private LabelX Lab_Title;
        protected internal StyleManager styleManager1;
        private System.ComponentModel.IContainer components = null;
        private BrowserButtons browserButtons1;
        #endregion

        /// <summary>
        /// Builds the window with no browser tab; pages are added later through Open or AddCef.
        /// </summary>
        public Frm_CefTabs()
        {
            InitializeComponent();

            string clr = App.Get("", "skin", "");
            SetSkin(clr);
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            // The glass companion form is created only once, on the first time the window becomes
            // visible on XP.
            if (Visible && Vars.IsXP)
            {
                if (!DesignMode && skin == null)
                {
                    // Show(this) makes the glass form owned by this window, so it stays above it
                    // and closes with it.
                    skin = new Frm_Glass(this);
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
        /// Opens the first tab before the skin is applied; parent is recorded on the new browser as
        /// its ParentBrowser.
        /// </summary>
        public Frm_CefTabs(string url, IBrowser parent)
        {
            InitializeComponent();
            // Reading Handle forces the window handle to exist before the browser is created and
            // given it.
            WinHandle = this.Handle;
            AddCef(url,parent);
            string clr = App.Get("", "skin", "");
            SetSkin(clr);
        }

        /// <summary>
        /// A null or empty value returns at once, leaving the designer colour in place and saving
        /// nothing.
        /// </summary>
        void SetSkin(string colorstr)
        {
            if (string.IsNullOrEmpty(colorstr))
            {
                return;
            }
            // Expects six hex digits after any leading '#', for example "#14B9D5" gives 20, 185,
            // 213; a shorter string makes Substring throw.
            colorstr = colorstr.Trim(new char[] { '#' });
            byte r = Safe.FromHex(colorstr.Substring(0, 2))[0];
            byte g = Safe.FromHex(colorstr.Substring(2, 2))[0];
            byte b = Safe.FromHex(colorstr.Substring(4, 2))[0];
            Color color = Color.FromArgb(r, g, b);
            this.BackColor = color;
            Pan_Header.Style.BackColor1.Color = color;
            // Both generator colours are the same, so the whole Metro theme derives from the one
            // skin colour.
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(color, color);
            styleManager1.ManagerColorTint = color;
            // The trimmed value is saved, so the next start reads it back without the '#'.
            App.Set("", "skin", colorstr, "");
            Refresh();
        }

        /// <summary>
        /// Public entry point for opening a url in this window; it behaves exactly like AddCef.
        /// </summary>
        public void Open(string url, IBrowser parent)
        {
            AddCef(url, parent);
        }

        #region cef

        /// <summary>
        /// When a hidden tab can be reused, the method returns after loading the url there.
        /// Otherwise it builds a panel, adds a new tab item, creates the browser, wires its
        /// handlers and selects the new tab.
        /// </summary>
        public void AddCef(string url, IBrowser parent)
        {
            //打开最后一个可以使用的对象
            CefBrowser browser;
            // Closed tabs are hidden rather than removed, so the first hidden tab with a browser
            // is reused before a new tab and browser are created.
            foreach (TabItem tab in Tab_Browsers.Tabs)
            {
                if (tab.Visible==false)
                {
                    
                    // The as cast yields null when the first control is of another type.
                    browser = (tab.AttachedControl.Controls[0] as CefBrowser);
                    // Removing and re-adding moves the reused tab to the end of the strip, so it
                    // shows up where a new tab would.
                    Tab_Browsers.Tabs.Remove(tab);
                    Tab_Browsers.Tabs.Add(tab);

                    // A hidden tab whose first control is not a CefBrowser has still been moved to
                    // the end; the loop then goes on looking for another hidden tab.
                    if (browser != null)
                    {
                        browser.LoadUrl(url);
                        Tab_Browsers.SelectedTab =tab; 
                        tab.Visible = true;
                        return;
                    }
                }
            }

            //添加
            TabItem tabItem1 = new TabItem();
            // Placeholder title that stays until the title callback renames the tab; the refresh
            // button and blank pages also reset it to this text.
            tabItem1.Text = "加载中...";
            
            TabControlPanel tabControlPanel1 = new TabControlPanel();
            tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlPanel1.Location = new System.Drawing.Point(0, 33);
            tabControlPanel1.Name = "tabControlPanel1";
            tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            tabControlPanel1.Size = new System.Drawing.Size(1110, 751);
            tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.White;
            tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            tabControlPanel1.Style.GradientAngle = 90;
            tabControlPanel1.TabIndex = 5;
            tabControlPanel1.TabItem = tabItem1;

            //添加TABITEM
            
            Tab_Browsers.Tabs.Add(tabItem1);
            tabItem1.AttachedControl = tabControlPanel1;

            // The browser gets this form and the url; its WindowHandle is the form handle, which
            // reading Handle creates if it does not exist yet.
            var cefBrowser2 = new CefBrowser(this, url);
            cefBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
            cefBrowser2.WindowHandle = this.Handle;
            cefBrowser2.LifeSpanHandler.OnBeforePopup += LifeSpanHandler_OnBeforePopup;
            cefBrowser2.DisplayHandler.OnTitleChange += DisplayHandler_OnTitleChange;
            cefBrowser2.LoadHandler.OnLoadStart += LoadHandler_OnLoadStart;
            cefBrowser2.ParentBrowser = parent;
            cefBrowser2.DragTop = false;
            // The tab is stored on the display handler so the title callback can find which tab to
            // rename without searching the strip.
            cefBrowser2.DisplayHandler.Tag = tabItem1;

            cefBrowser2.ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;
            tabControlPanel1.Controls.Add(cefBrowser2);
            //切换新的tab
            Tab_Browsers.SelectedTab = tabItem1;
            Tab_Browsers.Controls.Add(tabControlPanel1);
        }

        private void LoadHandler_OnLoadStart(object sender, CfxOnLoadStartEventArgs e)
        {
            if (e.Browser.MainFrame.IsMain)
            {
                try
                {
                    
                }
                catch (Exception wb_ex)
                {
                    Log.Write(wb_ex);
                }
            }

        }
        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
        }
        /// <summary>
        /// Reload, Copy and Print are always listed, and Forward comes before Back. The ids are
        /// CEF's own menu commands.
        /// </summary>
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // The default menu is replaced; Forward and Back are offered only when the history
            // allows them.
            e.Model.Clear();
            e.Model.AddItem((int)CefMenuCommand.Reload, "刷新");
            if (e.Browser.CanGoForward)
            {
                e.Model.AddItem((int)CefMenuCommand.Forward, "前进");
            }
            if (e.Browser.CanGoBack)
            {
                e.Model.AddItem((int)CefMenuCommand.Back, "后退");
            }

            e.Model.AddItem((int)CefMenuCommand.Copy, "复制");
            e.Model.AddItem((int)CefMenuCommand.Print, "打印");
        }

        /// <summary>
        /// Only main-frame titles count. The update goes through SafeBeginInvoke onto this form's
        /// thread, and sender is the display handler whose Tag AddCef set to the tab. A null title
        /// or "about:blank" shows the placeholder instead.
        /// </summary>
        private void DisplayHandler_OnTitleChange(object sender, CfxOnTitleChangeEventArgs e)
        {
            if (e.Browser.MainFrame.IsMain)
            {
                UIHelper.SafeBeginInvoke(this, (object s, string t) =>
                {
                    ((s as Chromium.CfxDisplayHandler).Tag as TabItem).Text = (t != "about:blank" && t != null) ? t : "加载中...";
                }, sender, e.Title);
            }
        }

        private void LifeSpanHandler_OnBeforePopup(object sender, CfxOnBeforePopupEventArgs e)
        {
            {
                var features = e.PopupFeatures;
                bool isDialog = features.Dialog == 1; //=1表示打开新窗口
                // Pop-ups asking for a new window go ahead in their own window; every other
                // disposition is cancelled here and the URL is opened through the app, with the
                // selected tab's browser passed as the parent.
                if (e.TargetDisposition == Chromium.CfxWindowOpenDisposition.NewWindow)
                {
                    e.SetReturnValue(false);
                    return;
                }
                //用点击的控件，打开一个窗体
                
                UIHelper.SafeBeginInvoke(this, (string u) =>
                {
                    // The selected tab is read when the queued call runs, so the parent is
                    // whichever tab is selected then, not necessarily the tab that raised the
                    // pop-up.
                    App.OpenInBrowser(u,(Tab_Browsers.SelectedTab.AttachedControl.Controls[0] as CefBrowser));
                }, e.TargetUrl);
                e.SetReturnValue(true);
            }
        }

        #endregion

        private void Pan_Header_MouseDown(object sender, MouseEventArgs e)
        {
            
            DateTime ts = System.DateTime.Now;
            // Example: presses at 0 ms and 200 ms give a gap of 200, which is under 300, so the
            // second press does not drag and the double-click can fire.
            TimeSpan ms = ts - PreClickTime;
            // Only presses at least 300 ms after the previous one start a drag, so the second
            // press of a double-click is left for the maximise toggle.
            if (ms.TotalMilliseconds >= 300)
            {
                if (WindowState != FormWindowState.Maximized)//最大化不允许拖动
                    ABC.Tools.Win32.MoveWindow(this);
            }
            // Updated on every press, including presses made while maximised.
            PreClickTime = ts;
        }

        private void Tab_Browsers_TabItemClose(object sender, TabStripActionEventArgs e)
        {
            // Example: with two visible tabs and one hidden, i becomes 2, so only the clicked tab
            // is blanked and hidden.
            int i=0;
            // Hidden tabs count as closed, so only visible tabs are counted.
            foreach (TabItem item in Tab_Browsers.Tabs)
            {
                if (item.Visible==true)
                {
                    i++;
                }
            }
            // Closing the last visible tab closes the whole window.
            if (i <= 1)
            {
                this.Close();
                return;
            }
            // The sender is the tab whose close button was clicked, which need not be the selected one.
            TabItem tabItem = (TabItem)sender;
            if (tabItem.AttachedControl.Controls.Count > 0)
            {
                (tabItem.AttachedControl.Controls[0] as CefBrowser).LoadUrl("about:blank");
            }
            tabItem.Visible = false;
            // Cancelling keeps the tab item and its browser in the strip; AutoCloseTabs would
            // otherwise remove them.
            e.Cancel = true;
        }

        private void Pan_Header_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                // Capping the size at the primary screen's working area keeps a maximised
                // borderless window from covering the taskbar.
                this.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// The back, forward and refresh handlers all act on the selected tab's first control and
        /// expect it to be a CefBrowser.
        /// </summary>
        private void browserButtons1_OnBack()
        {
            CefBrowser cefBrowser = (Tab_Browsers.SelectedTab.AttachedControl.Controls[0] as CefBrowser);
            // Checking CanGoBack first makes a click at the start of history do nothing.
            if (cefBrowser.Browser.CanGoBack)
            {
                cefBrowser.Browser.GoBack();
            }
        }

        private void browserButtons1_OnForward()
        {
            CefBrowser cefBrowser = (Tab_Browsers.SelectedTab.AttachedControl.Controls[0] as CefBrowser);
            if (cefBrowser.Browser.CanGoForward)
            {
                cefBrowser.Browser.GoForward();
            }
        }

        private void browserButtons1_OnRefurbish()
        {
            CefBrowser cefBrowser = (Tab_Browsers.SelectedTab.AttachedControl.Controls[0] as CefBrowser);
            // The text is reset before the reload so the tab shows the placeholder until the title
            // callback supplies the new title.
            Tab_Browsers.SelectedTab.Text = "加载中...";
            // The reload bypasses the cache.
            cefBrowser.Browser.ReloadIgnoreCache();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds styleManager1; base disposal then
            // handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_CefTabs));
            this.Pan_Header = new DevComponents.DotNetBar.PanelEx();
            this.browserButtons1 = new ALLETRO.Controls.BrowserButtons();
            this.Lab_Title = new DevComponents.DotNetBar.LabelX();
            this.windowTools1 = new ALLETRO.Controls.FormButtons();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.Tab_Browsers = new DevComponents.DotNetBar.TabControl();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.Pan_Header.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tab_Browsers)).BeginInit();
            this.SuspendLayout();
            // Pan_Header
            this.Pan_Header.CanvasColor = System.Drawing.Color.Transparent;
            this.Pan_Header.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Header.Controls.Add(this.browserButtons1);
            this.Pan_Header.Controls.Add(this.Lab_Title);
            this.Pan_Header.Controls.Add(this.windowTools1);
            this.Pan_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.Pan_Header.Location = new System.Drawing.Point(1, 1);
            this.Pan_Header.Name = "Pan_Header";
            this.Pan_Header.Size = new System.Drawing.Size(1198, 34);
            this.Pan_Header.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Header.Style.BackColor1.Color = System.Drawing.Color.FromArgb(20, 185, 213);
            this.Pan_Header.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Pan_Header.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Pan_Header.Style.GradientAngle = 90;
            this.Pan_Header.TabIndex = 0;
            this.Pan_Header.DoubleClick += new System.EventHandler(this.Pan_Header_DoubleClick);
            this.Pan_Header.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pan_Header_MouseDown);
            // browserButtons1
            this.browserButtons1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.browserButtons1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))));
            this.browserButtons1.ForeColor = System.Drawing.Color.Black;
            this.browserButtons1.Location = new System.Drawing.Point(116, 1);
            this.browserButtons1.Name = "browserButtons1";
            this.browserButtons1.Size = new System.Drawing.Size(97, 29);
            this.browserButtons1.TabIndex = 16;
            this.browserButtons1.OnForward += new System.Action(this.browserButtons1_OnForward);
            this.browserButtons1.OnBack += new System.Action(this.browserButtons1_OnBack);
            this.browserButtons1.OnRefurbish += new System.Action(this.browserButtons1_OnRefurbish);
            // Lab_Title
            this.Lab_Title.BackgroundStyle.Class = "";
            this.Lab_Title.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Lab_Title.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_Title.ForeColor = System.Drawing.Color.Black;
            this.Lab_Title.Location = new System.Drawing.Point(7, 6);
            this.Lab_Title.Name = "Lab_Title";
            this.Lab_Title.Size = new System.Drawing.Size(82, 25);
            this.Lab_Title.TabIndex = 11;
            this.Lab_Title.Text = "<font color=\"#FFFFFF\">ABC财税专家</font>";
            // windowTools1
            this.windowTools1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.windowTools1.ForeColor = System.Drawing.Color.Black;
            this.windowTools1.Location = new System.Drawing.Point(1108, 2);
            this.windowTools1.Name = "windowTools1";
            this.windowTools1.ShowClose = true;
            this.windowTools1.ShowHelp = false;
            this.windowTools1.ShowMax = true;
            this.windowTools1.ShowMin = true;
            this.windowTools1.ShowSkin = false;
            this.windowTools1.Size = new System.Drawing.Size(88, 28);
            this.windowTools1.TabIndex = 0;
            this.windowTools1.Win = this;
            // panelEx2
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.Tab_Browsers);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(1, 35);
            this.panelEx2.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(1198, 664);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 1;
            this.panelEx2.Text = "panelEx2";
            // Tab_Browsers
            this.Tab_Browsers.AutoCloseTabs = true;
            this.Tab_Browsers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))));
            this.Tab_Browsers.CanReorderTabs = true;
            this.Tab_Browsers.CloseButtonOnTabsVisible = true;
            this.Tab_Browsers.CloseButtonPosition = DevComponents.DotNetBar.eTabCloseButtonPosition.Right;
            this.Tab_Browsers.CloseButtonVisible = true;
            this.Tab_Browsers.ColorScheme.TabBackground = System.Drawing.Color.WhiteSmoke;
            this.Tab_Browsers.ColorScheme.TabBackground2 = System.Drawing.Color.WhiteSmoke;
            this.Tab_Browsers.ColorScheme.TabBorder = System.Drawing.Color.Gainsboro;
            this.Tab_Browsers.ColorScheme.TabItemBackground = System.Drawing.Color.WhiteSmoke;
            this.Tab_Browsers.ColorScheme.TabItemBorder = System.Drawing.Color.Gainsboro;
            this.Tab_Browsers.ColorScheme.TabItemHotBackground = System.Drawing.Color.White;
            this.Tab_Browsers.ColorScheme.TabItemHotText = System.Drawing.Color.Black;
            this.Tab_Browsers.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.White;
            this.Tab_Browsers.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Silver;
            this.Tab_Browsers.ColorScheme.TabItemSelectedText = System.Drawing.Color.Black;
            this.Tab_Browsers.ColorScheme.TabItemSeparator = System.Drawing.Color.White;
            this.Tab_Browsers.ColorScheme.TabItemSeparatorShade = System.Drawing.Color.White;
            this.Tab_Browsers.ColorScheme.TabItemText = System.Drawing.Color.Gray;
            this.Tab_Browsers.ColorScheme.TabPanelBackground = System.Drawing.Color.Transparent;
            this.Tab_Browsers.ColorScheme.TabPanelBackground2 = System.Drawing.Color.Transparent;
            this.Tab_Browsers.ColorScheme.TabPanelBorder = System.Drawing.Color.Transparent;
            this.Tab_Browsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_Browsers.FixedTabSize = new System.Drawing.Size(200, 28);
            this.Tab_Browsers.ForeColor = System.Drawing.Color.Black;
            this.Tab_Browsers.Location = new System.Drawing.Point(0, 0);
            this.Tab_Browsers.Margin = new System.Windows.Forms.Padding(0);
            this.Tab_Browsers.Name = "Tab_Browsers";
            this.Tab_Browsers.SelectedTabFont = new System.Drawing.Font("宋体", 9F);
            this.Tab_Browsers.SelectedTabIndex = 3;
            this.Tab_Browsers.Size = new System.Drawing.Size(1198, 664);
            this.Tab_Browsers.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.Tab_Browsers.TabIndex = 1;
            this.Tab_Browsers.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.Tab_Browsers.Text = "tabControl1";
            this.Tab_Browsers.TabItemClose += new DevComponents.DotNetBar.TabStrip.UserActionEventHandler(this.Tab_Browsers_TabItemClose);
            // styleManager1
            this.styleManager1.ManagerColorTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))));
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213))))), System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213))))));
            // Frm_CefTabs
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))));
            this.BorderThickness = new DevComponents.DotNetBar.Metro.Thickness(0D, 0D, 0D, 1D);
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.Pan_Header);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "Frm_CefTabs";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ABC财税专家";
            this.Pan_Header.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Tab_Browsers)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
