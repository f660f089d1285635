/*
 * Shows one vehicle check record, read-only, in a text box that fills the form. The constructor
 * stores the record id and shows the wait cursor, Load fills the text from Check.getCarDetails and
 * restores the cursor, and the F2 menu item closes the form.
 */
using System;
using System.Windows.Forms;

namespace BELVIRA.forms
{
	/// <summary>
	/// 核查记录详情
	/// </summary>
	public class FormCheckCarDetails : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemOK;
		private System.Windows.Forms.TextBox textBoxDetails;
		private System.Windows.Forms.Button buttonFocus;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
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
			// FormCheckCarDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 306);
			this.ControlBox = false;
			this.Controls.Add(this.textBoxDetails);
			this.Controls.Add(this.buttonFocus);
			this.Menu = this.mainMenu;
			this.Name = "FormCheckCarDetails";
			this.Text = "核查车辆详情";
			this.Load += new System.EventHandler(this.FormCheckCarDetails_Load);
			this.Closed += new System.EventHandler(this.FormCheckCarDetails_Closed);
			this.ResumeLayout(false);
		}

		string id = "";
		public FormCheckCarDetails(string id)
		{
			Cursor.Current = Cursors.WaitCursor;
			InitializeComponent();
			this.id = id;
		}

		private void FormCheckCarDetails_Load(object sender, System.EventArgs e)
		{
			this.textBoxDetails.Text = WeldaVex.impl.Check.getCarDetails(id);
			this.buttonFocus.Focus();  //获取Focus 并隐藏输入法按钮
			Cursor.Current = Cursors.Default;
		}

		private void FormCheckCarDetails_Closed(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Focus that lands on the text box is passed to buttonFocus, which lies beneath the text
		/// box, so the text box never keeps focus.
		/// </summary>
		private void textBoxDetails_GotFocus(object sender, System.EventArgs e)
		{
		
			this.buttonFocus.Focus();
		}

		private void menuItemOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
    }
}
