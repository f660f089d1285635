/*
 * FormInput's keypad under this namespace's name, opening beside target as align sets; all
 * behaviour is FormInput's.
 */
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Person
{
    /// <summary>
    /// 数字键盘(NumInput的键盘)
    /// </summary>
    public class FormNumInput : NumInput.FormInput
    {
        public FormNumInput(Control target, LocationAlign align) : base(target, align) { }
    }
}
