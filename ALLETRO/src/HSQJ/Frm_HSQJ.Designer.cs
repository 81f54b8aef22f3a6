namespace ALLETRO.HSQJ
{
    partial class Frm_HSQJ
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_HSQJ));
            this.Pan_Header = new DevComponents.DotNetBar.PanelEx();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.formButtons1 = new ALLETRO.Controls.FormButtons();
            this.Item_Nav = new DevComponents.DotNetBar.ItemPanel();
            this.Btn_SY = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_JCSZ = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_ZNXB = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_ZDXB = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_SBBTX = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_FXSM = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_WSSB = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_DZJS = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_SBJSCX = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_BCSB = new DevComponents.DotNetBar.ButtonItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.Pan_Footer = new DevComponents.DotNetBar.PanelEx();
            this.Pan_Body = new DevComponents.DotNetBar.PanelEx();
            this.Ofd_Select = new System.Windows.Forms.OpenFileDialog();
            this.Pan_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Pan_Header
            // 
            this.Pan_Header.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Header.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Header.Controls.Add(this.pictureBox1);
            this.Pan_Header.Controls.Add(this.formButtons1);
            this.Pan_Header.Controls.Add(this.Item_Nav);
            this.Pan_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.Pan_Header.Location = new System.Drawing.Point(1, 1);
            this.Pan_Header.Name = "Pan_Header";
            this.Pan_Header.Size = new System.Drawing.Size(1207, 137);
            this.Pan_Header.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Header.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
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
            this.pictureBox1.Image = global::ALLETRO.Properties.Resources._123;
            this.pictureBox1.Location = new System.Drawing.Point(25, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(91, 100);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // formButtons1
            // 
            this.formButtons1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.formButtons1.ForeColor = System.Drawing.Color.Black;
            this.formButtons1.Location = new System.Drawing.Point(1125, 0);
            this.formButtons1.Name = "formButtons1";
            this.formButtons1.ShowClose = true;
            this.formButtons1.ShowHelp = false;
            this.formButtons1.ShowMax = true;
            this.formButtons1.ShowMin = true;
            this.formButtons1.ShowSkin = false;
            this.formButtons1.Size = new System.Drawing.Size(82, 31);
            this.formButtons1.TabIndex = 0;
            this.formButtons1.Win = this;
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
            this.Btn_SY,
            this.Btn_JCSZ,
            this.Btn_ZNXB,
            this.Btn_ZDXB,
            this.Btn_SBBTX,
            this.Btn_FXSM,
            this.Btn_WSSB,
            this.Btn_DZJS,
            this.Btn_SBJSCX,
            this.Btn_BCSB});
            this.Item_Nav.ItemSpacing = 5;
            this.Item_Nav.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.Item_Nav.Location = new System.Drawing.Point(229, 23);
            this.Item_Nav.Name = "Item_Nav";
            this.Item_Nav.ShowToolTips = false;
            this.Item_Nav.Size = new System.Drawing.Size(966, 116);
            this.Item_Nav.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Item_Nav.TabIndex = 5;
            this.Item_Nav.Text = "itemPanel1";
            // 
            // Btn_SY
            // 
            this.Btn_SY.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_SY.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_SY.HoverImage")));
            this.Btn_SY.Image = ((System.Drawing.Image)(resources.GetObject("Btn_SY.Image")));
            this.Btn_SY.ImagePaddingHorizontal = 0;
            this.Btn_SY.ImagePaddingVertical = 0;
            this.Btn_SY.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_SY.Name = "Btn_SY";
            this.Btn_SY.Text = "buttonItem1";
            this.Btn_SY.Click += new System.EventHandler(this.Btn_SY_Click);
            // 
            // Btn_JCSZ
            // 
            this.Btn_JCSZ.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_JCSZ.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_JCSZ.HoverImage")));
            this.Btn_JCSZ.Image = ((System.Drawing.Image)(resources.GetObject("Btn_JCSZ.Image")));
            this.Btn_JCSZ.ImagePaddingHorizontal = 0;
            this.Btn_JCSZ.ImagePaddingVertical = 0;
            this.Btn_JCSZ.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_JCSZ.Name = "Btn_JCSZ";
            this.Btn_JCSZ.Text = "buttonItem2";
            this.Btn_JCSZ.Click += new System.EventHandler(this.Btn_JCSZ_Click);
            // 
            // Btn_ZNXB
            // 
            this.Btn_ZNXB.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_ZNXB.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_ZNXB.HoverImage")));
            this.Btn_ZNXB.Image = ((System.Drawing.Image)(resources.GetObject("Btn_ZNXB.Image")));
            this.Btn_ZNXB.ImagePaddingHorizontal = 0;
            this.Btn_ZNXB.ImagePaddingVertical = 0;
            this.Btn_ZNXB.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_ZNXB.Name = "Btn_ZNXB";
            this.Btn_ZNXB.Text = "buttonItem3";
            this.Btn_ZNXB.Click += new System.EventHandler(this.Btn_ZNXB_Click);
            // 
            // Btn_ZDXB
            // 
            this.Btn_ZDXB.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_ZDXB.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_ZDXB.HoverImage")));
            this.Btn_ZDXB.Image = ((System.Drawing.Image)(resources.GetObject("Btn_ZDXB.Image")));
            this.Btn_ZDXB.ImagePaddingHorizontal = 0;
            this.Btn_ZDXB.ImagePaddingVertical = 0;
            this.Btn_ZDXB.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_ZDXB.Name = "Btn_ZDXB";
            this.Btn_ZDXB.Text = "buttonItem4";
            this.Btn_ZDXB.Click += new System.EventHandler(this.Btn_ZDXB_Click);
            // 
            // Btn_SBBTX
            // 
            this.Btn_SBBTX.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_SBBTX.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_SBBTX.HoverImage")));
            this.Btn_SBBTX.Image = ((System.Drawing.Image)(resources.GetObject("Btn_SBBTX.Image")));
            this.Btn_SBBTX.ImagePaddingHorizontal = 0;
            this.Btn_SBBTX.ImagePaddingVertical = 0;
            this.Btn_SBBTX.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_SBBTX.Name = "Btn_SBBTX";
            this.Btn_SBBTX.Text = "buttonItem5";
            this.Btn_SBBTX.Click += new System.EventHandler(this.Btn_SBBTX_Click);
            // 
            // Btn_FXSM
            // 
            this.Btn_FXSM.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_FXSM.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_FXSM.HoverImage")));
            this.Btn_FXSM.Image = ((System.Drawing.Image)(resources.GetObject("Btn_FXSM.Image")));
            this.Btn_FXSM.ImagePaddingHorizontal = 0;
            this.Btn_FXSM.ImagePaddingVertical = 0;
            this.Btn_FXSM.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_FXSM.Name = "Btn_FXSM";
            this.Btn_FXSM.Text = "buttonItem6";
            this.Btn_FXSM.Click += new System.EventHandler(this.Btn_FXSM_Click);
            // 
            // Btn_WSSB
            // 
            this.Btn_WSSB.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_WSSB.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_WSSB.HoverImage")));
            this.Btn_WSSB.Image = ((System.Drawing.Image)(resources.GetObject("Btn_WSSB.Image")));
            this.Btn_WSSB.ImagePaddingHorizontal = 0;
            this.Btn_WSSB.ImagePaddingVertical = 0;
            this.Btn_WSSB.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_WSSB.Name = "Btn_WSSB";
            this.Btn_WSSB.Text = "buttonItem7";
            this.Btn_WSSB.Click += new System.EventHandler(this.Btn_WSSB_Click);
            // 
            // Btn_DZJS
            // 
            this.Btn_DZJS.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_DZJS.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_DZJS.HoverImage")));
            this.Btn_DZJS.Image = ((System.Drawing.Image)(resources.GetObject("Btn_DZJS.Image")));
            this.Btn_DZJS.ImagePaddingHorizontal = 0;
            this.Btn_DZJS.ImagePaddingVertical = 0;
            this.Btn_DZJS.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_DZJS.Name = "Btn_DZJS";
            this.Btn_DZJS.Text = "buttonItem1";
            this.Btn_DZJS.Click += new System.EventHandler(this.Btn_DZJS_Click);
            // 
            // Btn_SBJSCX
            // 
            this.Btn_SBJSCX.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_SBJSCX.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_SBJSCX.HoverImage")));
            this.Btn_SBJSCX.Image = ((System.Drawing.Image)(resources.GetObject("Btn_SBJSCX.Image")));
            this.Btn_SBJSCX.ImagePaddingHorizontal = 0;
            this.Btn_SBJSCX.ImagePaddingVertical = 0;
            this.Btn_SBJSCX.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_SBJSCX.Name = "Btn_SBJSCX";
            this.Btn_SBJSCX.Text = "buttonItem8";
            this.Btn_SBJSCX.Click += new System.EventHandler(this.Btn_SBJSCX_Click);
            // 
            // Btn_BCSB
            // 
            this.Btn_BCSB.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_BCSB.HoverImage = ((System.Drawing.Image)(resources.GetObject("Btn_BCSB.HoverImage")));
            this.Btn_BCSB.Image = ((System.Drawing.Image)(resources.GetObject("Btn_BCSB.Image")));
            this.Btn_BCSB.ImagePaddingHorizontal = 0;
            this.Btn_BCSB.ImagePaddingVertical = 0;
            this.Btn_BCSB.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_BCSB.Name = "Btn_BCSB";
            this.Btn_BCSB.Text = "buttonItem9";
            this.Btn_BCSB.Click += new System.EventHandler(this.Btn_BCSB_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(118, 49);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 7;
            this.labelX1.Text = "<font color=\"#FFFFFF\">艾易税2018</font>";
            // 
            // Pan_Footer
            // 
            this.Pan_Footer.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Footer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Pan_Footer.Location = new System.Drawing.Point(1, 766);
            this.Pan_Footer.Name = "Pan_Footer";
            this.Pan_Footer.Size = new System.Drawing.Size(1207, 20);
            this.Pan_Footer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Footer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Pan_Footer.Style.ForeColor.Color = System.Drawing.Color.White;
            this.Pan_Footer.Style.GradientAngle = 90;
            this.Pan_Footer.TabIndex = 1;
            this.Pan_Footer.Text = "示例软件有限公司提供技术支持";
            // 
            // Pan_Body
            // 
            this.Pan_Body.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Body.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pan_Body.Location = new System.Drawing.Point(1, 138);
            this.Pan_Body.Name = "Pan_Body";
            this.Pan_Body.Size = new System.Drawing.Size(1207, 628);
            this.Pan_Body.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Body.Style.BackColor1.Color = System.Drawing.Color.White;
            this.Pan_Body.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Pan_Body.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Pan_Body.Style.GradientAngle = 90;
            this.Pan_Body.TabIndex = 2;
            this.Pan_Body.Text = "panelEx1";
            // 
            // Ofd_Select
            // 
            this.Ofd_Select.Filter = "Excel文件|*.xls;*.xlsx";
            // 
            // Frm_HSQJ
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderThickness = new DevComponents.DotNetBar.Metro.Thickness(0D, 0D, 0D, 1D);
            this.ClientSize = new System.Drawing.Size(1209, 787);
            this.Controls.Add(this.Pan_Body);
            this.Controls.Add(this.Pan_Footer);
            this.Controls.Add(this.Pan_Header);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 700);
            this.Name = "Frm_HSQJ";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "汇算清缴";
            this.Load += new System.EventHandler(this.Frm_ZnsbLoc_Load);
            this.Pan_Header.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.PanelEx Pan_Header;
        private DevComponents.DotNetBar.ItemPanel Item_Nav;
        private ALLETRO.Controls.FormButtons formButtons1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.PanelEx Pan_Footer;
        private DevComponents.DotNetBar.PanelEx Pan_Body;
        private DevComponents.DotNetBar.ButtonItem Btn_SY;
        private DevComponents.DotNetBar.ButtonItem Btn_JCSZ;
        private DevComponents.DotNetBar.ButtonItem Btn_ZNXB;
        private DevComponents.DotNetBar.ButtonItem Btn_ZDXB;
        private DevComponents.DotNetBar.ButtonItem Btn_SBBTX;
        private DevComponents.DotNetBar.ButtonItem Btn_FXSM;
        private DevComponents.DotNetBar.ButtonItem Btn_WSSB;
        private DevComponents.DotNetBar.ButtonItem Btn_SBJSCX;
        private DevComponents.DotNetBar.ButtonItem Btn_BCSB;
        private DevComponents.DotNetBar.ButtonItem Btn_DZJS;
        private System.Windows.Forms.OpenFileDialog Ofd_Select;
    }
}
