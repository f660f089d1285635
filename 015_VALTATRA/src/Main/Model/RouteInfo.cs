/*
 * One stop of T_RouteInfo in Config.db3, every field kept as a string; BLL.TRoute reads and
 * writes it.
 */
namespace VALTATRA.Main.Model
{
    public class RouteInfo
    {
        public string Id;           //主键 F_Id
        public string OrderId;      //班次编号
        public string RouteNum;     //站点序号
        public string RouteId;      //站点Id
        public string RouteName;    //站点名称
        public string RouteName_PY; //站点简拼
        public string RunTimeLen;   //运行时长 hhh.mm
        public string RouteType;    //0起始站 1途经站 2终点站
        public string IsUpload;     //是否已上传
        public string UploadTime;   //上传时间
    }
}
