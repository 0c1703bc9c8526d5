 /*
  * Serializable page-floor definition for a merchant's storefront. It holds a name and display
  * flags, a template, an image and link, the target device, an order, a class, a display count and
  * a type. It also carries a nested list of main photos and, for combined floors, prebuilt HTML.
  * Layer and ParentId together place a floor in a hierarchy. IsBeFloor and IsBeFloorDraft mark
  * floors that are new to the live or draft table for publishing. FloorName carries a Required
  * attribute, the only validation rule declared in the class.
  */
 using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections;

namespace BraveRel.Model
{
    /// <summary>
    /// The full attribute name is used here; it has the same effect as [Serializable].
    /// </summary>
    [SerializableAttribute()]
    public class Floor
    {
        private long _id;
        private Guid _manufacturersid;
        private string _floorname;
        private bool _isshowfloorname;
        private string _alignment;
        private bool _isshowfloor;
        private int _templateid;
        private string _imgurl;
        private string _linkurl;
        private int _applyto;
        private int _sortnumber;
        private DateTime _createtime;
        private int _FloorClass; 
        /// <summary>
        /// DisplayNum is an int count with no range check, so zero or negative values are accepted.
        /// </summary>
        private int _DisplayNum;
        private int _Type;

        /// <summary>
        /// 多主图集合
        /// </summary>
        public IList<BraveRel.Model.FloorDetail> MainPhotoList { get; set; }
        /// <summary>
        /// 组合楼层专用，单品的HTML
        /// </summary>
        public string FloorHtml { get; set; }

        /// <summary>
        /// 是否显示积分
        /// </summary>
        public bool IsShowMemberPoint { get; set; }
        /// <summary>
        /// 文字字体颜色
        /// </summary>
        public string FloorColor { get; set; }
        /// <summary>
        /// 供应商HashId
        /// </summary>
        public Guid QuarazoDataId { get; set; }
        /// <summary>
        /// 父级主键
        /// </summary>
        public Guid ParentId { get; set; }
        /// <summary>
        ///楼层的层级 Layer 看需要分几级列表，使用 layer 与 parentId 共同确定层级，及parentID关系  
        /// </summary>
        public int Layer { get; set; }
        /// <summary>
        /// BeFloor: 手机端装修中：正式表中是否是新添加的楼层。如果是新添加的楼层发布时需要插入到正试表
        /// </summary>
        public int IsBeFloor { get; set; }
        /// <summary>
        /// BeFloorDraft: 手机端装修中：草稿表中是否是新添加的楼层。如果是新添加的楼层发布时需要插入到正试表
        /// </summary>
        public int IsBeFloorDraft { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            // Read-only text of Id. For example, Id 88 reads as "88".
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 所属商户编号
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
            // The Required rule only takes effect when a DataAnnotations validator or model binder
            // checks the object. The setter itself accepts null or empty.
            set { _floorname = value; }
            get { return _floorname; }
        }

        /// <summary>
        /// 在前端是否显示楼层名称
        /// </summary>
        public bool IsShowFloorName
        {
            set { _isshowfloorname = value; }
            get { return _isshowfloorname; }
        }

        /// <summary>
        /// 图片对齐方式
        /// </summary>
        public string Alignment
        {
            set { _alignment = value; }
            get { return _alignment; }
        }
        /// <summary>
        /// 前端展示时是否展示楼层
        /// </summary>
        public bool IsShowFloor
        {
            set { _isshowfloor = value; }
            get { return _isshowfloor; }
        }

        /// <summary>
        /// 模板编号
        /// </summary>
        public int TemplateId
        {
            set { _templateid = value; }
            get { return _templateid; }
        }

        /// <summary>
        /// 图片URL[可以在楼层属性中为整个Floor设置图片，在前台进行居中展示]
        /// </summary>
        public string ImgUrl
        {
            set { _imgurl = value; }
            get { return _imgurl; }
        }

        /// <summary>
        /// 图片链接地址
        /// </summary>
        public string LinkUrl
        {
            set { _linkurl = value; }
            get { return _linkurl; }
        }

        /// <summary>
        /// 应用到  0电脑端 1WAP/APP端 2电脑端和WAP端 (对于电脑端来说,因为模板是唯一的,不存在APP和WAP)
        /// </summary>
        public int ApplyTo
        {
            // Values 0, 1 and 2 are listed in the comment above, but the setter accepts any int.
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
        /// 楼层类
        /// </summary>
        public int FloorClass
        {
            set { _FloorClass = value; }
            get { return _FloorClass; }
        }

        /// <summary>
        /// 显示个数
        /// </summary>
        public int DisplayNum
        {
            set { _DisplayNum = value; }
            get { return _DisplayNum; }
        }
        /// <summary>
        /// 显示类，热门栏目（只有没有具体实例的楼层使用）
        /// </summary>
        public int Type
        {
            // A plain int that defaults to 0. No link to FloorClass is enforced here.
            set { _Type = value; }
            get { return _Type; }
        }

        /// <summary>
        /// 参考商户楼层
        /// </summary>
        private long _parameterfloorid;
        /// <summary>
        /// 参考商户楼层
        /// </summary>
        public long ParameterFloorId
        {
            // Defaults to 0. ParameterFloorIdStr formats it on every read, so an unset value reads
            // as "0".
            set { _parameterfloorid = value; }
            get { return _parameterfloorid; }
        }
        /// <summary>
        /// 参考商户楼层
        /// </summary>
        public string ParameterFloorIdStr
        {
            get { return ParameterFloorId.ToString(); }
        }

        /// <summary>
        /// Declared next to its property rather than with the other fields. It defaults to false.
        /// </summary>
        private bool _issamemanushoptemplate;
        /// <summary>
        /// 是否相同的模板
        /// </summary>
        public bool IsSameManuShopTemplate
        {
            set { _issamemanushoptemplate = value; }
            get { return _issamemanushoptemplate; }
        }
    }
}
