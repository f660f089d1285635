using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Person
{
    public partial class Frm_Person_Station : Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_ReadIDCard;
        private System.Windows.Forms.Panel Pnl_Start;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.Panel Pnl_End;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem1;
        private MenuItem N_ReadIDCard;
        private MenuItem N_Oper;
        private MenuItem N_UploadPerson;
        private MenuItem N_PersonAdd;
        private MenuItem N_Close;
        private Label lbl_Start;
        private Label lbl_End;
        private Label label5;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private Panel panel3;
        private Label lbl_Msg;
        private Button Btn_ClosePower;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.N_ReadIDCard = new System.Windows.Forms.MenuItem();
            this.N_Oper = new System.Windows.Forms.MenuItem();
            this.N_UploadPerson = new System.Windows.Forms.MenuItem();
            this.N_PersonAdd = new System.Windows.Forms.MenuItem();
            this.N_Close = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_ReadIDCard = new System.Windows.Forms.Label();
            this.Pnl_Start = new System.Windows.Forms.Panel();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.Pnl_End = new System.Windows.Forms.Panel();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.lbl_Start = new System.Windows.Forms.Label();
            this.lbl_End = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbl_Msg = new System.Windows.Forms.Label();
            this.Btn_ClosePower = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.N_ReadIDCard);
            this.mainMenu1.MenuItems.Add(this.N_Oper);
            // 
            // N_ReadIDCard
            // 
            this.N_ReadIDCard.Text = "F1 读卡";
            this.N_ReadIDCard.Click += new System.EventHandler(this.N_ReadIDCard_Click);
            // 
            // N_Oper
            // 
            this.N_Oper.MenuItems.Add(this.N_UploadPerson);
            this.N_Oper.MenuItems.Add(this.N_PersonAdd);
            this.N_Oper.MenuItems.Add(this.N_Close);
            this.N_Oper.Text = "F2 操作";
            // 
            // N_UploadPerson
            // 
            this.N_UploadPerson.Text = "[&1]上传信息";
            this.N_UploadPerson.Click += new System.EventHandler(this.N_UploadPerson_Click);
            // 
            // N_PersonAdd
            // 
            this.N_PersonAdd.Text = "[&2]手动录入";
            this.N_PersonAdd.Click += new System.EventHandler(this.N_PersonAdd_Click);
            // 
            // N_Close
            // 
            this.N_Close.Text = "[&3]返回主界面";
            this.N_Close.Click += new System.EventHandler(this.N_Close_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_ReadIDCard);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 212);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 18);
            // 
            // lbl_ReadIDCard
            // 
            this.lbl_ReadIDCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_ReadIDCard.ForeColor = System.Drawing.Color.Red;
            this.lbl_ReadIDCard.Location = new System.Drawing.Point(0, 0);
            this.lbl_ReadIDCard.Name = "lbl_ReadIDCard";
            this.lbl_ReadIDCard.Size = new System.Drawing.Size(240, 18);
            this.lbl_ReadIDCard.Text = "提示:请读卡...";
            // 
            // Pnl_Start
            // 
            this.Pnl_Start.AutoScroll = true;
            this.Pnl_Start.Dock = System.Windows.Forms.DockStyle.Left;
            this.Pnl_Start.Location = new System.Drawing.Point(0, 41);
            this.Pnl_Start.Name = "Pnl_Start";
            this.Pnl_Start.Size = new System.Drawing.Size(115, 171);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "[&3]返回主界面";
            // 
            // Pnl_End
            // 
            this.Pnl_End.AutoScroll = true;
            this.Pnl_End.Dock = System.Windows.Forms.DockStyle.Right;
            this.Pnl_End.Location = new System.Drawing.Point(125, 41);
            this.Pnl_End.Name = "Pnl_End";
            this.Pnl_End.Size = new System.Drawing.Size(115, 171);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this.menuItem4);
            this.menuItem2.MenuItems.Add(this.menuItem5);
            this.menuItem2.Text = "F2操作";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "[&1]手动录入";
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "[&2]上传信息";
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "F1读卡";
            // 
            // lbl_Start
            // 
            this.lbl_Start.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_Start.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lbl_Start.ForeColor = System.Drawing.Color.Red;
            this.lbl_Start.Location = new System.Drawing.Point(0, 0);
            this.lbl_Start.Name = "lbl_Start";
            this.lbl_Start.Size = new System.Drawing.Size(105, 25);
            this.lbl_Start.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_End
            // 
            this.lbl_End.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_End.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lbl_End.ForeColor = System.Drawing.Color.Red;
            this.lbl_End.Location = new System.Drawing.Point(130, 0);
            this.lbl_End.Name = "lbl_End";
            this.lbl_End.Size = new System.Drawing.Size(110, 25);
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(105, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 25);
            this.label5.Text = "—>";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.lbl_End);
            this.panel2.Controls.Add(this.lbl_Start);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 25);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 16);
            this.label1.Text = "请选择起始站";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(125, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 16);
            this.label2.Text = "请选择终点站";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 16);
            // 
            // lbl_Msg
            // 
            this.lbl_Msg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbl_Msg.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lbl_Msg.Location = new System.Drawing.Point(0, 230);
            this.lbl_Msg.Name = "lbl_Msg";
            this.lbl_Msg.Size = new System.Drawing.Size(240, 18);
            // 
            // Btn_ClosePower
            // 
            this.Btn_ClosePower.BackColor = System.Drawing.Color.PowderBlue;
            this.Btn_ClosePower.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Btn_ClosePower.Location = new System.Drawing.Point(0, 248);
            this.Btn_ClosePower.Name = "Btn_ClosePower";
            this.Btn_ClosePower.Size = new System.Drawing.Size(240, 20);
            this.Btn_ClosePower.TabIndex = 7;
            this.Btn_ClosePower.Tag = "0";
            this.Btn_ClosePower.Text = "F4关闭读卡器电源(节电)";
            this.Btn_ClosePower.Click += new System.EventHandler(this.Btn_ClosePower_Click);
            // 
            // Frm_Person_Station
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.Pnl_Start);
            this.Controls.Add(this.Pnl_End);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lbl_Msg);
            this.Controls.Add(this.Btn_ClosePower);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Frm_Person_Station";
            this.Text = "乘客信息登记";
            this.Load += new System.EventHandler(this.Frm_Person_Station_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Person_Station_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Person_Station_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
