/*
 * Records one visit by a customer to a product, with the visit's date and time, its source, a
 * return flag and a supplier link. It also carries product display data such as code, name, price,
 * unit, specification, image and last visit time. Some members wrap named private fields and the
 * rest are auto-properties, including a ProductData reference that is null until assigned. IdStr
 * and ProductIdStr are derived from the long ids on each read.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 访客记录。
    /// </summary>
    [Serializable]
    public class VisitorRecord
    {
        /// <summary>
        /// Apart from _ProductCustomerId, which is initialised explicitly, every field starts at
        /// its type default. That explicit Guid.Empty is the same as the default, so the two behave
        /// alike.
        /// </summary>
        public VisitorRecord()
        { }

        #region Model

        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _productid;
        private bool _isreturn;
        /// <summary>
        /// _visitdate and _visittime are two separate DateTime values, and nothing here keeps the
        /// date part of one in line with the other.
        /// </summary>
        private DateTime _visitdate;
        private DateTime _visittime;
        private int _source;
        private DateTime _createtime;
        private Guid _supplierid;
        private bool _isfromsupply;

        /// <summary>
        /// 访客记录ID。
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 访客记录IDStr.。
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂商ID。
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 客户id。
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        /// <summary> 
        /// 商品款Id
        /// </summary>
        public Guid ManuId { get; set; }

        /// <summary>
        /// 商品Id。
        /// </summary>
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }

        /// <summary>
        /// 商品IdStr。
        /// </summary>
        public string ProductIdStr
        {
            // Recomputed from ProductId on each read, so setting ProductId updates it with no
            // further step.
            get { return ProductId.ToString(); }
        }

        /// <summary>
        /// 商品款号。
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 商品零售价。
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 商品单位名称。
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 商品规格名称。
        /// </summary>
        public string ModelNum { get; set; }

        /// <summary>
        /// 图片名称。
        /// </summary>
        public string ImgName { get; set; }

        /// <summary>
        /// 商品款名称。
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 最后访问时间。
        /// </summary>
        public DateTime LastVisitTime { get; set; }

        /// <summary>
        /// 商品表ID。
        /// </summary>
        public Guid ProductCustomerId
        {
            get
            {
                return _ProductCustomerId;
            }
            set
            {
                _ProductCustomerId = value;
            }
        }

        private Guid _ProductCustomerId = Guid.Empty;

        /// <summary>
        /// 是否退货。
        /// </summary>
        public bool IsReturn
        {
            set { _isreturn = value; }
            get { return _isreturn; }
        }

        /// <summary>
        /// 访问日期。
        /// </summary>
        public DateTime VisitDate
        {
            set { _visitdate = value; }
            get { return _visitdate; }
        }

        /// <summary>
        /// 访问时间。
        /// </summary>
        public DateTime VisitTime
        {
            set { _visittime = value; }
            get { return _visittime; }
        }

        /// <summary>
        /// 数据来源（0：工厂，1：销售商，2：门店，3：二批）。
        /// </summary>
        public int Source
        {
            set { _source = value; }
            get { return _source; }
        }

        /// <summary>
        /// 创建时间。
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        /// <summary>
        /// 供货商的客户主键ID。
        /// </summary>
        public Guid SupplierId
        {
            get { return _supplierid; }
            set { _supplierid = value; }
        }

        /// <summary>
        /// 是否来自供应商（用于区分供应商和客户主键ID相同）。
        /// </summary>
        public bool IsFromSupply
        {
            // Stored separately from SupplierId, so assigning SupplierId does not set this flag,
            // and a new record reads false.
            get { return _isfromsupply; }
            set { _isfromsupply = value; }
        }

        /// <summary>
        /// 图片路径。
        /// </summary>
        public string ImgNameUrl
        {
            // ImgNameUrl is not derived from ImgName, so both must be filled by whoever builds the
            // record. Product, below, is likewise an auto-property that stays null until assigned.
            get;
            set;
        }

        /// <summary>
        /// 商品。
        /// </summary>
        public ProductData Product { get; set; }
        #endregion Model
    }
}
