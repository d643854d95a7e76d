using System;
using System.Windows.Forms;

namespace RailwaySimulator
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
            // Must run before the first window is created, so it stays ahead of Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new v2.Form1());
        }
    }
}
