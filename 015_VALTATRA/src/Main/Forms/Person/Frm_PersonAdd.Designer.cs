namespace VALTATRA.Main.Forms.Person
{
    partial class Frm_PersonAdd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnX = new System.Windows.Forms.Button();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuManage = new System.Windows.Forms.MenuItem();
            this.menuClear = new System.Windows.Forms.MenuItem();
            this.picBoxPhoto = new System.Windows.Forms.PictureBox();
            this.btnLook = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCamera = new System.Windows.Forms.Button();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.txt_CardId = new System.Windows.Forms.TextBox();
            this.txt_NowAddress = new System.Windows.Forms.TextBox();
            this.lblNowAddress = new System.Windows.Forms.Label();
            this.lblCardId = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnX
            // 
            this.btnX.ForeColor = System.Drawing.Color.Red;
            this.btnX.Location = new System.Drawing.Point(206, 21);
            this.btnX.Name = "btnX";
            this.btnX.Size = new System.Drawing.Size(30, 20);
            this.btnX.TabIndex = 13;
            this.btnX.Text = "123.";
            this.btnX.Click += new System.EventHandler(this.btnX_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuManage);
            this.mainMenu.MenuItems.Add(this.menuClear);
            // 
            // menuManage
            // 
            this.menuManage.Text = "F1 保存";
            this.menuManage.Click += new System.EventHandler(this.menuManage_Click);
            // 
            // menuClear
            // 
            this.menuClear.Text = "F2 清空";
            this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
            // 
            // picBoxPhoto
            // 
            this.picBoxPhoto.BackColor = System.Drawing.SystemColors.Control;
            this.picBoxPhoto.Location = new System.Drawing.Point(5, 159);
            this.picBoxPhoto.Name = "picBoxPhoto";
            this.picBoxPhoto.Size = new System.Drawing.Size(94, 113);
            this.picBoxPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnLook
            // 
            this.btnLook.ForeColor = System.Drawing.Color.Red;
            this.btnLook.Location = new System.Drawing.Point(137, 241);
            this.btnLook.Name = "btnLook";
            this.btnLook.Size = new System.Drawing.Size(72, 20);
            this.btnLook.TabIndex = 20;
            this.btnLook.Text = "查看原图";
            this.btnLook.Click += new System.EventHandler(this.btnLook_Click);
            // 
            // btnClear
            // 
            this.btnClear.ForeColor = System.Drawing.Color.Red;
            this.btnClear.Location = new System.Drawing.Point(137, 209);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(72, 20);
            this.btnClear.TabIndex = 19;
            this.btnClear.Text = "清除照片";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCamera
            // 
            this.btnCamera.ForeColor = System.Drawing.Color.Red;
            this.btnCamera.Location = new System.Drawing.Point(137, 177);
            this.btnCamera.Name = "btnCamera";
            this.btnCamera.Size = new System.Drawing.Size(72, 20);
            this.btnCamera.TabIndex = 17;
            this.btnCamera.Text = "[F3]照相机";
            this.btnCamera.Click += new System.EventHandler(this.btnCamera_Click);
            // 
            // txt_Name
            // 
            this.txt_Name.BackColor = System.Drawing.SystemColors.Control;
            this.txt_Name.Location = new System.Drawing.Point(5, 63);
            this.txt_Name.MaxLength = 15;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(231, 21);
            this.txt_Name.TabIndex = 15;
            this.txt_Name.GotFocus += new System.EventHandler(this.txt_Name_GotFocus);
            // 
            // txt_CardId
            // 
            this.txt_CardId.BackColor = System.Drawing.SystemColors.Control;
            this.txt_CardId.Location = new System.Drawing.Point(5, 20);
            this.txt_CardId.MaxLength = 18;
            this.txt_CardId.Name = "txt_CardId";
            this.txt_CardId.Size = new System.Drawing.Size(195, 21);
            this.txt_CardId.TabIndex = 12;
            this.txt_CardId.GotFocus += new System.EventHandler(this.txt_CardId_GotFocus);
            // 
            // txt_NowAddress
            // 
            this.txt_NowAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txt_NowAddress.Location = new System.Drawing.Point(5, 107);
            this.txt_NowAddress.MaxLength = 50;
            this.txt_NowAddress.Multiline = true;
            this.txt_NowAddress.Name = "txt_NowAddress";
            this.txt_NowAddress.Size = new System.Drawing.Size(231, 46);
            this.txt_NowAddress.TabIndex = 16;
            this.txt_NowAddress.GotFocus += new System.EventHandler(this.txt_NowAddress_GotFocus);
            // 
            // lblNowAddress
            // 
            this.lblNowAddress.ForeColor = System.Drawing.Color.Black;
            this.lblNowAddress.Location = new System.Drawing.Point(5, 91);
            this.lblNowAddress.Name = "lblNowAddress";
            this.lblNowAddress.Size = new System.Drawing.Size(125, 20);
            this.lblNowAddress.Text = "现住详址:";
            // 
            // lblCardId
            // 
            this.lblCardId.ForeColor = System.Drawing.Color.Red;
            this.lblCardId.Location = new System.Drawing.Point(5, 3);
            this.lblCardId.Name = "lblCardId";
            this.lblCardId.Size = new System.Drawing.Size(94, 20);
            this.lblCardId.Text = "身份证号码:";
            // 
            // lblName
            // 
            this.lblName.ForeColor = System.Drawing.Color.Red;
            this.lblName.Location = new System.Drawing.Point(5, 46);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(83, 20);
            this.lblName.Text = "姓    名:";
            // 
            // lbl_msg
            // 
            this.lbl_msg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.lbl_msg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbl_msg.ForeColor = System.Drawing.Color.Red;
            this.lbl_msg.Location = new System.Drawing.Point(0, 290);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(240, 20);
            // 
            // Frm_PersonAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.btnX);
            this.Controls.Add(this.picBoxPhoto);
            this.Controls.Add(this.btnLook);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCamera);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.txt_CardId);
            this.Controls.Add(this.txt_NowAddress);
            this.Controls.Add(
                this.lblNowAddress);
            this.Controls.Add
                (this.lblCardId);
            this.Controls.Add(this.lblName);
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "Frm_PersonAdd";
            this.Text = "添加乘客信息";
            this.Closed += new System.EventHandler(this.Frm_PersonAdd_Closed);
            this.Click += new System.EventHandler(this.Frm_PersonAdd_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_PersonAdd_KeyDown);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnX;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuManage;
        private System.Windows.Forms.MenuItem menuClear;
        private System.Windows.Forms.PictureBox picBoxPhoto;
        private System.Windows.Forms.Button btnLook;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnCamera;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.TextBox txt_CardId;
        private System.Windows.Forms.TextBox txt_NowAddress;
        private System.Windows.Forms.Label lblNowAddress;
        private System.Windows.Forms.Label lblCardId;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lbl_msg;
    }
}
