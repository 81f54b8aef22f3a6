/*
 * A strip of three buttons that turns each click into an event for the hosting browser. Nothing
 * happens when no handler is attached.
 */
using System;
using System.Windows.Forms;

namespace ALLETRO.Controls
{
    /// <summary>
    /// 浏览器按钮：后退、前进、刷新
    /// </summary>
    public partial class BrowserButtons : UserControl
    {
        public event Action OnBack;
        public event Action OnForward;
        public event Action OnRefurbish;

        public BrowserButtons()
        {
            InitializeComponent();
        }

        private void Btn_Back_Click(object sender, EventArgs e)
        {
            // The null check means a click with no subscriber is ignored instead of throwing.
            if (OnBack != null)
            {
                OnBack();
            }
        }

        private void Btn_Forward_Click(object sender, EventArgs e)
        {
            if (OnForward != null)
            {
                OnForward();
            }
        }

        private void Btn_Refurbish_Click(object sender, EventArgs e)
        {
            if (OnRefurbish != null)
            {
                OnRefurbish();
            }
        }
    }
}
