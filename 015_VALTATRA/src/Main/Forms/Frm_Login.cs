/*
 * Login dialog that validates the password format on the UI thread, then checks the password and
 * prepares the system on a background thread. init runs the password check, InitSystem and
 * Login.ClearDataBase in that order, reporting progress through showMessage. It finishes by
 * calling LoginPageInvoke, which runs LoginPage back on the UI thread. The static PassWord field
 * carries the entered text from the click handler to the worker. LoginPage either sets LoginOK and
 * closes the form, or re-enables the menu items so the user can try again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Utils;
using VALTATRA.Main.BLL;
using VALTATRA.Public;
namespace VALTATRA.Main.Forms
{
    /// <summary>
    /// 登录窗体
    /// </summary>
    public partial class Frm_Login : Form
    {
        /// <summary>
        /// 当前输入的口令
        /// </summary>
        private static string PassWord = "";
        /// <summary>
        /// Set to true only in LoginPage, after both the password check and initialisation succeed;
        /// it stays false if the form closes any other way.
        /// </summary>
        public bool LoginOK;

        /// <summary>
        /// 登录窗体类构造函数
        /// </summary>
        public Frm_Login()
        {
            LoginOK = false;
            InitializeComponent();
            Txt_Password.Focus();
        }
        private void Frm_Login_Load(object sender, EventArgs e)
        {
            // Replaces the designer image with Login.png from the app's image folder; if that file
            // is missing, the Bitmap constructor throws here.
            Img_Login.Image = new Bitmap(System.IO.File.OpenRead(Files.getAppDir() + "\\image\\Login.png"));
        }

        /// <summary>
        /// 登录按钮事件
        /// </summary>
        private void Btn_LoginClick(object sender, EventArgs e)
        {
            if (Forms_Validator())
            {
                PassWord = Txt_Password.Text.Trim();
                // Both menu items stay disabled while the worker runs, so a second click cannot
                // start another init thread; LoginPage re-enables them only on failure.
                Btn_menuLogin.Enabled = false;
                Btn_menuClear.Enabled = false;
                Thread t = new Thread(new ThreadStart(init));
                // A background thread does not keep the process alive if the application exits
                // during initialisation.
                t.IsBackground = true;
                t.Start();
                t = null;
            }
        }
        /// <summary>
        /// 清除按钮事件
        /// </summary>
        private void Btn_ClearClick(object sender, EventArgs e)
        {
            Txt_Password.Text = "";
            Txt_Password.Focus();
        }
        /// <summary>
        /// 显示系统提示信息(不用考虑线程)
        /// </summary>
        /// <param name="message">提示信息</param>
        public void showMessageDelegate(String message)
        {
            lblStartMsg.Text = message;
        }
        /// <summary>
        /// 显示系统提示信息(考虑线程)
        /// </summary>
        /// <param name="message">提示信息</param>
        public void showMessage(String message)
        {
            ShowMessageDelegate messageDelegate = new ShowMessageDelegate(showMessageDelegate);
            // Invoke runs the label update on the UI thread and blocks the worker until it is
            // done, because controls must not be touched from the worker thread.
            this.Invoke(messageDelegate, message);
        }

        /// <summary>
        /// 关闭当前窗口(如果有提示缓冲)
        /// </summary>
        public void closeDialogDelegate()
        {
            Close();
        }

        /// <summary>
        /// 关闭当前窗口(考虑线程)
        /// </summary>
        public void closeDialog()
        {
            CloseDialogDelegate closeDelegate = new CloseDialogDelegate(closeDialogDelegate);
            this.Invoke(closeDelegate);
        }

        /// <summary>
        /// 初始化系统
        /// </summary>
        public void init()
        {
            showMessage("正在验证口令，请稍后......");
            // Keeps the first status message on screen for a second before the check starts.
            Thread.Sleep(1000);
            if (Login.Func_CheckPassWord(PassWord))
            {
                showMessage("正初始化系统，请稍后......");
                if (InitSystem())
                {
                    showMessage("正在清理历史数据，请稍后......");
                    // The result of ClearDataBase is not checked, so login continues whatever it
                    // returns.
                    Login.ClearDataBase();
                    showMessage("正在登录，请稍后......");
                    LoginPageInvoke(true);
                }
                else
                {
                    LoginPageInvoke(false);
                }
            }
            else
            {
                // The stored password is cleared; the next attempt reads it from the text box
                // again in Btn_LoginClick.
                PassWord = "";
                showMessage("口令不正确!");
                LoginPageInvoke(false);
            }
        }
        public void LoginPageInvoke(bool isOK)
        {
            object[] obj = { isOK };
            // Invoke takes the single bool argument packed in an object array and blocks the
            // worker until LoginPage returns.
            this.Invoke(new LoginNewPA(LoginPage), obj);
        }
        /// <summary>
        /// 处理登录结果
        /// </summary>
        private void LoginPage(bool isOK)
        {
            if (isOK)
            {
                // Success also needs a non-empty stored password; if it is empty, nothing happens
                // and both menu items stay disabled.
                if (PassWord != "")
                {
                    LoginOK = true;
                    showMessage("");
                    // The public copy is taken from PassWord, the text that was actually checked,
                    // so edits made to the box while the worker ran are not used.
                    PublicVar._PassWord = PassWord;
                    Txt_Password.Text = "";
                    closeDialog();
                }
            }
            else
            {
                Btn_menuLogin.Enabled = true;
                Btn_menuClear.Enabled = true;
                LoginOK = false;
            }
        }
        /// <summary>
        /// 验证登录页表单
        /// </summary>
        /// <returns>验证结果</returns>
        private bool Forms_Validator()
        {

            bool res = true;
            // The empty check uses the untrimmed text, so input made only of spaces passes it and
            // is judged by the number-letter validator after trimming.
            if (Txt_Password.Text == "")
            {
                MsgBox.info("请输入口令!");
                Txt_Password.Focus();
                res = false;
            }
            else if (!Utils.Text.Validator_Number_Letter(Txt_Password.Text.Trim()))
            {
                MsgBox.info("口令格式不正确!");
                Txt_Password.Focus();
                res = false;
            }
            return res;
        }
        /// <summary>
        /// 初始化系统
        /// </summary>
        /// <returns>初始化结果</returns>
        private bool InitSystem()
        {
            bool res = false;
            try
            {
                // Initialisation stops at the first failure: first the file configuration, then
                // the database configuration, where a return value of 0 counts as failure.
                if (!Login.getFileConfig())
                {
                    MsgBox.error("读取配置文件失败");
                    showMessage("读取配置文件失败");
                    return res;
                }
                if (Login.getDataBaseConfig() == 0)
                {
                    MsgBox.error("读取数据库配置信息失败");
                    showMessage("读取数据库配置信息失败");
                    return res;
                }
                // WltCE.exe and LICENSE.DAT are copied to the device root only when the root copy
                // is absent and the app-folder copy exists, so an existing root file is never
                // overwritten.
                if (!System.IO.File.Exists("\\WltCE.exe") && System.IO.File.Exists(PublicVar._AppPath + "\\WltCE.exe"))
                {
                    System.IO.File.Copy(PublicVar._AppPath + "\\WltCE.exe", "\\WltCE.exe");
                }
                if (!System.IO.File.Exists("\\LICENSE.DAT") && System.IO.File.Exists(PublicVar._AppPath + "\\LICENSE.DAT"))
                {
                    System.IO.File.Copy(PublicVar._AppPath + "\\LICENSE.DAT", "\\LICENSE.DAT");
                }
                res = true;
            }
            catch (Exception ex)
            {
                MsgBox.error("初始化系统失败: " + ex.Message);
                showMessage("初始化系统失败");
            }
            return res;
        }
    }
}
