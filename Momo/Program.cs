using System;
using System.Windows.Forms;

namespace Momo
{
    static class Program
    {
        /// <summary>
        /// Started with /startup (as from the autostart entry) the program waits in the tray;
        /// without it, it goes straight to area selection.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            MainForm Form = new MainForm(Array.IndexOf(args, "/startup") >= 0);
            // The form shows itself from the tray icon; Run(Form) would show it at start and take
            // the focus from the selection overlay.
            Form.FormClosed += delegate { Application.ExitThread(); };
            Application.Run();
        }
    }
}
