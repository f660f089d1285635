/*
 * Sets the device clock from the server's (WS.syncDateTime), in FormActive's bar that shows WS's
 * progress text.
 */
using VALTATRA.Main.Forms.SystemSet;

namespace VALTATRA.Main.Forms.TimeSync
{
    public class Frm_TimeSync : FormActive
    {
        public Frm_TimeSync()
        {
            this.Text = "时间同步";
        }

        protected override void run()
        {
            syncDateTime();
        }

        private void syncDateTime()
        {
            try
            {
                ws.syncDateTime();
            }
            catch
            { }
        }
    }
}
