/*
 * Shows the full text of one record from one of the lists in a scrolling text box. The caller
 * builds the form with a list type, sets the public id, and then shows it. On load, the type picks
 * which class's getDetails builds the text and which title is shown. Focus is kept off the text
 * box by handing it to a hidden button. The wait cursor set in the constructor stays on until
 * loading has finished.
 */
using System;
using System.Windows.Forms;

using WeldaVex.impl;

namespace WeldaVex.forms
{
    /// <summary>
    /// 详情窗口
    /// </summary>
    public partial class FormDetails : Form
    {
        /// <summary>
        /// 库类型枚举
        /// </summary>
        public enum CMPType
        {
            CMP_ESCAPEE = 0,
            CMP_SUSPECT,
            CMP_DRUG,
            CMP_PETITION,
            CMP_IMPORTANT,
            CMP_SUSPECTCAR,
            CMP_BDQCAR,
            CMP_INVESTIGATE,
            CMP_FOCUS
        }
        /// <summary>
        /// Set once in the constructor and read only in FormDetails_Load, where it picks both the
        /// title and the data source.
        /// </summary>
        private CMPType cmpType;

        /// <summary>
        /// 记录主键
        /// </summary>
        public string id = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="cmpType"></param>
        public FormDetails(CMPType cmpType)
        {
            // The wait cursor set here stays on through InitializeComponent and the database read
            // in FormDetails_Load, which restores the default cursor at its end.
            Cursor.Current = Cursors.WaitCursor;

            this.cmpType = cmpType;
            InitializeComponent();
        }

        /// <summary>
        /// 窗口载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormDetails_Load(object sender, EventArgs e)
        {
            // id has to be assigned before the form is shown, because it is only read here. Each
            // branch pairs one enum value with one class's getDetails. A missing record or failed
            // read gives an empty string, so the box can open blank under the proper title.
            if (cmpType == CMPType.CMP_ESCAPEE)
            {
                this.Text = "在逃人员详情";
                this.textBoxDetails.Text = Escapee.getDetails(id);
            }
            else if (cmpType == CMPType.CMP_SUSPECT)
            {
                this.Text = "布控人员详情";
                this.textBoxDetails.Text = Suspect.getDetails(id);
            }
            else if (cmpType == CMPType.CMP_DRUG)
            {
                this.Text = "吸毒人员详情";
                this.textBoxDetails.Text = Drug.getDetails(id);
            }
            else if (cmpType == CMPType.CMP_PETITION)
            {
                this.Text = "上访人员详情";
                this.textBoxDetails.Text = Petition.getDetails(id);
            }
            else if (cmpType == CMPType.CMP_IMPORTANT)
            {
                this.Text = "重点人员详情";
                this.textBoxDetails.Text = Important.getDetails(id);
            }
            else if (cmpType == CMPType.CMP_FOCUS)
            {
                this.Text = "临时布控人员详情";
                this.textBoxDetails.Text = FocusPerson.getDetails(id);
            }
            else if (cmpType == CMPType.CMP_BDQCAR)
            {
                this.Text = "被盗抢车辆详情";
                this.textBoxDetails.Text = BDQCar.getDetails(id);
            }
            else if (cmpType == CMPType.CMP_SUSPECTCAR)
            {
                this.Text = "布控车辆详情";
                this.textBoxDetails.Text = SuspectCar.getDetails(id);
            }
            else if (cmpType == CMPType.CMP_INVESTIGATE)
            {
                this.Text = "查缉堵截信息详情";
                this.textBoxDetails.Text = Investigate.getDetails(id);
            }

            // Moves focus onto the hidden button once the text is in place, so the details box is
            // not left holding the caret.
            this.buttonFocus.Focus();

            Cursor.Current = Cursors.Default;
        }

        private void FormDetails_Closed(object sender, EventArgs e)
        {
        }

        private void textBoxDetails_GotFocus(object sender, EventArgs e)
        {
            // Whenever the text box takes focus, it is passed straight back to the hidden button.
            this.buttonFocus.Focus();
        }

        private void menuItemOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
