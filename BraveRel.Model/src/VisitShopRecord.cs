/*
 * Logs one shop view with contact details and a list of viewed products, and turns CreateTime into
 * a recency label. ProList starts as an empty list, so items can be added straight away without a
 * null check.
 */
using System;
using System.Collections.Generic;


namespace BraveRel.Model
{
	/// <summary>
	/// 订货看板查看门店表实体类
	/// </summary>
	[Serializable]
	public partial class VisitShopRecord
    {
		private long _id;
		private long _shopid;
		private Guid _visitorid;
		private string _linkman;
		private string _linkphone;
		private string _logoname;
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
		/// 门店编号
		/// </summary>
		public long ShopId
		{
			get { return _shopid; }
			set { _shopid = value; }
		}
        public string ShopIdStr
        {
            get { return this.ShopId.ToString(); }
        }
        /// <summary>
        /// 查看产品列表
        /// </summary>
        public List<VisitProductData> ProList { get; set; } = new List<VisitProductData>();

        /// <summary>
        /// 访问者ID
        /// </summary>
        public Guid VisitorId
		{
			get { return _visitorid; }
			set { _visitorid = value; }
		}
		/// <summary>
		/// 联系人
		/// </summary>
		public string Linkman
		{
			get { return _linkman; }
			set { _linkman = value; }
		}
		/// <summary>
		/// 联系人电话
		/// </summary>
		public string LinkPhone
		{
			get { return _linkphone; }
			set { _linkphone = value; }
		}
		/// <summary>
		/// Logo名称
		/// </summary>
		public string LogoName
		{
			get { return _logoname; }
			set { _logoname = value; }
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
		/// <summary>
		/// VisitSKUQty is set independently and is not computed from ProList, so the two can
		/// differ.
		/// </summary>
		public int VisitSKUQty { get; set; }

        /// <summary>
		/// 最近浏览
		/// </summary>
		public string TimeTxt
        {
            get
            {
                string result = "";
                // Both dates are cut to midnight before subtracting, so days counts calendar days
                // in local time. For example, a view created yesterday at 23:59 and read today at
                // 00:01 gives 1, not 0.
                double days = Math.Floor(DateTime.Now.Date.Subtract(this.CreateTime.Date).TotalDays);
                // A count of 0 gives the today label, 1 to 30 gives the days-ago label, 31 to 60
                // the one-month label, and anything above 60 the long-absence label; 45 days, for
                // example, falls in the one-month branch. A negative count from a future
                // CreateTime also lands in the days-ago branch.
                if (days == 0)
                {
                    result = "最近一次浏览今天";
                }
                else if (days <= 30)
                {
                    // The {0:0} format prints days with no decimals, so 7 gives "最近一次浏览7天前".
                    result = string.Format("最近一次浏览{0:0}天前", days);
                }
                else if (days <= 60)
                {
                    result = "1个月前";
                }
                else
                {
                    // An unset CreateTime of DateTime.MinValue gives a very large day count and so
                    // ends up here.
                    result = "很久没来过";
                }
                return result;
            }
        }
    }
}
