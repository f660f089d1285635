namespace VALTATRA.Main.Forms.KeyPerson
{
    partial class Frm_KeyPerson_Detail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Tab_Base = new System.Windows.Forms.TabPage();
            this.Txt_NowAddress = new System.Windows.Forms.TextBox();
            this.Txt_NowRegion = new System.Windows.Forms.TextBox();
            this.Txt_RegionAddress = new System.Windows.Forms.TextBox();
            this.Txt_Region = new System.Windows.Forms.TextBox();
            this.Txt_BirthDay = new System.Windows.Forms.TextBox();
            this.Txt_Nation = new System.Windows.Forms.TextBox();
            this.Txt_Sex = new System.Windows.Forms.TextBox();
            this.Txt_ByName = new System.Windows.Forms.TextBox();
            this.Txt_IDCard = new System.Windows.Forms.TextBox();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Tab_BK = new System.Windows.Forms.TabPage();
            this.Txt_AddTime = new System.Windows.Forms.TextBox();
            this.Txt_IsStop = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.Txt_Trace_Effect_Region = new System.Windows.Forms.TextBox();
            this.Txt_Trace_Type = new System.Windows.Forms.TextBox();
            this.Txt_Trace_Tel = new System.Windows.Forms.TextBox();
            this.Txt_Trace_Person = new System.Windows.Forms.TextBox();
            this.Txt_Trace_Org = new System.Windows.Forms.TextBox();
            this.Txt_Trace_Region = new System.Windows.Forms.TextBox();
            this.Txt_Trace_End = new System.Windows.Forms.TextBox();
            this.Txt_Trace_Start = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.Tab_Other = new System.Windows.Forms.TabPage();
            this.Txt_Trace_Reason = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.Tab_Base.SuspendLayout();
            this.Tab_BK.SuspendLayout();
            this.Tab_Other.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "F1 返回";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.Tab_Base);
            this.tabControl1.Controls.Add(this.Tab_BK);
            this.tabControl1.Controls.Add(this.Tab_Other);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 310);
            this.tabControl1.TabIndex = 0;
            // 
            // Tab_Base
            // 
            this.Tab_Base.Controls.Add(this.Txt_NowAddress);
            this.Tab_Base.Controls.Add(this.Txt_NowRegion);
            this.Tab_Base.Controls.Add(this.Txt_RegionAddress);
            this.Tab_Base.Controls.Add(this.Txt_Region);
            this.Tab_Base.Controls.Add(this.Txt_BirthDay);
            this.Tab_Base.Controls.Add(this.Txt_Nation);
            this.Tab_Base.Controls.Add(this.Txt_Sex);
            this.Tab_Base.Controls.Add(this.Txt_ByName);
            this.Tab_Base.Controls.Add(this.Txt_IDCard);
            this.Tab_Base.Controls.Add(this.Txt_Name);
            this.Tab_Base.Controls.Add(this.label10);
            this.Tab_Base.Controls.Add(this.label9);
            this.Tab_Base.Controls.Add(this.label8);
            this.Tab_Base.Controls.Add(this.label7);
            this.Tab_Base.Controls.Add(this.label6);
            this.Tab_Base.Controls.Add(this.label5);
            this.Tab_Base.Controls.Add(this.label4);
            this.Tab_Base.Controls.Add(this.label3);
            this.Tab_Base.Controls.Add(this.label2);
            this.Tab_Base.Controls.Add(this.label1);
            this.Tab_Base.Location = new System.Drawing.Point(0, 0);
            this.Tab_Base.Name = "Tab_Base";
            this.Tab_Base.Size = new System.Drawing.Size(240, 287);
            this.Tab_Base.Text = "基本信息";
            // 
            // Txt_NowAddress
            // 
            this.Txt_NowAddress.Location = new System.Drawing.Point(68, 250);
            this.Txt_NowAddress.Multiline = true;
            this.Txt_NowAddress.Name = "Txt_NowAddress";
            this.Txt_NowAddress.ReadOnly = true;
            this.Txt_NowAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_NowAddress.Size = new System.Drawing.Size(166, 34);
            this.Txt_NowAddress.TabIndex = 24;
            // 
            // Txt_NowRegion
            // 
            this.Txt_NowRegion.Location = new System.Drawing.Point(68, 210);
            this.Txt_NowRegion.Multiline = true;
            this.Txt_NowRegion.Name = "Txt_NowRegion";
            this.Txt_NowRegion.ReadOnly = true;
            this.Txt_NowRegion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_NowRegion.Size = new System.Drawing.Size(166, 36);
            this.Txt_NowRegion.TabIndex = 23;
            // 
            // Txt_RegionAddress
            // 
            this.Txt_RegionAddress.Location = new System.Drawing.Point(68, 169);
            this.Txt_RegionAddress.Multiline = true;
            this.Txt_RegionAddress.Name = "Txt_RegionAddress";
            this.Txt_RegionAddress.ReadOnly = true;
            this.Txt_RegionAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_RegionAddress.Size = new System.Drawing.Size(166, 37);
            this.Txt_RegionAddress.TabIndex = 22;
            // 
            // Txt_Region
            // 
            this.Txt_Region.Location = new System.Drawing.Point(68, 129);
            this.Txt_Region.Multiline = true;
            this.Txt_Region.Name = "Txt_Region";
            this.Txt_Region.ReadOnly = true;
            this.Txt_Region.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_Region.Size = new System.Drawing.Size(165, 36);
            this.Txt_Region.TabIndex = 21;
            // 
            // Txt_BirthDay
            // 
            this.Txt_BirthDay.Location = new System.Drawing.Point(68, 104);
            this.Txt_BirthDay.Name = "Txt_BirthDay";
            this.Txt_BirthDay.ReadOnly = true;
            this.Txt_BirthDay.Size = new System.Drawing.Size(165, 21);
            this.Txt_BirthDay.TabIndex = 17;
            // 
            // Txt_Nation
            // 
            this.Txt_Nation.Location = new System.Drawing.Point(137, 79);
            this.Txt_Nation.Name = "Txt_Nation";
            this.Txt_Nation.ReadOnly = true;
            this.Txt_Nation.Size = new System.Drawing.Size(96, 21);
            this.Txt_Nation.TabIndex = 16;
            // 
            // Txt_Sex
            // 
            this.Txt_Sex.Location = new System.Drawing.Point(68, 79);
            this.Txt_Sex.Name = "Txt_Sex";
            this.Txt_Sex.ReadOnly = true;
            this.Txt_Sex.Size = new System.Drawing.Size(28, 21);
            this.Txt_Sex.TabIndex = 15;
            // 
            // Txt_ByName
            // 
            this.Txt_ByName.Location = new System.Drawing.Point(68, 53);
            this.Txt_ByName.Name = "Txt_ByName";
            this.Txt_ByName.ReadOnly = true;
            this.Txt_ByName.Size = new System.Drawing.Size(165, 21);
            this.Txt_ByName.TabIndex = 12;
            // 
            // Txt_IDCard
            // 
            this.Txt_IDCard.Location = new System.Drawing.Point(68, 28);
            this.Txt_IDCard.Name = "Txt_IDCard";
            this.Txt_IDCard.ReadOnly = true;
            this.Txt_IDCard.Size = new System.Drawing.Size(165, 21);
            this.Txt_IDCard.TabIndex = 11;
            // 
            // Txt_Name
            // 
            this.Txt_Name.Location = new System.Drawing.Point(68, 3);
            this.Txt_Name.Name = "Txt_Name";
            this.Txt_Name.ReadOnly = true;
            this.Txt_Name.Size = new System.Drawing.Size(165, 21);
            this.Txt_Name.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(4, 250);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 18);
            this.label10.Text = "现住详址:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 210);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 18);
            this.label9.Text = "现住地区:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 170);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 18);
            this.label8.Text = "户籍详址:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(4, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 18);
            this.label7.Text = "户籍地区:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 105);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 18);
            this.label6.Text = "出生日期:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(102, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 18);
            this.label5.Text = "民族:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 18);
            this.label4.Text = "性      别:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 18);
            this.label3.Text = "别      名:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 18);
            this.label2.Text = "身份证号:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 18);
            this.label1.Text = "姓      名:";
            // 
            // Tab_BK
            // 
            this.Tab_BK.Controls.Add(this.Txt_AddTime);
            this.Tab_BK.Controls.Add(this.Txt_IsStop);
            this.Tab_BK.Controls.Add(this.label19);
            this.Tab_BK.Controls.Add(this.label21);
            this.Tab_BK.Controls.Add(this.Txt_Trace_Effect_Region);
            this.Tab_BK.Controls.Add(this.Txt_Trace_Type);
            this.Tab_BK.Controls.Add(this.Txt_Trace_Tel);
            this.Tab_BK.Controls.Add(this.Txt_Trace_Person);
            this.Tab_BK.Controls.Add(this.Txt_Trace_Org);
            this.Tab_BK.Controls.Add(this.Txt_Trace_Region);
            this.Tab_BK.Controls.Add(this.Txt_Trace_End);
            this.Tab_BK.Controls.Add(this.Txt_Trace_Start);
            this.Tab_BK.Controls.Add(this.label17);
            this.Tab_BK.Controls.Add(this.label18);
            this.Tab_BK.Controls.Add(this.label16);
            this.Tab_BK.Controls.Add(this.label15);
            this.Tab_BK.Controls.Add(this.label14);
            this.Tab_BK.Controls.Add(this.label13);
            this.Tab_BK.Controls.Add(this.label12);
            this.Tab_BK.Controls.Add(this.label11);
            this.Tab_BK.Location = new System.Drawing.Point(0, 0);
            this.Tab_BK.Name = "Tab_BK";
            this.Tab_BK.Size = new System.Drawing.Size(240, 287);
            this.Tab_BK.Text = "布控信息";
            // 
            // Txt_AddTime
            // 
            this.Txt_AddTime.Location = new System.Drawing.Point(63, 255);
            this.Txt_AddTime.Name = "Txt_AddTime";
            this.Txt_AddTime.ReadOnly = true;
            this.Txt_AddTime.Size = new System.Drawing.Size(169, 21);
            this.Txt_AddTime.TabIndex = 24;
            // 
            // Txt_IsStop
            // 
            this.Txt_IsStop.Location = new System.Drawing.Point(94, 230);
            this.Txt_IsStop.Name = "Txt_IsStop";
            this.Txt_IsStop.ReadOnly = true;
            this.Txt_IsStop.Size = new System.Drawing.Size(138, 21);
            this.Txt_IsStop.TabIndex = 23;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(3, 257);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(64, 18);
            this.label19.Text = "添加时间:";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(3, 231);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(95, 18);
            this.label21.Text = "是否解除布控:";
            // 
            // Txt_Trace_Effect_Region
            // 
            this.Txt_Trace_Effect_Region.Location = new System.Drawing.Point(63, 186);
            this.Txt_Trace_Effect_Region.Multiline = true;
            this.Txt_Trace_Effect_Region.Name = "Txt_Trace_Effect_Region";
            this.Txt_Trace_Effect_Region.ReadOnly = true;
            this.Txt_Trace_Effect_Region.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_Trace_Effect_Region.Size = new System.Drawing.Size(170, 40);
            this.Txt_Trace_Effect_Region.TabIndex = 16;
            // 
            // Txt_Trace_Type
            // 
            this.Txt_Trace_Type.Location = new System.Drawing.Point(63, 162);
            this.Txt_Trace_Type.Name = "Txt_Trace_Type";
            this.Txt_Trace_Type.ReadOnly = true;
            this.Txt_Trace_Type.Size = new System.Drawing.Size(169, 21);
            this.Txt_Trace_Type.TabIndex = 15;
            // 
            // Txt_Trace_Tel
            // 
            this.Txt_Trace_Tel.Location = new System.Drawing.Point(63, 138);
            this.Txt_Trace_Tel.Name = "Txt_Trace_Tel";
            this.Txt_Trace_Tel.ReadOnly = true;
            this.Txt_Trace_Tel.Size = new System.Drawing.Size(169, 21);
            this.Txt_Trace_Tel.TabIndex = 14;
            // 
            // Txt_Trace_Person
            // 
            this.Txt_Trace_Person.Location = new System.Drawing.Point(63, 114);
            this.Txt_Trace_Person.Name = "Txt_Trace_Person";
            this.Txt_Trace_Person.ReadOnly = true;
            this.Txt_Trace_Person.Size = new System.Drawing.Size(169, 21);
            this.Txt_Trace_Person.TabIndex = 13;
            // 
            // Txt_Trace_Org
            // 
            this.Txt_Trace_Org.Location = new System.Drawing.Point(63, 71);
            this.Txt_Trace_Org.Multiline = true;
            this.Txt_Trace_Org.Name = "Txt_Trace_Org";
            this.Txt_Trace_Org.ReadOnly = true;
            this.Txt_Trace_Org.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_Trace_Org.Size = new System.Drawing.Size(170, 40);
            this.Txt_Trace_Org.TabIndex = 12;
            // 
            // Txt_Trace_Region
            // 
            this.Txt_Trace_Region.Location = new System.Drawing.Point(63, 28);
            this.Txt_Trace_Region.Multiline = true;
            this.Txt_Trace_Region.Name = "Txt_Trace_Region";
            this.Txt_Trace_Region.ReadOnly = true;
            this.Txt_Trace_Region.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_Trace_Region.Size = new System.Drawing.Size(170, 40);
            this.Txt_Trace_Region.TabIndex = 11;
            // 
            // Txt_Trace_End
            // 
            this.Txt_Trace_End.Location = new System.Drawing.Point(158, 4);
            this.Txt_Trace_End.Name = "Txt_Trace_End";
            this.Txt_Trace_End.ReadOnly = true;
            this.Txt_Trace_End.Size = new System.Drawing.Size(75, 21);
            this.Txt_Trace_End.TabIndex = 10;
            // 
            // Txt_Trace_Start
            // 
            this.Txt_Trace_Start.Location = new System.Drawing.Point(63, 4);
            this.Txt_Trace_Start.Name = "Txt_Trace_Start";
            this.Txt_Trace_Start.ReadOnly = true;
            this.Txt_Trace_Start.Size = new System.Drawing.Size(75, 21);
            this.Txt_Trace_Start.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(140, 7);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(15, 20);
            this.label17.Text = "至";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(3, 187);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(64, 18);
            this.label18.Text = "有效地区:";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 163);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 18);
            this.label16.Text = "布控类型:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 140);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 18);
            this.label15.Text = "联系方式:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 115);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 18);
            this.label14.Text = "主  办 人:";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 71);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 18);
            this.label13.Text = "主办单位:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 32);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 18);
            this.label12.Text = "主办地区:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 18);
            this.label11.Text = "布  控 从:";
            // 
            // Tab_Other
            // 
            this.Tab_Other.Controls.Add(this.Txt_Trace_Reason);
            this.Tab_Other.Controls.Add(this.label20);
            this.Tab_Other.Location = new System.Drawing.Point(0, 0);
            this.Tab_Other.Name = "Tab_Other";
            this.Tab_Other.Size = new System.Drawing.Size(232, 284);
            this.Tab_Other.Text = "案情简介";
            // 
            // Txt_Trace_Reason
            // 
            this.Txt_Trace_Reason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Txt_Trace_Reason.Location = new System.Drawing.Point(0, 20);
            this.Txt_Trace_Reason.Multiline = true;
            this.Txt_Trace_Reason.Name = "Txt_Trace_Reason";
            this.Txt_Trace_Reason.ReadOnly = true;
            this.Txt_Trace_Reason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_Trace_Reason.Size = new System.Drawing.Size(232, 264);
            this.Txt_Trace_Reason.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Coral;
            this.label20.Dock = System.Windows.Forms.DockStyle.Top;
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(0, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(232, 20);
            this.label20.Text = "简要案情";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Frm_KeyPerson_Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.Name = "Frm_KeyPerson_Detail";
            this.Text = "重点人员详情";
            this.Load += new System.EventHandler(this.Frm_KeyPerson_Detail_Load);
            this.tabControl1.ResumeLayout(false);
            this.Tab_Base.ResumeLayout(false);
            this.Tab_BK.ResumeLayout(false);
            this.Tab_Other.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage Tab_Base;
        private System.Windows.Forms.TabPage Tab_BK;
        private System.Windows.Forms.TabPage Tab_Other;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Txt_NowAddress;
        private System.Windows.Forms.TextBox Txt_NowRegion;
        private System.Windows.Forms.TextBox Txt_RegionAddress;
        private System.Windows.Forms.TextBox Txt_Region;
        private System.Windows.Forms.TextBox Txt_BirthDay;
        private System.Windows.Forms.TextBox Txt_Nation;
        private System.Windows.Forms.TextBox Txt_Sex;
        private System.Windows.Forms.TextBox Txt_ByName;
        private System.Windows.Forms.TextBox Txt_IDCard;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox Txt_Trace_Org;
        private System.Windows.Forms.TextBox Txt_Trace_Region;
        private System.Windows.Forms.TextBox Txt_Trace_End;
        private System.Windows.Forms.TextBox Txt_Trace_Start;
        private System.Windows.Forms.TextBox Txt_Trace_Effect_Region;
        private System.Windows.Forms.TextBox Txt_Trace_Type;
        private System.Windows.Forms.TextBox Txt_Trace_Tel;
        private System.Windows.Forms.TextBox Txt_Trace_Person;
        private System.Windows.Forms.TextBox Txt_AddTime;
        private System.Windows.Forms.TextBox Txt_IsStop;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox Txt_Trace_Reason;
        private System.Windows.Forms.Label label20;
    }
}
