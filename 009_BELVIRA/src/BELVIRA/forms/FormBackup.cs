/*
 * Lets the user copy the app's config, database and photo folders into a dated backup folder, and
 * copy a chosen backup back over the live folders. The backup and restore button handlers each
 * start a background thread, and that thread runs backup or recover. Those workers reach the
 * form's controls only through the ...Delegate wrappers, which use Invoke to run on the UI thread.
 * The status bar text also acts as a busy flag: it is non-empty while a job runs, and the Closing
 * handler refuses to close the form until it is cleared.
 */
namespace BELVIRA.forms
{
    using App;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;
    using Utils;

    public class FormBackup : Form
    {
        private string appDir;
        private Button buttonBackup;
        private Button buttonRecover;
        private ComboBox cbBackupList;
        private IContainer components = null;
        private InputPanel inputPanel;
        private Label label1;
        private Label label2;
        private Label label3;
        private MainMenu mainMenu;
        private MenuItem menuBack;
        private MenuItem menuToBackupDir;
        /// <summary>
        /// Name of the backup folder picked in the combo box. It is set on the UI thread before the
        /// recover thread starts, and recover reads it there.
        /// </summary>
        private string recoverDir;
        private StatusBar statusBar;
        /// <summary>
        /// Target folder for backup, fixed when the form is created. It is named by the day only,
        /// so a second backup on the same day copies into the same folder and overwrites matching
        /// files.
        /// </summary>
        private string backupDir;

        public FormBackup()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.InitializeComponent();
            try
            {
                this.recoverDir = "";
                this.appDir = Files.getAppDir();
                // The eight-digit yyyyMMdd stamp is the folder name that later appears in the
                // combo box and is passed to Utils.DateTime.toLong for the restore prompt.
                this.backupDir = MyConst.BACKUP_DIR + System.DateTime.Now.ToString("yyyyMMdd") + @"\";
            }
            catch (Exception exception)
            {
                // On failure the form still opens, but backupDir may be left null and a later
                // backup would then fail.
                MyLog.e("FormBackup->FormBackup()" + exception.Message);
            }
        }

        /// <summary>
        /// Fills the combo box with the name of every entry under BACKUP_DIR, files included. If
        /// that folder does not exist, the old items are left in place. The backup thread calls it
        /// through bindBackupListDelegate; otherwise it must run on the UI thread.
        /// </summary>
        private void binBackupList()
        {
            if (Directory.Exists(MyConst.BACKUP_DIR))
            {
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                DirectoryInfo info = null;
                FileSystemInfo[] infoArray = null;
                try
                {
                    this.cbBackupList.Items.Clear();
                    info = new DirectoryInfo(MyConst.BACKUP_DIR);
                    infoArray = info.GetFileSystemInfos();
                    foreach (FileSystemInfo info2 in infoArray)
                    {
                        this.cbBackupList.Items.Add(info2.Name);
                    }
                }
                catch (Exception exception)
                {
                    // The new exception keeps only the message, so the original exception type and
                    // stack trace are lost to callers.
                    throw new Exception(exception.Message);
                }
                finally
                {
                    info = null;
                    infoArray = null;
                    Cursor.Current = current;
                }
            }
        }

        private void bindBackupListDelegate()
        {
            // Invoke is synchronous, so the backup thread waits here until the list has been
            // rebuilt.
            base.Invoke(new BindBackupListDelegate(this.binBackupList), null);
        }

        /// <summary>
        /// Runs on a worker thread. Buttons are disabled first and re-enabled in the outer finally,
        /// whichever way the copy ends.
        /// </summary>
        private void backup()
        {
            this.enableButtonDeletegate(false);
            try
            {
                try
                {
                    this.updateStatusBarDelegate("正在备份配置文件...");
                    // A missing CONFIG_DIR or DB_DIR makes copyFolder throw and fails the whole
                    // backup. Only PHOTO_DIR is checked first and treated as optional.
                    this.copyFolder(MyConst.CONFIG_DIR, this.backupDir + @"\config\");
                    this.updateStatusBarDelegate("正在备份数据库...");
                    this.copyFolder(MyConst.DB_DIR, this.backupDir + @"\database\");
                    this.updateStatusBarDelegate("正在备份照片...");
                    if (Directory.Exists(MyConst.PHOTO_DIR))
                    {
                        this.copyFolder(MyConst.PHOTO_DIR, this.backupDir + @"\photo\");
                    }
                    this.updateStatusBarDelegate("正在更新备份文件列表...");
                    this.bindBackupListDelegate();
                    // Clearing the status bar before the success box lets FormBackup_Closing allow
                    // the form to close again.
                    this.updateStatusBarDelegate("");
                    MyLog.v("数据备份成功");
                    MessageBox.Show("数据备份成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                catch (Exception exception)
                {
                    // Cleared on failure too, otherwise the form could never be closed.
                    this.updateStatusBarDelegate("");
                    MyLog.e("FormBackup->backup()" + exception.Message);
                    MessageBox.Show("数据备份失败,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                }
            }
            finally
            {
                this.enableButtonDeletegate(true);
            }
        }

        private void buttonBackup_Click(object sender, EventArgs e)
        {
            if (
                MessageBox.Show("确定要备份数据吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                ThreadStart start = new ThreadStart(this.backup);
                try
                {
                    // A background thread does not keep the process alive on exit. Only errors
                    // from starting the thread are caught here; errors in the copy are handled
                    // inside backup.
                    Thread thread = new Thread(start) {IsBackground = true};
                    thread.Start();
                }
                catch (Exception exception)
                {
                    MyLog.e("FormBackup->buttonBackup_Click()" + exception.Message);
                }
                finally
                {
                    start = null;
                }
            }
        }

        private void buttonRecover_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only selection stops here, before any thread starts.
            if (this.cbBackupList.Text.Trim() == "")
            {
                MessageBox.Show("请选择备份文件", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                this.recoverDir = this.cbBackupList.Text;
                if (MessageBox.Show("确定要将数据恢复至\r\n" + Utils.DateTime.toLong(this.cbBackupList.Text) + "时的状态吗？", "确认",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    ThreadStart start = new ThreadStart(this.recover);
                    try
                    {
                        Thread thread = new Thread(start) {IsBackground = true};
                        thread.Start();
                    }
                    catch (Exception exception)
                    {
                        MyLog.e("FormBackup->buttonRecover_Click()" + exception.Message);
                    }
                    finally
                    {
                        start = null;
                    }
                }
            }
        }

        /// <summary>
        /// Recursively copies srcDir into destDir and overwrites existing files. It never deletes,
        /// so a restore merges the backup with the current files instead of replacing them. Entries
        /// with the eight listed database names are skipped at every depth. Those files are never
        /// backed up or restored and keep their current contents. Any failure is rethrown with its
        /// message only.
        /// </summary>
        private void copyFolder(string srcDir, string destDir)
        {
            DirectoryInfo info = null;
            FileSystemInfo[] infoArray = null;
            try
            {
                if (!Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }
                info = new DirectoryInfo(srcDir);
                infoArray = info.GetFileSystemInfos();
                string path = "";
                foreach (FileSystemInfo info2 in infoArray)
                {
                    // Exact string matches, so the names are compared case-sensitively.
                    if (!((info2.Name == "BDQCar.db3") || (info2.Name == "Escapee.db3") || (info2.Name == "Investigate.db3") ||
                          (info2.Name == "Suspect.db3") || (info2.Name == "SuspectCar.db3") || (info2.Name == "Drug.db3") ||
                          (info2.Name == "Petition.db3") || (info2.Name == "Important.db3")))
                    {
                        path = System.IO.Path.Combine(destDir, info2.Name);
                        if (info2 is FileInfo)
                        {
                            System.IO.File.Copy(info2.FullName, path, true);
                        }
                        else
                        {
                            // The recursive call would also create this folder; creating it here
                            // first is harmless.
                            Directory.CreateDirectory(path);
                            this.copyFolder(info2.FullName, path);
                        }
                    }  
                }
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                info = null;
                infoArray = null;
            }
        }

        private void enableButton(bool enable)
        {
            this.buttonBackup.Enabled = enable;
            this.buttonRecover.Enabled = enable;
        }

        /// <summary>
        /// Runs enableButton on the UI thread. The worker threads call it because they must not
        /// touch the buttons directly.
        /// </summary>
        private void enableButtonDeletegate(bool enable)
        {
            object[] objArray;
            object[] args = new object[] {enable};
            objArray = args;
            base.Invoke(new EnableButtonDeletegate(this.enableButton), objArray);
            objArray = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormBackup_Closing(object sender, CancelEventArgs e)
        {
            // While a job runs its stage text is shown, so closing is cancelled until the worker
            // clears the text.
            if (this.statusBar.Text.Trim() != "")
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        private void FormBackup_Load(object sender, EventArgs e)
        {
            //获取当前可用的备份日期
            this.binBackupList();
            // Restores the cursor that the constructor set to the wait cursor once the list is
            // loaded.
            Cursor.Current = Cursors.Default;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuBack = new System.Windows.Forms.MenuItem();
            this.menuToBackupDir = new System.Windows.Forms.MenuItem();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.cbBackupList = new System.Windows.Forms.ComboBox();
            this.buttonRecover = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuBack);
            this.mainMenu.MenuItems.Add(this.menuToBackupDir);
            // 
            // menuBack
            // 
            this.menuBack.Text = "返回F1";
            this.menuBack.Click += new System.EventHandler(this.menuBack_Click);
            // 
            // menuToBackupDir
            // 
            this.menuToBackupDir.Text = "查看备份";
            this.menuToBackupDir.Click += new System.EventHandler(this.menuToBackupDir_Click);
            // 
            // buttonBackup
            // 
            this.buttonBackup.ForeColor = System.Drawing.Color.Red;
            this.buttonBackup.Location = new System.Drawing.Point(52, 26);
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.Size = new System.Drawing.Size(137, 25);
            this.buttonBackup.TabIndex = 9;
            this.buttonBackup.Text = "数据备份";
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            // 
            // cbBackupList
            // 
            this.cbBackupList.BackColor = System.Drawing.SystemColors.Control;
            this.cbBackupList.Location = new System.Drawing.Point(52, 153);
            this.cbBackupList.Name = "cbBackupList";
            this.cbBackupList.Size = new System.Drawing.Size(137, 22);
            this.cbBackupList.TabIndex = 12;
            // 
            // buttonRecover
            // 
            this.buttonRecover.ForeColor = System.Drawing.Color.Red;
            this.buttonRecover.Location = new System.Drawing.Point(52, 178);
            this.buttonRecover.Name = "buttonRecover";
            this.buttonRecover.Size = new System.Drawing.Size(137, 25);
            this.buttonRecover.TabIndex = 13;
            this.buttonRecover.Text = "恢复数据";
            this.buttonRecover.Click += new System.EventHandler(this.buttonRecover_Click);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(0, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 49);
            this.label1.Text = "提示：请将重要备份文件放在存储卡或电脑硬盘上保存，以免丢失！";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Location = new System.Drawing.Point(0, 209);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 66);
            this.label2.Text = "注意：先选择期望恢复到的日期,然后恢复数据。如果没有进行数据备份将无法恢复！";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(52, 136);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 15);
            this.label3.Text = "将数据恢复至:";
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 284);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(240, 22);
            // 
            // FormBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.ControlBox = false;
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonRecover);
            this.Controls.Add(this.cbBackupList);
            this.Controls.Add(this.buttonBackup);
            this.Controls.Add(this.label3);
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "FormBackup";
            this.Text = "备份恢复";
            this.Load += new System.EventHandler(this.FormBackup_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBackup_Closing);
            this.ResumeLayout(false);
        }

        private void menuBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the backup root in the device file explorer. A failure to launch is only logged.
        /// </summary>
        private void menuToBackupDir_Click(object sender, EventArgs e)
        {
            try
            {
                // Quoted, without the trailing "\": Mono parses the arguments like a shell.
                Process.Start("fexplore.exe", "\"" + MyConst.BACKUP_DIR.TrimEnd('\\') + "\"");
            }
            catch (Exception exception)
            {
                MyLog.e("FormBackup->menuToBackupDir_Click()" + exception.Message);
            }
        }

        /// <summary>
        /// Restore is the mirror of backup and uses the same button, status and error handling. If
        /// the selected entry is a file and not a folder, the first copyFolder throws and the user
        /// sees the failure message.
        /// </summary>
        private void recover()
        {
            this.enableButtonDeletegate(false);
            try
            {
                try
                {
                    // For a selection of the form yyyyMMdd this gives BACKUP_DIR + that name +
                    // "\". The subfolder names below must match the ones backup writes.
                    string path = MyConst.BACKUP_DIR + this.recoverDir + @"\";
                    this.updateStatusBarDelegate("正在恢复配置文件...");
                    this.copyFolder(path + @"\config\", MyConst.CONFIG_DIR);
                    this.updateStatusBarDelegate("正在恢复数据库...");
                    this.copyFolder(path + @"\database\", MyConst.DB_DIR);
                    this.updateStatusBarDelegate("正在恢复照片...");
                    // Photos are restored only if this backup contains a photo folder. Otherwise
                    // the current photos are left alone.
                    if (Directory.Exists(path + @"\photo\"))
                    {
                        this.copyFolder(path + @"\photo\", MyConst.PHOTO_DIR);
                    }
                    this.updateStatusBarDelegate("");
                    MyLog.v("数据恢复成功");
                    MessageBox.Show("数据恢复成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                catch (Exception exception)
                {
                    this.updateStatusBarDelegate("");
                    MyLog.e("FormBackup->recover()" + exception.Message);
                    MessageBox.Show("数据恢复失败,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                }
            }
            finally
            {
                this.enableButtonDeletegate(true);
            }
        }

        private void updateStatusBar(string message)
        {
            this.statusBar.Text = message;
        }

        /// <summary>
        /// Shows a message in the status bar from a worker thread. Invoke blocks until the UI
        /// thread has applied the text, so each stage is shown before its copy begins.
        /// </summary>
        private void updateStatusBarDelegate(string message)
        {
            object[] objArray;
            object[] args = new object[] {message};
            objArray = args;
            base.Invoke(new UpdateStatusBarDelegate(this.updateStatusBar), objArray);
            objArray = null;
        }
    }
}
