/*
 * Switches a Windows Mobile input panel to one of three input methods, each identified by a fixed
 * class ID, and then shows or hides the panel. The three public methods share one pattern: scan
 * InputMethods for the ID, select the match, then apply the enable flag.
 */
using Microsoft.WindowsCE.Forms;
namespace Utils
{
    /// <summary>
    /// 输入法操作类
    /// 1.原生拼音输入法
    /// 2.原生全拼手写输入法
    /// 3.紫光拼音输入法
    /// </summary>
    public class InputMethod
    {
        /// <summary>
        /// These are compared against Guid.ToString(), whose default form is lowercase and
        /// hyphenated without braces, so the constants must keep that exact form.
        /// </summary>
        private const string INPUT_PY = "f50603d1-cf2f-41d8-a74b-651226633ff0"; //原生拼音
        private const string INPUT_QP = "5aafaf99-8d99-4466-a66d-95c44b608a84"; //原生全拼手写
        private const string INPUT_SG = "9e06c6b8-fe4d-4206-9a5b-6e4c1b8b6ad7"; //紫光拼音

        /// <summary>
        /// 原生PYNDA9.IME拼音输入法
        /// </summary>
        /// <param name="inputPanel">输入面板</param>
        public static void getInputIdPY(InputPanel inputPanel, bool enable)
        {
            int count = inputPanel.InputMethods.Count;
            int indexPY = 0;
            // Linear search that stops at the first matching class ID.
            for (int i = 0; i < count; i++)
            {
                if (inputPanel.InputMethods[i].Clsid.ToString() == INPUT_PY)
                {
                    indexPY = i;
                    break;
                }
            }
            // If no installed method matches, the index stays 0 and the first method in the list
            // is selected instead.
            inputPanel.CurrentInputMethod = inputPanel.InputMethods[indexPY];
            // Enabled is set after the switch, so passing false still changes the current method
            // while hiding the panel.
            inputPanel.Enabled = enable;//是否启用true则为当前输入面板可用
        }
        /// <summary>
        /// 原生全拼手写输入法
        /// </summary>
        /// <param name="inputPanel">输入面板</param>
        public static void getInputIdQP(InputPanel inputPanel, bool enable)
        {
            int count = inputPanel.InputMethods.Count;
            int indexQP = 0;
            for (int i = 0; i < count; i++)
            {
                if (inputPanel.InputMethods[i].Clsid.ToString() == INPUT_QP)
                {
                    indexQP = i;
                    break;
                }
            }
            inputPanel.CurrentInputMethod = inputPanel.InputMethods[indexQP];
            inputPanel.Enabled = enable;//是否启用true则为当前输入面板可用
        }

        /// <summary>
        /// 紫光SGA_HWX_IM手写输入法
        /// </summary>
        /// <param name="inputPanel">输入面板</param>
        public static void getInputIdSG(InputPanel inputPanel, bool enable)
        {
            int count = inputPanel.InputMethods.Count;
            int indexSG = 0;
            for (int i = 0; i < count; i++)
            {
                if (inputPanel.InputMethods[i].Clsid.ToString() == INPUT_SG)
                {
                    indexSG = i;
                    break;
                }
            }
            inputPanel.CurrentInputMethod = inputPanel.InputMethods[indexSG];
            inputPanel.Enabled = enable;//是否启用true则为当前输入面板可用
        }
    }
}
