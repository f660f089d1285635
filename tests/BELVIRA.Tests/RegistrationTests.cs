// Vehicle, person and article registration (FormCarList and what it opens).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVIRA.forms;
using Models;
using Xunit;
using SQLite = DBHelper.SQLite;
using MyConst = App.MyConst;

/// <summary>
/// Exercises vehicle, person and article registration against the shared JCZ database. It calls the
/// impl classes by reflection and drives forms through their handlers and modal dialogs.
/// </summary>
public class RegistrationTests
{
    /// <summary>
    /// Car and Article are looked up by name in BELVIRA's assembly and called only through
    /// reflection.
    /// </summary>
    static readonly Assembly Belvira = typeof(FormCar).Assembly;
    static readonly Type Car = Belvira.GetType("BELVIRA.impl.Car");
    static readonly Type Article = Belvira.GetType("BELVIRA.impl.Article");

    /// <summary>
    /// xUnit builds a new instance for each test, so the three registration tables are emptied
    /// before every test.
    /// </summary>
    public RegistrationTests()
    {
        foreach (string table in new[] { "T_JCZ_CJCAR", "T_JCZ_CJPERSON", "T_JCZ_CJARTICLE" })
            SQLite.executeNonQuery(MyConst.DB_JCZ, null, "DELETE FROM " + table);
    }

    /// <summary>
    /// These flags let Static and Call reach private handlers such as buttonNext_Click and static
    /// impl methods alike.
    /// </summary>
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
    static object Static(Type type, string method, params object[] args) { return type.GetMethod(method, All).Invoke(null, args); }
    static object Call(object target, string method, params object[] args) { return target.GetType().GetMethod(method, All).Invoke(target, args); }
    static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
    }
    static int Count(string sql) { return int.Parse(SQLite.executeScalar(MyConst.DB_JCZ, null, sql)); }

    // A vehicle as FormCar saves it; ids are built like Car.createId (W + 11 IMEI digits + yyMMdd + 4).
    static CarInfo NewCar(string id, string number, string addTime)
    {
        return new CarInfo { carId = id, carNumber = number, brand = "大众", carType = "K33 轿车", color = "A 白", plateType = "02 小型汽车",
            policeName = App.MyConfig.getUserName(), policeId = App.MyConfig.getPoliceId(), addTime = addTime, operateTime = addTime };
    }
    /// <summary>
    /// Builds ids like the app's: prefix, 11 digits, date 150102 and a 4-digit counter. For
    /// example, Id("W", 7) gives W000000000011501020007.
    /// </summary>
    static string Id(string prefix, int n) { return prefix + "00000000001" + "150102" + n.ToString("0000"); }

    static void AddPerson(string id, string carId, string addTime)
    {
        Assert.True(BELVIRA.impl.Person.addNew(new PersonInfo { personId = id, carId = carId, name = "张三", cardId = "150102199003071234", addTime = addTime }));
    }
    static void AddArticle(string id, string carId, string addTime)
    {
        var article = new ArticleInfo { articleId = id, carId = carId, articleType = "090000 毒品", number = "1", addTime = addTime };
        Assert.True((bool)Static(Article, "addNew", article));
    }

    // A batch delete whose transaction fails (here the table refuses deletes) keeps the photo.
    static void FailedDeleteKeepsPhoto(string table, string id, string photo, Func<int> deleteBatch)
    {
        // Characters 12 to 17 of such an id are the date 150102, so the folder is PHOTO_DIR plus
        // 20150102.
        string folder = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6);
        Directory.CreateDirectory(folder);
        File.WriteAllText(folder + "\\" + id + photo, "photo");
        // The trigger aborts every DELETE on the table, making the batch's transaction fail.
        SQLite.executeNonQuery(MyConst.DB_JCZ, null, "CREATE TRIGGER refuse BEFORE DELETE ON " + table + " BEGIN SELECT RAISE(ABORT, 'disk full'); END");
        // A failed batch returns -1. The trigger is dropped in finally so later deletes work.
        try { Assert.Equal(-1, deleteBatch()); }
        finally { SQLite.executeNonQuery(MyConst.DB_JCZ, null, "DROP TRIGGER refuse"); }
        // The photo must survive the failed delete. It is then removed by hand.
        Assert.True(File.Exists(folder + "\\" + id + photo));
        File.Delete(folder + "\\" + id + photo);
    }

    // Acts on the modal dialogs a job opens, in order: each step waits for the topmost modal form
    // to be of its kind, then acts on it outside the timer (the act may open the next dialog).
    static void Answer(params Func<Form, Action>[] steps)
    {
        // Steps run strictly in order. A step returns null while the top form is not its kind, and
        // the timer tries again on the next tick.
        var queue = new Queue<Func<Form, Action>>(steps);
        // The timer runs on the UI thread and keeps ticking inside a modal dialog's message loop.
        // Answer must therefore be called before the call that opens the first dialog.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            if (queue.Count == 0) { timer.Stop(); return; }
            // The topmost dialog is taken as the last open form that is both modal and visible.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            Action act = top == null ? null : queue.Peek()(top);
            // The act is posted with BeginInvoke so it runs after this tick returns. An act that
            // opens another modal dialog then does not block the timer.
            if (act != null) { queue.Dequeue(); top.BeginInvoke(act); }
        };
        timer.Start();
    }
    static Func<Form, Action> Message(DialogResult answer)
    {
        // Matches only forms whose type is named MessageBoxForm and closes them with the given
        // result.
        return f => f.GetType().Name != "MessageBoxForm" ? null : (Action)(() => f.DialogResult = answer);
    }
    static Func<Form, Action> Dialog<T>(Action<T> act) where T : Form
    {
        return f => !(f is T) ? null : (Action)(() => act((T)f));
    }

    [Fact]
    public void ListVehicles_TenAPageAndUploadedApart()
    {
        // Eleven cars are added, and one is then marked uploaded, leaving ten not uploaded:
        // exactly one page.
        for (int i = 0; i < 11; i++)
            Assert.True((bool)Static(Car, "addNew", NewCar(Id("W", i), "蒙A1000" + i, "20150102080000")));
        SQLite.executeNonQuery(MyConst.DB_JCZ, null, "UPDATE T_JCZ_CJCAR SET F_ISUPLOAD='1' WHERE F_CARID='" + Id("W", 0) + "'");
        using (var form = new FormCarList())
        {
            form.Show();
            DataGrid grid = Field<DataGrid>(form, "dataGridCar");
            Assert.Equal("未上传车辆信息,共 10 条", Field<Label>(form, "labelTitle").Text);
            Assert.Equal(10, ((DataTable)grid.DataSource).Rows.Count);
            // A row clicked low on the page, then a shorter list: its rows still take a click.
            WeldaVexTests.ClickRow(grid, 8);
            Field<RadioButton>(form, "radioBtnUpload").Checked = true;
            WeldaVexTests.ClickRow(grid, 0);
            Assert.Equal(Id("W", 0), grid[grid.CurrentRowIndex, 0]);
            SQLite.executeNonQuery(MyConst.DB_JCZ, null, "UPDATE T_JCZ_CJCAR SET F_ISUPLOAD='0' WHERE F_CARID='" + Id("W", 0) + "'");
            Field<RadioButton>(form, "radioBtnNoUpload").Checked = true;
            // With the car back among the unuploaded, there are 11 rows at ten a page: 2 pages,
            // the second holding one row.
            Assert.Equal("1/2", Field<Label>(form, "labelPageNum").Text);
            WeldaVexTests.ClickRow(grid, 8);
            Call(form, "buttonNext_Click", form, EventArgs.Empty);
            Assert.Equal(1, ((DataTable)grid.DataSource).Rows.Count);
            WeldaVexTests.ClickRow(grid, 0);
            Assert.Equal(Id("W", 0), grid[grid.CurrentRowIndex, 0]);
        }
    }

    [Fact]
    public void AddVehicle_IdFromImeiAndDayCounterPhotosMoved()
    {
        Directory.CreateDirectory(MyConst.GUID_FILE_PATH);
        // A fresh copy of the GUID file resets the day counter, so the first id ends in 0001 and
        // the next in 0002.
        File.Copy(MyConst.CONFIG_DIR + "hd-jcz-guid.xml", MyConst.GUID_FILE, true);
        string id = (string)Static(Car, "createId");
        // The id is W, the last 11 IMEI digits, today's yyMMdd and the counter.
        Assert.Equal("W" + Utils.Device.getImeiLast() + DateTime.Now.ToString("yyMMdd") + "0001", id);
        Assert.EndsWith("0002", (string)Static(Car, "createId"));
        string photo = Path.GetTempFileName();
        CarInfo car = NewCar(id, "蒙A12345", DateTime.Now.ToString("yyyyMMddHHmmss"));
        car.photo1 = photo;
        Assert.True((bool)Static(Car, "addNew", car));
        Assert.Equal("蒙A12345", ((CarInfo)Static(Car, "getDetails", id)).carNumber);
        // addNew moves photo1, leaving nothing at the temp path. The file lands in today's photo
        // folder as the id plus z1.jpg.
        Assert.False(File.Exists(photo));
        Assert.True(File.Exists(MyConst.PHOTO_DIR + DateTime.Now.ToString("yyyyMMdd") + "\\" + id + "z1.jpg"));
        // A photo taken again and that shot cancelled stays the car's photo.
        string scene = Path.GetTempFileName();
        using (var picture = new System.Drawing.Bitmap(80, 60)) picture.Save(scene);
        using (var form = new FormCar(FormCar.FormType.FORM_ADD))
        {
            form.Show();
            Environment.SetEnvironmentVariable("CAMERA_PICTURE", scene);
            // The first capture succeeds. The second, run without CAMERA_PICTURE, yields nothing,
            // and carPhoto2 must still name the first picture.
            Call(form, "buttonCamera2_Click", form, EventArgs.Empty);
            Environment.SetEnvironmentVariable("CAMERA_PICTURE", null);
            Call(form, "buttonCamera2_Click", form, EventArgs.Empty);
            Assert.True(File.Exists(Field<string>(form, "carPhoto2")));
        }
    }

    [Fact]
    public void AddVehicle_TypePickerStepsFromParentToChild()
    {
        var box = new TextBox();
        using (var picker = new FormDicTwoGrade(box, "车辆类型", MyConst.DB_DIC, "T_CarType"))
        {
            picker.Show();
            DataGrid grid = Field<DataGrid>(picker, "dataGrid");
            // The type picker opens on six parent types. Row 5 is Z00, whose next step shows its
            // two child types.
            Assert.Equal(6, ((DataTable)grid.DataSource).Rows.Count);
            WeldaVexTests.ClickRow(grid, 5); // Z00 专项作业车
            Call(picker, "but_next_Click", picker, EventArgs.Empty);
            Assert.Equal(2, ((DataTable)grid.DataSource).Rows.Count);
            // Back selects Z00 again; its two rows still take a click after the next step down.
            Call(picker, "but_back_Click", picker, EventArgs.Empty);
            Call(picker, "but_next_Click", picker, EventArgs.Empty);
            WeldaVexTests.ClickRow(grid, 1);
            Call(picker, "menuItemOK_Click", picker, EventArgs.Empty);
        }
        Assert.Equal("Z31 小型专项作业车", box.Text);
    }

    [Fact]
    public void DeleteVehicle_RemovesItsPersonsAndArticles()
    {
        string id = Id("W", 1);
        Assert.True((bool)Static(Car, "addNew", NewCar(id, "蒙A00001", "20150102080000")));
        AddPerson(Id("P", 1), id, "20150102080000");
        AddArticle(Id("G", 1), id, "20150102080000");
        // This person belongs to another car and must survive deleting car W1.
        AddPerson(Id("P", 2), Id("W", 2), "20150102080000");
        // Deleting a car also deletes its persons and articles.
        Assert.True((bool)Static(Car, "delete", id));
        Assert.Equal(0, Count("SELECT COUNT(0) FROM T_JCZ_CJCAR"));
        Assert.Equal(1, Count("SELECT COUNT(0) FROM T_JCZ_CJPERSON"));
        Assert.Equal(0, Count("SELECT COUNT(0) FROM T_JCZ_CJARTICLE"));
    }

    [Fact]
    public void QueryVehicles_ByPlateAndBrand()
    {
        Assert.True((bool)Static(Car, "addNew", NewCar(Id("W", 1), "蒙A11111", "20150102080000")));
        Assert.True((bool)Static(Car, "addNew", NewCar(Id("W", 2), "蒙B22222", "20150102080000")));
        using (var form = new FormCarList())
        {
            form.Show();
            // The query dialog opens modally from menuItemQuery_Click, so its answer is queued
            // first. 2222 matches part of 蒙B22222, and both cars share the brand 大众.
            Answer(Dialog<FormCarQuery>(q =>
            {
                Field<TextBox>(q, "textBoxNumber").Text = "2222";
                Field<TextBox>(q, "textBoxBrand").Text = "大众";
                Call(q, "menuItemOK_Click", q, EventArgs.Empty);
            }));
            Call(form, "menuItemQuery_Click", form, EventArgs.Empty);
            Assert.Equal("未上传车辆信息,共 1 条", Field<Label>(form, "labelTitle").Text);
        }
    }

    [Fact]
    public void BatchDeleteVehicles_RemovesVehiclesPersonsAndArticlesInRange()
    {
        Assert.True((bool)Static(Car, "addNew", NewCar(Id("W", 1), "蒙A00001", "20150102080000")));
        Assert.True((bool)Static(Car, "addNew", NewCar(Id("W", 2), "蒙A00002", "20150301080000")));
        AddPerson(Id("P", 1), Id("W", 1), "20150102080000");
        AddArticle(Id("G", 1), Id("W", 1), "20150102080000");
        // The January 2015 range covers only W1, added on 2 January, so the batch deletes one car
        // along with its person and article.
        Assert.Equal(1, (int)Static(Car, "deleteBatch", "20150101000000", "20150131235959"));
        Assert.Equal(Id("W", 2), SQLite.executeScalar(MyConst.DB_JCZ, null, "SELECT F_CARID FROM T_JCZ_CJCAR"));
        Assert.Equal(0, Count("SELECT COUNT(0) FROM T_JCZ_CJPERSON"));
        Assert.Equal(0, Count("SELECT COUNT(0) FROM T_JCZ_CJARTICLE"));
        AddPerson(Id("P", 2), Id("W", 2), "20150301080000");
        // In the failed batch, the person row of W2 stays too: the count below is still 1.
        FailedDeleteKeepsPhoto("T_JCZ_CJCAR", Id("W", 2), "z1.jpg", () => (int)Static(Car, "deleteBatch", "20150301000000", "20150331235959"));
        Assert.Equal(1, Count("SELECT COUNT(0) FROM T_JCZ_CJPERSON"));
    }

    [Fact]
    public void BatchDeleteArticles_DeletesThisVehiclesArticlesInRange()
    {
        AddArticle(Id("G", 1), Id("W", 1), "20150102080000");
        AddArticle(Id("G", 2), Id("W", 1), "20150301080000");
        AddArticle(Id("G", 3), Id("W", 2), "20150102080000");
        using (var form = new FormDeleteBatch(Id("W", 1), FormDeleteBatch.FormType.FORM_ARTICLE))
        {
            // ShowDialog makes FormDeleteBatch itself the first modal form. Its dates are set and
            // confirmed, then the confirm message gets Yes and the result message OK.
            Answer(Dialog<FormDeleteBatch>(d =>
            {
                Field<DateTimePicker>(d, "dateTimePickerStart").Value = new DateTime(2015, 1, 1);
                Field<DateTimePicker>(d, "dateTimePickerEnd").Value = new DateTime(2015, 1, 31);
                Call(d, "menuItemOK_Click", d, EventArgs.Empty);
            }), Message(DialogResult.Yes), Message(DialogResult.OK));
            Assert.Equal(DialogResult.OK, form.ShowDialog());
        }
        // Only G1 is both W1's and in January. G2 (March) and G3 (car W2) remain, leaving 2.
        Assert.Equal(2, Count("SELECT COUNT(0) FROM T_JCZ_CJARTICLE"));
        Assert.Equal(0, Count("SELECT COUNT(0) FROM T_JCZ_CJARTICLE WHERE F_ARTICLEID='" + Id("G", 1) + "'"));
        FailedDeleteKeepsPhoto("T_JCZ_CJARTICLE", Id("G", 3), "z1.jpg", () => (int)Static(Article, "deleteBatch", Id("W", 2), "20150101000000", "20150131235959"));
    }

    [Fact]
    public void AddPerson_IdNumberOnKeypadFillsHomeAddress()
    {
        using (var form = new FormPerson("", FormPerson.FormType.FORM_ADD))
        {
            form.Show();
            TextBox idCard = Field<TextBox>(form, "textBoxIdCard");
            // The keypad opens when the id box gets focus. The keys type 17 digits and X; ←
            // removes the X, 3 replaces it, and 确定 confirms.
            Answer(Dialog<NumInput.FormInput>(k =>
            {
                foreach (string key in "1 1 0 1 0 1 1 9 9 0 0 3 0 7 1 2 3 X ← 3 确定".Split(' '))
                    ((Button)k.Controls["key" + key]).PerformClick();
            }));
            Call(form, "textBoxIdCard_GotFocus", form, EventArgs.Empty);
            Assert.Equal("110101199003071233", idCard.Text);
            // The home address is filled with the region name of the first six digits, 110101.
            Assert.Equal(App.MyConfig.getRegionName("110101"), Field<TextBox>(form, "textBoxHomeAddress").Text);
            Assert.NotEqual("", Field<TextBox>(form, "textBoxHomeAddress").Text);
        }
    }

    [Fact]
    public void AddPerson_InvalidIdNumberIsRefused()
    {
        using (var form = new FormPerson("", FormPerson.FormType.FORM_ADD))
        {
            form.Show();
            // An invalid number brings up a message, answered OK, and the box is cleared.
            Answer(Message(DialogResult.OK));
            Field<TextBox>(form, "textBoxIdCard").Text = "110101199013071233"; // month 13
            Assert.Equal("", Field<TextBox>(form, "textBoxIdCard").Text);
        }
    }

    [Fact]
    public void Persons_SavedQueriedAndBatchDeleted()
    {
        string carId = Id("W", 1);
        AddPerson(Id("P", 1), carId, "20150102080000");
        Assert.True(BELVIRA.impl.Person.addNew(new PersonInfo { personId = Id("P", 2), carId = carId, name = "李四", cardId = "110101199003071233", addTime = "20150301080000" }));
        Assert.Equal("李四", BELVIRA.impl.Person.getDetails(Id("P", 2)).name);
        using (var form = new FormPersonList(FormPersonList.FormType.FORM_SELF, "蒙A00001", carId))
        {
            form.Show();
            Answer(Dialog<FormPersonQuery>(q =>
            {
                // The name filter 李 matches 李四 but not 张三, leaving one row.
                Field<TextBox>(q, "textBoxName").Text = "李";
                Call(q, "menuItemOK_Click", q, EventArgs.Empty);
            }));
            Call(form, "menuItemQuery_Click", form, EventArgs.Empty);
            Assert.Equal(1, ((DataTable)Field<DataGrid>(form, "dataGridPerson").DataSource).Rows.Count);
        }
        // January covers only P1. A person's photo is the id plus .jpg, whereas cars and articles
        // use z1.jpg.
        Assert.Equal(1, BELVIRA.impl.Person.deleteBatch(carId, "20150101000000", "20150131235959"));
        Assert.Equal(1, Count("SELECT COUNT(0) FROM T_JCZ_CJPERSON"));
        FailedDeleteKeepsPhoto("T_JCZ_CJPERSON", Id("P", 2), ".jpg", () => BELVIRA.impl.Person.deleteBatch(carId, "20150301000000", "20150331235959"));
    }

    [Fact]
    public void Articles_DrugTypeOnlyForDrugsAndQueryByType()
    {
        using (var form = new FormArticle("", FormArticle.FormType.FORM_ADD))
        {
            form.Show();
            TextBox type = Field<TextBox>(form, "textBoxArticleType");
            // The picker is answered by writing the type straight into the box. A 030000 type
            // leaves the drug type field disabled.
            Answer(Dialog<DicPicker.FormDicPicker>(p => { type.Text = "030000 管制刀具"; p.DialogResult = DialogResult.OK; }));
            Call(form, "textBoxArticleType_GotFocus", form, EventArgs.Empty);
            Assert.False(Field<TextBox>(form, "textBoxDrugType").Enabled);
            Application.DoEvents();
            Answer(Dialog<DicPicker.FormDicPicker>(p => { type.Text = "090000 毒品"; p.DialogResult = DialogResult.OK; }));
            Call(form, "textBoxArticleType_GotFocus", form, EventArgs.Empty);
            // Only 090000 毒品 enables the drug type field.
            Assert.True(Field<TextBox>(form, "textBoxDrugType").Enabled);
        }
        string carId = Id("W", 1);
        AddArticle(Id("G", 1), carId, "20150102080000");
        var knife = new ArticleInfo { articleId = Id("G", 2), carId = carId, articleType = "030000 管制刀具", number = "2", addTime = "20150102080000" };
        Assert.True((bool)Static(Article, "addNew", knife));
        using (var list = new FormArticleList(FormArticleList.FormType.FORM_SELF, "蒙A00001", carId))
        {
            list.Show();
            // Querying by type 030000 finds the knife but not the drug article.
            Answer(Dialog<FormArticleQuery>(q =>
            {
                Field<TextBox>(q, "textBoxArticleType").Text = "030000 管制刀具";
                Call(q, "menuItemOK_Click", q, EventArgs.Empty);
            }));
            Call(list, "menuItemQuery_Click", list, EventArgs.Empty);
            Assert.Equal(1, ((DataTable)Field<DataGrid>(list, "dataGridArticle").DataSource).Rows.Count);
        }
    }
}
