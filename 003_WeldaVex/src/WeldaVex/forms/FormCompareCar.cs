/*
 * Collects a plate region, letter, number and owner as vehicle search criteria, in one of four
 * modes chosen by CMPType. In CMP_ALL mode OK runs the search itself by opening FormCmpCarList
 * modally and keeps this form open; in every other mode OK stores the inputs in the public fields
 * and closes with DialogResult.OK so the caller can read them. Callers may preset the public
 * fields before showing the form, and Load copies them into the text boxes. Region and letter are
 * filled through dictionary pickers opened on focus, while number and owner bring up the input
 * panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DBHelper;

using App;
using Utils;

using WeldaVex.impl;

namespace WeldaVex.forms
{
    public class FormCompareCar : System.Windows.Forms.Form
    {

        /// <summary>
        /// Set once by the constructor; it picks the title on load and whether OK searches here or
        /// returns to the caller.
        /// </summary>
        private FormCompareCar.CMPType cmpType;
        
        /// <summary>
        /// These four public fields are both input and output: preset before showing, filled from
        /// the text boxes on OK, and reset to empty on Cancel.
        /// </summary>
        public string region = "";
        public string letter = "";
        public string CarNumber = "";
        public string owner = "";
     
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.TextBox textBoxOwner;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonFocus;
        private System.Windows.Forms.Button buttonClear;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.TextBox textBoxLetter;
        private System.Windows.Forms.TextBox textBoxRegion;
        private System.Windows.Forms.TextBox textBoxCarNumber;
        /// <summary>
        /// True while a region or letter picker is open; both handlers share it, so only one picker
        /// can be open at a time.
        /// </summary>
        private bool focus = false;

        public FormCompareCar(FormCompareCar.CMPType cmpType)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();

            this.cmpType = cmpType;
        }

        private void FormCompare_Load(object sender, System.EventArgs e)
        {
            // CMP_BDQCAR and CMP_SUSPECTCAR keep the designer's OK menu text, and a mode not
            // listed here keeps the designer title.
            if (this.cmpType == CMPType.CMP_ALL)
            {
                this.Text = "车辆全库查询";
                this.menuItemOK.Text = "查询F2";
                this.buttonClear.Text = "清空当前查询条件";

            }
            else if (this.cmpType == CMPType.CMP_INVESTIGATE)
            {
                this.Text = "查缉堵截信息查询";
                this.menuItemOK.Text = "查询F2";
                this.buttonClear.Text = "清空当前查询条件";
            }
            else if (this.cmpType == CMPType.CMP_BDQCAR)
            {
                this.Text = "被盗抢车辆查询";
                this.buttonClear.Text = "清空当前查询条件";
            }
            else if (this.cmpType == CMPType.CMP_SUSPECTCAR)
            {
                this.Text = "布控车辆查询";
                this.buttonClear.Text = "清空当前查询条件";
            } 

            this.textBoxRegion.Text = this.region;
            this.textBoxLetter.Text = this.letter;
            this.textBoxCarNumber.Text = this.CarNumber;
            this.textBoxOwner.Text = this.owner;

            // Focus goes to the invisible buttonFocus so that no text box has focus at start,
            // which would open a picker or the input panel at once.
            buttonFocus.Focus();

            Cursor.Current = Cursors.Default;
        }

        private void FormCompare_Closed(object sender, System.EventArgs e)
        {
         
        }
       
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            this.textBoxRegion.Text = "";
            this.textBoxLetter.Text = "";
            this.textBoxCarNumber.Text = "";
            this.textBoxOwner.Text = "";
        }

        private void menuItemCancel_Click(object sender, System.EventArgs e)
        {
            // Clearing the fields on Cancel means a caller reading them after the dialog gets
            // empty strings, not the last preset values.
            this.owner = "";
            this.region = "";
            this.letter = "";
            this.CarNumber = "";

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void menuItemOK_Click(object sender, System.EventArgs e)
        {
            this.region = this.textBoxRegion.Text;
            this.letter = this.textBoxLetter.Text;
            this.CarNumber = this.textBoxCarNumber.Text;
            this.owner = this.textBoxOwner.Text;

            // The three plate parts are joined with no separator, so region "A", letter "B" and
            // number "123" give "AB123".
            string carNumber = region + letter + "" + CarNumber;
            string fromText = "车辆全库查询";
             // Only CMP_ALL demands a criterion; other modes may return with every field empty or
             // whitespace.
             if (this.cmpType == CMPType.CMP_ALL && carNumber.Trim() == "" && this.owner.Trim() == "")
            {
                MessageBox.Show("请至少设置一个查询条件", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (this.cmpType == CMPType.CMP_ALL)
            {
                FormCmpCarList f = new FormCmpCarList(carNumber, this.owner, false, fromText);
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            // Reached in CMP_ALL after the result list closes, or while the form is closing in
            // other modes; focus leaves the text boxes so none of their GotFocus handlers fire
            // again.
            this.buttonClear.Focus();

        }

        private void textBoxRegion_GotFocus(object sender, System.EventArgs e)
        {
            //is invoke twice sometime if not use variable focus
            if (!focus)
            {
                focus = true;
                // The picker gets the region text box itself along with the T_RegionArea table of
                // the blacklist dictionary database.
                DicPicker.FormDicPicker f = new DicPicker.FormDicPicker(this.textBoxRegion, "车牌号区域", MyConst.DB_DIC_BLACKLIST, "T_RegionArea");
                f.ShowDialog();
                f.Dispose();
                f = null;
                focus = false;
            }
           
            // Moving focus off the text box afterwards lets a later tap raise GotFocus again and
            // reopen the picker.
            this.buttonClear.Focus();
        }

        private void textBoxLetter_GotFocus(object sender, System.EventArgs e)
        {
            //is invoke twice sometime if not use variable focus
            if (!focus)
            {
                focus = true;
                DicPicker.FormDicPicker f = new DicPicker.FormDicPicker(this.textBoxLetter, "车牌号字母", MyConst.DB_DIC_BLACKLIST, "T_Letter");
                f.ShowDialog();
                f.Dispose();
                f = null;
                focus = false;
            }
           
            this.buttonClear.Focus();
        }
       
        private void textBoxCarNumber_GotFocus(object sender, System.EventArgs e)
        {
            // The number and owner boxes open the input panel with different InputMethod calls,
            // inputPY here and inputQP for the owner.
            InputMethod.inputPY(this.inputPanel, true);
        }

        private void textBoxOwner_GotFocus(object sender, System.EventArgs e)
        {
            InputMethod.inputQP(this.inputPanel, true);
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxOwner = new System.Windows.Forms.TextBox();
            this.buttonFocus = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.textBoxLetter = new System.Windows.Forms.TextBox();
            this.textBoxRegion = new System.Windows.Forms.TextBox();
            this.textBoxCarNumber = new System.Windows.Forms.TextBox();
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
            this.label1.Text = "车牌号:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 17);
            this.label2.Text = "车主:";
            // 
            // textBoxOwner
            // 
            this.textBoxOwner.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxOwner.Location = new System.Drawing.Point(3, 73);
            this.textBoxOwner.Name = "textBoxOwner";
            this.textBoxOwner.Size = new System.Drawing.Size(234, 21);
            this.textBoxOwner.TabIndex = 4;
            this.textBoxOwner.GotFocus += new System.EventHandler(this.textBoxOwner_GotFocus);
            // 
            // buttonFocus
            // 
            this.buttonFocus.Location = new System.Drawing.Point(84, 193);
            this.buttonFocus.Name = "buttonFocus";
            this.buttonFocus.Size = new System.Drawing.Size(72, 20);
            this.buttonFocus.TabIndex = 5;
            this.buttonFocus.Text = "Focus";
            this.buttonFocus.Visible = false;
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(3, 109);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(234, 23);
            this.buttonClear.TabIndex = 8;
            this.buttonClear.Text = "清空查询条件";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // textBoxLetter
            // 
            this.textBoxLetter.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxLetter.Location = new System.Drawing.Point(42, 21);
            this.textBoxLetter.MaxLength = 15;
            this.textBoxLetter.Name = "textBoxLetter";
            this.textBoxLetter.Size = new System.Drawing.Size(36, 21);
            this.textBoxLetter.TabIndex = 75;
            this.textBoxLetter.GotFocus += new System.EventHandler(this.textBoxLetter_GotFocus);
            // 
            // textBoxRegion
            // 
            this.textBoxRegion.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxRegion.Location = new System.Drawing.Point(3, 21);
            this.textBoxRegion.MaxLength = 15;
            this.textBoxRegion.Name = "textBoxRegion";
            this.textBoxRegion.Size = new System.Drawing.Size(38, 21);
            this.textBoxRegion.TabIndex = 74;
            this.textBoxRegion.GotFocus += new System.EventHandler(this.textBoxRegion_GotFocus);
            // 
            // textBoxCarNumber
            // 
            this.textBoxCarNumber.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxCarNumber.Location = new System.Drawing.Point(79, 21);
            this.textBoxCarNumber.Name = "textBoxCarNumber";
            this.textBoxCarNumber.Size = new System.Drawing.Size(158, 21);
            this.textBoxCarNumber.TabIndex = 73;
            this.textBoxCarNumber.GotFocus += new System.EventHandler(this.textBoxCarNumber_GotFocus);
            // 
            // FormCompareCar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxLetter);
            this.Controls.Add(this.textBoxRegion);
            this.Controls.Add(this.textBoxCarNumber);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxOwner);
            this.Controls.Add(this.buttonFocus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu;
            this.Name = "FormCompareCar";
            this.Text = "FormCompare";
            this.Load += new System.EventHandler(this.FormCompare_Load);
            this.Closed += new System.EventHandler(this.FormCompare_Closed);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Shown code only compares these values by name, in FormCompare_Load and menuItemOK_Click,
        /// never by their numeric order.
        /// </summary>
        public enum CMPType 
        {
            CMP_INVESTIGATE, CMP_SUSPECTCAR, CMP_BDQCAR, CMP_ALL
        };
    }
}
