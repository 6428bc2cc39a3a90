/*
 * Entry point: enables visual styles and runs the message loop with frmMain as the main window.
 */
using System;
using System.Windows.Forms;

namespace Client_New
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
