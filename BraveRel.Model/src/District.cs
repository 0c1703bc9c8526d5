/*
 * Models one area in a tree of districts: Parent holds the Id of the enclosing area and Type holds
 * a category code.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// district:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class District
	{
		public District()
		{}
		#region Model
		private long _id;
		private string _areaname;
		private long _parent;
		private int _type;
		/// <summary>
		/// 自增长ID
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

        /// <summary>
        /// Text form of Id, with no backing field.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
		/// <summary>
		/// 地区名称
		/// </summary>
		public string AreaName
		{
			set{ _areaname=value;}
			get{return _areaname;}
		}
		/// <summary>
		/// 父级ID
		/// </summary>
		public long Parent
		{
			set{ _parent=value;}
			get{return _parent;}
		}

		/// <summary>
		/// Computed from Parent on read, so a Parent of 0 gives "0" rather than an empty string.
		/// </summary>
		public string ParentStr 
		{
			get
			{
				return Parent.ToString();
			}
		}
		/// <summary>
		/// 项目类别
		/// </summary>
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		#endregion Model

	}
}
