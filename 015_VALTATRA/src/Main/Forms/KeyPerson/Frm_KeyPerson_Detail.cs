/*
 * Loads one person's watch record when the form opens and copies it into the read-only text boxes
 * on three tabs: identity and address, watch details, and case summary. The caller must set
 * KeyPersonId before the form is shown, because the Load handler reads it to fetch the record
 * through OperKeyPerson. Raw codes from the record become display text on the way: sex and the
 * stop flag are mapped inline, nation codes go through GetNation, region ids through
 * Region.getNameById, and dates through Utils.DateTime.toLong. Nothing is written back; the form
 * only displays the record and closes from its menu.
 */
using System;
using System.Windows.Forms;
using VALTATRA.Public;
using VALTATRA.Main.BLL;
using VALTATRA.Main.Model;

namespace VALTATRA.Main.Forms.KeyPerson
{
    /// <summary>
    /// 重点人员详情
    /// </summary>
    public partial class Frm_KeyPerson_Detail : Form
    {
        /// <summary>
        /// 重点人员Id
        /// </summary>
        public string KeyPersonId;

        public Frm_KeyPerson_Detail()
        {
            // Builds the controls only; no data is loaded until the Load event, which the designer
            // wires to Frm_KeyPerson_Detail_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form is loaded, so KeyPersonId must already hold the id by then or
        /// nothing useful is shown.
        /// </summary>
        private void Frm_KeyPerson_Detail_Load(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            // Shows the wait cursor while the record is fetched, since the fetch blocks the UI
            // thread.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Func_GetDeatil();
            }
            catch (Exception Excep)
            {
                // Shows the exception's own message, unlike the fixed message Func_GetDeatil shows
                // for errors it catches itself.
                MsgBox.error(Excep.Message);
            }
            finally
            {
                // Restored in finally so the wait cursor never stays on after a failed load.
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// 取布控详情
        /// </summary>
        private void Func_GetDeatil()
        {
            // Holds the fetched record only for the duration of this call.
            KeyPersonInfo ReturnMode = null;
            try
            {
                //取重点布控详情
                ReturnMode = OperKeyPerson.Func_GetKeyPersonInfo(KeyPersonId.Trim());
                // A null result leaves every box blank and shows no message, so an unknown id
                // looks like an empty record.
                if (ReturnMode != null)
                {
                    Txt_Name.Text = ReturnMode.F_NAME;                                                                    //姓名
                    Txt_IDCard.Text = ReturnMode.F_CARDID;                                                                //身份证
                    Txt_ByName.Text = ReturnMode.F_AGNAME;                                                                //别名
                    // Only the exact strings "1" and "2" are recognised; any other value,
                    // including null or " 1" with a space, is shown as 未知.
                    if (ReturnMode.F_SEX == "1") Txt_Sex.Text = "男"; else if (ReturnMode.F_SEX == "2") Txt_Sex.Text = "女"; else Txt_Sex.Text = "未知";  //性别
                    // A code outside the table yields an empty box rather than the raw code.
                    Txt_Nation.Text = GetNation(ReturnMode.F_NATION);                                                     //民族
                    // Dates are passed through the shared formatter; the same call is used for the
                    // watch start, end and added time below.
                    Txt_BirthDay.Text = Utils.DateTime.toLong(ReturnMode.F_BIRTHDAY);                                     //出生日期          
                    // Region fields hold ids, so each of the four region boxes is filled with the
                    // looked-up name, not the stored value.
                    Txt_Region.Text = Public.Region.getNameById(ReturnMode.F_HOME_REGION);                                       //户籍地区
                    Txt_RegionAddress.Text = ReturnMode.F_HOME_ADDRESS;                                                   //户籍详址
                    Txt_NowRegion.Text = Public.Region.getNameById(ReturnMode.F_NOW_REGION);                                     //现住地区
                    Txt_NowAddress.Text = ReturnMode.F_NOW_ADDRESS;                                                       //现住详址
                    Txt_Trace_Start.Text = Utils.DateTime.toLong(ReturnMode.F_TRACE_START);                               //布控开始日期
                    Txt_Trace_End.Text = Utils.DateTime.toLong(ReturnMode.F_TRACE_END);                                   //布控结束日期
                    Txt_Trace_Region.Text = Public.Region.getNameById(ReturnMode.F_TRACE_REGION);                                //主办地区
                    Txt_Trace_Org.Text = ReturnMode.F_TRACE_ORG;                                                          //主办单位
                    Txt_Trace_Person.Text = ReturnMode.F_TRACER;                                                          //主办人
                    Txt_Trace_Tel.Text = ReturnMode.F_TRACER_AT;                                                          //联系方式
                    Txt_Trace_Type.Text = ReturnMode.F_CASE_TYPE;                                                         //布控类型
                    Txt_Trace_Effect_Region.Text = Public.Region.getNameById(ReturnMode.F_EFFECT_REGION);                        //有效地区
                    // Only "0" counts as an active watch; any other value, including null or an
                    // empty string, is shown as 已解除布控.
                    if (ReturnMode.F_IS_STOP == "0") Txt_IsStop.Text = "布控中"; else Txt_IsStop.Text = "已解除布控";      //是否解除布控
                    Txt_AddTime.Text = Utils.DateTime.toLong(ReturnMode.F_ADD_TIME);                                      //添加时间
                    Txt_Trace_Reason.Text = ReturnMode.F_TRACE_REASON;                                                    //布控原因
                }                                
            }
            catch (Exception)
            {
                // Any failure here, including a null KeyPersonId at Trim or a failing lookup, ends
                // in this one fixed message and may leave the boxes partly filled.
                MsgBox.error("加载人员详情错误!");
            }
            finally
            {
                ReturnMode = null;
            }
        }

        /// <summary>
        /// Maps a two-character nation code to its display name by exact string match; for example
        /// "03" returns 回 and "98" returns its own longer label.
        /// </summary>
        private string GetNation(string code)
        {
            // Starts empty so that any code without a case, such as "57", "1" without the leading
            // zero, or null, returns an empty string.
            string result = "";
            // A null code matches no case and raises no exception, because a switch on a null
            // string simply falls through.
            switch (code)
            {
                case "01":
                    result = "汉";
                    break;
                case "02":
                    result = "蒙古";
                    break;
                case "03":
                    result = "回";
                    break;
                case "04":
                    result = "藏";
                    break;
                case "05":
                    result = "维吾尔";
                    break;
                case "06":
                    result = "苗";
                    break;
                case "07":
                    result = "彝";
                    break;
                case "08":
                    result = "壮";
                    break;
                case "09":
                    result = "布依";
                    break;
                case "10":
                    result = "朝鲜";
                    break;
                case "11":
                    result = "满";
                    break;
                case "12":
                    result = "侗";
                    break;
                case "13":
                    result = "瑶";
                    break;
                case "14":
                    result = "白";
                    break;
                case "15":
                    result = "土家";
                    break;
                case "16":
                    result = "哈尼";
                    break;
                case "17":
                    result = "哈萨克";
                    break;
                case "18":
                    result = "傣";
                    break;
                case "19":
                    result = "黎";
                    break;
                case "20":
                    result = "傈僳";
                    break;
                case "21":
                    result = "佤";
                    break;
                case "22":
                    result = "畲";
                    break;
                case "23":
                    result = "高山";
                    break;
                case "24":
                    result = "拉祜";
                    break;
                case "25":
                    result = "水";
                    break;
                case "26":
                    result = "东乡";
                    break;
                case "27":
                    result = "纳西";
                    break;
                case "28":
                    result = "景颇";
                    break;
                case "29":
                    result = "柯尔克孜";
                    break;
                case "30":
                    result = "土";
                    break;
                case "31":
                    result = "达斡尔";
                    break;
                case "32":
                    result = "仫佬";
                    break;
                case "33":
                    result = "羌";
                    break;
                case "34":
                    result = "布朗";
                    break;
                case "35":
                    result = "撒拉";
                    break;
                case "36":
                    result = "毛南";
                    break;
                case "37":
                    result = "仡佬";
                    break;
                case "38":
                    result = "锡伯";
                    break;
                case "39":
                    result = "阿昌";
                    break;
                case "40":
                    result = "普米";
                    break;
                case "41":
                    result = "塔吉克";
                    break;
                case "42":
                    result = "怒";
                    break;
                case "43":
                    result = "乌孜别克";
                    break;
                case "44":
                    result = "俄罗斯";
                    break;
                case "45":
                    result = "鄂温克";
                    break;
                case "46":
                    result = "德昂";
                    break;
                case "47":
                    result = "保安";
                    break;
                case "48":
                    result = "裕固";
                    break;
                case "49":
                    result = "京";
                    break;
                case "50":
                    result = "塔塔尔";
                    break;
                case "51":
                    result = "独龙";
                    break;
                case "52":
                    result = "鄂伦春";
                    break;
                case "53":
                    result = "赫哲";
                    break;
                case "54":
                    result = "门巴";
                    break;
                case "55":
                    result = "珞巴";
                    break;
                case "56":
                    result = "基诺";
                    break;
                // The table jumps from 56 to 97, so codes 57 to 96 have no entry and return the
                // empty default.
                case "97":
                    result = "其他";
                    break;
                case "98":
                    result = "外国血统中国籍人士";
                    break;
            }
            // Never returns null, so the caller can assign the result straight to a text box.
            return result;
        }

        /// <summary>
        /// 返回
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Called from the single menu item labelled F1 返回, which is the form's only menu
            // command.
            this.Close();
        }
        
    }
}
