/*
 * Drives the two reader forms through the same scenarios, with only their status texts differing.
 * PutCard writes or removes a card file, points the reader's environment variables at it and
 * clears earlier output. Start shows the form and waits until power is on and the ready prompt is
 * shown. Read clicks the read menu, and Until polls the result while pumping messages so work
 * queued to the form's thread can finish. The card file, the power file and the environment
 * variables are process-wide, so every scenario begins with PutCard to reset them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The reader programs ZENNETO_OLD (ZENNETO.FrmA300) and ZENNETO_NEW (ALLARIO.FrmA300) as BELVIRA
// starts them, read through the reader stand-in: the card is a file named by READER_CARD, the
// power switch's state goes to DEVICE_POWER_FILE.
public class ReaderTests
{
    /// <summary>
    /// The reader writes wz.xml and zp.jpg into this folder.
    /// </summary>
    private static readonly string TEMP = Path.Combine(App.MyConst.APP_DIR, "temp");
    /// <summary>
    /// The power file holds 1 while the reader is on and 0 after the form is closed.
    /// </summary>
    private static readonly string POWER = Path.Combine(Path.GetTempPath(), "reader-tests-power");

    private static string PutCard(bool present)
    {
        // A random 8-digit tail gives each run a fresh card id, so CheckRows and the Focus entry
        // match only this run.
        string id = "5201021992" + new Random().Next(10000000, 99999999);
        string path = Path.Combine(Path.GetTempPath(), "reader-tests-card.txt");
        // The card's lines are name, sex code, nation code, birthday, address, id, department and
        // two dates, the fields the XML assertions check.
        if (present)
            File.WriteAllText(path, "李梅\n2\n09\n19920715\n贵州省贵阳市南明区中华南路8号\n" + id
                + "\n贵阳市公安局南明分局\n20150601\n20350601\n", Encoding.UTF8);
        else
            File.Delete(path);
        Environment.SetEnvironmentVariable("READER_CARD", path);
        Environment.SetEnvironmentVariable("DEVICE_POWER_FILE", POWER);
        Directory.CreateDirectory(TEMP);
        // Deleting WltCE.exe makes photo decoding fail, so the file must exist at the root before
        // any read.
        if (!File.Exists("/WltCE.exe")) // as BELVIRA's login installs it
            File.Copy(Path.Combine(App.MyConst.APP_DIR, "WltCE.exe"), "/WltCE.exe");
        // Old outputs are removed so the File.Exists checks see only what the current read wrote.
        // File.Delete does not throw for a missing file.
        File.Delete(Path.Combine(TEMP, "wz.xml"));
        File.Delete(Path.Combine(TEMP, "zp.jpg"));
        File.Delete(POWER);
        return id;
    }

    private static object Get(object o, string name)
    {
        // The forms' controls are private fields, so they are read by reflection with public and
        // non-public instance flags.
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    private static void Until(Func<bool> done)
    {
        // Waits at most 20 seconds. Application.DoEvents lets invoked label and status updates run
        // while polling.
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }

    private static string Status(Form form)
    {
        return ((StatusBar)Get(form, "statusBar")).Text;
    }

    // started, powered on and waiting for a card
    private static Form Start(Form form)
    {
        form.Show();
        // Reaching this prompt means the form has finished starting.
        Until(() => Status(form) == "请放卡，按【F1】键读卡...");
        // The power file must already read 1 at the prompt.
        Assert.Equal("1", File.ReadAllText(POWER));
        return form;
    }

    private static void Read(Form form)
    {
        ((MenuItem)Get(form, "menuRead")).PerformClick();
    }

    private static string Xml(string node, string attribute)
    {
        return Utils.Xml.getAttribute(Path.Combine(TEMP, "wz.xml"), "idcard", node, attribute);
    }

    private static int CheckRows(string id)
    {
        // Only rows saved by a reader under user tester are counted. Only forms built with tester
        // as their last argument can produce them.
        return int.Parse(DBHelper.SQLite.executeScalar(App.MyConst.DB_CHECK, null,
            "SELECT COUNT(0) FROM T_CheckPerson WHERE F_CardId='" + id + "' AND F_IsReader='1' AND F_UserName='tester'"));
    }

    /// <summary>
    /// readDone is the status each form shows after a good read; the two forms use different texts.
    /// </summary>
    private static void ReadsCardIntoXmlAndPhoto(Form form, string readDone)
    {
        string id = PutCard(true);
        using (Start(form))
        {
            Read(form);
            // the labels are filled on the form's thread, after the file is written
            Until(() => Status(form) == readDone && File.Exists(Path.Combine(TEMP, "wz.xml")) && Xml("id", "value") == id
                && ((Label)Get(form, "labelCardIdVal")).Text == id);
            Assert.Equal("李梅", Xml("name", "value"));
            Assert.Equal("2", Xml("sex", "id"));
            Assert.Equal("19920715", Xml("birthday", "value"));
            Assert.Equal("09", Xml("nation", "id"));
            // The card holds nation code 09, and the XML carries both that code and the name 布依.
            Assert.Equal("布依", Xml("nation", "value"));
            Assert.Equal("贵州省贵阳市南明区中华南路8号", Xml("address", "value"));
            Assert.Equal("贵阳市公安局南明分局", Xml("dept", "value"));
            Assert.Equal("20350601", Xml("endDate", "value"));
            // The decoded photo is 102×126 pixels.
            using (Bitmap photo = new Bitmap(Path.Combine(TEMP, "zp.jpg")))
                Assert.Equal(new Size(102, 126), photo.Size);
            form.Close();
        }
        // Disposing the closed form switches the reader's power off, so the file reads 0.
        Assert.Equal("0", File.ReadAllText(POWER));
    }

    // The card is on the Focus list: the prompt's 是 shows the comparison list on the form's thread,
    // its 返回 closes it and the reader goes on.
    private static void ComparesHitShowsListAndSavesCheck(Form form, string readDone)
    {
        string id = PutCard(true);
        var shown = new List<string>();
        DataTable found = null;
        bool onFormThread = false;
        // Putting the card's id on the Focus list makes the read a hit. The finally block removes
        // the entry so later reads of other tests are not hits.
        Assert.True(WeldaVex.impl.FocusPerson.addFocus(new Models.FocusInfo { name = "李梅", cardId = id, addTime = "20261218100000" }));
        try
        {
            using (Start(form))
            {
                // The answers are queued before the read because the prompt and the comparison
                // list open as modal dialogs.
                WeldaVexTests.Answer(WeldaVexTests.Message(shown, DialogResult.Yes), WeldaVexTests.Dialog<WeldaVex.forms.FormCmpList>(f =>
                {
                    found = WeldaVexTests.Grid(f, "dataGridCmp").Copy();
                    onFormThread = !form.InvokeRequired; // shown from the reading thread, the list can hang
                    WeldaVexTests.Call(f, "menuItemBack_Click");
                }));
                Read(form);
                // A hit still saves one check row under tester and returns to readDone.
                Until(() => CheckRows(id) == 1 && Status(form) == readDone);
                Assert.Contains("发现黑名单人员", shown.Single());
                Assert.True(onFormThread);
                Assert.Equal(id, found.Rows.Cast<DataRow>().Single()["F_CARDID"]);
                // On a hit no wz.xml is written.
                Assert.False(File.Exists(Path.Combine(TEMP, "wz.xml")));
                form.Close();
            }
        }
        finally { DBHelper.SQLite.executeNonQuery(App.MyConst.DB_FOCUS, null, "DELETE FROM Focus WHERE F_CARDID='" + id + "'"); }
    }

    private static void NoCardWritesNothing(Form form, string noCard)
    {
        // With no card file, the read must leave neither output file.
        PutCard(false);
        using (Start(form))
        {
            Read(form);
            Until(() => Status(form) == noCard);
            Assert.False(File.Exists(Path.Combine(TEMP, "wz.xml")));
            Assert.False(File.Exists(Path.Combine(TEMP, "zp.jpg")));
            form.Close();
        }
    }

    [Fact]
    public void OldReader_ReadsCardIntoXmlAndPhoto()
    {
        ReadsCardIntoXmlAndPhoto(new ZENNETO.FrmA300("0", "0", "0"), "读卡成功，请重新放卡，按【F1】键读卡...");
        // The photo decoder fails on the next read: the last read's photo is not kept for it.
        PutCard(true);
        using (Form form = Start(new ZENNETO.FrmA300("0", "0", "0")))
        {
            Read(form);
            Until(() => Status(form) == "读卡成功，请重新放卡，按【F1】键读卡..." && File.Exists(Path.Combine(TEMP, "zp.jpg")));
            File.Delete("/WltCE.exe");
            try
            {
                Read(form);
                Until(() => Status(form) == "请重新放卡，按【F1】键读卡...");
                Assert.False(File.Exists(Path.Combine(TEMP, "zp.jpg")));
                form.Close();
            }
            finally { File.Copy(Path.Combine(App.MyConst.APP_DIR, "WltCE.exe"), "/WltCE.exe", true); }
        }
    }

    [Fact]
    public void OldReader_ComparesHitShowsListAndSavesCheck()
    {
        ComparesHitShowsListAndSavesCheck(new ZENNETO.FrmA300("1", "1", "tester"), "读卡成功，请重新放卡，按【F1】键读卡...");
    }

    [Fact]
    public void OldReader_NoCardWritesNothing()
    {
        NoCardWritesNothing(new ZENNETO.FrmA300("0", "0", "0"), "未找到卡，请重新放卡，按【F1】键读卡...");
        // The port is no longer open: the read fails and no card is written.
        PutCard(true);
        using (Form form = Start(new ZENNETO.FrmA300("0", "0", "0")))
        {
            // The form's serial port is closed by reflection, so the next read fails with 读卡失败
            // instead of finding the card.
            object port = Get(form, "port");
            port.GetType().GetMethod("Close").Invoke(port, null);
            Read(form);
            Until(() => Status(form) == "读卡失败，请重新放卡，按【F1】键读卡...");
            Assert.False(File.Exists(Path.Combine(TEMP, "wz.xml")));
            form.Close();
        }
    }

    [Fact]
    public void NewReader_ReadsCardIntoXmlAndPhoto()
    {
        // The new reader returns to its plain ready prompt after a good read, so readDone is that
        // prompt.
        ReadsCardIntoXmlAndPhoto(new ALLARIO.FrmA300("0", "0", "0"), "请放卡，按【F1】键读卡...");
    }

    [Fact]
    public void NewReader_ComparesHitShowsListAndSavesCheck()
    {
        ComparesHitShowsListAndSavesCheck(new ALLARIO.FrmA300("1", "1", "tester"), "请放卡，按【F1】键读卡...");
    }

    [Fact]
    public void NewReader_NoCardWritesNothing()
    {
        // The new reader shows only the re-place prompt when there is no card.
        NoCardWritesNothing(new ALLARIO.FrmA300("0", "0", "0"), "请重新放卡，按【F1】键读卡...");
    }
}
