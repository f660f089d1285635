/*
 * Edits one intermediate stop of a trip: its station and its run time. The caller sets gID to the
 * route row's id. Load reads that row through TRoute.GetRoute, fills the trip label, the station
 * text and the hour and minute spinners, and remembers the trip id and the station's original id.
 * The user can swap the station by picking one in Frm_Station. Saving rebuilds a RouteInfo from
 * these fields and writes it with TRoute.UpdateRoute, after first checking that a changed station
 * is not already on the trip.
 */
using System;
using System.Windows.Forms;
using VALTATRA.Public;

namespace VALTATRA.Main.Forms.Route
{
    public partial class Frm_Route_Edit : Form
    {
        private string gOrderID = null;
        private string gRouteId = null;
        private string gOldRoutId = null;
        private string gRouteName_PY = null;
        public string gID = null;
        public Frm_Route_Edit()
        {
            InitializeComponent();
            gID = null;
        }

        private void Frm_Route_Edit_Load(object sender, EventArgs e)
        {
            LoadRouteInfo();
        }
        private void Btn_OrderStart_Click(object sender, EventArgs e)
        {
            VALTATRA.Main.Forms.SystemSet.Frm_Station _F = new Forms.SystemSet.Frm_Station();
            try
            {
                _F.ShowDialog();
                // Only a non-null gIsSelect replaces the stored station id, pinyin and name;
                // otherwise all three stay as they were loaded.
                if (_F.gIsSelect != null)
                {
                    gRouteId = _F.gStationID;
                    gRouteName_PY = _F.gStationNamePy;
                    txt_RouteName.Text = _F.gStationName;
                }

            }
            finally
            {
                _F.Dispose();
                _F = null;
            }
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Main.Model.RouteInfo _RI = new Main.Model.RouteInfo();
            try
            {
                if (txt_RouteName.Text.Trim() == "")
                {
                    MsgBox.info("请先选择途经站点。");
                    return;
                }
                bool _bl = false;
                // The duplicate check runs only when the station differs from the loaded one, so
                // saving the same station with a new run time is not rejected as a duplicate of
                // itself. gOldRoutId is set by a successful load and again after each successful
                // save, and gRouteId by the load or the station picker, so both must be non-null here.
                if (gOldRoutId.Trim() != gRouteId.Trim())
                {
                   _bl = BLL.TRoute.RouteIsExitInOrderId(gOrderID, gRouteId);
                }
                if (!_bl)
                {
                    _RI.Id = gID;
                    _RI.IsUpload = "0";
                    _RI.OrderId = gOrderID;
                    _RI.RouteId = gRouteId;
                    _RI.RouteName = txt_RouteName.Text.Trim();
                    _RI.RouteName_PY = gRouteName_PY;
                    // Type 1 marks an intermediate stop, the kind of row that Order.UpdateOrder
                    // leaves in place when it rebuilds a trip's endpoints.
                    _RI.RouteType = "1";
                    // The run time is stored as three-digit hours, a dot and two-digit minutes,
                    // e.g. 1 hour 30 minutes gives "001.30" and 12 hours 5 minutes gives "012.05".
                    _RI.RunTimeLen = VALTATRA.Main.BLL.TRoute.AddZero( this.numericUpDownSaveDay.Value.ToString().Trim(),3 ) 
                                    + "." 
                                    + BLL.Order.AddZero(this.numericUpDown2.Value.ToString().Trim(),2);

                    VALTATRA.Main.BLL.TRoute.UpdateRoute(_RI);
                    gOldRoutId = gRouteId;
                    MsgBox.info("途经站点信息修改成功。");
                }
                else
                {
                    MsgBox.info("该站点已经在该班次下添加。");
                }
            }
            catch (Exception ex)
            {
                MsgBox.error("途经站点修改失败:" + ex.Message);
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
         /// <summary>
        /// 加载信息
        /// </summary>
        private void LoadRouteInfo()
        {
            Main.Model.RouteInfo _RI = new Main.Model.RouteInfo();
            try
            {
                _RI = VALTATRA.Main.BLL.TRoute.GetRoute(gID);
                if (_RI != null)
                {
                    gOrderID = _RI.OrderId;
                    lbl_Orer.Text = VALTATRA.Main.BLL.TRoute.GetOrderNameByOrderID(_RI.OrderId);
                    txt_RouteName.Text = _RI.RouteName;
                    gRouteId = _RI.RouteId;
                    gOldRoutId = _RI.RouteId;
                    gRouteName_PY = _RI.RouteName_PY;

                    //时间
                    numericUpDownSaveDay.Value = int.Parse(Utils.Text.getBeforeStr(_RI.RunTimeLen.Trim(), "."));
                    numericUpDown2.Value = int.Parse(Utils.Text.getBehindStr(_RI.RunTimeLen.Trim(), "."));

                }

            }
            catch (Exception ex)
            {
                // Load errors are shown rather than thrown, and the form stays open with whatever
                // fields were set before the failure.
                MsgBox.error("加载途经站点失败：" + ex.Message);
            }
        }
    }
}
