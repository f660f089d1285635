/*
 * Plain data holder for one vehicle's configuration and its upload state, with every field kept as
 * a string.
 */
namespace VALTATRA.Main.Model
{
    /// <summary>
    /// Has no behaviour; callers read and assign the fields directly.
    /// </summary>
    public class ConfigInfo
    {
        /// <summary>
        /// 车辆ID
        /// 没有使用
        /// </summary>
        public string CarId;
        /// <summary>
        /// 站口编码ID
        /// 没有使用
        /// </summary>
        public string STATIONID;
        /// <summary>
        /// 车辆编码
        /// 没有使用
        /// </summary>
        public string CARCODE;
        /// <summary>
        /// 车辆最大人员数量
        /// 没有使用
        /// </summary>
        public string CAR_MAXNUM;
        /// <summary>
        ///  负责人姓名
        /// 没有使用
        /// </summary>
        public string CAR_HOST;
        /// <summary>
        /// 负责人联系电话
        /// 没有使用
        /// </summary>
        public string CAR_HOST_TEL;
        /// <summary>
        /// 车辆品牌
        /// 没有使用
        /// </summary>
        public string CAR_BRAND;
        /// <summary>
        /// 车身颜色
        /// 没有使用
        /// </summary>
        public string CAR_COLOR;
        /// <summary>
        /// 备注
        /// 没有使用
        /// </summary>
        public string MEMO;
        /// <summary>
        /// 运营商手机卡号
        /// 没有使用
        /// </summary>
        public string SIM;
        /// <summary>
        /// 登记时间
        /// 没有使用
        /// </summary>
        public string REGTIME;
        /// <summary>
        /// 是否上传到服务器
        /// 没有使用
        /// </summary>
        public string IsUpload;
        /// <summary>
        /// 上传时间
        /// 没有使用
        /// </summary>
        public string UploadTime;

        /// <summary>
        /// Every field starts as an empty string rather than null, so values can be concatenated or
        /// compared without null checks.
        /// </summary>
        public ConfigInfo()
        {
            this.CarId = "";
            this.STATIONID = "";
            this.CARCODE = "";
            this.CAR_MAXNUM = "";
            this.CAR_HOST = "";
            this.CAR_HOST_TEL = "";
            this.CAR_BRAND = "";
            this.CAR_COLOR = "";
            this.MEMO = "";
            this.SIM = "";
            // REGTIME and UploadTime are strings too, so no date format is enforced here; whatever
            // text the caller assigns is kept.
            this.REGTIME = "";
            // IsUpload likewise holds text rather than a bool, so its meaning depends on what
            // callers assign.
            this.IsUpload = "";
            this.UploadTime = "";
        }
    }
}
