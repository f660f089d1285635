/*
 * Starts the application by running the home form on the message loop.
 */
using System;
using System.Windows.Forms;
using WeldaVex.forms;

namespace WeldaVex
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Application.Run(new FormHome());
        }
    }
}
