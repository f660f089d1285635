// Jobs of VALTATRA's Utils (008).
using System;
using System.Drawing;
using System.IO;
using Xunit;

/// <summary>
/// Each test sets any environment variables it reads and clears them afterwards.
/// </summary>
public class UtilsTests
{
    /// <summary>
    /// Creates a new uniquely named temp folder per call; it is not deleted afterwards.
    /// </summary>
    static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "utilstests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void IDCard_check_levels_parse_and_upgrade()
    {
        // The same number, 110105194912310021, passes MID but not HIG while the x-ending one
        // passes HIG; 19490230 passes LOW but not MID; a 16-digit number fails even LOW.
        Assert.True(Utils.IDCard.check("11010519491231002x", Utils.IDCard.CheckLevel.HIG));
        Assert.True(Utils.IDCard.check("110105194912310021", Utils.IDCard.CheckLevel.MID));
        Assert.False(Utils.IDCard.check("110105194912310021", Utils.IDCard.CheckLevel.HIG));
        Assert.True(Utils.IDCard.check("110105194902300021", Utils.IDCard.CheckLevel.LOW));
        Assert.False(Utils.IDCard.check("110105194902300021", Utils.IDCard.CheckLevel.MID));
        Assert.False(Utils.IDCard.check("1101051949123100", Utils.IDCard.CheckLevel.LOW));

        string region = "", birthday = "", sex = "";
        // parser fills region, birthday and sex through ref arguments and accepts both 18- and
        // 15-digit numbers.
        Assert.True(Utils.IDCard.parser("440103199003071232", ref region, ref birthday, ref sex));
        Assert.Equal(new[] { "440103", "19900307", "1" }, new[] { region, birthday, sex });
        // The 15-digit form's two-digit year 49 comes back as 1949.
        Assert.True(Utils.IDCard.parser("110105491231002", ref region, ref birthday, ref sex));
        Assert.Equal(new[] { "110105", "19491231", "2" }, new[] { region, birthday, sex });
        // toCardId18 inserts "19" into the 15-digit number and appends an upper-case check
        // character.
        Assert.Equal("11010519491231002X", Utils.IDCard.toCardId18("110105491231002"));
    }

    [Fact]
    public void DES_Base64_in_GB2312_and_Text()
    {
        string cipher = Utils.DES.encrypt("乘客 110", "12345678");
        Assert.Equal("乘客 110", Utils.DES.decrypt(cipher, "12345678"));
        // Decrypting with a different key gives an empty string instead of throwing.
        Assert.Equal("", Utils.DES.decrypt(cipher, "1234"));

        // Base64.encode works on GB2312 bytes, so Chinese text matches Convert over that encoding.
        Assert.Equal(Convert.ToBase64String(System.Text.Encoding.GetEncoding("GB2312").GetBytes("乘客<A>")), Utils.Base64.encode("乘客<A>"));
        Assert.Equal("乘客<A>", Utils.Base64.decode(Utils.Base64.encode("乘客<A>")));

        Assert.Equal("北京", Utils.Text.getBeforeStr("北京|0101", "|"));
        // getBeforeStr returns an empty string when the separator is absent.
        Assert.Equal("", Utils.Text.getBeforeStr("北京", "|"));
        // getBehindStr cuts at the first separator only, keeping "0101|x".
        Assert.Equal("0101|x", Utils.Text.getBehindStr("北京|0101|x", "|"));
        // getNextOrderId adds one and pads to the given width: "0099" becomes "0100".
        Assert.Equal("0100", Utils.Text.getNextOrderId("0099", 4));
        Assert.True(Utils.Text.Validator_Number_Letter("A12"));
        Assert.False(Utils.Text.isNumber("12a", false));
    }

    [Fact]
    public void DateTime_helpers()
    {
        Assert.Equal("2024-01-02 15:30:45", Utils.DateTime.toLong("20240102153045"));
        Assert.Equal("20240102153045", Utils.DateTime.toShort("2024-01-02 15:30:45"));
        Assert.Equal(">", Utils.DateTime.compare("20240103", "20240102"));
        // The one-argument form of compare returns "<" for 20000101.
        Assert.Equal("<", Utils.DateTime.compare("20000101"));
        // Adding one day to the leap day 20240229 rolls over to 20240301; 20230229 is rejected as
        // invalid.
        Assert.Equal("20240301", Utils.DateTime.addDays("20240229", 1));
        Assert.True(Utils.DateTime.isDateStr("20240229"));
        Assert.False(Utils.DateTime.isDateStr("20230229"));
    }

    [Fact]
    public void Xml_attributes_and_Files()
    {
        string dir = NewDir();
        string xml = Path.Combine(dir, "a.xml");
        File.WriteAllText(xml, "<config><server ip=\"\" port=\"\" /></config>");
        Utils.Xml.setAttribute(xml, "config", "server", "ip", "127.0.0.1");
        Assert.Equal("127.0.0.1", Utils.Xml.getAttribute(xml, "config", "server", "ip"));
        // A missing element gives an empty string, while a missing attribute on an existing
        // element throws.
        Assert.Equal("", Utils.Xml.getAttribute(xml, "config", "order", "id"));
        Assert.ThrowsAny<Exception>(() => Utils.Xml.getAttribute(xml, "config", "server", "timeout"));

        Assert.Equal(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/'), Utils.Files.getAppDir());
        string file = Path.Combine(dir, "photo", "p.jpg");
        // bytes2File succeeds although the photo subfolder does not exist yet, and "AQID"
        // round-trips through the file.
        Assert.True(Utils.Files.bytes2File(Utils.Files.base64Decode("AQID"), file));
        Assert.Equal("AQID", Utils.Files.base64Encode(file));
        // A missing file encodes to null and null bytes are not written.
        Assert.Null(Utils.Files.base64Encode(Path.Combine(dir, "none.jpg")));
        Assert.False(Utils.Files.bytes2File(null, file));
    }

    [Fact]
    public void Device_imei_and_Gprs_through_the_cellcore_stand_in()
    {
        Environment.SetEnvironmentVariable("DEVICE_IMEI", "356938035643809");
        Assert.Equal("356938035643809", Utils.Device.getImei());
        Environment.SetEnvironmentVariable("DEVICE_IMEI", null);
        // With DEVICE_IMEI cleared, getImei returns an empty string.
        Assert.Equal("", Utils.Device.getImei());

        Assert.True(Utils.Gprs.connect(2));
        Utils.Gprs.disconnect();
        try
        {
            // DEVICE_GPRS "off" makes connect fail; the finally clears it so later tests connect
            // normally.
            Environment.SetEnvironmentVariable("DEVICE_GPRS", "off");
            Assert.False(Utils.Gprs.connect(1));
        }
        finally
        {
            Environment.SetEnvironmentVariable("DEVICE_GPRS", null);
        }
    }

    [Fact]
    public void Camera_capture_and_InputMethod()
    {
        string dir = NewDir();
        string picture = Path.Combine(dir, "scene.png");
        // An 80x60 picture is handed to the camera through CAMERA_PICTURE, and the saved shot must
        // be resized to 64x48.
        using (Bitmap scene = new Bitmap(80, 60)) scene.Save(picture);
        Environment.SetEnvironmentVariable("CAMERA_PICTURE", picture);
        string shot = Utils.Camera.capture(null, Path.Combine(dir, "shot.jpg"), new Size(64, 48));
        Environment.SetEnvironmentVariable("CAMERA_PICTURE", null);
        using (Bitmap photo = new Bitmap(shot)) Assert.Equal(new Size(64, 48), photo.Size);

        const string py = "f50603d1-cf2f-41d8-a74b-651226633ff0", qp = "5aafaf99-8d99-4466-a66d-95c44b608a84";
        // INPUT_METHODS is read when the InputPanel is constructed, so it can be cleared right
        // after.
        Environment.SetEnvironmentVariable("INPUT_METHODS", py + "," + qp);
        Microsoft.WindowsCE.Forms.InputPanel panel = new Microsoft.WindowsCE.Forms.InputPanel();
        Environment.SetEnvironmentVariable("INPUT_METHODS", null);
        // getInputIdQP must select the second listed method, qp, and leave the panel enabled.
        Utils.InputMethod.getInputIdQP(panel, true);
        Assert.Equal(qp, panel.CurrentInputMethod.Clsid.ToString());
        Assert.True(panel.Enabled);
    }
}
