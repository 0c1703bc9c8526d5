/*
 * Stores one introduction text for joining, linked by Guid to both a parent manufacturer and a
 * manufacturer, along with its creation time and creator.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// joinintroduce:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class JoinIntroduce
	{
		public JoinIntroduce()
		{}
		#region Model
		private long _id;
		private Guid _parentmanufacturersid;
		private Guid _manufacturersid;
		private string _joincontent;
		private DateTime _createtime;
		private string _creator;
		/// <summary>
		/// ID
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		/// <summary>
		/// Computed from Id on every read, with no backing field; Id 15 gives "15".
		/// </summary>
		public string IdStr
		{
			get
			{
				return Id.ToString();
			}
		}
		/// <summary>
		/// 父厂家编号
		/// </summary>
		public Guid ParentManufacturersId
		{
			set{ _parentmanufacturersid=value;}
			get{return _parentmanufacturersid;}
		}
		/// <summary>
		/// 厂家编号
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		/// <summary>
		/// 内容
		/// </summary>
		public string JoinContent
		{
			// The content is kept as one string, and this class neither trims it nor checks its
			// length.
			set{ _joincontent=value;}
			get{return _joincontent;}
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
		/// 创建人
		/// </summary>
		public string Creator
		{
			set{ _creator=value;}
			get{return _creator;}
		}
		#endregion Model

	}
}
