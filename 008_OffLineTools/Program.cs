/*
 * Shows the login dialog and, only if it returns OK, runs the main window, which reads the user
 * that Login stored in UserInfo.myUser.
 */
using System;
using System.Windows.Forms;

namespace Off_Line_Tools
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (FrmLogin login = new FrmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(new FrmMain());
        }
    }
}
