/*
 * Metro dialog reporting a failed update that can start the updater from the update folder beside
 * the executable, or just close.
 */
using ABC.Tools;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ALLETRO
{
    /// <summary>
    /// 连续3次升级失败时的提示窗口，可手动启动升级程序
    /// </summary>
    public partial class Frm_UpdateError : Frm_MetroBase
    {
        public Frm_UpdateError()
        {
            InitializeComponent();
        }

        private void Btn_Update_Click(object sender, EventArgs e)
        {
            try
            {
                string updater = Path.Combine(Application.StartupPath, "update", "ALLETROUpdate.exe");
                if (File.Exists(updater))
                {
                    // The dialog closes only once the process has started; with no file it stays
                    // open and shows the error.
                    Process.Start(updater);
                    Close();
                }
                else
                {
                    Msg.Error("未找到升级程序，不能升级！");
                }
            }
            catch (Exception ex)
            {
                // A failure while starting the updater is logged and the dialog stays open.
                Log.Write(ex);
            }
        }

        private void Btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
