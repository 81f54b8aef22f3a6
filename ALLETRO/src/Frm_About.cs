/*
 * Metro dialog whose body label shows the text from App.GetVerTitle and whose button closes it.
 */
using System;

namespace ALLETRO
{
    /// <summary>
    /// 关于
    /// </summary>
    public partial class Frm_About : Frm_MetroBase
    {
        public Frm_About()
        {
            InitializeComponent();
            this.Lab_Version.Text = App.GetVerTitle();
        }

        private void Btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
