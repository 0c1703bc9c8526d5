/*
 * Represents one product category of a manufacturer. Categories form a tree through Parent and
 * LevelNum, and SubList holds the children. Besides stored fields, it exposes string views of the
 * long ids: IdStr, ParentStr and AttributionTemplateIdStr. The getters of CategoryImg,
 * OriginalCategoryImg and CategoryPosterImg turn null into an empty string. RootId and RootName
 * carry the top-level category alongside the record's own fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 表UD_ProductCategory实体类
    /// </summary>
    [Serializable]
    public class ProductCategoryData
    {
        /// <summary>
        /// 一级分类
        /// </summary>
        public long RootId { get; set; }

        /// <summary>
        /// 一级分类名称
        /// </summary>
        public string RootName { get; set; }


        #region 属性

        /// <summary>
        /// Backing field for Id. The property appears later, after CategoryImgUrl and
        /// QuarazoDataId.
        /// </summary>
        private long _id;

        /// <summary>
        /// 分类图片地址
        /// </summary>
        public string CategoryImgUrl { get; set; }//分类图片地址。


        /// <summary>
        /// 同步基表数据Id
        /// </summary>
        public Guid QuarazoDataId { get; set; }

        /// <summary>
        /// 主键
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置主键。
        }

        /// <summary>
        /// Recomputed from Id on each read, so it has no setter.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂家Id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }//取得或设置厂家Id。

        }

        private string _name;
        /// <summary>
        /// 分类名称
        /// </summary>
        [Required(ErrorMessage = "名称不能为空")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }//取得或设置分类名称。
        }

        /// <summary>
        /// Holds the parent category's Id. Nothing in this class checks that the parent exists or
        /// that the links form no cycle.
        /// </summary>
        private long _parent;
        /// <summary>
        /// 父Id
        /// </summary>
        public long Parent
        {
            get { return _parent; }
            set { _parent = value; }//取得或设置父Id。
        }

        /// <summary>
        /// Text form of Parent, rebuilt on every read. Example: Parent 57 reads as "57".
        /// </summary>
        public string ParentStr
        {
            get { return Parent.ToString(); }
        }

        private int _orderindex;
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }//取得或设置排序。
        }

        /// <summary>
        /// Level 1 is the largest, per the summary. Nothing here ties LevelNum to how many Parent
        /// links lie above a category.
        /// </summary>
        private int _levelnum;
        /// <summary>
        /// 级别(1级最大)
        /// </summary>
        public int LevelNum
        {
            get { return _levelnum; }
            set { _levelnum = value; }//取得或设置级别(1级最大)。
        }

        private bool _release;
        /// <summary>
        /// 发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }//取得或设置发布。
        }

        /// <summary>
        /// Template id stored as given. AttributionTemplateIdStr gives its text form on each read.
        /// </summary>
        private long _attributiontemplateid;
        /// <summary>
        /// 属性模板ID
        /// </summary>
        public long AttributionTemplateId
        {
            get { return _attributiontemplateid; }
            set { _attributiontemplateid = value; }//取得或设置属性模板ID。
        }

        public string AttributionTemplateIdStr
        {
            get { return AttributionTemplateId.ToString(); }
        }

        private string _imgpath;
        /// <summary>
        /// 分类图片
        /// </summary>
        public string ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }//取得或设置分类图片。
        }

        private bool _ispcproductlistshow;
        /// <summary>
        /// 是否在PC产品列表显示
        /// </summary>
        public bool IsPcProductListShow
        {
            get { return _ispcproductlistshow; }
            set { _ispcproductlistshow = value; }//取得或设置是否在PC产品列表显示。
        }

        /// <summary>
        /// The field may hold null, but the getter never returns it. An unset or null value reads
        /// back as string.Empty, so callers can concatenate without a null check.
        /// </summary>
        private string _categoryimg;
        /// <summary>
        /// 分类图片
        /// </summary>
        public string CategoryImg
        {
            get { return _categoryimg != null ? _categoryimg : string.Empty; }
            set { _categoryimg = value; }
        }
        /// <summary>
        /// 子列表
        /// </summary>
        public List<ProductCategoryData> SubList { get; set; } = new List<ProductCategoryData>();

        /// <summary>
        /// Creator id. It is read together with IsAgency to tell which kind of party created the
        /// category.
        /// </summary>
        private Guid _customerid;
        /// <summary>
        /// 创建人ID
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// The 0 and 1 in the summary map to false and true. False means created by the
        /// manufacturer; true means created by an agent.
        /// </summary>
        private bool _isagency;
        /// <summary>
        /// 是否代理(0代表厂商创建,1代理商创建)
        /// </summary>
        public bool IsAgency
        {
            get { return _isagency; }
            set { _isagency = value; }
        }

        /// <summary>
        /// Same null-to-empty rule as CategoryImg: the field can be null, the getter returns
        /// string.Empty.
        /// </summary>
        private string _originalcategoryimg;
        /// <summary>
        /// 分类图片
        /// </summary>
        public string OriginalCategoryImg
        {
            get { return _originalcategoryimg != null ? _originalcategoryimg : string.Empty; }
            set { _originalcategoryimg = value; }
        }

        /// <summary>
        /// 分类海报图片
        /// </summary>
        private string _categoryposterimg;
        /// <summary>
        /// Uses the same null-to-empty getter. The summary above it describes this poster image
        /// property.
        /// </summary>
        public string CategoryPosterImg
        {
            get { return _categoryposterimg != null ? _categoryposterimg : string.Empty; }
            set { _categoryposterimg = value; }
        }

        #endregion

    }
}
