// Checks and alarms (BELVIRA's FormCheck and its record lists, WeldaVex's FormAlarm).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BELVIRA.forms;
using WeldaVex.forms;
using Xunit;
using SQLite = DBHelper.SQLite;
using MyConst = App.MyConst;
using W = WeldaVexTests;

public class CheckTests
{
    /// <summary>
    /// Rows runs a query on the check database. Last takes the newest row by the highest F_ID, and
    /// Rows[0] throws if the table is empty.
    /// </summary>
    static DataTable Rows(string sql) { return SQLite.executeQuery(MyConst.DB_CHECK, null, sql); }
    static DataRow Last(string table) { return Rows("SELECT * FROM " + table + " ORDER BY F_ID DESC LIMIT 1").Rows[0]; }
    static int Count(string table) { return W.Count(MyConst.DB_CHECK, "SELECT COUNT(0) FROM " + table); }

    [Fact]
    public void CheckPerson_IdFromNumInputHitOffersComparisonAndIsSaved()
    {
        var shown = new List<string>();
        DataTable found = null;
        // The alarm count is taken first, so the assertion checks for exactly one new alarm
        // whatever earlier tests stored.
        int alarms = Count("T_AlarmPerson");
        using (var form = new FormCheck())
        {
            form.Show();
            W.Field<RadioButton>(form, "radioBtnPerson").Checked = true;
            W.Answer(W.Dialog<NumInput.FormInput>(f =>
            {
                // Enters the eighteen characters one key at a time, then presses the confirm key.
                foreach (char c in "110105197502034564") W.Call(f, "press", c.ToString());
                W.Call(f, "press", "确定");
            }));
            W.Call(form, "textBoxCardId_GotFocus");
            Assert.Equal("110105197502034564", W.Field<TextBox>(form, "textBoxCardId").Text);
            W.Answer(W.Message(shown, DialogResult.Yes), W.Dialog<FormCmpList>(f => { found = W.Grid(f, "dataGridCmp").Copy(); f.Close(); }));
            W.Call(form, "buttonClear_Click");
        }
        Assert.Contains("发现黑名单人员", shown.Single());
        Assert.Equal("Suspect", found.Rows.Cast<DataRow>().Single()["F_SIGN"]);
        Assert.Equal(alarms + 1, Count("T_AlarmPerson"));
        DataRow saved = Last("T_CheckPerson");
        // Skip(1) passes over the first column. The expected birthday matches digits 7 to 14 of
        // the number, 19750203, and the sex field is expected as 2 女.
        Assert.Equal(new object[] { "110105197502034564", "", "2 女", "1975年02月03日" }, saved.ItemArray.Skip(1).Take(4));
        Assert.Equal(new object[] { "1", "0" }, saved.ItemArray.Skip(9));
    }

    [Fact]
    public void CheckPerson_NotListedOrEmpty()
    {
        var shown = new List<string>();
        int alarms = Count("T_AlarmPerson"), checks = Count("T_CheckPerson");
        using (var form = new FormCheck())
        {
            form.Show();
            // Pressing clear with nothing entered is expected to give only the prompt asking for
            // an id number or name.
            W.Answer(W.Message(shown));
            W.Call(form, "buttonClear_Click");
            W.Field<TextBox>(form, "textBoxName").Text = "测试乙";
            W.Answer(W.Message(shown));
            W.Call(form, "buttonClear_Click");
            // Unticked, the check is not recorded.
            W.Field<CheckBox>(form, "checkBoxSave").Checked = false;
            W.Answer(W.Message(shown));
            W.Call(form, "buttonClear_Click");
            // A reader program that cannot be started gives only its message.
            string reader = App.MyConfig.getIsNewDevs() ? MyConst.READER_NEW : MyConst.READER_OLD;
            // The reader program is renamed so it cannot be started. finally renames it back even
            // if the step fails, so later tests still find it.
            System.IO.File.Move(reader, reader + ".off");
            try
            {
                W.Answer(W.Message(shown));
                W.Call(form, "buttonCheck_Click");
            }
            finally { System.IO.File.Move(reader + ".off", reader); }
        }
        // One message per action, in order: the empty prompt, not found twice (saved, then
        // unsaved), then the reader failure.
        Assert.Equal(new[] { "请输入待核查人员的身份证号或姓名", "核查完毕,未发现黑名单人员", "核查完毕,未发现黑名单人员", "启动读卡器失败,请重新再试.若问题依然存在，请联系客服" }, shown);
        Assert.Equal(alarms, Count("T_AlarmPerson"));
        // Only one new row: the check made with the save box unticked is not recorded.
        Assert.Equal(checks + 1, Count("T_CheckPerson"));
        Assert.Equal(new object[] { "测试乙", "", "" }, Last("T_CheckPerson").ItemArray.Skip(2).Take(3));
        Assert.Equal("0", Last("T_CheckPerson")["F_IsAlarm"]);
    }

    [Fact]
    public void CheckVehicle_PlateFromPickersOrOwner()
    {
        var shown = new List<string>();
        DataTable found = null;
        int alarms = Count("T_AlarmCar");
        using (var form = new FormCheck())
        {
            form.Show();
            // The plate is assembled from the two pickers and the typed number: 京, A and 88888
            // give 京A88888, which the first assertion expects.
            W.Answer(W.Pick("京"));
            W.Call(form, "textBoxRegion_GotFocus");
            W.Answer(W.Pick("A"));
            W.Call(form, "textBoxLetter_GotFocus");
            W.Field<TextBox>(form, "textBoxCarNumber").Text = "88888";
            // A hit is expected to ask Yes/No and then open the comparison list, whose rows are
            // copied before it closes.
            W.Answer(W.Message(shown, DialogResult.Yes), W.Dialog<FormCmpCarList>(f => { found = W.Grid(f, "dataGridCmp").Copy(); f.Close(); }));
            W.Call(form, "buttonCheckCar_Click");
            Assert.Equal(new object[] { "", "京A88888", "1" }, new[] { Last("T_CheckCar")["F_HostName"], Last("T_CheckCar")["F_CarCode"], Last("T_CheckCar")["F_IsAlarm"] });

            W.Call(form, "menuItemClear_Click");
            // A check by owner name alone is expected to be not found. The check after the next
            // clear, with nothing entered, is expected to give the prompt.
            W.Field<TextBox>(form, "textBoxOwner").Text = "测试丙";
            W.Answer(W.Message(shown));
            W.Call(form, "buttonCheckCar_Click");
            W.Call(form, "menuItemClear_Click");
            W.Answer(W.Message(shown));
            W.Call(form, "buttonCheckCar_Click");
            Assert.Equal("", W.Field<TextBox>(form, "textBoxRegion").Text + W.Field<TextBox>(form, "textBoxOwner").Text);
        }
        Assert.Equal(new[] { "发现黑名单车辆!\r\n是否马上查看比对详情?", "核查完毕,未发现黑名单车辆", "请输入待核查车辆的车主姓名或车牌号" }, shown);
        Assert.Equal("BDQCar", found.Rows.Cast<DataRow>().Single()["F_SIGN"]);
        Assert.Equal(alarms + 1, Count("T_AlarmCar"));
        Assert.Equal(new object[] { "测试丙", "", "0" }, new[] { Last("T_CheckCar")["F_HostName"], Last("T_CheckCar")["F_CarCode"], Last("T_CheckCar")["F_IsAlarm"] });
    }

    [Fact]
    public void PersonRecords_ElevenAPageDetailsAndClearupByDay()
    {
        var shown = new List<string>();
        // Twelve checks from today plus one dated 2020 make thirteen rows. The first page holds
        // 11, and its first row is expected to carry today's date.
        for (int i = 0; i < 12; i++) WeldaVex.impl.Check.saveCheckPerson("测试" + i, "", false);
        SQLite.executeNonQuery(MyConst.DB_CHECK, null, "INSERT INTO T_CheckPerson(F_Name,F_CheckTime,F_IsReader) VALUES('测试旧','20200101080000','1')");
        using (var list = new FormCheckList())
        {
            list.Show();
            Assert.Equal(11, W.Grid(list, "dataGridCheck").Rows.Count);
            Assert.StartsWith("1/", W.Field<Label>(list, "labelPageNum").Text);
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), W.Grid(list, "dataGridCheck").Rows[0]["F_CheckTime"].ToString().Substring(0, 10));
            // The 2020 row was inserted after the twelve, so it has the highest F_ID and is the
            // one Last returns.
            string old = Last("T_CheckPerson")["F_ID"].ToString();
            using (var details = new FormCheckDetails(old))
            {
                details.Show();
                Assert.Contains("【核查时间】2020-01-01 08:00:00", W.Field<TextBox>(details, "textBoxDetails").Text);
            }
            // Today's records go from page 2, the old one stays and is shown on page 1.
            W.Call(list, "buttonNext_Click", list, EventArgs.Empty);
            // The clear-up dialog's OK is followed by a confirmation answered Yes, and then a
            // result message.
            W.Answer(W.Dialog<FormCheckClearup>(f => W.Call(f, "menuItemOK_Click")), W.Message(shown, DialogResult.Yes), W.Message(shown));
            W.Call(list, "menuItemClearup_Click");
            // After the clear-up only the 2020 row remains, so the count is 1 and the page label
            // is 1/1.
            Assert.Equal("截止目前,您已核查 1 人", W.Field<Label>(list, "labelTitle").Text);
            Assert.Equal("测试旧", W.Grid(list, "dataGridCheck").Rows[0]["F_Name"]);
            Assert.Equal("1/1", W.Field<Label>(list, "labelPageNum").Text);
        }
        // Empties the table so the 2020 row is not left for later tests.
        SQLite.executeNonQuery(MyConst.DB_CHECK, null, "DELETE FROM T_CheckPerson");
    }

    [Fact]
    public void VehicleRecords_DetailsAndClearup()
    {
        var shown = new List<string>();
        WeldaVex.impl.Check.saveCheckCar("测试丁", "京A00001", false);
        using (var list = new FormCheckCarList())
        {
            list.Show();
            Assert.Equal("京A00001", W.Grid(list, "dataGridCheck").Rows[0]["F_CarCode"]);
            using (var details = new FormCheckCarDetails(Last("T_CheckCar")["F_ID"].ToString()))
            {
                details.Show();
                Assert.Contains("【车主姓名】测试丁", W.Field<TextBox>(details, "textBoxDetails").Text);
            }
            // Same clear-up sequence as for people. Afterwards the count at 688 is expected to be
            // zero.
            W.Answer(W.Dialog<FormCheckClearup>(f => W.Call(f, "menuItemOK_Click")), W.Message(shown, DialogResult.Yes), W.Message(shown));
            W.Call(list, "menuItemClearup_Click");
            Assert.Equal("截止目前,您已核查 0 辆车", W.Field<Label>(list, "labelTitle").Text);
        }
        Assert.Equal(0, Count("T_CheckCar"));
    }

    [Fact]
    public void Alarms_TenAPageComparisonDetailsAndDelete()
    {
        var shown = new List<string>();
        // Both alarm tables are emptied, and then eleven matching comparisons each add a person
        // alarm, so the expected counts are exact.
        SQLite.executeNonQuery(MyConst.DB_CHECK, null, "DELETE FROM T_AlarmPerson");
        SQLite.executeNonQuery(MyConst.DB_CHECK, null, "DELETE FROM T_AlarmCar");
        for (int i = 0; i < 11; i++) Assert.True(WeldaVex.impl.Compare.execute("张伟明", "110101198005121236"));
        // Opened with no vehicle alarm, the empty list logs no error and the person alarms show.
        SQLite.executeNonQuery(MyConst.DB_LOG, null, "DELETE FROM Log");
        using (var form = new FormAlarm())
        {
            form.Show();
            W.Field<RadioButton>(form, "radioBtnPerson").Checked = true;
            // Alarms show ten to a page, so eleven alarms fill the first page.
            Assert.Equal(10, W.Grid(form, "dataGridAlarm").Rows.Count);
        }
        Assert.Equal("0", SQLite.executeScalar(MyConst.DB_LOG, null, "SELECT COUNT(0) FROM Log WHERE Level='E'"));
        // A car comparison by owner name with an empty plate is expected to hit. The form's first
        // view then shows that car alarm before the person radio button is selected.
        Assert.True(WeldaVex.impl.Compare.executeCar("吴建平", ""));
        DataTable found = null;
        using (var form = new FormAlarm())
        {
            form.Show();
            Assert.Equal("吴建平", W.Grid(form, "dataGridAlarm").Rows[0]["F_HostName"]);
            W.Field<RadioButton>(form, "radioBtnPerson").Checked = true;
            Assert.Equal(10, W.Grid(form, "dataGridAlarm").Rows.Count);
            // Eleven person alarms at ten a page give 1/2.
            Assert.Equal("1/2", W.Field<Label>(form, "labelPageNum").Text);
            W.Answer(W.Dialog<FormCmpList>(f => { found = W.Grid(f, "dataGridCmp").Copy(); f.Close(); }));
            W.Call(form, "menuItemDetails_Click");
            // Delete is expected to ask for confirmation and then report success, which removes
            // one alarm and leaves 10.
            W.Answer(W.Message(shown), W.Message(shown));
            W.Call(form, "menuItemDelete_Click");
        }
        Assert.Equal("Escapee", found.Rows.Cast<DataRow>().Single()["F_SIGN"]);
        Assert.Equal(new[] { "确定要删除吗？", "删除成功" }, shown);
        Assert.Equal(10, Count("T_AlarmPerson"));
    }
}
