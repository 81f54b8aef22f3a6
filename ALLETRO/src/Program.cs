/*
 * Starts the application: turns on visual styles and picks the default text renderer, sets up the
 * Chromium browser runtime before any form exists, then runs the message loop with Frm_Load as the
 * main form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("ALLETRO.Tests")]

namespace ALLETRO
{
    static class Program
    {
        /// <summary>
        /// 程序入口：先初始化浏览器运行库，再显示启动窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ChromiumBrowser.ChromiumConfig.Init();
            Application.Run(new Frm_Load());
        }
    }
}
