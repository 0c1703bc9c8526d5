/*
 * Describes one draft floor section of a manufacturer's page layout. It stores the floor's name
 * and whether it shows, alignment, template, default image and link, target platform, sort order,
 * floor class, item count and display mode, plus a parameter floor link and a sharing flag. Values
 * are plain fields behind get/set properties. FloorName carries a Required annotation that takes
 * effect only when a data-annotations validator runs, and the Str properties render the long keys
 * as text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;


namespace BraveRel.Model
{
    /// <summary>
    /// floordraft:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class FloorDraft
    {
        /// <summary>
        /// A new draft has FloorName null, which fails the Required check if validated, and both
        /// show flags false, so it stays hidden until they are set.
        /// </summary>
        public FloorDraft()
        { }
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private string _floorname;
        private bool _isshowfloorname;
        private string _alignment;
        private bool _isshowfloor;
        /// <summary>
        /// Accepts any int; the comment names 9 and 100, but nothing here limits the value to them.
        /// </summary>
        private int _templateid;
        private string _imgurl;
        private string _linkurl;
        private int _applyto;
        private int _sortnumber;
        private DateTime _createtime;
        private int _FloorClass;
        private int _DisplayNum;
        private int _Type;
        private long _parameterfloorid;
        private bool _issamemanushoptemplate;
        /// <summary>
        /// 自增长id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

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
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 楼层名称
        /// </summary>
        [Required(ErrorMessage = "楼层名称不能为空")]
        public string FloorName
        {
            // The setter stores null or empty text without complaint. The Required message appears
            // only when a validator checks the object, and Required rejects an empty string as
            // well as null.
            set { _floorname = value; }
            get { return _floorname; }
        }
        /// <summary>
        /// 楼层名称是否显示
        /// </summary>
        public bool IsShowFloorName
        {
            set { _isshowfloorname = value; }
            get { return _isshowfloorname; }
        }
        /// <summary>
        /// 楼层位置
        /// </summary>
        public string Alignment
        {
            set { _alignment = value; }
            get { return _alignment; }
        }
        /// <summary>
        /// 楼层是否显示
        /// </summary>
        public bool IsShowFloor
        {
            set { _isshowfloor = value; }
            get { return _isshowfloor; }
        }
        /// <summary>
        /// 模板Id Banner=9 自定义100
        /// </summary>
        public int TemplateId
        {
            set { _templateid = value; }
            get { return _templateid; }
        }
        /// <summary>
        /// 默认图片地址
        /// </summary>
        public string ImgUrl
        {
            set { _imgurl = value; }
            get { return _imgurl; }
        }
        /// <summary>
        /// 默认连接地址
        /// </summary>
        public string LinkUrl
        {
            set { _linkurl = value; }
            get { return _linkurl; }
        }
        /// <summary>
        /// 应用位置 //1 PC端 //2 手机端
        /// </summary>
        public int ApplyTo
        {
            // Any int is stored; per the comment, 1 means PC and 2 means mobile, and other values
            // are not rejected.
            set { _applyto = value; }
            get { return _applyto; }
        }
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNumber
        {
            set { _sortnumber = value; }
            get { return _sortnumber; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 楼层类别 1系统 2用户自定义
        /// </summary>
        public int FloorClass
        {
            set { _FloorClass = value; }
            get { return _FloorClass; }
        }
        /// <summary>
        /// 显示数量
        /// </summary>
        public int DisplayNum
        {
            // No bound is enforced, so 0 or a negative count is stored as given.
            set { _DisplayNum = value; }
            get { return _DisplayNum; }
        }
        /// <summary>
        /// 类型 1编辑模式 2分类模式 3 列表模式
        /// </summary>
        public int Type
        {
            // Uses codes 1 to 3, unlike FloorDetailDraft.Type, which lists 10, 20 and 30.
            set { _Type = value; }
            get { return _Type; }
        }
        /// <summary>
        /// 参数列表父级Id
        /// </summary>
        public long ParameterFloorId
        {
            set { _parameterfloorid = value; }
            get { return _parameterfloorid; }
        }

        public string ParameterFloorIdStr
        {
            get
            {
                // Computed from ParameterFloorId each time; the default 0 reads as "0".
                return ParameterFloorId.ToString();
            }
        }
        /// <summary>
        /// 是否共用 0否 1是
        /// </summary>
        public bool IsSameManuShopTemplate
        {
            // A bool, so the 0/1 in the comment map to false and true; it starts false.
            set { _issamemanushoptemplate = value; }
            get { return _issamemanushoptemplate; }
        }
        #endregion Model
    }
}
