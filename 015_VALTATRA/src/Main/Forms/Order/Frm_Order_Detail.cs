/*
 * Shows a trip: Frm_Order_Info loaded by gOrderID, with saving and every input switched off.
 */
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Order
{
    public class Frm_Order_Detail : Frm_Order_Info
    {
        public Frm_Order_Detail()
        {
            this.Text = "班次详情";
            this.Menu.MenuItems[1].Enabled = false; //F2 保存
            foreach (Control c in this.Controls)
            {
                if (!(c is Label))
                {
                    c.Enabled = false;
                }
            }
        }
    }
}
