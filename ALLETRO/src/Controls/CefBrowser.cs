using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Chromium;
using Chromium.WebBrowser;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ABC.Tools;
using ALLETRO.Controls;
using System.Web;
using ALLETRO.Domain;
using Newtonsoft.Json;
using ALLETRO.Znsb;

namespace ALLETRO.Controls
{
    public class CefBrowser : ChromiumWebBrowser, IBrowser
    {
        /// <summary>
        /// Cached child forms, one per subsystem launcher; a launcher creates a new form only when
        /// its field is null or the previous form has been disposed, otherwise it re-shows the
        /// existing one.
        /// </summary>
        HSQJ.Frm_HSQJ frm_hsqj = null;
        ALLETRO.Znsb.Frm_Znsb_Loc frm_znsb = null;
        ALLETRO.Hgwspz.Frm_Hgwspz frm_hgwspz = null;
        ALLETRO.Gdzcjszj.AcceleratedDepreciationForm frm_gdzcjszj = null;
        ALLETRO.Lsbbcx.Frm_Lsbbcx frm_lsbbcx = null;
        /// <summary>
        /// 窗口拖动区域
        /// </summary>
        public System.Drawing.Region DraggableRegion;
        #region 实现接口
        /// <summary>
        /// Per-edge resize switches read by Direction; a side band needs its own flag, and a corner
        /// needs both adjacent flags, so turning off DragTop also disables both top corners.
        /// </summary>
        bool dragTop = true;
        bool dragLeft = true;
        bool dragBottom = true;
        bool dragRight = true;
        /// <summary>
        /// 固定窗体大小
        /// </summary>
        private bool isFixed;
        /// <summary>
        /// When true, OnWebBroswerMessage skips edge resizing and resize cursors, but a press
        /// inside DraggableRegion still moves the window, since that check does not test this flag.
        /// </summary>
        public bool Fixed
        {
            get { return this.isFixed; }
            set { this.isFixed = value; }
        }


        public bool DragTop
        {
            get { return dragTop; }
            set { dragTop = value; }
        }

        public bool DragLeft
        {
            get { return dragLeft; }
            set { dragLeft = value; }
        }

        public bool DragBottom
        {
            get { return dragBottom; }
            set { dragBottom = value; }
        }

        public bool DragRight
        {
            get { return dragRight; }
            set { dragRight = value; }
        }


        /// <summary>
        /// Receives messages from the browser widget window via the interceptor attached in
        /// LoadHandler_OnLoadStart; returning true consumes the message, false lets the widget
        /// process it as usual.
        /// </summary>
        protected virtual bool OnWebBroswerMessage(Message message)
        {
            // For message 33, a non-client button-down with hit-test 0 is posted to the host
            // window and the message is consumed.
            if (message.Msg == 33)
            {
                Win32.PostMessage(this.WindowHandle, Win32.WM_NCLBUTTONDOWN, 0, 0);
                return true;
            }
            // For message 513 the LParam carries widget-relative coordinates, low word x and high
            // word y; edge resizing is tested first, so a press within the edge band resizes even
            // when it also lies in a draggable region.
            if (message.Msg == 513)
            {
                var x = Win32.LoWord(message.LParam.ToInt32());
                var y = Win32.HiWord(message.LParam.ToInt32());
                // Resizing and moving are both skipped while the host form is maximized.
                if (!this.Fixed && this.Window.WindowState != FormWindowState.Maximized)
                {
                    var dir = Direction(x, y);
                    if (dir != Win32.HTCLIENT)
                    {
                        // Capture is released before posting so the window manager, not the
                        // browser widget, tracks the mouse during the resize that the posted
                        // non-client button-down starts.
                        Win32.ReleaseCapture();
                        Win32.PostMessage(this.WindowHandle, Win32.WM_NCLBUTTONDOWN, dir, 0);
                        return true;
                    }
                }
                // DraggableRegion stays null until the page reports regions, so pages without
                // draggable regions never start a move here.
                if (this.DraggableRegion != null && this.DraggableRegion.IsVisible(new Point(x, y)) && this.Window.WindowState != FormWindowState.Maximized)
                {
                    Win32.ReleaseCapture();
                    // Combining SC_MOVE with HTCAPTION asks the system to run a caption drag,
                    // which moves the host window with the mouse until release.
                    Win32.PostMessage(this.WindowHandle, Win32.WM_SYSCOMMAND, Win32.SC_MOVE | Win32.HTCAPTION, 0);
                    return true;
                }
            }
            // For message 512 the same edge test decides the cursor; over an edge the message is
            // consumed, elsewhere it is copied to the host window and still passed on to the
            // widget.
            if (message.Msg == 512)
            {
                var x = Win32.LoWord(message.LParam.ToInt32());
                var y = Win32.HiWord(message.LParam.ToInt32());
                if (!this.Fixed && this.Window.WindowState != FormWindowState.Maximized)
                {
                    var dir = Direction(x, y);
                    if (dir != Win32.HTCLIENT)
                    {
                        // The cursor change is queued to the host form's thread through the
                        // one-argument ApplyCursor adapter.
                        UIHelper.SafeBeginInvoke(this.Window, ApplyCursor, dir);
                        return true;
                    }
                }
                // A copy is posted to the host window handle while the method goes on to return
                // false, so both the host window and the browser widget see the move.
                Win32.PostMessage(this.WindowHandle, (uint)message.Msg, (int)message.WParam, (int)message.LParam);

            }
            return false;
        }
        /// <summary>
        /// Adapter giving UIHelper.SafeBeginInvoke a method that takes the direction code.
        /// </summary>
        void ApplyCursor(int d) => SetCursor(d);
        /// <summary>
        /// Maps a hit-test code from Direction to the matching sizing cursor; HTCLIENT leaves the
        /// current cursor untouched, while a code outside the listed ones resets it to the default
        /// arrow.
        /// </summary>
        public void SetCursor(int dir)
        {
            switch (dir)
            {
                case Win32.HTCLIENT:
                    break;
                case Win32.HTLEFT:
                    Cursor.Current = Cursors.SizeWE;
                    break;
                case Win32.HTRIGHT:
                    Cursor.Current = Cursors.SizeWE;
                    break;
                case Win32.HTTOP:
                    Cursor.Current = Cursors.SizeNS;
                    break;
                case Win32.HTBOTTOM:
                    Cursor.Current = Cursors.SizeNS;
                    break;
                case Win32.HTTOPRIGHT:
                    Cursor.Current = Cursors.SizeNESW;
                    break;
                case Win32.HTBOTTOMLEFT:
                    Cursor.Current = Cursors.SizeNESW;
                    break;
                case Win32.HTBOTTOMRIGHT:
                    Cursor.Current = Cursors.SizeNWSE;
                    break;
                case Win32.HTTOPLEFT:
                    Cursor.Current = Cursors.SizeNWSE;
                    break;
                default:
                    Cursor.Current = Cursors.Default;
                    break;
            }
        }

        /// <summary>
        /// Hit-tests a widget-relative point against 3-pixel bands on each enabled edge; corners
        /// are tested before sides, so a point in two bands gets the diagonal code.
        /// </summary>
        protected virtual int Direction(int x, int y)
        {
            var dir = Win32.HTCLIENT;
            // Band width b is 3: the left band is x 0 to 2, the top band is y 1 to 2 because y
            // must be above 0, and with Width 800 the right band is x 798 and up.
            var b = 3;
            if (this.DragTop && this.DragLeft && x < b & y > 0 && y < b)
            {
                dir = Win32.HTTOPLEFT;
            }
            else if (this.DragBottom && this.DragLeft && x < b & y > this.Height - b)
            {
                dir = Win32.HTBOTTOMLEFT;
            }
            else if (this.DragBottom && this.DragRight && x > this.Width - b & y > this.Height - b)
            {
                dir = Win32.HTBOTTOMRIGHT;
            }
            else if (this.DragTop && this.DragRight && x > this.Width - b & y > 0 && y < b)
            {
                dir = Win32.HTTOPRIGHT;
            }
            else if (this.DragLeft && x < b)
            {
                dir = Win32.HTLEFT;
            }
            else if (this.DragRight && x > this.Width - b)
            {
                dir = Win32.HTRIGHT;
            }
            else if (this.DragTop && y > 0 && y < b)
            {
                dir = Win32.HTTOP;
            }
            else if (this.DragBottom && y > this.Height - b)
            {
                dir = Win32.HTBOTTOM;
            }
            // Returns HTCLIENT when no enabled band contains the point, which callers treat as
            // "not on an edge".
            return dir;
        }
        /// <summary>
        /// Only main-frame loads matter; subframe loads would attach extra interceptors to the same
        /// widget.
        /// </summary>
        void LoadHandler_OnLoadStart(object sender, Chromium.Event.CfxOnLoadStartEventArgs e)
        {
            if (e.Frame.IsMain)
            {
                // Runs synchronously on the host form's thread, locating the browser's child
                // widget window under this control's handle and wrapping it so its messages reach
                // OnWebBroswerMessage; no reference to the interceptor is kept here.
                UIHelper.SafeInvoke(this.Window, () =>
                {
                    var h = IntPtr.Zero;
                    if (BrowserWidgetHandleFinder.TryFindHandle(this.Handle, out h))
                    {
                        new BrowserWidgetMessageInterceptor(this, h, this.OnWebBroswerMessage);
                    }
                });
            }
        }

        /// <summary>
        /// Rebuilds DraggableRegion from the full list the page reports; with an empty list it
        /// stays null and dragging is off.
        /// </summary>
        void DragHandler_OnDraggableRegionsChanged(object sender, CfxOnDraggableRegionsChangedEventArgs args)
        {
            var regions = args.Regions;
            // 每次回调给出全部区域，先清掉上一页的区域
            this.DraggableRegion = null;
            foreach (var r in regions)
            {
                var rect = new Rectangle(r.Bounds.X, r.Bounds.Y, r.Bounds.Width, r.Bounds.Height);
                // The first region seeds the Region: its rectangle if draggable, or an empty
                // region if not, so a leading non-draggable entry contributes nothing.
                if (this.DraggableRegion == null)
                {
                    this.DraggableRegion = new Region(r.Draggable ? rect : Rectangle.Empty);
                }
                else
                {
                    // Later entries are applied in order, so a non-draggable rectangle only carves
                    // out area added before it. Example: draggable 0,0,800,30 then non-draggable
                    // 760,0,40,30 leaves the top strip minus its right 40 pixels.
                    if (r.Draggable)
                    {
                        this.DraggableRegion.Union(rect);
                    }
                    else
                    {
                        this.DraggableRegion.Exclude(rect);
                    }
                }

            }

        }

        /// <summary>
        /// Browser that opened this one; ExeJsInParent uses it and returns without action unless it
        /// is a CefBrowser.
        /// </summary>
        public IBrowser ParentBrowser { get; set; }

        private Form window;

        /// <summary>
        /// Host form set once by Init; every window operation in this class (close, minimize,
        /// maximize, move, drag checks) acts on it.
        /// </summary>
        private Form Window
        {
            get { return this.window; }
            set { this.window = value; }
        }
        #endregion
        /// <summary>
        /// Registers the JavaScript bridge on the browser's global object; Init calls it before any
        /// page loads so scripts see loc and external from the first page on.
        /// </summary>
        public void AddFunction()
        {
            // Each function name below becomes a method of window.loc whose Execute event runs the
            // listed handler with the call's arguments.
            var loc = GlobalObject.AddObject("loc");
            loc.AddFunction("CloseBrowser").Execute += Cef_CloseBrowser;
            loc.AddFunction("Min").Execute += Cef_Min;
            loc.AddFunction("Max").Execute += Cef_Max;
            loc.AddFunction("Show").Execute += Cef_Show;
            loc.AddFunction("Normal").Execute += Cef_Normal;
            loc.AddFunction("Active").Execute += Cef_Active;
            loc.AddFunction("To").Execute += Cef_To;
            loc.AddFunction("MoveTo").Execute += Cef_MoveTo;
            loc.AddFunction("OpenCefWindow").Execute += Cef_OpenCefWindow;
            loc.AddFunction("OpenIEWindow").Execute += Cef_OpenIEWindow;
            loc.AddFunction("ShowDev").Execute += Cef_ShowDev;
            loc.AddFunction("Set").Execute += Cef_Set;
            loc.AddFunction("Get").Execute += Cef_Get;
            loc.AddFunction("Reload").Execute += Cef_Reload;
            loc.AddFunction("OpenCefTabWindow").Execute += Cef_OpenCefTabWindow;

            //非标准JS接口
            loc.AddFunction("ExeJSInParent").Execute += CefBrowser_ExeJsInParent;
            loc.AddFunction("ExeJS").Execute += CefBrowser_ExeJs;
            loc.AddFunction("SetZoomLevel").Execute += CefBrowser_SetZoomLevel;
            loc.AddFunction("GetTime").Execute += CefBrowser_GetTime;
            loc.AddFunction("SetToken").Execute += CefBrowser_SetToken;
            loc.AddFunction("GetToken").Execute += CefBrowser_GetToken;
            loc.AddFunction("SetAccessToken").Execute += CefBrowser_SetAccessToken;
            loc.AddFunction("GetAccessToken").Execute += CefBrowser_GetAccessToken;
            loc.AddFunction("SetTdpsToken").Execute += CefBrowser_SetTdpsToken;
            loc.AddFunction("GetTdpsToken").Execute += CefBrowser_GetTdpsToken;
            loc.AddFunction("SetUserToken").Execute += CefBrowser_SetUserToken;
            loc.AddFunction("GetUserToken").Execute += CefBrowser_GetUserToken;
            loc.AddFunction("SetDzsjToken").Execute += CefBrowser_SetDzsjToken;
            loc.AddFunction("GetDzsjToken").Execute += CefBrowser_GetDzsjToken;
            loc.AddFunction("SetDSToken").Execute += CefBrowser_SetDSToken;
            loc.AddFunction("GetDSToken").Execute += CefBrowser_GetDSToken;
            loc.AddFunction("StartAbc4000").Execute += CefBrowser_StartAbc4000;
            loc.AddFunction("StartDs").Execute += CefBrowser_Ds;
            loc.AddFunction("GetCellDesc").Execute += CefBrowser_GetCellDesc;
            loc.AddFunction("StartLssbcx").Execute += CefBrowser_StartLssbcx;
            loc.AddFunction("StartHgwspz").Execute += CefBrowser_StartHgwspz;
            loc.AddFunction("StartZnsb").Execute += CefBrowser_Znsb;
            loc.AddFunction("StartHsqj").Execute += CefBrowser_StartHsqj;

            loc.AddFunction("Sign").Execute += CefBrowser_Sign;
            loc.AddFunction("Log").Execute += CefBrowser_Log;
            loc.AddFunction("StartGdzcjszj").Execute += CefBrowser_Gdzcjszj;

            loc.AddFunction("GetAppID").Execute += CefBrowser_GetAppID;
            loc.AddFunction("GetAppSecret").Execute += CefBrowser_GetAppSecret;
            loc.AddFunction("GetVersion").Execute += CefBrowser_GetVersion;
            loc.AddFunction("OpenCefZnsbWindow").Execute += CefBrowser_OpenCefZnsbWindow;
            loc.AddFunction("OpenCefHSQJWindow").Execute += CefBrowser_OpenCefHSQJWindow;


            loc.AddFunction("Xf").Execute += CefBrowser_Xf;
            loc.AddFunction("Rsa").Execute += CefBrowser_Rsa;
            loc.AddFunction("RsaExt").Execute += CefBrowser_RsaExt;
            loc.AddFunction("Des").Execute += CefBrowser_Des;
            loc.AddFunction("WriteLog").Execute += CefBrowser_WriteLog;
            loc.AddFunction("Logout").Execute += CefBrowser_Logout;
            // The print functions live on a separate external object, so pages call
            // external.ReportPrint, external.PrintView and external.SavePDF.
            var external = GlobalObject.AddObject("external");
            external.AddFunction("ReportPrint").Execute += CefBrowser_ReportPrint;
            external.AddFunction("PrintView").Execute += CefBrowser_PrintView;
            external.AddFunction("SavePDF").Execute += CefBrowser_SavePDf;
        }

        /// <summary>
        /// Logs out through App.Logout, then closes the form that contains this browser unless that
        /// form is named "Frm_Main"; both steps are queued to the UI thread.
        /// </summary>
        private void CefBrowser_Logout(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            UIHelper.SafeBeginInvoke(this, () =>
            {
                App.Logout();
                var f = FindForm();
                if (f.Name != "Frm_Main")
                {
                    f.Close();
                }
            });
        }

        /// <summary>
        /// Encrypts arg 2 as UTF-8 with an RSA key built from the caller's modulus (arg 0) and
        /// exponent (arg 1) and returns the result as Base64; on any failure it logs and sets no
        /// return value.
        /// </summary>
        private void CefBrowser_RsaExt(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var modulus = App.GetCefArg(e, 0);
                var exponent = App.GetCefArg(e, 1);
                var text = App.GetCefArg(e, 2);
                var sign = Convert.ToBase64String(Safe.RsaCsharp(modulus, exponent, Encoding.UTF8.GetBytes(text)));
                e.SetReturnValue(CfrV8Value.CreateString(sign));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Writes the first argument as a plain message to the application log.
        /// </summary>
        private void CefBrowser_WriteLog(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var msg = App.GetCefArg(e, 0);
                Log.Write(msg);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Returns Safe.EncryptDES of the first argument; failures are logged and no value is
        /// returned.
        /// </summary>
        private void CefBrowser_Des(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var msg = App.GetCefArg(e, 0);
                var r = Safe.EncryptDES(msg);
                e.SetReturnValue(CfrV8Value.CreateString(r));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Unlike RsaExt, only the text is taken; Safe.RSAEncrypt supplies the key.
        /// </summary>
        private void CefBrowser_Rsa(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var msg = App.GetCefArg(e, 0);
                var r = Safe.RSAEncrypt(msg);
                e.SetReturnValue(CfrV8Value.CreateString(r));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Builds a URL from a fixed path plus the nsrsbh query from arg 0 through App.BuildUcUrl,
        /// then opens it in the main form on the UI thread.
        /// </summary>
        private void CefBrowser_Xf(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var nsrsbh = App.GetCefArg(e, 0);
                var uc = App.BuildUcUrl("ays/4b3c11e80df94436809332bf5fbb6331?nsrsbh=" + nsrsbh);
                UIHelper.SafeBeginInvoke(this, (u) =>
                {
                    App.Main.OpenCwsUrl(u, "true", "");
                }, uc);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Token setters share one argument layout: arg 0 is the user id, arg 2 the token passed
        /// third to App.SetToken, arg 1 passed fourth, and arg 3 an expiry converted by
        /// Funs.GetTime1970; this one stores type "5" and, unlike its siblings, does not log
        /// failures.
        /// </summary>
        private void CefBrowser_SetDSToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    App.SetToken(App.GetCefArg(e, 0), "5", App.GetCefArg(e, 2), App.GetCefArg(e, 1), (Funs.GetTime1970(App.GetCefArg(e, 3))).ToString());
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Token getters pass the current time, converted the same way as the setters' expiry, as
        /// the fourth argument to App.GetToken; here arg 0 is the user id and arg 1 the third key
        /// for type "5".
        /// </summary>
        private void CefBrowser_GetDSToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var r = App.GetToken(App.GetCefArg(e, 0), "5", App.GetCefArg(e, 1), Funs.GetTime1970(DateTime.Now.ToString()).ToString());
                    e.SetReturnValue(CfrV8Value.CreateString(r));
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Launches the bundled desktop program for taxpayer nsrsbh (arg 1) and user id (arg 0)
        /// after checking the stored type "2" token, read back as tdpsToken.
        /// </summary>
        private void CefBrowser_StartAbc4000(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var nsrsbh = App.GetCefArg(e, 1);
                    var uid = App.GetCefArg(e, 0);
                    var userToken = App.GetToken(uid, "1", "", "");
                    var tdpsToken = App.GetToken(uid, "2", nsrsbh, "");
                    CheckTdpsToken(uid, tdpsToken, nsrsbh, Config.AYSURL + "smart-accept/wssb/common/checkTokenOth.html?p=", (data, ok) =>
                    {
                        // A network or parse failure sets "error" in data, and this launcher still
                        // proceeds in that case; only a non-"00" answer from the server goes to
                        // the page's clearDzsbTokenAndLogin.
                        if (ok || data.ContainsKey("error"))
                        {
                            try
                            {
                                // The callback runs on the UI thread through Control.Invoke, so
                                // the confirmation box is modal; OK kills the first matching
                                // process and stops looking, Cancel abandons the launch without
                                // starting anything.
                                Process[] processes = Process.GetProcessesByName("ABC4000");
                                foreach (Process process in processes)
                                {
                                    DialogResult dr = Msg.WarnCancel("您当前已经打开ABC4000，是否重新打开？");
                                    if (dr == DialogResult.OK)
                                    {
                                        process.Kill();
                                        break;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }


                                // The access token is read from Vars.AccessToken["token"]; if
                                // SetAccessToken has cleared it, this line throws and the launch
                                // is logged and skipped.
                                var cmds = string.Format("/usertoken:{0} /tdpstoken:{1} /nsrsbh:{2} /uid:{3} /accessToken:{4}", userToken, tdpsToken, nsrsbh, uid, Vars.AccessToken["token"].ToString());
                                Process.Start(Application.StartupPath + "/abc4000/abc4000.exe", cmds);
                                // The host form is minimized after the program starts.
                                this.Window.WindowState = FormWindowState.Minimized;
                            }
                            catch (Exception ex)
                            {
                                Log.Write(ex);
                            }
                        }
                        else
                        {
                            // The page's function receives the taxpayer number inside single
                            // quotes.
                            this.ExecuteJavascript("clearDzsbTokenAndLogin('" + data["snsrsbh"].ToString() + "')");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Generic token lookup: arg 0 user id, arg 1 type code, arg 2 third key, with an empty
        /// time argument.
        /// </summary>
        private void CefBrowser_GetToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var v = App.GetToken(App.GetCefArg(e, 0), App.GetCefArg(e, 1), App.GetCefArg(e, 2), "");
                    e.SetReturnValue(v);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Generic token store taking args 0 to 3 in order and an empty expiry; for type "1" it
        /// also refreshes Vars.UID and Vars.UserToken, which CefBrowser_Log and the action log use.
        /// </summary>
        private void CefBrowser_SetToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    App.SetToken(App.GetCefArg(e, 0), App.GetCefArg(e, 1), App.GetCefArg(e, 2), App.GetCefArg(e, 3), "");

                    if (App.GetCefArg(e, 1) == "1")//存储用户token
                    {
                        Vars.UID = App.GetCefArg(e, 0);
                        Vars.UserToken = App.GetCefArg(e, 2);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Clearing the menu model before it is shown suppresses the right-click menu on every
        /// page.
        /// </summary>
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            e.Model.Clear();
        }
        /// <summary>
        /// Stores type "4" with the shared setter layout and also overwrites Vars.UID and
        /// Vars.TdpsToken, the same globals SetTdpsToken updates.
        /// </summary>
        private void CefBrowser_SetDzsjToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    App.SetToken(App.GetCefArg(e, 0), "4", App.GetCefArg(e, 2), App.GetCefArg(e, 1), (Funs.GetTime1970(App.GetCefArg(e, 3))).ToString());
                    Vars.UID = App.GetCefArg(e, 0);
                    Vars.TdpsToken = App.GetCefArg(e, 2);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Reads type "4" for the user id in arg 0 and third key in arg 1.
        /// </summary>
        private void CefBrowser_GetDzsjToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var r = App.GetToken(App.GetCefArg(e, 0), "4", App.GetCefArg(e, 1), Funs.GetTime1970(DateTime.Now.ToString()).ToString());
                    e.SetReturnValue(CfrV8Value.CreateString(r));
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// Stores type "2", the token the launchers validate through CheckTdpsToken, and mirrors it
        /// into Vars.TdpsToken.
        /// </summary>
        private void CefBrowser_SetTdpsToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    App.SetToken(App.GetCefArg(e, 0), "2", App.GetCefArg(e, 2), App.GetCefArg(e, 1), (Funs.GetTime1970(App.GetCefArg(e, 3))).ToString());
                    Vars.UID = App.GetCefArg(e, 0);
                    Vars.TdpsToken = App.GetCefArg(e, 2);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Reads type "2" for the user id in arg 0 and taxpayer key in arg 1.
        /// </summary>
        private void CefBrowser_GetTdpsToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var r = App.GetToken(App.GetCefArg(e, 0), "2", App.GetCefArg(e, 1), Funs.GetTime1970(DateTime.Now.ToString()).ToString());
                    e.SetReturnValue(CfrV8Value.CreateString(r));
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Here arg 1 is the token and arg 2 the expiry; the third and fourth SetToken arguments
        /// are swapped relative to the other setters, with an empty fourth value.
        /// </summary>
        private void CefBrowser_SetUserToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    App.SetToken(App.GetCefArg(e, 0), "1", App.GetCefArg(e, 1), "", (Funs.GetTime1970(App.GetCefArg(e, 2))).ToString());
                    Vars.UID = App.GetCefArg(e, 0);
                    Vars.UserToken = App.GetCefArg(e, 1);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Reads type "1" with an empty third key; the inner catch absorbs every error, so nothing
        /// reaches the outer logging.
        /// </summary>
        private void CefBrowser_GetUserToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                try
                {
                    var b = sender as JSFunction;
                    if (App.IsMyDomains(b.Browser.Url.ToString()))
                    {
                        var r = App.GetToken(App.GetCefArg(e, 0), "1", "", Funs.GetTime1970(DateTime.Now.ToString()).ToString());
                        e.SetReturnValue(CfrV8Value.CreateString(r));
                    }
                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }


        private void Cef_Show(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                this.Window.Show();
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// 去汇算清缴系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CefBrowser_StartHsqj(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Opens the annual settlement form after a token check against the settlement service
            // URL; unlike the desktop launcher, an "error" result only shows a warning.
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var nsrsbh = App.GetCefArg(e, 1);
                    var uid = App.GetCefArg(e, 0);
                    var userToken = App.GetToken(uid, "1", "", "");
                    var tdpsToken = App.GetToken(uid, "2", nsrsbh, "");
                    CheckTdpsToken(uid, tdpsToken, nsrsbh, Config.HSQJURL + "hsqj-accept/wssb/common/checkTokenOth.html?p=", (data, ok) =>
                    {
                        if (ok)
                        {

                            // A form still open from an earlier call is shown again as it is,
                            // keeping the taxpayer and token it was created with even if this call
                            // passed another nsrsbh.
                            if (frm_hsqj == null || (frm_hsqj != null && frm_hsqj.IsDisposed))
                            {
                                frm_hsqj = new HSQJ.Frm_HSQJ(null);
                                frm_hsqj.Nsrsbh = data["snsrsbh"].ToString();
                                frm_hsqj.TdpsToken = data["stoken"].ToString();
                                frm_hsqj.UID = data["uid"].ToString();
                                // The settlement type is copied only when the check response
                                // supplied "sdstype" and CheckTdpsToken put it into data.
                                if (data.ContainsKey("sdstype"))
                                {
                                    frm_hsqj.Sdstype = data["sdstype"].ToString();
                                }
                            }
                            ShowActive(frm_hsqj);
                        }
                        else if (data.ContainsKey("error"))
                        {
                            Msg.Warn("暂时无法进入汇算清缴系统，请稍后再试！");
                        }
                        else
                        {
                            this.ExecuteJavascript("clearDzsbTokenAndLogin('" + data["snsrsbh"].ToString() + "')");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// 去智能申报系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CefBrowser_Znsb(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same flow as StartHsqj, checked against the AYSURL service and without a settlement
            // type.
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var nsrsbh = App.GetCefArg(e, 1);
                    var uid = App.GetCefArg(e, 0);
                    var userToken = App.GetToken(uid, "1", "", "");
                    var tdpsToken = App.GetToken(uid, "2", nsrsbh, "");
                    CheckTdpsToken(uid, tdpsToken, nsrsbh, Config.AYSURL + "smart-accept/wssb/common/checkTokenOth.html?p=", (data, ok) =>
                    {
                        if (ok)
                        {

                            if (frm_znsb == null || frm_znsb.IsDisposed)
                            {
                                frm_znsb = new Frm_Znsb_Loc(null);
                                frm_znsb.Nsrsbh = data["snsrsbh"].ToString();
                                frm_znsb.TdpsToken = data["stoken"].ToString();
                                frm_znsb.UID = data["uid"].ToString();
                            }
                            ShowActive(frm_znsb);
                        }
                        else if (data.ContainsKey("error"))
                        {
                            Msg.Warn("暂时无法进入艾易税系统，请稍后再试！");
                        }
                        else
                        {
                            this.ExecuteJavascript("clearDzsbTokenAndLogin('" + data["snsrsbh"].ToString() + "')");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Show, then restore to Normal so a minimized form comes back, then Activate to bring it
        /// to the front.
        /// </summary>
        public void ShowActive(Form f)
        {
            f.Show();
            f.WindowState = FormWindowState.Normal;
            f.Activate();
        }
        /// <summary>
        /// Creates a new form with the account from arg 0 on every call, separate from the cached
        /// frm_znsb; errors are dropped.
        /// </summary>
        private void CefBrowser_OpenCefZnsbWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string account = App.GetCefArg(e, 0);
                Frm_Znsb_Loc win = new Frm_Znsb_Loc(account);
                win.Show();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Creates a new settlement form with the account from arg 0 on every call, separate from
        /// the cached frm_hsqj.
        /// </summary>
        private void CefBrowser_OpenCefHSQJWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string account = App.GetCefArg(e, 0);
                HSQJ.Frm_HSQJ win = new HSQJ.Frm_HSQJ(account);
                win.Show();
            }
            catch
            {

            }
        }
        /// <summary>
        /// 国地财监制企业自主选择的固定资产加速折旧优惠政策
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CefBrowser_Gdzcjszj(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same token-check and cached-form flow as the other launchers, feeding the
            // depreciation form's TaxpayerId, token and user id.
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var nsrsbh = App.GetCefArg(e, 1);
                    var uid = App.GetCefArg(e, 0);
                    var userToken = App.GetToken(uid, "1", "", "");
                    var tdpsToken = App.GetToken(uid, "2", nsrsbh, "");
                    CheckTdpsToken(uid, tdpsToken, nsrsbh, Config.AYSURL + "smart-accept/wssb/common/checkTokenOth.html?p=", (data, ok) =>
                        {
                            if (ok)
                            {

                                if (frm_gdzcjszj == null || (frm_gdzcjszj != null && frm_gdzcjszj.IsDisposed))
                                {
                                    frm_gdzcjszj=new Gdzcjszj.AcceleratedDepreciationForm();
                                    frm_gdzcjszj.TaxpayerId = data["snsrsbh"].ToString();
                                    frm_gdzcjszj.tdpsToken = data["stoken"].ToString();
                                    frm_gdzcjszj.uid = data["uid"].ToString();
                                }
                                ShowActive(frm_gdzcjszj);
                            }
                            else if (data.ContainsKey("error"))
                            {
                                Msg.Warn("暂时无法进入固定资产加速折旧系统，请稍后再试！");
                            }
                            else
                            {
                                this.ExecuteJavascript("clearDzsbTokenAndLogin('" + data["snsrsbh"].ToString() + "')");
                            }
                        });
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Arg 0 is the report id list and arg 1 a stylesheet URL, handed to ReportPrint.
        /// </summary>
        private void CefBrowser_ReportPrint(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string ids = App.GetCefArg(e, 0);
                string cssURL = App.GetCefArg(e, 1);
                ReportPrint(ids, cssURL);
            }
            catch
            {

            }
        }

        private void CefBrowser_PrintView(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string ids = App.GetCefArg(e, 0);
                string cssURL = App.GetCefArg(e, 1);
                PrintView(ids, cssURL);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Prints one element: the part of id before the first ':' names the element, and it is
        /// looked up inside the first frame whose name starts with the prefix tested below.
        /// Example: "r1:cover" selects element "r1" while the full id still goes to the printer.
        /// </summary>
        public void PrintView(string id, string cssURL)
        {
            List<string> frames = remoteBrowser.GetFrameNames();
            string frameName = "";
            foreach (string x in frames)
            {
                if (x != null && x.StartsWith("layui-layer-iframe"))
                {
                    frameName = x;
                    break;
                }

            }
            // When no frame name matches, frameName stays empty; only a non-null frame leads to
            // the DOM visit.
            CfrFrame frame = remoteBrowser.GetFrame(frameName);
            string divId = id.Split(':')[0];
            if (frame != null)
            {
                VisitDom(frame, (document, browser) =>
                {
                    string content = "";
                    CfrDomNode div = document.GetElementById(divId);

                    if (div != null)
                    {
                        content = div.AsMarkup;

                        // The markup is read inside the DOM visitor, then printing is queued to
                        // the UI thread; DoEvents pumps pending messages before the print helper
                        // runs.
                        UIHelper.SafeBeginInvoke(this, () =>
                        {
                            var print = new tdpsclient.print.ABCPrint(ABCHelperFacade.FileSavePath);
                            Application.DoEvents();
                            print.PrintView(id, cssURL, content);
                        });

                    }

                });
            }
        }
        /// <summary>
        /// Turns "a:x|b:y" style input into a map keyed by element id, with empty values as
        /// placeholders. Example: "a:1|b:2||a:3" yields keys a and b; duplicates collapse and empty
        /// segments are dropped, while a segment made only of colons has no first part and throws.
        /// </summary>
        private Dictionary<string, string> GetReports(string ids)
        {
            var rs = new Dictionary<string, string>();
            var reports = ids.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var id in reports)
            {
                var divId = id.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[0];
                rs[divId] = "";
            }
            return rs;
        }
        /// <summary>
        /// Prints several elements from the same iframe: each found element's markup replaces its
        /// placeholder, and elements not found stay as empty strings.
        /// </summary>
        public void ReportPrint(string id, string cssURL)
        {
            List<string> frames = remoteBrowser.GetFrameNames();
            string frameName = "";
            foreach (string x in frames)
            {
                if (x != null && x.StartsWith("layui-layer-iframe"))
                {
                    frameName = x;
                    break;
                }

            }
            var reports = GetReports(id);
            // Keys are copied to a list so the visitor can assign into reports without enumerating
            // the dictionary it modifies.
            List<string> divIds = new List<string>();
            foreach (var r in reports.Keys)
            {
                divIds.Add(r);
            }
            CfrFrame frame = remoteBrowser.GetFrame(frameName);
            if (frame != null)
            {
                VisitDom(frame, (document, browser) =>
                {
                    foreach (var divId in divIds)
                    {
                        CfrDomNode div = document.GetElementById(divId);
                        if (div != null)
                        {
                            var reg = new System.Text.RegularExpressions.Regex(@"<div[^>]*>", System.Text.RegularExpressions.RegexOptions.Multiline);
                            var markup = div.AsMarkup;
                            // Only the first opening div tag, the element's own tag with its id
                            // and attributes, is replaced by a bare "<div>". Example: '<div
                            // id="r1" class="x"><p>..' becomes '<div><p>..'.
                            reports[divId] = "<div>" + reg.Replace(markup, "", 1);
                        }
                    }
                    // All elements are collected before one print call, which receives the whole
                    // map.
                    UIHelper.SafeBeginInvoke(this, () =>
                    {
                        var print = new tdpsclient.print.ABCPrint(ABCHelperFacade.FileSavePath);
                        Application.DoEvents();
                        print.ReportPrint(id, cssURL, reports);
                    });
                });
            }
        }

        /// <summary>
        /// Same extraction as ReportPrint, with arg 2 as the taxpayer number passed to the PDF
        /// writer along with the save path and stylesheet URL; errors raised synchronously are
        /// dropped.
        /// </summary>
        private void CefBrowser_SavePDf(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string ids = App.GetCefArg(e, 0);
                string cssURL = App.GetCefArg(e, 1);
                string nsrsbh = App.GetCefArg(e, 2);

                var reports = GetReports(ids);
                List<string> frames = remoteBrowser.GetFrameNames();
                string frameName = "";
                foreach (string x in frames)
                {
                    if (x != null && x.StartsWith("layui-layer-iframe"))
                    {
                        frameName = x;
                        break;
                    }

                }
                List<string> divIds = new List<string>();
                foreach (var r in reports.Keys)
                {
                    divIds.Add(r);
                }
                CfrFrame frame = remoteBrowser.GetFrame(frameName);
                if (frame != null)
                {
                    VisitDom(frame, (document, browser) =>
                    {
                        foreach (var divId in divIds)
                        {
                            CfrDomNode div = document.GetElementById(divId);
                            if (div != null)
                            {
                                var reg = new System.Text.RegularExpressions.Regex(@"<div[^>]*>", System.Text.RegularExpressions.RegexOptions.Multiline);
                                var markup = div.AsMarkup;
                                reports[divId] = "<div>" + reg.Replace(markup, "", 1);
                            }
                        }
                        UIHelper.SafeBeginInvoke(this, () =>
                        {
                            var pdf = new tdpsclient.print.HtmlToPDF();
                            Application.DoEvents();
                            pdf.FxsmFileSave(ABCHelperFacade.FileSavePath, cssURL, reports, nsrsbh);
                        });
                    });
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns App.GetVerTitle to the page.
        /// </summary>
        private void CefBrowser_GetVersion(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                e.SetReturnValue(App.GetVerTitle());
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns Config.SOAUSER without the domain check that GetAppSecret applies.
        /// </summary>
        private void CefBrowser_GetAppID(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                e.SetReturnValue(CfrV8Value.CreateString(Config.SOAUSER));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns Config.SOAPWD only to pages App.IsMyDomains accepts.
        /// </summary>
        private void CefBrowser_GetAppSecret(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    e.SetReturnValue(CfrV8Value.CreateString(Config.SOAPWD));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the whole Vars.AccessToken object as a JSON string, including the "timeout"
        /// field added by SetAccessToken.
        /// </summary>
        private void CefBrowser_GetAccessToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var value = JavaScriptConvert.SerializeObject(Vars.AccessToken);
                    e.SetReturnValue(CfrV8Value.CreateString(value));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the page's access token JSON in Vars.AccessToken with a local "timeout" set 300
        /// seconds before it expires; an empty argument clears it.
        /// </summary>
        private void CefBrowser_SetAccessToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (!App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    return;
                }
                var value = App.GetCefArg(e, 0);
                if (value == "")
                {
                    Vars.AccessToken = null;
                    return;
                }
                var data = JSON.Parse<JavaScriptObject>(value);
                // Example: expires_in 7200 received at 10:00:00 gives a timeout of 11:55:00,
                // written as "yyyy-MM-dd HH:mm:ss".
                var timeout = DateTime.Now.AddSeconds(int.Parse(data["expires_in"].ToString()) - 300);
                data["timeout"] = timeout.ToString("yyyy-MM-dd HH:mm:ss");
                Vars.AccessToken = data;
            }
            catch
            {
                // A missing or non-integer expires_in, or invalid JSON, also clears the token
                // rather than keeping the old one.
                Vars.AccessToken = null;
            }
        }
        /// <summary>
        /// Validates a stored token with the service behind checkTokenUrl and reports through
        /// callBack on the UI thread with a map holding uid, snsrsbh and stoken and a flag that is
        /// true only for code "00".
        /// </summary>
        public void CheckTdpsToken(string uid, string tdpsToken, string nsrsbh, string checkTokenUrl, Action<JavaScriptObject, bool> callBack)
        {
            try
            {
                var tokenInfo = new JavaScriptObject();
                tokenInfo["uid"] = uid;
                tokenInfo["snsrsbh"] = nsrsbh;
                tokenInfo["stoken"] = tdpsToken;
                // The key "uid;nsrsbh;token" is RSA-encrypted and URL-encoded so it can be
                // appended after the URL's "p=" parameter.
                string key = uid + ";" + nsrsbh + ";" + tdpsToken;
                var encryptedKey = Safe.RSAEncrypt(key);
                var checkUrl = checkTokenUrl + HttpUtility.UrlEncode(encryptedKey);
                // The HTTP request runs on a thread-pool thread through delegate BeginInvoke so
                // the UI is not blocked.
                var exe = new Action(() =>
                {
                    try
                    {
                        var http = App.CreateHttp();
                        var data = http.GetJSON(checkUrl);
                        // A returned "sdstype" is copied into tokenInfo for callers such as
                        // StartHsqj.
                        if (data != null && data.ContainsKey("sdstype"))
                        {
                            tokenInfo["sdstype"] = data["sdstype"];
                        }

                        if (data["code"].ToString() == "00")
                        {
                            // Control.Invoke runs the callback synchronously on this control's
                            // thread, so callbacks can show forms and message boxes directly.
                            Invoke(callBack, tokenInfo, true);
                        }
                        else
                        {
                            Invoke(callBack, tokenInfo, false);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure, including a null response reaching the "code" lookup, marks
                        // tokenInfo with "error" so callers can tell a failed check from a
                        // rejected token.
                        tokenInfo["error"] = "on";
                        Invoke(callBack, tokenInfo, false);
                        Log.Write(e);
                    }

                });
                exe.BeginInvoke(null, null);
            }
            catch (Exception e)
            {
                // Failures before the request starts are only logged; the callback is then never
                // called.
                Log.Write(e);
            }
        }
        /// <summary>
        /// Opens the historical return query form after a token check, using the same cached-form
        /// flow as the other launchers.
        /// </summary>
        private void CefBrowser_StartLssbcx(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var nsrsbh = App.GetCefArg(e, 1);
                    var uid = App.GetCefArg(e, 0);
                    var userToken = App.GetToken(uid, "1", "", "");
                    var tdpsToken = App.GetToken(uid, "2", nsrsbh, "");
                    CheckTdpsToken(uid, tdpsToken, nsrsbh, Config.AYSURL + "smart-accept/wssb/common/checkTokenOth.html?p=", (data, ok) =>
                    {
                        if (ok)
                        {

                            if (frm_lsbbcx == null || (frm_lsbbcx != null && frm_lsbbcx.IsDisposed))
                            {
                                frm_lsbbcx = new Lsbbcx.Frm_Lsbbcx();
                                frm_lsbbcx.sbh = data["snsrsbh"].ToString();
                                frm_lsbbcx.tdpsToken = data["stoken"].ToString();
                                frm_lsbbcx.uid = data["uid"].ToString();
                            }
                            ShowActive(frm_lsbbcx);
                        }
                        else if (data.ContainsKey("error"))
                        {
                            Msg.Warn("暂时无法进入历史申报表查询系统，请稍后再试！");
                        }
                        else
                        {
                            this.ExecuteJavascript("clearDzsbTokenAndLogin('" + data["snsrsbh"].ToString() + "')");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// 海关完税凭证系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CefBrowser_StartHgwspz(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Opens the customs payment form after a token check, reusing a cached instance while
            // it is undisposed.
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var nsrsbh = App.GetCefArg(e, 1);
                    var uid = App.GetCefArg(e, 0);
                    var userToken = App.GetToken(uid, "1", "", "");
                    var tdpsToken = App.GetToken(uid, "2", nsrsbh, "");
                    CheckTdpsToken(uid, tdpsToken, nsrsbh, Config.AYSURL + "smart-accept/wssb/common/checkTokenOth.html?p=", (data, ok) =>
                    {
                        if (ok)
                        {

                            if (frm_hgwspz == null || (frm_hgwspz != null && frm_hgwspz.IsDisposed))
                            {
                                frm_hgwspz = new Hgwspz.Frm_Hgwspz();
                                frm_hgwspz.sbh = data["snsrsbh"].ToString();
                                frm_hgwspz.tdpsToken = data["stoken"].ToString();
                                frm_hgwspz.uid = data["uid"].ToString();

                            }
                            ShowActive(frm_hgwspz);
                        }
                        else if (data.ContainsKey("error"))
                        {
                            Msg.Warn("暂时无法进入海关完税凭证采集系统，请稍后再试！");
                        }
                        else
                        {
                            this.ExecuteJavascript("clearDzsbTokenAndLogin('" + data["snsrsbh"].ToString() + "')");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        

        /// <summary>
        /// Looks up a description in the "CellDesc" resource under the key "_" plus the two
        /// arguments. Example: sbzl "A" and field "B1" look up "_AB1"; a null or empty result
        /// returns "".
        /// </summary>
        private void CefBrowser_GetCellDesc(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string sbzl = App.GetCefArg(e, 0);
                string field = App.GetCefArg(e, 1);
                string desc = ResManager.GetResourceFile("CellDesc").GetString("_" + sbzl + field);
                e.SetReturnValue(CfrV8Value.CreateString(string.IsNullOrEmpty(desc) ? "" : desc));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Parses the page's JSON event, returns on an empty or null object, then sets ip,
        /// location, sessionId and userId from Vars, replacing any values the page sent under those
        /// keys, before writing through the user-token action log.
        /// </summary>
        private void CefBrowser_Log(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var json = App.GetCefArg(e, 0);
                var data = JSON.Parse<JavaScriptObject>(json);
                if (data == null || data.Count == 0)
                {
                    return;
                }
                data["ip"] = Vars.IP;
                data["location"] = Vars.Region;
                data["sessionId"] = Vars.SessionId;
                data["userId"] = Vars.UID;
                ActionLog.GetInstance(Domain.Vars.UserToken).Write(data);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// URL-encodes role id, tax type, sub-user id and signature into a form body and opens
        /// Config.DSURL in an IE window with that body, queued to the UI thread.
        /// </summary>
        private void CefBrowser_Ds(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string roleid = App.GetCefArg(e, 0);
                string taxtype = App.GetCefArg(e, 1);
                string subuserid = App.GetCefArg(e, 2);
                string sign = App.GetCefArg(e, 3);
                var postData = string.Format("roleid={0}&taxtype={1}&subuserid={2}&sign={3}",
                    HttpUtility.UrlEncode(roleid),
                    HttpUtility.UrlEncode(taxtype),
                    HttpUtility.UrlEncode(subuserid),
                    HttpUtility.UrlEncode(sign)
                    );
                UIHelper.SafeBeginInvoke(this, (string p) =>
                {
                    App.OpenInIeBrowser(Config.DSURL, this, p);
                }, postData);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Returns App.Time as "yyyy-MM-dd HH:mm:ss"; this handler has no try block.
        /// </summary>
        private void CefBrowser_GetTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            e.SetReturnValue(App.Time.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Signs arg 0 through Safe.Sign for accepted domains only.
        /// </summary>
        private void CefBrowser_Sign(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var msg = App.GetCefArg(e, 0);
                    var value = Sign(msg);
                    e.SetReturnValue(CfrV8Value.CreateString(value));
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// Parses arg 0 as a double with the current culture; an unparsable value is logged and the
        /// zoom is left unchanged.
        /// </summary>
        private void CefBrowser_SetZoomLevel(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                BrowserHost.ZoomLevel = double.Parse(App.GetCefArg(e, 0));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Evaluates arg 0 in this browser and passes the result's string value to the page
        /// function named in arg 1, inside double quotes. Example: back "onDone" and result abc run
        /// onDone("abc"); no callback runs when the result is null.
        /// </summary>
        private void CefBrowser_ExeJs(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var b = sender as JSFunction;

            if (App.IsMyDomains(b.Browser.Url.ToString()))
            {
                var back = App.GetCefArg(e, 1);
                this.EvaluateJavascript(e.Arguments[0].StringValue,
                    (s, ex) =>
                    {
                        if (s != null)
                        {
                            var v = s.StringValue;
                            ExecuteJavascript(back + "(\"" + HttpUtility.JavaScriptStringEncode(v) + "\")");
                        }
                    });
            }
        }
        /// <summary>
        /// Evaluates arg 0 in the parent browser and sends the result to the function named in arg
        /// 1 in this browser, not the parent, in single quotes; the callback name is read only when
        /// exactly two arguments are passed.
        /// </summary>
        private void CefBrowser_ExeJsInParent(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var b = sender as JSFunction;
                if (App.IsMyDomains(b.Browser.Url.ToString()))
                {
                    var pb = ParentBrowser as CefBrowser;
                    if (pb == null)
                    {
                        return;
                    }
                    var js = App.GetCefArg(e, 0);
                    var back = "";
                    if (e.Arguments.Length == 2)
                    {
                        back = App.GetCefArg(e, 1);
                    }
                    pb.EvaluateJavascript(js,
                   (s, ex) =>
                   {
                       if (s != null)
                       {
                           if (!string.IsNullOrEmpty(back))
                           {
                               var v = s.StringValue;
                               // JavaScriptStringEncode escapes quotes and backslashes, so the
                               // value stays one string literal inside the quoted call.
                               ExecuteJavascript(back + "('" + HttpUtility.JavaScriptStringEncode(v) + "')");
                           }
                       }
                   });
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// The URL is read on the callback before the tab is opened on the UI thread.
        /// </summary>
        private void Cef_OpenCefTabWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var url = App.GetCefArg(e, 0);
            UIHelper.SafeBeginInvoke(this, u =>
            {
                OpenCefTabWindow(u, 1, 1);
            }, url);
        }
        public void Cef_Reload(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.Reload();
        }

        /// <summary>
        /// Opens DevTools in its own 800 by 600 top-level window with no parent.
        /// </summary>
        public void Cef_ShowDev(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            CfxWindowInfo f = new CfxWindowInfo();
            f.Style = WindowStyle.WS_OVERLAPPEDWINDOW | WindowStyle.WS_CLIPCHILDREN | WindowStyle.WS_CLIPSIBLINGS | WindowStyle.WS_VISIBLE;
            f.ParentWindow = IntPtr.Zero;
            f.Height = 600;
            f.Width = 800;

            f.WindowName = "Dev Tools";
            this.BrowserHost.ShowDevTools(f, new CfxClient(), new CfxBrowserSettings(), null);
        }

        /// <summary>
        /// Closes the host form on the UI thread, for accepted domains only.
        /// </summary>
        public void Cef_CloseBrowser(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var b = sender as JSFunction;
            if (App.IsMyDomains(b.Browser.Url.ToString()))
            {
                UIHelper.SafeBeginInvoke(this, () =>
                {
                    this.CloseBrowser();
                });
            }
        }
        public void Cef_Min(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.Min();
        }

        public void Cef_Max(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.Max();
        }

        public void Cef_Normal(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.Normal();
        }
        public void Cef_Active(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.Active();
        }

        public void Cef_To(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.To(ALLETRO.App.GetCefArg(e, 0));
        }

        /// <summary>
        /// Both coordinates are parsed as integers and become the host form's Location.
        /// </summary>
        public void Cef_MoveTo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.MoveTo(int.Parse(ALLETRO.App.GetCefArg(e, 0)), int.Parse(App.GetCefArg(e, 1)));
        }

        public void Cef_OpenCefWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            // 参数只在回调期间有效，先取出再交给界面线程
            var args = Enumerable.Range(0, 11).Select(i => App.GetCefArg(e, i)).ToArray();
            UIHelper.SafeBeginInvoke(this, () =>
            {
                this.OpenCefWindow(args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9], args[10]);
            });

        }

        public void Cef_OpenIEWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // 参数只在回调期间有效，先取出再交给界面线程
            var args = Enumerable.Range(0, 11).Select(i => App.GetCefArg(e, i)).ToArray();
            UIHelper.SafeBeginInvoke(this, () =>
            {
                this.OpenIEWindow(args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9], args[10]);
            });

        }

        /// <summary>
        /// Reads a value stored for the current main frame's host, passing the current time
        /// converted by Funs.GetTime1970.
        /// </summary>
        public void Cef_Get(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var b = sender as JSFunction;
            if (App.IsMyDomains(b.Browser.Url.ToString()))
            {
                var value = this.Get(App.GetCefArg(e, 0), Funs.GetTime1970(DateTime.Now.ToString()).ToString());
                e.SetReturnValue(CfrV8Value.CreateString(value));
            }
        }
        /// <summary>
        /// Stores arg 1 under name arg 0 for the current host, with arg 2 converted into the
        /// expiry.
        /// </summary>
        public void Cef_Set(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var b = sender as JSFunction;
            if (App.IsMyDomains(b.Browser.Url.ToString()))
            {
                this.Set(App.GetCefArg(e, 0), App.GetCefArg(e, 1), (Funs.GetTime1970(App.GetCefArg(e, 2))).ToString());
            }


        }
        public void CloseBrowser()
        {

            this.Window.Close();

        }
        public void Min()
        {
            this.Window.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Toggles: a maximized form returns to Normal; otherwise MaximumSize is capped to the
        /// primary screen's working area before maximizing, so the form stops at that area rather
        /// than the full screen.
        /// </summary>
        public void Max()
        {

            if (this.Window.WindowState == FormWindowState.Maximized)
            {
                this.Window.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.Window.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                this.Window.WindowState = FormWindowState.Maximized;
            }

        }
        public void Normal()
        {
            this.Window.WindowState = FormWindowState.Normal;
        }
        public void Active()
        {
            this.Window.Activate();
        }
        public void To(string url)
        {
            this.LoadUrl(url);
        }
        public void MoveTo(int x, int y)
        {
            this.Window.Location = new Point(x, y);
        }
        /// <summary>
        /// 调cef原生方法打开窗口
        /// </summary>
        /// <param name="url"></param>
        public virtual void OpenCefWindow(string url, string width, string height, string isShowHeader, string isModel, string isFull,
            string isShowMinBut, string isShowMaxBut, string showCloseBtn, string isActive, string isFiexd)
        {
            // Values are lowercased into the settings map; note the keys "isShowCloseBtn" for
            // showCloseBtn and "isFiexd" as spelled, which Frm_CefBrowser reads.
            var setings = new Dictionary<string, string>();
            setings["width"] = width.ToLower();
            setings["height"] = height.ToLower();
            setings["isShowHeader"] = isShowHeader.ToLower();
            setings["isModel"] = isModel.ToLower();
            setings["isFull"] = isFull.ToLower();
            setings["isShowMinBut"] = isShowMinBut.ToLower();
            setings["isShowMaxBut"] = isShowMaxBut.ToLower();
            setings["isShowCloseBtn"] = showCloseBtn.ToLower();
            setings["isActive"] = isActive.ToLower();
            setings["isFiexd"] = isFiexd.ToLower();
            Frm_CefBrowser f = new Frm_CefBrowser(url, setings, this);
            // The modal test uses the raw argument, so only exactly "true" calls ShowDialog, which
            // blocks until that window closes; any isActive other than exactly "false" then calls
            // Activate.
            if (isModel == "true")
            {
                f.ShowDialog();
            }
            else
            {
                f.Show();
            }
            if (isActive != "false")
            {
                f.Activate();
            }
        }
        public virtual void OpenIEWindow(string url, string width, string height, string isShowHeader, string isModel, string isFull,
            string isShowMinBut, string isShowMaxBut, string showCloseBtn, string isActive, string isFiexd)
        {
            // Only the URL is used; the window options are ignored and no post data is sent.
            App.OpenInIeBrowser(url, this, "");
        }
        public void Set(string name, string value, string exp_time = "")
        {

            var domain = new Uri(Browser.MainFrame.Url).DnsSafeHost;
            ALLETRO.App.Set(domain, name, value, exp_time);
        }
        public string Get(string name, string exp_time = "")
        {
            var domain = new Uri(Browser.MainFrame.Url).DnsSafeHost;
            return ALLETRO.App.Get(domain, name, exp_time);
        }
        public void Reload()
        {
            Browser.Reload();
        }
        /// <summary>
        /// The width and height arguments are not used.
        /// </summary>
        public void OpenCefTabWindow(string url, int w = 1, int h = 1)
        {
            App.OpenInBrowser(url, this);
        }
        public string ExeJsInParent(string js, string callBack)
        {

            return "";
        }
        /// <summary>
        /// Queues the script without waiting for it and always returns an empty string.
        /// </summary>
        public string ExeJs(string js)
        {
            ExecuteJavascript(js);
            return "";
        }
        public string Sign(string msg)
        {
            return Safe.Sign(msg);
        }
        #region 原始代码
        /// <summary>
        /// Init runs first so the host form, its handle and the JavaScript bridge are in place
        /// before the designer container is created.
        /// </summary>
        public CefBrowser(Form f)
        {
            Init(f);
            InitializeComponent();
        }
        /// <summary>
        /// Wires every browser handler this class relies on; called once from Init.
        /// </summary>
        void AddEvent()
        {
            this.KeyboardHandler.OnKeyEvent += new OnKeyEventEventHandler(KeyboardHandler_OnKeyEvent);
            //下载文件
            this.DownloadHandler.OnBeforeDownload += new Chromium.Event.CfxOnBeforeDownloadEventHandler(DownloadHandler_OnBeforeDownload);
            this.DownloadHandler.OnDownloadUpdated += new Chromium.Event.CfxOnDownloadUpdatedEventHandler(DownloadHandler_OnDownloadUpdated);
            this.DragHandler.OnDragEnter += new Chromium.Event.CfxOnDragEnterEventHandler(DragHandler_OnDragEnter);
            this.ContextMenuHandler.OnBeforeContextMenu += new Chromium.Event.CfxOnBeforeContextMenuEventHandler(ContextMenuHandler_OnBeforeContextMenu);
            this.LoadHandler.OnLoadStart += new Chromium.Event.CfxOnLoadStartEventHandler(LoadHandler_OnLoadStart);
            this.LoadHandler.OnLoadError += new Chromium.Event.CfxOnLoadErrorEventHandler(LoadHandler_OnLoadError);
            this.LoadHandler.OnLoadEnd += new Chromium.Event.CfxOnLoadEndEventHandler(LoadHandler_OnLoadEnd);
            this.DragHandler.OnDraggableRegionsChanged += DragHandler_OnDraggableRegionsChanged;
            this.LifeSpanHandler.OnAfterCreated += LifeSpanHandler_OnAfterCreated;
            this.JsDialogHandler.OnJsDialog += JsDialogHandler_OnJsDialog;
        }
        /// <summary>
        /// After each load the parent and this control redo their layout on the UI thread; a
        /// missing Parent throws and is logged.
        /// </summary>
        void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            UIHelper.SafeBeginInvoke(this, (t =>
            {
                try
                {
                    t.Parent.PerformLayout();
                    t.PerformLayout();
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            }), this);
        }

        /// <summary>
        /// Shows alerts and confirms as native message boxes and reports them as handled; prompts
        /// return false so the browser's default handling applies, and other dialog types are left
        /// untouched.
        /// </summary>
        private void JsDialogHandler_OnJsDialog(object sender, CfxOnJsDialogEventArgs e)
        {
            if (e.DialogType == CfxJsDialogType.Alert)
            {
                System.Windows.Forms.MessageBox.Show(e.MessageText, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.SetReturnValue(true);
            }
            else if (e.DialogType == CfxJsDialogType.Confirm)
            {
                // The confirm result goes back to the page through the callback: OK continues with
                // true, Cancel with false.
                if (System.Windows.Forms.MessageBox.Show(e.MessageText, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    e.Callback.Continue(true, "");
                    e.SetReturnValue(true);
                }
                else
                {
                    e.Callback.Continue(false, "");
                    e.SetReturnValue(true);
                }
            }
            else if (e.DialogType == CfxJsDialogType.Prompt)
            {
                e.SetReturnValue(false);
            }
        }

        /// <summary>
        /// Gives keyboard focus to each browser as soon as it is created.
        /// </summary>
        private void LifeSpanHandler_OnAfterCreated(object sender, CfxOnAfterCreatedEventArgs e)
        {
            e.Browser.Host.SetFocus(true);
        }

        /// <summary>
        /// Only main-frame failures other than Aborted replace the page; the error resource is
        /// loaded under the failed URL so that URL stays the page address.
        /// </summary>
        void LoadHandler_OnLoadError(object sender, CfxOnLoadErrorEventArgs e)
        {
            if (e.Frame.IsMain && e.ErrorCode != CfxErrorCode.Aborted)
            {
                e.Frame.LoadString(ALLETRO.Properties.Resources.error, e.FailedUrl);
            }
        }
        /// <summary>
        /// Returning true cancels every drag that enters the browser, so dropping files or links
        /// onto pages does nothing.
        /// </summary>
        void DragHandler_OnDragEnter(object sender, CfxOnDragEnterEventArgs e)
        {
            e.SetReturnValue(true);
        }
        /// <summary>
        /// When a download completes in a popup browser that has a document, that popup is closed.
        /// </summary>
        void DownloadHandler_OnDownloadUpdated(object sender, CfxOnDownloadUpdatedEventArgs e)
        {
            if (e.DownloadItem.IsComplete)
            {
                if (e.Browser.IsPopup && e.Browser.HasDocument)
                {
                    e.Browser.Host.CloseBrowser(true);
                }
            }
        }

        /// <summary>
        /// Every download proceeds with the save dialog shown, passing the item's URL as the first
        /// argument to Continue.
        /// </summary>
        void DownloadHandler_OnBeforeDownload(object sender, CfxOnBeforeDownloadEventArgs e)
        {
            e.Callback.Continue(e.DownloadItem.Url, true);
        }

        /// <summary>
        /// Same setup as the other constructor, but the base browser starts at the given URL.
        /// </summary>
        public CefBrowser(Form f, string url) : base(url)
        {

            Init(f);
            InitializeComponent();


        }
        /// <summary>
        /// Window is set before the handlers are wired, because they all read it; reading f.Handle
        /// creates the form's handle if needed so messages can be posted to it.
        /// </summary>
        void Init(Form f)
        {
            this.Window = f;
            this.WindowHandle = f.Handle;

            //浏览器提供的通讯接口
            AddFunction();
            AddEvent();
        }
        /// <summary>
        /// Progress of the DevTools key sequence: 1 after key code 123 arrives with Ctrl, Shift and
        /// Alt all held, back to 0 after DevTools opens or on any event without exactly those
        /// modifiers.
        /// </summary>
        int devToolsKeyStep = 0;
        void KeyboardHandler_OnKeyEvent(object sender, Chromium.Event.CfxOnKeyEventEventArgs e)
        {
            if (e.Event.Modifiers == (uint)(CfxEventFlags.ShiftDown | CfxEventFlags.ControlDown | CfxEventFlags.AltDown))
            {
                if (e.Event.WindowsKeyCode == 123)
                {
                    devToolsKeyStep = 1;
                }
                // Key code 68 opens DevTools only while armed, in the same 800 by 600 unparented
                // window as ShowDev.
                if (devToolsKeyStep == 1 && e.Event.WindowsKeyCode == 68)
                {
                    CfxWindowInfo f = new CfxWindowInfo();
                    f.Style = WindowStyle.WS_OVERLAPPEDWINDOW | WindowStyle.WS_CLIPCHILDREN | WindowStyle.WS_CLIPSIBLINGS | WindowStyle.WS_VISIBLE;
                    f.ParentWindow = IntPtr.Zero;
                    f.Height = 600;
                    f.Width = 800;

                    f.WindowName = "Dev Tools";
                    this.BrowserHost.ShowDevTools(f, new CfxClient(), new CfxBrowserSettings(), null);
                    devToolsKeyStep = 0;

                }
            }
            else
            {
                devToolsKeyStep = 0;
            }
        }

        #endregion
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing, then lets the browser base class release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        #endregion
    }
}
