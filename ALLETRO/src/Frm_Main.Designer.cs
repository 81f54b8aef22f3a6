using ALLETRO.Controls;
namespace ALLETRO
{
    partial class Frm_Main
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Main));
            this.Pan_Header = new DevComponents.DotNetBar.PanelEx();
            this.formButtons1 = new ALLETRO.Controls.FormButtons();
            this.Btn_Login = new DevComponents.DotNetBar.ButtonX();
            this.Btn_Logout = new DevComponents.DotNetBar.ButtonX();
            this.Lab_Title = new DevComponents.DotNetBar.LabelX();
            this.Item_Nav = new DevComponents.DotNetBar.ItemPanel();
            this.Btn_Wdsy = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Wybs = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Wdkf = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Csbb = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Fxzl = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Wshy = new DevComponents.DotNetBar.ButtonItem();
            this.Btn_Grzx = new DevComponents.DotNetBar.ButtonItem();
            this.lab_User = new DevComponents.DotNetBar.LabelX();
            this.Lab_VIP = new DevComponents.DotNetBar.LabelX();
            this.Lab_Nick = new DevComponents.DotNetBar.LabelX();
            this.Pic_Head = new System.Windows.Forms.PictureBox();
            this.Pan_Footer = new DevComponents.DotNetBar.PanelEx();
            this.Pan_Body = new DevComponents.DotNetBar.PanelEx();
            this.Noti_Main = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.在线升级ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示主窗口ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StyleManger = new DevComponents.DotNetBar.StyleManager(this.components);
            this.Pan_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Head)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Pan_Header
            // 
            this.Pan_Header.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Header.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Header.Controls.Add(this.formButtons1);
            this.Pan_Header.Controls.Add(this.Btn_Login);
            this.Pan_Header.Controls.Add(this.Btn_Logout);
            this.Pan_Header.Controls.Add(this.Lab_Title);
            this.Pan_Header.Controls.Add(this.Item_Nav);
            this.Pan_Header.Controls.Add(this.lab_User);
            this.Pan_Header.Controls.Add(this.Lab_VIP);
            this.Pan_Header.Controls.Add(this.Lab_Nick);
            this.Pan_Header.Controls.Add(this.Pic_Head);
            this.Pan_Header.Cursor = System.Windows.Forms.Cursors.Default;
            this.Pan_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.Pan_Header.Location = new System.Drawing.Point(1, 1);
            this.Pan_Header.Margin = new System.Windows.Forms.Padding(0);
            this.Pan_Header.Name = "Pan_Header";
            this.Pan_Header.Size = new System.Drawing.Size(998, 130);
            this.Pan_Header.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Header.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))));
            this.Pan_Header.Style.BorderWidth = 0;
            this.Pan_Header.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.Pan_Header.Style.GradientAngle = 90;
            this.Pan_Header.TabIndex = 0;
            this.Pan_Header.DoubleClick += new System.EventHandler(this.Pan_Header_DoubleClick);
            this.Pan_Header.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pan_Header_MouseDown);
            // 
            // formButtons1
            // 
            this.formButtons1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.formButtons1.ForeColor = System.Drawing.Color.Black;
            this.formButtons1.Location = new System.Drawing.Point(860, 0);
            this.formButtons1.Name = "formButtons1";
            this.formButtons1.ShowClose = true;
            this.formButtons1.ShowHelp = true;
            this.formButtons1.ShowMax = true;
            this.formButtons1.ShowMin = true;
            this.formButtons1.ShowSkin = true;
            this.formButtons1.Size = new System.Drawing.Size(138, 31);
            this.formButtons1.TabIndex = 0;
            this.formButtons1.Win = this;
            // 
            // Btn_Login
            // 
            this.Btn_Login.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Btn_Login.AutoSize = true;
            this.Btn_Login.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Login.FadeEffect = false;
            this.Btn_Login.FocusCuesEnabled = false;
            this.Btn_Login.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn_Login.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Login.Image = global::ALLETRO.Properties.Resources.登录;
            this.Btn_Login.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.Btn_Login.Location = new System.Drawing.Point(100, 48);
            this.Btn_Login.Name = "Btn_Login";
            this.Btn_Login.Size = new System.Drawing.Size(90, 36);
            this.Btn_Login.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.Btn_Login.TabIndex = 2;
            this.Btn_Login.Text = "请登录";
            this.Btn_Login.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.Btn_Login.TextColor = System.Drawing.Color.White;
            this.Btn_Login.Click += new System.EventHandler(this.Btn_Login_Click);
            // 
            // Btn_Logout
            // 
            this.Btn_Logout.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Btn_Logout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Logout.FadeEffect = false;
            this.Btn_Logout.FocusCuesEnabled = false;
            this.Btn_Logout.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn_Logout.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Logout.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Logout.Image")));
            this.Btn_Logout.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.Btn_Logout.ImageTextSpacing = -5;
            this.Btn_Logout.Location = new System.Drawing.Point(190, 49);
            this.Btn_Logout.Name = "Btn_Logout";
            this.Btn_Logout.Size = new System.Drawing.Size(55, 20);
            this.Btn_Logout.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.Btn_Logout.TabIndex = 2;
            this.Btn_Logout.Text = "退出";
            this.Btn_Logout.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.Btn_Logout.TextColor = System.Drawing.Color.White;
            this.Btn_Logout.Tooltip = "退出登录";
            this.Btn_Logout.Visible = false;
            this.Btn_Logout.Click += new System.EventHandler(this.Btn_Logout_Click);
            // 
            // Lab_Title
            // 
            this.Lab_Title.AutoSize = true;
            this.Lab_Title.BackgroundStyle.Class = "";
            this.Lab_Title.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Lab_Title.Font = new System.Drawing.Font("黑体", 10F);
            this.Lab_Title.ForeColor = System.Drawing.Color.Black;
            this.Lab_Title.Location = new System.Drawing.Point(8, 6);
            this.Lab_Title.Name = "Lab_Title";
            this.Lab_Title.Size = new System.Drawing.Size(74, 18);
            this.Lab_Title.TabIndex = 4;
            this.Lab_Title.Text = "<font color=\"#FFFFFF\">ABC财税专家</font>";
            // 
            // Item_Nav
            // 
            this.Item_Nav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Item_Nav.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.Item_Nav.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.Item_Nav.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.Item_Nav.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.Item_Nav.BackgroundStyle.Class = "DataGridViewBorder";
            this.Item_Nav.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Item_Nav.ContainerControlProcessDialogKey = true;
            this.Item_Nav.FadeEffect = false;
            this.Item_Nav.ForeColor = System.Drawing.Color.Black;
            this.Item_Nav.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.Item_Nav.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.Btn_Wdsy,
            this.Btn_Wybs,
            this.Btn_Wdkf,
            this.Btn_Csbb,
            this.Btn_Fxzl,
            this.Btn_Wshy,
            this.Btn_Grzx});
            this.Item_Nav.ItemSpacing = 15;
            this.Item_Nav.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.Item_Nav.Location = new System.Drawing.Point(340, 26);
            this.Item_Nav.Name = "Item_Nav";
            this.Item_Nav.ShowToolTips = false;
            this.Item_Nav.Size = new System.Drawing.Size(637, 110);
            this.Item_Nav.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Item_Nav.TabIndex = 3;
            this.Item_Nav.Text = "itemPanel1";
            this.Item_Nav.ItemClick += new System.EventHandler(this.Item_Nav_ItemClick);
            // 
            // Btn_Wdsy
            // 
            this.Btn_Wdsy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Wdsy.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Wdsy.HoverImage = global::ALLETRO.Properties.Resources.我的首页1;
            this.Btn_Wdsy.Image = global::ALLETRO.Properties.Resources.我的首页;
            this.Btn_Wdsy.ImagePaddingHorizontal = 0;
            this.Btn_Wdsy.ImagePaddingVertical = 0;
            this.Btn_Wdsy.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Btn_Wdsy.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_Wdsy.Name = "Btn_Wdsy";
            this.Btn_Wdsy.Click += new System.EventHandler(this.Btn_Wdsy_Click);
            // 
            // Btn_Wybs
            // 
            this.Btn_Wybs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Wybs.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Wybs.HoverImage = global::ALLETRO.Properties.Resources.我的企业1;
            this.Btn_Wybs.Image = global::ALLETRO.Properties.Resources.我的企业;
            this.Btn_Wybs.ImagePaddingHorizontal = 0;
            this.Btn_Wybs.ImagePaddingVertical = 0;
            this.Btn_Wybs.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Btn_Wybs.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_Wybs.Name = "Btn_Wybs";
            this.Btn_Wybs.Click += new System.EventHandler(this.Btn_Wybs_Click);
            // 
            // Btn_Wdkf
            // 
            this.Btn_Wdkf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Wdkf.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Wdkf.HoverImage = global::ALLETRO.Properties.Resources.我的客服1;
            this.Btn_Wdkf.Image = global::ALLETRO.Properties.Resources.我的客服;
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
            this.Btn_Csbb.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Csbb.HoverImage = global::ALLETRO.Properties.Resources.财税帮帮1;
            this.Btn_Csbb.Image = global::ALLETRO.Properties.Resources.财税帮帮;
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
            this.Btn_Fxzl.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Fxzl.HoverImage = global::ALLETRO.Properties.Resources.发现之旅1;
            this.Btn_Fxzl.Image = global::ALLETRO.Properties.Resources.发现之旅;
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
            this.Btn_Wshy.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Wshy.HoverImage = global::ALLETRO.Properties.Resources.我是会员1;
            this.Btn_Wshy.Image = global::ALLETRO.Properties.Resources.我是会员;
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
            this.Btn_Grzx.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.Btn_Grzx.HoverImage = global::ALLETRO.Properties.Resources.个人中心1;
            this.Btn_Grzx.Image = global::ALLETRO.Properties.Resources.个人中心;
            this.Btn_Grzx.ImagePaddingHorizontal = 0;
            this.Btn_Grzx.ImagePaddingVertical = 0;
            this.Btn_Grzx.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Btn_Grzx.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Btn_Grzx.Name = "Btn_Grzx";
            this.Btn_Grzx.Click += new System.EventHandler(this.Btn_Grzx_Click);
            // 
            // lab_User
            // 
            this.lab_User.AutoSize = true;
            this.lab_User.BackgroundStyle.Class = "";
            this.lab_User.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lab_User.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_User.ForeColor = System.Drawing.Color.Black;
            this.lab_User.Location = new System.Drawing.Point(100, 69);
            this.lab_User.Name = "lab_User";
            this.lab_User.Size = new System.Drawing.Size(0, 2);
            this.lab_User.TabIndex = 1;
            this.lab_User.Text = "<font color=\"#FFFFFF\"></font>";
            // 
            // Lab_VIP
            // 
            this.Lab_VIP.AutoSize = true;
            this.Lab_VIP.BackgroundStyle.Class = "";
            this.Lab_VIP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Lab_VIP.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_VIP.ForeColor = System.Drawing.Color.Black;
            this.Lab_VIP.Location = new System.Drawing.Point(100, 88);
            this.Lab_VIP.Name = "Lab_VIP";
            this.Lab_VIP.Size = new System.Drawing.Size(0, 2);
            this.Lab_VIP.TabIndex = 1;
            this.Lab_VIP.Text = "<font color=\"#FFFFFF\"></font>";
            // 
            // Lab_Nick
            // 
            this.Lab_Nick.AutoSize = true;
            this.Lab_Nick.BackgroundStyle.Class = "";
            this.Lab_Nick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Lab_Nick.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_Nick.ForeColor = System.Drawing.Color.Black;
            this.Lab_Nick.Location = new System.Drawing.Point(100, 48);
            this.Lab_Nick.Name = "Lab_Nick";
            this.Lab_Nick.Size = new System.Drawing.Size(0, 2);
            this.Lab_Nick.TabIndex = 1;
            this.Lab_Nick.Text = "<font color=\"#FFFFFF\"></font>";
            // 
            // Pic_Head
            // 
            this.Pic_Head.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))));
            this.Pic_Head.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_Head.ForeColor = System.Drawing.Color.Black;
            this.Pic_Head.Image = ((System.Drawing.Image)(resources.GetObject("Pic_Head.Image")));
            this.Pic_Head.Location = new System.Drawing.Point(31, 52);
            this.Pic_Head.Name = "Pic_Head";
            this.Pic_Head.Size = new System.Drawing.Size(60, 51);
            this.Pic_Head.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Pic_Head.TabIndex = 0;
            this.Pic_Head.TabStop = false;
            this.Pic_Head.Click += new System.EventHandler(this.Pic_Head_Click);
            // 
            // Pan_Footer
            // 
            this.Pan_Footer.CanvasColor = System.Drawing.SystemColors.Control;
            this.Pan_Footer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.Pan_Footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Pan_Footer.Location = new System.Drawing.Point(1, 677);
            this.Pan_Footer.Name = "Pan_Footer";
            this.Pan_Footer.Size = new System.Drawing.Size(998, 22);
            this.Pan_Footer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Footer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Pan_Footer.Style.ForeColor.Color = System.Drawing.Color.White;
            this.Pan_Footer.Style.GradientAngle = 90;
            this.Pan_Footer.TabIndex = 1;
            this.Pan_Footer.Text = "示例科技有限公司 技术支持";
            // 
            // Pan_Body
            // 
            this.Pan_Body.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Pan_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pan_Body.Location = new System.Drawing.Point(1, 131);
            this.Pan_Body.Name = "Pan_Body";
            this.Pan_Body.Size = new System.Drawing.Size(998, 546);
            this.Pan_Body.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Pan_Body.Style.BackColor1.Color = System.Drawing.Color.White;
            this.Pan_Body.Style.BackColor2.Color = System.Drawing.Color.White;
            this.Pan_Body.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Pan_Body.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.Pan_Body.Style.GradientAngle = 90;
            this.Pan_Body.TabIndex = 2;
            // 
            // Noti_Main
            // 
            this.Noti_Main.BalloonTipText = "Solmeren";
            this.Noti_Main.ContextMenuStrip = this.contextMenuStrip1;
            this.Noti_Main.Icon = ((System.Drawing.Icon)(resources.GetObject("Noti_Main.Icon")));
            this.Noti_Main.Text = "ABC财税专家2018";
            this.Noti_Main.Visible = true;
            this.Noti_Main.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Noti_Main_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.在线升级ToolStripMenuItem,
            this.显示主窗口ToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 70);
            // 
            // 在线升级ToolStripMenuItem
            // 
            this.在线升级ToolStripMenuItem.Name = "在线升级ToolStripMenuItem";
            this.在线升级ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.在线升级ToolStripMenuItem.Text = "在线升级";
            this.在线升级ToolStripMenuItem.Click += new System.EventHandler(this.在线升级ToolStripMenuItem_Click);
            // 
            // 显示主窗口ToolStripMenuItem
            // 
            this.显示主窗口ToolStripMenuItem.Name = "显示主窗口ToolStripMenuItem";
            this.显示主窗口ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.显示主窗口ToolStripMenuItem.Text = "打开主界面";
            this.显示主窗口ToolStripMenuItem.Click += new System.EventHandler(this.显示主窗口ToolStripMenuItem_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // StyleManger
            // 
            this.StyleManger.ManagerColorTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))));
            this.StyleManger.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Blue;
            this.StyleManger.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))))
                        , System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213))))));
            // 
            // Frm_Main
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(185)))), ((int)(((byte)(213)))));
            this.BorderThickness = new DevComponents.DotNetBar.Metro.Thickness(0D, 0D, 0D, 1D);
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.Pan_Body);
            this.Controls.Add(this.Pan_Footer);
            this.Controls.Add(this.Pan_Header);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 700);
            this.Name = "Frm_Main";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Main_FormClosing);
            this.Load += new System.EventHandler(this.Frm_Main_Load);
            this.Pan_Header.ResumeLayout(false);
            this.Pan_Header.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Head)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        DevComponents.DotNetBar.PanelEx Pan_Header;
        DevComponents.DotNetBar.PanelEx Pan_Footer;
        DevComponents.DotNetBar.PanelEx Pan_Body;
        DevComponents.DotNetBar.LabelX Lab_VIP;
        DevComponents.DotNetBar.LabelX Lab_Nick;
        DevComponents.DotNetBar.ButtonX Btn_Login;
        DevComponents.DotNetBar.ItemPanel Item_Nav;
        DevComponents.DotNetBar.ButtonItem Btn_Wdsy;
        DevComponents.DotNetBar.ButtonItem Btn_Wybs;
        DevComponents.DotNetBar.ButtonItem Btn_Wdkf;
        DevComponents.DotNetBar.ButtonItem Btn_Csbb;
        DevComponents.DotNetBar.ButtonItem Btn_Fxzl;
        DevComponents.DotNetBar.ButtonItem Btn_Wshy;
        DevComponents.DotNetBar.ButtonItem Btn_Grzx;
        DevComponents.DotNetBar.LabelX Lab_Title;
        System.Windows.Forms.PictureBox Pic_Head;
        System.Windows.Forms.NotifyIcon Noti_Main;
        System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem 在线升级ToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem 显示主窗口ToolStripMenuItem;
        DevComponents.DotNetBar.StyleManager StyleManger;
        DevComponents.DotNetBar.LabelX lab_User;
        DevComponents.DotNetBar.ButtonX Btn_Logout;
        private ALLETRO.Controls.FormButtons formButtons1;
    }
}
