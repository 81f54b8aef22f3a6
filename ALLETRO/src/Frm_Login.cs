/*
 * Login window that loads the server's login.html in the embedded Chromium browser and adds two
 * functions to the page's loc object. SetUserInfo saves the user JSON under the server host and
 * raises OnLogined on the form's thread. SoaToDo starts a post-login SOA request on a thread-pool
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ALLETRO.Domain;
using ABC.Tools;
using Chromium.WebBrowser;
using Newtonsoft.Json;
using ALLETRO.Controls;
using Chromium.Remote.Event;
using Chromium;

namespace ALLETRO
{
    public class Frm_Login : Frm_CefBrowser
    {
        private IContainer components = null;


        public Frm_Login(string initUrl = "", Dictionary<string, string> pars = null, ALLETRO.Controls.IBrowser parent = null) : base(App.BuildServerUrl("login.html"), pars, parent)
        {
            this.InitializeComponent();
            this.LoadPars();
            this.Browser.Fixed = true;
            this.Text = "用户登录";
            // Registers the two callbacks the page script can call, loc.SetUserInfo and
            // loc.SoaToDo.
            JSObject loc = this.Browser.GlobalObject["loc"] as JSObject;
            loc.AddFunction("SetUserInfo").Execute += new CfrV8HandlerExecuteEventHandler(this.Frm_Login_Execute_SetUserInfo);
            loc.AddFunction("SoaToDo").Execute += new CfrV8HandlerExecuteEventHandler(this.Frm_Login_SoaToDo);
        }

        private void Frm_Login_SoaToDo(object sender, CfrV8HandlerExecuteEventArgs e) {
            try {
                new Action(this.ToDo).BeginInvoke(null, null);
            } catch { }
        }

        /// <summary>
        /// 用户登陆后执行任务
        /// </summary>
        public void ToDo() {
            try {
                string url = App.BuildSOAUrl("uc/login/todo");
                SOAClient.GetInstance(Vars.UserToken).Get(url);
            } catch (Exception ex) { Log.Write(ex); }
        }

        //委托事件
        public event Action<object> OnLogined;

        /// <summary>
        /// Reads the JSON from argument index 1 and parses it; a parse error skips both the save
        /// and the event. It stores the raw text as "u" under the server host, which Frm_Load's
        /// ClearUserLoginInfo blanks at each start. It then raises OnLogined with the parsed object
        /// on the form's thread.
        /// </summary>
        private void Frm_Login_Execute_SetUserInfo(object sender, CfrV8HandlerExecuteEventArgs e) {
            try {
                string json = App.GetCefArg(e, 1);
                JavaScriptObject userInfo = JSON.Parse<JavaScriptObject>(json);
                string key = new Uri(Config.SERVERURL).DnsSafeHost;
                App.Set(key, "u", json, "");
                if(this.OnLogined != null) UIHelper.SafeInvoke(this, new InvokeCall<JavaScriptObject>(user => this.OnLogined(user)), userInfo);
            }catch(Exception ex) { Log.Write(ex); }
            //保存用户登录信息
        }

        /// <summary>
        /// DoEvents handles pending messages before Activate brings the window forward.
        /// </summary>
        private void Frm_Login_Load(object sender, EventArgs e) {
            Application.DoEvents();
            this.Activate();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ALLETRO.Frm_Login));
            this._Pan_Head.SuspendLayout();
            this.SuspendLayout();
            // 
            // Frm_Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_Login";
            this.Text = "登陆";
            this.Load += new System.EventHandler(this.Frm_Login_Load);
            this._Pan_Head.ResumeLayout(false);
            this._Pan_Head.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
