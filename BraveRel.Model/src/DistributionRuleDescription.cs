using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
namespace BraveRel.Model
{
	/// <summary>
	/// distributionruledescription:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class DistributionRuleDescription
	{
		/// <summary>
		/// Release starts false and both timestamps at DateTime.MinValue until set.
		/// </summary>
		public DistributionRuleDescription()
		{}
		#region Model
		private long _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private string _title;
        private int _imgsource;
		private string _imgpath;
        private string _descriptioncontent;
		private bool _release;
		private string _creater;
		private DateTime _createtime;
		private string _modifier;
		private DateTime _updatetime;
		/// <summary>
		/// 自增长ID
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

        /// <summary>
        /// Derived from Id on each read, so it has no backing field.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
		/// <summary>
		/// 厂家ID
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		/// <summary>
		/// 客户ID
		/// </summary>
		public Guid CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		/// <summary>
		/// 标题
		/// </summary>
		[StringLength(8, MinimumLength = 3, ErrorMessage = "标题长度不正确")]
		public string Title
		{
			// Assigning does not enforce the limit: a Title of 2 or 9 characters is stored as
			// given and only fails once validated. Titles of 3 to 8 characters pass, and null
			// passes too, since no Required attribute is set.
			set{ _title=value;}
			get{return _title;}
		}
		/// <summary>
		/// 图片来源
		/// </summary>
		public int ImgSource
		{
			set{ _imgsource=value;}
			get{return _imgsource;}
		}
		/// <summary>
		/// 图片地址
		/// </summary>
		public string ImgPath
		{
			set{ _imgpath=value;}
			get{return _imgpath;}
		}
		/// <summary>
		/// 描述内容
		/// </summary>
		public string DescriptionContent
		{
			set{ _descriptioncontent=value;}
			get{return _descriptioncontent;}
		}
		/// <summary>
		/// 是否发布
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 修改人
		/// </summary>
		public string Modifier
		{
			set{ _modifier=value;}
			get{return _modifier;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime UpdateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		#endregion Model

	}
}
