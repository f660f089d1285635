/*
 * Shows a crew member's name and phone number. The caller sets suiteId before showing the form. On
 * Load, a null or empty id leaves the placeholder labels as they are; otherwise the T_SuiteInfo
 * row with that F_PersonId is read from Config.db3 and copied into the two labels. Closing clears
 * suiteId, so a reused instance must be given its id again before it is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VALTATRA.Public;

namespace VALTATRA.Main.Forms.Suite
{
    public partial class Frm_Suite_Detail : Form
    {
        public String suiteId; 

        public Frm_Suite_Detail()
        {
            InitializeComponent();
        }

        private void Frm_Suite_Detail_Load ( object sender , EventArgs e )
        {
            if( String.IsNullOrEmpty( suiteId ) )
            {
                return;
            }

            loadDetailInfo();
        }

        private void Frm_Suite_Detail_Closing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            suiteId = null;
        }

        /// <summary>
        /// 加载随车人员详细信息
        /// </summary>
        private void loadDetailInfo()
        {
            string _sql = "SELECT * FROM T_SuiteInfo WHERE F_PersonId = '" + suiteId.Replace( "'", "''" ) + "'";
            Dictionary<string, string> _dataInfo = null;
            try
            {
                _dataInfo = DBHelper.SQLite.getSingleRecord( PublicVar._AppPath + @"\database\Config.db3" , _sql );
                if ( _dataInfo != null )
                {
                    // 姓名
                    this.lbl_Name.Text = _dataInfo[ "F_Name" ];

                    // 电话
                    this.lbl_Tel.Text = _dataInfo[ "F_TEL" ];
                }
            }
            catch ( Exception ex )
            {
                // Query failures are shown to the user instead of being thrown, and the
                // placeholder text stays in place.
                MsgBox.error( ex.Message );
            }
            finally
            {
                if ( _dataInfo != null )
                {
                    _dataInfo.Clear();
                    _dataInfo = null;
                }
            }
        }

        private void menu_Back_Click ( object sender, EventArgs e )
        {
            this.Close();
        }
    }
}
