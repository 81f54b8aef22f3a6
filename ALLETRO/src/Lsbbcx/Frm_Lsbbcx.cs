/*
 * Hosts a report-query window that shows either an embedded Chromium page or a local report
 * control inside Pan_Body, switching between them with two header buttons. The constructor exposes
 * three callbacks to the page's script: loc.JM, external.Login and external.TokenTimeout. When the
 * page calls Login, Submit injects a script that reads #sernum and passes it to loc.JM. JM builds
 * two encrypted values from sbh, tdpsToken and uid through GetPars, so the caller must set those
 * fields before the page calls JM. The script then writes the two values into #i and #k and clicks
 * #submit.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ALLETRO.Controls;
using Newtonsoft.Json.Linq;
using ABC.Tools;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;

namespace ALLETRO.Lsbbcx
{
    public partial class Frm_Lsbbcx : MetroAppForm
    {

        ABC4000ReportTools.ABC4000ReportToolsControl report;

        ABC.Tools.Frm_Glass skin;
        private static int WM_MOVE = 3;
        ALLETRO.Controls.CefBrowser cef;
        /// <summary>
        /// sbh is also copied to report.NSRSBH each time the local report view is shown.
        /// </summary>
        public string sbh;
        public string tdpsToken;
        public string uid;
        /// <summary>
        /// Set by the page through external.TokenTimeout when #msg holds text; nothing in this form
        /// clears it.
        /// </summary>
        public bool TokenTimeOut = false;
        private object obj = new object();
        public Frm_Lsbbcx()
        {
            InitializeComponent();
            cef = new CefBrowser(this, Config.ZXSBCSURL +  "web-bbcx/wssb/bbcx/common/logintoken.html");
            cef.Dock = DockStyle.Fill;
            cef.Show();
            Pan_Body.Controls.Add(cef);


            report =new ABC4000ReportTools.ABC4000ReportToolsControl();
            report.dirPath = Domain.ABCHelperFacade.FileSavePath;
            report.Dock = DockStyle.Fill;
            report.Hide();
            Pan_Body.Controls.Add(report);



            // JM is registered on the page's "loc" object, while Login and TokenTimeout go on its
            // "external" object; the injected script in Submit calls them by exactly these names.
            var loc = cef.GlobalObject["loc"] as JSObject;
            loc.AddFunction("JM").Execute += Frm_Lsbbcx_JM;
            var external = cef.GlobalObject["external"] as JSObject;
            external.AddFunction("Login").Execute += Frm_Lsbbcx_Login;
            external.AddFunction("TokenTimeout").Execute += Frm_Lsbbcx_TokenTimeout;






            // The saved colour is applied at startup; an empty value keeps the designer colours.
            string colorstr = App.Get("", "skin", "");
            SetSkin(colorstr);
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
            {
                // The glass overlay is created only on XP, and only once because skin is checked
                // for null; it is shown as owned by this form.
                if (ALLETRO.Domain.Vars.IsXP)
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
                return;
            }


            base.OnVisibleChanged(e);

        }
        void Frm_Lsbbcx_TokenTimeout(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            TokenTimeOut = true;
        }




        /// <summary>
        /// Expects at least six hex digits after leading and trailing '#' are trimmed, otherwise
        /// Substring throws. For "#14B9D5" the pairs are "14", "B9" and "D5", and the first byte
        /// from Safe.FromHex for each becomes R, G and B. The trimmed text is then saved so the
        /// next form opens with the same colour.
        /// </summary>
        private void SetSkin(string colorstr)
        {
            if (string.IsNullOrEmpty(colorstr))
            {
                return;
            }
            else
            {   
                colorstr = colorstr.Trim('#');
                var r = Safe.FromHex(colorstr.Substring(0, 2))[0];
                var g = Safe.FromHex(colorstr.Substring(2, 2))[0];
                var b = Safe.FromHex(colorstr.Substring(4, 2))[0];
                var c = System.Drawing.Color.FromArgb(r, g, b);
                this.BackColor =c;
                Pan_Header.Style.BackColor1.Color = c;
                Pan_Footer.Style.BackColor1.Color = c;

                this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(c, c);
                this.styleManager1.ManagerColorTint = c;
                App.Set("", "skin", colorstr, "");
                this.Refresh();
            }
        }

        void Frm_Lsbbcx_Login(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Submit();
        }

        protected override void WndProc(ref Message Msg)
        {
            // WM_MOVE is 3. BrowserHost is checked because the browser may not exist yet when
            // early move messages arrive.
            if (Msg.Msg == WM_MOVE)
            {
                if (cef.BrowserHost != null)
                {
                    cef.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            base.WndProc(ref Msg);
        }

        void Frm_Lsbbcx_JM(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string token = App.GetCefArg(e, 0);

                // The page receives "res|yToken" as a single string, which the injected script
                // splits on '|'. Exceptions are logged and no return value is set.
                var pars = GetPars(this.sbh, token, this.tdpsToken, this.uid);
                e.SetReturnValue(CfrV8Value.CreateString(string.Join("|", pars)));

            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }



        /// <summary> 
        /// 产生随机字符串 
        /// </summary> 
        /// <param name="len">产生的位数</param> 
        public string RandString(int len)
        {
            string result = "";
            using (var session = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[1];
                for (int i = 0; i < len; i++)
                {
                    session.GetBytes(buffer);
                    // Each character is 48 plus the byte modulo 74, so it falls between '0' and
                    // 'y'; a byte of 200 gives 48 + 52 = 100, which is 'd'.
                    result += (char)(48 + buffer[0] % 74);
                }
            }
            return result;
        }




        public void Submit() {
            string script = @"        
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
                ";
            cef.ExecuteJavascript(script.Replace("#nsrsbh", this.sbh));
        }
        public string[] GetPars(string nsrsbh, string token, string TdpsToken, string Uid)
        {

            // The same eight random characters are passed to Safe.EncryptDES with the data and
            // appended to the token before RSA encryption.
            string iv_Value = this.RandString(8);
            string ydata = @"{0}----{1}----{2}";
            // For example, sbh "A", TdpsToken "B" and Uid "C" give "A----B----C".
            ydata = string.Format(ydata, nsrsbh, TdpsToken, Uid);


            string res = Safe.EncryptDES(ydata, iv_Value);
            string yToken = Safe.RSAEncrypt(token + iv_Value);
            return new string[] { res, yToken };
        }
        
        DateTime PreClickTime;
      

        private void Pan_Header_MouseDown(object sender, MouseEventArgs e)
        {

            DateTime Clicktime;
            Clicktime = DateTime.Now;
            // PreClickTime starts at DateTime.MinValue, so the first press always starts a move. A
            // press within 300 ms of the previous one, such as the second press of a double click,
            // skips MoveWindow.
            if ((Clicktime - PreClickTime).TotalMilliseconds >= 300) { Win32.MoveWindow(this); }
            PreClickTime = Clicktime;



       
        }

        private void Pan_Header_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }




        }


        private void ReSetImage()
        {
     
            // Both buttons go back to their unselected images before the clicked one is
            // highlighted.
            buttonItem2.Image =global::ALLETRO.Properties.Resources.在线报表查询;
            buttonItem1.Image  =global::ALLETRO.Properties.Resources.本地报表查询1;
          
        }
        private void buttonItem2_Click(object sender, EventArgs e)
        {
            ReSetImage();

            buttonItem2.Image = global::ALLETRO.Properties.Resources.在线报表查询1;
            Item_Nav.RecalcLayout();

            // Both views stay in Pan_Body and are only shown or hidden, so the browser page is not
            // reloaded when the user switches views.
            cef.Show();
            report.Hide();

        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {
            ReSetImage();

            buttonItem1.Image = global::ALLETRO.Properties.Resources.本地报表查询11;
            Item_Nav.RecalcLayout();

            cef.Hide();
            report.NSRSBH = sbh;
            report.Show();
         


        }

        private void Pan_Header_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        private void Btn_Grzx_Click(object sender, EventArgs e)
        {
            try
            {
               
                // Any failure while opening help or logging is swallowed, so the click simply has
                // no effect.
                App.OpenInBrowser("https://help.example/help/knowledge/detail.html?id=f5762a09b0e34dd181151a1346e08907", this.cef);
                App.CsptLog("历史报表查询", "点击帮助", "E-gdzc");
            }
            catch (Exception)
            {
            

            }
        }
    }
}
