/*
 * Describes one node of a category tree for competing goods: Parent holds another node's Id and
 * LevelNum its depth, though nothing here checks either. Properties pass straight to private
 * fields, except that the two image paths read back as string.Empty when unset and three 64-bit
 * ids have text forms computed on read. The auto-properties in the last region are not backed by
 * the mapped fields and hold extra values, such as the root id and name, which this class never
 * fills.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 竞品商品类型
    /// </summary>
    [Serializable]
    public class CompetingGoodsCategoryData
    {
        private Int64 _id;

        /// <summary>
        /// 厂家编号
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 类型名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 父节点
        /// </summary>
        private Int64 _parent;

        /// <summary>
        /// 排序字段
        /// </summary>
        private int _orderindex;

        /// <summary>
        /// 等级
        /// </summary>
        private int _levelnum;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _release;

        /// <summary>
        /// 属性模版Id
        /// </summary>
        private Int64 _attributiontemplateid;

        /// <summary>
        /// 图片存放路径
        /// </summary>
        private string _imgpath;

        /// <summary>
        /// May hold null; the CategoryImg getter hides that by returning string.Empty instead.
        /// </summary>
        private string _categoryimg;

        private Guid _customerid;

        /// <summary>
        /// 是否代理
        /// </summary>
        private bool _isagency;

        /// <summary>
        /// 展示类型图片原始图
        /// </summary>
        private string _originalcategoryimg;

        /// <summary>
        /// 主键编号
        /// </summary>
        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂家编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        [Required(ErrorMessage="名称不能为空")]
        public string Name
        {
            // The [Required] rule rejects null, empty and whitespace-only names, but only when
            // DataAnnotations validation runs; the setter stores anything.
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 父节点
        /// </summary>
        public Int64 Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        /// <summary>
        /// 父节点
        /// </summary>
        public String ParentStr
        {
            // Text form of Parent built on each read; a Parent of 15 reads as "15", and the
            // field's starting value reads as "0".
            get { return Parent.ToString(); }
        }

        /// <summary>
        /// 排序字段
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// 等级
        /// </summary>
        public int LevelNum
        {
            get { return _levelnum; }
            set { _levelnum = value; }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 属性模版Id
        /// </summary>
        public Int64 AttributionTemplateId
        {
            get { return _attributiontemplateid; }
            set { _attributiontemplateid = value; }
        }
        /// <summary>
        /// 属性模版Id
        /// </summary>
        public String AttributionTemplateIdStr
        {
            // Recomputed from AttributionTemplateId on each read; with no setter, binders can fill
            // only the numeric property.
            get { return AttributionTemplateId.ToString(); }
        }

        /// <summary>
        /// 图片存放路径
        /// </summary>
        public string ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }
        }

        public string CategoryImg
        {
            get 
            {
                // The null check makes the getter return string.Empty for a null field, so callers
                // can concatenate or test Length without a null guard. The setter still stores
                // null, so the field and the property can differ.
                if (_categoryimg != null)
                {
                    return _categoryimg;
                }
                else
                { 
                    return string.Empty; 
                }
            }
            set { _categoryimg = value; }
        }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 是否代理
        /// </summary>
        public bool IsAgency
        {
            get { return _isagency; }
            set { _isagency = value; }
        }
        /// <summary>
        /// 展示类型图片原始图
        /// </summary>
        public string OriginalCategoryImg
        {
            get 
            {
                // Same null-to-empty rule as CategoryImg, applied separately to the original image
                // path.
                if (_originalcategoryimg != null)
                {
                    return _originalcategoryimg;
                }
                else
                {
                    return string.Empty;
                }
            }
            set { _originalcategoryimg = value; }
        }

        #region 拓展参数

        /// <summary>
        /// 根节点编号
        /// </summary>
        public Int64 RootId { get; set; }

        /// <summary>
        /// 根节点名称
        /// </summary>
        public string RootName { get; set; }

        /// <summary>
        /// 展示类型图片拓展字段
        /// </summary>
        public string CategoryImgUrl { get; set; }

        /// <summary>
        /// 行业账号
        /// </summary>
        public Guid QuarazoDataId { get; set; }

        #endregion
    }
}
