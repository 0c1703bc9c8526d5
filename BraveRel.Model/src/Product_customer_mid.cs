/*
 * Records one product-to-customer link within a company, together with that customer's ordering
 * terms: an orderable flag, order price, minimum and maximum order counts, an enabled flag and an
 * allow-rename flag. Most properties wrap private fields. IsQuarazoCustomer and Id2 are
 * auto-properties, while IdStr and ProductIdStr are read-only and rebuilt from the long ids on
 * every read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 客户和产品关系
    /// </summary>
    [Serializable]
    public class Product_customer_mid
    {
        private System.Int64 _id;
        private System.Guid _manufacturersid;
        private System.Int64 _productid;
        private Guid _customerid;
        private Boolean _isorder;
        private Decimal _orderprice;
        /// <summary>
        /// MinOrderCount and MaxOrderCount are separate decimals that both start at 0. Nothing here
        /// keeps the minimum at or below the maximum, or keeps either value non-negative.
        /// </summary>
        private Decimal _minordercount;
        private Decimal _maxordercount;
        private Boolean _release;
        /// <summary>
        /// _isAllowPriceName starts false like the other bools, so a new link is not orderable, not
        /// released and does not allow renaming until those flags are set.
        /// </summary>
        private Boolean _isAllowPriceName;

        /// <summary>
        /// 是否隶属客户
        /// </summary>
        public bool IsQuarazoCustomer { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string IdStr
        {
            // IdStr has no setter, so it always mirrors Id: Id 123456789012 gives "123456789012",
            // and changing Id changes the next read. It is unrelated to Id2, which is stored
            // independently.
            get { return Id.ToString(); }
        }

        /// <summary>
        /// Id
        /// </summary>
        public string Id2 { get; set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductIdStr
        {
            // ProductIdStr follows ProductId the same way; with ProductId unset it returns "0".
            get { return ProductId.ToString(); }
        }

        /// <summary>
        /// 客户ID
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 是否可订货
        /// </summary>
        public bool IsOrder
        {
            get { return _isorder; }
            set { _isorder = value; }
        }

        /// <summary>
        /// 订货价
        /// </summary>
        public decimal OrderPrice
        {
            get { return _orderprice; }
            set { _orderprice = value; }
        }
        /// <summary>
        /// 最小起订数
        /// </summary>
        public decimal MinOrderCount
        {
            get { return _minordercount; }
            set { _minordercount = value; }
        }
        /// <summary>
        /// 最大订货数
        /// </summary>
        public decimal MaxOrderCount
        {
            get { return _maxordercount; }
            set { _maxordercount = value; }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 是否允许修改品名
        /// </summary>
        public bool IsAllowPriceName
        {
            get { return _isAllowPriceName; }
            set { _isAllowPriceName = value; }
        }
    }
}
