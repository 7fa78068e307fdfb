using System;
using System.Windows.Forms;

namespace Rotator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The arguments go to the main form, which
        /// reads "/C file" when it loads.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Rotator(args));
        }
    }
}
