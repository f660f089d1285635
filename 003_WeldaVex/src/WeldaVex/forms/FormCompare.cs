/*
 * Collects a name and an ID number as person search criteria, counterpart of FormCompareCar. In
 * CMP_ALL mode OK runs the search itself by opening FormCmpList modally and keeps this form open;
 * in every other mode OK stores the inputs in the public fields and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Utils;

namespace WeldaVex.forms
{
    public class FormCompare : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fixed by the constructor. Load uses it to choose the title, and menuItemOK_Click uses it
        /// to decide between searching here and returning to the caller.
        /// </summary>
        private FormCompare.CMPType cmpType;

        /// <summary>
        /// The caller may set these before ShowDialog. Load copies them into the boxes, OK
        /// overwrites them with the trimmed text, and Cancel resets both to empty, so a caller
        /// reading them after Cancel gets empty strings.
        /// </summary>
        public string name = "";
        public string cardId = "";

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxCardId;
        private System.Windows.Forms.Button buttonClear;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

        /// <summary>
        /// The wait cursor set here stays on until the end of FormCompare_Load, covering control
        /// creation.
        /// </summary>
        public FormCompare(FormCompare.CMPType cmpType)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();

            this.cmpType = cmpType;
        }

        /// <summary>
        /// Only CMP_ALL renames the OK item, to 查询F2; the other modes keep 确定F2 from
        /// InitializeComponent.
        /// </summary>
        private void FormCompare_Load(object sender, System.EventArgs e)
        {
            switch (this.cmpType)
            {
                case CMPType.CMP_ALL:
                    this.Text = "人员全库查询";
                    this.menuItemOK.Text = "查询F2";
                    break;
                case CMPType.CMP_ESCAPEE:
                    this.Text = "全国在逃人员查询";
                    break;
                case CMPType.CMP_SUSPECT:
                    this.Text = "布控人员查询";
                    break;
                case CMPType.CMP_FOCUS:
                    this.Text = "临时布控人员查询";
                    break;
                case CMPType.CMP_DRUG:
                    this.Text = "吸毒人员查询";
                    break;
                case CMPType.CMP_PETITION:
                    this.Text = "上访人员查询";
                    break;
                case CMPType.CMP_IMPORTANT:
                    this.Text = "重点人员查询";
                    break;
            }

            this.textBoxName.Text = this.name;
            this.textBoxCardId.Text = this.cardId;
            // Focus goes to the clear button, so neither text box's GotFocus handler switches the
            // input method when the form opens.
            this.buttonClear.Focus();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clears only the boxes; the public fields keep their values until OK or Cancel.
        /// </summary>
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            this.textBoxName.Text = "";
            this.textBoxCardId.Text = "";
        }

        private void menuItemCancel_Click(object sender, System.EventArgs e)
        {
            this.name = "";
            this.cardId = "";

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The trimmed inputs are stored before the mode check, so in CMP_ALL mode the fields hold
        /// the last searched values while the form stays open. Only CMP_ALL demands at least one
        /// criterion; other modes close with OK even when both boxes are empty.
        /// </summary>
        private void menuItemOK_Click(object sender, System.EventArgs e)
        {
            this.name = this.textBoxName.Text.Trim();
            this.cardId = this.textBoxCardId.Text.Trim();

            if (this.cmpType == CMPType.CMP_ALL)
            {
                if (this.name == "" && this.cardId == "")
                {
                    MessageBox.Show("请至少设置一个查询条件", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                // The search form is shown modally and disposed on return. Focus then goes back to
                // the clear button, so the user can edit the criteria and search again.
                FormCmpList f = new FormCmpList(this.name, this.cardId, false, "人员全库查询");
                f.ShowDialog();
                f.Dispose();
                f = null;
                this.buttonClear.Focus();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The name box uses InputMethod.inputQP, while the ID box uses InputMethod.inputPY.
        /// </summary>
        private void textBoxName_GotFocus(object sender, System.EventArgs e)
        {
            InputMethod.inputQP(this.inputPanel, true);
        }

        private void textBoxCardId_GotFocus(object sender, System.EventArgs e)
        {
            InputMethod.inputPY(this.inputPanel, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The ID box is capped at 18 characters through MaxLength.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxCardId = new System.Windows.Forms.TextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemCancel);
            this.mainMenu.MenuItems.Add(this.menuItemOK);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "取消F1";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "确定F2";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 17);
            this.label1.Text = "姓名:";
            // 
            // textBoxName
            // 
            this.textBoxName.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxName.Location = new System.Drawing.Point(3, 22);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(234, 21);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.GotFocus += new System.EventHandler(this.textBoxName_GotFocus);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 17);
            this.label2.Text = "身份证号:";
            // 
            // textBoxCardId
            // 
            this.textBoxCardId.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxCardId.Location = new System.Drawing.Point(3, 73);
            this.textBoxCardId.MaxLength = 18;
            this.textBoxCardId.Name = "textBoxCardId";
            this.textBoxCardId.Size = new System.Drawing.Size(234, 21);
            this.textBoxCardId.TabIndex = 2;
            this.textBoxCardId.GotFocus += new System.EventHandler(this.textBoxCardId_GotFocus);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(3, 109);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(234, 23);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "清空当前查询条件";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // FormCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxCardId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu;
            this.Name = "FormCompare";
            this.Text = "FormCompare";
            this.Load += new System.EventHandler(this.FormCompare_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// CMP_ALL is the only value that makes this form run the search itself.
        /// </summary>
        public enum CMPType
        {
            CMP_ESCAPEE, CMP_SUSPECT, CMP_FOCUS, CMP_DRUG, CMP_PETITION, CMP_IMPORTANT, CMP_ALL
        };
    }
}
