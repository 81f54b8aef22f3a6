/*
 * Provides a borderless base window whose header panel acts as the title bar and resize border.
 * Mouse moves and presses on the header go through BaseDirection, which turns a form-client point
 * into a Win32 hit-test code. SetCursor then shows the matching arrow, and _pan_MouseDown hands
 * the code to the system move or size loop. CreateParams records whether DWM composition is on,
 * and WndProc reads that flag to extend the frame; without composition a drop-shadow class style
 * is used, and on XP a Frm_Glass companion window is shown. StartProgress and StopProgress raise
 * and lower a loading overlay above the body panel, and the overlay's spinner color can come from
 * a stored skin setting.
 */
using ABC.Tools;
using ALLETRO;
using ALLETRO.Domain;
using Chromium;
using Chromium.Event;
using ChromiumBrowser;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ALLETRO
{
    /// <summary>
    /// 标准窗口对象
    /// </summary>
    public class Frm_Base : Form
    {
        /// <summary>
        /// Margin layout passed by reference to DwmExtendFrameIntoClientArea, with the fields in
        /// the left, right, top, bottom order the native call reads.
        /// </summary>
        public struct MARGINS
        {
            public int leftWidth;
            public int rightWidth;
            public int topHeight;
            public int bottomHeight;
        }

        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        #region 按字段注释（方法包括全局变量）
        public int BORDER_WIDTH = 5;//边框大小（引用参数获取initialize）
        /// <summary>
        /// Companion glass window, created at most once, the first time the form becomes visible on
        /// XP outside design mode.
        /// </summary>
        ABC.Tools.Frm_Glass skin;//玻璃效果
        #endregion

        #region 窗口创建，释放 CreateHandle，DestroyHandle，构造函数
        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref int pfEnabled);


        const int CS_DROPSHADOW = 0x00020000;
        const int WM_NCPAINT = 0x0085;
        const int WM_ACTIVATEAPP = 0x001C;
        public const int DRAG = 123;
        /// <summary>
        /// Starts true and is overwritten by CreateParams whenever the creation parameters are
        /// read; WndProc reads it to decide whether to extend the DWM frame.
        /// </summary>
        bool m_aeroEnabled = true;

        /// <summary>
        /// On XP the glass window is created with this form as owner on the first change to
        /// visible, and the null check keeps later show and hide cycles from stacking more glass
        /// windows; both branches still call the base so VisibleChanged subscribers run.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if(this.Visible&&Vars.IsXP)
            {
                if (!DesignMode && skin == null)
                {
                    skin = new Frm_Glass(this);
                    skin.Show(this);
                }
                base.OnVisibleChanged(e);
            }
            else
            {
                base.OnVisibleChanged(e);
            }
        }

        /// <summary>
        /// 创建窗口对象的时候，加载皮肤库
        /// </summary>
        public Frm_Base()
        {

            InitializeComponent();

            if (!DesignMode)
            {
                // Runs after InitializeComponent because applying the skin recolors
                // circularProgress1, which must already exist.
                SetStyle();
            }
        }

        /// <summary>
        /// 设置皮肤
        /// </summary>
        public void SetStyle()
        {
            // Any failure while reading or applying the stored color, such as a value too short
            // for the three Substring calls, is swallowed and leaves the designer's spinner color.
            try
            {
                string colorStr = App.Get("", "skin", "");
                SetSkin(colorStr);
            }
            catch
            {
            }

        }

        /// <summary>
        /// 设置皮肤函数
        /// </summary>
        private void SetSkin(string colorstr)
        {

            // An empty or missing setting keeps the designer color and writes nothing back.
            if (string.IsNullOrEmpty(colorstr))
            {
                return;
            }

            // Example: "#00B7D7" trims to "00B7D7", and the slices "00", "B7" and "D7" give red 0,
            // green 183 and blue 215, taking the first byte of each decoded slice; only the first
            // six characters are read.
            colorstr = colorstr.Trim(new char[] { '#' });
            byte red = Safe.FromHex(colorstr.Substring(0, 2))[0];
            byte green = Safe.FromHex(colorstr.Substring(2, 2))[0];
            byte blue = Safe.FromHex(colorstr.Substring(4, 2))[0];

            Color c = Color.FromArgb(red, green, blue);

            circularProgress1.ProgressColor =c;

            // Stores the trimmed text back under the "skin" key, so later reads get it without the
            // '#'.
            App.Set("", "skin", colorstr, "");
            this.Refresh();
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // Composition is rechecked each time creation parameters are read, so a recreated
                // handle picks up the current DWM state.
                this.m_aeroEnabled = CheckAeroEnabled();

                CreateParams cp = base.CreateParams;
                // Without composition, DWM draws no shadow for a window that has no border, so the
                // class-level drop shadow is requested instead.
                if (!m_aeroEnabled)
                    cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }

        #endregion

        /// <summary>
        /// 是否支持Glass
        /// </summary>
        /// <returns></returns>
        private bool CheckAeroEnabled()
        {
            // DWM exists only from OS major version 6, so older systems report false without
            // calling into dwmapi.dll; the native call writes 1 into enabled when composition is
            // on.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                int enabled = 0;

                DwmIsCompositionEnabled(ref enabled);
                return (enabled == 1) ? true : false;
            }
            return false;
        }

        #region 窗口事件

        /// <summary>
        /// 设置响应范围函数
        /// </summary>
        protected virtual int BaseDirection(int x, int y, int padding_top=0)
        {
            // The results are the Win32 HT* hit-test codes, which is why _pan_MouseDown can pass
            // them as the WM_NCLBUTTONDOWN wParam.
            int direction = Win32.HTCLIENT;

            // Each border band is 5 pixels wide, and corners are tested before single edges so a
            // point in a corner square gets the diagonal code. Example with width 1200: x = 1197
            // and y = 2 pass x > 1195 and 0 < y < 5, giving HTTOPRIGHT. Right and bottom bands are
            // measured from base.Width and base.Height, and the bottom bands move up by
            // padding_top.
            int x1 = 5;
            int y1 = 5;
            if ((x < x1) && ((y - padding_top) > 0) && (y < y1))
            {
                direction = Win32.HTTOPLEFT;
            }
            else if ((x < x1) && (y > (base.Height - y1-padding_top)))
            {
                direction = Win32.HTBOTTOMLEFT;
            }
            else if ((x > (base.Width - x1)) && (y > (base.Height - y1-padding_top)))
            {
                direction = Win32.HTBOTTOMRIGHT;
            }
            else if ((x > (base.Width - x1)) && ((y - padding_top) > 0) && (y < y1))
            {
                direction = Win32.HTTOPRIGHT;
            }
            else if (x < x1)
            {
                direction = Win32.HTLEFT;
            }
            else if (x > (base.Width - x1))
            {
                direction = Win32.HTRIGHT;
            }
            else if ((y - padding_top) > 0 && (y < y1))
            {
                direction = Win32.HTTOP;
            }
            else if (y > (base.Height - y1 - padding_top))
            {
                direction = Win32.HTBOTTOM;
            }
            return direction;
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void _pan_MouseDown(object sender, MouseEventArgs e)
        {
            // The mouse position is read again and mapped into form coordinates instead of using
            // e.Location, which is relative to the header placed at (1, 1), because BaseDirection
            // measures against the form's size.
            Point point = this.PointToClient(Control.MousePosition);
            int direction = BaseDirection(point.X, point.Y, 0);
            if (direction != Win32.HTCLIENT)
            {
                // Releases the panel's mouse capture so the system move or size loop can take the
                // mouse. WM_NCLBUTTONDOWN is sent with the edge code.
                Win32.ReleaseCapture();
                Win32.PostMessage(this.Handle, Win32.WM_NCLBUTTONDOWN, direction, 0);
            }
            else
            {
                Win32.ReleaseCapture();
                // WM_SYSCOMMAND with SC_MOVE combined with HTCAPTION starts
                // a window drag from the header.
                Win32.SendMessage(this.Handle, Win32.WM_SYSCOMMAND, Win32.SC_MOVE | Win32.HTCAPTION, 0);
            }
        }

        /// <summary>
        /// 最小化窗口
        /// </summary>
        private void _Lab_Min_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void _Lab_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void Frm_Base_FormClosing(object sender, FormClosingEventArgs e)
        {
            ChromiumConfig.Close();
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NCPAINT:
                case 0x0086:
                    // While composition is on, each of these two non-client messages sets the
                    // window attribute again and extends the DWM frame one pixel into every side
                    // of the client area; the message still reaches the base handler afterwards.
                    if (m_aeroEnabled)
                    {
                        int attrValue = 2;
                        DwmSetWindowAttribute(this.Handle, 2, ref attrValue, 4);

                        MARGINS margins = new MARGINS()
                        {
                            bottomHeight = 1,
                            leftWidth = 1,
                            rightWidth = 1,
                            topHeight = 1
                        };
                        DwmExtendFrameIntoClientArea(this.Handle, ref margins);
                    }
                    break;
                default:
                    break;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region 进度条
        public void StartProgress()
        {
            // Example with the 1200 x 800 form and the 283 x 150 panel1: Left = 600 - 141 = 459
            // and Top = 400 - 150 + 40 = 290.
            this.panel1.Left = this.Width / 2 - this.panel1.Width / 2;
            // BringToFront lifts the overlay above _pan_Body, so the body stays covered while
            // loading.
            this.panel1.Top = this.Height / 2 - this.panel1.Height+40;			this.panel_progress.BringToFront();
            this.circularProgress1.IsRunning = true;
        }

        public void StopProgress()
        {
            // The overlay is sent behind the body instead of being hidden, and the spinner stops.
            this.panel_progress.SendToBack();
            this.circularProgress1.IsRunning = false;
        }
        #endregion

        #region 全局光标处理
        const int cCaption = 32;
        const int cGrip = 16;

        private void _Pan_Head_MouseEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// HTCLIENT leaves the cursor unchanged. Left/right are horizontal, top/bottom vertical,
        /// top-right/bottom-left NE-SW, and top-left/bottom-right NW-SE.
        /// </summary>
        public void SetCursor(int dir)
        {
            // HTCLIENT returns without touching Cursor, so callers must restore the default arrow
            // themselves, as _Pan_Head_MouseMove does.
            if (dir != Win32.HTCLIENT)
            {
                switch (dir)
                {
                    case Win32.HTLEFT:
                        this.Cursor = Cursors.SizeWE;
                        return;
                    case Win32.HTRIGHT:
                        this.Cursor = Cursors.SizeWE;
                        return;
                    case Win32.HTTOP:
                        this.Cursor = Cursors.SizeNS;
                        return;
                    case Win32.HTBOTTOM:
                        this.Cursor = Cursors.SizeNS;
                        return;
                    case Win32.HTBOTTOMLEFT:
                        this.Cursor = Cursors.SizeNESW;
                        return;
                    case Win32.HTTOPRIGHT:
                        this.Cursor = Cursors.SizeNESW;
                        return;
                    case Win32.HTBOTTOMRIGHT:
                        this.Cursor = Cursors.SizeNWSE;
                        return;
                    case Win32.HTTOPLEFT:
                        this.Cursor = Cursors.SizeNWSE;
                        return;
                    default:
                        this.Cursor = Cursors.Default;
                        return;
                }
            }
        }

        private void _Pan_Head_MouseMove(object sender, MouseEventArgs e)
        {
            // Evaluated on every move, so leaving an edge band resets the arrow; the cursor is set
            // on the form, and the header shows it because the header sets no cursor of its own.
            Point point = this.PointToClient(Control.MousePosition);
            int direction = this.BaseDirection(point.X, point.Y, 0);
            if (direction != Win32.HTCLIENT)
            {
                SetCursor(direction);
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// 最大化窗口
        /// </summary>
        private void _Lab_Max_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                // The size is capped at the primary screen's working area before maximizing, so
                // the borderless window stops at the working area instead of filling the whole
                // screen; the cap stays after restoring.
                this.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                this.WindowState = FormWindowState.Maximized;
            }
        }

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Protected so derived windows can hide the header, fill the body and set the title, as
        /// Frm_CefBrowser does.
        /// </summary>
        protected System.Windows.Forms.Panel _Pan_Head;
        protected System.Windows.Forms.Panel _pan_Body;
        protected DevComponents.DotNetBar.LabelX _Lab_Title;
        protected System.Windows.Forms.Panel panel_progress;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.Windows.Forms.Timer timer_progress;
        private DevComponents.DotNetBar.LabelX label1;
        private System.Windows.Forms.Panel panel1;
        public ALLETRO.Controls.FormButtons formButtons1;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Children are added as header, overlay, then body, and earlier children sit higher in
        /// z-order, so the loading overlay starts in front of the body with the header above both.
        /// The 36-pixel top Padding keeps the two Fill panels below the 36-pixel header.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Base));
            this._Pan_Head = new System.Windows.Forms.Panel();
            this.formButtons1 = new ALLETRO.Controls.FormButtons();
            this._Lab_Title = new DevComponents.DotNetBar.LabelX();
            this._pan_Body = new System.Windows.Forms.Panel();
            this.panel_progress = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new DevComponents.DotNetBar.LabelX();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.timer_progress = new System.Windows.Forms.Timer(this.components);
            this._Pan_Head.SuspendLayout();
            this.panel_progress.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _Pan_Head
            // 
            this._Pan_Head.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._Pan_Head.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(188)))), ((int)(((byte)(213)))));
            this._Pan_Head.Controls.Add(this.formButtons1);
            this._Pan_Head.Controls.Add(this._Lab_Title);
            this._Pan_Head.Location = new System.Drawing.Point(1, 1);
            this._Pan_Head.Name = "_Pan_Head";
            this._Pan_Head.Size = new System.Drawing.Size(1199, 36);
            this._Pan_Head.TabIndex = 0;
            this._Pan_Head.MouseDown += new System.Windows.Forms.MouseEventHandler(this._pan_MouseDown);
            this._Pan_Head.MouseEnter += new System.EventHandler(this._Pan_Head_MouseEnter);
            this._Pan_Head.MouseMove += new System.Windows.Forms.MouseEventHandler(this._Pan_Head_MouseMove);
            // 
            // formButtons1
            // 
            this.formButtons1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.formButtons1.Location = new System.Drawing.Point(1061, 3);
            this.formButtons1.Name = "formButtons1";
            this.formButtons1.ShowClose = true;
            this.formButtons1.ShowHelp = false;
            this.formButtons1.ShowMax = true;
            this.formButtons1.ShowMin = true;
            this.formButtons1.ShowSkin = false;
            this.formButtons1.Size = new System.Drawing.Size(135, 31);
            this.formButtons1.TabIndex = 3;
            this.formButtons1.Win = this;
            // 
            // _Lab_Title
            // 
            this._Lab_Title.AutoSize = true;
            this._Lab_Title.BackColor = System.Drawing.Color.Transparent;
            this._Lab_Title.Font = new System.Drawing.Font("黑体", 10F, System.Drawing.FontStyle.Bold);
            this._Lab_Title.ForeColor = System.Drawing.Color.White;
            this._Lab_Title.Location = new System.Drawing.Point(3, 12);
            this._Lab_Title.Name = "_Lab_Title";
            this._Lab_Title.Size = new System.Drawing.Size(67, 14);
            this._Lab_Title.TabIndex = 2;
            this._Lab_Title.Text = "测试窗口";
            // 
            // _pan_Body
            // 
            this._pan_Body.BackColor = System.Drawing.Color.WhiteSmoke;
            this._pan_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pan_Body.Location = new System.Drawing.Point(0, 36);
            this._pan_Body.Name = "_pan_Body";
            this._pan_Body.Size = new System.Drawing.Size(1200, 764);
            this._pan_Body.TabIndex = 1;
            // 
            // panel_progress
            // 
            this.panel_progress.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_progress.Controls.Add(this.panel1);
            this.panel_progress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_progress.Location = new System.Drawing.Point(0, 36);
            this.panel_progress.Name = "panel_progress";
            this.panel_progress.Size = new System.Drawing.Size(1200, 764);
            this.panel_progress.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.circularProgress1);
            this.panel1.Location = new System.Drawing.Point(391, 276);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(283, 150);
            this.panel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(145, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "加载中...";
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.Class = "";
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.FocusCuesEnabled = false;
            this.circularProgress1.Location = new System.Drawing.Point(74, 54);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Dot;
            this.circularProgress1.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(183)))), ((int)(((byte)(215)))));
            this.circularProgress1.Size = new System.Drawing.Size(58, 45);
            this.circularProgress1.SpokeBorderLight = System.Drawing.Color.White;
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 0;
            // 
            // Frm_Base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.HighlightText;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this._Pan_Head);
            this.Controls.Add(this.panel_progress);
            this.Controls.Add(this._pan_Body);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1200, 800);
            this.Name = "Frm_Base";
            this.Padding = new System.Windows.Forms.Padding(0, 36, 0, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "窗口";
            this._Pan_Head.ResumeLayout(false);
            this._Pan_Head.PerformLayout();
            this.panel_progress.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
