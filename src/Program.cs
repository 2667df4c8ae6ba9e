/*
 * Starts the app on an STA thread and runs formMainWindow's message loop until that form closes.
 */
using System;
using System.Windows.Forms;
using ZalsaTia.View;

namespace ZalsaTia
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must precede the creation of any window.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMainWindow());
        }
    }
}
