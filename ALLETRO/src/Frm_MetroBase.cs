/*
 * Base for the Metro dialogs: a header with logo, title label and close button above a filling
 * body panel that subclasses add controls to; a mouse press on the header hands this form to
 * Win32.MoveWindow.
 */
using DevComponents.DotNetBar.Metro;
using System.Windows.Forms;

namespace ALLETRO
{
    /// <summary>
    /// 对话框基础窗口：顶部标题栏（图标、标题、窗口按钮）和主体面板
    /// </summary>
    public partial class Frm_MetroBase : MetroAppForm
    {
        public Frm_MetroBase()
        {
            InitializeComponent();
        }

        private void Pan_Header_MouseDown(object sender, MouseEventArgs e)
        {
            ABC.Tools.Win32.MoveWindow(this);
        }
    }
}
