/*
 * Run-wide settings kept as static strings, each empty until something sets it, and shared by all
 * code that reads them; Frm_Suite_Add, for one, builds its Config.db3 path from _AppPath.
 */
namespace VALTATRA.Public
{
    /// <summary>
    /// 系统运行变量(登录时由Login加载,设置界面修改)
    /// </summary>
    public class PublicVar
    {
        public static string _AppPath = "";
        public static string _CompanyNum = "";
        public static string _CarCode = "";
        public static string _Sim = "";
        public static string _StationNum = "";
        public static string _CarHost = "";
        public static string _CarHost_Tel = "";
        public static string _CarMaxNum = "";
        public static string _IMEI = "";
        public static string _ClearDay = "";
        public static string _PassWord = "";
    }
}
