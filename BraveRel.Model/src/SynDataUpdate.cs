/*
 * Describes one data-sync change from a source manufacturer to a target manufacturer: the item id
 * as text, a category, an operation type, the creation time and a remark. ManuIdList and
 * ItemIdList are auto-properties with no initialiser, so they are null until assigned, and they
 * let one instance carry several manufacturers or items alongside the single SourceId, TargetId
 * and ItemId.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
	/// <summary>
	/// 数据同步变更表实体类
	/// </summary>
	[Serializable]
	public partial class SynDataUpdate
	{
		private long _id;
		private Guid _sourceid;
		private Guid _targetid;
		private string _itemid;
		private int _category;
		/// <summary>
		/// OperationType 0 is also the default, so an unset record reads as the add operation under
		/// the documented codes.
		/// </summary>
		private int _operationtype;
		private DateTime _createtime;
		private string _remark;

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
		/// 来源制造商
		/// </summary>
		public Guid SourceId
		{
			get { return _sourceid; }
			set { _sourceid = value; }
		}
		/// <summary>
		/// 目标制造商
		/// </summary>
		public Guid TargetId
		{
			get { return _targetid; }
			set { _targetid = value; }
		}
		public string ItemId
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		/// <summary>
		/// Category is a raw int with no codes defined in this class.
		/// </summary>
		public int Category
		{
			get { return _category; }
			set { _category = value; }
		}
		/// <summary>
		/// 操作类型(0:新增 1:编辑 2:删除)
		/// </summary>
		public int OperationType
		{
			get { return _operationtype; }
			set { _operationtype = value; }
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
		/// 备注
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

        /// <summary>
        /// 制造商列表
        /// </summary>
        public IList<Guid> ManuIdList { get; set; }

        /// <summary>
        /// 数据ID列表
        /// </summary>
        public IList<string> ItemIdList { get; set; }
	}
}
