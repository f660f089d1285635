/*
 * Collects passenger search filters and leaves them in public fields for the code that opened the
 * form to read after it closes. sql holds a fragment of AND conditions, and tablename selects
 * T_Person (not uploaded, the default) or T_OldPerson (uploaded). Return clears sql, and Query
 * builds it from the two text boxes.
 */
using System;
using System.Windows.Forms;
using VALTATRA.Utils;
using VALTATRA.Main.BLL;
using Syvivex.A300.ClassLibraryCard;
using VALTATRA.DBHelper;
using VALTATRA.Public;
using VALTATRA.Main.Forms.Person;

namespace VALTATRA.Main.Forms.Passenger
{
    public partial class FormQuery : Form
    {
        public string sql;
        public string tablename = "T_Person";

        public FormQuery()
        {
            InitializeComponent();
            sql = "";
        }
        #region 窗体加载事件
        private void FormQuery_Load(object sender, EventArgs e)
        {
            // "Not uploaded" starts selected, which matches the T_Person default of tablename.
            this.rbtnoupload.Checked = true;
        }
        #endregion

        #region 身份证号键盘点击
        /// <summary>
        /// 身份证号键盘点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnX_Click(object sender, EventArgs e)
        {
            FormNumInput frm = new FormNumInput(txtcardid, FormNumInput.LocationAlign.RIGHT);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The card number is upper-cased, so a trailing "x" is stored as "X".
                txtcardid.Text = frm.text.ToUpper();
            }
        }
        #endregion

        #region 返回
        private void menureturn_Click(object sender, EventArgs e)
        {
            sql = "";
            this.Close();
        }
        #endregion

        #region 查询
        private void menuItemOk_Click(object sender, EventArgs e)
        {
            if (txtcardid.Text != "")
            {
                // This assigns rather than appends, and the empty check runs before Trim. Filling
                // both boxes gives "AND F_CARDID LIKE '%123%' AND F_NAME LIKE '%abc%'".
                sql = "AND F_CARDID LIKE '%" + txtcardid.Text.Trim().Replace("'", "''") + "%'";
            }

            if (txtname.Text != "")
            {
                sql += " AND F_NAME LIKE '%" + txtname.Text.Trim().Replace("'", "''") + "%'";
            }

            if (rbtupload.Checked)
            {
                // tablename is only ever changed to T_OldPerson here; nothing in this form sets it
                // back.
                tablename = "T_OldPerson";
            }

            this.Close();
        }
        #endregion

        private void txtname_GotFocus(object sender, EventArgs e)
        {
            // Brings up the on-screen input panel when the name box gets focus.
            Utils.InputMethod.getInputIdQP(inputPanel, true);
        }
    }
}
