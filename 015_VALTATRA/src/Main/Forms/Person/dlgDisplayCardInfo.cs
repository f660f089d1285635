/*
 * Declares callback signatures for showing card data and setting status-bar text.
 */
namespace VALTATRA.Main.Forms.Person
{
    public delegate void dlgDisplayCardInfo();
    public delegate void dlgUpdateStatusBar(string text);
}
