/*
 * Describes one receiver in WeChat profit sharing for a manufacturer. It keeps the merchant
 * number, the appid, the receiving account, a filing id, a status code and whether it is released.
 * Accessors only read and write private fields, and IdStr is recomputed from Id on every read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 微信分账接收方
    /// </summary>
    [Serializable]
    public class WXProfitReceiver
    {

        #region 实体属性
        private long _id;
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
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// MchId, AppId, Account and ItemId are all free strings; the class does not check their
        /// formats or that they belong together.
        /// </summary>
        private string _mchid;
        /// <summary>
        /// 商户号ID
        /// </summary>
        public string MchId
        {
            get { return _mchid; }
            set { _mchid = value; }
        }

        private string _appid;
        /// <summary>
        /// 公众账号ID
        /// </summary>
        public string AppId
        {
            get { return _appid; }
            set { _appid = value; }
        }

        private string _account;
        /// <summary>
        /// 付款账号ID
        /// </summary>
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }

        private string _itemid;
        /// <summary>
        /// 账户备案ID
        /// </summary>
        public string ItemId
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// A status code stored as an int. The values in use are not defined here, and an unset
        /// record holds the default 0.
        /// </summary>
        private int _type;
        /// <summary>
        /// 授权状态
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// False until set, so a newly constructed receiver is unreleased.
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        #endregion
    }
}
