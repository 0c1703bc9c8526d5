/*
 * Holds one product row with its owner ids, codes, prices, a listing flag, catalog ids with
 * matching names, and two stock quantities, all as auto-properties with no logic. Guid ids start
 * as Guid.Empty, numbers at zero and strings at null until a reader fills them.
 */
using System;

namespace BraveRel.Model
{
    public class View_AutoSoldoutProduct
    {
        public long Id
        {
            get;
            set;
        }

        public Guid ManufacturersId
        {
            get;
            set;
        }

        public Guid CustomerId
        {
            get;
            set;
        }

        public bool Release
        {
            get;
            set;
        }

        public DateTime CreateTime
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// ProductId is a long apart from Id; the class does not tie the two together.
        /// </summary>
        public long ProductId
        {
            get;
            set;
        }

        public string AffiliationId
        {
            get;
            set;
        }

        public string ProductCode
        {
            get;
            set;
        }

        public string Barcode
        {
            get;
            set;
        }

        /// <summary>
        /// MarketPrice and CostPrice are decimals with no sign or ordering check, so a cost above
        /// the market price is stored as given.
        /// </summary>
        public decimal MarketPrice
        {
            get;
            set;
        }

        public decimal CostPrice
        {
            get;
            set;
        }

        public bool IsPutaway
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string ModelNum
        {
            get;
            set;
        }

        /// <summary>
        /// Each catalog id (category, unit, brand, label) has a name string further down; the two
        /// are set separately and nothing keeps them in step.
        /// </summary>
        public long CategoryId
        {
            get;
            set;
        }

        public long UnitId
        {
            get;
            set;
        }

        public long BrandId
        {
            get;
            set;
        }

        public long LabelId
        {
            get;
            set;
        }

        public string Keyword
        {
            get;
            set;
        }

        public string ImgName
        {
            get;
            set;
        }

        public string CategoryName
        {
            get;
            set;
        }

        public string BrandName
        {
            get;
            set;
        }

        public string LabelName
        {
            get;
            set;
        }

        public string UnitName
        {
            get;
            set;
        }

        /// <summary>
        /// StockQty and FactQty are decimals, so fractional quantities are kept; no relation
        /// between the two is enforced here.
        /// </summary>
        public decimal StockQty
        {
            get;
            set;
        }

        public decimal FactQty
        {
            get;
            set;
        }
    }
}
