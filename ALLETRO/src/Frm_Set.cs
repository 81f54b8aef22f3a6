/*
 * Edits three settings: safe mode, starting with Windows (a value under the current user's Run
 * registry key), and a proxy server with its port. Frm_Set_Load fills the controls from App.Get
 * and the registry. The OK button runs UpdateSet, which checks the proxy fields with Val, then
 * applies each setting, stores it through App.Set and closes the dialog. The test button runs Val
 * and then TestProxy on a background thread, which sends its result back to the window through
 * UIHelper. The controls are the only state these methods share: Load writes them, and UpdateSet,
 * Val and TestProxy read them.
 */
namespace ALLETRO
{
    using ALLETRO.Controls;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using IEProxyManagment;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Net;
    using System.Windows.Forms;

    /// <summary>
    /// Settings dialog. Load fills the controls from stored settings and the registry; OK applies
    /// and stores them, and Cancel discards the edits.
    /// </summary>
    public class Frm_Set : Frm_MetroBase
    {
        /// <summary>
        /// InitializeComponent wires buttonX1 to apply and close, buttonX2 to close only, and
        /// buttonX3 to the proxy test.
        /// </summary>
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private ButtonX buttonX3;
        private CheckBoxX chk_SetProxy;
        private CircularProgress circularProgress1;
        private IContainer components = null;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX4;
        private SwitchButton Switch_Auto;
        private SwitchButton Switch_Safe;
        private TextBoxX Txt_Port;
        private TextBoxX Txt_Server;

        public Frm_Set()
        {
            this.InitializeComponent();
            // The spinner is left running but hidden, so showing it during a proxy test is enough
            // to animate it.
            this.circularProgress1.IsRunning = true;
            this.circularProgress1.Hide();
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (!this.UpdateSet())
            {
                return;
            }
            // The dialog stays open when validation fails, so the user can correct the proxy
            // fields.
            base.Close();
        }

        /// <summary>
        /// Closes without calling UpdateSet, so the stored values, the Run key and the system proxy
        /// stay as they were.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Val runs here even when the proxy checkbox is off, and it shows its own error message
        /// for the first field that fails.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            if (this.Val())
            {
                this.circularProgress1.Show();
                // The test runs on a thread-pool thread, so the dialog stays responsive while a
                // request waits up to its timeout.
                new Action(this.TestProxy).BeginInvoke(null, null);
            }
        }

        /// <summary>
        /// Ignores sender and e, which lets Frm_Set_Load call it with nulls.
        /// </summary>
        private void chk_SetProxy_CheckValueChanged(object sender, EventArgs e)
        {
            this.Txt_Port.Enabled = this.chk_SetProxy.Checked;
            this.Txt_Server.Enabled = this.chk_SetProxy.Checked;
            if (this.chk_SetProxy.Checked)
            {
                this.Txt_Server.Focus();
            }
        }

        private void circularProgress1_ValueChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each section has its own try/catch, so a failure in one section leaves only those
        /// controls at their designer defaults while the other sections still load.
        /// </summary>
        private void Frm_Set_Load(object sender, EventArgs e)
        {
            string value;
            try
            {
                value = App.Get("", "Safe-Mode", "");
                // Only the stored value "1" turns the switch on. A missing or empty value leaves
                // safe mode off.
                this.Switch_Safe.Value = value == "1";
            }
            catch
            {
            }
            try
            {
                // CreateSubKey opens the key, or creates it if it is missing, so key is not null
                // here unless the call throws.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                // The switch reflects only whether the Run value exists, not which path it holds.
                if (key.GetValue("ABCCSZJ") != null)
                {
                    this.Switch_Auto.Value = true;
                }
                else
                {
                    this.Switch_Auto.Value = false;
                }
                key.Close();
            }
            catch
            {
            }
            try
            {
                value = App.Get("", "Proxy-Use", "");
                this.chk_SetProxy.Checked = value == "1";
                // Calling the handler directly syncs the text boxes' enabled state even when
                // setting Checked raised no change event.
                this.chk_SetProxy_CheckValueChanged(null, null);
                string server = App.Get("", "Proxy-Server", "");
                string port = App.Get("", "Proxy-Port", "");
                this.Txt_Server.Text = server;
                this.Txt_Port.Text = port;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds and lays out the controls, wires the Click and CheckValueChanged handlers, and
        /// registers Frm_Set_Load on the Load event. Sizes are in hex, for example 0x2e1 by 0x267
        /// is a 737 by 615 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.Switch_Auto = new SwitchButton();
            this.buttonX1 = new ButtonX();
            this.labelX1 = new LabelX();
            this.buttonX2 = new ButtonX();
            this.chk_SetProxy = new CheckBoxX();
            this.labelX2 = new LabelX();
            this.labelX3 = new LabelX();
            this.Txt_Server = new TextBoxX();
            this.Txt_Port = new TextBoxX();
            this.buttonX3 = new ButtonX();
            this.circularProgress1 = new CircularProgress();
            this.Switch_Safe = new SwitchButton();
            this.labelX4 = new LabelX();
            base.Pan_Header.SuspendLayout();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            base.Pan_Body.SuspendLayout();
            base.SuspendLayout();
            base.Pan_Header.Location = new System.Drawing.Point(0, 0);
            base.Pan_Header.Size = new System.Drawing.Size(0x2e1, 0x22);
            base.Pan_Header.Style.Alignment = System.Drawing.StringAlignment.Center;
            base.Pan_Header.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            base.Pan_Header.Style.Border = eBorderType.SingleLine;
            base.Pan_Header.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            base.Pan_Header.Style.GradientAngle = 90;
            base.Pan_Header.Text = "";
            this.pictureBox1.Image = Properties.Resources.logo_tm;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Size = new System.Drawing.Size(0x1c, 0x1c);
            this.Lab_Title.BackgroundStyle.Class = "";
            this.Lab_Title.BackgroundStyle.CornerType = eCornerType.Square;
            this.Lab_Title.Location = new System.Drawing.Point(0x21, 7);
            this.Lab_Title.Text = "<font color=\"#FFFFFF\">系统设置</font>";
            base.Pan_Body.CanvasColor = System.Drawing.Color.LightGray;
            base.Pan_Body.ColorSchemeStyle = eDotNetBarStyle.Office2010;
            base.Pan_Body.Controls.Add(this.circularProgress1);
            base.Pan_Body.Controls.Add(this.buttonX3);
            base.Pan_Body.Controls.Add(this.Txt_Port);
            base.Pan_Body.Controls.Add(this.Txt_Server);
            base.Pan_Body.Controls.Add(this.labelX3);
            base.Pan_Body.Controls.Add(this.labelX2);
            base.Pan_Body.Controls.Add(this.chk_SetProxy);
            base.Pan_Body.Controls.Add(this.labelX4);
            base.Pan_Body.Controls.Add(this.labelX1);
            base.Pan_Body.Controls.Add(this.buttonX2);
            base.Pan_Body.Controls.Add(this.Switch_Safe);
            base.Pan_Body.Controls.Add(this.buttonX1);
            base.Pan_Body.Controls.Add(this.Switch_Auto);
            base.Pan_Body.Location = new System.Drawing.Point(0, 0x22);
            base.Pan_Body.Size = new System.Drawing.Size(0x2e1, 0x245);
            base.Pan_Body.Style.Alignment = System.Drawing.StringAlignment.Center;
            base.Pan_Body.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            base.Pan_Body.Style.Border = eBorderType.SingleLine;
            base.Pan_Body.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            base.Pan_Body.Style.GradientAngle = 90;
            base.Pan_Body.Text = "";
            base.FormButtons1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            base.FormButtons1.Dock = DockStyle.Right;
            base.FormButtons1.Location = new System.Drawing.Point(0x2ba, 0);
            base.FormButtons1.Padding = new Padding(0, 2, 2, 0);
            base.FormButtons1.ShowHelp = false;
            base.FormButtons1.ShowMax = false;
            base.FormButtons1.ShowMin = false;
            base.FormButtons1.ShowSkin = false;
            base.FormButtons1.Size = new System.Drawing.Size(0x27, 0x22);
            base.FormButtons1.Win = this;
            this.Switch_Auto.BackgroundStyle.Class = "";
            this.Switch_Auto.BackgroundStyle.CornerType = eCornerType.Square;
            this.Switch_Auto.ForeColor = System.Drawing.Color.Black;
            this.Switch_Auto.Location = new System.Drawing.Point(0xf9, 80);
            this.Switch_Auto.Name = "Switch_Auto";
            this.Switch_Auto.OffText = "否";
            this.Switch_Auto.OffTextColor = System.Drawing.Color.LightGray;
            this.Switch_Auto.OnText = "是";
            this.Switch_Auto.OnTextColor = System.Drawing.Color.White;
            this.Switch_Auto.Size = new System.Drawing.Size(0x42, 0x16);
            this.Switch_Auto.Style = eDotNetBarStyle.Metro;
            this.Switch_Auto.TabIndex = 3;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.Office2010BackstageBlue;
            this.buttonX1.EnableMarkup = false;
            this.buttonX1.FocusCuesEnabled = false;
            this.buttonX1.Image = Properties.Resources.确定;
            this.buttonX1.Location = new System.Drawing.Point(0x116, 0x216);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(0x55, 0x1c);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 8;
            this.buttonX1.Text = "确定";
            this.buttonX1.TextColor = System.Drawing.Color.White;
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(0x35, 0x4e);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(0x89, 0x17);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "<font color=\"#000000\">是否开机自动启动：</font>";
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.Office2010BackstageBlue;
            this.buttonX2.EnableMarkup = false;
            this.buttonX2.FocusCuesEnabled = false;
            this.buttonX2.Image = Properties.Resources.取消1;
            this.buttonX2.Location = new System.Drawing.Point(0x18e, 0x216);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(0x4b, 0x1c);
            this.buttonX2.Style = eDotNetBarStyle.Metro;
            this.buttonX2.TabIndex = 9;
            this.buttonX2.Text = "取消";
            this.buttonX2.TextColor = System.Drawing.Color.White;
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            this.chk_SetProxy.BackgroundStyle.Class = "";
            this.chk_SetProxy.BackgroundStyle.CornerType = eCornerType.Square;
            this.chk_SetProxy.ForeColor = System.Drawing.Color.Black;
            this.chk_SetProxy.Location = new System.Drawing.Point(50, 0x80);
            this.chk_SetProxy.Name = "chk_SetProxy";
            this.chk_SetProxy.Size = new System.Drawing.Size(0x89, 13);
            this.chk_SetProxy.Style = eDotNetBarStyle.OfficeXP;
            this.chk_SetProxy.TabIndex = 5;
            this.chk_SetProxy.Text = "<font color=\"#000000\">代理服务器设置：</font>";
            this.chk_SetProxy.CheckValueChanged += new EventHandler(this.chk_SetProxy_CheckValueChanged);
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Location = new System.Drawing.Point(0x37, 0x9f);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(0x4b, 0x17);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "<font color=\"#000000\">服务器地址：</font>";
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(0x19c, 0x9f);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(0x4b, 0x17);
            this.labelX3.TabIndex = 5;
            this.labelX3.Text = "<font color=\"#000000\">端口：</font>";
            this.Txt_Server.BackColor = System.Drawing.Color.FromArgb(0, 0xbc, 0xd5);
            this.Txt_Server.Border.Class = "TextBoxBorder";
            this.Txt_Server.Border.CornerType = eCornerType.Square;
            this.Txt_Server.ForeColor = System.Drawing.Color.Black;
            this.Txt_Server.Location = new System.Drawing.Point(0x86, 160);
            this.Txt_Server.Name = "Txt_Server";
            this.Txt_Server.Size = new System.Drawing.Size(0xf1, 0x15);
            this.Txt_Server.TabIndex = 6;
            this.Txt_Port.BackColor = System.Drawing.Color.FromArgb(0, 0xbc, 0xd5);
            this.Txt_Port.Border.Class = "TextBoxBorder";
            this.Txt_Port.Border.CornerType = eCornerType.Square;
            this.Txt_Port.ForeColor = System.Drawing.Color.Black;
            this.Txt_Port.Location = new System.Drawing.Point(0x1d0, 0xa0);
            this.Txt_Port.Name = "Txt_Port";
            this.Txt_Port.Size = new System.Drawing.Size(0x51, 0x15);
            this.Txt_Port.TabIndex = 7;
            this.buttonX3.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX3.BackColor = System.Drawing.Color.DarkGray;
            this.buttonX3.ColorTable = eButtonColor.Office2010BackstageBlue;
            this.buttonX3.FocusCuesEnabled = false;
            this.buttonX3.Location = new System.Drawing.Point(0x232, 0x9f);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(0x54, 0x17);
            this.buttonX3.Style = eDotNetBarStyle.Metro;
            this.buttonX3.TabIndex = 10;
            this.buttonX3.Text = "通讯测试";
            this.buttonX3.TextColor = System.Drawing.Color.White;
            this.buttonX3.Click += new EventHandler(this.buttonX3_Click);
            this.circularProgress1.BackgroundStyle.Class = "";
            this.circularProgress1.BackgroundStyle.CornerType = eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(0x289, 0x9e);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(0x25, 0x17);
            this.circularProgress1.Style = eDotNetBarStyle.Office2000;
            this.circularProgress1.TabIndex = 11;
            this.circularProgress1.ValueChanged += new EventHandler(this.circularProgress1_ValueChanged);
            this.Switch_Safe.BackgroundStyle.Class = "";
            this.Switch_Safe.BackgroundStyle.CornerType = eCornerType.Square;
            this.Switch_Safe.ForeColor = System.Drawing.Color.Black;
            this.Switch_Safe.Location = new System.Drawing.Point(0xf9, 0x1f);
            this.Switch_Safe.Name = "Switch_Safe";
            this.Switch_Safe.OffText = "否";
            this.Switch_Safe.OffTextColor = System.Drawing.Color.LightGray;
            this.Switch_Safe.OnText = "是";
            this.Switch_Safe.OnTextColor = System.Drawing.Color.White;
            this.Switch_Safe.Size = new System.Drawing.Size(0x42, 0x16);
            this.Switch_Safe.Style = eDotNetBarStyle.Metro;
            this.Switch_Safe.TabIndex = 3;
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(0x35, 0x1d);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(0x89, 0x17);
            this.labelX4.TabIndex = 3;
            this.labelX4.Text = "<font color=\"#000000\">是否启用安全访问模式：</font>";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0, 0xbc, 0xd5);
            base.ClientSize = new System.Drawing.Size(0x2e1, 0x267);
            base.Name = "Frm_Set";
            base.Padding = new Padding(0);
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "系统设置";
            base.Load += new EventHandler(this.Frm_Set_Load);
            base.Pan_Header.ResumeLayout(false);
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.Pan_Body.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs off the window's thread when started by buttonX3_Click. Every outcome, success or
        /// any exception, posts a UI update that hides the spinner and shows a message.
        /// </summary>
        public void TestProxy()
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create("http://www.taxportal.example/");
                // The text boxes are read on the window's thread; int.Parse can throw here, and any
                // exception lands in the warning branch below.
                string server = "", port = "";
                UIHelper.SafeInvoke(this, () =>
                {
                    server = this.Txt_Server.Text.Trim();
                    port = this.Txt_Port.Text.Trim();
                });
                webRequest.Proxy = new WebProxy(server, int.Parse(port));
                // 0x1770 is 6000 ms, so both the connect and the read give up after 6 seconds.
                webRequest.ReadWriteTimeout = 0x1770;
                webRequest.Timeout = 0x1770;
                // HttpWebRequest.GetResponse throws a WebException for error status codes as well
                // as network failures, so only a successful response counts as the proxy working.
                using (WebResponse response = webRequest.GetResponse())
                {
                    // The body is never read. Getting the response is enough for the test, and
                    // disposing it releases the connection.
                    response.GetResponseStream();
                }
                // Posted with SafeBeginInvoke because this code is not on the window's thread, and
                // controls may only be touched there.
                UIHelper.SafeBeginInvoke(this, delegate {
                    base.Enabled = true;
                    this.circularProgress1.Hide();
                    Msg.Info("代理服务器可用！");
                });
            }
            catch (Exception)
            {
                UIHelper.SafeBeginInvoke(this, delegate {
                    base.Enabled = true;
                    this.circularProgress1.Hide();
                    Msg.Warn("代理服务器无法使用！");
                });
            }
        }

        /// <summary>
        /// Order of steps: validate, then safe mode, then auto-start, then the proxy. Because
        /// validation comes first, a rejected port leaves every setting unchanged.
        /// </summary>
        private bool UpdateSet()
        {
            // Proxy fields are validated only when the proxy is enabled. On failure nothing is
            // applied or stored.
            if (this.chk_SetProxy.Checked && !this.Val())
            {
                return false;
            }
            if (this.Switch_Safe.Value)
            {
                Config.ApplySafe();
                // "1" and "0" are the values Frm_Set_Load compares against "1" to set the switch.
                App.Set("", "Safe-Mode", "1", "");
            }
            else
            {
                Config.ApplyNorm();
                App.Set("", "Safe-Mode", "0", "");
            }
            // Both branches assign this one variable, so the single Close below releases the key
            // whichever branch ran.
            RegistryKey key = null;
            if (this.Switch_Auto.Value)
            {
                try
                {
                    key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    // GetValue returns null when the value is absent, which is the only case that
                    // writes a new entry.
                    object entry = key.GetValue("ABCCSZJ");
                    // An existing entry is kept as is, even if it holds a different path.
                    if (entry == null)
                    {
                        // Quoting keeps a path that contains spaces as a single command.
                        key.SetValue("ABCCSZJ", "\"" + Application.ExecutablePath + "\"");
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    // DeleteValue throws when the value is absent; the catch makes turning
                    // auto-start off safe to repeat.
                    key.DeleteValue("ABCCSZJ");
                }
                catch
                {
                }
            }
            if (key != null)
            {
                key.Close();
            }
            try
            {
                // Server and port are stored even when the proxy is off, so they reappear the next
                // time the dialog opens.
                string server = this.Txt_Server.Text.Trim();
                string port = this.Txt_Port.Text.Trim();
                // With the proxy off, Val is skipped, so empty or invalid text is stored as is.
                App.Set("", "Proxy-Server", server, "");
                App.Set("", "Proxy-Port", port, "");
                if (this.chk_SetProxy.Checked)
                {
                    App.Set("", "Proxy-Use", "1", "");
                    IEProxySetting.SetProxy(server + ":" + port, null);
                }
                else
                {
                    App.Set("", "Proxy-Use", "0", "");
                    // The system proxy is cleared only when it is currently enabled.
                    if (IEProxySetting.GetProxyStatus())
                    {
                        IEProxySetting.UnsetProxy();
                    }
                }
            }
            catch
            {
            }
            // Returns true even when a registry or proxy step failed inside its catch.
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, showing one error message
        /// each time. For example, port "8080" passes, while "0", "65535" and "80a" fail.
        /// </summary>
        private bool Val()
        {
            if (this.Txt_Server.Text.Trim().Length == 0)
            {
                Msg.Error("代理服务器地址不能为空！");
                return false;
            }
            // Only a dot is checked, so a dotless host name is rejected.
            if (!this.Txt_Server.Text.Trim().Contains("."))
            {
                Msg.Error("代理服务器地址应该是域名或者ip地址！");
                return false;
            }
            if (this.Txt_Port.Text.Trim().Length == 0)
            {
                Msg.Error("代理服务器端口不能为空！");
                return false;
            }
            int result = 0;
            // Accepts ports 1 through 65534, since 0xffff (65535) fails the >= test.
            if (!int.TryParse(this.Txt_Port.Text.Trim(), out result) || ((result <= 0) || (result >= 0xffff)))
            {
                Msg.Error("代理服务器端口应该大于1小于65535！");
                return false;
            }
            return true;
        }
    }
}
