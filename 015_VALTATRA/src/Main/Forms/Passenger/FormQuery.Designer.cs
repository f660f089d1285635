namespace VALTATRA.Main.Forms.Passenger
{
    partial class FormQuery
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menureturn;
        private System.Windows.Forms.MenuItem menuItemOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtcardid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtname;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbtnoupload;
        private System.Windows.Forms.RadioButton rbtupload;
        private System.Windows.Forms.Button btnX;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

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
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menureturn = new System.Windows.Forms.MenuItem();
            this.menuItemOk = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.txtcardid = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtname = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtupload = new System.Windows.Forms.RadioButton();
            this.rbtnoupload = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnX = new System.Windows.Forms.Button();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menureturn);
            this.mainMenu1.MenuItems.Add(this.menuItemOk);
            // 
            // menureturn
            // 
            this.menureturn.Text = "F1返回";
            this.menureturn.Click += new System.EventHandler(this.menureturn_Click);
            // 
            // menuItemOk
            // 
            this.menuItemOk.Text = "F2查询";
            this.menuItemOk.Click += new System.EventHandler(this.menuItemOk_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "乘客身份证号:";
            // 
            // txtcardid
            // 
            this.txtcardid.Location = new System.Drawing.Point(14, 28);
            this.txtcardid.Name = "txtcardid";
            this.txtcardid.Size = new System.Drawing.Size(165, 21);
            this.txtcardid.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "乘客姓名:";
            // 
            // txtname
            // 
            this.txtname.Location = new System.Drawing.Point(14, 90);
            this.txtname.Name = "txtname";
            this.txtname.Size = new System.Drawing.Size(165, 21);
            this.txtname.TabIndex = 3;
            this.txtname.GotFocus += new System.EventHandler(this.txtname_GotFocus);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtupload);
            this.panel1.Controls.Add(this.rbtnoupload);
            this.panel1.Location = new System.Drawing.Point(14, 143);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(213, 28);
            // 
            // rbtupload
            // 
            this.rbtupload.Location = new System.Drawing.Point(101, 3);
            this.rbtupload.Name = "rbtupload";
            this.rbtupload.Size = new System.Drawing.Size(81, 20);
            this.rbtupload.TabIndex = 2;
            this.rbtupload.Text = "已上传";
            // 
            // rbtnoupload
            // 
            this.rbtnoupload.Location = new System.Drawing.Point(3, 3);
            this.rbtnoupload.Name = "rbtnoupload";
            this.rbtnoupload.Size = new System.Drawing.Size(79, 20);
            this.rbtnoupload.TabIndex = 1;
            this.rbtnoupload.Text = "未上传";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "是否上传:";
            // 
            // btnX
            // 
            this.btnX.ForeColor = System.Drawing.Color.Red;
            this.btnX.Location = new System.Drawing.Point(183, 28);
            this.btnX.Name = "btnX";
            this.btnX.Size = new System.Drawing.Size(46, 21);
            this.btnX.TabIndex = 13;
            this.btnX.Text = "123...";
            this.btnX.Click += new System.EventHandler(this.btnX_Click);
            // 
            // FormQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.btnX);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtcardid);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormQuery";
            this.Text = "信息查询";
            this.Load += new System.EventHandler(this.FormQuery_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
