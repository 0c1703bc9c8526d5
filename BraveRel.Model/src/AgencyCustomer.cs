/*
 * Serializable link between a merchant and a customer, held as two Guids, with its own numeric Id
 * and a creation time. Every property reads and writes a private field directly. IdStr is
 * formatted from Id on every read and cannot be set. Guids that are never assigned stay
 * Guid.Empty.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 代理客户
    /// </summary>
    [Serializable]
    public class AgencyCustomer
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private DateTime _createtime;

        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            // Read-only text form of Id. For example, Id 9 reads as "9".
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 商户编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
    }
}
