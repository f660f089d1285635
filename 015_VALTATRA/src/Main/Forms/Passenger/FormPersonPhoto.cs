/*
 * Shows one passenger photo full-screen from a file path. The caller sets photoFileName before the
 * form loads. The Load handler then either opens that file as a Bitmap in the picture box, or
 * warns the user and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Passenger
{
	/// <summary>
	/// 乘客照片窗体
	/// </summary>
    public class FormPersonPhoto:Form
    {

        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        /// <summary>
        /// Must be set before Show or ShowDialog, because it is only read in the Load handler.
        /// </summary>
        public string photoFileName;

        #region 构造函数
        public FormPersonPhoto()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        #endregion

        #region "Dispose"
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Windows 窗体设计器生成的代码"

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.PicBox = new PictureBox();
            this.SuspendLayout();
            // 
            // PicBox
            // 
            this.PicBox.Location = new Point(0, 0);
            this.PicBox.Name = "PicBox";
            this.PicBox.Size = new Size(240, 268);
            // 
            // FormPersonPhoto
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.PicBox);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormPersonPhoto";
            this.Text = "乘客照片";
            this.Load += new EventHandler(this.FormPersonPhoto_Load_1);
            this.ResumeLayout(false);

        }

        #endregion

        private PictureBox PicBox;

        //加载
        private void FormPersonPhoto_Load_1(object sender, EventArgs e)
        {
            //判断照片文件名是否存在
            if (System.IO.File.Exists(photoFileName))
            {
                //打开照片
                this.PicBox.Image = new System.Drawing.Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(this.photoFileName)));
            }
            else
            {
                // A missing file, or a path that was never set, ends here: the user gets a warning
                // and the form closes before showing anything.
                Public.MsgBox.alert("没有找到要查看的照片");
                this.Close();
            }
        }
    }
}
