using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 送货门店
    /// </summary>
    [Serializable]
    public class DeliverShopInfo
    {
        /// <summary>
        /// 主键编号
        /// </summary>
        private Int64 _id;

        /// <summary>
        /// 厂家编号
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 行业账号
        /// </summary>
        private Guid _affidataid;

        /// <summary>
        /// 账号类型(1、厂家门店，2、供应商门店)
        /// </summary>
        private int _affitype;

        /// <summary>
        /// 门店名称
        /// </summary>
        private string _shopname;

        /// <summary>
        /// 门店头像
        /// </summary>
        private string _shoplogo;

        private int _province;

        private int _city;

        /// <summary>
        /// 行政区
        /// </summary>
        private int _area;

        /// <summary>
        /// 门店地址
        /// </summary>
        private string _address;

        /// <summary>
        /// 门店标签
        /// </summary>
        private string _shoplabelid;

        /// <summary>
        /// 门店类型
        /// </summary>
        private string _shopcategoryid;

        /// <summary>
        /// 弧店描述
        /// </summary>
        private string _shopdescription;

        /// <summary>
        /// 其他信息（暂时作为拓展字段）
        /// </summary>
        private string _otherinfo;

        /// <summary>
        /// 关注度
        /// </summary>
        private int _concernqty;

        /// <summary>
        /// 虚拟关注度
        /// </summary>
        private int _virtualqty;

        private bool _ischange;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _release;
        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// String copy of the Int64 id, for full precision on clients.
        /// </summary>
        public String IdStr { get { return Id.ToString(); } }

        /// <summary>
        /// 厂家编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 行业账号
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }

        /// <summary>
        /// 账号类型(1、厂家门店，2、供应商门店)
        /// </summary>
        public int QuarazoType
        {
            get { return _affitype; }
            set { _affitype = value; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopName
        {
            get { return _shopname; }
            set { _shopname = value; }
        }

        /// <summary>
        /// 门店头像
        /// </summary>
        public string ShopLogo
        {
            get { return _shoplogo; }
            set { _shoplogo = value; }
        }

        public int Province
        {
            get { return _province; }
            set { _province = value; }
        }

        public int City
        {
            get { return _city; }
            set { _city = value; }
        }

        /// <summary>
        /// 行政区
        /// </summary>
        public int Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        /// 门店地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 门店标签
        /// </summary>
        public string ShopLabelId
        {
            get { return _shoplabelid; }
            set { _shoplabelid = value; }
        }

        /// <summary>
        /// 门店类型
        /// </summary>
        public string ShopCategoryId
        {
            get { return _shopcategoryid; }
            set { _shopcategoryid = value; }
        }

        /// <summary>
        /// 弧店描述
        /// </summary>
        public string ShopDescription
        {
            get { return _shopdescription; }
            set { _shopdescription = value; }
        }

        /// <summary>
        /// 其他信息（暂时作为拓展字段）
        /// </summary>
        public string OtherInfo
        {
            get { return _otherinfo; }
            set { _otherinfo = value; }
        }

        /// <summary>
        /// 关注度
        /// </summary>
        public int ConcernQty
        {
            get { return _concernqty; }
            set { _concernqty = value; }
        }

        /// <summary>
        /// 虚拟关注度
        /// </summary>
        public int VirtualQty
        {
            get { return _virtualqty; }
            set { _virtualqty = value; }
        }

        public bool IsChange
        {
            get { return _ischange; }
            set { _ischange = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        #region 拓展字段

        /// <summary>
        /// 门店轮播图路径
        /// </summary>
        public string SlideImgKey { get; set; }

        /// <summary>
        /// 证书图片路径
        /// </summary>
        public string QuaImgKey { get; set; }

        /// <summary>
        /// 供应商门店编号
        /// </summary>
        public long SupShopId { get; set; }

        /// <summary>
        /// 审核状态(1、通过，2、驳回，3、审核中，默认3)
        /// </summary>
        public int AuditState { get; set; }

        /// <summary>
        /// 审核备注
        /// </summary>
        public string AuditRemark { get; set; }

        /// <summary>
        /// 客户商品个数
        /// </summary>
        public int ProductQty { get; set; }

        /// <summary>
        /// 轮播图绝对路径
        /// </summary>
        public List<string> AddSlideImgList { get; set; } = new List<string>();

        /// <summary>
        /// 轮播图签名
        /// </summary>
        public List<string> DelSlideImgList { get; set; } = new List<string>();

        /// <summary>
        /// 证书图片绝对路径
        /// </summary>
        public List<string> AddQuaImgList { get; set; } = new List<string>();

        /// <summary>
        /// 证书图片签名
        /// </summary>
        public List<string> DelQuaImgList { get; set; } = new List<string>();

        #endregion
    }
}
