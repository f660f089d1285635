using System;
using System.Drawing;
using System.Windows.Forms;

using VALTATRA.Main.BLL;
using Utils;

namespace VALTATRA.Main.Forms.Passenger
{
    partial class FormDetails
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menureturn;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPerson;
        private System.Windows.Forms.TabPage tabCar;
        private System.Windows.Forms.Label lblnation;
        private System.Windows.Forms.Label lblsex;
        private System.Windows.Forms.Label lblcardid;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label lblbirthday;
        private System.Windows.Forms.Label lblregion;
        private System.Windows.Forms.Label lblregaddress;
        private PictureBox picBoxPersonPhoto;
        private System.Windows.Forms.Button btnPhoto;

        public string PaId;
        public string Tablename;
        private TextBox txtname;
        private TextBox txtnation;
        private TextBox txtsex;
        private TextBox txtcardid;
        private TextBox txtbirthday;
        private TextBox txtregaddress;
        private TextBox txtregion;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label1;
        private TextBox txtcarnum;
        private TextBox txtordertime;
        private TextBox txtorderdate;
        private TextBox txtcarsutname;
        private TextBox txtsuttel;
        private TabPage tabother;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label lbluploadtime;
        private Label label12;
        private Label label11;
        private TextBox txtuploadtime;
        private TextBox txtisupload;
        private TextBox txtregtime;
        private TextBox txttimespan;
        private TextBox txtdeststion;
        private TextBox txtstarstion;
        private Label label14;
        private TextBox txt_time;
        private Label label13;
        private TextBox txtorderid;
        private Label label2;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menureturn = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPerson = new System.Windows.Forms.TabPage();
            this.txtregaddress = new System.Windows.Forms.TextBox();
            this.txtregion = new System.Windows.Forms.TextBox();
            this.txtcardid = new System.Windows.Forms.TextBox();
            this.txtbirthday = new System.Windows.Forms.TextBox();
            this.txtnation = new System.Windows.Forms.TextBox();
            this.txtsex = new System.Windows.Forms.TextBox();
            this.txtname = new System.Windows.Forms.TextBox();
            this.btnPhoto = new System.Windows.Forms.Button();
            this.picBoxPersonPhoto = new System.Windows.Forms.PictureBox();
            this.lblregaddress = new System.Windows.Forms.Label();
            this.lblregion = new System.Windows.Forms.Label();
            this.lblbirthday = new System.Windows.Forms.Label();
            this.lblnation = new System.Windows.Forms.Label();
            this.lblsex = new System.Windows.Forms.Label();
            this.lblcardid = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.tabCar = new System.Windows.Forms.TabPage();
            this.txtorderid = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtsuttel = new System.Windows.Forms.TextBox();
            this.txtcarsutname = new System.Windows.Forms.TextBox();
            this.txtordertime = new System.Windows.Forms.TextBox();
            this.txtorderdate = new System.Windows.Forms.TextBox();
            this.txtcarnum = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabother = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.txt_time = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtuploadtime = new System.Windows.Forms.TextBox();
            this.txtisupload = new System.Windows.Forms.TextBox();
            this.txtregtime = new System.Windows.Forms.TextBox();
            this.txttimespan = new System.Windows.Forms.TextBox();
            this.txtdeststion = new System.Windows.Forms.TextBox();
            this.txtstarstion = new System.Windows.Forms.TextBox();
            this.lbluploadtime = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPerson.SuspendLayout();
            this.tabCar.SuspendLayout();
            this.tabother.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menureturn);
            // 
            // menureturn
            // 
            this.menureturn.Text = "F1返回";
            this.menureturn.Click += new System.EventHandler(this.menureturn_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPerson);
            this.tabControl1.Controls.Add(this.tabCar);
            this.tabControl1.Controls.Add(this.tabother);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 310);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPerson
            // 
            this.tabPerson.Controls.Add(this.txtregaddress);
            this.tabPerson.Controls.Add(this.txtregion);
            this.tabPerson.Controls.Add(this.txtcardid);
            this.tabPerson.Controls.Add(this.txtbirthday);
            this.tabPerson.Controls.Add(this.txtnation);
            this.tabPerson.Controls.Add(this.txtsex);
            this.tabPerson.Controls.Add(this.txtname);
            this.tabPerson.Controls.Add(this.btnPhoto);
            this.tabPerson.Controls.Add(this.picBoxPersonPhoto);
            this.tabPerson.Controls.Add(this.lblregaddress);
            this.tabPerson.Controls.Add(this.lblregion);
            this.tabPerson.Controls.Add(this.lblbirthday);
            this.tabPerson.Controls.Add(this.lblnation);
            this.tabPerson.Controls.Add(this.lblsex);
            this.tabPerson.Controls.Add(this.lblcardid);
            this.tabPerson.Controls.Add(this.lblname);
            this.tabPerson.Location = new System.Drawing.Point(0, 0);
            this.tabPerson.Name = "tabPerson";
            this.tabPerson.Size = new System.Drawing.Size(240, 287);
            this.tabPerson.Text = "乘客信息";
            // 
            // txtregaddress
            // 
            this.txtregaddress.Location = new System.Drawing.Point(9, 171);
            this.txtregaddress.Multiline = true;
            this.txtregaddress.Name = "txtregaddress";
            this.txtregaddress.ReadOnly = true;
            this.txtregaddress.Size = new System.Drawing.Size(131, 109);
            this.txtregaddress.TabIndex = 51;
            // 
            // txtregion
            // 
            this.txtregion.Location = new System.Drawing.Point(69, 102);
            this.txtregion.Multiline = true;
            this.txtregion.Name = "txtregion";
            this.txtregion.ReadOnly = true;
            this.txtregion.Size = new System.Drawing.Size(164, 44);
            this.txtregion.TabIndex = 50;
            // 
            // txtcardid
            // 
            this.txtcardid.Location = new System.Drawing.Point(69, 27);
            this.txtcardid.Name = "txtcardid";
            this.txtcardid.ReadOnly = true;
            this.txtcardid.Size = new System.Drawing.Size(164, 21);
            this.txtcardid.TabIndex = 49;
            // 
            // txtbirthday
            // 
            this.txtbirthday.Location = new System.Drawing.Point(69, 75);
            this.txtbirthday.Name = "txtbirthday";
            this.txtbirthday.ReadOnly = true;
            this.txtbirthday.Size = new System.Drawing.Size(164, 21);
            this.txtbirthday.TabIndex = 48;
            // 
            // txtnation
            // 
            this.txtnation.Location = new System.Drawing.Point(140, 51);
            this.txtnation.Name = "txtnation";
            this.txtnation.ReadOnly = true;
            this.txtnation.Size = new System.Drawing.Size(93, 21);
            this.txtnation.TabIndex = 47;
            // 
            // txtsex
            // 
            this.txtsex.Location = new System.Drawing.Point(69, 51);
            this.txtsex.Name = "txtsex";
            this.txtsex.ReadOnly = true;
            this.txtsex.Size = new System.Drawing.Size(34, 21);
            this.txtsex.TabIndex = 46;
            // 
            // txtname
            // 
            this.txtname.Location = new System.Drawing.Point(69, 3);
            this.txtname.Name = "txtname";
            this.txtname.ReadOnly = true;
            this.txtname.Size = new System.Drawing.Size(164, 21);
            this.txtname.TabIndex = 45;
            // 
            // btnPhoto
            // 
            this.btnPhoto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(220)))), ((int)(((byte)(233)))));
            this.btnPhoto.ForeColor = System.Drawing.Color.Red;
            this.btnPhoto.Location = new System.Drawing.Point(161, 149);
            this.btnPhoto.Name = "btnPhoto";
            this.btnPhoto.Size = new System.Drawing.Size(60, 20);
            this.btnPhoto.TabIndex = 22;
            this.btnPhoto.Text = "查看原图";
            this.btnPhoto.Click += new System.EventHandler(this.btnPhoto_Click);
            // 
            // picBoxPersonPhoto
            // 
            this.picBoxPersonPhoto.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.picBoxPersonPhoto.Location = new System.Drawing.Point(146, 171);
            this.picBoxPersonPhoto.Name = "picBoxPersonPhoto";
            this.picBoxPersonPhoto.Size = new System.Drawing.Size(87, 109);
            this.picBoxPersonPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblregaddress
            // 
            this.lblregaddress.Location = new System.Drawing.Point(8, 150);
            this.lblregaddress.Name = "lblregaddress";
            this.lblregaddress.Size = new System.Drawing.Size(67, 20);
            this.lblregaddress.Text = "户籍详址:";
            // 
            // lblregion
            // 
            this.lblregion.Location = new System.Drawing.Point(8, 104);
            this.lblregion.Name = "lblregion";
            this.lblregion.Size = new System.Drawing.Size(67, 20);
            this.lblregion.Text = "户籍地区:";
            // 
            // lblbirthday
            // 
            this.lblbirthday.Location = new System.Drawing.Point(6, 78);
            this.lblbirthday.Name = "lblbirthday";
            this.lblbirthday.Size = new System.Drawing.Size(64, 20);
            this.lblbirthday.Text = "出生日期:";
            // 
            // lblnation
            // 
            this.lblnation.Location = new System.Drawing.Point(103, 53);
            this.lblnation.Name = "lblnation";
            this.lblnation.Size = new System.Drawing.Size(37, 20);
            this.lblnation.Text = "民族:";
            // 
            // lblsex
            // 
            this.lblsex.Location = new System.Drawing.Point(6, 54);
            this.lblsex.Name = "lblsex";
            this.lblsex.Size = new System.Drawing.Size(67, 20);
            this.lblsex.Text = "性       别:";
            // 
            // lblcardid
            // 
            this.lblcardid.Location = new System.Drawing.Point(6, 29);
            this.lblcardid.Name = "lblcardid";
            this.lblcardid.Size = new System.Drawing.Size(64, 20);
            this.lblcardid.Text = "身份证号:";
            // 
            // lblname
            // 
            this.lblname.Location = new System.Drawing.Point(6, 4);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(67, 20);
            this.lblname.Text = "姓       名:";
            // 
            // tabCar
            // 
            this.tabCar.Controls.Add(this.txtorderid);
            this.tabCar.Controls.Add(this.label2);
            this.tabCar.Controls.Add(this.txtsuttel);
            this.tabCar.Controls.Add(this.txtcarsutname);
            this.tabCar.Controls.Add(this.txtordertime);
            this.tabCar.Controls.Add(this.txtorderdate);
            this.tabCar.Controls.Add(this.txtcarnum);
            this.tabCar.Controls.Add(this.label6);
            this.tabCar.Controls.Add(this.label5);
            this.tabCar.Controls.Add(this.label4);
            this.tabCar.Controls.Add(this.label3);
            this.tabCar.Controls.Add(this.label1);
            this.tabCar.Location = new System.Drawing.Point(0, 0);
            this.tabCar.Name = "tabCar";
            this.tabCar.Size = new System.Drawing.Size(240, 287);
            this.tabCar.Text = "车辆信息";
            // 
            // txtorderid
            // 
            this.txtorderid.Location = new System.Drawing.Point(73, 88);
            this.txtorderid.Multiline = true;
            this.txtorderid.Name = "txtorderid";
            this.txtorderid.ReadOnly = true;
            this.txtorderid.Size = new System.Drawing.Size(160, 33);
            this.txtorderid.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 20);
            this.label2.Text = "班次信息:";
            // 
            // txtsuttel
            // 
            this.txtsuttel.Location = new System.Drawing.Point(8, 220);
            this.txtsuttel.Multiline = true;
            this.txtsuttel.Name = "txtsuttel";
            this.txtsuttel.ReadOnly = true;
            this.txtsuttel.Size = new System.Drawing.Size(224, 55);
            this.txtsuttel.TabIndex = 11;
            // 
            // txtcarsutname
            // 
            this.txtcarsutname.Location = new System.Drawing.Point(8, 144);
            this.txtcarsutname.Multiline = true;
            this.txtcarsutname.Name = "txtcarsutname";
            this.txtcarsutname.ReadOnly = true;
            this.txtcarsutname.Size = new System.Drawing.Size(224, 49);
            this.txtcarsutname.TabIndex = 10;
            // 
            // txtordertime
            // 
            this.txtordertime.Location = new System.Drawing.Point(73, 60);
            this.txtordertime.Name = "txtordertime";
            this.txtordertime.ReadOnly = true;
            this.txtordertime.Size = new System.Drawing.Size(79, 21);
            this.txtordertime.TabIndex = 9;
            // 
            // txtorderdate
            // 
            this.txtorderdate.Location = new System.Drawing.Point(73, 32);
            this.txtorderdate.Name = "txtorderdate";
            this.txtorderdate.ReadOnly = true;
            this.txtorderdate.Size = new System.Drawing.Size(79, 21);
            this.txtorderdate.TabIndex = 8;
            // 
            // txtcarnum
            // 
            this.txtcarnum.Location = new System.Drawing.Point(73, 5);
            this.txtcarnum.Name = "txtcarnum";
            this.txtcarnum.ReadOnly = true;
            this.txtcarnum.Size = new System.Drawing.Size(160, 21);
            this.txtcarnum.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 199);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.Text = "随车人员电话:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "随车人员:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 20);
            this.label4.Text = "发车时间:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 20);
            this.label3.Text = "发车日期:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.Text = "车 牌  号:";
            // 
            // tabother
            // 
            this.tabother.Controls.Add(this.label14);
            this.tabother.Controls.Add(this.txt_time);
            this.tabother.Controls.Add(this.label13);
            this.tabother.Controls.Add(this.txtuploadtime);
            this.tabother.Controls.Add(this.txtisupload);
            this.tabother.Controls.Add(this.txtregtime);
            this.tabother.Controls.Add(this.txttimespan);
            this.tabother.Controls.Add(this.txtdeststion);
            this.tabother.Controls.Add(this.txtstarstion);
            this.tabother.Controls.Add(this.lbluploadtime);
            this.tabother.Controls.Add(this.label12);
            this.tabother.Controls.Add(this.label11);
            this.tabother.Controls.Add(this.label10);
            this.tabother.Controls.Add(this.label9);
            this.tabother.Controls.Add(this.label8);
            this.tabother.Location = new System.Drawing.Point(0, 0);
            this.tabother.Name = "tabother";
            this.tabother.Size = new System.Drawing.Size(232, 284);
            this.tabother.Text = "其他信息";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(200, 83);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 20);
            this.label14.Text = "分钟";
            // 
            // txt_time
            // 
            this.txt_time.Location = new System.Drawing.Point(154, 79);
            this.txt_time.Name = "txt_time";
            this.txt_time.ReadOnly = true;
            this.txt_time.Size = new System.Drawing.Size(45, 21);
            this.txt_time.TabIndex = 22;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(117, 81);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(38, 20);
            this.label13.Text = "小时";
            // 
            // txtuploadtime
            // 
            this.txtuploadtime.Location = new System.Drawing.Point(68, 191);
            this.txtuploadtime.Name = "txtuploadtime";
            this.txtuploadtime.ReadOnly = true;
            this.txtuploadtime.Size = new System.Drawing.Size(165, 21);
            this.txtuploadtime.TabIndex = 13;
            // 
            // txtisupload
            // 
            this.txtisupload.Location = new System.Drawing.Point(68, 155);
            this.txtisupload.Name = "txtisupload";
            this.txtisupload.ReadOnly = true;
            this.txtisupload.Size = new System.Drawing.Size(165, 21);
            this.txtisupload.TabIndex = 12;
            // 
            // txtregtime
            // 
            this.txtregtime.Location = new System.Drawing.Point(68, 119);
            this.txtregtime.Name = "txtregtime";
            this.txtregtime.ReadOnly = true;
            this.txtregtime.Size = new System.Drawing.Size(165, 21);
            this.txtregtime.TabIndex = 11;
            // 
            // txttimespan
            // 
            this.txttimespan.Location = new System.Drawing.Point(68, 79);
            this.txttimespan.Name = "txttimespan";
            this.txttimespan.ReadOnly = true;
            this.txttimespan.Size = new System.Drawing.Size(45, 21);
            this.txttimespan.TabIndex = 10;
            // 
            // txtdeststion
            // 
            this.txtdeststion.Location = new System.Drawing.Point(68, 42);
            this.txtdeststion.Name = "txtdeststion";
            this.txtdeststion.ReadOnly = true;
            this.txtdeststion.Size = new System.Drawing.Size(165, 21);
            this.txtdeststion.TabIndex = 9;
            // 
            // txtstarstion
            // 
            this.txtstarstion.Location = new System.Drawing.Point(68, 6);
            this.txtstarstion.Name = "txtstarstion";
            this.txtstarstion.ReadOnly = true;
            this.txtstarstion.Size = new System.Drawing.Size(165, 21);
            this.txtstarstion.TabIndex = 8;
            // 
            // lbluploadtime
            // 
            this.lbluploadtime.Location = new System.Drawing.Point(8, 193);
            this.lbluploadtime.Name = "lbluploadtime";
            this.lbluploadtime.Size = new System.Drawing.Size(65, 20);
            this.lbluploadtime.Text = "上传时间:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 157);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 20);
            this.label12.Text = "是否上传:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 119);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 20);
            this.label11.Text = "登记时间:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 81);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 20);
            this.label10.Text = "运行时长:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 20);
            this.label9.Text = "目 的  站:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 20);
            this.label8.Text = "乘 车  站:";
            // 
            // FormDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "FormDetails";
            this.Text = "乘客详情";
            this.Load += new System.EventHandler(this.FormDetails_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormDetails_Closing);
            this.tabControl1.ResumeLayout(false);
            this.tabPerson.ResumeLayout(false);
            this.tabCar.ResumeLayout(false);
            this.tabother.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
