/*
 * Stores one distribution settings rule for a manufacturer and customer: its name, distribution
 * level, commission setting and rule text, switches for self purchase, audit and automatic payout,
 * the payout delay, and audit fields. Every member is a direct get/set over a field, with two
 * exceptions. IdStr is computed on read, and Status is an auto-property with its own hidden field.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// distributionsettingrule:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class DistributionSettingRule
	{
		/// <summary>
		/// Numeric and flag fields start at 0 and false, so a new rule is unreleased and has
		/// IsAutoPay off until set.
		/// </summary>
		public DistributionSettingRule()
		{}
		#region Model
		private long _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private string _name;
		private int _dislevel;
		/// <summary>
		/// Kept as a plain int; no allowed range is checked here.
		/// </summary>
		private int _commissionsetting;
		private string _commissionrule;
		private bool _ispurchaseself;
		private bool _isaudit;
		private bool _isautopay;
		/// <summary>
		/// Held as decimal, so the day count may be fractional, for example 1.5; no range is
		/// enforced here.
		/// </summary>
		private decimal _autopaytime;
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
        /// Read-only text form of Id, rebuilt on every access.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }

        /// <summary>
        /// Separate from Release and kept in a compiler-generated field; it defaults to 0.
        /// </summary>
        public int Status { get; set; }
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
        /// 规则名称
		/// </summary>
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 分销等级
		/// </summary>
		public int DisLevel
		{
			set{ _dislevel=value;}
			get{return _dislevel;}
		}
		/// <summary>
		/// 佣金设置
		/// </summary>
		public int CommissionSetting
		{
			set{ _commissionsetting=value;}
			get{return _commissionsetting;}
		}
		/// <summary>
		/// 佣金规则
		/// </summary>
		public string CommissionRule
		{
			// Free text whose format this class does not check.
			set{ _commissionrule=value;}
			get{return _commissionrule;}
		}
		/// <summary>
		/// 是否允许自购买
		/// </summary>
		public bool IsPurchaseSelf
		{
			set{ _ispurchaseself=value;}
			get{return _ispurchaseself;}
		}
		/// <summary>
		/// 是否审核
		/// </summary>
		public bool IsAudit
		{
			set{ _isaudit=value;}
			get{return _isaudit;}
		}
		/// <summary>
		/// 是否自动提现
		/// </summary>
		public bool IsAutoPay
		{
			set{ _isautopay=value;}
			get{return _isautopay;}
		}
		/// <summary>
		/// 自动提现时间(天)
		/// </summary>
		public decimal AutoPayTime
		{
			set{ _autopaytime=value;}
			get{return _autopaytime;}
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
