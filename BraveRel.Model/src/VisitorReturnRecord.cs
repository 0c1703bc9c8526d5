/*
 * Records one product return by a customer under a manufacturer, with its creation time; each of
 * the two long ids has a string form computed on read, and the rest wrap private fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 访客退货记录。
    /// </summary>
    [Serializable]
    public class VisitorReturnRecord
    {
        /// <summary>
        /// All fields start at their defaults: Id and ProductId 0, the Guids empty and CreateTime
        /// DateTime.MinValue.
        /// </summary>
        public VisitorReturnRecord()
        { }

        #region Model

        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _productid;
        private DateTime _createtime;

        /// <summary>
        /// 访客记录ID。
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 访客记录IDStr。
        /// </summary>
        public string IdStr
        {
            // Recomputed from Id on every read; it has no setter, so it cannot be assigned and is
            // not a stored field.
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
        ///商品Id。
        /// </summary>
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }

        /// <summary>
        ///商品IdStr。
        /// </summary>
        public string ProductIdStr
        {
            // Follows ProductId; for example, ProductId 5 reads "5".
            get { return ProductId.ToString(); }
        }

        /// <summary>
        /// 创建时间。
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        #endregion Model
    }
}
