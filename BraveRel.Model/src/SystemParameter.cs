using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 参数
    /// </summary>
    [Serializable]
	public class SystemParameter
	{
	    /// <summary>
	    /// A parameter is a tree node through ParentId; a root is shown by Guid.Empty unless the
	    /// caller sets another value. Value and Value2 are strings whatever ValueType says, so
	    /// callers parse them.
	    /// </summary>
	    private Guid _id;
		private string _code;
		private string _name;
		private string _caption;
		private Guid _parentid;
		private string _value;
		private string _value2;
		private string _valuetype;
		/// <summary>
		/// SortNumber orders siblings. IsDefault and State are separate fields that nothing here
		/// keeps in line with each other.
		/// </summary>
		private int _sortnumber;
		private bool _isdefault;
		private int _state;
		private Guid _manufacturersid;
		private Guid _customerid;
		private string _creater;
		private DateTime _createddate;
		private string _modifier;
		private DateTime _modifierdate;
		private int _type;
		
		/// <summary>
		/// 主键
		/// </summary>
		public Guid Id
		{
		    get {return _id;}
			set {_id = value;}
		}
		/// <summary>
		/// 编码
		/// </summary>
		public string Code
		{
		    get {return _code;}
			set {_code = value;}
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
		    get {return _name;}
			set {_name = value;}
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string Caption
		{
		    get {return _caption;}
			set {_caption = value;}
		}
		/// <summary>
		/// 父Id
		/// </summary>
		public Guid ParentId
		{
		    get {return _parentid;}
			set {_parentid = value;}
		}
		/// <summary>
		/// 返回值
		/// </summary>
		public string Value
		{
		    get {return _value;}
			set {_value = value;}
		}
        /// <summary>
        /// 备用返回值2
        /// </summary>
        public string Value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }
		/// <summary>
		/// 返回值类型
		/// </summary>
		public string ValueType
		{
		    get {return _valuetype;}
			set {_valuetype = value;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int SortNumber
		{
		    get {return _sortnumber;}
			set {_sortnumber = value;}
		}
		/// <summary>
		/// 默认值
		/// </summary>
		public bool IsDefault
		{
		    get {return _isdefault;}
			set {_isdefault = value;}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int State
		{
		    get {return _state;}
			set {_state = value;}
		}
		/// <summary>
		/// 品牌商Id
		/// </summary>
		public Guid ManufacturersId
		{
		    get {return _manufacturersid;}
			set {_manufacturersid = value;}
		}
		/// <summary>
		/// 客户Id
		/// </summary>
		public Guid CustomerId
		{
		    get {return _customerid;}
			set {_customerid = value;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string Creater
		{
		    get {return _creater;}
			set {_creater = value;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreatedDate
		{
		    get {return _createddate;}
			set {_createddate = value;}
		}
		/// <summary>
		/// 修改人
		/// </summary>
		public string Modifier
		{
		    get {return _modifier;}
			set {_modifier = value;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		public DateTime ModifierDate
		{
		    get {return _modifierdate;}
			set {_modifierdate = value;}
		}
		/// <summary>
		/// 类型
		/// </summary>
		public int Type
		{
		    get {return _type;}
			set {_type = value;}
		}
	}
}
