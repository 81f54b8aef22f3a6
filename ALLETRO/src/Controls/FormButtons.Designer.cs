namespace ALLETRO.Controls
{
    partial class FormButtons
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Btn_Close = new System.Windows.Forms.Button();
            this.Btn_Max = new System.Windows.Forms.Button();
            this.Btn_Min = new System.Windows.Forms.Button();
            this.Btn_Skin = new System.Windows.Forms.Button();
            this.Btn_Menu = new System.Windows.Forms.Button();
            this.Btn_Help = new System.Windows.Forms.Button();
            this.Menu_Help = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Item_Set = new System.Windows.Forms.ToolStripMenuItem();
            this.Item_Update = new System.Windows.Forms.ToolStripMenuItem();
            this.Item_Feed = new System.Windows.Forms.ToolStripMenuItem();
            this.Item_Info = new System.Windows.Forms.ToolStripMenuItem();
            this.Item_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.Tip_Buttons = new System.Windows.Forms.ToolTip(this.components);
            this.Menu_Help.SuspendLayout();
            this.SuspendLayout();
            // 
            // Btn_Close
            // 
            this.Btn_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Close.Dock = System.Windows.Forms.DockStyle.Right;
            this.Btn_Close.FlatAppearance.BorderSize = 0;
            this.Btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Close.ForeColor = System.Drawing.Color.White;
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.Size = new System.Drawing.Size(25, 31);
            this.Btn_Close.TabIndex = 0;
            this.Btn_Close.TabStop = false;
            this.Btn_Close.Text = "×";
            this.Tip_Buttons.SetToolTip(this.Btn_Close, "关闭");
            this.Btn_Close.UseVisualStyleBackColor = false;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // Btn_Max
            // 
            this.Btn_Max.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Max.Dock = System.Windows.Forms.DockStyle.Right;
            this.Btn_Max.FlatAppearance.BorderSize = 0;
            this.Btn_Max.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Max.ForeColor = System.Drawing.Color.White;
            this.Btn_Max.Name = "Btn_Max";
            this.Btn_Max.Size = new System.Drawing.Size(25, 31);
            this.Btn_Max.TabIndex = 1;
            this.Btn_Max.TabStop = false;
            this.Btn_Max.Text = "□";
            this.Tip_Buttons.SetToolTip(this.Btn_Max, "最大化");
            this.Btn_Max.UseVisualStyleBackColor = false;
            this.Btn_Max.Click += new System.EventHandler(this.Btn_Max_Click);
            // 
            // Btn_Min
            // 
            this.Btn_Min.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Min.Dock = System.Windows.Forms.DockStyle.Right;
            this.Btn_Min.FlatAppearance.BorderSize = 0;
            this.Btn_Min.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Min.ForeColor = System.Drawing.Color.White;
            this.Btn_Min.Name = "Btn_Min";
            this.Btn_Min.Size = new System.Drawing.Size(25, 31);
            this.Btn_Min.TabIndex = 2;
            this.Btn_Min.TabStop = false;
            this.Btn_Min.Text = "—";
            this.Tip_Buttons.SetToolTip(this.Btn_Min, "最小化");
            this.Btn_Min.UseVisualStyleBackColor = false;
            this.Btn_Min.Click += new System.EventHandler(this.Btn_Min_Click);
            // 
            // Btn_Skin
            // 
            this.Btn_Skin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Skin.Dock = System.Windows.Forms.DockStyle.Right;
            this.Btn_Skin.FlatAppearance.BorderSize = 0;
            this.Btn_Skin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Skin.ForeColor = System.Drawing.Color.White;
            this.Btn_Skin.Name = "Btn_Skin";
            this.Btn_Skin.Size = new System.Drawing.Size(25, 31);
            this.Btn_Skin.TabIndex = 3;
            this.Btn_Skin.TabStop = false;
            this.Btn_Skin.Text = "◐";
            this.Tip_Buttons.SetToolTip(this.Btn_Skin, "换肤");
            this.Btn_Skin.UseVisualStyleBackColor = false;
            this.Btn_Skin.Click += new System.EventHandler(this.Btn_Skin_Click);
            // 
            // Btn_Menu
            // 
            this.Btn_Menu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Menu.ContextMenuStrip = this.Menu_Help;
            this.Btn_Menu.Dock = System.Windows.Forms.DockStyle.Right;
            this.Btn_Menu.FlatAppearance.BorderSize = 0;
            this.Btn_Menu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Menu.ForeColor = System.Drawing.Color.White;
            this.Btn_Menu.Name = "Btn_Menu";
            this.Btn_Menu.Size = new System.Drawing.Size(12, 31);
            this.Btn_Menu.TabIndex = 4;
            this.Btn_Menu.TabStop = false;
            this.Btn_Menu.Text = "▾";
            this.Tip_Buttons.SetToolTip(this.Btn_Menu, "菜单");
            this.Btn_Menu.UseVisualStyleBackColor = false;
            this.Btn_Menu.Click += new System.EventHandler(this.Btn_Menu_Click);
            // 
            // Btn_Help
            // 
            this.Btn_Help.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Help.Dock = System.Windows.Forms.DockStyle.Right;
            this.Btn_Help.FlatAppearance.BorderSize = 0;
            this.Btn_Help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Help.ForeColor = System.Drawing.Color.White;
            this.Btn_Help.Name = "Btn_Help";
            this.Btn_Help.Size = new System.Drawing.Size(25, 31);
            this.Btn_Help.TabIndex = 5;
            this.Btn_Help.TabStop = false;
            this.Btn_Help.Text = "?";
            this.Tip_Buttons.SetToolTip(this.Btn_Help, "帮助");
            this.Btn_Help.UseVisualStyleBackColor = false;
            this.Btn_Help.Click += new System.EventHandler(this.Btn_Help_Click);
            // 
            // Menu_Help
            // 
            this.Menu_Help.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Item_Set,
            this.Item_Update,
            this.Item_Feed,
            this.Item_Info,
            this.Item_Exit});
            this.Menu_Help.Name = "Menu_Help";
            // 
            // Item_Set
            // 
            this.Item_Set.Name = "Item_Set";
            this.Item_Set.Text = "系统设置";
            this.Item_Set.Click += new System.EventHandler(this.Item_Set_Click);
            // 
            // Item_Update
            // 
            this.Item_Update.Name = "Item_Update";
            this.Item_Update.Text = "在线升级";
            this.Item_Update.Click += new System.EventHandler(this.Item_Update_Click);
            // 
            // Item_Feed
            // 
            this.Item_Feed.Name = "Item_Feed";
            this.Item_Feed.Text = "意见反馈";
            this.Item_Feed.Click += new System.EventHandler(this.Item_Feed_Click);
            // 
            // Item_Info
            // 
            this.Item_Info.Name = "Item_Info";
            this.Item_Info.Text = "关于";
            this.Item_Info.Click += new System.EventHandler(this.Item_Info_Click);
            // 
            // Item_Exit
            // 
            this.Item_Exit.Name = "Item_Exit";
            this.Item_Exit.Text = "退出";
            this.Item_Exit.Click += new System.EventHandler(this.Item_Exit_Click);
            // 
            // FormButtons
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.Btn_Help);
            this.Controls.Add(this.Btn_Menu);
            this.Controls.Add(this.Btn_Skin);
            this.Controls.Add(this.Btn_Min);
            this.Controls.Add(this.Btn_Max);
            this.Controls.Add(this.Btn_Close);
            this.Name = "FormButtons";
            this.Size = new System.Drawing.Size(137, 31);
            this.Menu_Help.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Btn_Close;
        private System.Windows.Forms.Button Btn_Max;
        private System.Windows.Forms.Button Btn_Min;
        private System.Windows.Forms.Button Btn_Skin;
        private System.Windows.Forms.Button Btn_Menu;
        private System.Windows.Forms.Button Btn_Help;
        private System.Windows.Forms.ContextMenuStrip Menu_Help;
        private System.Windows.Forms.ToolStripMenuItem Item_Set;
        private System.Windows.Forms.ToolStripMenuItem Item_Update;
        private System.Windows.Forms.ToolStripMenuItem Item_Feed;
        private System.Windows.Forms.ToolStripMenuItem Item_Info;
        private System.Windows.Forms.ToolStripMenuItem Item_Exit;
        private System.Windows.Forms.ToolTip Tip_Buttons;
    }
}
