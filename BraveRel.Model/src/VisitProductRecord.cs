/*
 * Logs one product view: the product id, an affiliation id held as a string, the visitor's Guid, a
 * source code, a remark, the time and a release flag. IdStr and ProductIdStr render the long ids
 * as text.
 */
using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 订货看板查看产品表实体类
	/// </summary>
	[Serializable]
	public partial class VisitProductRecord
    {
		private long _id;
		private long _productid;
		/// <summary>
		/// AffiliationId is text while VisitorId is a Guid, so matching it against Guid-typed ids
		/// needs a conversion.
		/// </summary>
		private string _affiliationid;
		private Guid _visitorid;
		/// <summary>
		/// Source defaults to 0, the only documented value, so an unset record already reads as
		/// coming from that source.
		/// </summary>
		private int _source;
		private string _remark;
		private DateTime _createtime;
		private bool _release;

		/// <summary>
		/// 编号
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		public string IdStr
		{
			get { return this.Id.ToString(); }
		}
		/// <summary>
		/// 产品编号
		/// </summary>
		public long ProductId
		{
			get { return _productid; }
			set { _productid = value; }
		}
        public string ProductIdStr
        {
            get { return this.ProductId.ToString(); }
        }
        /// <summary>
        /// 机构编号
        /// </summary>
        public string AffiliationId
		{
			get { return _affiliationid; }
			set { _affiliationid = value; }
		}
		/// <summary>
		/// 访问者ID
		/// </summary>
		public Guid VisitorId
		{
			get { return _visitorid; }
			set { _visitorid = value; }
		}
		/// <summary>
		/// 来源(0:订货看板)
		/// </summary>
		public int Source
		{
			get { return _source; }
			set { _source = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			get { return _createtime; }
			set { _createtime = value; }
		}
		/// <summary>
		/// 是否发布
		/// </summary>
		public bool Release
		{
			get { return _release; }
			set { _release = value; }
		}
	}
}
