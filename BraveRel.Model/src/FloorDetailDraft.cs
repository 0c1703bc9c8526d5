/*
 * Holds one item of a draft floor. It stores the floor it belongs to, an item key kept as text,
 * image, link and caption text, a sort position, type and flag codes, a parameter floor link and
 * three free value slots. Properties pass straight to their fields, and the Str members return
 * string forms of the keys.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// floordetaildraft:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class FloorDetailDraft
	{
		public FloorDetailDraft()
		{}
		#region Model
		private long _id;
		private long _floorid;
		private string _itemid;
		private string _imgurl;
		private string _linkurl;
		private int _sortnumber;
		private int _type;
        private int _flag;
		private string _imgtext;
        private long _parameterfloorid;
        private string _value1;
        private string _value2;
        private string _value3;
		/// <summary>
		/// 自增长ID
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
		/// <summary>
		/// 楼层ID
		/// </summary>
		public long FloorId
		{
			set{ _floorid=value;}
			get{return _floorid;}
		}

        public string FloorIdStr
        {
            get
            {
                return FloorId.ToString();
            }
        }
		/// <summary>
		/// 子项ID
		/// </summary>
		public string ItemId
		{
			set{ _itemid=value;}
			get{return _itemid;}
		}

        /// <summary>
        /// Returns ItemId unchanged, or an empty string when it is null, so callers never get null
        /// here; ToString on a string returns the same text.
        /// </summary>
        public string ItemIdStr
        {
            get
            {
                if (ItemId != null)
                {
                    return ItemId.ToString();
                }
                return "";
            }
        }

		/// <summary>
		/// 图片地址
		/// </summary>
		public string ImgUrl
		{
			set{ _imgurl=value;}
			get{return _imgurl;}
		}
		/// <summary>
		/// 链接地址
		/// </summary>
		public string LinkUrl
		{
			set{ _linkurl=value;}
			get{return _linkurl;}
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public int SortNumber
		{
			set{ _sortnumber=value;}
			get{return _sortnumber;}
		}
		/// <summary>
		/// 适用范围  10编辑 20产品分类 30产品列表
		/// </summary>
		public int Type
		{
			// The 10/20/30 codes listed here differ from the 1/2/3 codes on FloorDraft.Type, so
			// the two fields do not share values.
			set{ _type=value;}
			get{return _type;}
		}
		/// <summary>
		/// 标识
		/// </summary>
		public int Flag
		{
			set{ _flag=value;}
			get{return _flag;}
		}
		/// <summary>
		/// 图片文字区数据格式为  标题|副标题|推广词|其他
		/// </summary>
		public string ImgText
		{
			// The parts are separated by '|' as shown above, but this class neither splits nor
			// checks them, so "A|B" is stored as is without the later parts.
			set{ _imgtext=value;}
			get{return _imgtext;}
		}
		/// <summary>
		/// 参数列表父级Id
		/// </summary>
		public long ParameterFloorId
		{
			set{ _parameterfloorid=value;}
			get{return _parameterfloorid;}
		}

        public string ParameterFloorIdStr
        {
            get
            {
                return ParameterFloorId.ToString();
            }
        }

		/// <summary>
		/// Value1 to Value3 carry no fixed meaning in this class and default to null.
		/// </summary>
		public string Value1
		{
			set{ _value1=value;}
			get{return _value1;}
		}

		public string Value2
		{
			set{ _value2=value;}
			get{return _value2;}
		}

		public string Value3
		{
			set{ _value3=value;}
			get{return _value3;}
		}
		#endregion Model

	}
}
