/*
 * Holds one configuration entry: code, name and caption, a parent Guid for nesting, up to three
 * value strings with a value type, sort and default flags, and state. It also carries owner ids,
 * audit fields, an SMS template and a remark. Lists of staff data and customer data can be
 * attached to the entry, and both start null. Every member is a plain get/set pair with no
 * validation, so uniqueness of Code and the shape of any tree formed through ParentId are left to
 * the storing code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 系统设置实体类
    /// </summary>
    [Serializable]
	public  class SystemSetting
	{
	    private Guid _id;
		private string _code;
		private string _name;
		private string _caption;
		/// <summary>
		/// ParentId stays Guid.Empty until assigned.
		/// </summary>
		private Guid _parentid;
		/// <summary>
		/// Value, Value2 and Value3 are all strings, and ValueType is text too. Nothing here
		/// converts a value to the type ValueType names, so a reader must parse it itself, for
		/// example turning "10" into an int.
		/// </summary>
		private string _value;
		private string _value2;
		private string _value3;
		private string _valuetype;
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
		/// SMSTemplate is stored exactly as given; no placeholder substitution happens in this
		/// class.
		/// </summary>
		private string _smstemplate;
		private string _remark;
		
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
        /// 备用返回值3
        /// </summary>
        public string Value3
        {
            get { return _value3; }
            set { _value3 = value; }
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
		/// <summary>
		/// 短信内容模板
		/// </summary>
		public string SMSTemplate
		{
		    get {return _smstemplate;}
			set {_smstemplate = value;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
		    get {return _remark;}
			set {_remark = value;}
		}

        /// <summary>
        /// The setter stores the caller's list reference itself, so later changes made to that list
        /// show through StaffDataList.
        /// </summary>
        private IList<StaffData> _staffdatalist;

        /// <summary>
        /// 员工数据
        /// </summary>
        public IList<StaffData> StaffDataList
        {
            get { return _staffdatalist; }
            set { _staffdatalist = value; }
        }

        /// <summary>
        /// CustomerDataList is held the same way. Reading either list before it is assigned returns
        /// null, so callers must check before iterating.
        /// </summary>
        private IList<CustomerData> _customerdatalist;

        /// <summary>
        /// 客户数据
        /// </summary>
        public IList<CustomerData> CustomerDataList
        {
            get { return _customerdatalist; }
            set { _customerdatalist = value; }
        }
		
	}
}
