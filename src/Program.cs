/*
 * Starts the Windows Forms application: it sets rendering defaults, then runs the main form's
 * message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace DataGatherer
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws an exception.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFrm());
        }
    }
}
