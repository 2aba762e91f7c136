/*
 * Starts the main window only when a P.txt file exists in the startup folder; otherwise Main
 * returns without showing anything. If another process with the same name is running, the user is
 * asked, and No ends startup.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace UI
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (File.Exists(Application.StartupPath + "//P.txt"))
            {

                string processName = Process.GetCurrentProcess().ProcessName;
                Process[] pro = Process.GetProcessesByName(processName);
                if (pro.Length > 1)
                {
                    DialogResult result = MessageBox.Show(
                                "程序已经启动，确定要启动新实例吗？",
                                "E次元入库 提示",
                                 MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Asterisk);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                // Visual styles and text rendering are set before the first form is created, as
                // WinForms requires.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
        }
    }
}
