/*
 * Shows message boxes that share one title: Info, Warn and Error show an OK button with the
 * matching icon, and WarnCancel returns the user's choice.
 */
using System.Windows.Forms;

namespace ALLETRO
{
    public static class Msg
    {
        private const string Title = "提示";

        public static void Info(string msg)
        {
            MessageBox.Show(msg, Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Warn(string msg)
        {
            MessageBox.Show(msg, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Error(string msg)
        {
            MessageBox.Show(msg, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns OK or Cancel; closing the dialog any other way counts as Cancel.
        /// </summary>
        public static DialogResult WarnCancel(string msg)
        {
            return MessageBox.Show(msg, Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
