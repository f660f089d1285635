/*
 * A read-only about screen. It holds six centred labels stacked 41 pixels apart in a
 * 240-pixel-wide area, showing the system name, build and platform lines, and contact details. It
 * has no event handlers, and its menu has no items.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms
{
	/// <summary>
	/// Summary description for Frm_About.
	/// </summary>
	public class Frm_About : Form
    {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;

        #region 构造函数
        public Frm_About()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#endregion

		#region "Dispose"
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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
		#endregion

		#region "Windows 窗体设计器生成的代码"
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 20);
			this.label1.Text = "公路客运实名制系统";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 20);
			this.label2.Text = "Build 20121031 v1.3";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 102);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(240, 20);
			this.label3.Text = "Windows Mobile 平台适用";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 143);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(240, 20);
			this.label4.Text = "Copyright(C)2012 示例软件公司";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 184);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(240, 20);
			this.label5.Text = "网址：http://www.vendor.example";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 225);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(240, 20);
			this.label6.Text = "客服热线：400-0000000";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Frm_About
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Frm_About";
			this.Text = "关于";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
