/*
 * Runs the login screen. An officer either picks an existing user through FormUserPicker, which is
 * given both the id and name boxes, or ticks the new-user box and types them in. The Login menu
 * item checks the fields in a fixed order against the user table through impl.User, then starts a
 * worker thread that prepares files on the device and reports progress through showMsg. showMsg
 * moves each message onto the UI thread. There, a few code strings switch the controls off and on,
 * or finish the login by saving the user to config and opening FormHome modally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using Models;
using Utils;
using BELVIRA.impl;

namespace BELVIRA.forms
{
    public partial class FormLogin : Form
    {
        /// <summary>
        /// Set again on every successful login from whether the user id equals "admin", then handed
        /// to FormHome; the initial true is never read before that.
        /// </summary>
        private bool isAdmin = true;
        /// <summary>
        /// Set while a picker dialog is open and until the queued reset runs, so focus coming back
        /// to a text box cannot open a second picker.
        /// </summary>
        private bool focus;

        private FormHome formHome;

        public FormLogin()
        {
            InitializeComponent();
            // Created once up front; the "2" branch of showMsgDelegate shows it modally and then
            // drops the reference.
            formHome = new FormHome();
        }

        private void FormLogin_Load(object sender, EventArgs e)
        {
            labelMsg.Text = "";
            textBoxPolice.Text = App.MyConfig.getUserName();     // 姓名
            textBoxPoliceId.Text = App.MyConfig.getPoliceId();   // 用户名、警员编号
            inputPanel.Enabled = false;

            // Focus goes to the check box so neither text box starts focused, since focusing one
            // while the box is unticked opens the user picker.
            checkBoxNewUser.Focus();
        }

        private void inputPanel_EnabledChanged(object sender, EventArgs e)
        {
            panelAll.Size = inputPanel.VisibleDesktop.Size;
        }

        private void checkBoxNewUser_CheckStateChanged(object sender, EventArgs e)
        {
            // Switching between picking and typing starts both fields empty; the password box
            // keeps its text.
            textBoxPolice.Text = "";        // 民警姓名
            textBoxPoliceId.Text = "";      // 警员编号
        }
        
        private void textBoxPoliceId_GotFocus(object sender, EventArgs e)
        {
            // Ticked means the officer types a new id; unticked means the id comes from the picker
            // dialog instead of the keyboard.
            if (checkBoxNewUser.Checked)
            {
                // 输入编号
                Utils.InputMethod.inputPY(inputPanel, true);
            }
            else
            {
                if (!focus)
                {
                    focus = true;
                    FormUserPicker frm = new FormUserPicker(textBoxPoliceId, textBoxPolice);
                    frm.ShowDialog();
                    frm.Dispose();
                    frm = null;
                    // Mono captures the mouse for the clicked box once this handler returns, and
                    // gives it the focus back: release both after that.
                    BeginInvoke(new MethodInvoker(delegate { textBoxPoliceId.Capture = false; checkBoxNewUser.Focus(); focus = false; }));
                }

                // Focus leaves the text box in both branches, so in picker mode the box is never
                // edited directly.
                checkBoxNewUser.Focus();
            }
        }

        private void textBoxPolice_GotFocus(object sender, EventArgs e)
        {
            if (checkBoxNewUser.Checked)
            {
                // 输入姓名
                Utils.InputMethod.inputQP(inputPanel, true);
            }
            else
            {
                if (!focus)
                {
                    focus = true;
                    FormUserPicker frm = new FormUserPicker(textBoxPoliceId, textBoxPolice);
                    frm.ShowDialog();
                    frm.Dispose();
                    frm = null;
                    BeginInvoke(new MethodInvoker(delegate { textBoxPolice.Capture = false; checkBoxNewUser.Focus(); focus = false; }));
                }

                checkBoxNewUser.Focus();
            }
        }

        private void menuItemLogin_Click(object sender, EventArgs e)
        {
            // Checks stop at the first failure: id, name, taken id for new users, empty password,
            // then password match for existing users; each failure shows a dialog, repeats the
            // text in labelMsg and focuses the field to fix.
            if (textBoxPoliceId.Text.Trim() == "")
            {
                if (checkBoxNewUser.Checked)
                {
                    MessageBox.Show("请填写警员编号", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    labelMsg.Text = "请填写警员编号";
                }
                else
                {
                    MessageBox.Show("请选择警员", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    labelMsg.Text = "请选择警员";
                }

                textBoxPoliceId.Focus();
                return;
            }
            if (textBoxPolice.Text.Trim() == "")
            {
                if (checkBoxNewUser.Checked)
                {
                    MessageBox.Show("请填写警员姓名", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    labelMsg.Text = "请填写警员姓名";
                }
                else
                {
                    MessageBox.Show("请选择警员", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    labelMsg.Text = "请选择警员";
                }
                textBoxPolice.Focus();
                return;
            }

            // Only a new user is checked for a taken id; on a clash every field is cleared so the
            // officer starts over, e.g. a new entry with id 1001 when 1001 is already stored.
            if (checkBoxNewUser.Checked && impl.User.existUser(textBoxPoliceId.Text.Trim()))
            {
                MessageBox.Show("该用户已经存在，请直接选择用户登录或重新添加用户", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                labelMsg.Text = "该用户已存在";
                textBoxPoliceId.Text = "";
                textBoxPolice.Text = "";
                textBoxPwd.Text = "";
                checkBoxNewUser.Focus();

                return;
            }

            if (textBoxPwd.Text.Trim() == "")
            {
                MessageBox.Show("请输入登录密码", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                labelMsg.Text = "请输入登录密码";
                textBoxPwd.Focus();

                return;
            }
            

            // getPwd returns an empty string when no row matches both id and name, and the
            // password is known to be non-empty here, so an unknown id/name pair always fails as a
            // wrong password. New users skip this check because their row is inserted on success.
            if (textBoxPwd.Text.Trim() != impl.User.getPwd(textBoxPoliceId.Text.Trim(), textBoxPolice.Text.Trim())
                && !checkBoxNewUser.Checked)
            {
                MessageBox.Show("密码错误", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                labelMsg.Text = "密码错误";
                textBoxPwd.Text = "";
                textBoxPwd.Focus();
                return;
            }

            login();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private delegate void ShowMsgDelegate(String message);
        /// <summary>
        /// Runs on the UI thread: "1" disables the check box and both menu items while the worker
        /// runs, "0" enables them again, "2" completes the login, and any other text is shown in
        /// labelMsg.
        /// </summary>
        private void showMsgDelegate(String message)
        {
            if (message.Trim() == "1")
            {
                checkBoxNewUser.Enabled = false;
                menuItemCancel.Enabled = false;
                menuItemLogin.Enabled = false;
                return;
            }
            if (message.Trim() == "0")
            {
                checkBoxNewUser.Enabled = true;
                menuItemCancel.Enabled = true;
                menuItemLogin.Enabled = true;
                return;
            }
            if (message.Trim() == "2")
            {
                // The trimmed field values become the session user in App.MyConfig, and a new user
                // is also inserted into the user table.
                UserInfo userInfo = new UserInfo();
                userInfo.userId = textBoxPoliceId.Text.Trim();
                userInfo.userName = textBoxPolice.Text.Trim();
                userInfo.userPwd = textBoxPwd.Text.Trim();

                isAdmin = userInfo.userId == "admin";
                App.MyConfig.setPoliceId(userInfo.userId);
                App.MyConfig.setUserName(userInfo.userName);
                App.MyConfig.setPwd(userInfo.userPwd);
                if (checkBoxNewUser.Checked)
                {
                    impl.User.addUser(userInfo);
                }
                userInfo = null;

                // The login form hides while FormHome runs modally and closes once FormHome
                // returns.
                Hide();
                formHome.isAdmin = isAdmin;
                formHome.ShowDialog();
                formHome = null;

                Close();
               
                return;
            }

            labelMsg.Text = message;
            labelMsg.Visible = true;
        }

        private void showMsg(String message)
        {
            // BeginInvoke queues the call without waiting, so the worker keeps going and messages
            // reach the UI in the order they were posted.
            ShowMsgDelegate msgDelegate = new ShowMsgDelegate(showMsgDelegate);
            BeginInvoke(msgDelegate, new object[] { message });
        }

        private void login()
        {
            // The device preparation runs off the UI thread; if Start throws, the error is only
            // logged and no "1" is posted, so the controls stay enabled.
            Thread thread = new Thread(loginThread);
            try
            {
                thread.Start();
            }
            catch (Exception e)
            {
                App.MyLog.e("FormLogin->init()" + e.Message);
            }
            finally
            {
                thread = null;
            }
        }

        private void loginThread()
        {
            // Controls are disabled first; the finally posts "0" whether the steps succeed or
            // throw, and "2" is posted only when every step before it succeeded.
            showMsg("1");

            try
            {
                showMsg("正在初始化...");

                string appDir = Files.getAppDir();

                // Each file is copied from the application directory to the root only when the
                // root copy is missing and a source exists, so an existing root copy is never
                // overwritten.
                if (!File.Exists(@"\WltCE.exe")
                    && File.Exists(appDir + @"\WltCE.exe"))
                {
                    File.Copy(appDir + @"\WltCE.exe", @"\WltCE.exe");
                }
                if (!File.Exists(@"\LICENSE.DAT")
                    && File.Exists(appDir + @"\LICENSE.DAT"))
                {
                    File.Copy(appDir + @"\LICENSE.DAT", @"\LICENSE.DAT");
                }

                // 创建机器码文件
                if (!File.Exists(App.MyConst.GUID_FILE))
                {
                    // The machine-code file is made by copying a template from the config
                    // directory, creating the target directory first; if the template is missing,
                    // File.Copy throws and the catch below handles it.
                    String GUID_FILE_TEMP = App.MyConst.CONFIG_DIR + "hd-jcz-guid.xml";
                    // 判断后再执行copy操作
                    if (!File.Exists(App.MyConst.GUID_FILE))
                    {
                        // 判断文件夹是否存在
                        if (!Directory.Exists(App.MyConst.GUID_FILE_PATH))
                        {
                            Directory.CreateDirectory(App.MyConst.GUID_FILE_PATH);
                        }
                        File.Copy(GUID_FILE_TEMP, App.MyConst.GUID_FILE);
                    }
                }


                // 清理日志
                showMsg("正在清理日志...");
                SysLog.clearupLog();
                showMsg("正在登录...");

                showMsg("2");
            }
            catch (Exception e)
            {
                // Any failure is logged and reported in a dialog, and the user stays on this form
                // because "2" was never posted.
                App.MyLog.e("FormLogin->loginThread()" + e.Message);
                MessageBox.Show("登录错误,请重新登录.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                showMsg("0");
            }
        }
    }
}
