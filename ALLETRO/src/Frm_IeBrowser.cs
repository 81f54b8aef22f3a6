/*
 * Form filled by a WinForms WebBrowser that opens the given URL, as a form POST when post data is
 * given and a plain GET otherwise, and copies each non-empty page title into the caption.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ALLETRO
{
    /// <summary>
    /// IE 浏览器窗口：有提交数据时以表单 POST 方式打开
    /// </summary>
    public class Frm_IeBrowser : Form
    {
        private WebBrowser webBrowser1;

        public Frm_IeBrowser(string url, string postData)
        {
            InitializeComponent();
            if (string.IsNullOrEmpty(postData))
            {
                webBrowser1.Navigate(url);
            }
            else
            {
                // The body is the post data's UTF-8 bytes and the header declares URL-encoded form
                // data, so postData has to be encoded that way already.
                webBrowser1.Navigate(url, "", Encoding.UTF8.GetBytes(postData), "Content-Type: application/x-www-form-urlencoded\r\n");
            }
        }

        private void webBrowser1_DocumentTitleChanged(object sender, EventArgs e)
        {
            // Empty titles are skipped, so the caption from InitializeComponent stays until a page
            // supplies one.
            if (!string.IsNullOrEmpty(webBrowser1.DocumentTitle))
            {
                this.Text = webBrowser1.DocumentTitle;
            }
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentTitleChanged += new System.EventHandler(this.webBrowser1_DocumentTitleChanged);
            // 
            // Frm_IeBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.webBrowser1);
            this.Name = "Frm_IeBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ABC财税专家";
            this.ResumeLayout(false);

        }
    }
}
