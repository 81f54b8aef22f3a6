namespace ALLETRO
{
    partial class Frm_MetroBase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.Pan_Header = new DevComponents.DotNetBar.PanelEx();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Lab_Title = new DevComponents.DotNetBar.LabelX();
            this.FormButtons1 = new ALLETRO.Controls.FormButtons();
            this.Pan_Body = new DevComponents.DotNetBar.PanelEx();
            this.Pan_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Pan_Header
            // 
            this.Pan_Header.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Header.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Header.Controls.Add(this.pictureBox1);
            this.Pan_Header.Controls.Add(this.Lab_Title);
            this.Pan_Header.Controls.Add(this.FormButtons1);
            this.Pan_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.Pan_Header.Location = new System.Drawing.Point(0, 0);
            this.Pan_Header.Name = "Pan_Header";
            this.Pan_Header.Size = new System.Drawing.Size(400, 34);
            this.Pan_Header.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Header.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.Pan_Header.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Pan_Header.Style.GradientAngle = 90;
            this.Pan_Header.TabIndex = 0;
            this.Pan_Header.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pan_Header_MouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::ALLETRO.Properties.Resources.logo_tm;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 28);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // Lab_Title
            // 
            this.Lab_Title.BackColor = System.Drawing.Color.Transparent;
            this.Lab_Title.BackgroundStyle.Class = "";
            this.Lab_Title.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Lab_Title.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_Title.Location = new System.Drawing.Point(33, 7);
            this.Lab_Title.Name = "Lab_Title";
            this.Lab_Title.Size = new System.Drawing.Size(200, 20);
            this.Lab_Title.TabIndex = 1;
            // 
            // FormButtons1
            // 
            this.FormButtons1.Dock = System.Windows.Forms.DockStyle.Right;
            this.FormButtons1.Location = new System.Drawing.Point(361, 0);
            this.FormButtons1.Name = "FormButtons1";
            this.FormButtons1.ShowClose = true;
            this.FormButtons1.ShowHelp = false;
            this.FormButtons1.ShowMax = false;
            this.FormButtons1.ShowMin = false;
            this.FormButtons1.ShowSkin = false;
            this.FormButtons1.Size = new System.Drawing.Size(39, 34);
            this.FormButtons1.TabIndex = 2;
            this.FormButtons1.Win = this;
            // 
            // Pan_Body
            // 
            this.Pan_Body.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Body.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pan_Body.Location = new System.Drawing.Point(0, 34);
            this.Pan_Body.Name = "Pan_Body";
            this.Pan_Body.Size = new System.Drawing.Size(400, 166);
            this.Pan_Body.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Body.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.Pan_Body.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Pan_Body.Style.GradientAngle = 90;
            this.Pan_Body.TabIndex = 1;
            // 
            // Frm_MetroBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(188)))), ((int)(((byte)(213)))));
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.Pan_Body);
            this.Controls.Add(this.Pan_Header);
            this.Name = "Frm_MetroBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Pan_Header.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevComponents.DotNetBar.PanelEx Pan_Header;
        protected System.Windows.Forms.PictureBox pictureBox1;
        protected DevComponents.DotNetBar.LabelX Lab_Title;
        protected ALLETRO.Controls.FormButtons FormButtons1;
        protected DevComponents.DotNetBar.PanelEx Pan_Body;
    }
}
