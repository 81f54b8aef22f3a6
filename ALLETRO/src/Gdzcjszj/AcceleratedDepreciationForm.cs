/*
 * Hosts an embedded Chromium browser under a header of navigation buttons, each of which loads a
 * page of the web application for the current TaxpayerId. The constructor opens the login page and
 * exposes .NET handlers to the page's script as loc.JM, external.Login, external.DownLoad and
 * external.TokenTimeout. When the page calls Login, Submit runs script that calls loc.JM back.
 * That handler encrypts TaxpayerId, tdpsToken and uid through GetPars, and the script writes the
 * result into the login form. DownLoad asks for a target file, and DownloadFile copies the
 * browser's cookies for the URL into an HttpWebRequest, so the file is fetched with the browser's
 * cookies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using ALLETRO.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using Newtonsoft.Json;
using ABC.Tools;
using DevComponents.DotNetBar.Metro.ColorTables;
using ALLETRO.Domain;

namespace ALLETRO.Gdzcjszj
{
    public partial class AcceleratedDepreciationForm : DevComponents.DotNetBar.Metro.MetroAppForm
    {
        /// <summary>
        /// Built at the end of the constructor and read by ReSetImage and the navigation handlers,
        /// which swap button images between "Image" and "HoverImage" entries.
        /// </summary>
        ComponentResourceManager resources;
        /// <summary>
        /// Created only on the first time the form becomes visible when Vars.IsXP is set, and stays
        /// null otherwise.
        /// </summary>
        ABC.Tools.Frm_Glass skin;
        private CefBrowser cef;
        /// <summary>
        /// TaxpayerId, tdpsToken and uid are not assigned in this class. They are read when GetPars
        /// builds the login payload and when the navigation buttons build their page URLs.
        /// </summary>
        public string TaxpayerId;//登录界面的税号
        public string tdpsToken = "";
        public string uid = "";
        /// <summary>
        /// Set to true when the page script calls external.TokenTimeout.
        /// </summary>
        public bool TokenTimeOut = false;
        /// <summary>
        /// Name-to-value map filled by CookieVisitor_Visit during DownloadFile and cleared at the
        /// start of each download.
        /// </summary>
        Dictionary<string, string> cookies = new Dictionary<string, string>();
        object obj = new object();

        public AcceleratedDepreciationForm()
        {

            InitializeComponent();
            // The browser is created before the JS functions are registered and is placed in
            // Pan_Body, so it fills the area between header and footer.
            cef = new CefBrowser(this, Config.GDZCJSZJURL + "gdzc/zxbb/common/login/login1.action?t=gdzc");
            cef.Dock = DockStyle.Fill;
            cef.Show();
            Pan_Body.Controls.Add(cef);
            // Handlers are attached to the "loc" and "external" global objects under the names the
            // page script calls, for example loc.JM(ser) in Submit.
            Chromium.WebBrowser.JSObject loc = cef.GlobalObject["loc"] as Chromium.WebBrowser.JSObject;
            loc.AddFunction("JM").Execute += AcceleratedDepreciationForm_JM;
            Chromium.WebBrowser.JSObject external = cef.GlobalObject["external"] as Chromium.WebBrowser.JSObject;
            external.AddFunction("Login").Execute += AcceleratedDepreciationForm_Login;
            external.AddFunction("DownLoad").Execute += AcceleratedDepreciationForm_Execute;
            external.AddFunction("TokenTimeout").Execute += AcceleratedDepreciationForm_TokenTimeout;
            // Restores the saved colour. With no saved value, SetSkin returns at once and the
            // designer colours stay.
            string colorstr = App.Get("", "skin");
            SetSkin(colorstr);
            resources = new ComponentResourceManager(typeof(AcceleratedDepreciationForm));


        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            // The glass form is created at most once, guarded by skin == null, and is shown with
            // this form as its owner. The base handler runs on both branches.
            if ((Visible) && (ALLETRO.Domain.Vars.IsXP))
            {
                if ((!this.DesignMode) && (skin == null))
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

        void AcceleratedDepreciationForm_TokenTimeout(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            // Called from page script, so this handler runs on the browser's callback path rather
            // than from a WinForms event.
            TokenTimeOut = true;

        }
        private void AcceleratedDepreciationForm_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {

                string url = App.GetCefArg(e, 0);
                // The URL is read from the first JS argument and DownLoad is queued through
                // UIHelper.SafeBeginInvoke instead of being called directly. Any exception here is
                // dropped, so the page gets no error back.
                UIHelper.SafeBeginInvoke(this, new InvokeCall<string>((u) =>
                {
                    DownLoad(u);
                }), url);

            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// 文件下载处理
        /// </summary>
        /// <param name="url">下载地址</param>
        public string DownLoad(string url)
        {
            try
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "excel文件(*.xls)|*.xls";
                DialogResult dr = save.ShowDialog(this);
                string fileName = string.Empty;
                // Cancelling the dialog skips both the download and the message. The success
                // message follows any OK, even when the chosen name is blank. A failure thrown by
                // DownloadFile lands in the catch and is logged before the error message.
                if (dr == DialogResult.OK)
                {
                    fileName = save.FileName; save.Dispose();

                    if (fileName != null && fileName.Trim().Length > 0)
                    {
                        DownloadFile(url, fileName);
                    }

                    Msg.Info("下载成功！");
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                Msg.Error("下载失败！");
            }
            return "";
        }

        public void DownloadFile(string URL, string filename)
        {
            try
            {
                // Cleared first so that cookies from an earlier download never leak into this
                // request.
                cookies.Clear();
                var visited = new System.Threading.ManualResetEvent(false);
                CfxCookieVisitor cv = new CfxCookieVisitor();
                cv.Visit += new CfxCookieVisitorVisitEventHandler(CookieVisitor_Visit);
                cv.Visit += (sender, args) =>
                {
                    // Count is the index of the current cookie, so with Total = 3 the event is set
                    // at Count 2, which is the last cookie. The two Visit handlers both run for
                    // each cookie.
                    if (args.Count == args.Total - 1)
                    {
                        visited.Set();
                    }
                };
                CfxCookieManager.GetGlobalManager(null).VisitUrlCookies(URL, true, cv);

                // Pumps pending UI messages once before the UI thread blocks on the wait below.
                Application.DoEvents();
                // cookie在浏览器线程上异步取出，等最后一个；没有cookie时不会回调，最多等1秒。
                visited.WaitOne(1000);

                
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
                req.CookieContainer = new CookieContainer();
                foreach (KeyValuePair<string, string> cookie in cookies)//循环整个Cookie集合
                {
                    // Each collected cookie is bound to the request URL's Uri. Names seen twice
                    // were already reduced to one value by CookieVisitor_Visit.
                    req.CookieContainer.Add(new Uri(URL), new Cookie(cookie.Key, cookie.Value));//调用该类将Cookie都传过去
                }
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                using (Stream ns = response.GetResponseStream())
                using (Stream s = new FileStream(filename, FileMode.Create))
                {
                    // Copies the response in 1024-byte chunks until Read returns 0.
                    // FileMode.Create overwrites an existing file of the same name.
                    byte[] bt = new byte[1024];
                    int i = ns.Read(bt, 0, bt.Length);
                    while (i > 0)
                    {
                        s.Write(bt, 0, i);
                        i = ns.Read(bt, 0, bt.Length);
                    }
                    s.Flush();
                    ns.Flush();
                    s.Close();
                    ns.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                // Rethrown after logging, so DownLoad's catch reports the failure to the user.
                throw;
            }
        }

        /// <summary>
        /// 获取到浏览器中的Cookie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CookieVisitor_Visit(object sender, CfxCookieVisitorVisitEventArgs e)
        {
            // 同名cookie按路径从长到短给出，只留第一个
            if (!cookies.ContainsKey(e.Cookie.Name))
            {
                cookies.Add(e.Cookie.Name, e.Cookie.Value);
            }
            // Returning true asks the cookie manager to continue with the next cookie, so the
            // Total - 1 check in DownloadFile can be reached.
            e.SetReturnValue(true);
        }






        private void SetSkin(string colorstr)
        {
            if (string.IsNullOrEmpty(colorstr))
                return;
            // Expects at least six hex digits after leading or trailing '#' are trimmed. Shorter
            // input makes Substring throw. For example "#14B9D5" gives R=20, G=185, B=213.
            colorstr = colorstr.Trim(new char[] { '#' });
            byte colorr = Safe.FromHex(colorstr.Substring(0, 2))[0];
            byte colorg = Safe.FromHex(colorstr.Substring(2, 2))[0];
            byte colorb = Safe.FromHex(colorstr.Substring(4, 2))[0];
            Color c = Color.FromArgb(colorr, colorg, colorb);
            this.BackColor = c;
            
            this.Pan_Header.Style.BackColor1.Color = c;
            this.Pan_Footer.Style.BackColor1.Color = c;
            this.styleManager1.MetroColorParameters = new MetroColorGeneratorParameters(c, c);
            this.styleManager1.ManagerColorTint = c;
            // Stores the trimmed string, so the next start reads it back through App.Get and
            // applies the same colour.
            App.Set("", "skin", colorstr);
            this.Refresh();
        }

        private void AcceleratedDepreciationForm_Login(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Submit();
        }

        protected override void WndProc(ref System.Windows.Forms.Message Msg)
        {
            // WM_MOVE is the static field set to 3 in the designer part. On each move the browser
            // host is told that a move has started, once it exists.
            if (Msg.Msg == WM_MOVE)
            {
                if (cef.BrowserHost != null)
                {
                    cef.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            base.WndProc(ref Msg);
        }

        private void AcceleratedDepreciationForm_JM(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // On success the JS caller receives "info|key", which Submit splits on '|'. If an
                // exception is thrown, it is logged and no return value is set.
                string token = App.GetCefArg(e, 0);
                var pars = GetPars(this.TaxpayerId, token, this.tdpsToken, this.uid);
                e.SetReturnValue(CfrV8Value.CreateString(string.Join("|", pars)));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        public string RandString(int len)
        {
            string ret = "";
            // Each character is 48 + (random uint % 74), so it falls in '0'..'y'. For example, a
            // draw of 100 gives 100 % 74 = 26, so the character is 74, which is 'J'.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buf = new byte[4];
                for (int i = 0; i < len; i++)
                {
                    rng.GetBytes(buf);
                    ret += (char)(48 + BitConverter.ToUInt32(buf, 0) % 74);
                }
            }
            return ret;
        }
        public void Submit()
        {
            // If #msg holds text, it is shown and TokenTimeout and loc.CloseBrowser are called.
            // The script then reads #sernum, calls loc.JM, puts the two '|' parts into #i and #k,
            // and clicks #submit.
            cef.ExecuteJavascript(@"
                    
                    if($('#msg').val() != ''){
                        alert($('#msg').val());
                        external.TokenTimeout();
                        loc.CloseBrowser();
                    }

                    var ser = $('#sernum').val();
                    var info = loc.JM(ser);
                    var ps = info.split('|');
                    var i = ps[0];
                    var k  = ps[1];
                    $('#i').val(i);
                    $('#k').val(k);
                    $('#submit').click();                   
                ");

        }

        public string[] GetPars(string nsrsbh, string token, string TdpsToken, string Uid)
        {
            // A fresh 8-character key is made for each call. It DES-encrypts
            // "nsrsbh----TdpsToken----Uid", and the page token concatenated with that key is
            // RSA-encrypted. The order of the returned array is fixed because Submit reads index 0
            // as i and index 1 as k.
            string skey = this.RandString(8);
            string text = "{0}----{1}----{2}";
            text = string.Format(text, nsrsbh, TdpsToken, Uid);
            string encryptedInfo = Safe.EncryptDES(text, skey);
            string encryptedKey = Safe.RSAEncrypt(token + skey);
            return new string[]
			{
				encryptedInfo, 
				encryptedKey
			};
        }

        private void Btn_Grzx_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the help page without changing the button images. Errors are dropped.
                App.OpenInBrowser("http://help.example/help/knowledge/list.html?categoryCode=888888z5214x", cef);
                App.CsptLog("固定资产加速折旧系统", "点击帮助", "E-gdzc");
            }
            catch (Exception ex)
            {
            }
        }

        private DateTime PreClickTime = DateTime.Now;
        private void Pan_Header_MouseDown(object sender, MouseEventArgs e)
        {
            DateTime nowTime = DateTime.Now;

            // 防止鼠标快速移动        
            if (( nowTime - PreClickTime).TotalMilliseconds >= 300) 
            {
                Win32.MoveWindow(this);
            }
            PreClickTime = nowTime;
        }

        private void Pan_Header_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Puts every navigation button back to its normal image before a click handler marks the
        /// chosen one with its HoverImage.
        /// </summary>
        public void ReSetImage()
        {
            this.Btn_Qyxxwh.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Qyxxwh.Image")));
            this.Btn_Jcsj.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Jcsj.Image")));
            this.Btn_Jszjtz.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Jszjtz.Image")));
            this.Btn_Yjdbb.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Yjdbb.Image")));
            this.Btn_Ndbb.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Ndbb.Image")));
            this.Btn_Grzx.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Grzx.Image")));
        }
        private void Btn_Qyxxwh_Click(object sender, EventArgs e)
        {
            ReSetImage();
            this.Btn_Qyxxwh.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Qyxxwh.HoverImage")));
            // After each image swap, RecalcLayout is called so the item panel redraws with the new
            // image, and then the page for the current TaxpayerId is loaded.
            this.Item_Nav.RecalcLayout();
            this.cef.LoadUrl(Config.GDZCJSZJURL + "gdzc/zxbb/gdzcsjcj/gdzcqyxx/baseQyjcxx.action?nsrsbh=" + this.TaxpayerId);
            App.CsptLog("固定资产加速折旧系统", "点击企业信息维护", "E-gdzc");
        }
        private void Btn_Jcsj_Click(object sender, EventArgs e)
        {
            ReSetImage();
            this.Btn_Jcsj.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Jcsj.HoverImage")));
            this.Item_Nav.RecalcLayout();
            this.cef.LoadUrl(Config.GDZCJSZJURL + "gdzc/zxbb/gdzcsjcj/gdzcjcxx/basedata.action?nsrsbh=" + this.TaxpayerId);
            App.CsptLog("固定资产加速折旧系统", "点击基础信息", "E-gdzc");
        }

        /// <summary>
        /// The URL built here passes the taxpayer ID as gdzcCxModel.nsrsbh, unlike the other pages,
        /// which use nsrsbh.
        /// </summary>
        private void Btn_Jszjtz_Click(object sender, EventArgs e)
        {
            ReSetImage();
            this.Btn_Jszjtz.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Jszjtz.HoverImage")));
            this.Item_Nav.RecalcLayout();
            this.cef.LoadUrl(Config.GDZCJSZJURL + "gdzc/zxbb/gdzcsjcj/gdzctzxx/indextzxx.action?gdzcCxModel.nsrsbh=" + this.TaxpayerId);
            App.CsptLog("固定资产加速折旧系统", "点击加速折旧台账", "E-gdzc");
        }

        private void Btn_Yjdbb_Click(object sender, EventArgs e)
        {
            ReSetImage();
            this.Btn_Yjdbb.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Yjdbb.HoverImage")));
            this.Item_Nav.RecalcLayout();
            this.cef.LoadUrl(Config.GDZCJSZJURL + "gdzc/zxbb/gdzcsjcj/yjqkb/loadview.action?nsrsbh=" + this.TaxpayerId);
            App.CsptLog("固定资产加速折旧系统", "点击月季度报表", "E-gdzc");
        }

        private void Btn_Ndbb_Click(object sender, EventArgs e)
        {
            ReSetImage();
            this.Btn_Ndbb.Image = ((System.Drawing.Image)(this.resources.GetObject("Btn_Ndbb.HoverImage")));
            this.Item_Nav.RecalcLayout();
            this.cef.LoadUrl(Config.GDZCJSZJURL + "gdzc/zxbb/gdzcsjcj/yjqkb/viewnb.action?nsrsbh=" + this.TaxpayerId);
            App.CsptLog("固定资产加速折旧系统", "点击年报报表", "E-gdzc");
        }

    }
}
