namespace BELVIRA.forms
{
    partial class FormCar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.menuItemRight = new System.Windows.Forms.MenuItem();
            this.menuItemLeft = new System.Windows.Forms.MenuItem();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.tabPageCarPhoto = new System.Windows.Forms.TabPage();
            this.panelOthers = new System.Windows.Forms.Panel();
            this.labelNoPhoto4 = new System.Windows.Forms.Label();
            this.labelNoPhoto3 = new System.Windows.Forms.Label();
            this.pictureBoxPhoto4 = new System.Windows.Forms.PictureBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.pictureBoxPhoto3 = new System.Windows.Forms.PictureBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDelPhoto1 = new System.Windows.Forms.Button();
            this.buttonCamera1 = new System.Windows.Forms.Button();
            this.buttonDelPhoto2 = new System.Windows.Forms.Button();
            this.buttonCamera2 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelNoPhoto2 = new System.Windows.Forms.Label();
            this.pictureBoxPhoto2 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelNoPhoto1 = new System.Windows.Forms.Label();
            this.pictureBoxPhoto1 = new System.Windows.Forms.PictureBox();
            this.textBoxPhoto = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonDelPhoto4 = new System.Windows.Forms.Button();
            this.buttonCamera4 = new System.Windows.Forms.Button();
            this.buttonDelPhoto3 = new System.Windows.Forms.Button();
            this.buttonCamera3 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPageCarBasic = new System.Windows.Forms.TabPage();
            this.panelBasic = new System.Windows.Forms.Panel();
            this.textBoxLetter = new System.Windows.Forms.TextBox();
            this.textBoxRegion = new System.Windows.Forms.TextBox();
            this.textBoxVin = new System.Windows.Forms.TextBox();
            this.textBoxProperty = new System.Windows.Forms.TextBox();
            this.textBoxOwner = new System.Windows.Forms.TextBox();
            this.textBoxUseNature = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxEngineId = new System.Windows.Forms.TextBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxColor = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxBrand = new System.Windows.Forms.TextBox();
            this.textBoxCarType = new System.Windows.Forms.TextBox();
            this.textBoxPlateType = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tabControlCar = new System.Windows.Forms.TabControl();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.tabPageCarPhoto.SuspendLayout();
            this.panelOthers.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tabPageCarBasic.SuspendLayout();
            this.panelBasic.SuspendLayout();
            this.tabControlCar.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuItemRight
            // 
            this.menuItemRight.Text = "RightF2";
            this.menuItemRight.Click += new System.EventHandler(this.menuItemRight_Click);
            // 
            // menuItemLeft
            // 
            this.menuItemLeft.Text = "LeftF1";
            this.menuItemLeft.Click += new System.EventHandler(this.menuItemLeft_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemLeft);
            this.mainMenu.MenuItems.Add(this.menuItemRight);
            // 
            // tabPageCarPhoto
            // 
            this.tabPageCarPhoto.Controls.Add(this.panelOthers);
            this.tabPageCarPhoto.Location = new System.Drawing.Point(0, 0);
            this.tabPageCarPhoto.Name = "tabPageCarPhoto";
            this.tabPageCarPhoto.Size = new System.Drawing.Size(240, 287);
            this.tabPageCarPhoto.Text = "车辆照片";
            // 
            // panelOthers
            // 
            this.panelOthers.AutoScroll = true;
            this.panelOthers.Controls.Add(this.labelNoPhoto4);
            this.panelOthers.Controls.Add(this.labelNoPhoto3);
            this.panelOthers.Controls.Add(this.pictureBoxPhoto4);
            this.panelOthers.Controls.Add(this.textBox2);
            this.panelOthers.Controls.Add(this.pictureBoxPhoto3);
            this.panelOthers.Controls.Add(this.textBox3);
            this.panelOthers.Controls.Add(this.panel1);
            this.panelOthers.Controls.Add(this.labelNoPhoto2);
            this.panelOthers.Controls.Add(this.pictureBoxPhoto2);
            this.panelOthers.Controls.Add(this.textBox1);
            this.panelOthers.Controls.Add(this.labelNoPhoto1);
            this.panelOthers.Controls.Add(this.pictureBoxPhoto1);
            this.panelOthers.Controls.Add(this.textBoxPhoto);
            this.panelOthers.Controls.Add(this.labelTitle);
            this.panelOthers.Controls.Add(this.panelBottom);
            this.panelOthers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOthers.Location = new System.Drawing.Point(0, 0);
            this.panelOthers.Name = "panelOthers";
            this.panelOthers.Size = new System.Drawing.Size(240, 287);
            // 
            // labelNoPhoto4
            // 
            this.labelNoPhoto4.BackColor = System.Drawing.SystemColors.Info;
            this.labelNoPhoto4.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.labelNoPhoto4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPhoto4.Location = new System.Drawing.Point(140, 199);
            this.labelNoPhoto4.Name = "labelNoPhoto4";
            this.labelNoPhoto4.Size = new System.Drawing.Size(81, 17);
            this.labelNoPhoto4.Text = "暂 无 照 片";
            this.labelNoPhoto4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelNoPhoto3
            // 
            this.labelNoPhoto3.BackColor = System.Drawing.SystemColors.Info;
            this.labelNoPhoto3.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.labelNoPhoto3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPhoto3.Location = new System.Drawing.Point(21, 199);
            this.labelNoPhoto3.Name = "labelNoPhoto3";
            this.labelNoPhoto3.Size = new System.Drawing.Size(81, 17);
            this.labelNoPhoto3.Text = "暂 无 照 片";
            this.labelNoPhoto3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxPhoto4
            // 
            this.pictureBoxPhoto4.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxPhoto4.Enabled = false;
            this.pictureBoxPhoto4.Location = new System.Drawing.Point(121, 168);
            this.pictureBoxPhoto4.Name = "pictureBoxPhoto4";
            this.pictureBoxPhoto4.Size = new System.Drawing.Size(116, 79);
            // Stretched as after a capture: Mono draws no centred image larger than its box.
            this.pictureBoxPhoto4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Info;
            this.textBox2.Location = new System.Drawing.Point(120, 152);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(118, 110);
            this.textBox2.TabIndex = 136;
            // 
            // pictureBoxPhoto3
            // 
            this.pictureBoxPhoto3.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxPhoto3.Enabled = false;
            this.pictureBoxPhoto3.Location = new System.Drawing.Point(3, 168);
            this.pictureBoxPhoto3.Name = "pictureBoxPhoto3";
            this.pictureBoxPhoto3.Size = new System.Drawing.Size(116, 79);
            this.pictureBoxPhoto3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Info;
            this.textBox3.Location = new System.Drawing.Point(2, 152);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(118, 110);
            this.textBox3.TabIndex = 134;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonDelPhoto1);
            this.panel1.Controls.Add(this.buttonCamera1);
            this.panel1.Controls.Add(this.buttonDelPhoto2);
            this.panel1.Controls.Add(this.buttonCamera2);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Location = new System.Drawing.Point(2, 128);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(236, 24);
            // 
            // buttonDelPhoto1
            // 
            this.buttonDelPhoto1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDelPhoto1.Location = new System.Drawing.Point(58, 1);
            this.buttonDelPhoto1.Name = "buttonDelPhoto1";
            this.buttonDelPhoto1.Size = new System.Drawing.Size(59, 22);
            this.buttonDelPhoto1.TabIndex = 104;
            this.buttonDelPhoto1.Text = "删除";
            this.buttonDelPhoto1.Click += new System.EventHandler(this.buttonDelPhoto1_Click);
            // 
            // buttonCamera1
            // 
            this.buttonCamera1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCamera1.Location = new System.Drawing.Point(0, 1);
            this.buttonCamera1.Name = "buttonCamera1";
            this.buttonCamera1.Size = new System.Drawing.Size(58, 22);
            this.buttonCamera1.TabIndex = 103;
            this.buttonCamera1.Text = "拍照";
            this.buttonCamera1.Click += new System.EventHandler(this.buttonCamera1_Click);
            // 
            // buttonDelPhoto2
            // 
            this.buttonDelPhoto2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDelPhoto2.Location = new System.Drawing.Point(177, 1);
            this.buttonDelPhoto2.Name = "buttonDelPhoto2";
            this.buttonDelPhoto2.Size = new System.Drawing.Size(59, 22);
            this.buttonDelPhoto2.TabIndex = 100;
            this.buttonDelPhoto2.Text = "删除";
            this.buttonDelPhoto2.Click += new System.EventHandler(this.buttonDelPhoto2_Click);
            // 
            // buttonCamera2
            // 
            this.buttonCamera2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCamera2.Location = new System.Drawing.Point(119, 1);
            this.buttonCamera2.Name = "buttonCamera2";
            this.buttonCamera2.Size = new System.Drawing.Size(58, 22);
            this.buttonCamera2.TabIndex = 99;
            this.buttonCamera2.Text = "拍照";
            this.buttonCamera2.Click += new System.EventHandler(this.buttonCamera2_Click);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.SystemColors.Control;
            this.label12.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.label12.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label12.Location = new System.Drawing.Point(138, 6);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 12);
            this.label12.Text = "照片2";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.SystemColors.Control;
            this.label13.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label13.Location = new System.Drawing.Point(19, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(81, 12);
            this.label13.Text = "照片1";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelNoPhoto2
            // 
            this.labelNoPhoto2.BackColor = System.Drawing.SystemColors.Info;
            this.labelNoPhoto2.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.labelNoPhoto2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPhoto2.Location = new System.Drawing.Point(140, 66);
            this.labelNoPhoto2.Name = "labelNoPhoto2";
            this.labelNoPhoto2.Size = new System.Drawing.Size(81, 17);
            this.labelNoPhoto2.Text = "暂 无 照 片";
            this.labelNoPhoto2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxPhoto2
            // 
            this.pictureBoxPhoto2.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxPhoto2.Enabled = false;
            this.pictureBoxPhoto2.Location = new System.Drawing.Point(121, 34);
            this.pictureBoxPhoto2.Name = "pictureBoxPhoto2";
            this.pictureBoxPhoto2.Size = new System.Drawing.Size(116, 79);
            this.pictureBoxPhoto2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Info;
            this.textBox1.Location = new System.Drawing.Point(120, 18);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(118, 110);
            this.textBox1.TabIndex = 82;
            // 
            // labelNoPhoto1
            // 
            this.labelNoPhoto1.BackColor = System.Drawing.SystemColors.Info;
            this.labelNoPhoto1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.labelNoPhoto1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPhoto1.Location = new System.Drawing.Point(21, 66);
            this.labelNoPhoto1.Name = "labelNoPhoto1";
            this.labelNoPhoto1.Size = new System.Drawing.Size(81, 17);
            this.labelNoPhoto1.Text = "暂 无 照 片";
            this.labelNoPhoto1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxPhoto1
            // 
            this.pictureBoxPhoto1.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxPhoto1.Enabled = false;
            this.pictureBoxPhoto1.Location = new System.Drawing.Point(3, 34);
            this.pictureBoxPhoto1.Name = "pictureBoxPhoto1";
            this.pictureBoxPhoto1.Size = new System.Drawing.Size(116, 79);
            this.pictureBoxPhoto1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBoxPhoto
            // 
            this.textBoxPhoto.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxPhoto.Location = new System.Drawing.Point(2, 18);
            this.textBoxPhoto.Multiline = true;
            this.textBoxPhoto.Name = "textBoxPhoto";
            this.textBoxPhoto.Size = new System.Drawing.Size(118, 110);
            this.textBoxPhoto.TabIndex = 21;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.Red;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(240, 18);
            this.labelTitle.Text = "车辆照片";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelBottom.Controls.Add(this.buttonDelPhoto4);
            this.panelBottom.Controls.Add(this.buttonCamera4);
            this.panelBottom.Controls.Add(this.buttonDelPhoto3);
            this.panelBottom.Controls.Add(this.buttonCamera3);
            this.panelBottom.Controls.Add(this.label9);
            this.panelBottom.Controls.Add(this.label8);
            this.panelBottom.Location = new System.Drawing.Point(2, 262);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(236, 25);
            // 
            // buttonDelPhoto4
            // 
            this.buttonDelPhoto4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDelPhoto4.Location = new System.Drawing.Point(177, 2);
            this.buttonDelPhoto4.Name = "buttonDelPhoto4";
            this.buttonDelPhoto4.Size = new System.Drawing.Size(59, 22);
            this.buttonDelPhoto4.TabIndex = 104;
            this.buttonDelPhoto4.Text = "删除";
            this.buttonDelPhoto4.Click += new System.EventHandler(this.buttonDelPhoto4_Click);
            // 
            // buttonCamera4
            // 
            this.buttonCamera4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCamera4.Location = new System.Drawing.Point(119, 2);
            this.buttonCamera4.Name = "buttonCamera4";
            this.buttonCamera4.Size = new System.Drawing.Size(58, 22);
            this.buttonCamera4.TabIndex = 103;
            this.buttonCamera4.Text = "拍照";
            this.buttonCamera4.Click += new System.EventHandler(this.buttonCamera4_Click);
            // 
            // buttonDelPhoto3
            // 
            this.buttonDelPhoto3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDelPhoto3.Location = new System.Drawing.Point(58, 2);
            this.buttonDelPhoto3.Name = "buttonDelPhoto3";
            this.buttonDelPhoto3.Size = new System.Drawing.Size(59, 22);
            this.buttonDelPhoto3.TabIndex = 102;
            this.buttonDelPhoto3.Text = "删除";
            this.buttonDelPhoto3.Click += new System.EventHandler(this.buttonDelPhoto3_Click);
            // 
            // buttonCamera3
            // 
            this.buttonCamera3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCamera3.Location = new System.Drawing.Point(0, 2);
            this.buttonCamera3.Name = "buttonCamera3";
            this.buttonCamera3.Size = new System.Drawing.Size(58, 22);
            this.buttonCamera3.TabIndex = 101;
            this.buttonCamera3.Text = "拍照";
            this.buttonCamera3.Click += new System.EventHandler(this.buttonCamera3_Click);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.Control;
            this.label9.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.label9.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label9.Location = new System.Drawing.Point(138, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(81, 12);
            this.label9.Text = "照片4";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.SystemColors.Control;
            this.label8.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label8.Location = new System.Drawing.Point(19, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 12);
            this.label8.Text = "照片3";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPageCarBasic
            // 
            this.tabPageCarBasic.Controls.Add(this.panelBasic);
            this.tabPageCarBasic.Location = new System.Drawing.Point(0, 0);
            this.tabPageCarBasic.Name = "tabPageCarBasic";
            this.tabPageCarBasic.Size = new System.Drawing.Size(240, 287);
            this.tabPageCarBasic.Text = "车辆信息";
            // 
            // panelBasic
            // 
            this.panelBasic.AutoScroll = true;
            this.panelBasic.Controls.Add(this.textBoxLetter);
            this.panelBasic.Controls.Add(this.textBoxRegion);
            this.panelBasic.Controls.Add(this.textBoxVin);
            this.panelBasic.Controls.Add(this.textBoxProperty);
            this.panelBasic.Controls.Add(this.textBoxOwner);
            this.panelBasic.Controls.Add(this.textBoxUseNature);
            this.panelBasic.Controls.Add(this.label2);
            this.panelBasic.Controls.Add(this.label1);
            this.panelBasic.Controls.Add(this.label10);
            this.panelBasic.Controls.Add(this.label11);
            this.panelBasic.Controls.Add(this.textBoxEngineId);
            this.panelBasic.Controls.Add(this.textBoxNumber);
            this.panelBasic.Controls.Add(this.label3);
            this.panelBasic.Controls.Add(this.label4);
            this.panelBasic.Controls.Add(this.textBoxColor);
            this.panelBasic.Controls.Add(this.label28);
            this.panelBasic.Controls.Add(this.textBoxBrand);
            this.panelBasic.Controls.Add(this.textBoxCarType);
            this.panelBasic.Controls.Add(this.textBoxPlateType);
            this.panelBasic.Controls.Add(this.label17);
            this.panelBasic.Controls.Add(this.label16);
            this.panelBasic.Controls.Add(this.label15);
            this.panelBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBasic.Location = new System.Drawing.Point(0, 0);
            this.panelBasic.Name = "panelBasic";
            this.panelBasic.Size = new System.Drawing.Size(240, 287);
            // 
            // textBoxLetter
            // 
            this.textBoxLetter.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxLetter.Location = new System.Drawing.Point(98, 49);
            this.textBoxLetter.MaxLength = 15;
            this.textBoxLetter.Name = "textBoxLetter";
            this.textBoxLetter.Size = new System.Drawing.Size(37, 21);
            this.textBoxLetter.TabIndex = 66;
            this.textBoxLetter.GotFocus += new System.EventHandler(this.textBoxLetter_GotFocus);
            // 
            // textBoxRegion
            // 
            this.textBoxRegion.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxRegion.Location = new System.Drawing.Point(59, 49);
            this.textBoxRegion.MaxLength = 15;
            this.textBoxRegion.Name = "textBoxRegion";
            this.textBoxRegion.Size = new System.Drawing.Size(38, 21);
            this.textBoxRegion.TabIndex = 65;
            this.textBoxRegion.GotFocus += new System.EventHandler(this.textBoxRegion_GotFocus);
            // 
            // textBoxVin
            // 
            this.textBoxVin.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxVin.Location = new System.Drawing.Point(59, 118);
            this.textBoxVin.MaxLength = 30;
            this.textBoxVin.Name = "textBoxVin";
            this.textBoxVin.Size = new System.Drawing.Size(168, 21);
            this.textBoxVin.TabIndex = 54;
            this.textBoxVin.GotFocus += new System.EventHandler(this.textBoxVin_GotFocus);
            // 
            // textBoxProperty
            // 
            this.textBoxProperty.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxProperty.Location = new System.Drawing.Point(59, 210);
            this.textBoxProperty.MaxLength = 100;
            this.textBoxProperty.Multiline = true;
            this.textBoxProperty.Name = "textBoxProperty";
            this.textBoxProperty.Size = new System.Drawing.Size(168, 35);
            this.textBoxProperty.TabIndex = 53;
            this.textBoxProperty.GotFocus += new System.EventHandler(this.textBoxProperty_GotFocus);
            // 
            // textBoxOwner
            // 
            this.textBoxOwner.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxOwner.Location = new System.Drawing.Point(59, 187);
            this.textBoxOwner.MaxLength = 50;
            this.textBoxOwner.Name = "textBoxOwner";
            this.textBoxOwner.Size = new System.Drawing.Size(168, 21);
            this.textBoxOwner.TabIndex = 52;
            this.textBoxOwner.GotFocus += new System.EventHandler(this.textBoxOwner_GotFocus);
            // 
            // textBoxUseNature
            // 
            this.textBoxUseNature.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxUseNature.Location = new System.Drawing.Point(59, 164);
            this.textBoxUseNature.MaxLength = 20;
            this.textBoxUseNature.Name = "textBoxUseNature";
            this.textBoxUseNature.ReadOnly = true;
            this.textBoxUseNature.Size = new System.Drawing.Size(168, 21);
            this.textBoxUseNature.TabIndex = 51;
            this.textBoxUseNature.GotFocus += new System.EventHandler(this.textBoxUseNature_GotFocus);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label2.Location = new System.Drawing.Point(3, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 15);
            this.label2.Text = "车架号:";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label1.Location = new System.Drawing.Point(3, 166);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 15);
            this.label1.Text = "使用性质:";
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label10.Location = new System.Drawing.Point(3, 212);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 15);
            this.label10.Text = "车辆特征:";
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label11.Location = new System.Drawing.Point(3, 189);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 15);
            this.label11.Text = "车主姓名:";
            // 
            // textBoxEngineId
            // 
            this.textBoxEngineId.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxEngineId.Location = new System.Drawing.Point(59, 72);
            this.textBoxEngineId.MaxLength = 30;
            this.textBoxEngineId.Name = "textBoxEngineId";
            this.textBoxEngineId.Size = new System.Drawing.Size(168, 21);
            this.textBoxEngineId.TabIndex = 23;
            this.textBoxEngineId.GotFocus += new System.EventHandler(this.textBoxEngineId_GotFocus);
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxNumber.Location = new System.Drawing.Point(136, 49);
            this.textBoxNumber.MaxLength = 7;
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new System.Drawing.Size(91, 21);
            this.textBoxNumber.TabIndex = 22;
            this.textBoxNumber.GotFocus += new System.EventHandler(this.textBoxNumber_GotFocus);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label3.Location = new System.Drawing.Point(3, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 15);
            this.label3.Text = "发动机号:";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(3, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 15);
            this.label4.Text = "车牌号:";
            // 
            // textBoxColor
            // 
            this.textBoxColor.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxColor.Location = new System.Drawing.Point(59, 141);
            this.textBoxColor.MaxLength = 20;
            this.textBoxColor.Name = "textBoxColor";
            this.textBoxColor.ReadOnly = true;
            this.textBoxColor.Size = new System.Drawing.Size(168, 21);
            this.textBoxColor.TabIndex = 13;
            this.textBoxColor.GotFocus += new System.EventHandler(this.textBoxColor_GotFocus);
            // 
            // label28
            // 
            this.label28.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label28.Location = new System.Drawing.Point(3, 143);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(63, 15);
            this.label28.Text = "车辆主色:";
            // 
            // textBoxBrand
            // 
            this.textBoxBrand.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxBrand.Location = new System.Drawing.Point(59, 26);
            this.textBoxBrand.MaxLength = 50;
            this.textBoxBrand.Name = "textBoxBrand";
            this.textBoxBrand.Size = new System.Drawing.Size(168, 21);
            this.textBoxBrand.TabIndex = 12;
            this.textBoxBrand.GotFocus += new System.EventHandler(this.textBoxBrand_GotFocus);
            // 
            // textBoxCarType
            // 
            this.textBoxCarType.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxCarType.Location = new System.Drawing.Point(59, 95);
            this.textBoxCarType.Name = "textBoxCarType";
            this.textBoxCarType.ReadOnly = true;
            this.textBoxCarType.Size = new System.Drawing.Size(168, 21);
            this.textBoxCarType.TabIndex = 11;
            this.textBoxCarType.GotFocus += new System.EventHandler(this.textBoxCarType_GotFocus);
            // 
            // textBoxPlateType
            // 
            this.textBoxPlateType.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxPlateType.Location = new System.Drawing.Point(59, 3);
            this.textBoxPlateType.Name = "textBoxPlateType";
            this.textBoxPlateType.ReadOnly = true;
            this.textBoxPlateType.Size = new System.Drawing.Size(168, 21);
            this.textBoxPlateType.TabIndex = 10;
            this.textBoxPlateType.GotFocus += new System.EventHandler(this.textBoxPlateType_GotFocus);
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label17.Location = new System.Drawing.Point(3, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(63, 15);
            this.label17.Text = "车辆品牌:";
            // 
            // label16
            // 
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(3, 97);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(63, 15);
            this.label16.Text = "车辆类型:";
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label15.Location = new System.Drawing.Point(3, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(63, 15);
            this.label15.Text = "号牌种类:";
            // 
            // tabControlCar
            // 
            this.tabControlCar.Controls.Add(this.tabPageCarBasic);
            this.tabControlCar.Controls.Add(this.tabPageCarPhoto);
            this.tabControlCar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlCar.Location = new System.Drawing.Point(0, 0);
            this.tabControlCar.Name = "tabControlCar";
            this.tabControlCar.SelectedIndex = 0;
            this.tabControlCar.Size = new System.Drawing.Size(240, 310);
            this.tabControlCar.TabIndex = 0;
            this.tabControlCar.SelectedIndexChanged += new System.EventHandler(this.tabControlCar_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.ForeColor = System.Drawing.Color.Red;
            this.button1.Location = new System.Drawing.Point(163, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(76, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "详 情";
            // 
            // button2
            // 
            this.button2.ForeColor = System.Drawing.Color.Red;
            this.button2.Location = new System.Drawing.Point(82, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "删 除";
            // 
            // button3
            // 
            this.button3.ForeColor = System.Drawing.Color.Red;
            this.button3.Location = new System.Drawing.Point(1, 2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 0;
            this.button3.Text = "新 加";
            // 
            // button4
            // 
            this.button4.ForeColor = System.Drawing.Color.Red;
            this.button4.Location = new System.Drawing.Point(163, 2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(76, 23);
            this.button4.TabIndex = 2;
            this.button4.Text = "详 情";
            // 
            // button5
            // 
            this.button5.ForeColor = System.Drawing.Color.Red;
            this.button5.Location = new System.Drawing.Point(82, 2);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 1;
            this.button5.Text = "删 除";
            // 
            // button6
            // 
            this.button6.ForeColor = System.Drawing.Color.Red;
            this.button6.Location = new System.Drawing.Point(1, 2);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 0;
            this.button6.Text = "新 加";
            // 
            // button7
            // 
            this.button7.ForeColor = System.Drawing.Color.Red;
            this.button7.Location = new System.Drawing.Point(163, 2);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(76, 23);
            this.button7.TabIndex = 2;
            this.button7.Text = "详 情";
            // 
            // button8
            // 
            this.button8.ForeColor = System.Drawing.Color.Red;
            this.button8.Location = new System.Drawing.Point(82, 2);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 1;
            this.button8.Text = "删 除";
            // 
            // button9
            // 
            this.button9.ForeColor = System.Drawing.Color.Red;
            this.button9.Location = new System.Drawing.Point(1, 2);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 23);
            this.button9.TabIndex = 0;
            this.button9.Text = "新 加";
            // 
            // FormCar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.ControlBox = false;
            this.Controls.Add(this.tabControlCar);
            this.Menu = this.mainMenu;
            this.Name = "FormCar";
            this.Text = "添加车辆";
            this.Load += new System.EventHandler(this.FormCar_Load);
            this.Closed += new System.EventHandler(this.FormCar_Closed);
            this.tabPageCarPhoto.ResumeLayout(false);
            this.panelOthers.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.tabPageCarBasic.ResumeLayout(false);
            this.panelBasic.ResumeLayout(false);
            this.tabControlCar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MenuItem menuItemRight;
        private System.Windows.Forms.MenuItem menuItemLeft;
        private System.Windows.Forms.MainMenu mainMenu;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.TabPage tabPageCarPhoto;
        private System.Windows.Forms.Panel panelOthers;
        private System.Windows.Forms.TabPage tabPageCarBasic;
        private System.Windows.Forms.TabControl tabControlCar;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Panel panelBasic;
        private System.Windows.Forms.TextBox textBoxEngineId;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxColor;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxBrand;
        private System.Windows.Forms.TextBox textBoxCarType;
        private System.Windows.Forms.TextBox textBoxPlateType;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labelNoPhoto1;
        private System.Windows.Forms.PictureBox pictureBoxPhoto1;
        private System.Windows.Forms.TextBox textBoxPhoto;
        private System.Windows.Forms.TextBox textBoxVin;
        private System.Windows.Forms.TextBox textBoxProperty;
        private System.Windows.Forms.TextBox textBoxOwner;
        private System.Windows.Forms.TextBox textBoxUseNature;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelNoPhoto2;
        private System.Windows.Forms.PictureBox pictureBoxPhoto2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox pictureBoxPhoto4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.PictureBox pictureBoxPhoto3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label labelNoPhoto4;
        private System.Windows.Forms.Label labelNoPhoto3;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonDelPhoto1;
        private System.Windows.Forms.Button buttonCamera1;
        private System.Windows.Forms.Button buttonDelPhoto2;
        private System.Windows.Forms.Button buttonCamera2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button buttonDelPhoto4;
        private System.Windows.Forms.Button buttonCamera4;
        private System.Windows.Forms.Button buttonDelPhoto3;
        private System.Windows.Forms.Button buttonCamera3;
        private System.Windows.Forms.TextBox textBoxLetter;
        private System.Windows.Forms.TextBox textBoxRegion;
    }
}
