/*
 * Modal numeric keypad for ID numbers, addresses and ports: keys 0-9, X and '.', backspace, OK
 * and cancel. It opens beside the control it types for, starts from that control's text, and on
 * OK writes the typed text back into it (the public field text keeps it for the caller too).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NumInput
{
    public class FormInput : Form
    {
        /// <summary>
        /// Where the keypad opens: LEFT under the control's left edge, RIGHT under its right
        /// edge, ALIGN_FORM under the control, centred on the control's form.
        /// </summary>
        public enum LocationAlign
        {
            LEFT = 0,
            RIGHT = 1,
            ALIGN_FORM = 2
        }

        /// <summary>
        /// Cell size in pixels: each button is 2 px smaller to leave a gap, and the form is 4 × 56
        /// = 224 wide and 28 + 4 × 34 = 164 high, where 28 is the display row.
        /// </summary>
        private const int KEY_WIDTH = 56;
        private const int KEY_HEIGHT = 34;

        //输入的内容
        public string text = "";

        /// <summary>
        /// Written to only on OK; cancel leaves it as it was.
        /// </summary>
        private Control target;
        private LocationAlign align;
        private TextBox textBoxValue;

        public FormInput(Control target, LocationAlign align)
        {
            this.target = target;
            this.align = align;
            // Starts from the target's trimmed text, so backspace edits the existing value.
            this.text = target.Text.Trim();
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBoxValue = new TextBox();
            this.textBoxValue.Location = new Point(2, 2);
            this.textBoxValue.Size = new Size(KEY_WIDTH * 4 - 4, 24);
            this.textBoxValue.ReadOnly = true;
            this.textBoxValue.TabStop = false;
            this.textBoxValue.Name = "textBoxValue";
            this.Controls.Add(this.textBoxValue);

            string[] keys = { "1", "2", "3", "←", "4", "5", "6", "X", "7", "8", "9", ".", "0", "取消", "确定" };
            for (int i = 0; i < keys.Length; i++)
            {
                Button button = new Button();
                button.Text = keys[i];
                button.Name = "key" + keys[i];
                button.TabStop = false;
                // The last row: 0 takes two places, then cancel and OK.
                int col = i < 12 ? i % 4 : (i == 12 ? 0 : i - 11);
                int row = i < 12 ? i / 4 : 3;
                button.Location = new Point(col * KEY_WIDTH, 28 + row * KEY_HEIGHT);
                button.Size = new Size((i == 12 ? 2 * KEY_WIDTH : KEY_WIDTH) - 2, KEY_HEIGHT - 2);
                button.Click += new EventHandler(this.key_Click);
                this.Controls.Add(button);
            }

            this.ClientSize = new Size(KEY_WIDTH * 4, 28 + 4 * KEY_HEIGHT);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "FormInput";
            this.Text = "数字键盘";
            this.Load += new EventHandler(this.FormInput_Load);
            this.KeyPress += new KeyPressEventHandler(this.FormInput_KeyPress);
            this.ResumeLayout(false);
        }

        private void FormInput_Load(object sender, EventArgs e)
        {
            this.textBoxValue.Text = this.text;
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            // With a parent, this is the point under the control's bottom-left corner in screen
            // coordinates; a control without a parent uses its own Location.
            Point below = this.target.Parent == null ? this.target.Location
                : this.target.Parent.PointToScreen(new Point(this.target.Left, this.target.Bottom));
            int x = below.X;
            if (this.align == LocationAlign.RIGHT)
            {
                // Example: a control at x = 100 that is 80 wide, with the 224-wide keypad, gives
                // 100 + 80 − 224 = −44, which the clamp below raises to the screen's left edge.
                x = below.X + this.target.Width - this.Width;
            }
            else if (this.align == LocationAlign.ALIGN_FORM)
            {
                Form form = this.target.FindForm();
                if (form != null)
                {
                    x = form.Left + (form.Width - this.Width) / 2;
                }
            }
            int y = below.Y;
            if (y + this.Height > screen.Bottom)
            {
                // A keypad that would run past the work area's bottom moves up to end there, and
                // Math.Max then keeps its top on screen.
                y = screen.Bottom - this.Height;
            }
            // x is clamped so the whole keypad width stays inside the work area.
            this.Location = new Point(Math.Max(screen.Left, Math.Min(x, screen.Right - this.Width)), Math.Max(screen.Top, y));
        }

        private void key_Click(object sender, EventArgs e)
        {
            this.press(((Button)sender).Text);
        }

        private void FormInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ToUpper lets a lower-case x type X.
            char c = char.ToUpper(e.KeyChar);
            if (char.IsDigit(c) || c == 'X' || c == '.')
            {
                this.press(c.ToString());
            }
            else if (c == '\b')
            {
                this.press("←");
            }
            else if (c == '\r')
            {
                this.press("确定");
            }
            else if (c == (char)27)
            {
                this.press("取消");
            }
            // Every key is marked handled, including ones that are ignored.
            e.Handled = true;
        }

        /// <summary>
        /// Buttons and hardware keys both arrive here as button captions, so a caption change must
        /// be matched in these cases.
        /// </summary>
        private void press(string key)
        {
            switch (key)
            {
                case "←":
                    if (this.text.Length > 0)
                    {
                        this.text = this.text.Substring(0, this.text.Length - 1);
                    }
                    break;
                case "取消":
                    this.DialogResult = DialogResult.Cancel;
                    // Returns before the display refresh because the form is closing.
                    return;
                case "确定":
                    // Only OK writes back to the target.
                    this.target.Text = this.text;
                    this.DialogResult = DialogResult.OK;
                    return;
                default:
                    this.text += key;
                    break;
            }
            this.textBoxValue.Text = this.text;
        }
    }
}
