/*
 * Hosts a web page in an embedded Chromium browser and connects it to the desktop window. The
 * constructor loads the login page, adds the JS functions `loc.JM`, `external.Login`,
 * `external.DownLoad` and `external.TokenTimeout`, and restores the saved skin colour. On login,
 * Submit runs a script that calls `loc.JM`, which encrypts `sbh`, `tdpsToken` and `uid` through
 * GetPars and fills the page's form. Header buttons call page functions by name. Downloads copy
 * the browser's cookies into a plain HTTP request, so the file is fetched in the same session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using ABC.Tools;
using Chromium;
using Chromium.Remote;
using Chromium.WebBrowser;
using Chromium.Remote.Event;
using Chromium.Event;
using ALLETRO.Domain;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.IO;
using ALLETRO.Controls;
namespace ALLETRO.Hgwspz
{
    public partial class Frm_Hgwspz : DevComponents.DotNetBar.Metro.MetroAppForm
    {
        ABC.Tools.Frm_Glass skin;
        private Controls.CefBrowser cef;
        /// <summary>
        /// The Win32 WM_MOVE message number, checked in WndProc.
        /// </summary>
        private static int WM_MOVE = 3;
        /// <summary>
        /// Set by the caller before login; GetPars encrypts these three values with `tdpsToken` and
        /// `uid`.
        /// </summary>
        public string sbh;
        public string tdpsToken;
        public string uid;
        /// <summary>
        /// Set to true only by the page, through `external.TokenTimeout`, when the login script
        /// finds a message in `#msg`.
        /// </summary>
        public bool TokenTimeOut = false;
        public Frm_Hgwspz()
        {
            InitializeComponent();
            cef = new Controls.CefBrowser(this, Config.HGPZCJURL + @"gdzc/zxbb/common/login/login1.action");
            cef.Dock = DockStyle.Fill;
            cef.Show();

            this.Pan_Body.Controls.Add(cef);

            // These handlers are the only way the page's scripts reach this form, so a renamed
            // function here must be renamed in the page too.
            Chromium.WebBrowser.JSObject loc = cef.GlobalObject["loc"] as Chromium.WebBrowser.JSObject;
            loc.AddFunction("JM").Execute += Frm_Hgwspz_JM;

            JSObject external = cef.GlobalObject["external"] as Chromium.WebBrowser.JSObject;
            external.AddFunction("Login").Execute += Frm_Hgwspz_Login;
            external.AddFunction("DownLoad").Execute += Frm_Hgwspz_Execute;
            external.AddFunction("TokenTimeout").Execute += Frm_Hgwspz_TokenTimeout;

            // The saved colour is a hex string stored by SetSkin; an empty value leaves the
            // designer colours in place.
            string colorstr = App.Get("", "skin", "");
            SetSkin(colorstr);


        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible && Vars.IsXP)
            {
                // The skin null check means only one `Frm_Glass` is created per form, however
                // often visibility changes.
                if (!DesignMode && skin == null)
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
        private void Frm_Hgwspz_TokenTimeout(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            TokenTimeOut = true;
        }
        private void Frm_Hgwspz_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string url;
            try
            {
                // Argument 0 is the download URL; when the page passes none, the fixed template
                // path under `Config.AYSURL` is used.
                url = App.GetCefArg(e, 0);
                if (String.IsNullOrEmpty(url))
                {
                    url = Config.AYSURL + "/gdzc/hgwspzdkqd.xls";
                }

                // The save dialog runs through UIHelper.SafeBeginInvoke, not directly inside the
                // script callback.
                UIHelper.SafeBeginInvoke(this, new InvokeCall<string>((u) =>
                {
                    DownLoad(u);
                }), url);
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// 下载表格
        /// </summary>
        /// <returns></returns>
        public string DownLoad(string url)
        {
            // Returns an empty string in every case. Errors from DownloadFile, which logs and
            // rethrows, land in this catch and show the failure message.
            try
            {
                SaveFileDialog dFile = new SaveFileDialog();
                dFile.Filter = "excel文件(*.xls)|*.xls";//设置文件类型 
                DialogResult dr1 = dFile.ShowDialog(this);
                System.String sNameFilePath = string.Empty;
                // Nothing is downloaded when the user cancels the dialog.
                if (dr1 == DialogResult.OK)
                {
                    sNameFilePath = dFile.FileName; //输出文件路径 
                    dFile.Dispose();

                    if (sNameFilePath != null && sNameFilePath.Trim().Length > 0)
                    {
                        DownloadFile(url, sNameFilePath);
                    }


                    Msg.Info("下载成功！");
                }



            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
                Msg.Error("下载失败！");
            }
            return "";
        }

        Dictionary<string, string> cookies = new Dictionary<string, string>();
        public void DownloadFile(String URL, String filename)
        {
            try
            {
                // `cookies` is shared with CookieVisitor_Visit and is emptied first, so no cookies
                // are carried over from an earlier download.
                cookies.Clear();
                var visited = new System.Threading.ManualResetEvent(false);
                CfxCookieVisitor visitor = new CfxCookieVisitor();
                visitor.Visit += CookieVisitor_Visit;
                visitor.Visit += (sender, args) =>
                {
                    if (args.Count == args.Total - 1)
                    {
                        visited.Set();
                    }
                };
                // The second argument (`true`) includes HttpOnly cookies, which a session cookie
                // often is.
                CfxCookieManager.GetGlobalManager(null).VisitUrlCookies(URL, true, visitor);
                Application.DoEvents();
                // cookie在浏览器线程上异步取出，等最后一个；没有cookie时不会回调，最多等1秒。
                visited.WaitOne(1000);
                // The request carries the browser's cookies so the server treats it as part of the
                // logged-in page session.
                System.Net.HttpWebRequest Myrq = (HttpWebRequest)System.Net.HttpWebRequest.Create(URL);
                Myrq.CookieContainer = new CookieContainer();
                System.Net.HttpWebResponse myrp;
                foreach (var item in cookies)
                {
                    Myrq.CookieContainer.Add(new Uri(URL), new Cookie(item.Key, item.Value));
                }
                // FileMode.Create overwrites an existing file. The body is copied in 1024-byte
                // chunks until Read returns 0.
                using (myrp = (HttpWebResponse)Myrq.GetResponse())
                using (System.IO.Stream st = myrp.GetResponseStream())
                using (System.IO.Stream so = new System.IO.FileStream(filename,
                System.IO.FileMode.Create))
                {
                    byte[] by = new byte[1024];
                    int osize = st.Read(by, 0, by.Length);
                    while (osize > 0)
                    {
                        so.Write(by, 0, osize);
                        osize = st.Read(by, 0, by.Length);
                    }
                    so.Flush();
                    st.Flush();
                    so.Close();
                    st.Close();
                }
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
                throw;
            }


        }

        object obj = new object();


        private void CookieVisitor_Visit(object sender, CfxCookieVisitorVisitEventArgs e)
        {
            // 同名cookie按路径从长到短给出，只留第一个
            if (!cookies.ContainsKey(e.Cookie.Name))
            {
                cookies.Add(e.Cookie.Name, e.Cookie.Value);
            }
            // Returning true keeps the visitor going to the next cookie.
            e.SetReturnValue(true);
        }
        private void SetSkin(string colorstr)
        {
            if (String.IsNullOrEmpty(colorstr))
                return;

            // After the '#' is stripped, the string must hold at least six hex digits. Pairs 1–3
            // become red, green and blue. For example, "#14B9D5" gives 0x14=20, 0xB9=185,
            // 0xD5=213, the designer's default colour.
            colorstr = colorstr.Trim(new char[] { '#' });

            byte r = ABC.Tools.Safe.FromHex(colorstr.Substring(0, 2))[0];
            byte g = ABC.Tools.Safe.FromHex(colorstr.Substring(2, 2))[0];
            byte b = ABC.Tools.Safe.FromHex(colorstr.Substring(4, 2))[0];
            Color color = Color.FromArgb(r, g, b);

            this.BackColor = color;
            Pan_Header.Style.BackColor1.Color = color;

            Pan_Footer.Style.BackColor1.Color = color;

            this.styleManager1.MetroColorParameters = new MetroColorGeneratorParameters(color, color);
            this.styleManager1.ManagerColorTint = color;
            // The stripped string is saved, so the next start passes it back through this same
            // parsing.
            App.Set("", "skin", colorstr, "");
            this.Refresh();
        }

        /// <summary>
        /// Called by the page's login script through `external.Login`. Submit then finishes the
        /// login inside the page.
        /// </summary>
        private void Frm_Hgwspz_Login(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Submit();
        }

        protected override void WndProc(ref Message Msg)
        {
            if (Msg.Msg == WM_MOVE)
            {
                // BrowserHost can be null before the browser is created, so the notification is
                // skipped then.
                if (cef.BrowserHost != null)
                {
                    cef.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            base.WndProc(ref Msg);
        }
        private void Frm_Hgwspz_JM(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Argument 0 is the page's `#sernum` value, passed by the Submit script. The two
                // GetPars results are joined with '|' because the script splits on that character.
                string token = App.GetCefArg(e, 0);
                string[] rpars = GetPars(this.sbh, token, tdpsToken, uid);
                e.SetReturnValue(CfrV8Value.CreateString(string.Join("|", rpars)));
            }
            catch (Exception ex)
            {
                ABC.Tools.Log.Write(ex);
            }
        }

        /// <summary>
        /// 生成不指定编码的随机串
        /// </summary>
        /// <param name="len">随机串长度</param>
        public string RandString(int len)
        {
            string code = "";
            // A zero or negative length gives an empty array and an empty string.
            byte[] bytes = new byte[len > 0 ? len : 0];
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            for (int i = 0; i < len; i++)
            {
                // Each byte maps to character codes 48 to 121, that is '0' to 'y'. For example,
                // byte 200 gives 200 % 74 = 52, and 48 + 52 = 100, which is 'd'.
                code += (char)(48 + bytes[i] % 74);
            }
            return code;
        }
        public void Submit()
        {
            // If the page shows a message in `#msg`, the script flags a token timeout and closes
            // the browser. Otherwise it gets the two encrypted values from `loc.JM`, writes them
            // into `#i` and `#k`, and clicks submit.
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

        public string[] GetPars(string nsrsbh, String token, string TdpsToken, string Uid)
        {

            // A new 8-character DES key is made on each call. It is sent along with the token
            // inside the RSA-encrypted value, so the receiver can decrypt the first value.
            string skey = RandString(8);
            string tempstr = "{0}----{1}----{2}";

            // The three values are joined with "----", for example "A----B----C", before DES
            // encryption.
            tempstr = String.Format(tempstr, nsrsbh, TdpsToken, Uid);
            string encryptedInfo = Safe.EncryptDES(tempstr, skey);


            return new string[] { encryptedInfo, Safe.RSAEncrypt(token + skey) };
        }

        /// <summary>
        /// Each header button calls a page function by its JS name and writes a usage log entry.
        /// The page must define `addnew`, `loadplbs`, `hqjhjg` and `inputExcel`.
        /// </summary>
        private void Btn_Wdkf_Click(object sender, EventArgs e)
        {
            cef.ExecuteJavascript(@"addnew()");
            App.CsptLog("海关完税凭证采集", "点击新增记录", "E-hg");
        }

        private void Btn_Csbb_Click(object sender, EventArgs e)
        {
            cef.ExecuteJavascript(@"loadplbs()");
            App.CsptLog("海关完税凭证采集", "点击批量报送", "E-hg");
        }

        private void Btn_Fxzl_Click(object sender, EventArgs e)
        {
            cef.ExecuteJavascript(@"hqjhjg()");
            App.CsptLog("海关完税凭证采集", "点击获取稽查结果", "E-hg");
        }

        private void Btn_Wshy_Click(object sender, EventArgs e)
        {
            cef.ExecuteJavascript(@"inputExcel()");
            App.CsptLog("海关完税凭证采集", "点击数据导入", "E-hg");
        }

        /// <summary>
        /// OpenInBrowser gets the fixed help page URL and the embedded browser.
        /// </summary>
        private void Btn_Grzx_Click(object sender, EventArgs e)
        {
            try
            {
                App.OpenInBrowser("http://help.example/help/knowledge/list.html?categoryCode=888888z5214x", cef);
                App.CsptLog("海关完税凭证采集", "点击在线帮助", "E-hg");
            }
            catch (Exception)
            {

            }
        }

        private DateTime PreClickTime;
        /// <summary>
        /// A press less than 300 ms after the previous one does not start a window drag, so the
        /// second click of a double-click reaches Pan_Header_DoubleClick. For example, presses at 0
        /// ms and 250 ms start a drag only on the first.
        /// </summary>
        private void Pan_Header_MouseDown(object sender, MouseEventArgs e)
        {
            DateTime Now = DateTime.Now;
            if ((Now - PreClickTime).TotalMilliseconds >= 300)
            {
                ABC.Tools.Win32.MoveWindow(this);
            }
            PreClickTime = Now;
        }

        /// <summary>
        /// Toggles between maximized and normal. Console.WriteLine writes "1" or "2" to show which
        /// branch ran.
        /// </summary>
        private void Pan_Header_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                Console.WriteLine("1");
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                Console.WriteLine("2");
                this.WindowState = FormWindowState.Maximized;
            }


        }
    }
}
