/*
 * Starts the Windows Forms application with visual styles and runs the CADForm main window until
 * it closes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace WallColumn
{
    static class Program
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CADForm());
        }
    }
}
