/*
 * Stores one invite-code scan: tenant id, scan time, the WXOpenId value, which staff member or
 * distributor the code belongs to, the staff id recorded on success, a success flag and the
 * creator. Unlike most entities here, its string fields start as string.Empty rather than null,
 * and it has no IdStr text form.
 */
using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 会员邀请记录
	/// </summary>
	[Serializable]
	public partial class DistributionInviteRecord
	{
		private long _id;
		private Guid _affidataid = Guid.Empty;
		/// <summary>
		/// ScanTime starts at DateTime.MinValue, so an unset scan time is not null and reads as
		/// that minimum date.
		/// </summary>
		private DateTime _scantime = DateTime.MinValue;
		private string _wxopenid = string.Empty;
		/// <summary>
		/// CodeToStaffId is a string while StaffId is a Guid, so comparing the code's staff member
		/// with the recorded staff member needs a conversion.
		/// </summary>
		private string _codetostaffid = string.Empty;
		private long _codetodistributionid;
		private Guid _staffid = Guid.Empty;
		/// <summary>
		/// Release defaults to false, so a record counts as unsuccessful until it is set.
		/// </summary>
		private bool _release;
		private string _creater= string.Empty;

		/// <summary>
		/// 编号
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// 租户编号
		/// </summary>
		public Guid QuarazoDataId
		{
			get { return _affidataid; }
			set { _affidataid = value; }
		}
		/// <summary>
		/// 扫码时间
		/// </summary>
		public DateTime ScanTime
		{
			get { return _scantime; }
			set { _scantime = value; }
		}
		/// <summary>
		/// 微信OpenID
		/// </summary>
		public string WXOpenId
		{
			get { return _wxopenid; }
			set { _wxopenid = value; }
		}
		/// <summary>
		/// 生成码的客服ID
		/// </summary>
		public string CodeToStaffId
		{
			get { return _codetostaffid; }
			set { _codetostaffid = value; }
		}
		/// <summary>
		/// 生成码的会员ID
		/// </summary>
		public long CodeToDistributionId
		{
			get { return _codetodistributionid; }
			set { _codetodistributionid = value; }
		}
		/// <summary>
		/// 邀请成功的员工ID
		/// </summary>
		public Guid StaffId
		{
			get { return _staffid; }
			set { _staffid = value; }
		}
		/// <summary>
		/// 是否会员邀请成功
		/// </summary>
		public bool Release
		{
			get { return _release; }
			set { _release = value; }
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string Creater
		{
			get { return _creater; }
			set { _creater = value; }
		}
	}
}
