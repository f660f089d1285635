/*
 * Start screen that shows one of two role menus and opens each menu entry as a modal dialog. On
 * load it writes the assembly version into the footer, picks the visible menu from isAdmin, and
 * copies the police id and user name from App.MyConfig into App.MyLog. Each ItemActivate handler
 * finds the selected item, maps its index to a dialog, shows it, disposes it, then disables the
 * input panel again. Entries that need the checkpoint code and name go through isActive before
 * opening.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELVIRA.Forms;

namespace BELVIRA.forms
{
    public partial class FormHome : Form
    {
        /// <summary>
        /// Read only by setView during Load, so it must be set before the form loads; the admin
        /// menu shows by default.
        /// </summary>
        public bool isAdmin = true;       
        public FormHome()
        {
             // The wait cursor covers InitializeComponent; FormHome_Load puts it back to Default
             // as its last step.
             Cursor.Current = Cursors.WaitCursor;
             InitializeComponent();
        }

        private void FormHome_Load(object sender, EventArgs e)
        {
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.labelVersion.Text = "公路公安检查站 V" + version;
            // All three list views dock Fill over the same area, so setView must leave exactly one
            // visible.
            setView();
            // Copied here so that later log entries carry the signed-in user's id and name.
            App.MyLog.userId = App.MyConfig.getPoliceId();
            App.MyLog.userName =App.MyConfig.getUserName();
            
            // Keeps the soft keyboard hidden on the start screen; each menu handler disables it
            // again after its dialog closes.
            inputPanel.Enabled = false;
            Cursor.Current = Cursors.Default;
        }

        private void FormHome_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DialogResult result = MessageBox.Show("确认要退出吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        private void menuItemExit_Click(object sender, System.EventArgs e)
        {
            DialogResult result = MessageBox.Show("确定要退出系统？", "退出", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                this.Close();
            }
        }

        private void menuItemLog_Click(object sender, System.EventArgs e)
        {
            FormLogList formLogList = new FormLogList();
            formLogList.ShowDialog();
            formLogList.Dispose();
            formLogList = null;
        }

        private void menuItemOperate_Click(object sender, System.EventArgs e)
        {
            FormAbout aboutForm = new FormAbout();
            aboutForm.ShowDialog();
            aboutForm.Dispose();
            aboutForm = null;
        }

        /// <summary>
        /// The switch relies on the designer's item order in listViewPolice: 0 registration, 1
        /// check, 2 alarms, 3 blacklist, 4 user info, 5 password. Reordering or inserting items
        /// changes which dialog each entry opens.
        /// </summary>
        private void listViewPolice_ItemActivate(object sender, EventArgs e)
        {
            // Only the first selected item is handled, because the break after the switch leaves
            // the loop. If nothing is selected, no dialog opens.
            foreach (ListViewItem item in listViewPolice.Items)
            {
                if (item.Selected)
                {
                    switch (item.Index)
                    {
                        case 0:
                            // Entries 0 to 3 need the checkpoint code and name to be configured;
                            // user info and password change open without that check.
                            if (isActive())
                            {
                                FormCarList formCarList = new FormCarList();
                                // ShowDialog blocks until the dialog closes, so Dispose runs only
                                // after the user is done with it.
                                formCarList.ShowDialog();
                                formCarList.Dispose();
                                formCarList = null;
                            }
                            break;
                        case 1:
                            if (isActive())
                            {
                                FormCheck formCheck = new FormCheck();
                                formCheck.ShowDialog();
                                formCheck.Dispose();
                                formCheck = null;
                            }
                            break;
                        case 2:
                            if (isActive())
                            {
                                WeldaVex.forms.FormAlarm formAlarm = new WeldaVex.forms.FormAlarm();
                                formAlarm.ShowDialog();
                                formAlarm.Dispose();
                                formAlarm = null;
                            }
                            break;
                        case 3:
                            if (isActive())
                            {
                                WeldaVex.forms.FormHome formHome = new WeldaVex.forms.FormHome();
                                formHome.ShowDialog();
                                formHome.Dispose();
                                formHome = null;
                            }

                            break;
                        case 4:
                            FormUserInfo formUserInfo = new FormUserInfo();
                            formUserInfo.ShowDialog();
                            formUserInfo.Dispose();
                            formUserInfo = null;
                            break;
                        case 5:
                            BELVIRA.Forms.FormPassword formPassword = new BELVIRA.Forms.FormPassword();
                            formPassword.ShowDialog();
                            formPassword.Dispose();
                            formPassword = null;
                            break;

                    }
                    break;
                }
            }
            // Runs whether or not a dialog opened, so the input panel is always off when control
            // returns to the menu.
            inputPanel.Enabled = false;
        }
        /// <summary>
        /// Fails and warns when either configured value is empty after trimming. For example, a
        /// name of "  " trims to "" and blocks the guarded entries.
        /// </summary>
        private bool isActive()
        {
            bool flag = true;
            if (App.MyConfig.getCompanyId().Trim() == "" || App.MyConfig.getCompanyName().Trim() == "")
            {
                MessageBox.Show("请设置检查站编码与名称", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                flag = false;
            }
            return flag;
        }
        private void setView()
        {
            // listViewOther is hidden in both branches, and only listViewPolice and listViewAdmin
            // have ItemActivate handlers.
            if (isAdmin )
            {
                this.listViewAdmin.Visible = true;
                this.listViewPolice.Visible = false;
                this.listViewOther.Visible = false;
            }
            else
            {
                this.listViewPolice.Visible = true;
                this.listViewAdmin.Visible = false;
                this.listViewOther.Visible = false;
            }
        }

        /// <summary>
        /// Index mapping for listViewAdmin follows its designer item order: 0 blacklist (needs
        /// isActive), 1 user info, 2 password, 3 settings, 4 backup, 5 logs.
        /// </summary>
        private void listViewAdmin_ItemActivate(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewAdmin.Items)
            {
                if (item.Selected)
                {
                    switch (item.Index)
                    {
                        case 0:
                            if (isActive())
                            {
                                WeldaVex.forms.FormHome formHome = new WeldaVex.forms.FormHome();
                                formHome.ShowDialog();
                                formHome.Dispose();
                                formHome = null;
                            }

                            break;
                        case 1:
                            FormUserInfo formUserInfo = new FormUserInfo();
                            formUserInfo.ShowDialog();
                            formUserInfo.Dispose();
                            formUserInfo = null;
                            break;
                        case 2:
                            BELVIRA.Forms.FormPassword formPassword = new BELVIRA.Forms.FormPassword();
                            formPassword.ShowDialog();
                            formPassword.Dispose();
                            formPassword = null;
                            break;
                        case 3:
                            BELVIRA.Forms.FormSettings formSettings = new BELVIRA.Forms.FormSettings();
                            formSettings.ShowDialog();
                            formSettings.Dispose();
                            formSettings = null;
                            break;
                        case 4:
                            FormBackup formBackup = new FormBackup();
                            formBackup.ShowDialog();
                            formBackup.Dispose();
                            formBackup = null;
                            break;
                        case 5:
                            FormLogList formLogList = new FormLogList();
                            formLogList.ShowDialog();
                            formLogList.Dispose();
                            formLogList = null;
                            break;

                    }
                    // Leaves the loop after the first selected item, the same as the police menu
                    // handler.
                    break;
                }
            }
            inputPanel.Enabled = false;

        }

    }
}
