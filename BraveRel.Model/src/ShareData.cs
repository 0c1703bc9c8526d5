/*
 * Records one share event by an account, tied to a product and an item, as a serializable object
 * of plain get/set properties with no logic or validation. Each long identifier (Id, ProductId,
 * ItemId) has a read-only string twin computed on every read, while the account and manufacturer
 * are Guids. Source and SalesType are ints whose values are not defined here.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// 分销
    /// </summary>
    [Serializable]
    public class ShareData
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _accountid;
        private long _productid;
        private DateTime _createtime;
        private int _source;
        private int _salestype;
        /// <summary>
        /// ItemId here is a long, while ShareOtherData keeps its ItemId as a string, so values
        /// cannot be copied between the two types without conversion.
        /// </summary>
        private long _itemid;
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
        /// 分享人Id
        /// </summary>
        public Guid AccountId
        {
            get { return _accountid; }
            set { _accountid = value; }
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
        /// 分享时间
        /// </summary>
        public DateTime CreateTime
        {
            // CreateTime starts at DateTime.MinValue, and nothing here fills it in.
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 分享来源
        /// </summary>
        public int Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// 分享销售类型
        /// </summary>
        public int SalesType
        {
            get { return _salestype; }
            set { _salestype = value; }
        }

        /// <summary>
        /// 分享项目Id
        /// </summary>
        public long ItemId
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// 获取ItemId(string类型)
        /// </summary>
        public string ItemIdStr
        {
            // ItemIdStr gives ItemId as digits, so 42 gives "42". It has no setter, so it cannot
            // drift from ItemId.
            get
            {
                return this.ItemId.ToString();
            }
        }
    }
}
