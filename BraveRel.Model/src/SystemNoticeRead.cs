/*
 * Records a customer's reading of a notice, linking SysNoticeId and CustomerId by Guid with a
 * timestamp. It adds an int Type whose codes are not defined here. Every member is a plain get/set
 * pair with no checks.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 系统公告阅读记录
    /// </summary>
    [Serializable]
	public class SystemNoticeRead
	{
	    private Guid _id;
		private Guid _sysnoticeid;
		private Guid _customerid;
		private DateTime _createtime;
		private int _type;
		
		/// <summary>
		/// 系列ID
		/// </summary>
		public Guid Id
		{
		    get {return _id;}
			set {_id = value;}
		}
		/// <summary>
		/// 公告ID
		/// </summary>
		public Guid SysNoticeId
		{
		    get {return _sysnoticeid;}
			set {_sysnoticeid = value;}
		}
		/// <summary>
		/// 客户ID
		/// </summary>
		public Guid CustomerId
		{
		    get {return _customerid;}
			set {_customerid = value;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
		    get {return _createtime;}
			set {_createtime = value;}
		}
		/// <summary>
		/// Type defaults to 0 when a record is created without setting it.
		/// </summary>
		public int Type
		{
		    get {return _type;}
			set {_type = value;}
		}
	}
}
