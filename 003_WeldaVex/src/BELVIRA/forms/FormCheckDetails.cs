/*
 * Shows one checked person's details as read-only, scrolling text, fetched by check-record id
 * through Check.getDetails when the form loads. The constructor only stores the id and sets a wait
 * cursor; Load fills the text and restores the default cursor. Focus is always handed to
 * buttonFocus, both on load and whenever the text box gains it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVIRA.forms
{
    /**
     * 核查人员详细信息
     */
    public class FormCheckDetails : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.TextBox textBoxDetails;

        //当前传进来的check表id
        private string id = "";
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.Button buttonFocus;
        
        /// <summary>
        /// The wait cursor stays on from here until FormCheckDetails_Load finishes fetching the
        /// text.
        /// </summary>
        public FormCheckDetails(string id)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            this.id = id;
        }

        private void FormCheckDetails_Load(object sender, System.EventArgs e)
        {
            // Uses the id stored by the constructor, so the form must be built with the
            // check-record id before it is shown.
            textBoxDetails.Text = WeldaVex.impl.Check.getDetails(id);
            buttonFocus.Focus();
            Cursor.Current = Cursors.Default;
        }

        private void FormCheckDetails_Closed(object sender, System.EventArgs e)
        {
        }
        
        private void textBoxDetails_GotFocus(object sender, System.EventArgs e)
        {
            // Any focus the text box receives is passed straight back to buttonFocus, so the
            // read-only text never holds focus.
            buttonFocus.Focus();
        }

        private void menuItemOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
      
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.textBoxDetails = new System.Windows.Forms.TextBox();
            this.buttonFocus = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItem1);
            this.mainMenu.MenuItems.Add(this.menuItemOK);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = " ";
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "确定F2";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // textBoxDetails
            // 
            this.textBoxDetails.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDetails.Location = new System.Drawing.Point(0, 0);
            this.textBoxDetails.Multiline = true;
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.ReadOnly = true;
            this.textBoxDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDetails.Size = new System.Drawing.Size(240, 306);
            this.textBoxDetails.TabIndex = 0;
            this.textBoxDetails.GotFocus += new System.EventHandler(this.textBoxDetails_GotFocus);
            // 
            // buttonFocus
            // 
            this.buttonFocus.Location = new System.Drawing.Point(86, 78);
            this.buttonFocus.Name = "buttonFocus";
            this.buttonFocus.Size = new System.Drawing.Size(68, 27);
            this.buttonFocus.TabIndex = 1;
            this.buttonFocus.Text = "Focus";
            // 
            // FormCheckDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxDetails);
            this.Controls.Add(this.buttonFocus);
            this.Menu = this.mainMenu;
            this.Name = "FormCheckDetails";
            this.Text = "核查人员详情";
            this.Load += new System.EventHandler(this.FormCheckDetails_Load);
            this.Closed += new System.EventHandler(this.FormCheckDetails_Closed);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
