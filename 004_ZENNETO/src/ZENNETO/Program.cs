/*
 * Starts the app by creating the main FrmA300 window with the arguments "cmp save userName" and
 * running its message loop until that window closes.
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
        static void Main(string[] args)
        {
            Application.Run(new FrmA300(args[0], args[1], args[2]));
        }
    }
}
