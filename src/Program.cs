using System;
using System.Windows.Forms;

namespace dradaTor
{
    static class Program
    {
        /// <summary>
        /// Opens the main window on the mail databases named on the command line.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new dradaTor(args));
        }
    }
}
