namespace VALTATRA.Main.Forms.SystemSet
{
    partial class Frm_SystemSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.N_Close = new System.Windows.Forms.MenuItem();
            this.N_Upload = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Company = new System.Windows.Forms.TabPage();
            this.panel_Car = new System.Windows.Forms.Panel();
            this.txt_Cph = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txt_Edzks = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.Btn_SaveCompany = new System.Windows.Forms.Button();
            this.txt_Czdh = new System.Windows.Forms.TextBox();
            this.txt_Czxm = new System.Windows.Forms.TextBox();
            this.txt_Cszs = new System.Windows.Forms.TextBox();
            this.txt_Cpp = new System.Windows.Forms.TextBox();
            this.txt_Sim = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Btn_Active = new System.Windows.Forms.Button();
            this.txt_CarId = new System.Windows.Forms.TextBox();
            this.txt_CzId = new System.Windows.Forms.TextBox();
            this.txt_Imei = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_Net = new System.Windows.Forms.TabPage();
            this.Btn_Upload = new System.Windows.Forms.Button();
            this.btnPort = new System.Windows.Forms.Button();
            this.btnIP = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.numericUpDownTimeOut = new System.Windows.Forms.NumericUpDown();
            this.lbl_TTimeOut = new System.Windows.Forms.Label();
            this.txt_Port = new System.Windows.Forms.TextBox();
            this.txt_ServiceIP = new System.Windows.Forms.TextBox();
            this.lbl_TPort = new System.Windows.Forms.Label();
            this.lbl_TServiceIP = new System.Windows.Forms.Label();
            this.tabPage_Qt = new System.Windows.Forms.TabPage();
            this.Btn_Clear = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.numericUpDownSaveDay = new System.Windows.Forms.NumericUpDown();
            this.lbl_TSaveDay = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.menuUpload = new System.Windows.Forms.MenuItem();
            this.menuModify = new System.Windows.Forms.MenuItem();
            this.menuDetails = new System.Windows.Forms.MenuItem();
            this.menuFind = new System.Windows.Forms.MenuItem();
            this.menuMainDetails = new System.Windows.Forms.MenuItem();
            this.menuMainModify = new System.Windows.Forms.MenuItem();
            this.menuMainUpload = new System.Windows.Forms.MenuItem();
            this.menuMainDelete = new System.Windows.Forms.MenuItem();
            this.menuQuery = new System.Windows.Forms.MenuItem();
            this.menuBack = new System.Windows.Forms.MenuItem();           
            this.tabControl1.SuspendLayout();
            this.tabPage_Company.SuspendLayout();
            this.panel_Car.SuspendLayout();
            this.tabPage_Net.SuspendLayout();
            this.tabPage_Qt.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.N_Close);
            this.mainMenu1.MenuItems.Add(this.N_Upload);
            // 
            // N_Close
            // 
            this.N_Close.Text = "F1 返回";
            this.N_Close.Click += new System.EventHandler(this.N_Close_Click);
            // 
            // N_Upload
            // 
            this.N_Upload.Text = "F2 上传";
            this.N_Upload.Click += new System.EventHandler(this.N_Upload_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Company);
            this.tabControl1.Controls.Add(this.tabPage_Net);
            this.tabControl1.Controls.Add(this.tabPage_Qt);
          
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 307);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Company
            // 
            this.tabPage_Company.Controls.Add(this.panel_Car);
            this.tabPage_Company.Controls.Add(this.Btn_Active);
            this.tabPage_Company.Controls.Add(this.txt_CarId);
            this.tabPage_Company.Controls.Add(this.txt_CzId);
            this.tabPage_Company.Controls.Add(this.txt_Imei);
            this.tabPage_Company.Controls.Add(this.label4);
            this.tabPage_Company.Controls.Add(this.label3);
            this.tabPage_Company.Controls.Add(this.label1);
            this.tabPage_Company.Location = new System.Drawing.Point(0, 0);
            this.tabPage_Company.Name = "tabPage_Company";
            this.tabPage_Company.Size = new System.Drawing.Size(240, 284);
            this.tabPage_Company.Text = "车辆信息";
            // 
            // panel_Car
            // 
            this.panel_Car.Controls.Add(this.txt_Cph);
            this.panel_Car.Controls.Add(this.label13);
            this.panel_Car.Controls.Add(this.txt_Edzks);
            this.panel_Car.Controls.Add(this.label18);
            this.panel_Car.Controls.Add(this.Btn_SaveCompany);
            this.panel_Car.Controls.Add(this.txt_Czdh);
            this.panel_Car.Controls.Add(this.txt_Czxm);
            this.panel_Car.Controls.Add(this.txt_Cszs);
            this.panel_Car.Controls.Add(this.txt_Cpp);
            this.panel_Car.Controls.Add(this.txt_Sim);
            this.panel_Car.Controls.Add(this.label17);
            this.panel_Car.Controls.Add(this.label16);
            this.panel_Car.Controls.Add(this.label15);
            this.panel_Car.Controls.Add(this.label14);
            this.panel_Car.Controls.Add(this.label2);
            this.panel_Car.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Car.Enabled = false;
            this.panel_Car.Location = new System.Drawing.Point(0, 94);
            this.panel_Car.Name = "panel_Car";
            this.panel_Car.Size = new System.Drawing.Size(240, 190);
            // 
            // txt_Edzks
            // 
            this.txt_Edzks.Location = new System.Drawing.Point(99, 143);
            this.txt_Edzks.MaxLength = 3;
            this.txt_Edzks.Name = "txt_Edzks";
            this.txt_Edzks.Size = new System.Drawing.Size(134, 21);
            this.txt_Edzks.TabIndex = 46;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 143);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(85, 20);
            this.label18.Text = "额定载客数:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Btn_SaveCompany
            // 
            this.Btn_SaveCompany.Location = new System.Drawing.Point(118, 167);
            this.Btn_SaveCompany.Name = "Btn_SaveCompany";
            this.Btn_SaveCompany.Size = new System.Drawing.Size(72, 20);
            this.Btn_SaveCompany.TabIndex = 37;
            this.Btn_SaveCompany.Text = "保存";
            this.Btn_SaveCompany.Click += new System.EventHandler(this.Btn_SaveCompany_Click);
            // 
            // txt_Czdh
            // 
            this.txt_Czdh.Location = new System.Drawing.Point(99, 120);
            this.txt_Czdh.MaxLength = 11;
            this.txt_Czdh.Name = "txt_Czdh";
            this.txt_Czdh.Size = new System.Drawing.Size(134, 21);
            this.txt_Czdh.TabIndex = 36;
            // 
            // txt_Czxm
            // 
            this.txt_Czxm.Location = new System.Drawing.Point(99, 96);
            this.txt_Czxm.MaxLength = 10;
            this.txt_Czxm.Name = "txt_Czxm";
            this.txt_Czxm.Size = new System.Drawing.Size(134, 21);
            this.txt_Czxm.TabIndex = 35;
            // 
            // txt_Cszs
            // 
            this.txt_Cszs.Location = new System.Drawing.Point(99, 73);
            this.txt_Cszs.MaxLength = 10;
            this.txt_Cszs.Name = "txt_Cszs";
            this.txt_Cszs.Size = new System.Drawing.Size(134, 21);
            this.txt_Cszs.TabIndex = 34;
            // 
            // txt_Cpp
            // 
            this.txt_Cpp.Location = new System.Drawing.Point(99, 50);
            this.txt_Cpp.MaxLength = 10;
            this.txt_Cpp.Name = "txt_Cpp";
            this.txt_Cpp.Size = new System.Drawing.Size(134, 21);
            this.txt_Cpp.TabIndex = 33;
            // 
            // txt_Sim
            // 
            this.txt_Sim.Location = new System.Drawing.Point(99, 27);
            this.txt_Sim.MaxLength = 11;
            this.txt_Sim.Name = "txt_Sim";
            this.txt_Sim.Size = new System.Drawing.Size(134, 21);
            this.txt_Sim.TabIndex = 31;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 121);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(85, 20);
            this.label17.Text = "车主电话:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 96);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(85, 20);
            this.label16.Text = "车主姓名:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 73);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(85, 20);
            this.label15.Text = "车身主色:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 51);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(85, 20);
            this.label14.Text = "车辆品牌:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 20);
            this.label2.Text = "本机SIM卡号:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Btn_Active
            // 
            this.Btn_Active.Location = new System.Drawing.Point(118, 73);
            this.Btn_Active.Name = "Btn_Active";
            this.Btn_Active.Size = new System.Drawing.Size(72, 20);
            this.Btn_Active.TabIndex = 23;
            this.Btn_Active.Text = "激活设备";
            this.Btn_Active.Click += new System.EventHandler(this.Btn_Active_Click);
            // 
            // txt_CarId
            // 
            this.txt_CarId.Enabled = false;
            this.txt_CarId.Location = new System.Drawing.Point(97, 48);
            this.txt_CarId.Name = "txt_CarId";
            this.txt_CarId.Size = new System.Drawing.Size(134, 21);
            this.txt_CarId.TabIndex = 17;
            // 
            // txt_CzId
            // 
            this.txt_CzId.Enabled = false;
            this.txt_CzId.Location = new System.Drawing.Point(97, 26);
            this.txt_CzId.Name = "txt_CzId";
            this.txt_CzId.Size = new System.Drawing.Size(134, 21);
            this.txt_CzId.TabIndex = 16;
            // 
            // txt_Imei
            // 
            this.txt_Imei.Enabled = false;
            this.txt_Imei.Location = new System.Drawing.Point(97, 4);
            this.txt_Imei.Name = "txt_Imei";
            this.txt_Imei.Size = new System.Drawing.Size(134, 21);
            this.txt_Imei.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 20);
            this.label4.Text = "车辆编号:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 20);
            this.label3.Text = "车站编号:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 20);
            this.label1.Text = "设备IMEI号:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabPage_Net
            // 
            this.tabPage_Net.Controls.Add(this.Btn_Upload);
            this.tabPage_Net.Controls.Add(this.btnPort);
            this.tabPage_Net.Controls.Add(this.btnIP);
            this.tabPage_Net.Controls.Add(this.label19);
            this.tabPage_Net.Controls.Add(this.numericUpDownTimeOut);
            this.tabPage_Net.Controls.Add(this.lbl_TTimeOut);
            this.tabPage_Net.Controls.Add(this.txt_Port);
            this.tabPage_Net.Controls.Add(this.txt_ServiceIP);
            this.tabPage_Net.Controls.Add(this.lbl_TPort);
            this.tabPage_Net.Controls.Add(this.lbl_TServiceIP);
            this.tabPage_Net.Location = new System.Drawing.Point(0, 0);
            this.tabPage_Net.Name = "tabPage_Net";
            this.tabPage_Net.Size = new System.Drawing.Size(232, 281);
            this.tabPage_Net.Text = "网络连接";
            // 
            // Btn_Upload
            // 
            this.Btn_Upload.Location = new System.Drawing.Point(34, 198);
            this.Btn_Upload.Name = "Btn_Upload";
            this.Btn_Upload.Size = new System.Drawing.Size(72, 20);
            this.Btn_Upload.TabIndex = 55;
            this.Btn_Upload.Text = "保存";
            this.Btn_Upload.Click += new System.EventHandler(this.Btn_Upload_Click);
            // 
            // btnPort
            // 
            this.btnPort.ForeColor = System.Drawing.Color.Red;
            this.btnPort.Location = new System.Drawing.Point(172, 93);
            this.btnPort.Name = "btnPort";
            this.btnPort.Size = new System.Drawing.Size(33, 20);
            this.btnPort.TabIndex = 50;
            this.btnPort.Text = "123.";
            this.btnPort.Click += new System.EventHandler(this.btnPort_Click);
            // 
            // btnIP
            // 
            this.btnIP.ForeColor = System.Drawing.Color.Red;
            this.btnIP.Location = new System.Drawing.Point(172, 43);
            this.btnIP.Name = "btnIP";
            this.btnIP.Size = new System.Drawing.Size(34, 20);
            this.btnIP.TabIndex = 49;
            this.btnIP.Text = "123.";
            this.btnIP.Click += new System.EventHandler(this.btnIP_Click);
            // 
            // label19
            // 
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Location = new System.Drawing.Point(104, 148);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 20);
            this.label19.Text = "秒";
            // 
            // numericUpDownTimeOut
            // 
            this.numericUpDownTimeOut.BackColor = System.Drawing.SystemColors.Control;
            this.numericUpDownTimeOut.Location = new System.Drawing.Point(34, 145);
            this.numericUpDownTimeOut.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownTimeOut.Name = "numericUpDownTimeOut";
            this.numericUpDownTimeOut.ReadOnly = true;
            this.numericUpDownTimeOut.Size = new System.Drawing.Size(66, 22);
            this.numericUpDownTimeOut.TabIndex = 48;
            this.numericUpDownTimeOut.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // lbl_TTimeOut
            // 
            this.lbl_TTimeOut.ForeColor = System.Drawing.Color.Red;
            this.lbl_TTimeOut.Location = new System.Drawing.Point(34, 127);
            this.lbl_TTimeOut.Name = "lbl_TTimeOut";
            this.lbl_TTimeOut.Size = new System.Drawing.Size(90, 20);
            this.lbl_TTimeOut.Text = "网络连接超时:";
            // 
            // txt_Port
            // 
            this.txt_Port.BackColor = System.Drawing.SystemColors.Control;
            this.txt_Port.Location = new System.Drawing.Point(34, 93);
            this.txt_Port.Name = "txt_Port";
            this.txt_Port.Size = new System.Drawing.Size(136, 21);
            this.txt_Port.TabIndex = 47;
            // 
            // txt_ServiceIP
            // 
            this.txt_ServiceIP.BackColor = System.Drawing.SystemColors.Control;
            this.txt_ServiceIP.Location = new System.Drawing.Point(34, 43);
            this.txt_ServiceIP.Name = "txt_ServiceIP";
            this.txt_ServiceIP.Size = new System.Drawing.Size(136, 21);
            this.txt_ServiceIP.TabIndex = 46;
            // 
            // lbl_TPort
            // 
            this.lbl_TPort.ForeColor = System.Drawing.Color.Red;
            this.lbl_TPort.Location = new System.Drawing.Point(34, 77);
            this.lbl_TPort.Name = "lbl_TPort";
            this.lbl_TPort.Size = new System.Drawing.Size(90, 20);
            this.lbl_TPort.Text = "服务器端口:";
            // 
            // lbl_TServiceIP
            // 
            this.lbl_TServiceIP.ForeColor = System.Drawing.Color.Red;
            this.lbl_TServiceIP.Location = new System.Drawing.Point(34, 26);
            this.lbl_TServiceIP.Name = "lbl_TServiceIP";
            this.lbl_TServiceIP.Size = new System.Drawing.Size(90, 20);
            this.lbl_TServiceIP.Text = "服务器IP地址:";
            // 
            // tabPage_Qt
            // 
            this.tabPage_Qt.Controls.Add(this.Btn_Clear);
            this.tabPage_Qt.Controls.Add(this.label20);
            this.tabPage_Qt.Controls.Add(this.numericUpDownSaveDay);
            this.tabPage_Qt.Controls.Add(this.lbl_TSaveDay);
            this.tabPage_Qt.Location = new System.Drawing.Point(0, 0);
            this.tabPage_Qt.Name = "tabPage_Qt";
            this.tabPage_Qt.Size = new System.Drawing.Size(232, 281);
            this.tabPage_Qt.Text = "其他";
            // 
            // Btn_Clear
            // 
            this.Btn_Clear.Location = new System.Drawing.Point(75, 78);
            this.Btn_Clear.Name = "Btn_Clear";
            this.Btn_Clear.Size = new System.Drawing.Size(72, 20);
            this.Btn_Clear.TabIndex = 6;
            this.Btn_Clear.Text = "保存";
            this.Btn_Clear.Click += new System.EventHandler(this.Btn_Clear_Click);
            // 
            // label20
            // 
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(139, 43);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(27, 20);
            this.label20.Text = "天";
            // 
            // numericUpDownSaveDay
            // 
            this.numericUpDownSaveDay.BackColor = System.Drawing.SystemColors.Control;
            this.numericUpDownSaveDay.Location = new System.Drawing.Point(75, 41);
            this.numericUpDownSaveDay.Name = "numericUpDownSaveDay";
            this.numericUpDownSaveDay.ReadOnly = true;
            this.numericUpDownSaveDay.Size = new System.Drawing.Size(58, 22);
            this.numericUpDownSaveDay.TabIndex = 4;
            this.numericUpDownSaveDay.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // lbl_TSaveDay
            // 
            this.lbl_TSaveDay.ForeColor = System.Drawing.Color.Red;
            this.lbl_TSaveDay.Location = new System.Drawing.Point(64, 18);
            this.lbl_TSaveDay.Name = "lbl_TSaveDay";
            this.lbl_TSaveDay.Size = new System.Drawing.Size(118, 20);
            this.lbl_TSaveDay.Text = "历史记录保存时间:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "车辆编号:";
            //
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.Text = "车站编号:";
           
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 20);
            this.label7.Text = "本机SIM卡号:";
          
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 20);
            this.label8.Text = "设备IMEI号:";
           
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 130);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 20);
            this.label9.Text = "车辆编号:";
    
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 99);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "车站编号:";
          
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 57);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Text = "本机SIM卡号:";
           
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 20);
            this.label12.Text = "设备IMEI号:";
          

            // 
            // menuDelete
            // 
            this.menuDelete.Text = "[&4]删除";
          
            // 
            // menuUpload
            // 
            this.menuUpload.Text = "[&3]上传";
          
            // 
            // menuModify
            // 
            this.menuModify.Text = "[&2]修改";
          
            // 
            // menuDetails
            // 
            this.menuDetails.Text = "[&1]详情";
         
            // 
            // menuFind
            // 
            this.menuFind.MenuItems.Add(this.menuMainDetails);
            this.menuFind.MenuItems.Add(this.menuMainModify);
            this.menuFind.MenuItems.Add(this.menuMainUpload);
            this.menuFind.MenuItems.Add(this.menuMainDelete);
            this.menuFind.MenuItems.Add(this.menuQuery);       
            this.menuFind.Text = "F2操作";
      
            // 
            // menuMainDetails
            // 
            this.menuMainDetails.Text = "[&1]详情";
        
            // 
            // menuMainModify
            // 
            this.menuMainModify.Text = "[&2]修改";
       
            // 
            // menuMainUpload
            // 
            this.menuMainUpload.Text = "[&3]上传";
            
            // 
            // menuMainDelete
            // 
            this.menuMainDelete.Text = "[&4]删除";
           
            // 
            // menuQuery
            // 
            this.menuQuery.Text = "[&5]查询";
            // 
            // menuBack
            // 
            this.menuBack.Text = "F1返回";
            // 
            // txt_Cph
            // 
            this.txt_Cph.Location = new System.Drawing.Point(99, 4);
            this.txt_Cph.MaxLength = 7;
            this.txt_Cph.Name = "txt_Cph";
            this.txt_Cph.Size = new System.Drawing.Size(134, 21);
            this.txt_Cph.TabIndex = 55;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(7, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(85, 20);
            this.label13.Text = "车牌号:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Frm_SystemSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "Frm_SystemSetting";
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.Frm_SystemSetting_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Company.ResumeLayout(false);
            this.panel_Car.ResumeLayout(false);
            this.tabPage_Net.ResumeLayout(false);
            this.tabPage_Qt.ResumeLayout(false);           
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Company;
        private System.Windows.Forms.TabPage tabPage_Net;
        private System.Windows.Forms.TabPage tabPage_Qt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txt_Imei;
        private System.Windows.Forms.TextBox txt_CarId;
        private System.Windows.Forms.TextBox txt_CzId;
        private System.Windows.Forms.Button Btn_Active;
        private System.Windows.Forms.Panel panel_Car;
        private System.Windows.Forms.Button Btn_SaveCompany;
        private System.Windows.Forms.TextBox txt_Czdh;
        private System.Windows.Forms.TextBox txt_Czxm;
        private System.Windows.Forms.TextBox txt_Cszs;
        private System.Windows.Forms.TextBox txt_Cpp;
        private System.Windows.Forms.TextBox txt_Sim;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txt_Edzks;
        private System.Windows.Forms.Button btnPort;
        private System.Windows.Forms.Button btnIP;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeOut;
        private System.Windows.Forms.Label lbl_TTimeOut;
        private System.Windows.Forms.TextBox txt_Port;
        private System.Windows.Forms.TextBox txt_ServiceIP;
        private System.Windows.Forms.Label lbl_TPort;
        private System.Windows.Forms.Label lbl_TServiceIP;
        private System.Windows.Forms.Button Btn_Upload;
        private System.Windows.Forms.Button Btn_Clear;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numericUpDownSaveDay;
        private System.Windows.Forms.Label lbl_TSaveDay;
        private System.Windows.Forms.MenuItem menuDelete;
        private System.Windows.Forms.MenuItem menuUpload;
        private System.Windows.Forms.MenuItem menuModify;
        private System.Windows.Forms.MenuItem menuDetails;
        private System.Windows.Forms.MenuItem menuFind;
        private System.Windows.Forms.MenuItem menuMainDetails;
        private System.Windows.Forms.MenuItem menuMainModify;
        private System.Windows.Forms.MenuItem menuMainUpload;
        private System.Windows.Forms.MenuItem menuMainDelete;
        private System.Windows.Forms.MenuItem menuQuery;
        private System.Windows.Forms.MenuItem menuBack;
        private System.Windows.Forms.MenuItem N_Close;
        private System.Windows.Forms.MenuItem N_Upload;
        private System.Windows.Forms.TextBox txt_Cph;
        private System.Windows.Forms.Label label13;
     }
}
