/*
 * Starts the app by creating the main FrmA300 window and running its message loop until that
 * window closes.
 */
using System;
using System.Windows.Forms;

namespace ZENNETO
{
    /// <summary>
    /// The entry point of the Application
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Startup Entry point
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new FrmA300());
        }
    }
}
