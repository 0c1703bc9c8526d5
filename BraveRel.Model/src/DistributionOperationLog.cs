/*
 * Holds one logged change to distribution data: the manufacturer, customer and group it touched,
 * an operation name, the old and new name/value pairs, and who made it and when. Each property
 * reads and writes its own private field with no checks, so nothing is derived on assignment; only
 * IdStr and GrouIdStr are computed, as read-only text forms of the two long keys.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// distributionoperationlog:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class DistributionOperationLog
	{
		/// <summary>
		/// Leaves every field at its default, so both Guid keys start as Guid.Empty, Type and
		/// GrouId at 0, the strings at null and CreateTime at DateTime.MinValue until a caller
		/// fills them.
		/// </summary>
		public DistributionOperationLog()
		{}
		#region Model
		private long _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private int _type;
		private long _grouid;
		private string _opname;
		private string _oldname;
		private string _oldvalue;
		private string _newname;
		private string _newvalue;
		private DateTime _createtime;
		private string _creater;
		/// <summary>
		/// 自增长ID
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

        /// <summary>
        /// Computed from Id on every read, so it always matches the current key; Id 42 gives "42".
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
            get{ return _customerid;}
		}
		/// <summary>
		/// 类型
		/// </summary>
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		/// <summary>
		/// 组ID
		/// </summary>
		public long GrouId
		{
			set{ _grouid=value;}
			get{return _grouid;}
		}

        /// <summary>
        /// Same text form as IdStr but for GrouId; it has no setter and no backing field.
        /// </summary>
        public string GrouIdStr
        {
            get
            {
                return GrouId.ToString();
            }
        }

		/// <summary>
		/// 操作名称
		/// </summary>
		public string OpName
		{
			set{ _opname=value;}
			get{return _opname;}
		}
		/// <summary>
		/// 旧名称
		/// </summary>
		public string OldName
		{
			set{ _oldname=value;}
			get{return _oldname;}
		}
		/// <summary>
		/// 旧值
		/// </summary>
		public string OldValue
		{
			set{ _oldvalue=value;}
			get{return _oldvalue;}
		}
		/// <summary>
		/// 新名称
		/// </summary>
		public string NewName
		{
			set{ _newname=value;}
			get{return _newname;}
		}
		/// <summary>
		/// 新值
		/// </summary>
		public string NewValue
		{
			set{ _newvalue=value;}
			get{return _newvalue;}
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 添加人
		/// </summary>
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}
		#endregion Model

	}
}
