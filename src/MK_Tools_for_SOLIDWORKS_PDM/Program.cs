/*
 * Turns on visual styles and TextRenderer-based text drawing, then runs the Main form on an STA
 * thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace MK_Tools_for_SOLIDWORKS_PDM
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
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
