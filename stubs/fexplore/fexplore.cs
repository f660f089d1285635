// Stand-in for fexplore.exe, the device's file explorer: a window that lists the entries of the
// folder it is given (folders first, marked with a trailing "\").
using System;
using System.IO;
using System.Windows.Forms;

namespace Fexplore
{
    public class FormExplorer : Form
    {
        public FormExplorer(string dir)
        {
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            Text = dir;
            try
            {
                foreach (string entry in Directory.GetDirectories(dir))
                    list.Items.Add(Path.GetFileName(entry) + "\\");
                foreach (string entry in Directory.GetFiles(dir))
                    list.Items.Add(Path.GetFileName(entry));
            }
            catch (Exception e)
            {
                list.Items.Add(e.Message);
            }
            Controls.Add(list);
        }

        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new FormExplorer(args.Length > 0 ? args[0] : "\\"));
        }
    }
}
