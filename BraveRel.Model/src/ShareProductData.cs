/*
 * Carries the values for sharing one shop product: merchant, shop item, product, share price,
 * whether the name may be changed and the shared name, plus the store's own selling price and cost
 * price. Every field has an explicit default, so a new object has empty Guids, zero numbers, false
 * and an empty string rather than null. The properties only store and return values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace BraveRel.Model
{
    /// <summary>
    /// 分享商品基本数据
    /// </summary>
    public class ShareProductData
    {

        /// <summary>
        /// The explicit initializers match the type defaults for Guid, long, decimal and bool. The
        /// one that changes behaviour is the string below.
        /// </summary>
        private Guid _ManufacturersId = Guid.Empty;
        private Guid _QuarazoDataId = Guid.Empty;
        private long _ProductId = 0;
        private decimal _SharePrice = 0;
        /// <summary>
        /// Defaults to false. Nothing here ties it to SharePriceName, which stays settable whatever
        /// the flag says.
        /// </summary>
        private bool _IsAllowSharePriceName = false;
        /// <summary>
        /// Starts as string.Empty rather than null, so string calls on a new object's name do not
        /// throw.
        /// </summary>
        private string _SharePriceName = string.Empty;
        /// <summary>
        /// MarketPrice and CostPrice are unrelated to SharePrice. No rule is kept between them,
        /// such as the share price staying above cost.
        /// </summary>
        private decimal _marketprice = 0;
        private decimal _costprice = 0;
        /// <summary>
        /// 商家ID
        /// </summary>
        public Guid ManufacturersId
        {
            get
            {
                return this._ManufacturersId;
            }
            set { this._ManufacturersId = value; }
        }

        /// <summary>
        /// 店铺商品编号
        /// </summary>
        public Guid QuarazoDataId
        {
            get
            {
                return this._QuarazoDataId;
            }
            set { this._QuarazoDataId = value; }
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProductId
        {
            get
            {
                return this._ProductId;
            }
            set { this._ProductId = value; }
        }

        /// <summary>
        /// 分享价
        /// </summary>
        public decimal SharePrice
        {
            get
            {
                return this._SharePrice;
            }
            set { this._SharePrice = value; }
        }

        /// <summary>
        /// 是否允许修改名称
        /// </summary>
        public bool IsAllowSharePriceName
        {
            get
            {
                return this._IsAllowSharePriceName;
            }
            set { this._IsAllowSharePriceName = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string SharePriceName
        {
            get
            {
                return this._SharePriceName;
            }
            set { this._SharePriceName = value; }
        }
        /// <summary>
        /// 门店自定义售价
        /// </summary>
        public decimal MarketPrice
        {
            get
            {
                return this._marketprice;
            }
            set { this._marketprice = value; }
        }
        /// <summary>
        /// 门店成本价
        /// </summary>
        public decimal CostPrice
        {
            get
            {
                return this._costprice;
            }
            set { this._costprice = value; }
        }

    }
}
