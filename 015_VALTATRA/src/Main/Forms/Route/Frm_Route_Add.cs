/*
 * Lets staff attach a stop to a scheduled run, with the travel time to that stop. On load the run
 * list is bound to Cb_Order. Btn_OrderStart opens Frm_Station, whose choice fills gRouteId,
 * gRouteName_PY and the disabled stop box. Saving needs both a run and a chosen stop and refuses a
 * stop already under that run, checked via TRoute.RouteIsExitInOrderId. It then builds a RouteInfo
 * and inserts it through TRoute.InsertRoute. After a success the stop box and time pickers reset
 * so the next stop can be entered.
 */
using System;
using System.Windows.Forms;
using VALTATRA.Main.BLL;
using VALTATRA.Main.Model;
using VALTATRA.Main.Forms.SystemSet;
using VALTATRA.Public;
using System.Data;

namespace VALTATRA.Main.Forms.Route
{
    /// <summary>
    /// 添加
    /// </summary>
    public partial class Frm_Route_Add : System.Windows.Forms.Form
    {
        /// <summary>
        /// 站点ID
        /// </summary>
        private string gRouteId;
        /// <summary>
        /// Set together with gRouteId from the station dialog and saved as RouteName_PY.
        /// </summary>
        private string gRouteName_PY;

        public Frm_Route_Add()
        {
            InitializeComponent();
        }

        private void Frm_Route_Add_Load(object sender, EventArgs e)
        {
            //载入班次
            LoadOrderInfo();
        }
        /// <summary>
        /// 站点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_OrderStart_Click(object sender, EventArgs e)
        {
            Frm_Station aFrm_Station = new Frm_Station();
            try
            {
                aFrm_Station.ShowDialog();
                // Fields change only when gIsSelect is non-null; otherwise the earlier choice, if
                // any, is kept.
                if (aFrm_Station.gIsSelect!=null)
                {
                    gRouteId = aFrm_Station.gStationID;
                    gRouteName_PY = aFrm_Station.gStationNamePy;
                    this.txt_RouteName.Text = aFrm_Station.gStationName;
                }
            }
            finally
            {
                aFrm_Station.Dispose();
                aFrm_Station = null;
            }
        }
        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            RouteInfo aInfo = new RouteInfo();
            try
            {
                if (this.Cb_Order.SelectedIndex == -1)
                {
                    MsgBox.info("请选择班次!");
                    return;
                }
                // txt_RouteName is disabled, so only a station dialog choice can fill it, and that
                // choice also sets the gRouteId used below.
                if (this.txt_RouteName.Text.Trim() == "")
                {
                    MsgBox.info("请先选择途经站点!");
                    return;
                }
                string aOrderId = this.Cb_Order.SelectedValue.ToString();
                bool _IsExit = TRoute.RouteIsExitInOrderId(aOrderId, gRouteId);
                if (_IsExit==false)
                {
                    aInfo.IsUpload = "0";
                    aInfo.OrderId = aOrderId;
                    aInfo.RouteId = this.gRouteId;
                    aInfo.RouteName = this.txt_RouteName.Text.Trim();
                    aInfo.RouteName_PY = gRouteName_PY;
                    aInfo.RouteNum = TRoute.GetRouteNum(aOrderId);
                    aInfo.RouteType = "1";
                    // Hours and minutes are joined by a dot after AddZero with widths 3 and 2; the
                    // defaults give AddZero("1", 3) + "." + AddZero("30", 2). Minutes are capped
                    // at 60 by the designer, and hours at the control's default maximum of 100.
                    aInfo.RunTimeLen = TRoute.AddZero(this.numericUpDownSaveDay.Value.ToString().Trim(), 3) +"."+BLL.Order.AddZero(this.numericUpDown2.Value.ToString().Trim(), 2);
                    TRoute.InsertRoute(aInfo);
                    // Resets to the designer defaults. gRouteId is left as is, but the emptied
                    // text makes the check above demand a new stop before the next save.
                    this.txt_RouteName.Text = "";
                    numericUpDownSaveDay.Value = 1;
                    numericUpDown2.Value = 30;
                    MsgBox.info("途经站点添加成功。");
                }
                else
                {
                    MsgBox.info("该站点已经在该班次下添加。");
                }
            }
            catch (Exception ex)
            {
                MsgBox.error("途经站点添加失败:" + ex.Message);
            }
            finally
            {
                aInfo = null;
            }
        }
        /// <summary>
        /// 班次
        /// </summary>
        private void LoadOrderInfo()
        {

            try
            {
                // Unbinding first means a failed or empty load leaves the combo without items, so
                // SelectedIndex stays -1 and saving is refused.
                Cb_Order.DataSource = null;
                DataTable aDataTable = TRoute.getOrderList();
                if (aDataTable != null && aDataTable.Rows.Count > 0)
                {
                    Cb_Order.DataSource = aDataTable;
                    Cb_Order.DisplayMember = "F_ORDERNAME";
                    Cb_Order.ValueMember = "F_ORDERID";
                }
            }
            catch
            {
                // Any error is swallowed after the alert, leaving the form open with no runs to
                // pick.
                MsgBox.alert("加载班次信息失败!");
                return;
            }
        }
    }
}
