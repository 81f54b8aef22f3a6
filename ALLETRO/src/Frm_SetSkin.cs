/*
 * Shows a browser window on the server's skin page and passes the page's skin choice back to the
 * program. The constructor adds a SetSkin function to the page's loc object, and the first
 * argument of each call goes to OnSetSkin subscribers.
 */
namespace ALLETRO {
    using ALLETRO.Controls;
    using Chromium;
    using Chromium.Remote.Event;
    using Chromium.WebBrowser;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Frm_SetSkin : Frm_CefBrowser {
        private IContainer components = null;

        /// <summary>
        /// initUrl is not used, because the base always gets the skin.html server URL.
        /// </summary>
        public Frm_SetSkin(string initUrl = "", System.Collections.Generic.Dictionary<string, string> pars = null, IBrowser parent = null)
            : base(App.BuildServerUrl("skin.html"), pars, parent) {
            this.InitializeComponent();
            this.LoadPars();
            base.Browser.Fixed = true;
            this.Text = "设置皮肤";
            (base.Browser.GlobalObject["loc"] as JSObject).AddFunction("SetSkin").Execute += new CfrV8HandlerExecuteEventHandler(this.Frm_SetSkin_Execute);
        }

        private void Frm_SetSkin_Execute(object sender, CfrV8HandlerExecuteEventArgs e) {
            // Any error while reading the argument or inside a subscriber is swallowed here, so it
            // never reaches the page's script call.
            try {
                string color = App.GetCefArg(e, 0);
                if (this.OnSetSkin != null) {
                    this.OnSetSkin(color);
                }
            } catch {
            }
        }

        public event Action<object> OnSetSkin;

        private void Frm_SetSkin_Load(object sender, EventArgs e) {
            // Pending window messages are handled first, and then Activate brings the form to the
            // front.
            Application.DoEvents();
            this.Activate();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_SetSkin));
            base._Pan_Head.SuspendLayout();
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1200, 800);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "Frm_SetSkin";
            base.ShowInTaskbar = false;
            this.Text = "设置皮肤";
            base.Load += new EventHandler(this.Frm_SetSkin_Load);
            base._Pan_Head.ResumeLayout(false);
            base._Pan_Head.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
