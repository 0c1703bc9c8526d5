/*
 * Models a whole-house scheme for a manufacturer. It keeps the title, style, designer,
 * description, VR link, sort order and release flag, with audit fields. It also carries lists of
 * selected products, scheme products, images and spaces, plus a first image. Scalar members live
 * in private fields. The extras are auto-properties or a field, and each list starts empty so
 * callers can add to it right after construction. StyleName, ProgrammeCount and WholeHousePrice
 * are plain storage, not computed from StyleId or the lists.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 整铺设置
    /// </summary>
    [Serializable]
    public class WholeHouse
    {
        #region 实体属性
        /// <summary>
        /// 方案编号
        /// </summary>
        private long _id;
        /// <summary>
        /// 方案编号
        /// </summary>
        public long Id
        {
            // Long key; IdStr formats it on each read, so Id 305 reads back as "305".
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 方案编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂商编号
        /// </summary>
        private Guid _manufacturersid;
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        private string _title;
        /// <summary>
        /// 方案名称
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// 风格Id
        /// </summary>
        private long _styleid;

        /// <summary>
        /// 风格Id
        /// </summary>
        public long StyleId
        {
            get { return _styleid; }
            set { _styleid = value; }
        } 
        /// <summary>
        /// 风格Id
        /// </summary>
        public string StyleIdStr
        {
            // Same formatting as IdStr but applied to StyleId; an unset style reads back as "0".
            get { return StyleId.ToString(); }
        }

        /// <summary>
        /// 设计师姓名
        /// </summary>
        private string _designername;

        /// <summary>
        /// 设计师姓名
        /// </summary>
        public string DesignerName
        {
            get { return _designername; }
            set { _designername = value; }
        }

        /// <summary>
        /// 设计师头像
        /// </summary>
        private string _designerimg;

        /// <summary>
        /// 设计师头像
        /// </summary>
        public string DesignerImg
        {
            get { return _designerimg; }
            set { _designerimg = value; }
        }

        /// <summary>
        /// 介绍
        /// </summary>
        private string _describe;

        /// <summary>
        /// 介绍
        /// </summary>
        public string Describe
        {
            get { return _describe; }
            set { _describe = value; }
        }

        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// A string, not a Guid as on the visit records, so an identifier in any format is stored
        /// as given.
        /// </summary>
        private string _creater;
        /// <summary>
        /// 创建人工号
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private string _modifier;
        /// <summary>
        /// 修改人工号
        /// </summary>
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        private DateTime _updatetime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        /// <summary>
        /// Stored as assigned; no URL validation is done here.
        /// </summary>
        private string _vrurl;
        /// <summary>
        /// VR链接
        /// </summary>
        public string VRUrl
        {
            get { return _vrurl; }
            set { _vrurl = value; }
        }

        private int _orderindex;
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }


        #endregion

        /// <summary>
        /// 风格名称
        /// </summary>
        private string _StyleName = string.Empty;

        /// <summary>
        /// 风格名称
        /// </summary>
        public string StyleName
        {
            // Starts as string.Empty rather than null, so reading it before assignment yields an
            // empty string; this class does not fill it from StyleId.
            get { return _StyleName; }
            set { _StyleName = value; }
        } 

        /// <summary>
        /// Has no initializer, so FirstImage is null until assigned, unlike the list members, which
        /// start empty.
        /// </summary>
        public WholeHouseImage FirstImage { get; set; }
        /// <summary>
        /// 选中的产品
        /// </summary>
        public List<ProductData> ProductList { get; set; } = new List<ProductData>();
        /// <summary>
        /// 方案下的产品
        /// </summary>
        public List<WholeHouseProduct> WholeHouseProductList { get; set; } = new List<WholeHouseProduct>();
        /// <summary>
        /// 方案下的图片
        /// </summary>
        public List<WholeHouseImage> WholeHouseImageList { get; set; } = new List<WholeHouseImage>();
        /// <summary>
        /// 方案下的空间
        /// </summary>
        public List<WholeHouseProductArea> WholeHouseProductAreaList= new List<WholeHouseProductArea>();

        /// <summary>
        /// Defaults to 0 and is not computed from any list here; a caller must set it.
        /// </summary>
        public int ProgrammeCount { get; set; }

        /// <summary>
        /// A decimal total that is stored, not summed from the prices in WholeHouseProductList; it
        /// stays 0 until assigned.
        /// </summary>
        public decimal WholeHousePrice { get; set; }
    }
}
