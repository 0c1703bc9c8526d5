/*
 * Records one change to a distribution member as a before/after pair: a log type and name, old
 * name and value, new name and value, the creation time, the creator and a sort index, scoped by
 * tenant id and member id. Values are kept as text, so a numeric change such as a level going from
 * 1 to 2 would be stored as "1" and "2". Every string field starts as string.Empty, so an unset
 * side reads as empty rather than null.
 */
using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 会员操作日志
	/// </summary>
	[Serializable]
	public partial class DistributionMemberLog
	{
		private long _id;
		private Guid _affidataid = Guid.Empty;
		private long _distributionid;
		/// <summary>
		/// LogType is a bare int with no codes defined here, and it defaults to 0.
		/// </summary>
		private int _logtype;
		private string _logname = string.Empty;
		private string _oldname = string.Empty;
		private string _oldvalue = string.Empty;
		private string _newname = string.Empty;
		private string _newvalue = string.Empty;
		/// <summary>
		/// CreateTime starts at DateTime.MinValue, so an entry whose time was never set sorts
		/// before every real timestamp.
		/// </summary>
		private DateTime _createtime = DateTime.MinValue;
		private string _creater = string.Empty;
		/// <summary>
		/// SortIndex defaults to 0, so entries that never set it all tie when ordered by this
		/// value.
		/// </summary>
		private int _sortindex;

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
		/// 会员ID
		/// </summary>
		public long DistributionId
		{
			get { return _distributionid; }
			set { _distributionid = value; }
		}
		/// <summary>
		/// 日志类型
		/// </summary>
		public int LogType
		{
			get { return _logtype; }
			set { _logtype = value; }
		}
		/// <summary>
		/// 日志名称
		/// </summary>
		public string LogName
		{
			get { return _logname; }
			set { _logname = value; }
		}
		/// <summary>
		/// 旧名称
		/// </summary>
		public string OldName
		{
			get { return _oldname; }
			set { _oldname = value; }
		}
		/// <summary>
		/// 旧值
		/// </summary>
		public string OldValue
		{
			get { return _oldvalue; }
			set { _oldvalue = value; }
		}
		/// <summary>
		/// 新名称
		/// </summary>
		public string NewName
		{
			get { return _newname; }
			set { _newname = value; }
		}
		/// <summary>
		/// 新值
		/// </summary>
		public string NewValue
		{
			get { return _newvalue; }
			set { _newvalue = value; }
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
		/// 创建人
		/// </summary>
		public string Creater
		{
			get { return _creater; }
			set { _creater = value; }
		}
		/// <summary>
		/// 排序索引
		/// </summary>
		public int SortIndex
		{
			get { return _sortindex; }
			set { _sortindex = value; }
		}
	}
}
