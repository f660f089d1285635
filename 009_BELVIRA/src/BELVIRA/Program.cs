/*
 * Starts the app's message loop with the login form as its main window.
 */
using System;
using System.Windows.Forms;
using BELVIRA.forms;
using Utils;
using App;

namespace BELVIRA
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[MTAThread]
		static void Main()
		{
			Application.Run(new FormLogin());			
		}

	}
}
