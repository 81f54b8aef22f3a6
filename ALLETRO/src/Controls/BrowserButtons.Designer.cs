namespace ALLETRO.Controls
{
    partial class BrowserButtons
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
            this.Btn_Back = new System.Windows.Forms.Button();
            this.Btn_Forward = new System.Windows.Forms.Button();
            this.Btn_Refurbish = new System.Windows.Forms.Button();
            this.Tip_Buttons = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // Btn_Back
            // 
            this.Btn_Back.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Back.FlatAppearance.BorderSize = 0;
            this.Btn_Back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Back.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.Btn_Back.ForeColor = System.Drawing.Color.White;
            this.Btn_Back.Location = new System.Drawing.Point(0, 0);
            this.Btn_Back.Name = "Btn_Back";
            this.Btn_Back.Size = new System.Drawing.Size(32, 29);
            this.Btn_Back.TabIndex = 0;
            this.Btn_Back.TabStop = false;
            this.Btn_Back.Text = "<";
            this.Tip_Buttons.SetToolTip(this.Btn_Back, "后退");
            this.Btn_Back.UseVisualStyleBackColor = false;
            this.Btn_Back.Click += new System.EventHandler(this.Btn_Back_Click);
            // 
            // Btn_Forward
            // 
            this.Btn_Forward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Forward.FlatAppearance.BorderSize = 0;
            this.Btn_Forward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Forward.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.Btn_Forward.ForeColor = System.Drawing.Color.White;
            this.Btn_Forward.Location = new System.Drawing.Point(32, 0);
            this.Btn_Forward.Name = "Btn_Forward";
            this.Btn_Forward.Size = new System.Drawing.Size(32, 29);
            this.Btn_Forward.TabIndex = 1;
            this.Btn_Forward.TabStop = false;
            this.Btn_Forward.Text = ">";
            this.Tip_Buttons.SetToolTip(this.Btn_Forward, "前进");
            this.Btn_Forward.UseVisualStyleBackColor = false;
            this.Btn_Forward.Click += new System.EventHandler(this.Btn_Forward_Click);
            // 
            // Btn_Refurbish
            // 
            this.Btn_Refurbish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Refurbish.FlatAppearance.BorderSize = 0;
            this.Btn_Refurbish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Refurbish.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.Btn_Refurbish.ForeColor = System.Drawing.Color.White;
            this.Btn_Refurbish.Location = new System.Drawing.Point(64, 0);
            this.Btn_Refurbish.Name = "Btn_Refurbish";
            this.Btn_Refurbish.Size = new System.Drawing.Size(32, 29);
            this.Btn_Refurbish.TabIndex = 2;
            this.Btn_Refurbish.TabStop = false;
            this.Btn_Refurbish.Text = "↻";
            this.Tip_Buttons.SetToolTip(this.Btn_Refurbish, "刷新");
            this.Btn_Refurbish.UseVisualStyleBackColor = false;
            this.Btn_Refurbish.Click += new System.EventHandler(this.Btn_Refurbish_Click);
            // 
            // BrowserButtons
            // 
            this.Controls.Add(this.Btn_Back);
            this.Controls.Add(this.Btn_Forward);
            this.Controls.Add(this.Btn_Refurbish);
            this.Name = "BrowserButtons";
            this.Size = new System.Drawing.Size(97, 29);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Btn_Back;
        private System.Windows.Forms.Button Btn_Forward;
        private System.Windows.Forms.Button Btn_Refurbish;
        private System.Windows.Forms.ToolTip Tip_Buttons;
    }
}
