/*
 * Holds one payment configuration for an owner, pairing an account-level AppId, MCHID, key and
 * secret with a second set of sub_ values for the mini-program, plus audit stamps and three int
 * codes for state, payment method and payment type. All values are plain stored fields; the class
 * neither validates the codes nor relates the two id sets. Being [Serializable], it persists
 * through its private fields.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 小程序支付配置信息
    /// </summary>
    [Serializable]
    public class WxSmallPayConfig
    {
        /// <summary>
        /// 小程序支付配置ID
        /// </summary>
        private Guid _wxpayid;
        /// <summary>
        /// The key, Guid.Empty until a caller assigns one.
        /// </summary>
        public Guid WxPayId
        {
            get { return _wxpayid; }
            set { _wxpayid = value; }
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
        /// 商家公众号appId
        /// </summary>
        private string _appid;
        public string AppId
        {
            get { return _appid; }
            set { _appid = value; }
        }
        /// <summary>
        /// 商家公众号支付商户号
        /// </summary>
        private string _mchid;
        /// <summary>
        /// The comments mark MCHID as the account's merchant number and Sub_mch_id below as the
        /// mini-program's; the two are stored separately.
        /// </summary>
        public string MCHID
        {
            get { return _mchid; }
            set { _mchid = value; }
        }
        /// <summary>
        /// 支付密钥
        /// </summary>
        private string _appkey;
        public string Appkey
        {
            get { return this._appkey; }
            set { this._appkey = value; }
        }
        /// <summary>
        /// 商家公众号appSecret
        /// </summary>
        private string _appsecret;
        public string AppSecret
        {
            get { return this._appsecret; }
            set { this._appsecret = value; }
        }
        /// <summary>
        ///  小程序支付商户号
        /// </summary>
        private string _sub_mch_id;
        public string Sub_mch_id
        {
            get { return _sub_mch_id; }
            set { _sub_mch_id = value; }
        }
        /// <summary>
        /// 小程序appId
        /// </summary>
        private string _sub_appid;
        /// <summary>
        /// Sub_appid and Sub_appsecret hold the mini-program's own app pair, apart from AppId and
        /// AppSecret.
        /// </summary>
        public string Sub_appid
        {
            get { return this._sub_appid; }
            set { this._sub_appid = value; }
        }
        /// <summary>
        /// 小程序AppSecret
        /// </summary>
        private string _sub_appsecret;
        public string Sub_appsecret
        {
            get { return _sub_appsecret; }
            set { _sub_appsecret = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createdate;
        /// <summary>
        /// CreateDate and UpdateDate default to DateTime.MinValue, Creater and Updater to null.
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        private DateTime _updatedate;
        public DateTime UpdateDate
        {
            get { return _updatedate; }
            set { _updatedate = value; }
        }
        /// <summary>
        /// 更新人
        /// </summary>
        private string _updater;
        public string Updater
        {
            get { return _updater; }
            set { _updater = value; }
        }
        /// <summary>
        /// 1使用中 0等待审核 2审核未通过
        /// </summary>
        private int _state;
        /// <summary>
        /// A new instance holds 0, which the comment calls waiting for review; only 1 marks it in
        /// use.
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 支付方式： 1小程序支付 2分账支付
        /// </summary>
        private int _mchtype;
        /// <summary>
        /// 1 and 2 are the listed methods; the default 0 is neither.
        /// </summary>
        public int MchType
        {
            get { return _mchtype; }
            set { _mchtype = value; }
        }
        /// <summary>
        /// 支付类型：1跟单支付 2门槛支付
        /// </summary>
        private int _type;
        /// <summary>
        /// Separate from MchType: this picks follow-order versus threshold payment, 1 or 2 per the
        /// comment, and also starts at 0.
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
