using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using VALTATRA.Public;
using VALTATRA.DBHelper;
using VALTATRA.Utils;

namespace VALTATRA.Main.Forms.CarInfo
{
    partial class Frm_CarInfo_Info
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.N_Close = new System.Windows.Forms.MenuItem();
            this.N_Save = new System.Windows.Forms.MenuItem();
            this.Txt_CarCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Txt_MaxNum = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.Txt_Host_Tel = new System.Windows.Forms.TextBox();
            this.Txt_Host_Name = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.N_Close);
            this.mainMenu1.MenuItems.Add(this.N_Save);
            this.N_Close.Text = "F1 返回";
            this.N_Close.Click += new System.EventHandler(this.N_Close_Click);
            this.N_Save.Text = "F2 确认";
            this.N_Save.Click += new System.EventHandler(this.N_Save_Click);
            this.Txt_CarCode.Location = new System.Drawing.Point(94, 16);
            this.Txt_CarCode.MaxLength = 10;
            this.Txt_CarCode.Name = "Txt_CarCode";
            this.Txt_CarCode.Size = new System.Drawing.Size(134, 21);
            this.Txt_CarCode.TabIndex = 7;
            this.Txt_CarCode.GotFocus += new System.EventHandler(this.Txt_CarCode_GotFocus);
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 20);
            this.label1.Text = "车  牌 号:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.Txt_MaxNum.Location = new System.Drawing.Point(94, 117);
            this.Txt_MaxNum.MaxLength = 3;
            this.Txt_MaxNum.Name = "Txt_MaxNum";
            this.Txt_MaxNum.Size = new System.Drawing.Size(134, 21);
            this.Txt_MaxNum.TabIndex = 52;
            this.Txt_MaxNum.GotFocus += new System.EventHandler(this.Txt_MaxNum_GotFocus);
            this.label18.ForeColor = System.Drawing.Color.Red;
            this.label18.Location = new System.Drawing.Point(6, 117);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 20);
            this.label18.Text = "额定载客数:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.Txt_Host_Tel.Location = new System.Drawing.Point(94, 83);
            this.Txt_Host_Tel.MaxLength = 11;
            this.Txt_Host_Tel.Name = "Txt_Host_Tel";
            this.Txt_Host_Tel.Size = new System.Drawing.Size(134, 21);
            this.Txt_Host_Tel.TabIndex = 51;
            this.Txt_Host_Tel.GotFocus += new System.EventHandler(this.Txt_Host_Tel_GotFocus);
            this.Txt_Host_Name.Location = new System.Drawing.Point(94, 49);
            this.Txt_Host_Name.MaxLength = 15;
            this.Txt_Host_Name.Name = "Txt_Host_Name";
            this.Txt_Host_Name.Size = new System.Drawing.Size(134, 21);
            this.Txt_Host_Name.TabIndex = 50;
            this.Txt_Host_Name.GotFocus += new System.EventHandler(this.Txt_Host_Name_GotFocus);
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(6, 84);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 20);
            this.label17.Text = "车主电话:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(6, 49);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(78, 20);
            this.label16.Text = "车主姓名:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.Txt_MaxNum);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.Txt_Host_Tel);
            this.Controls.Add(this.Txt_Host_Name);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.Txt_CarCode);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "Frm_CarInfo_Info";
            this.Text = "车辆信息添加";
            this.Load += new System.EventHandler(this.Frm_CarInfo_Add_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_CarInfo_Add_Closing);
            this.ResumeLayout(false);
        }

        private MainMenu mainMenu1;
        private TextBox Txt_CarCode;
        private Label label1;
        private TextBox Txt_MaxNum;
        private Label label18;
        private TextBox Txt_Host_Tel;
        private TextBox Txt_Host_Name;
        private Label label17;
        private Label label16;
        private MenuItem N_Close;
        private MenuItem N_Save;
        private InputPanel inputPanel;

    }
}
