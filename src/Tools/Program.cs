using System;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Tools
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before the first window is created; false selects GDI text rendering.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Tweak());
        }
    }
}
