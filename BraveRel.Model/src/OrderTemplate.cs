/*
 * Describes one print template for a manufacturer, linked to an AffiliationId. It holds the
 * template name, file name and 64-bit Size, a category, and a flag for printing the title on each
 * page. The sheet is described by a named size plus a direction and a decimal width and height.
 * The template also has a default flag, a sort number, a creator, a time and a remark. Each
 * property is a plain get/set; only IdStr and SizeStr are derived, rendering Id and Size as text
 * on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary> 
    /// 打印模板(OrderTemplate)实体类
    /// </summary>
    [Serializable]
    public class OrderTemplate
    {
        #region 字段定义
        private Int64 _id;
        private Guid _manufacturersid;
        /// <summary>
        /// _affiliationid is a Guid separate from _manufacturersid and stays Guid.Empty until it is
        /// set.
        /// </summary>
        private Guid _affiliationid;
        private string _templatename;
        private string _filename;
        private Int32 _category;
        /// <summary>
        /// _size is Int64 and is also exposed as text through SizeStr.
        /// </summary>
        private Int64 _size;
        private bool _isprinttitleofpage;
        /// <summary>
        /// _sheetsize is a name kept beside _sheetsize_w and _sheetsize_h. Nothing here derives the
        /// numbers from the name or checks that they match.
        /// </summary>
        private string _sheetsize;
        /// <summary>
        /// _sheetdirection is a bare integer with no mapping in this class.
        /// </summary>
        private Int32 _sheetdirection;
        /// <summary>
        /// Width and height are decimals with no unit or range check, so 0 or negative values are
        /// stored as given.
        /// </summary>
        private Decimal _sheetsize_w;
        private Decimal _sheetsize_h;
        /// <summary>
        /// _isdefault belongs to this instance only; nothing here limits each manufacturer to a
        /// single default template.
        /// </summary>
        private bool _isdefault;
        /// <summary>
        /// _sortnumber is only stored, and nothing here prevents ties or gaps.
        /// </summary>
        private Int32 _sortnumber;
        private string _creater;
        private DateTime _createtime;
        private string _remark;
        #endregion

        #region 构造函数
        /// <summary>
        /// 打印模板(OrderTemplate)构造函数
        /// </summary>
        public OrderTemplate()
        {
        }
        #endregion

        #region 属性

        /// <summary>
        /// Id
        /// </summary>
        public Int64 Id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// IdStr
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        /// <summary>
        /// ManufacturersId
        /// </summary>
        public Guid ManufacturersId{ get{ return _manufacturersid;} set {_manufacturersid=value;} }
        
        /// <summary>
        /// AffiliationId
        /// </summary>
        public Guid AffiliationId{ get{ return _affiliationid;} set {_affiliationid=value;} }
        
        /// <summary>
        /// TemplateName
        /// </summary>
        public string TemplateName{ get{ return _templatename;} set {_templatename=value;} }
        
        /// <summary>
        /// FileName
        /// </summary>
        public string FileName{ get{ return _filename;} set {_filename=value;} }
        
        /// <summary>
        /// Category
        /// </summary>
        public Int32 Category{ get{ return _category;} set {_category=value;} }
        
        /// <summary>
        /// Size
        /// </summary>
        public Int64 Size{ get{ return _size;} set {_size=value;} }
        /// <summary>
        /// Text of Size, rebuilt on each read, so 20480 gives "20480".
        /// </summary>
        public string SizeStr { get { return Size.ToString(); } }
        /// <summary>
        /// IsPrintTitleOfPage
        /// </summary>
        public bool IsPrintTitleOfPage{ get{ return _isprinttitleofpage;} set {_isprinttitleofpage=value;} }
        
        /// <summary>
        /// SheetSize
        /// </summary>
        public string SheetSize{ get{ return _sheetsize;} set {_sheetsize=value;} }
        
        /// <summary>
        /// SheetDirection
        /// </summary>
        public Int32 SheetDirection{ get{ return _sheetdirection;} set {_sheetdirection=value;} }
        
        /// <summary>
        /// SheetSize_W
        /// </summary>
        public Decimal SheetSize_W{ get{ return _sheetsize_w;} set {_sheetsize_w=value;} }
        
        /// <summary>
        /// SheetSize_H
        /// </summary>
        public Decimal SheetSize_H{ get{ return _sheetsize_h;} set {_sheetsize_h=value;} }
        
        /// <summary>
        /// IsDefault
        /// </summary>
        public bool IsDefault{ get{ return _isdefault;} set {_isdefault=value;} }
        
        /// <summary>
        /// SortNumber
        /// </summary>
        public Int32 SortNumber{ get{ return _sortnumber;} set {_sortnumber=value;} }
        
        /// <summary>
        /// Creater
        /// </summary>
        public string Creater{ get{ return _creater;} set {_creater=value;} }
        
        /// <summary>
        /// CreateTime
        /// </summary>
        public DateTime CreateTime{ get{ return _createtime;} set {_createtime=value;} }
        
        /// <summary>
        /// Remark
        /// </summary>
        public string Remark{ get{ return _remark;} set {_remark=value;} }
        #endregion
    }
}
