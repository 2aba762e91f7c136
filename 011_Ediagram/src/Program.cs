/*
 * Starts the application: it enables visual styles, selects GDI text rendering for controls and
 * runs FormDiagram as the main window.
 */
using System;
using System.Windows.Forms;

namespace Ediagram
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormDiagram());
        }
    }
}
