namespace VALTATRA.Main.Forms.Route
{
    partial class Frm_Route_Edit
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.NumericUpDown numericUpDownSaveDay;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button Btn_OrderStart;
        private System.Windows.Forms.TextBox txt_RouteName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Orer;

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
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSaveDay = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Btn_OrderStart = new System.Windows.Forms.Button();
            this.txt_RouteName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_Orer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "F1返回";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "F2保存";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.BackColor = System.Drawing.SystemColors.Control;
            this.numericUpDown2.Location = new System.Drawing.Point(125, 156);
            this.numericUpDown2.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.ReadOnly = true;
            this.numericUpDown2.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown2.TabIndex = 55;
            this.numericUpDown2.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // numericUpDownSaveDay
            // 
            this.numericUpDownSaveDay.BackColor = System.Drawing.SystemColors.Control;
            this.numericUpDownSaveDay.Location = new System.Drawing.Point(21, 156);
            this.numericUpDownSaveDay.Name = "numericUpDownSaveDay";
            this.numericUpDownSaveDay.ReadOnly = true;
            this.numericUpDownSaveDay.Size = new System.Drawing.Size(61, 22);
            this.numericUpDownSaveDay.TabIndex = 54;
            this.numericUpDownSaveDay.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(191, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 17);
            this.label6.Text = "分钟";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(88, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 17);
            this.label5.Text = "小时";
            // 
            // Btn_OrderStart
            // 
            this.Btn_OrderStart.Location = new System.Drawing.Point(206, 98);
            this.Btn_OrderStart.Name = "Btn_OrderStart";
            this.Btn_OrderStart.Size = new System.Drawing.Size(20, 20);
            this.Btn_OrderStart.TabIndex = 53;
            this.Btn_OrderStart.Text = "...";
            this.Btn_OrderStart.Click += new System.EventHandler(this.Btn_OrderStart_Click);
            // 
            // txt_RouteName
            // 
            this.txt_RouteName.Enabled = false;
            this.txt_RouteName.Location = new System.Drawing.Point(15, 98);
            this.txt_RouteName.Name = "txt_RouteName";
            this.txt_RouteName.Size = new System.Drawing.Size(185, 21);
            this.txt_RouteName.TabIndex = 52;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(15, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "运行时长:";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(15, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "站点名称：";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "班次：";
            // 
            // lbl_Orer
            // 
            this.lbl_Orer.Location = new System.Drawing.Point(21, 40);
            this.lbl_Orer.Name = "lbl_Orer";
            this.lbl_Orer.Size = new System.Drawing.Size(205, 20);
            this.lbl_Orer.Text = "label4";
            // 
            // Frm_Route_Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.lbl_Orer);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.numericUpDownSaveDay);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Btn_OrderStart);
            this.Controls.Add(this.txt_RouteName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "Frm_Route_Edit";
            this.Text = "途经站点修改";
            this.Load += new System.EventHandler(this.Frm_Route_Edit_Load);
            this.ResumeLayout(false);
        }
    }
}
