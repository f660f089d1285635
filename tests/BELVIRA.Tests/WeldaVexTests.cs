// WeldaVex, blacklist management and comparison (FormHome and what it opens, Compare, DicPicker).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeldaVex.forms;
using WeldaVex.impl;
using Xunit;
using SQLite = DBHelper.SQLite;
using MyConst = App.MyConst;

public class WeldaVexTests
{
    /// <summary>
    /// The flags cover public and non-public, static and instance members, so the helpers below
    /// reach the forms' private designer fields and event handlers.
    /// </summary>
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
    internal static object Call(object target, string method, params object[] args)
    {
        // Only the runtime type is searched, and only by name; if no method has that name, m is
        // null and the next line throws.
        MethodInfo m = target.GetType().GetMethod(method, All);
        // With no arguments given and a two-parameter method, the call passes (target,
        // EventArgs.Empty) as an event handler's sender and args. Any other call passes args as
        // given, so Call(grid, "OnClick", EventArgs.Empty) reaches the one-parameter OnClick
        // unchanged.
        return m.Invoke(target, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { target, EventArgs.Empty } : args);
    }
    /// <summary>
    /// Reads a field declared on the runtime type by name and casts it to T; a wrong T throws
    /// InvalidCastException.
    /// </summary>
    internal static T Field<T>(object target, string name) { return (T)target.GetType().GetField(name, All).GetValue(target); }
    /// <summary>
    /// The cast requires the grid to be bound to a DataTable. The table returned is the grid's own,
    /// so a later bind replaces it, which is why the tests call Grid again after each bindList.
    /// </summary>
    internal static DataTable Grid(Form form, string name) { return (DataTable)Field<DataGrid>(form, name).DataSource; }
    // Clicks a grid's row as the stylus does: a mouse-down and -up on its second cell.
    internal static void ClickRow(DataGrid grid, int row)
    {
        // Column 1 is the second cell. The point is 2 pixels inside its top-left corner, so the
        // grid's hit test lands inside that cell rather than on its border.
        System.Drawing.Rectangle cell = grid.GetCellBounds(row, 1);
        var at = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
        // OnMouseDown and OnMouseUp are protected on DataGrid, so they are reached through
        // reflection and sent in the order a press gives them.
        typeof(DataGrid).GetMethod("OnMouseDown", All).Invoke(grid, new object[] { at });
        typeof(DataGrid).GetMethod("OnMouseUp", All).Invoke(grid, new object[] { at });
    }
    /// <summary>
    /// executeScalar yields text here, so the query must return one integer; anything else makes
    /// int.Parse throw.
    /// </summary>
    internal static int Count(string db, string sql) { return int.Parse(SQLite.executeScalar(db, null, sql)); }

    // Acts on the modal dialogs a job opens, in order: each step waits for the topmost modal form
    // of its kind and acts on it outside the timer (the act may open the next dialog).
    internal static void Answer(params Func<Form, Action>[] steps)
    {
        // Steps are taken strictly in order, and a later step is never tried before the one in
        // front of it matches.
        var queue = new Queue<Func<Form, Action>>(steps);
        // A Windows Forms timer ticks on the UI thread every 100 ms, and a modal dialog's message
        // loop keeps dispatching those ticks, so the steps run while the job that opened the
        // dialog is blocked inside it.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Once every step has matched, the timer stops itself, so any dialog opened after the
            // last step is left unanswered.
            if (queue.Count == 0) { timer.Stop(); return; }
            // The last visible modal form in OpenForms is taken as the dialog on top; with none
            // open, the tick does nothing.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            // A step returns null when the top form isn't its kind, and the same step is tried
            // again on the next tick.
            Action act = top == null ? null : queue.Peek()(top);
            // The step is dequeued before its act is posted, so a dialog the act opens is served
            // by the next step. BeginInvoke defers the act until this tick handler has returned.
            if (act != null) { queue.Dequeue(); top.BeginInvoke(act); }
        };
        timer.Start();
    }
    internal static Func<Form, Action> Message(List<string> shown, DialogResult answer = DialogResult.OK)
    {
        // Message boxes are recognised by their type name alone; any other form makes this step
        // return null and wait.
        return f => f.GetType().Name != "MessageBoxForm" ? null : (Action)(() =>
        {
            // The text is read from the box's msgbox_text field before it closes and is appended,
            // so a test can check several boxes in the order they appeared.
            shown.Add(Field<string>(f, "msgbox_text"));
            // Setting DialogResult on a modally shown form ends its ShowDialog and returns answer
            // to the code that opened it.
            f.DialogResult = answer;
        });
    }
    internal static Func<Form, Action> Dialog<T>(Action<T> act) where T : Form
    {
        // The step matches any form assignable to T and hands it to act already cast.
        return f => !(f is T) ? null : (Action)(() => act((T)f));
    }
    // Picks the row that reads `item` in a DicPicker and confirms it.
    internal static Func<Form, Action> Pick(string item)
    {
        return Dialog<DicPicker.FormDicPicker>(p =>
        {
            ListBox list = Field<ListBox>(p, "listBoxDic");
            // IndexOf gives -1 when item isn't listed, and -1 clears the selection instead of
            // throwing, so OK is then clicked with nothing chosen.
            list.SelectedIndex = list.Items.IndexOf(item);
            // The confirm handler is called directly, with the sender and EventArgs.Empty that
            // Call supplies.
            Call(p, "menuItemOK_Click");
        });
    }

    [Fact]
    public void Home_ListsInstalledBlacklistsWithCountAndTime()
    {
        using (var form = new FormHome())
        {
            // Show runs the form's Load, and bindList is then called explicitly so the checks
            // below read the table from this bind.
            form.Show();
            Call(form, "bindList");
            DataTable table = Grid(form, "dataGridBlacklist");
            // Nine lists are installed in the test data, one row each, keyed by F_ID.
            Assert.Equal(9, table.Rows.Count);
            DataRow escapee = table.Select("F_ID='Escapee'")[0];
            // Skip(1) drops the F_ID column. The rest are the database file, the list's title, its
            // row count and its update time, all held as strings.
            Assert.Equal(new object[] { "Escapee.db3", "全国在逃人员", "2", "2026-12-01 08:00:00" }, escapee.ItemArray.Skip(1));
            // A list whose database is not installed is left out.
            File.Move(MyConst.DB_DRUG, MyConst.DB_DRUG + ".off");
            // Renaming the database file makes that list look uninstalled. The finally below
            // renames it back so later steps and tests still find it.
            try
            {
                Call(form, "bindList");
                Assert.Equal(8, Grid(form, "dataGridBlacklist").Rows.Count);
                Assert.Empty(Grid(form, "dataGridBlacklist").Select("F_ID='Drug'"));
            }
            finally { File.Move(MyConst.DB_DRUG + ".off", MyConst.DB_DRUG); }
            // A list opened from the home grid and changed there gives a new count once it closes.
            Call(form, "bindList");
            DataGrid grid = Field<DataGrid>(form, "dataGridBlacklist");
            DataRow focus = Grid(form, "dataGridBlacklist").Select("F_ID='Focus'")[0];
            // The current row is set by the row's index in the bound table, which points at the
            // Focus row only while the grid shows the table in its own order.
            grid.CurrentRowIndex = focus.Table.Rows.IndexOf(focus);
            // F_ROWNUM holds text, so it is parsed here and the expected value below is built as a
            // string; with 3 rows before, the grid must read "4".
            int count = int.Parse(focus["F_ROWNUM"].ToString());
            // The added person is removed by name in the finally even when an assertion fails, so
            // the Focus table goes back to its seeded rows.
            try
            {
                // The step must be queued before the click, because the click opens FormCmpList
                // modally and returns only once it closes. The person is added while the list is
                // open, so the home grid learns of it only by rebinding after the close.
                Answer(Dialog<FormCmpList>(f =>
                {
                    Assert.True(FocusPerson.addFocus(new Models.FocusInfo { name = "测试首页", cardId = "110101199507171350", addTime = "20261218100000" }));
                    f.Close();
                }));
                // OnClick gets EventArgs.Empty as its single argument. It opens the list for the
                // current row and rebinds the grid after the list closes.
                Call(grid, "OnClick", EventArgs.Empty);
                Assert.Equal((count + 1).ToString(), Grid(form, "dataGridBlacklist").Select("F_ID='Focus'")[0]["F_ROWNUM"]);
            }
            finally { SQLite.executeNonQuery(MyConst.DB_FOCUS, null, "DELETE FROM Focus WHERE F_NAME='测试首页'"); }
        }
    }

    [Fact]
    public void OpenList_PersonListsElevenAPageVehicleListsOpen()
    {
        try
        {
            // All eleven rows share one card number, and addFocus accepts each one, so duplicate
            // card numbers are not refused.
            for (int i = 0; i < 11; i++)
                Assert.True(FocusPerson.addFocus(new Models.FocusInfo { name = "测试" + i, cardId = "110101199507171350", addTime = "20261218100000" }));
            using (var list = new FormCmpList(FormCmpList.CMPType.CMP_FOCUS))
            {
                list.Show();
                // DataTable.Select takes * as the LIKE wildcard. All eleven added rows appear on
                // the first page.
                Assert.Equal(11, Grid(list, "dataGridCmp").Select("F_NAME LIKE '测试*'").Length);
                // There are two pages: the eleven added rows take page 1, and the list's seeded
                // row falls onto page 2.
                Assert.Equal("1/2", Field<Label>(list, "labelPageNum").Text);
                Call(list, "buttonNext_Click");
                // After Next, the seeded row is the last row shown and the label reads 2/2.
                Assert.Equal("王志强", Grid(list, "dataGridCmp").Rows.Cast<DataRow>().Last()["F_NAME"]);
                Assert.Equal("2/2", Field<Label>(list, "labelPageNum").Text);
                // A search from page 2 starts on the first page.
                Answer(Dialog<FormCompare>(f => { Field<TextBox>(f, "textBoxName").Text = "测试3"; Call(f, "menuItemOK_Click"); }));
                // The queued step fills in the name and presses OK in the dialog that
                // menuItemCmp_Click opens. The results restart on page 1, so the label reads 1/1
                // with the single match.
                Call(list, "menuItemCmp_Click");
                Assert.Equal("1/1", Field<Label>(list, "labelPageNum").Text);
                Assert.Equal("测试3", Grid(list, "dataGridCmp").Rows.Cast<DataRow>().Single()["F_NAME"]);
                // A search with no hit, then one with a hit, shows that row.
                foreach (string name in new[] { "测试无此人", "测试3" })
                {
                    // Each pass queues its own dialog step. Each foreach iteration has its own
                    // name variable, so each lambda fills in the name of its own pass: first a
                    // miss, then a hit.
                    Answer(Dialog<FormCompare>(f => { Field<TextBox>(f, "textBoxName").Text = name; Call(f, "menuItemOK_Click"); }));
                    Call(list, "menuItemCmp_Click");
                }
                Assert.Equal("测试3", Grid(list, "dataGridCmp").Rows.Cast<DataRow>().Single()["F_NAME"]);
            }
            using (var cars = new FormCmpCarList(FormCmpCarList.CMPType.CMP_SUSPECTCAR))
            {
                cars.Show();
                // The vehicle list has rows loaded as soon as it is shown, and the first row's
                // plate is checked.
                Assert.Equal("沪B12345", Grid(cars, "dataGridCmp").Rows[0]["F_CARCODE"]);
            }
        }
        finally
        {
            // SQL LIKE takes % where DataTable.Select took *. Rows are removed through delFocus so
            // that the stored record count follows each delete, as the add/delete count test
            // shows.
            foreach (DataRow r in SQLite.executeQuery(MyConst.DB_FOCUS, null, "SELECT F_ID FROM Focus WHERE F_NAME LIKE '测试%'").Rows)
                FocusPerson.delFocus(r[0].ToString());
        }
    }

    [Fact]
    public void SearchPersons_AllListsOrOneListByNameOrId()
    {
        var shown = new List<string>();
        DataTable found = null;
        using (var form = new FormCompare(FormCompare.CMPType.CMP_ALL))
        {
            form.Show();
            // An empty search is refused.
            Answer(Message(shown));
            // The refusal box is modal, so its answer is queued before the click, and shown[0]
            // then holds its text.
            Call(form, "menuItemOK_Click");
            Assert.Contains("请至少设置一个查询条件", shown[0]);
            // A card number alone is enough to search.
            Field<TextBox>(form, "textBoxCardId").Text = "31011519780909246X";
            // The grid's table is copied before the results form closes, so its rows stay readable
            // after the form is closed and disposed.
            Answer(Dialog<FormCmpList>(f => { found = Grid(f, "dataGridCmp").Copy(); f.Close(); }));
            Call(form, "menuItemOK_Click");
        }
        // Skip(1) drops the row id. The hit reports the name, the card number, the list's title
        // and the list key, here Investigate.
        Assert.Equal(new object[] { "孙丽华", "31011519780909246X", "查缉堵截", "Investigate" }, found.Rows[0].ItemArray.Skip(1));

        using (var list = new FormCmpList(FormCmpList.CMPType.CMP_ESCAPEE))
        {
            list.Show();
            // The two rows match the count of 2 that the home grid shows for Escapee.
            Assert.Equal(2, Grid(list, "dataGridCmp").Rows.Count);
            Answer(Dialog<FormCompare>(f => { Field<TextBox>(f, "textBoxName").Text = "韩小勇"; Call(f, "menuItemOK_Click"); }));
            // menuItemOther_Click opens the search dialog from inside the Escapee list, and the
            // name search there leaves a single row.
            Call(list, "menuItemOther_Click");
            Assert.Equal("韩小勇", Grid(list, "dataGridCmp").Rows.Cast<DataRow>().Single()["F_NAME"]);
        }
    }

    [Fact]
    public void SearchVehicles_ByPlateFromPickersOrByOwner()
    {
        DataTable found = null;
        using (var form = new FormCompareCar(FormCompareCar.CMPType.CMP_ALL))
        {
            form.Show();
            // Each GotFocus handler opens a DicPicker modally. Its step is queued first and picks
            // the entry, which the picker writes into that text box.
            Answer(Pick("京"));
            Call(form, "textBoxRegion_GotFocus");
            Answer(Pick("A"));
            Call(form, "textBoxLetter_GotFocus");
            // The plate is built from region, letter and number: 京 + A + 88888 gives the 京A88888
            // checked below.
            Field<TextBox>(form, "textBoxCarNumber").Text = "88888";
            Answer(Dialog<FormCmpCarList>(f => { found = Grid(f, "dataGridCmp").Copy(); f.Close(); }));
            Call(form, "menuItemOK_Click");
        }
        // Take(3) keeps the record id, the plate and the owner of the single hit.
        Assert.Equal(new object[] { "B0001", "京A88888", "钱立新" }, found.Rows.Cast<DataRow>().Single().ItemArray.Take(3));

        // An empty plate with an owner name searches vehicles by owner. The single hit's F_SIGN
        // names the list it came from.
        using (var cars = new FormCmpCarList("", "吴建平", false, "车辆全库查询"))
        {
            cars.Show();
            Assert.Equal("SuspectCar", Grid(cars, "dataGridCmp").Rows.Cast<DataRow>().Single()["F_SIGN"]);
        }
    }

    [Fact]
    public void Details_AllNineKindsWithDictionaryNames()
    {
        // Each entry's first element is the record id to show. The rest are fragments the details
        // text must contain, with coded fields shown by their dictionary names.
        var cases = new Dictionary<FormDetails.CMPType, string[]>
        {
            { FormDetails.CMPType.CMP_ESCAPEE, new[] { "E0001", "【人员民族】汉族", "【职业类别】无业", "【出生日期】1980-05-12" } },
            { FormDetails.CMPType.CMP_SUSPECT, new[] { "S0001", "【案件类别】盗窃", "【出生日期】1975-02-03" } },
            { FormDetails.CMPType.CMP_DRUG, new[] { "1", "【人员民族】汉族", "【婚姻状况】未婚" } },
            { FormDetails.CMPType.CMP_PETITION, new[] { "P0001", "【人员姓名】刘桂芳", "【人员性别】女" } },
            { FormDetails.CMPType.CMP_IMPORTANT, new[] { "I0001", "【文化程度】初中", "【人员血型】O型", "【政治面貌】群众" } },
            { FormDetails.CMPType.CMP_FOCUS, new[] { "1", "【人员姓名】王志强", "【添加时间】2026-12-01 08:00:00" } },
            { FormDetails.CMPType.CMP_BDQCAR, new[] { "B0001", "【车辆类型】小型轿车", "【车辆主色】蓝" } },
            { FormDetails.CMPType.CMP_SUSPECTCAR, new[] { "C0001", "【车辆主色】黑" } },
            { FormDetails.CMPType.CMP_INVESTIGATE, new[] { "V0001", "粤C54321", "【车辆主色】白" } },
        };
        foreach (var c in cases)
            using (var form = new FormDetails(c.Key) { id = c.Value[0] })
            {
                // id is set right after construction, before Show, and the text is read as soon as
                // Show returns, so the details are filled during Show from that id.
                form.Show();
                string text = Field<TextBox>(form, "textBoxDetails").Text;
                foreach (string part in c.Value.Skip(1)) Assert.Contains(part, text);
            }
    }

    [Fact]
    public void Focus_AddAndDeleteKeepTheRecordCount()
    {
        var shown = new List<string>();
        // RecordCount in BlacklistInfo is a stored count for the Focus list, and this test checks
        // that adding and deleting each move it by one.
        string count = "SELECT RecordCount FROM BlacklistInfo";
        int before = Count(MyConst.DB_FOCUS, count);
        try
        {
            using (var form = new FormAddFocus())
            {
                form.Show();
                Field<TextBox>(form, "textBoxName").Text = "测试周";
                // A 16-digit card number is refused with a message, and Single asserts that
                // exactly one box appeared.
                Field<TextBox>(form, "textBoxCardId").Text = "1101011995071713";
                Answer(Message(shown));
                Call(form, "menuItemOK_Click");
                Assert.Contains("身份证号格式不正确", shown.Single());
                Field<TextBox>(form, "textBoxCardId").Text = "110101199507171350";
                Field<TextBox>(form, "textBoxReason").Text = "测试";
                // The save path may show its own box, so a second step is queued; its text isn't
                // checked.
                Answer(Message(shown));
                Call(form, "menuItemOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            var row = SQLite.getRecord(MyConst.DB_FOCUS, null, "SELECT * FROM Focus WHERE F_NAME='测试周'");
            // F_ADDTIME has 14 characters, as a yyyyMMddHHmmss stamp like 20261218100000 does.
            Assert.Equal(new[] { "110101199507171350", "测试", "14" }, new[] { row["F_CARDID18"], row["F_REASON"], row["F_ADDTIME"].Length.ToString() });
            Assert.Equal(before + 1, Count(MyConst.DB_FOCUS, count));
            // With an empty name, the comparison finds the newly added card number.
            Assert.True(Compare.execute("", "110101199507171350"));
    
            Assert.True(FocusPerson.delFocus(row["F_ID"]));
            Assert.Equal(before, Count(MyConst.DB_FOCUS, count));
            // Deleting it again removes no row, so the count stays.
            FocusPerson.delFocus(row["F_ID"]);
            // The second delete's result isn't checked. Only the count matters, and it must still
            // equal before.
            Assert.Equal(before, Count(MyConst.DB_FOCUS, count));
        }
        finally { SQLite.executeNonQuery(MyConst.DB_FOCUS, null, "DELETE FROM Focus WHERE F_NAME='测试周'"); }
    }

    [Fact]
    public void Compare_HitWritesAlarmMissDoesNot()
    {
        string persons = "SELECT COUNT(0) FROM T_AlarmPerson", cars = "SELECT COUNT(0) FROM T_AlarmCar";
        // Counts of person and car alarms are taken first, so the checks below hold whatever
        // earlier tests wrote.
        int p = Count(MyConst.DB_CHECK, persons), c = Count(MyConst.DB_CHECK, cars);
        Assert.True(Compare.execute("张伟明", "110101198005121236"));
        var alarm = SQLite.getRecord(MyConst.DB_CHECK, null, "SELECT * FROM T_AlarmPerson ORDER BY F_ID DESC LIMIT 1");
        // The alarm records the compared name, the card number and the configured user name.
        Assert.Equal(new[] { "张伟明", "110101198005121236", App.MyConfig.getUserName() }, new[] { alarm["F_Name"], alarm["F_CardId"], alarm["F_UserName"] });
        // The first 8 characters of F_AlarmTime must be today's date as yyyyMMdd.
        Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), alarm["F_AlarmTime"].Substring(0, 8));
        // An ID number decides alone: a listed name with another ID is no hit; without an ID the name is compared.
        Assert.False(Compare.execute("陈晓东", "130102198702145620"));
        // With an empty card number, the name alone decides and is a hit.
        Assert.True(Compare.execute("陈晓东", ""));
        // Two hits and one miss raise the count by exactly 2, so the miss wrote no alarm.
        Assert.Equal(p + 2, Count(MyConst.DB_CHECK, persons));

        Assert.True(Compare.executeCar("", "京A88888"));
        Assert.True(Compare.executeCar("孙丽华", ""));
        Assert.False(Compare.executeCar("", "京B00000"));
        // The same holds for vehicles: the plate hit and the owner hit add 2, and the unknown
        // plate adds none.
        Assert.Equal(c + 2, Count(MyConst.DB_CHECK, cars));
        // The newest car alarm comes from the owner hit, and F_HostName carries the owner's name.
        Assert.Equal("孙丽华", SQLite.executeScalar(MyConst.DB_CHECK, null, "SELECT F_HostName FROM T_AlarmCar ORDER BY F_ID DESC LIMIT 1"));
    }

    [Fact]
    public void DicPicker_WritesCodeAndNameOrThePlateCharacter()
    {
        // The picker writes its choice into this text box, which sits on no form.
        var target = new TextBox();
        using (var picker = new DicPicker.FormDicPicker(target, "民族", MyConst.DB_DIC_BLACKLIST, "T_Nation"))
        {
            picker.Show();
            // On opening, textBoxSelected already shows an entry as its code, a space and its
            // name.
            Assert.Equal("01 汉族", Field<TextBox>(picker, "textBoxSelected").Text);
            // Setting the find text filters the list at once to the entries that match, here a
            // single one.
            Field<TextBox>(picker, "textBoxFind").Text = "回";
            Assert.Equal(1, Field<ListBox>(picker, "listBoxDic").Items.Count);
            Call(picker, "menuItemOK_Click");
            // OK writes the code and name of the chosen entry into the target.
            Assert.Equal("03 回族", target.Text);
        }
        // For the plate-region table, the same picker writes only the character, with no code.
        using (var picker = new DicPicker.FormDicPicker(target, "车牌号区域", MyConst.DB_DIC_BLACKLIST, "T_RegionArea"))
        {
            picker.Show();
            // OK without a new choice writes the entry selected on opening.
            Call(picker, "menuItemOK_Click");
            Assert.Equal("京", target.Text);
        }
    }
}
