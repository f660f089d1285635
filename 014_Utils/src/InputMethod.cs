/*
 * Selects one of three input methods on a Windows CE soft input panel, matched by fixed class-ID
 * strings, then shows or hides the panel. The three public methods run the same scan-and-select
 * routine, each with a different constant. They keep no state and act only on the InputPanel the
 * caller passes in.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace Utils
{
    public class InputMethod
    {
        /// <summary>
        /// These are compared against Clsid.ToString(), so they must stay in the lowercase,
        /// hyphenated, brace-free form that Guid.ToString() produces.
        /// </summary>
        private const string INPUT_PY = "f50603d1-cf2f-41d8-a74b-651226633ff0";
        private const string INPUT_QP = "5aafaf99-8d99-4466-a66d-95c44b608a84";
        private const string INPUT_SG = "9e06c6b8-fe4d-4206-9a5b-6e4c1b8b6ad7";

        public static void inputPY(InputPanel inputPanel, bool enable)
        {
            // Starting at 0 means that when no installed method matches INPUT_PY, the first method
            // in the collection is selected instead.
            int inputPYIndex = 0;

            for (int i = 0, Count = inputPanel.InputMethods.Count; i < Count; i++)
            {
                if (inputPanel.InputMethods[i].Clsid.ToString() == INPUT_PY)
                {
                    inputPYIndex = i;
                    break;
                }
            }
            inputPanel.CurrentInputMethod = inputPanel.InputMethods[inputPYIndex];
            inputPanel.Enabled = enable;
        }

        public static void inputQP(InputPanel inputPanel, bool enable)
        {
            int inputPYIndex = 0;

            // The scan stops at the first match, so a duplicate class ID later in the collection
            // is never chosen.
            for (int i = 0, Count = inputPanel.InputMethods.Count; i < Count; i++)
            {
                if (inputPanel.InputMethods[i].Clsid.ToString() == INPUT_QP)
                {
                    inputPYIndex = i;
                    break;
                }
            }
            inputPanel.CurrentInputMethod = inputPanel.InputMethods[inputPYIndex];
            inputPanel.Enabled = enable;
        }
        public static void inputSG(InputPanel inputPanel, bool enable)
        {
            // Has the same fallback as inputPY: if INPUT_SG is not installed, index 0 stays
            // selected.
            int inputPYIndex = 0;

            for (int i = 0, Count = inputPanel.InputMethods.Count; i < Count; i++)
            {
                if (inputPanel.InputMethods[i].Clsid.ToString() == INPUT_SG)
                {
                    inputPYIndex = i;
                    break;
                }
            }
            inputPanel.CurrentInputMethod = inputPanel.InputMethods[inputPYIndex];
            inputPanel.Enabled = enable;
        }
    }
}
