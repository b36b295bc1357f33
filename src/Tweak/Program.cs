/*
 * Builds a Host from the command-line arguments, then runs the message loop on the host's module
 * picker until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Tweak
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Host host;
            try
            {
                host = new Host(args);
            }
            catch (InvalidHostException e)
            {
                // A failed Host setup is shown as an error, and the program ends without opening a
                // window.
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.Run(host.ModulePicker);
        }
    }
}
