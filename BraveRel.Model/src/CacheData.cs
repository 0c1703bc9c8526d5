/*
 * Stores one cached text entry keyed by a long id together with its creation time, and each
 * property passes straight through to its field.
 */
using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 缓存数据实体类
	/// </summary>
	[Serializable]
	public partial class CacheData
	{
		private long _id;
		private string _cachecontent;
		private DateTime _createtime;

		/// <summary>
		/// 编号
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Read-only text form of Id that is recomputed on every read, so it follows later changes
		/// to Id; for example, Id 42 gives "42".
		/// </summary>
		public string IdStr
		{
			get { return this.Id.ToString(); }
		}
		/// <summary>
		/// 缓存内容
		/// </summary>
		public string CacheContent
		{
			get { return _cachecontent; }
			set { _cachecontent = value; }
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			get { return _createtime; }
			set { _createtime = value; }
		}
	}
}
