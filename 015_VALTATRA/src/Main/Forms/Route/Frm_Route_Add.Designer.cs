namespace VALTATRA.Main.Forms.Route
{
    partial class Frm_Route_Add
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;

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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Cb_Order = new System.Windows.Forms.ComboBox();
            this.Btn_OrderStart = new System.Windows.Forms.Button();
            this.txt_RouteName = new System.Windows.Forms.TextBox();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSaveDay = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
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
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "班次：";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(13, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "站点名称：";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(13, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "运行时长:";
            // 
            // Cb_Order
            // 
            this.Cb_Order.Location = new System.Drawing.Point(13, 39);
            this.Cb_Order.Name = "Cb_Order";
            this.Cb_Order.Size = new System.Drawing.Size(211, 22);
            this.Cb_Order.TabIndex = 3;
            // 
            // Btn_OrderStart
            // 
            this.Btn_OrderStart.Location = new System.Drawing.Point(204, 97);
            this.Btn_OrderStart.Name = "Btn_OrderStart";
            this.Btn_OrderStart.Size = new System.Drawing.Size(20, 20);
            this.Btn_OrderStart.TabIndex = 16;
            this.Btn_OrderStart.Text = "...";
            this.Btn_OrderStart.Click += new System.EventHandler(this.Btn_OrderStart_Click);
            // 
            // txt_RouteName
            // 
            this.txt_RouteName.Enabled = false;
            this.txt_RouteName.Location = new System.Drawing.Point(13, 97);
            this.txt_RouteName.Name = "txt_RouteName";
            this.txt_RouteName.Size = new System.Drawing.Size(185, 21);
            this.txt_RouteName.TabIndex = 15;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.BackColor = System.Drawing.SystemColors.Control;
            this.numericUpDown2.Location = new System.Drawing.Point(123, 155);
            this.numericUpDown2.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.ReadOnly = true;
            this.numericUpDown2.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown2.TabIndex = 45;
            this.numericUpDown2.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // numericUpDownSaveDay
            // 
            this.numericUpDownSaveDay.BackColor = System.Drawing.SystemColors.Control;
            this.numericUpDownSaveDay.Location = new System.Drawing.Point(19, 155);
            this.numericUpDownSaveDay.Name = "numericUpDownSaveDay";
            this.numericUpDownSaveDay.ReadOnly = true;
            this.numericUpDownSaveDay.Size = new System.Drawing.Size(61, 22);
            this.numericUpDownSaveDay.TabIndex = 44;
            this.numericUpDownSaveDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(189, 158);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 17);
            this.label6.Text = "分钟";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(86, 158);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 17);
            this.label5.Text = "小时";
            // 
            // Frm_Route_Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.numericUpDownSaveDay);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Btn_OrderStart);
            this.Controls.Add(this.txt_RouteName);
            this.Controls.Add(this.Cb_Order);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "Frm_Route_Add";
            this.Text = "途经站点添加";
            this.Load += new System.EventHandler(this.Frm_Route_Add_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox Cb_Order;
        private System.Windows.Forms.Button Btn_OrderStart;
        private System.Windows.Forms.TextBox txt_RouteName;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.NumericUpDown numericUpDownSaveDay;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
    }
}
