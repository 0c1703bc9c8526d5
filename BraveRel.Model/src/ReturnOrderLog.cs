/*
 * Models one log entry for a return order: which return order it concerns, who acted, when, the
 * behavior label, the log text and a soft-delete flag. Each long id has a read-only Str property
 * computed from it on each read, so the text and the number always agree.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// 退款单操作日志表
	/// </summary>
	[Serializable]
	public class ReturnOrderLog
	{
		#region Model
		private long _id;
		private long _returnorderid;
		private long _manufacturersid;
		private DateTime _createtime;
		private string _behavior;
		private string _logcontent;
		private bool _release;
		/// <summary>
		/// 主键
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}
        public string IdStr
        {
            get { return this.Id.ToString(); }
        }
		/// <summary>
		/// 退款单Id
		/// </summary>
		public long ReturnOrderId
		{
			set{ _returnorderid=value;}
			get{return _returnorderid;}
		}
        public string ReturnOrderIdStr
        {
            get { return this.ReturnOrderId.ToString(); }
        }
		/// <summary>
		/// 操作人
		/// </summary>
		public long ManufacturersId
		{
			// ManufacturersId is a long here, while StaffData, UnitData and LoginData hold
			// ManufacturersId as a Guid, so values cannot be copied between them directly.
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
        public string ManufacturersIdStr
        {
            get { return this.ManufacturersId.ToString(); }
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
		/// 行为
		/// </summary>
		public string Behavior
		{
			set{ _behavior=value;}
			get{return _behavior;}
		}
		/// <summary>
		/// 日志内容
		/// </summary>
		public string LogContent
		{
			set{ _logcontent=value;}
			get{return _logcontent;}
		}
		/// <summary>
		/// 删除 true已删除 false未删除
		/// </summary>
		public bool Release
		{
			// Starts false, so a new entry counts as not deleted.
			set{ _release=value;}
			get{return _release;}
		}
		#endregion Model

	}
}
