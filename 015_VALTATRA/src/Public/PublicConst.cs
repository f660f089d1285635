namespace VALTATRA.Public
{
    #region -----------系统变量--------------

    /// <summary>
    /// 系统变量
    /// </summary>
    public class PublicConst
    {
        /// <summary>
        /// 数据库目录
        /// </summary>
        public const string DB_DIR = "\\database\\";
        /// <summary>
        /// 配置文件目录
        /// </summary>
        public const string CONFIG_DIR = "\\config\\";
        /// <summary>
        /// 照片根目录
        /// </summary>
        public const string PHOTO_DIR = "\\photo\\";
        /// <summary>
        /// 图片目录
        /// </summary>
        public const string IMG_DIR = "\\image\\";
        /// <summary>
        /// 乘客照片目录
        /// </summary>
        public const string PERSON_PHOTO_DIR = "\\photo\\person\\";
        /// <summary>
        /// 备份目录
        /// </summary>
        public const string BACKUP_DIR = "\\备份\\";


        /// <summary>
        /// 县市区数据文件
        /// </summary>
        public const string REGION_DBFILE = "\\database\\region.db3";
        /// <summary>
        /// 乘客数据文件
        /// </summary>
        public const string PERSON_DBFILE = "\\database\\Passenger.db3";
        /// <summary>
        /// 系统配置文件
        /// </summary>
        public const string CONFIG_DBFILE = "\\database\\Config.db3";
        /// <summary>
        /// 车次站点数据文件
        /// </summary>
        public const string STATION_DBFILE = "\\database\\Station.db3";
        
        /// <summary>
        /// 自动订单配置文件
        /// </summary>
        public const string ORDERCONFIG_FILE = "\\config\\OrderConfig.xml";
        /// <summary>
        /// 系统配置文件
        /// </summary>
        public const string CONFIG_FILE = "\\config\\Config.xml";
        /// <summary>
        /// 密钥配置文件
        /// </summary>
        public const string PERSONKEY_FILE = "\\config\\PersonKey.xml";
        /// <summary>
        /// 系统测试日志文件
        /// </summary>
        public const string TESTLOG_FILE = "\\config\\Log.xml";
    }
    #endregion
}
