/*
 * Adds, shows or edits one row of T_CarInfo in Config.db3, depending on OperFlag and CarId, which
 * the caller must set before the form loads. On load, every mode except add reads the row into the
 * text boxes. Save checks the fields against each other and against stored plates, then inserts a
 * row with a newly built id or updates the existing one. Both paths set F_IsUpload to '0'. The
 * focus handlers turn the soft input panel on or off for each field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using VALTATRA.Public;
using VALTATRA.DBHelper;
using VALTATRA.Utils;

namespace VALTATRA.Main.Forms.CarInfo
{
    public partial class Frm_CarInfo_Info : Form
    {
        /// <summary>
        /// 操作标志 1 Add  0 View  其他 Edit
        /// </summary>
        public int OperFlag;
        /// <summary>
        /// 车辆ID
        /// </summary>
        public string CarId;

        /// <summary>
        /// 是否保存成功
        /// </summary>
        public bool IsSave = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Frm_CarInfo_Info()
        {
            InitializeComponent();
        }

        private void Frm_CarInfo_Add_Load(object sender, EventArgs e)
        {
            // Any flag other than 1 (view 0, or edit) loads the stored record first, so CarId must
            // already hold the row's id.
            if (OperFlag != 1)
            {
                GetCarInfo();
                //为浏览状态
                if (OperFlag == 0)
                {
                    // View mode locks every field and disables save. The GotFocus handlers for the
                    // plate and name check ReadOnly, so no input panel opens for them while they
                    // are locked.
                    Txt_CarCode.ReadOnly = true;
                    Txt_Host_Name.ReadOnly = true;
                    Txt_Host_Tel.ReadOnly = true;
                    Txt_MaxNum.ReadOnly = true;
                    N_Save.Enabled = false;
                }
            }
        }

        private void Frm_CarInfo_Add_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Turns the soft input panel off when the form closes.
            inputPanel.Enabled = false;
        }

        private void N_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 添加或修改信息
        /// </summary>
        private void N_Save_Click(object sender, EventArgs e)
        {
            // View mode (0) is refused here as well as by the disabled menu item. Nothing is
            // written unless ValidateInfo passes. Only flag 1 inserts; every other nonzero flag
            // updates.
            if (OperFlag != 0)
            {
                if (ValidateInfo())
                {
                    if (OperFlag == 1)
                    {
                        //添加
                        AddCarInfo();
                    }
                    else
                    {
                        //修改
                        EditCarInfo();
                    }
                }
            }
            else
            {
                MsgBox.error("信息为浏览状态,不能添加或修改!");
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its SQL string literal, for
            // example A'1 becomes A''1. A null value becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 验证输入
        /// </summary>
        private bool ValidateInfo()
        {
            bool isValid = false;
            Dictionary<string, string> dic = null;

            string sSql = "";
            try
            {
                if (OperFlag == 1)
                {
                    // In add mode, any stored row with this plate counts as a duplicate. In edit
                    // mode, the row being edited is excluded by F_CarId, so saving without
                    // changing the plate still passes. In edit mode a null CarId throws here, and
                    // the catch below turns that into the generic error.
                    sSql = "SELECT F_CARCODE FROM T_CarInfo WHERE F_CARCODE = '" + EscapeSql(Txt_CarCode.Text.Trim()) + "'";
                }
                else
                {
                    sSql = "SELECT F_CARCODE FROM T_CarInfo WHERE F_CARCODE = '" + EscapeSql(Txt_CarCode.Text.Trim()) + "' AND F_CarId <> '" + EscapeSql(CarId.Trim()) + "'";
                }
                #region 验证车牌号
                // Checks run in the order plate, name, phone, seats. The first field that fails
                // shows its message, takes focus and ends validation with false.
                if (Txt_CarCode.Text == null || Txt_CarCode.Text.Length <= 0)
                {
                    MsgBox.info("请输入【车牌号】");
                    Txt_CarCode.Focus();
                    return false;
                }

                if (Txt_CarCode.Text.Length > 10)
                {
                    MsgBox.alert("【车牌号】最多允许输入13个字符");
                    Txt_CarCode.Focus();
                    return false;
                }
                //判断系统中是否已经存在该车牌号
                dic = SQLite.getSingleRecord(PublicVar._AppPath + "\\database\\Config.db3", sSql);
                if (dic != null && dic.Count > 0)
                {
                    MsgBox.alert("【车牌号】已经存在");
                    Txt_CarCode.Focus();
                    return false;
                }
                // The plate must also differ from the one in T_ConfigInfo, whatever the mode.
                sSql = "SELECT F_CARCODE FROM T_ConfigInfo WHERE F_CARCODE = '" + EscapeSql(Txt_CarCode.Text.Trim()) + "'";
                dic = SQLite.getSingleRecord(PublicVar._AppPath + "\\database\\Config.db3", sSql);
                if (dic != null && dic.Count > 0)
                {
                    MsgBox.alert("【车牌号】与【系统配置】中的车牌号重复");
                    Txt_CarCode.Focus();
                    return false;
                }
                #endregion

                #region 验证车主姓名
                if (Txt_Host_Name.Text == null || Txt_Host_Name.Text.Length <= 0)
                {
                    MsgBox.alert("请输入【车主姓名】");
                    Txt_Host_Name.Focus();
                    return false;
                }
                #endregion

                #region 验证车主电话
                if (Txt_Host_Tel.Text == null || Txt_Host_Tel.Text.Length <= 0)
                {
                    MsgBox.alert("请输入【车主电话】");
                    Txt_Host_Tel.Focus();
                    return false;
                }
                if (!Utils.Text.isNumber(Txt_Host_Tel.Text.Trim(), false))
                {
                    MsgBox.alert("【车主电话】只允许输入数字.");
                    Txt_Host_Tel.Focus();
                    return false;
                }
                if (Txt_Host_Tel.Text.Length > 15)
                {
                    MsgBox.alert("【车主电话】最多允许输入15位数字.");
                    Txt_Host_Tel.Focus();
                    return false;
                }
                #endregion

                #region 验证额定载客数
                if (Txt_MaxNum.Text == null || Txt_MaxNum.Text.Length <= 0)
                {
                    MsgBox.alert("请输入【额定载客人数】");
                    Txt_MaxNum.Focus();
                    return false;
                }
                if (!Utils.Text.isNumber(Txt_MaxNum.Text.Trim(), false))
                {
                    MsgBox.alert("【额定载客人数】只允许输入数字.");
                    Txt_MaxNum.Focus();
                    return false;
                }
                if (Txt_MaxNum.Text.Length > 3)
                {
                    MsgBox.alert("【额定载客人数】最多允许输入3位数字.");
                    Txt_MaxNum.Focus();
                    return false;
                }
                #endregion

                // Reached only after every check has passed. Any exception on the way, such as a
                // database error, returns false with one generic message.
                isValid = true;
            }
            catch
            {
                isValid = false;
                MsgBox.error("验证信息时出错!");
            }
            finally
            {
                // Clears the dictionary on every exit path, including the early returns.
                if (dic != null)
                {
                    dic.Clear();
                    dic = null;
                }
            }
            return isValid;
        }

        /// <summary>
        /// 获取车辆信息
        /// </summary>
        private void GetCarInfo()
        {
            // Without an id there is nothing to load, so the fields stay empty.
            if (CarId == null || CarId.Trim() == "") return;
            string sSql = "SELECT * FROM T_CarInfo WHERE F_CarId = '" + EscapeSql(CarId.Trim()) + "'";
            Dictionary<string, string> dic = null;
            try
            {
                dic = SQLite.getSingleRecord(PublicVar._AppPath + "\\database\\Config.db3", sSql);
                // If no row matches, the fields stay empty. A row without one of these columns
                // throws, and the exception message is shown.
                if (dic != null)
                {
                    Txt_CarCode.Text = dic["F_CARCODE"].ToString().Trim();
                    Txt_Host_Name.Text = dic["F_CAR_HOST"].ToString().Trim();
                    Txt_Host_Tel.Text = dic["F_CAR_HOST_TEL"].ToString().Trim();
                    Txt_MaxNum.Text = dic["F_CAR_MAXNUM"].ToString().Trim();
                    // CarId takes the stored, trimmed value, so the later UPDATE and the duplicate
                    // check use the id exactly as the database holds it.
                    CarId = dic["F_CarId"].ToString().Trim();
                    Txt_CarCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
            finally
            {
                if (dic != null)
                {
                    dic.Clear();
                    dic = null;
                }
            }
        }

        /// <summary>
        /// 添加车辆信息
        /// </summary>
        private void AddCarInfo()
        {
            try
            {
                // Station number and SIM come from PublicVar. Brand and colour are written as 无,
                // memo and upload time as empty strings. F_REGTIME is a 14-digit local timestamp
                // from year down to second, and F_IsUpload '0' marks the row as not yet uploaded.
                // GetNewCarId runs while this string is built, so an error it throws lands in the
                // catch below.
                string sSql = "INSERT INTO  T_CarInfo(F_CarId,F_STATIONID,F_CARCODE,F_CAR_MAXNUM,F_CAR_HOST,F_CAR_HOST_TEL,F_CAR_BRAND,F_CAR_COLOR," +
                    "F_MEMO,F_SIM,F_REGTIME,F_IsUpload,F_UploadTime)VALUES('" + GetNewCarId() + "','" + PublicVar._StationNum.Trim() +
                    "','" + EscapeSql(Txt_CarCode.Text.Trim()) + "','" + EscapeSql(Txt_MaxNum.Text.Trim()) + "','" + EscapeSql(Txt_Host_Name.Text.Trim()) + "','" + EscapeSql(Txt_Host_Tel.Text.Trim()) +
                    "','无','无','','" + PublicVar._Sim + "','" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "','0','')";

                // A result of zero affected rows counts as failure, and the fields are kept.
                if (SQLite.executeNonQuery(PublicVar._AppPath + "\\database\\Config.db3", sSql) > 0)
                {
                    MsgBox.info("车辆信息添加成功.");
                    // After a successful add, the form stays open with the fields cleared for the
                    // next vehicle.
                    Txt_CarCode.Text = "";
                    Txt_Host_Name.Text = "";
                    Txt_Host_Tel.Text = "";
                    Txt_MaxNum.Text = "";
                    Txt_CarCode.Focus();
                    IsSave = true;
                }
                else
                {
                    MsgBox.info("车辆信息添加失败.");
                }
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
        }

        /// <summary>
        /// 修改车辆信息
        /// </summary>
        private void EditCarInfo()
        {
            try
            {
                // Setting F_IsUpload back to '0' queues the changed row for upload again. If no
                // row has this CarId, zero rows are affected and failure is reported.
                string sSql = "UPDATE T_CarInfo SET F_CARCODE ='" + EscapeSql(Txt_CarCode.Text.Trim()) + "',F_CAR_HOST='" + EscapeSql(Txt_Host_Name.Text.Trim()) +
                    "',F_CAR_HOST_TEL='" + EscapeSql(Txt_Host_Tel.Text.Trim()) + "',F_CAR_MAXNUM='" + EscapeSql(Txt_MaxNum.Text.Trim()) + "',F_CARCODE='" + EscapeSql(Txt_CarCode.Text.Trim()) +
                    "',F_IsUpload = '0' WHERE F_CarId='" + EscapeSql(CarId.Trim()) + "'";
                if (SQLite.executeNonQuery(PublicVar._AppPath + "\\database\\Config.db3", sSql) > 0)
                {
                    MsgBox.info("车辆信息修改成功.");
                    Txt_CarCode.Focus();
                    IsSave = true;
                }
                else
                {
                    MsgBox.info("车辆信息修改失败.");
                }
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
        }

        /// <summary>
        /// 获取新的编号
        /// </summary>
        private string GetNewCarId()
        {
            string carId = "";
            // MAX on F_CarId compares the ids as text, so the result is the highest id in string
            // order.
            string sSql = "SELECT Max(F_CarId) AS F_CarId FROM T_CarInfo";
            try
            {
                carId = SQLite.executeScalar(PublicVar._AppPath + "\\database\\Config.db3", sSql);
                // An empty table gives an empty result, so the first id is the company number
                // followed by 0001.
                if (carId == "")
                {
                    carId = PublicVar._CompanyNum + "0001";
                }
                else
                {
                    // Takes the last four characters of the highest id, for example 0007 when the
                    // id ends that way, and passes them to getNextOrderId with 4. An id shorter
                    // than 4 characters makes Substring throw.
                    carId = PublicVar._CompanyNum + Utils.Text.getNextOrderId(carId.Trim().Substring(carId.Trim().Length - 4, 4), 4);
                }
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, which AddCarInfo catches and shows.
                throw new Exception(ex.Message);
            }
            return carId;
        }

        private void Txt_CarCode_GotFocus(object sender, EventArgs e)
        {
            if (!Txt_CarCode.ReadOnly)
            {
                // Editable plate and name fields open the input panel through
                // InputMethod.getInputIdQP. Locked fields leave the panel as it is.
                Utils.InputMethod.getInputIdQP(inputPanel, true);
            }
        }

        private void Txt_Host_Name_GotFocus(object sender, EventArgs e)
        {
            if (!Txt_Host_Name.ReadOnly)
            {
                Utils.InputMethod.getInputIdQP(inputPanel, true);
            }
        }

        private void Txt_Host_Tel_GotFocus(object sender, EventArgs e)
        {
            // The phone and seat fields always turn the input panel off, whatever the mode.
            inputPanel.Enabled = false;            
        }

        private void Txt_MaxNum_GotFocus(object sender, EventArgs e)
        {
            inputPanel.Enabled = false;
        }

    }
}
