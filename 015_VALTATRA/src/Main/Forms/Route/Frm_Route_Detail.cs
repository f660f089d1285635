/*
 * Shows one stop: Frm_Route_Edit loaded by the gID (T_RouteInfo.F_Id) the list sets, with saving
 * and every input switched off.
 */
using System.Windows.Forms;

namespace VALTATRA.Main.Forms.Route
{
    public class Frm_Route_Detail : Frm_Route_Edit
    {
        public Frm_Route_Detail()
        {
            this.Text = "途经站点详情";
            this.Menu.MenuItems[1].Enabled = false; //F2保存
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
