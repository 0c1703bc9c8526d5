/*
 * Holds one product row: ids, codes, prices, a listing flag, category, brand, label and unit
 * values, and two stock quantities. Every member is an auto-property with no logic, so values come
 * back as they were set. Ids are longs or Guids with no text forms, and strings start null.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Has no [Serializable] attribute and no constructor, so an instance starts with zeros,
    /// Guid.Empty, false, DateTime.MinValue and null.
    /// </summary>
    public class View_SurpassSaleProduct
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

        public String Remark
        {
            get;
            set;
        }

        public long ProductId
        {
            get;
            set;
        }

        /// <summary>
        /// A string, unlike the long id fields in this class.
        /// </summary>
        public String AffiliationId
        {
            get;
            set;
        }

        public String ProductCode
        {
            get;
            set;
        }

        public String Barcode
        {
            get;
            set;
        }

        public Decimal MarketPrice
        {
            get;
            set;
        }

        public Decimal CostPrice
        {
            get;
            set;
        }

        public bool IsPutaway
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public String ModelNum
        {
            get;
            set;
        }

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

        public String Keyword
        {
            get;
            set;
        }

        public String ImgName
        {
            get;
            set;
        }

        public String CategoryName
        {
            get;
            set;
        }

        public String BrandName
        {
            get;
            set;
        }

        public String LabelName
        {
            get;
            set;
        }

        public String UnitName
        {
            get;
            set;
        }

        /// <summary>
        /// StockQty and FactQty are stored separately; nothing compares them or derives one from
        /// the other.
        /// </summary>
        public Decimal StockQty
        {
            get;
            set;
        }

        public Decimal FactQty
        {
            get;
            set;
        }
    }
}
