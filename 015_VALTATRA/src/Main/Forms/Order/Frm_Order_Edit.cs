/*
 * Edits a trip: Frm_Order_Info loaded by the gOrderID the list sets, so save updates that row.
 */
namespace VALTATRA.Main.Forms.Order
{
    public class Frm_Order_Edit : Frm_Order_Info
    {
        public Frm_Order_Edit()
        {
            this.Text = "班次修改";
        }
    }
}
