/*
 * Starts the app with Frm_Main as the main form and runs until that form closes.
 */
using System;
using System.Windows.Forms;

namespace VALTATRA.Main
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new Forms.Frm_Main());
        }
    }
}
