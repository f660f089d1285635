// Jobs of BELVIRA's libraries: 014 Utils, DBHelper (011 and 013), App and AddrPicker.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class LibraryTests
{
    /// <summary>
    /// Each call returns a new, empty folder under the system temp path. The GUID suffix keeps
    /// tests from sharing files, and the folders are not removed afterwards.
    /// </summary>
    static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "libtests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void IDCard_check_levels_parse_and_upgrade()
    {
        // A lowercase x as the check character passes the highest level, so the check accepts
        // either case of X.
        Assert.True(Utils.IDCard.check("11010519491231002x", Utils.IDCard.CheckLevel.HIG));
        // A wrong check digit passes the lower levels only; a bad date fails from MID up.
        Assert.True(Utils.IDCard.check("110105194912310021", Utils.IDCard.CheckLevel.MID));
        Assert.False(Utils.IDCard.check("110105194912310021", Utils.IDCard.CheckLevel.HIG));
        // The date part 19490230 (30 February) still passes LOW, so LOW does not look at the date.
        Assert.True(Utils.IDCard.check("110105194902300021", Utils.IDCard.CheckLevel.LOW));
        Assert.False(Utils.IDCard.check("110105194902300021", Utils.IDCard.CheckLevel.MID));
        // A final A fails even at LOW, so the lowest level already rejects any last character
        // other than a digit or X.
        Assert.False(Utils.IDCard.check("11010519491231002A", Utils.IDCard.CheckLevel.LOW));

        // parser fills all three values through ref. They start empty and are reused for both
        // calls, so the second assertion sees only what the second parse wrote.
        string region = "", birthday = "", sex = "";
        // The expected parts of 440103199003071232 are region 440103 and birthday 19900307. The
        // sex "1" matches its 17th character, 3.
        Assert.True(Utils.IDCard.parser("440103199003071232", ref region, ref birthday, ref sex));
        Assert.Equal(new[] { "440103", "19900307", "1" }, new[] { region, birthday, sex });
        // A 15-digit number is accepted too. Its birthday 491231 comes back as 19491231, and the
        // sex "2" matches its last character, 2.
        Assert.True(Utils.IDCard.parser("110105491231002", ref region, ref birthday, ref sex));
        Assert.Equal(new[] { "110105", "19491231", "2" }, new[] { region, birthday, sex });
        // The upgrade inserts 19 after the six region digits and appends the check character, here
        // X.
        Assert.Equal("11010519491231002X", Utils.IDCard.toCardId18("110105491231002"));
        // The 15-digit number with date 490231 cannot be upgraded and gives an empty string rather
        // than an exception.
        Assert.Equal("", Utils.IDCard.toCardId18("110105490231002"));
    }

    [Fact]
    public void DES_Base64_and_Text()
    {
        // The cipher text must differ from the plain text. The exact bytes are not checked, only
        // that decrypting with the same key restores the input.
        string cipher = Utils.DES.encrypt("police 110", "12345678");
        Assert.NotEqual("police 110", cipher);
        // 014 pads with zeros (ECB), and decrypting drops the padding.
        Assert.Equal("police 110", Utils.DES.decrypt(cipher, "12345678"));
        // DES needs an 8-byte key. A 5-character key gives an empty result instead of throwing.
        Assert.Equal("", Utils.DES.encrypt("police 110", "short"));

        // Base64.encode must match the framework's Base64 of the UTF-8 bytes, so Chinese
        // characters survive the round trip.
        Assert.Equal(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("北京 A1")), Utils.Base64.encode("北京 A1"));
        Assert.Equal("北京 A1", Utils.Base64.decode(Utils.Base64.encode("北京 A1")));

        // getAfterStr returns what follows the separator. When the separator is missing, as in the
        // next line, it returns the whole input.
        Assert.Equal("110101", Utils.Text.getAfterStr("北京市公安局 110101", " "));
        Assert.Equal("abc", Utils.Text.getAfterStr("abc", " "));
        // getNextOrderId adds one and left-pads to the given width: 0099 becomes 100, padded to
        // 0100.
        Assert.Equal("0100", Utils.Text.getNextOrderId("0099", 4));
        // The second argument decides whether a decimal point is allowed: 12.5 passes with true
        // and fails with false.
        Assert.True(Utils.Text.isNumber("12.5", true));
        Assert.False(Utils.Text.isNumber("12.5", false));
    }

    [Fact]
    public void DateTime_helpers()
    {
        // toLong inserts separators into 14-digit and 8-digit stamps. toShort strips them again.
        Assert.Equal("2024-01-02 15:30:45", Utils.DateTime.toLong("20240102153045"));
        Assert.Equal("2024-01-02", Utils.DateTime.toLong("20240102"));
        Assert.Equal("20240102153045", Utils.DateTime.toShort("2024-01-02 15:30:45"));
        // compare answers with a sign string. The first stamp is the left side, so 20240101
        // against 20240102 gives <.
        Assert.Equal("<", Utils.DateTime.compare("20240101", "20240102"));
        // With one argument the comparison is against today. This line depends on the clock not
        // passing midnight between the two Now reads.
        Assert.Equal("=", Utils.DateTime.compare(System.DateTime.Now.ToString("yyyyMMdd")));
        // Adding a day crosses 28 February into the 29th only in the leap year 2024; 2023 goes
        // straight to 1 March.
        Assert.Equal("20240229", Utils.DateTime.addDays("20240228", 1));
        Assert.Equal("20230301", Utils.DateTime.addDays("20230228", 1));
        // isDateStr checks real calendar days: 29 February 2023 and 31 April 2024 both fail.
        Assert.False(Utils.DateTime.isDateStr("20230229"));
        Assert.False(Utils.DateTime.isDateStr("20240431"));
    }

    [Fact]
    public void Xml_attributes_and_Files()
    {
        string dir = NewDir();
        string xml = Path.Combine(dir, "a.xml");
        File.WriteAllText(xml, "<config><user name=\"a\" /></config>");
        // setAttribute replaces the value of an attribute that already exists on config/user.
        Utils.Xml.setAttribute(xml, "config", "user", "name", "张三");
        Assert.Equal("张三", Utils.Xml.getAttribute(xml, "config", "user", "name"));
        // Setting an attribute the element lacks (pwd) throws rather than adding it.
        Assert.ThrowsAny<Exception>(() => Utils.Xml.setAttribute(xml, "config", "user", "pwd", "x"));

        // getAppDir is the full base directory without a trailing slash.
        Assert.Equal(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/'), Utils.Files.getAppDir());
        string file = Path.Combine(dir, "sub", "b.bin");
        // writeFile succeeds although the sub folder does not exist yet, so it creates missing
        // folders.
        Assert.True(Utils.Files.writeFile(new byte[] { 1, 2, 3 }, file));
        // AQID is the Base64 form of the bytes 1, 2, 3. The two calls encode a file and decode a
        // string.
        Assert.Equal("AQID", Utils.Files.base64Encode(file));
        Assert.Equal(new byte[] { 1, 2, 3 }, Utils.Files.base64Decode("AQID"));
        // Encoding a file that does not exist gives an empty string.
        Assert.Equal("", Utils.Files.base64Encode(Path.Combine(dir, "none.bin")));
    }

    [Fact]
    public void Device_ids_and_Gprs_through_the_cellcore_stand_in()
    {
        // The device id is taken from DEVICE_IMEI, which is set process-wide. The variable is
        // cleared at the end of this block.
        Environment.SetEnvironmentVariable("DEVICE_IMEI", "356938035643809");
        Assert.Equal("356938035643809", Utils.Device.getDeviceId());
        // getImeiLast keeps the last 11 digits: 356938035643809 becomes 38035643809.
        Assert.Equal("38035643809", Utils.Device.getImeiLast());
        Environment.SetEnvironmentVariable("DEVICE_IMEI", "86001");
        // A shorter IMEI is left-padded with zeros to 11 digits: 86001 becomes 00000086001.
        Assert.Equal("00000086001", Utils.Device.getImeiLast());
        Environment.SetEnvironmentVariable("DEVICE_IMEI", null);
        Assert.Equal("", Utils.Device.getDeviceId());

        Assert.True(Utils.Gprs.connect(2));
        Utils.Gprs.disconnect();
        try
        {
            // DEVICE_GPRS=off makes connect fail. The finally block clears it so later tests can
            // connect again.
            Environment.SetEnvironmentVariable("DEVICE_GPRS", "off");
            Assert.False(Utils.Gprs.connect(1));
        }
        finally
        {
            Environment.SetEnvironmentVariable("DEVICE_GPRS", null);
        }
    }

    [Fact]
    public void Camera_capture_resize_and_InputMethod()
    {
        string dir = NewDir();
        string picture = Path.Combine(dir, "scene.png");
        using (Bitmap scene = new Bitmap(80, 60)) scene.Save(picture);
        // CAMERA_PICTURE names the picture a capture yields. The capture writes it to the
        // requested path and returns that path.
        Environment.SetEnvironmentVariable("CAMERA_PICTURE", picture);
        string shot = Utils.Camera.capture(null, Path.Combine(dir, "shot.jpg"), new Size(64, 48));
        Assert.Equal(Path.Combine(dir, "shot.jpg"), shot);
        // resizePhoto rewrites the file in place. Reopening it shows the new 32×24 size.
        Utils.Camera.resizePhoto(shot, 32, 24);
        using (Bitmap photo = new Bitmap(shot)) Assert.Equal(new Size(32, 24), photo.Size);
        Environment.SetEnvironmentVariable("CAMERA_PICTURE", null);
        // Without CAMERA_PICTURE the capture yields nothing and returns an empty string.
        Assert.Equal("", Utils.Camera.capture(null, Path.Combine(dir, "none.jpg"), new Size(64, 48)));

        const string keyboard = "42429667-ae04-11d0-a4f8-00aa00a749b9", py = "f50603d1-cf2f-41d8-a74b-651226633ff0";
        // INPUT_METHODS is set only around the constructor. The panel keeps the list it was built
        // with: keyboard first, then py.
        Environment.SetEnvironmentVariable("INPUT_METHODS", keyboard + "," + py);
        Microsoft.WindowsCE.Forms.InputPanel panel = new Microsoft.WindowsCE.Forms.InputPanel();
        Environment.SetEnvironmentVariable("INPUT_METHODS", null);
        // inputPY selects the py method. Its second argument sets whether the panel is enabled.
        Utils.InputMethod.inputPY(panel, true);
        Assert.Equal(py, panel.CurrentInputMethod.Clsid.ToString());
        Assert.True(panel.Enabled);
        // A method the device lacks falls back to the first one.
        Utils.InputMethod.inputSG(panel, false);
        Assert.Equal(keyboard, panel.CurrentInputMethod.Clsid.ToString());
        Assert.False(panel.Enabled);
    }

    [Fact]
    public void DBHelper_jobs_of_both_versions()
    {
        string db = Path.Combine(NewDir(), "t.db3");
        // The null is the password argument of 014's forms; 013's forms further down leave it out.
        DBHelper.SQLite.executeNonQuery(db, null, "CREATE TABLE T(F_ID TEXT, F_NAME TEXT)");
        DBHelper.ParamSQL ps = new DBHelper.ParamSQL();
        // Values bind to the question marks in insertion order. The apostrophe in O'Brien needs no
        // escaping because it travels as a parameter.
        ps.sql = "INSERT INTO T(F_ID, F_NAME) VALUES(?, ?)";
        ps.values.Add("F_ID", "1");
        ps.values.Add("F_NAME", "O'Brien");
        Assert.Equal(1, DBHelper.SQLite.executeNonQuery(db, null, ps));
        // The failing second statement makes the whole transaction throw a SQLiteException.
        Assert.Throws<System.Data.SQLite.SQLiteException>(() => DBHelper.SQLite.executeTransaction(db, null,
            new List<string> { "INSERT INTO T VALUES('2', 'b')", "INSERT INTO Missing VALUES(1)" }));
        // A blank statement in the list is skipped. The count of 2 proves the first transaction's
        // insert of '2' was rolled back; otherwise it would be 3.
        DBHelper.SQLite.executeTransaction(db, null, new List<string> { "INSERT INTO T VALUES('2', 'b')", " " });
        Assert.Equal("2", DBHelper.SQLite.executeScalar(db, null, "SELECT COUNT(*) FROM T"));
        Assert.Equal("O'Brien", DBHelper.SQLite.executeQuery(db, null, "SELECT * FROM T ORDER BY F_ID").Rows[0]["F_NAME"]);
        Assert.Equal("b", DBHelper.SQLite.getRecord(db, null, "SELECT * FROM T WHERE F_ID='2'")["F_NAME"]);
        // getRecord gives null, not an empty dictionary, when no row matches.
        Assert.Null(DBHelper.SQLite.getRecord(db, null, "SELECT * FROM T WHERE F_ID='9'"));

        // 013's forms, without the password.
        Assert.Equal(1, DBHelper.SQLite.executeNonQuery(db, "UPDATE T SET F_NAME='c' WHERE F_ID='2'"));
        // 013's transaction rolls back as well: after the failed DELETE FROM T, both rows are
        // still there.
        Assert.ThrowsAny<Exception>(() => DBHelper.SQLite.executeTransaction(db,
            new List<string> { "DELETE FROM T", "INSERT INTO Missing VALUES(1)" }));
        Assert.Equal("2", DBHelper.SQLite.executeScalar(db, "SELECT COUNT(*) FROM T"));
        Assert.Equal(2, DBHelper.SQLite.executeQuery(db, "SELECT * FROM T").Rows.Count);
        Assert.Equal("c", DBHelper.SQLite.getSingleRecord(db, "SELECT F_NAME FROM T WHERE F_ID='2'")["F_NAME"]);
    }

    [Fact]
    public void App_config_log_and_region_names()
    {
        // The config file is shared with the application. Its text is saved here and written back
        // in finally, so the settings below do not leak into other tests.
        string config = File.ReadAllText(App.MyConst.CONFIG_FILE);
        try
        {
            Assert.True(App.MyConfig.setCompanyName("测试公司"));
            Assert.Equal("测试公司", App.MyConfig.getCompanyName());
            App.MyConfig.setOrgId("110101000000");
            App.MyConfig.setShiftOrgId("1101");
            App.MyConfig.setIsShift(false);
            // With shift off, getOrgIdAll gives the org id. With shift on and shift org 1101 it
            // gives an empty string.
            Assert.Equal("110101000000", App.MyConfig.getOrgIdAll());
            App.MyConfig.setIsShift(true);
            Assert.Equal("", App.MyConfig.getOrgIdAll());
        }
        finally
        {
            File.WriteAllText(App.MyConst.CONFIG_FILE, config);
        }

        // A GUID as log content lets the query below find exactly this entry in the shared log
        // database.
        string mark = Guid.NewGuid().ToString();
        App.MyLog.userName = "tester";
        App.MyLog.e(mark);
        // userName is static, so it is reset to keep later log entries from carrying tester.
        App.MyLog.userName = "";
        Dictionary<string, string> row = DBHelper.SQLite.getRecord(App.MyConst.DB_LOG, null,
            "SELECT * FROM Log WHERE Content='" + mark + "'");
        Assert.Equal(new[] { "E", "tester" }, new[] { row["Level"], row["UserName"] });

        // 440103 resolves to province, city and district. 440104 stops at the city, 310115 gives
        // only 上海市, and a 4-digit code gives an empty string.
        Assert.Equal("广东省广州市荔湾区", App.MyConfig.getRegionName("440103"));
        Assert.Equal("广东省广州市", App.MyConfig.getRegionName("440104"));
        Assert.Equal("上海市", App.MyConfig.getRegionName("310115"));
        Assert.Equal("", App.MyConfig.getRegionName("4401"));
    }

    [Fact]
    public void AddrPicker_picks_an_organisation()
    {
        TextBox box = new TextBox();
        using (AddrPicker.forms.FormOrgPicker picker = new AddrPicker.forms.FormOrgPicker(box))
        {
            picker.Show();
            // The controls are found by name, searching nested containers. The list starts with
            // four organisations.
            ListBox list = (ListBox)picker.Controls.Find("listBoxOrg", true)[0];
            Assert.Equal(4, list.Items.Count);
            // Typing in the search box filters the list at once, with no button press, leaving one
            // entry.
            picker.Controls.Find("textBoxFind", true)[0].Text = "西城";
            Assert.Single(list.Items);
            // The second menu item writes the organisation's name and code, separated by a space,
            // into the text box and closes the picker with OK.
            picker.Menu.MenuItems[1].PerformClick();
            Assert.Equal("北京市公安局西城分局 110102000000", box.Text);
            Assert.Equal(DialogResult.OK, picker.DialogResult);
        }
    }
}
