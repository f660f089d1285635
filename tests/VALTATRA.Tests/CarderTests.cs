/*
 * Drives the ID-card reader and power classes against a card described by a text file. PutCard
 * writes the card's lines, or deletes the file to mean no card, and points READER_CARD at it. One
 * test powers the reader on, opens the port, reads the card and checks the decoded fields, then
 * powers off and closes. The other test checks that reading fails before Open and, with no card,
 * after Open. Both tests share one file path and one process-wide variable.
 */
using System;
using System.IO;
using System.Text;
using Syvivex.A300.ClassLibraryCard;
using Syvivex.ClassLibraryPower;
using Xunit;

// The card and power libraries as VALTATRA's passenger form calls them, with the reader stand-in
// behind the port; the card is a file named by READER_CARD.
public class CarderTests
{
    private static void PutCard(string card)
    {
        string path = Path.Combine(Path.GetTempPath(), "carder-tests-card.txt");
        // A null card deletes the file, and File.Delete does not throw when the file is already
        // gone, so the reader then finds no card.
        if (card == null)
            File.Delete(path);
        else
            File.WriteAllText(path, card, Encoding.UTF8);
        Environment.SetEnvironmentVariable("READER_CARD", path);
    }

    [Fact]
    public void GetCardInformation_ReadsCardFields()
    {
        // The lines are name, sex code, nation code, birth date, address, number, authority, start
        // and end. 19920715 is read back as 1992年07月15日, and 20150601 with 长期 becomes
        // 2015.06.01~长期.
        PutCard("李梅\n2\n09\n19920715\n贵州省贵阳市南明区中华南路8号\n520102199207150028\n贵阳市公安局南明分局\n20150601\n长期\n");
        Power power = new Power();
        Carder card = new Carder();
        Assert.True(power.PowerWithAction(PowerName.DefaultPowerName(), PowerAction.PowerOn));
        Assert.True(card.Open());
        try
        {
            Assert.True(card.GetCardInformation());
            Assert.True(card.IsReaded);
            Assert.Equal("李梅", card.Name);
            Assert.Equal("女", card.Sex);
            Assert.Equal("布依", card.Nation);
            Assert.Equal("1992年07月15日", card.Birthday);
            Assert.Equal("贵州省贵阳市南明区中华南路8号", card.Address);
            Assert.Equal("520102199207150028", card.ID);
            Assert.Equal("贵阳市公安局南明分局", card.Authority);
            Assert.Equal("2015.06.01~长期", card.Period);
            Assert.Equal(38862, new FileInfo(card.Image).Length);
        }
        finally
        {
            // Power goes off and the port closes even when a check fails, and IsOpen is false
            // afterwards.
            Assert.True(power.PowerOff(PowerName.DefaultPowerName()));
            card.Close();
        }
        Assert.False(card.IsOpen);
    }

    [Fact]
    public void GetCardInformation_NoCardOrClosedPort_ReadsNothing()
    {
        PutCard(null);
        Carder card = new Carder();
        // Without Open, the read fails at once.
        Assert.False(card.GetCardInformation());
        card.Open();
        try
        {
            Assert.False(card.GetCardInformation());
            Assert.False(card.IsReaded);
        }
        finally
        {
            card.Close();
        }
    }
}
