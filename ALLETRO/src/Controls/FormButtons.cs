/*
 * A title-bar strip whose window buttons act directly on Target, while help, skin and the dropdown
 * menu items only raise events for the host. Target is Win when set and otherwise the form
 * containing the control, so Win must be set when the strip acts for a different form. Close is
 * the one button that does both: a subscriber to OnClose replaces the default close.
 */
using System;
using System.Windows.Forms;

namespace ALLETRO.Controls
{
    /// <summary>
    /// 窗口按钮：帮助（带下拉菜单）、换肤、最小化、最大化/还原、关闭
    /// </summary>
    public partial class FormButtons : UserControl
    {
        public event Action OnClickHelp;
        public event Action OnClickSkin;
        public event Action OnClose;
        public event Action OnSet;
        public event Action OnUpdate;
        public event Action OnFeed;
        public event Action OnInfo;
        public event Action OnExit;

        /// <summary>
        /// 按钮作用的窗口
        /// </summary>
        public Form Win { get; set; }

        public FormButtons()
        {
            InitializeComponent();
        }

        public bool ShowHelp
        {
            get { return Btn_Help.Visible; }
            // Visibility is read from Btn_Help alone, but the setter shows or hides the menu arrow
            // along with it.
            set
            {
                Btn_Help.Visible = value;
                Btn_Menu.Visible = value;
            }
        }

        public bool ShowSkin
        {
            get { return Btn_Skin.Visible; }
            set { Btn_Skin.Visible = value; }
        }

        public bool ShowMin
        {
            get { return Btn_Min.Visible; }
            set { Btn_Min.Visible = value; }
        }

        public bool ShowMax
        {
            get { return Btn_Max.Visible; }
            set { Btn_Max.Visible = value; }
        }

        public bool ShowClose
        {
            get { return Btn_Close.Visible; }
            set { Btn_Close.Visible = value; }
        }

        private Form Target
        {
            get { return Win ?? FindForm(); }
        }

        /// <summary>
        /// One shared null check, so a click with no subscriber does nothing.
        /// </summary>
        private static void Raise(Action action)
        {
            if (action != null)
            {
                action();
            }
        }

        private void Btn_Help_Click(object sender, EventArgs e)
        {
            Raise(OnClickHelp);
        }

        private void Btn_Menu_Click(object sender, EventArgs e)
        {
            // Opens the menu at the button's left edge, offset down by its height, so it drops
            // below the arrow.
            Menu_Help.Show(Btn_Menu, 0, Btn_Menu.Height);
        }

        private void Btn_Skin_Click(object sender, EventArgs e)
        {
            Raise(OnClickSkin);
        }

        private void Btn_Min_Click(object sender, EventArgs e)
        {
            Target.WindowState = FormWindowState.Minimized;
        }

        private void Btn_Max_Click(object sender, EventArgs e)
        {
            Form f = Target;
            // A maximized window goes back to normal, and any other state, minimized included,
            // becomes maximized.
            f.WindowState = f.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void Btn_Close_Click(object sender, EventArgs e)
        {
            // When OnClose has a subscriber the window is not closed here, and the handler decides
            // what happens.
            if (OnClose != null)
            {
                OnClose();
            }
            else
            {
                Target.Close();
            }
        }

        private void Item_Set_Click(object sender, EventArgs e)
        {
            Raise(OnSet);
        }

        private void Item_Update_Click(object sender, EventArgs e)
        {
            Raise(OnUpdate);
        }

        private void Item_Feed_Click(object sender, EventArgs e)
        {
            Raise(OnFeed);
        }

        private void Item_Info_Click(object sender, EventArgs e)
        {
            Raise(OnInfo);
        }

        private void Item_Exit_Click(object sender, EventArgs e)
        {
            Raise(OnExit);
        }
    }
}
