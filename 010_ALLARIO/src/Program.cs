using System;
using System.Windows.Forms;

namespace ALLARIO
{
    static class Program
    {
        // started by BELVIRA with the arguments "cmp save userName"
        [MTAThread]
        static void Main(string[] args)
        {
            Application.Run(new FrmA300(args[0], args[1], args[2]));
        }
    }
}
