/*
 * Static wrappers over MessageBox.Show that fix the caption, icon and buttons for each kind of
 * message: alert, info and error show one OK button with their own icon, and confirm asks Yes or
 * No.
 */
using System.Windows.Forms;

namespace VALTATRA.Public
{
    /// <summary>
    /// 提示框
    /// </summary>
    public class MsgBox
    {
        public static void alert(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        public static void info(string msg)
        {
            MessageBox.Show(msg, "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public static void error(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 确认框:选"是"返回DialogResult.OK
        /// </summary>
        public static DialogResult confirm(string msg)
        {
            // Button2 makes No the default, so confirming takes a deliberate Yes.
            DialogResult dr = MessageBox.Show(msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            // Any answer but Yes, including closing the box, comes back as Cancel.
            return dr == DialogResult.Yes ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
