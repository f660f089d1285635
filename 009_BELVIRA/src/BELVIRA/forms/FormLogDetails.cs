/*
 * Shows one log record's details as read-only, scrolling text, fetched by log id through
 * SysLog.getLogDetails when the form loads (the log list's details entry opens it).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVIRA.impl;

namespace BELVIRA.forms
{
    /**
     * 日志详细信息
     */
    public class FormLogDetails : System.Windows.Forms.Form
    {
        /// <summary>
        /// Nothing can be edited here: the constructor keeps the log id and shows a wait cursor,
        /// and Load fills the read-only box and then restores the cursor. Focus stays on a button
        /// that sits behind the docked text box, and the OK menu closes the form.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.TextBox textBoxDetails;

        //当前传进来的日志id
        private string id = "";
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemOK;
        private System.Windows.Forms.Button buttonFocus;

        public FormLogDetails(string id)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            // The id is stored after InitializeComponent. It is read only in Load, which runs when
            // the form is shown, so the box gets this id.
            this.id = id;
        }

        private void FormLogDetails_Load(object sender, System.EventArgs e)
        {
            textBoxDetails.Text = SysLog.getLogDetails(id);
            buttonFocus.Focus();
            Cursor.Current = Cursors.Default;
        }

        private void textBoxDetails_GotFocus(object sender, System.EventArgs e)
        {
            // Sends focus straight back to the hidden button, so the text box never keeps it. The
            // text can still be scrolled.
            buttonFocus.Focus();
        }

        private void menuItemOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code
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
            // FormLogDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxDetails);
            this.Controls.Add(this.buttonFocus);
            this.Menu = this.mainMenu;
            this.Name = "FormLogDetails";
            this.Text = "日志详情";
            this.Load += new System.EventHandler(this.FormLogDetails_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
