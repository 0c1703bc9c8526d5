/*
 * Holds one join application: manufacturer, customer and applicant keys, contact details, company
 * information, the stated reason, a remark, the referrer and the creation time. Mobile is stored
 * as a long with validation attributes, and MobileStr gives its text form. Every other field is an
 * unchecked value behind a get/set property.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// joininfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
	[Serializable]
	public partial class JoinInfo
	{
		/// <summary>
		/// Mobile starts at 0 and every string field at null until set.
		/// </summary>
		public JoinInfo()
		{}
		#region Model
		private Guid _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private Guid _proposerid;
		private long _mobile;
		/// <summary>
		/// Free text with no format rule, unlike Mobile.
		/// </summary>
		private string _phone;
		private string _companyname;
		private string _email;
		private string _linkman;
		private string _job;
		private string _address;
		private string _joincause;
		private string _remark;
		private string _companywebsite;
		private string _referrer;
		private DateTime _createtime;
		/// <summary>
		/// ID
		/// </summary>
		public Guid Id
		{
			set{ _id=value;}
			get{return _id;}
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
		/// 客户Id
		/// </summary>
		public Guid CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		/// <summary>
		/// 申请人Id
		/// </summary>
		public Guid ProposerId
		{
			set{ _proposerid=value;}
			get{return _proposerid;}
		}
		/// <summary>
		/// 手机
		/// </summary>
        [Required(ErrorMessage = "手机号码不能为空")]
        [RegularExpression("^1[3458][0-9]{9}$", ErrorMessage = "手机号格式不正确")]
		public long Mobile
		{
			// The pattern is tested against the number's text form: 13812345678 matches,
			// 12812345678 fails on its second digit, and the default 0 fails because it lacks the
			// leading 1 and ten further digits.
			set{ _mobile=value;}
			get{return _mobile;}
		}

		public string MobileStr
		{
			get
			{
				// Rebuilt from Mobile on each read; a long has no leading zeros, so 0 reads as
				// "0".
				return Mobile.ToString();
			}
		}
		/// <summary>
		/// 电话
		/// </summary>
		public string Phone
		{
			set{ _phone=value;}
			get{return _phone;}
		}
		/// <summary>
		/// 公司名称
		/// </summary>
		public string CompanyName
		{
			set{ _companyname=value;}
			get{return _companyname;}
		}
		/// <summary>
		/// 电子邮箱
		/// </summary>
		public string Email
		{
			set{ _email=value;}
			get{return _email;}
		}
		/// <summary>
		/// 联系人
		/// </summary>
		public string Linkman
		{
			set{ _linkman=value;}
			get{return _linkman;}
		}
		/// <summary>
		/// 职位
		/// </summary>
		public string Job
		{
			set{ _job=value;}
			get{return _job;}
		}
		/// <summary>
		/// 公司位置
		/// </summary>
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// 加盟原因
		/// </summary>
		public string JoinCause
		{
			set{ _joincause=value;}
			get{return _joincause;}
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
		/// 公司网站
		/// </summary>
		public string CompanyWebsite
		{
			set{ _companywebsite=value;}
			get{return _companywebsite;}
		}
		/// <summary>
		/// 推荐人
		/// </summary>
		public string Referrer
		{
			// Stored as text, not as a key to another record.
			set{ _referrer=value;}
			get{return _referrer;}
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		#endregion Model

	}
}
