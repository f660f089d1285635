 
/*
 * Carries one monitored-person record as plain text values: each public F_-prefixed property reads
 * or writes exactly one private field of the same base name, with no parsing, trimming or
 * validation. Dates, the stop flag and codes are therefore kept as strings, and any interpretation
 * or format check is left to whoever fills or reads the object. No member depends on another, the
 * properties share no state beyond their own field, and they may be set in any order.
 */
namespace VALTATRA.Main.Model
{
	/// <summary>
	/// Has only the implicit parameterless constructor, so a new instance starts with every field
	/// null until its property is assigned.
	/// </summary>
	public class KeyPersonInfo
	{
		#region 实体属性

		/// <summary>
		/// Backs F_ID; every field is private and reached only through its paired property, which
		/// returns and stores the value exactly as given.
		/// </summary>
		private string ID;
        
		/// <summary>
		/// Backs F_CARDID; the 18-digit length named in its summary is not checked anywhere in this
		/// class, so shorter, longer or empty strings are stored unchanged.
		/// </summary>
		private string CARDID;
        
		private string NAME;
        
		private string NAME_PY;
        
		private string AGNAME;

        private string SEX;
        
		/// <summary>
		/// Birth date is kept as text, so no date format is fixed here and an unparsable value is
		/// accepted without error.
		/// </summary>
		private string BIRTHDAY;

        private string NATION;
        
		private string HOME_REGION;
        
		private string HOME_ADDRESS;
        
		private string NOW_REGION;
        
		private string NOW_ADDRESS;
        
		/// <summary>
		/// Start and end of monitoring are separate strings, so nothing ensures the end is later
		/// than the start or that either is a valid date.
		/// </summary>
		private string TRACE_START;
        
		private string TRACE_END;
        
		private string TRACE_REGION;
        
		private string TRACE_ORG;
        
		private string TRACER;
        
		private string TRACER_AT;
        
		private string TRACE_REASON;
        
		private string CASE_TYPE;
        
		private string EFFECT_REGION;
        
		/// <summary>
		/// Backs F_IS_STOP; the summary gives 1 for stopped and 0 for not, but any string,
		/// including null, is stored, and a test such as F_IS_STOP == "1" is false for null, "0"
		/// and any other text.
		/// </summary>
		private string IS_STOP;
        
		private string ADD_TIME;
        
		private string ADD_PERSON;
        
		/// <summary>
		/// Setting other properties does not touch MODIFY_TIME; it changes only when F_MODIFY_TIME
		/// itself is assigned.
		/// </summary>
		private string MODIFY_TIME;

		/// <summary>
		/// 标识
		/// </summary>
		public string F_ID
		{
			get{ return this.ID;}
			set{ this.ID = value;}		
		}
		
		/// <summary>
		/// 18位身份证号
		/// </summary>
		public string F_CARDID
		{
			get{ return this.CARDID;}
			set{ this.CARDID = value;}		
		}
		
		/// <summary>
		/// 姓名
		/// </summary>
		public string F_NAME
		{
			get{ return this.NAME;}
			set{ this.NAME = value;}		
		}
		
		/// <summary>
		/// 姓名拼音
		/// </summary>
		public string F_NAME_PY
		{
			get{ return this.NAME_PY;}
			set{ this.NAME_PY = value;}		
		}
		
		/// <summary>
		/// 曾用名
		/// </summary>
		public string F_AGNAME
		{
			get{ return this.AGNAME;}
			set{ this.AGNAME = value;}		
		}

		/// <summary>
		/// 性别
		/// </summary>
		public string F_SEX
		{
			get{ return this.SEX;}
			set{ this.SEX = value;}		
		}
		
		/// <summary>
		/// 出生日期
		/// </summary>
		public string F_BIRTHDAY
		{
			get{ return this.BIRTHDAY;}
			set{ this.BIRTHDAY = value;}		
		}

		/// <summary>
		/// 民族
		/// </summary>
        public string F_NATION
        {
            get { return this.NATION; }
            set { this.NATION = value; }
        }
		
		/// <summary>
		/// 户籍所在地区
		/// </summary>
		public string F_HOME_REGION
		{
			get{ return this.HOME_REGION;}
			set{ this.HOME_REGION = value;}		
		}
		
		/// <summary>
		/// 户籍所在地址
		/// </summary>
		public string F_HOME_ADDRESS
		{
			get{ return this.HOME_ADDRESS;}
			set{ this.HOME_ADDRESS = value;}		
		}
		
		/// <summary>
		/// 目前居住地区
		/// </summary>
		public string F_NOW_REGION
		{
			get{ return this.NOW_REGION;}
			set{ this.NOW_REGION = value;}		
		}
		
		/// <summary>
		/// 目前居住详址
		/// </summary>
		public string F_NOW_ADDRESS
		{
			get{ return this.NOW_ADDRESS;}
			set{ this.NOW_ADDRESS = value;}		
		}
		
		/// <summary>
		/// 布控开始时间
		/// </summary>
		public string F_TRACE_START
		{
			get{ return this.TRACE_START;}
			set{ this.TRACE_START = value;}		
		}
		
		/// <summary>
		/// 布控结束时间
		/// </summary>
		public string F_TRACE_END
		{
			get{ return this.TRACE_END;}
			set{ this.TRACE_END = value;}		
		}
		
		/// <summary>
		/// 布控地区
		/// </summary>
		public string F_TRACE_REGION
		{
			get{ return this.TRACE_REGION;}
			set{ this.TRACE_REGION = value;}		
		}

        /// <summary>
        /// 所属系统
        /// </summary>
        public string F_TRACE_ORG
		{
			get{ return this.TRACE_ORG;}
			set{ this.TRACE_ORG = value;}		
		}
		
		/// <summary>
		/// 布控人姓名
		/// </summary>
		public string F_TRACER
		{
			get{ return this.TRACER;}
			set{ this.TRACER = value;}		
		}
		
		/// <summary>
		/// 布控人单号
		/// </summary>
		public string F_TRACER_AT
		{
			get{ return this.TRACER_AT;}
			set{ this.TRACER_AT = value;}		
		}
		
		/// <summary>
		/// 布控原因
		/// </summary>
		public string F_TRACE_REASON
		{
			get{ return this.TRACE_REASON;}
			set{ this.TRACE_REASON = value;}		
		}
		
		/// <summary>
		/// 案件类别
		/// </summary>
		public string F_CASE_TYPE
		{
			get{ return this.CASE_TYPE;}
			set{ this.CASE_TYPE = value;}		
		}
		
		/// <summary>
		/// 有效地区
		/// </summary>
		public string F_EFFECT_REGION
		{
			get{ return this.EFFECT_REGION;}
			set{ this.EFFECT_REGION = value;}		
		}

		/// <summary>
		/// 是否中止布控( 1：是,0：否)
		/// </summary>
		public string F_IS_STOP
		{
			get{ return this.IS_STOP;}
			set{ this.IS_STOP = value;}		
		}

		/// <summary>
		/// 新建时间
		/// </summary>
		public string F_ADD_TIME
		{
			get{ return this.ADD_TIME;}
			set{ this.ADD_TIME = value;}		
		}
		
		/// <summary>
		/// 新建人
		/// </summary>
		public string F_ADD_PERSON
		{
			get{ return this.ADD_PERSON;}
			set{ this.ADD_PERSON = value;}		
		}
		
		/// <summary>
		/// 修改时间
		/// </summary>
		public string F_MODIFY_TIME
		{
			get{ return this.MODIFY_TIME;}
			set{ this.MODIFY_TIME = value;}		
		}

		#endregion

	}
}
