/*
 * Records one action by a visitor on a store: which store and owner, the visitor's account Guid
 * and open id, an int action type, a remark, and create and update times. Both long ids have
 * string forms rebuilt on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 门店操作历史
    /// </summary>
    [Serializable]
    public class WXSmallShopVisitRecent
    {
        /// <summary>
        ///  门店最新浏览Id
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 门店最新浏览Id
        /// </summary>
        public string IdStr
        {
            // Rebuilt from Id on every read, so it cannot lag a change to Id.
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 门店Id
        /// </summary>
        private long _shopid;
        public long ShopId
        {
            get { return _shopid; }
            set { _shopid = value; }
        }



        /// <summary>
        /// 门店Id，打印用
        /// </summary>
        public string ShopIdStr
        {
            // The same rendering for ShopId; ShopId 501 gives "501".
            get { return ShopId.ToString(); }
        }

        /// <summary>
        /// 服务商ID
        /// </summary>
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 账户ID
        /// </summary>
        private Guid _accountid;
        /// <summary>
        /// Guid.Empty until set.
        /// </summary>
        public Guid AccountId
        {
            get { return _accountid; }
            set { _accountid = value; }
        }
        /// <summary>
        /// 微信OpenId
        /// </summary>
        private string _wxopenid;
        public string WxOpenId
        {
            get { return _wxopenid; }
            set { _wxopenid = value; }
        }
        /// <summary>
        /// 操作类型 1浏览 2收藏 4 门店查看
        /// </summary>
        private int _type;
        /// <summary>
        /// Any int is stored; the comment lists 1, 2 and 4, and a new instance starts at 0, which
        /// none of them names.
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// CreateTime and UpdateTime are independent and both default to DateTime.MinValue; neither
        /// is stamped by the class.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _updatetime;
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }
    }
}
