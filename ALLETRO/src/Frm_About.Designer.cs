namespace ALLETRO
{
    partial class Frm_About
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.Lab_Version = new DevComponents.DotNetBar.LabelX();
            this.Btn_Close = new DevComponents.DotNetBar.ButtonX();
            this.Pan_Header.SuspendLayout();
            this.Pan_Body.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lab_Title
            // 
            this.Lab_Title.Text = "<font color=\"#FFFFFF\">关于</font>";
            // 
            // Pan_Body
            // 
            this.Pan_Body.Controls.Add(this.Lab_Version);
            this.Pan_Body.Controls.Add(this.Btn_Close);
            // 
            // Lab_Version
            // 
            this.Lab_Version.BackgroundStyle.Class = "";
            this.Lab_Version.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Lab_Version.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_Version.ForeColor = System.Drawing.Color.Black;
            this.Lab_Version.Location = new System.Drawing.Point(20, 40);
            this.Lab_Version.Name = "Lab_Version";
            this.Lab_Version.Size = new System.Drawing.Size(360, 30);
            this.Lab_Version.TabIndex = 0;
            // 
            // Btn_Close
            // 
            this.Btn_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Btn_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2010BackstageBlue;
            this.Btn_Close.FocusCuesEnabled = false;
            this.Btn_Close.Location = new System.Drawing.Point(157, 110);
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.Size = new System.Drawing.Size(85, 28);
            this.Btn_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.Btn_Close.TabIndex = 1;
            this.Btn_Close.Text = "关闭";
            this.Btn_Close.TextColor = System.Drawing.Color.White;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // Frm_About
            // 
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "Frm_About";
            this.Text = "关于";
            this.Pan_Header.ResumeLayout(false);
            this.Pan_Body.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX Lab_Version;
        private DevComponents.DotNetBar.ButtonX Btn_Close;
    }
}
