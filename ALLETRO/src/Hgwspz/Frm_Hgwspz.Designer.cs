namespace ALLETRO.Hgwspz
{
    partial class Frm_Hgwspz
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Hgwspz));
            this.Pan_Header = new DevComponents.DotNetBar.PanelEx();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Item_Nav = new DevComponents.DotNetBar.ItemPanel();
            this.Btn_Wdkf = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Csbb = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Fxzl = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Wshy = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Grzx = new DevComponents.DotNetBar.ButtonItem();
            this.windowTools1 = new ALLETRO.Controls.FormButtons();
            this.Pan_Footer = new DevComponents.DotNetBar.PanelEx();
            this.Pan_Body = new DevComponents.DotNetBar.PanelEx();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.Pan_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Pan_Header
            // 
            this.Pan_Header.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Header.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Header.Controls.Add(this.pictureBox1);
            this.Pan_Header.Controls.Add(this.Item_Nav);
            this.Pan_Header.Controls.Add(this.windowTools1);
            this.Pan_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.Pan_Header.Location = new System.Drawing.Point(1, 1);
            this.Pan_Header.Name = "Pan_Header";
            this.Pan_Header.Size = new System.Drawing.Size(1115, 136);
            this.Pan_Header.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Header.Style.BackColor1.Color = System.Drawing.Color.FromArgb(0, 183, 215);
            this.Pan_Header.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Pan_Header.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Pan_Header.Style.GradientAngle = 90;
            this.Pan_Header.TabIndex = 0;
            this.Pan_Header.DoubleClick += new System.EventHandler(this.Pan_Header_DoubleClick);
            this.Pan_Header.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pan_Header_MouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ForeColor = System.Drawing.Color.Black;
            this.pictureBox1.Image = global::ALLETRO.Properties.Resources.hgwspzcjd;
            this.pictureBox1.Location = new System.Drawing.Point(20, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(244, 70);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // Item_Nav
            // 
            this.Item_Nav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Item_Nav.BackgroundStyle.Class = "DataGridViewBorder";
            this.Item_Nav.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Item_Nav.ContainerControlProcessDialogKey = true;
            this.Item_Nav.FadeEffect = false;
            this.Item_Nav.ForeColor = System.Drawing.Color.Black;
            this.Item_Nav.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.Item_Nav.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.Btn_Wdkf,
            this.Btn_Csbb,
            this.Btn_Fxzl,
            this.Btn_Wshy,
            this.Btn_Grzx});
            this.Item_Nav.ItemSpacing = 15;
            this.Item_Nav.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.Item_Nav.Location = new System.Drawing.Point(627, 31);
            this.Item_Nav.Name = "Item_Nav";
            this.Item_Nav.ShowToolTips = false;
            this.Item_Nav.Size = new System.Drawing.Size(473, 109);
            this.Item_Nav.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Item_Nav.TabIndex = 4;
            this.Item_Nav.Text = "itemPanel1";
            // 
            // Btn_Wdkf
            // 
            this.Btn_Wdkf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Wdkf.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
            this.Btn_Wdkf.HoverImage = global::ALLETRO.Properties.Resources.新增记录1;
            this.Btn_Wdkf.Image = global::ALLETRO.Properties.Resources.新增记录;
            this.Btn_Wdkf.ImagePaddingHorizontal = 0;
            this.Btn_Wdkf.ImagePaddingVertical = 0;
            this.Btn_Wdkf.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Btn_Wdkf.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_Wdkf.Name = "Btn_Wdkf";
            this.Btn_Wdkf.Click += new System.EventHandler(this.Btn_Wdkf_Click);
            // 
            // Btn_Csbb
            // 
            this.Btn_Csbb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Csbb.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
            this.Btn_Csbb.HoverImage = global::ALLETRO.Properties.Resources.批量报送1;
            this.Btn_Csbb.Image = global::ALLETRO.Properties.Resources.批量报送;
            this.Btn_Csbb.ImagePaddingHorizontal = 0;
            this.Btn_Csbb.ImagePaddingVertical = 0;
            this.Btn_Csbb.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Btn_Csbb.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_Csbb.Name = "Btn_Csbb";
            this.Btn_Csbb.Click += new System.EventHandler(this.Btn_Csbb_Click);
            // 
            // Btn_Fxzl
            // 
            this.Btn_Fxzl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Fxzl.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
            this.Btn_Fxzl.HoverImage = global::ALLETRO.Properties.Resources.获取稽核结果1;
            this.Btn_Fxzl.Image = global::ALLETRO.Properties.Resources.获取稽核结果;
            this.Btn_Fxzl.ImagePaddingHorizontal = 0;
            this.Btn_Fxzl.ImagePaddingVertical = 0;
            this.Btn_Fxzl.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Btn_Fxzl.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_Fxzl.Name = "Btn_Fxzl";
            this.Btn_Fxzl.Click += new System.EventHandler(this.Btn_Fxzl_Click);
            // 
            // Btn_Wshy
            // 
            this.Btn_Wshy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Wshy.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
            this.Btn_Wshy.HoverImage = global::ALLETRO.Properties.Resources.导入数据;
            this.Btn_Wshy.Image = global::ALLETRO.Properties.Resources.数据导入;
            this.Btn_Wshy.ImagePaddingHorizontal = 0;
            this.Btn_Wshy.ImagePaddingVertical = 0;
            this.Btn_Wshy.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Btn_Wshy.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_Wshy.Name = "Btn_Wshy";
            this.Btn_Wshy.Click += new System.EventHandler(this.Btn_Wshy_Click);
            // 
            // Btn_Grzx
            // 
            this.Btn_Grzx.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Grzx.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
            this.Btn_Grzx.HoverImage = global::ALLETRO.Properties.Resources.在线帮助1;
            this.Btn_Grzx.Image = global::ALLETRO.Properties.Resources.在线帮助;
            this.Btn_Grzx.ImagePaddingHorizontal = 0;
            this.Btn_Grzx.ImagePaddingVertical = 0;
            this.Btn_Grzx.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Btn_Grzx.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_Grzx.Name = "Btn_Grzx";
            this.Btn_Grzx.Click += new System.EventHandler(this.Btn_Grzx_Click);
            // 
            // windowTools1
            // 
            this.windowTools1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.windowTools1.ForeColor = System.Drawing.Color.Black;
            this.windowTools1.Location = new System.Drawing.Point(841, -1);
            this.windowTools1.Name = "windowTools1";
            this.windowTools1.ShowClose = true;
            this.windowTools1.ShowHelp = false;
            this.windowTools1.ShowMax = true;
            this.windowTools1.ShowMin = true;
            this.windowTools1.ShowSkin = false;
            this.windowTools1.Size = new System.Drawing.Size(274, 31);
            this.windowTools1.TabIndex = 0;
            this.windowTools1.Win = this;
            // 
            // Pan_Footer
            // 
            this.Pan_Footer.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Footer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Pan_Footer.Location = new System.Drawing.Point(1, 777);
            this.Pan_Footer.Name = "Pan_Footer";
            this.Pan_Footer.Size = new System.Drawing.Size(1115, 20);
            this.Pan_Footer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Footer.Style.BackColor1.Color = System.Drawing.Color.FromArgb(20, 185, 213);
            this.Pan_Footer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Pan_Footer.Style.ForeColor.Color = System.Drawing.Color.White;
            this.Pan_Footer.Style.GradientAngle = 90;
            this.Pan_Footer.TabIndex = 1;
            this.Pan_Footer.Text = "星辰软件有限公司提供技术支持";
            // 
            // Pan_Body
            // 
            this.Pan_Body.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Body.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pan_Body.Location = new System.Drawing.Point(1, 137);
            this.Pan_Body.Name = "Pan_Body";
            this.Pan_Body.Size = new System.Drawing.Size(1115, 640);
            this.Pan_Body.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Body.Style.BackColor1.Color = System.Drawing.Color.White;
            this.Pan_Body.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Pan_Body.Style.GradientAngle = 90;
            this.Pan_Body.TabIndex = 2;
            this.Pan_Body.Text = "panelEx2";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerColorTint = System.Drawing.Color.FromArgb(20, 185, 213);
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(20, 185, 213), System.Drawing.Color.FromArgb(20, 185, 213));
            // 
            // Frm_Hgwspz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(20, 185, 213);
            this.BorderThickness = new DevComponents.DotNetBar.Metro.Thickness(0D, 0D, 0D, 1D);
            this.ClientSize = new System.Drawing.Size(1117, 798);
            this.Controls.Add(this.Pan_Body);
            this.Controls.Add(this.Pan_Footer);
            this.Controls.Add(this.Pan_Header);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_Hgwspz";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "海关完税凭证采集";
            this.Pan_Header.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx Pan_Header;
        private ALLETRO.Controls.FormButtons windowTools1;
        private DevComponents.DotNetBar.PanelEx Pan_Footer;
        private DevComponents.DotNetBar.PanelEx Pan_Body;
        private DevComponents.DotNetBar.ItemPanel Item_Nav;
        private DevComponents.DotNetBar.ButtonItem Btn_Csbb;
        private DevComponents.DotNetBar.ButtonItem Btn_Fxzl;
        private DevComponents.DotNetBar.ButtonItem Btn_Wshy;
        private DevComponents.DotNetBar.ButtonItem Btn_Grzx;
        private DevComponents.DotNetBar.ButtonItem Btn_Wdkf;
        private System.Windows.Forms.PictureBox pictureBox1;
        protected internal DevComponents.DotNetBar.StyleManager styleManager1;
    }
}
