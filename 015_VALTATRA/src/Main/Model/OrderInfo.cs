/*
 * One trip (班次) of T_OrderInfo in Config.db3, every field kept as a string; BLL.Order reads and
 * writes it.
 */
namespace VALTATRA.Main.Model
{
    public class OrderInfo
    {
        public string OrderId;          //班次编号
        public string Order_Start_ID;   //始发站Id
        public string Order_Start_Name; //始发站
        public string Order_Start_PY;   //始发站简拼
        public string Order_Start_Time; //发车时间 HHmm
        public string Order_End_ID;     //终点站Id
        public string Order_End_Name;   //终点站
        public string Order_End_PY;     //终点站简拼
        public string RunTimeLen;       //运行时长 hhh.mm
        public string IsUpload;         //是否已上传
        public string UploadTime;       //上传时间
    }
}
