namespace ALLETRO
{
    partial class Frm_UpdateError
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.Lab_Message = new DevComponents.DotNetBar.LabelX();
            this.Btn_Update = new DevComponents.DotNetBar.ButtonX();
            this.Btn_Close = new DevComponents.DotNetBar.ButtonX();
            this.Pan_Header.SuspendLayout();
            this.Pan_Body.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lab_Title
            // 
            this.Lab_Title.Text = "<font color=\"#FFFFFF\">升级失败</font>";
            // 
            // Pan_Body
            // 
            this.Pan_Body.Controls.Add(this.Lab_Message);
            this.Pan_Body.Controls.Add(this.Btn_Update);
            this.Pan_Body.Controls.Add(this.Btn_Close);
            // 
            // Lab_Message
            // 
            this.Lab_Message.BackgroundStyle.Class = "";
            this.Lab_Message.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Lab_Message.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_Message.ForeColor = System.Drawing.Color.Black;
            this.Lab_Message.Location = new System.Drawing.Point(20, 25);
            this.Lab_Message.Name = "Lab_Message";
            this.Lab_Message.Size = new System.Drawing.Size(360, 60);
            this.Lab_Message.TabIndex = 0;
            this.Lab_Message.Text = "连续3次升级失败，请手动启动升级程序。";
            // 
            // Btn_Update
            // 
            this.Btn_Update.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Btn_Update.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2010BackstageBlue;
            this.Btn_Update.FocusCuesEnabled = false;
            this.Btn_Update.Location = new System.Drawing.Point(100, 110);
            this.Btn_Update.Name = "Btn_Update";
            this.Btn_Update.Size = new System.Drawing.Size(85, 28);
            this.Btn_Update.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.Btn_Update.TabIndex = 1;
            this.Btn_Update.Text = "手动升级";
            this.Btn_Update.TextColor = System.Drawing.Color.White;
            this.Btn_Update.Click += new System.EventHandler(this.Btn_Update_Click);
            // 
            // Btn_Close
            // 
            this.Btn_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Btn_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2010BackstageBlue;
            this.Btn_Close.FocusCuesEnabled = false;
            this.Btn_Close.Location = new System.Drawing.Point(215, 110);
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.Size = new System.Drawing.Size(85, 28);
            this.Btn_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.Btn_Close.TabIndex = 2;
            this.Btn_Close.Text = "关闭";
            this.Btn_Close.TextColor = System.Drawing.Color.White;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // Frm_UpdateError
            // 
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "Frm_UpdateError";
            this.Text = "升级失败";
            this.Pan_Header.ResumeLayout(false);
            this.Pan_Body.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX Lab_Message;
        private DevComponents.DotNetBar.ButtonX Btn_Update;
        private DevComponents.DotNetBar.ButtonX Btn_Close;
    }
}
