// BELVIRA's sign-in, home, users, settings, logs and backup, through the forms.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVIRA.forms;
using Xunit;
using SQLite = DBHelper.SQLite;
using MyConst = App.MyConst;
using MyConfig = App.MyConfig;

/// <summary>
/// Each test drives the forms by reflection: it calls their non-public click handlers and reads
/// their designer fields, while queued steps answer the modal dialogs. Said and Opened are static,
/// so they are shared by every test in the class, and each test that reads Said clears it first.
/// </summary>
public class BelviraBaseTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. It leaves only
    /// the admin user, sets every password to 888888, empties the log table and signs in as admin,
    /// so each test starts from the same data.
    /// </summary>
    public BelviraBaseTests()
    {
        SQLite.executeNonQuery(MyConst.DB_USER, null, "DELETE FROM T_User WHERE F_USER_ID<>'admin'");
        SQLite.executeNonQuery(MyConst.DB_USER, null, "UPDATE T_User SET F_USER_PWD='888888'");
        SQLite.executeNonQuery(MyConst.DB_LOG, null, "DELETE FROM Log");
        MyConfig.setPoliceId("admin");
        MyConfig.setUserName("管理员");
    }

    /// <summary>
    /// Private handlers and designer fields are declared non-public, so the lookups need NonPublic
    /// as well as Public.
    /// </summary>
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// Calls an event handler by name with a null sender and empty EventArgs, as a click would. If
    /// the name is misspelt, GetMethod returns null and the call throws NullReferenceException.
    /// </summary>
    static void Click(object form, string handler) { form.GetType().GetMethod(handler, All).Invoke(form, new object[] { null, EventArgs.Empty }); }
    /// <summary>
    /// Reads a control by its field name. If the field holds a different type, the cast throws
    /// InvalidCastException.
    /// </summary>
    static T Field<T>(object form, string name) { return (T)form.GetType().GetField(name, All).GetValue(form); }
    /// <summary>
    /// Reads a user's password straight from the user database, without going through the forms, so
    /// the assertions check what was actually stored.
    /// </summary>
    static string Pwd(string id) { return SQLite.executeScalar(MyConst.DB_USER, null, "SELECT F_USER_PWD FROM T_User WHERE F_USER_ID='" + id + "'"); }

    // Acts on the modal forms a job opens, in order: each step waits for the topmost one to be of its kind.
    static readonly List<string> Said = new List<string>();
    /// <summary>
    /// Timer here is the System.Windows.Forms one, so Tick runs on the UI thread through the
    /// message loop. That includes the nested loop of ShowDialog, so steps keep running while a
    /// modal form is up. The steps have to be queued before Show, because ShowDialog blocks until
    /// the form closes.
    /// </summary>
    static void Answer(params Func<Form, Action>[] steps)
    {
        var queue = new Queue<Func<Form, Action>>(steps);
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            if (queue.Count == 0) { timer.Stop(); return; }
            // The last visible form in OpenForms is taken as the topmost one. If no form is
            // visible, nothing happens and the same step is tried again on the next tick.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            Action act = top == null ? null : queue.Peek()(top);
            // A step returns null when the top form is not its kind, and that step waits.
            // Otherwise it is dequeued and its action is posted with BeginInvoke, so an action
            // that opens its own dialog runs after this handler has returned rather than inside
            // it.
            if (act != null) { queue.Dequeue(); top.BeginInvoke(act); }
        };
        timer.Start();
    }
    /// <summary>
    /// Matches only a form whose type name is MessageBoxForm. It records that form's private
    /// msgbox_text in Said, which keeps every message text in the order the messages appeared.
    /// </summary>
    static Func<Form, Action> Message(DialogResult answer)
    {
        return f => f.GetType().Name != "MessageBoxForm" ? null : (Action)(() =>
        {
            Said.Add((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
            // Setting DialogResult on a modal form closes it, and ShowDialog returns this value,
            // as if that button had been pressed.
            f.DialogResult = answer;
        });
    }
    /// <summary>
    /// The is-test also matches subclasses of T. The action gets the form already cast to T.
    /// </summary>
    static Func<Form, Action> On<T>(Action<T> act) where T : Form
    {
        return f => !(f is T) ? null : (Action)(() => act((T)f));
    }

    // Shows a form modally, then disposes it and the forms it opened (Mono's finalizers fail on them).
    static readonly List<Form> Opened = new List<Form>();
    /// <summary>
    /// ShowDialog returns only once the form is closed, so by then every queued step has had its
    /// chance to run. The form is then disposed together with whatever the steps added to Opened,
    /// and the list is emptied for the next test.
    /// </summary>
    static void Show(Form form)
    {
        form.ShowDialog();
        Opened.Add(form);
        Opened.ForEach(f => f.Dispose());
        Opened.Clear();
    }

    /// <summary>
    /// newUser sets the new-user box, which the register test uses to add a user instead of signing
    /// in with an existing one.
    /// </summary>
    static void SignIn(FormLogin login, string id, string name, string pwd, bool newUser)
    {
        Field<CheckBox>(login, "checkBoxNewUser").Checked = newUser;
        Field<TextBox>(login, "textBoxPoliceId").Text = id;
        Field<TextBox>(login, "textBoxPolice").Text = name;
        Field<TextBox>(login, "textBoxPwd").Text = pwd;
        Click(login, "menuItemLogin_Click");
    }

    [Fact]
    public void SignIn_RefusesWrongPasswordThenCopiesGuidTrimsLogsAndOpensAdminHome()
    {
        // The GUID file is deleted first, so the assertion at the end shows that signing in
        // created it.
        File.Delete(MyConst.GUID_FILE);
        // With the maximum set to 1 and two old rows inserted, the log has entries to trim. The
        // old rows are expected to be gone afterwards, and the maximum goes back to 5000 once the
        // dialog has closed.
        MyConfig.setMaxLog(1);
        SQLite.executeNonQuery(MyConst.DB_LOG, null, "INSERT INTO Log(Level,Content,Time) VALUES('V','old','20000101000000'),('V','old','20000102000000')");
        Said.Clear();
        bool admin = false;
        var login = new FormLogin();
        // Order of steps: a wrong password and its message, an empty password and its message,
        // then the right password. When the home form appears, the test records whether the admin
        // list is visible, queues the form for disposal and closes it. The last message is then
        // answered with OK.
        Answer(On<FormLogin>(f => SignIn(f, "admin", "管理员", "1", false)), Message(DialogResult.OK),
            On<FormLogin>(f => SignIn(f, "admin", "管理员", "", false)), Message(DialogResult.OK),
            On<FormLogin>(f => SignIn(f, "admin", "管理员", "888888", false)),
            On<FormHome>(f => { admin = Field<ListView>(f, "listViewAdmin").Visible; Opened.Add(f); f.Close(); }), Message(DialogResult.OK));
        Show(login);
        MyConfig.setMaxLog(5000);

        // Said's indexes follow the order of the dialogs: [0] comes from the wrong password and
        // [1] from the empty one.
        Assert.Contains("密码错误", Said[0]);
        Assert.Contains("请输入登录密码", Said[1]);
        Assert.True(admin);
        Assert.True(File.Exists(MyConst.GUID_FILE));
        Assert.Equal("0", SQLite.executeScalar(MyConst.DB_LOG, null, "SELECT COUNT(0) FROM Log WHERE Content='old'"));
        Assert.Equal("888888", MyConfig.getPwd());
    }

    [Fact]
    public void RegisterNewUser_RefusedWhenIdExists_ElseAddedAndPoliceHome()
    {
        Said.Clear();
        bool police = false;
        var login = new FormLogin();
        // Registering the existing id admin is refused, and the count at 348 shows no second admin
        // row was added. The new id p100 then registers and reaches the home form that shows the
        // police list.
        Answer(On<FormLogin>(f => SignIn(f, "admin", "x", "1", true)), Message(DialogResult.OK),
            On<FormLogin>(f => SignIn(f, "p100", "李四", "123", true)),
            On<FormHome>(f => { police = Field<ListView>(f, "listViewPolice").Visible; Opened.Add(f); f.Close(); }), Message(DialogResult.OK));
        Show(login);

        Assert.Contains("该用户已经存在", Said[0]);
        Assert.Equal("1", SQLite.executeScalar(MyConst.DB_USER, null, "SELECT COUNT(0) FROM T_User WHERE F_USER_ID='admin'"));
        Assert.Equal("123", Pwd("p100"));
        Assert.True(police);
        Assert.Equal("p100", MyConfig.getPoliceId());
    }

    [Fact]
    public void UserPicker_OkFillsBoxesLeavingPasswords_AndDeletesUser()
    {
        // Adds two users and makes p201 the signed-in one. The picker's second row, index 1, is
        // then deleted. The assertions expect that row to be p200, whose password then reads as
        // empty, and expect OK to fill the boxes from admin's row.
        BELVIRA.impl.User.addUser(new Models.UserInfo { userId = "p200", userName = "王五", userPwd = "200" });
        BELVIRA.impl.User.addUser(new Models.UserInfo { userId = "p201", userName = "赵六", userPwd = "201" });
        MyConfig.setPoliceId("p201");
        MyConfig.setUserName("赵六");
        var id = new TextBox(); var name = new TextBox();
        var picker = new FormUserPicker(id, name);
        Answer(On<FormUserPicker>(f =>
        {
            var grid = Field<DataGrid>(f, "dataGridUsers");
            grid.CurrentRowIndex = 1;
            Click(f, "menuItemDelUser_Click");
        }), Message(DialogResult.Yes),
            On<FormUserPicker>(f => Click(f, "menuItemOK_Click")));
        Show(picker);

        Assert.Equal("", Pwd("p200"));
        Assert.Equal("admin", id.Text);
        Assert.Equal("管理员", name.Text);
        Assert.Equal("201", Pwd("p201")); // the picked user's password is not saved over the configured one's
    }

    [Fact]
    public void Home_ActiveOnlyEntriesRefuseUntilCheckpointIsSet()
    {
        // With an empty company id, the first entry of the police list is expected to refuse and
        // show a message instead of opening.
        MyConfig.setCompanyId("");
        Said.Clear();
        var home = new FormHome { isAdmin = false };
        // After the refusal, closing home brings up a confirmation. Cancel keeps the form open,
        // and the second close is confirmed with OK.
        Answer(On<FormHome>(f =>
        {
            var police = Field<ListView>(f, "listViewPolice");
            police.Items[0].Selected = true;
            Click(f, "listViewPolice_ItemActivate");
        }), Message(DialogResult.OK), On<FormHome>(f => f.Close()), Message(DialogResult.Cancel),
            On<FormHome>(f => f.Close()), Message(DialogResult.OK));
        Show(home);
        Assert.Contains("请设置检查站编码与名称", Said[0]);
        Assert.Contains("确认要退出吗", Said[1]);
        // Three messages in all: the refusal, then the exit confirmation twice (cancelled, then
        // accepted).
        Assert.Equal(3, Said.Count);
    }

    [Fact]
    public void UserInfo_ShowsSignedInUser()
    {
        // The expected values are the ones the test constructor set in the config: admin and its
        // user name.
        var form = new FormUserInfo();
        Answer(On<FormUserInfo>(f => f.Close()));
        Show(form);
        Assert.Equal("admin", Field<TextBox>(form, "textBoxPoliceId").Text);
        Assert.Equal("管理员", Field<TextBox>(form, "textBoxPolice").Text);
    }

    [Fact]
    public void ChangePassword_OldMustMatch()
    {
        Said.Clear();
        var form = new BELVIRA.Forms.FormPassword();
        // Fills the old password, then the same new password into both the new and confirm boxes,
        // and clicks OK.
        Action<Form, string, string> fill = (f, old, pwd) =>
        {
            Field<TextBox>(f, "textBoxOldPwd").Text = old;
            Field<TextBox>(f, "textBoxNewPwd").Text = pwd;
            Field<TextBox>(f, "textBoxConfirmPwd").Text = pwd;
            Click(f, "menuItemOK_Click");
        };
        // The first try uses a wrong old password and is refused. The second uses 888888, the
        // password the constructor gave every user, and is expected to update both the database
        // and the config to abc.
        Answer(On<BELVIRA.Forms.FormPassword>(f => fill(f, "111", "abc")), Message(DialogResult.OK),
            On<BELVIRA.Forms.FormPassword>(f => fill(f, "888888", "abc")), Message(DialogResult.OK));
        Show(form);
        Assert.Contains("原密码错误", Said[0]);
        Assert.Equal("abc", Pwd("admin"));
        Assert.Equal("abc", MyConfig.getPwd());
    }

    [Fact]
    public void About_ShowsVersion()
    {
        var form = new FormAbout();
        Answer(On<FormAbout>(f => f.Close()));
        Show(form);
        // The expected label is built from the version of the assembly that contains FormAbout.
        Assert.Equal("版本: V" + typeof(FormAbout).Assembly.GetName().Version, Field<Label>(form, "labelVersion").Text);
    }

    [Fact]
    public void Settings_ShowImeiAndPadDeviceNumber()
    {
        // The IMEI the settings form shows is expected to come from this environment variable. The
        // assertion runs inside the step, while the form is open.
        Environment.SetEnvironmentVariable("DEVICE_IMEI", "356938035643809");
        var form = new BELVIRA.Forms.FormSettings();
        Answer(On<BELVIRA.Forms.FormSettings>(f =>
        {
            Assert.Equal("356938035643809", Field<TextBox>(f, "textBoxImei").Text);
            Field<TextBox>(f, "textBoxCompanyId").Text = "5301000000001";
            Field<TextBox>(f, "textBoxCompanyName").Text = "检查站";
            // A device number of 7 is expected to be stored padded to three digits, as 007.
            Field<TextBox>(f, "textBoxDeviceNum").Text = "7";
            Click(f, "menuItemApply_Click");
        }), Message(DialogResult.OK), On<BELVIRA.Forms.FormSettings>(f => f.Close()));
        Show(form);
        Assert.Equal("007", MyConfig.getDeviceNum());
        Assert.Equal("5301000000001", MyConfig.getCheckPointId());
    }

    [Fact]
    public void Backup_CopiesLessListDatabasesAndRecovers()
    {
        string day = MyConst.BACKUP_DIR + DateTime.Now.ToString("yyyyMMdd");
        Directory.CreateDirectory(MyConst.BACKUP_DIR + "20000101"); // a backup without its folders
        string status = null;
        var form = new FormBackup();
        // Steps in order: back up (two messages); overwrite admin's password with lost and recover
        // today's backup (two messages); recover the incomplete 20000101 backup (two messages);
        // read the status bar, clear it and close the form.
        Answer(On<FormBackup>(f => Click(f, "buttonBackup_Click")), Message(DialogResult.OK), Message(DialogResult.OK),
            On<FormBackup>(f =>
            {
                SQLite.executeNonQuery(MyConst.DB_USER, null, "UPDATE T_User SET F_USER_PWD='lost'");
                Field<ComboBox>(f, "cbBackupList").Text = DateTime.Now.ToString("yyyyMMdd");
                Click(f, "buttonRecover_Click");
            }), Message(DialogResult.OK), Message(DialogResult.OK),
            On<FormBackup>(f => { Field<ComboBox>(f, "cbBackupList").Text = "20000101"; Click(f, "buttonRecover_Click"); }),
            Message(DialogResult.OK), Message(DialogResult.OK),
            On<FormBackup>(f => { status = Field<StatusBar>(f, "statusBar").Text; Field<StatusBar>(f, "statusBar").Text = ""; f.Close(); }));
        Show(form);
        // A non-recursive Directory.Delete removes only an empty folder, which is how the test
        // made it.
        Directory.Delete(MyConst.BACKUP_DIR + "20000101");
        Assert.Equal("", status);
        // The backup is expected to include the user database and config.xml but not the blacklist
        // database.
        Assert.True(File.Exists(day + "/database/jcz/user.db3"));
        Assert.True(File.Exists(day + "/config/config.xml"));
        Assert.False(File.Exists(day + "/database/blacklist/Escapee.db3"));
        // Recovery is expected to bring back the 888888 password saved before it was overwritten
        // with lost.
        Assert.Equal("888888", Pwd("admin"));
    }

    [Fact]
    public void Logs_ElevenAPage_FilterByLevelAndDate_Details()
    {
        // Adds twelve verbose entries and one error through MyLog, plus an error dated 2013
        // inserted directly. The first page is expected to show 11 of them, with a page label of
        // 1/2.
        for (int i = 0; i < 12; i++) App.MyLog.v("run " + i);
        App.MyLog.e("fault");
        SQLite.executeNonQuery(MyConst.DB_LOG, null, "INSERT INTO Log(Level,Content,Time) VALUES('E','old fault','20130101120000')");
        var list = new FormLogList();
        int rows = 0; string title = "", pages = "", details = "";
        var titles = new List<string>();
        Answer(On<FormLogList>(f => { rows = ((DataTable)Field<DataGrid>(f, "dataGridLog").DataSource).Rows.Count; pages = Field<Label>(f, "labelPageNum").Text; }),
            On<FormLogList>(f => { WeldaVexTests.ClickRow(Field<DataGrid>(f, "dataGridLog"), 8); Click(f, "menuItemQuery_Click"); }),
            On<FormLogFind>(f =>
            {
                // While the form opens, Mono gives the start picker the focus, takes it and gives it back.
                var start = Field<DateTimePicker>(f, "dateTimePickerStart");
                start.Focus(); Field<Button>(f, "buttonClear").Focus(); start.Focus();
                Field<RadioButton>(f, "radioButtonError").Checked = true;
                Click(f, "menuItemOK_Click");
            }),
            On<FormLogList>(f =>
            {
                titles.Add(Field<Label>(f, "labelTitle").Text);
                // Filtered to errors, the list is expected to hold two rows, so row 1 is the last
                // one. If clicking it throws, the inner message is added to titles, and the
                // equality at 520 then fails and shows that message.
                try { WeldaVexTests.ClickRow(Field<DataGrid>(f, "dataGridLog"), 1); } catch (Exception e) { titles.Add(e.InnerException.Message); }
                Click(f, "menuItemQuery_Click");
            }),
            On<FormLogFind>(f =>
            {
                // The start date picked with the drop-down, which takes the focus and gives it back.
                var start = Field<DateTimePicker>(f, "dateTimePickerStart");
                // Invokes OnDropDown by reflection to raise the drop-down as a user opening the
                // calendar would.
                typeof(DateTimePicker).GetMethod("OnDropDown", All).Invoke(start, new object[] { EventArgs.Empty });
                Field<Button>(f, "buttonClear").Focus(); start.Focus();
                Field<RadioButton>(f, "radioButtonError").Checked = true;
                Click(f, "menuItemOK_Click");
            }),
            On<FormLogList>(f => { title = Field<Label>(f, "labelTitle").Text; Click(f, "menuItemDetails_Click"); }),
            On<FormLogDetails>(f => { details = Field<TextBox>(f, "textBoxDetails").Text; f.Close(); }),
            On<FormLogList>(f => f.Close()));
        Show(list);
        Assert.Equal(11, rows);
        Assert.Equal("1/2", pages);
        Assert.Equal(new[] { "系统日志,共 2 条" }, titles);
        // The second filter, set through the drop-down, is expected to leave only the new fault
        // and drop the 2013 one.
        Assert.Equal("系统日志,共 1 条", title);
        Assert.Contains("【日志类型】异常日志", details);
        Assert.Contains("fault", details);
    }
}
