using System;
using System.Windows.Forms;

namespace ContactMp3
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // MainForm is the first window shown; the application exits when it closes.
            Application.Run(new MainForm ());
        }
    }
}
