/*
 * Copies the application's config, database and photo folders into a backup folder named for the
 * current day, lists the existing backups in a combo box, and copies a chosen backup back over the
 * live folders. The button handlers ask the user to confirm, then start backup or recover on a
 * worker thread. Those threads reach the controls only through the Invoke wrappers, which run
 * status text, button state and list rebinding on the UI thread. The form will not close while the
 * status bar holds text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Backup
{
	public class Frm_BackUp : Form
	{
		#region 私有字段

		/// <summary>
		/// Application root taken from PublicVar._AppPath; the backup root is this path plus the 备份
		/// folder.
		/// </summary>
		string appDir;

		/// <summary>
		/// 备份文件目录
		/// </summary>
		string backupDir;

		/// <summary>
		/// 恢复文件目录
		/// </summary>
		string recoverDir;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonBackup;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonRecover;
		private System.Windows.Forms.ComboBox cbBackupList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.MenuItem menuBack;
		private System.Windows.Forms.MenuItem menuBackUp; 
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		#endregion

		public Frm_BackUp()
		{
			InitializeComponent();

			// The backup target is fixed once per form instance as an eight-digit year-month-day
			// folder under the backup root. A form left open past midnight still writes to the
			// earlier day's folder, and a second backup on the same day overwrites the files of
			// the first.
			try
			{
				//数据恢复目录
				recoverDir = "";

				//当前应用程序所在目录
				appDir = VALTATRA.Public.PublicVar._AppPath;

				//备份文件目录
				backupDir = appDir + "\\备份\\" + System.DateTime.Now.ToString("yyyyMMdd") + "\\";
			}
			catch (Exception ex)
			{
				VALTATRA.Public.MsgBox.error(ex.Message);
			}
		}

		/// <summary>
		/// 窗体加载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormBackup_Load(object sender, System.EventArgs e)
		{
			//隐藏输入法
			inputPanel.Enabled = false;

			// Fills the restore list as soon as the form opens; if no backup root exists yet, the
			// list stays empty.
			binBackupList();
		}

		/// <summary>
		/// 窗体关闭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormBackup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Backup and recover set status text before each copy step and clear it after the
			// last, so a non-empty status bar means an operation is still running and closing is
			// cancelled.
			if (statusBar.Text.Trim() != "")
			{
				e.Cancel = true;
				return;
			}
			e.Cancel = false;
		}

		/// <summary>
		/// 备份数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBackup_Click(object sender, System.EventArgs e)
		{
			if (VALTATRA.Public.MsgBox.confirm("确定要备份数据吗？") == DialogResult.OK)
			{
				// The copy runs on a worker thread so the UI keeps responding; the thread
				// reference is dropped at once and the thread is never joined.
				Thread BackupThread = new Thread(new ThreadStart(backup));
				BackupThread.Start();
				BackupThread = null;
			}
		}

		/// <summary>
		/// 恢复数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRecover_Click(object sender, System.EventArgs e)
		{
			// Restore needs a backup folder name; only Text is read, so text typed into the combo
			// box is accepted as well as a picked item.
			if (cbBackupList.Text.Trim() == "")
			{
				VALTATRA.Public.MsgBox.alert("请选择备份文件");
				return;
			}

			// Kept in a field because recover runs as a parameterless thread method and reads the
			// chosen folder from here.
			recoverDir = cbBackupList.Text;

			// The folder name is passed through Utils.DateTime.toLong for display in the
			// confirmation prompt.
			if (VALTATRA.Public.MsgBox.confirm("确定要将数据恢复至\r\n" + Utils.DateTime.toLong(cbBackupList.Text) + "时的状态吗？") == DialogResult.OK)
			{
				Thread recoverThread = new Thread(new ThreadStart(recover));
				recoverThread.Start();
				recoverThread = null;
			}
		}

		/// <summary>
		/// 返回
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuBack_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 查看备份文件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuBackUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Directory.Exists(VALTATRA.Public.PublicVar._AppPath + "\\备份\\"))
				{
					// Opens the backup root in fexplore.exe so the user can browse the backups or
					// copy them off the device.
					System.Diagnostics.Process.Start("fexplore.exe", "\"" + VALTATRA.Public.PublicVar._AppPath + "\\备份\"");
				}
				else
				{
					VALTATRA.Public.MsgBox.alert("还有没进行过任何备份,无法查看!");
				}
			}
			catch (Exception ex)
			{
				VALTATRA.Public.MsgBox.error(ex.Message);
			}
		}

		#region  自定义方法

		/// <summary>
		/// 拷贝文件夹
		/// </summary>
		/// <param name="srcDir">源文件夹</param>
		/// <param name="destDir">目标文件夹</param>
		void copyFolder(string srcDir, string destDir)
		{
			DirectoryInfo di = null;
			FileSystemInfo[] fileinfo = null;
			try
			{
				// Copies recursively: the destination is created if missing, each file is copied
				// with overwrite, and each subfolder is created and descended into. Files already
				// in the destination that the source lacks are left in place.
				if (!Directory.Exists(destDir))
				{
					Directory.CreateDirectory(destDir);
				}

				di = new DirectoryInfo(srcDir);
				fileinfo = di.GetFileSystemInfos();
				string path;
				foreach (FileSystemInfo fsi in fileinfo)
				{
					path = Path.Combine(destDir, fsi.Name);

					if (fsi is FileInfo)
					{
						File.Copy(fsi.FullName, path, true);
					}
					else
					{
						Directory.CreateDirectory(path);
						copyFolder(fsi.FullName, path);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a new Exception holding only the message, which the
				// backup and recover threads show to the user. Copying stops at the first failing
				// entry, and entries copied before it stay copied.
				throw new Exception(ex.Message);
			}
			finally
			{
				di = null;
				fileinfo = null;
			}
		}

		/// <summary>
		///	 绑定备份列表
		/// </summary>
		private void binBackupList()
		{
			// With no backup root there is nothing to list, and the combo box keeps its current
			// items.
			if (!Directory.Exists(appDir + "\\备份\\"))
			{
				return;
			}

			//缓存游标
			Cursor cache = Cursor.Current;

			Cursor.Current = Cursors.WaitCursor;

			DirectoryInfo di = null;
			FileSystemInfo[] fileinfo = null;
			try
			{
				// Cleared first so that rebinding after a backup does not duplicate names.
				cbBackupList.Items.Clear();

				di = new DirectoryInfo(appDir + "\\备份\\");

				fileinfo = di.GetFileSystemInfos();
				foreach (FileSystemInfo fsi in fileinfo)
				{
					// Every entry in the root is listed by name, files as well as folders, in the
					// order the file system returns them.
					cbBackupList.Items.Add(fsi.Name);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				di = null;
				fileinfo = null;
				//恢复光标类型
				Cursor.Current = cache;
			}
		}

		private void updateStatusBarDelegate(string message)
		{
			object[] objPara = new object[] { message };
			// Invoke blocks the worker thread until the UI thread has applied the update.
			this.Invoke(new UpdateStatusBarDelegate(updateStatusBar), objPara);
			objPara = null;
		}

		public void enableButtonDeletegate(bool enable)
		{
			object[] objPara = new object[] { enable };
			this.Invoke(new EnableButtonDeletegate(enableButton), objPara);
			objPara = null;
		}

		public void bindBackupListDelegate()
		{
			this.Invoke(new BindBackupListDelegate(binBackupList), null);
		}

		private void updateStatusBar(string message)
		{
			statusBar.Text = message;
		}

		private void enableButton(bool enable)
		{
			buttonBackup.Enabled = enable;
			buttonRecover.Enabled = enable;
		}

		#endregion

		#region  线程备份/恢复

		/// <summary>
		/// 备份配置文件，配置图片，备份数据文件
		/// </summary>
		private void backup()
		{
			// Both buttons stay disabled for the whole run so a second backup or restore cannot
			// start on top of this one; the finally block re-enables them even after an error.
			enableButtonDeletegate(false);
			try
			{
				updateStatusBarDelegate("正在备份配置文件...");
				copyFolder(appDir + "\\config\\", backupDir + "\\config\\");

				updateStatusBarDelegate("正在备份数据库...");
				copyFolder(appDir + "\\database\\", backupDir + "\\database\\");

				updateStatusBarDelegate("正在备份图片...");
				copyFolder(appDir + "\\photo\\", backupDir + "\\photo\\");

				//重新加载备份列表
				updateStatusBarDelegate("正在更新备份文件列表...");
				// Rebinding goes through Invoke because binBackupList touches the combo box and
				// the cursor.
				bindBackupListDelegate();

				// Clearing the status text is what lets the form close again.
				updateStatusBarDelegate("");

				VALTATRA.Public.MsgBox.info("数据备份成功");
			}
			catch (Exception ex)
			{
				VALTATRA.Public.MsgBox.error(ex.Message);
			}
			finally
			{
				updateStatusBarDelegate("");
				enableButtonDeletegate(true);
			}
		}

		void recover()
		{
			enableButtonDeletegate(false);

			try
			{
				// The source is the chosen folder under the backup root; its config, database and
				// photo folders are copied onto the live ones in that order.
				string path = appDir + "\\备份\\" + recoverDir + "\\";

				updateStatusBarDelegate("正在恢复配置文件...");
				copyFolder(path + "\\config\\", appDir + "\\config\\");

				updateStatusBarDelegate("正在恢复数据库...");
				copyFolder(path + "\\database\\", appDir + "\\database\\");

				updateStatusBarDelegate("正在恢复图片...");
				copyFolder(path + "\\photo\\", appDir + "\\photo\\");

				updateStatusBarDelegate("");

				VALTATRA.Public.MsgBox.info("数据恢复成功,请重新启动软件!");
			}
			catch (Exception ex)
			{
				VALTATRA.Public.MsgBox.error("数据恢复失败!错误:" + ex.Message);
			}
			finally
			{
				updateStatusBarDelegate("");
				enableButtonDeletegate(true);
			}
		}

		#endregion

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuBack = new System.Windows.Forms.MenuItem();
			this.menuBackUp = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonBackup = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonRecover = new System.Windows.Forms.Button();
			this.cbBackupList = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuBack);
			this.mainMenu.MenuItems.Add(this.menuBackUp);
			// 
			// menuBack
			// 
			this.menuBack.Text = "F1返回";
			this.menuBack.Click += new System.EventHandler(this.menuBack_Click);
			// 
			// menuBackUp
			// 
			this.menuBackUp.Text = "查看备份";
			this.menuBackUp.Click += new System.EventHandler(this.menuBackUp_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label1.Location = new System.Drawing.Point(0, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 49);
			this.label1.Text = "提示：请将重要备份文件放在存储卡或电脑硬盘上保存，以免丢失！";
			// 
			// buttonBackup
			// 
			this.buttonBackup.ForeColor = System.Drawing.Color.Red;
			this.buttonBackup.Location = new System.Drawing.Point(57, 17);
			this.buttonBackup.Name = "buttonBackup";
			this.buttonBackup.Size = new System.Drawing.Size(137, 20);
			this.buttonBackup.TabIndex = 10;
			this.buttonBackup.Text = "数据备份";
			this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label2.Location = new System.Drawing.Point(0, 199);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 56);
			this.label2.Text = "注意：先选择期望恢复到的日期,然后恢复数据。如果没有进行数据备份将无法恢复！";
			// 
			// buttonRecover
			// 
			this.buttonRecover.ForeColor = System.Drawing.Color.Red;
			this.buttonRecover.Location = new System.Drawing.Point(57, 165);
			this.buttonRecover.Name = "buttonRecover";
			this.buttonRecover.Size = new System.Drawing.Size(137, 20);
			this.buttonRecover.TabIndex = 17;
			this.buttonRecover.Text = "恢复数据";
			this.buttonRecover.Click += new System.EventHandler(this.buttonRecover_Click);
			// 
			// cbBackupList
			// 
			this.cbBackupList.BackColor = System.Drawing.SystemColors.Control;
			this.cbBackupList.Location = new System.Drawing.Point(57, 137);
			this.cbBackupList.Name = "cbBackupList";
			this.cbBackupList.Size = new System.Drawing.Size(137, 22);
			this.cbBackupList.TabIndex = 16;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Red;
			this.label3.Location = new System.Drawing.Point(57, 114);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(137, 20);
			this.label3.Text = "恢复至:";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 288);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(240, 22);
			// 
			// Frm_BackUp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 310);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonRecover);
			this.Controls.Add(this.cbBackupList);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonBackup);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "Frm_BackUp";
			this.Text = "备份恢复";
			this.Load += new System.EventHandler(this.FormBackup_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBackup_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
