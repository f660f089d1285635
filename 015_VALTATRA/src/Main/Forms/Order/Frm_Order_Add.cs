/*
 * Adds a trip: Frm_Order_Info with no Id set, so a new Id is generated on load and save inserts.
 */
namespace VALTATRA.Main.Forms.Order
{
    public class Frm_Order_Add : Frm_Order_Info
    {
        public Frm_Order_Add()
        {
            this.Text = "班次添加";
        }
    }
}
