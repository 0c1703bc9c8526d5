/*
 * Holds one localized text entry keyed by Code, with Chinese and English titles, the page that
 * uses it, a remark, a language type code and a Guid link to manufacturer data.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// language:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class Language
	{
		public Language()
		{}
		#region Model
		private long _code;
		private string _titlecn;
		private string _titleen;
		/// <summary>
		/// An int code; which page each number means is decided outside this class.
		/// </summary>
		private int _pageid;
		private string _remark;
		private int _type;
		/// <summary>
		/// 系统编码
		/// </summary>
		public long Code
		{
			set{ _code=value;}
			get{return _code;}
		}

        /// <summary>
        /// String form of Code, which serves as the key here in place of an Id; Code 1001 reads as
        /// "1001".
        /// </summary>
        public string CodeStr
        {
            get
            {
                return Code.ToString();
            }
        }
		/// <summary>
		/// 中文名称
		/// </summary>
		public string TitleCN
		{
			set{ _titlecn=value;}
			get{return _titlecn;}
		}
		/// <summary>
		/// 英文名称
		/// </summary>
		public string TitleEN
		{
			set{ _titleen=value;}
			get{return _titleen;}
		}
		/// <summary>
		/// 页面标识（确定由哪个页面使用）
		/// </summary>
		public int PageId
		{
			set{ _pageid=value;}
			get{return _pageid;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		/// <summary>
		/// 类型（标识是什么语言的数据）
		/// </summary>
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
        /// <summary>
        /// 厂家数据ID
        /// </summary>
        public Guid QuarazoDataId { get; set; }
		#endregion Model

	}
}
