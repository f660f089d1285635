namespace VALTATRA.Main.Forms.Person
{
    partial class Frm_Person_Info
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
            this.N_Save = new System.Windows.Forms.MenuItem();
            this.N_Cancel = new System.Windows.Forms.MenuItem();
            this.labelNameVal = new System.Windows.Forms.Label();
            this.labelSexVal = new System.Windows.Forms.Label();
            this.labelBirthdayVal = new System.Windows.Forms.Label();
            this.labelNationVal = new System.Windows.Forms.Label();
            this.labelCardIdVal = new System.Windows.Forms.Label();
            this.labelAddressVal = new System.Windows.Forms.Label();
            this.labelDeptVal = new System.Windows.Forms.Label();
            this.labelReserveVal = new System.Windows.Forms.Label();
            this.labelReserve = new System.Windows.Forms.Label();
            this.labelDept = new System.Windows.Forms.Label();
            this.labelAddress = new System.Windows.Forms.Label();
            this.labelCardId = new System.Windows.Forms.Label();
            this.labelNation = new System.Windows.Forms.Label();
            this.labelBirthday = new System.Windows.Forms.Label();
            this.labelSex = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_Order = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.N_Save);
            this.mainMenu1.MenuItems.Add(this.N_Cancel);
            // 
            // N_Save
            // 
            this.N_Save.Text = "F1 保存";
            this.N_Save.Click += new System.EventHandler(this.N_Save_Click);
            // 
            // N_Cancel
            // 
            this.N_Cancel.Text = "F2 取消";
            this.N_Cancel.Click += new System.EventHandler(this.N_Cancel_Click);
            // 
            // labelNameVal
            // 
            this.labelNameVal.BackColor = System.Drawing.Color.White;
            this.labelNameVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelNameVal.Location = new System.Drawing.Point(135, 5);
            this.labelNameVal.Name = "labelNameVal";
            this.labelNameVal.Size = new System.Drawing.Size(95, 20);
            // 
            // labelSexVal
            // 
            this.labelSexVal.BackColor = System.Drawing.Color.White;
            this.labelSexVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSexVal.Location = new System.Drawing.Point(135, 35);
            this.labelSexVal.Name = "labelSexVal";
            this.labelSexVal.Size = new System.Drawing.Size(95, 20);
            // 
            // labelBirthdayVal
            // 
            this.labelBirthdayVal.BackColor = System.Drawing.Color.White;
            this.labelBirthdayVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBirthdayVal.Location = new System.Drawing.Point(135, 96);
            this.labelBirthdayVal.Name = "labelBirthdayVal";
            this.labelBirthdayVal.Size = new System.Drawing.Size(95, 20);
            // 
            // labelNationVal
            // 
            this.labelNationVal.BackColor = System.Drawing.Color.White;
            this.labelNationVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelNationVal.Location = new System.Drawing.Point(135, 67);
            this.labelNationVal.Name = "labelNationVal";
            this.labelNationVal.Size = new System.Drawing.Size(95, 20);
            // 
            // labelCardIdVal
            // 
            this.labelCardIdVal.BackColor = System.Drawing.Color.White;
            this.labelCardIdVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCardIdVal.Location = new System.Drawing.Point(63, 120);
            this.labelCardIdVal.Name = "labelCardIdVal";
            this.labelCardIdVal.Size = new System.Drawing.Size(167, 20);
            // 
            // labelAddressVal
            // 
            this.labelAddressVal.BackColor = System.Drawing.Color.White;
            this.labelAddressVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelAddressVal.Location = new System.Drawing.Point(63, 144);
            this.labelAddressVal.Name = "labelAddressVal";
            this.labelAddressVal.Size = new System.Drawing.Size(167, 46);
            // 
            // labelDeptVal
            // 
            this.labelDeptVal.BackColor = System.Drawing.Color.White;
            this.labelDeptVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDeptVal.Location = new System.Drawing.Point(63, 198);
            this.labelDeptVal.Name = "labelDeptVal";
            this.labelDeptVal.Size = new System.Drawing.Size(167, 31);
            // 
            // labelReserveVal
            // 
            this.labelReserveVal.BackColor = System.Drawing.Color.White;
            this.labelReserveVal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelReserveVal.Location = new System.Drawing.Point(63, 237);
            this.labelReserveVal.Name = "labelReserveVal";
            this.labelReserveVal.Size = new System.Drawing.Size(167, 20);
            // 
            // labelReserve
            // 
            this.labelReserve.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelReserve.ForeColor = System.Drawing.Color.Red;
            this.labelReserve.Location = new System.Drawing.Point(1, 238);
            this.labelReserve.Name = "labelReserve";
            this.labelReserve.Size = new System.Drawing.Size(63, 20);
            this.labelReserve.Text = "有效期限:";
            // 
            // labelDept
            // 
            this.labelDept.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDept.ForeColor = System.Drawing.Color.Red;
            this.labelDept.Location = new System.Drawing.Point(1, 198);
            this.labelDept.Name = "labelDept";
            this.labelDept.Size = new System.Drawing.Size(63, 20);
            this.labelDept.Text = "签发机关:";
            // 
            // labelAddress
            // 
            this.labelAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelAddress.ForeColor = System.Drawing.Color.Red;
            this.labelAddress.Location = new System.Drawing.Point(1, 144);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(63, 20);
            this.labelAddress.Text = "户籍地址:";
            // 
            // labelCardId
            // 
            this.labelCardId.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCardId.ForeColor = System.Drawing.Color.Red;
            this.labelCardId.Location = new System.Drawing.Point(1, 120);
            this.labelCardId.Name = "labelCardId";
            this.labelCardId.Size = new System.Drawing.Size(63, 20);
            this.labelCardId.Text = "身份证号:";
            // 
            // labelNation
            // 
            this.labelNation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelNation.ForeColor = System.Drawing.Color.Red;
            this.labelNation.Location = new System.Drawing.Point(99, 67);
            this.labelNation.Name = "labelNation";
            this.labelNation.Size = new System.Drawing.Size(37, 20);
            this.labelNation.Text = "民族:";
            // 
            // labelBirthday
            // 
            this.labelBirthday.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBirthday.ForeColor = System.Drawing.Color.Red;
            this.labelBirthday.Location = new System.Drawing.Point(99, 96);
            this.labelBirthday.Name = "labelBirthday";
            this.labelBirthday.Size = new System.Drawing.Size(37, 20);
            this.labelBirthday.Text = "出生:";
            // 
            // labelSex
            // 
            this.labelSex.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSex.ForeColor = System.Drawing.Color.Red;
            this.labelSex.Location = new System.Drawing.Point(99, 35);
            this.labelSex.Name = "labelSex";
            this.labelSex.Size = new System.Drawing.Size(37, 20);
            this.labelSex.Text = "性别:";
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelName.ForeColor = System.Drawing.Color.Red;
            this.labelName.Location = new System.Drawing.Point(99, 5);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(37, 20);
            this.labelName.Text = "姓名:";
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.White;
            this.pictureBox.Location = new System.Drawing.Point(4, 3);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(88, 108);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0, 261);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 20);
            this.label1.Text = "乘坐车次:";
            // 
            // lbl_Order
            // 
            this.lbl_Order.BackColor = System.Drawing.Color.White;
            this.lbl_Order.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_Order.Location = new System.Drawing.Point(63, 260);
            this.lbl_Order.Name = "lbl_Order";
            this.lbl_Order.Size = new System.Drawing.Size(167, 42);
            // 
            // Frm_Person_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.lbl_Order);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelNameVal);
            this.Controls.Add(this.labelSexVal);
            this.Controls.Add(this.labelBirthdayVal);
            this.Controls.Add(this.labelNationVal);
            this.Controls.Add(this.labelCardIdVal);
            this.Controls.Add(this.labelAddressVal);
            this.Controls.Add(this.labelDeptVal);
            this.Controls.Add(this.labelReserveVal);
            this.Controls.Add(this.labelReserve);
            this.Controls.Add(this.labelDept);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.labelCardId);
            this.Controls.Add(this.labelNation);
            this.Controls.Add(this.labelBirthday);
            this.Controls.Add(this.labelSex);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.pictureBox);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Frm_Person_Info";
            this.Text = "乘客信息";
            this.Load += new System.EventHandler(this.Frm_Person_Info_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem N_Save;
        private System.Windows.Forms.MenuItem N_Cancel;
        private System.Windows.Forms.Label labelNameVal;
        private System.Windows.Forms.Label labelSexVal;
        private System.Windows.Forms.Label labelBirthdayVal;
        private System.Windows.Forms.Label labelNationVal;
        private System.Windows.Forms.Label labelCardIdVal;
        private System.Windows.Forms.Label labelAddressVal;
        private System.Windows.Forms.Label labelDeptVal;
        private System.Windows.Forms.Label labelReserveVal;
        private System.Windows.Forms.Label labelReserve;
        private System.Windows.Forms.Label labelDept;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.Label labelCardId;
        private System.Windows.Forms.Label labelNation;
        private System.Windows.Forms.Label labelBirthday;
        private System.Windows.Forms.Label labelSex;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Order;
    }
}
