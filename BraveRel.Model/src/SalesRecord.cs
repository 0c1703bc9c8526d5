/*
 * Holds one sales record as a serializable object of plain get/set properties: the manufacturer,
 * customer, product and order it belongs to, a sales type, a creation time and a channel code. Id,
 * ProductId and OrderId are longs, each with a read-only string twin computed from it on every
 * read, while the manufacturer and customer are Guids. There is no logic or validation, so every
 * member keeps its type's default until set.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// 用户销售记录
    /// </summary>
    [Serializable]
    public class SalesRecord
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private int _salestype;
        private long _productid;
        private long _orderid;
        private DateTime _creatime;
        private int _source;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 获取Id(string类型)
        /// </summary>
        public string IdStr
        {
            // Each ...Str property calls ToString on the current long, so it follows any later
            // change to its source and has no setter of its own.
            get
            {
                return this.Id.ToString();
            }
        }

        /// <summary>
        /// 厂商id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 用户id
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 销售类型
        /// </summary>
        public int SalesType
        {
            get { return _salestype; }
            set { _salestype = value; }
        }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }

        /// <summary>
        /// 获取ProductId(string类型)
        /// </summary>
        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }

        /// <summary>
        /// 订单Id
        /// </summary>
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        /// <summary>
        /// 获取OrderId(string类型)
        /// </summary>
        public string OrderIdStr
        {
            get
            {
                return this.OrderId.ToString();
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreaTime
        {
            get { return _creatime; }
            set { _creatime = value; }
        }

        /// <summary>
        /// 订单渠道；1：线上（小程序或H5），2：线下（智能订单）
        /// </summary>
        public int Source
        {
            // The comment documents only the values 1 and 2, but the setter accepts any int, and a
            // new instance holds 0.
            get { return _source; }
            set { _source = value; }
        }
    }
}
