/*
 * Holds one WeChat Pay merchant setup linked to a manufacturer. It covers the account id, merchant
 * number and key, the JSAPI secret, the certificate path and password, the sub-merchant id and
 * merchant type, and who created the record and when. Each property only stores what it is given,
 * and no value is checked, required or derived from another.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// A serializer that honours this attribute writes every field into its output, including Wkey,
    /// Appsecret and SSLCERT_PASSWORD.
    /// </summary>
    [Serializable]
    public class WeixPlayConfig
    {
        #region 属性
        private Guid _weixpayconfigid;
        /// <summary>
        /// Guid.Empty until it is assigned, and no step here generates a new id.
        /// </summary>
        public Guid WeixPayConfigId
        {
            get { return _weixpayconfigid; }
            set { _weixpayconfigid = value; }
        }
        private Guid _manufacturersid;
        /// <summary>
        /// 制造商Id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private string _appid;
        /// <summary>
        /// 微信公众号身份标识
        /// </summary>
        public string AppId
        {
            get { return _appid; }
            set { _appid = value; }
        }
        private string _mchid;
        /// <summary>
        /// 微信支付商户号
        /// </summary>
        public string MCHID
        {
            get { return _mchid; }
            set { _mchid = value; }
        }
        private string _wkey;
        /// <summary>
        /// 微信支付商户密钥
        /// </summary>
        public string Wkey
        {
            get { return _wkey; }
            set { _wkey = value; }
        }
        private string _appsecret;
        /// <summary>
        /// 公众帐号secert（仅JSAPI支付的时候需要配置)
        /// </summary>
        public string Appsecret
        {
            get { return _appsecret; }
            set { _appsecret = value; }
        }
        private string _sslcert_path;
        /// <summary>
        /// 证书存放路径
        /// </summary>
        public string SSLCERT_PATH
        {
            get { return _sslcert_path; }
            set { _sslcert_path = value; }
        }
        private string _sslcert_password;
        /// <summary>
        /// 证书密码
        /// </summary>
        public string SSLCERT_PASSWORD
        {
            get { return _sslcert_password; }
            set { _sslcert_password = value; }
        }
        private DateTime _createdate;
        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        /// <summary>
        /// 是否生效
        /// </summary>
        private int _iseffective;
        /// <summary>
        /// An int rather than a bool, so any number is stored. How values other than 0 and 1 are
        /// read is left to the callers.
        /// </summary>
        public int Iseffective
        {
            get { return _iseffective; }
            set { _iseffective = value; }
        }
        /// <summary>
        /// 子商户号 受理模式下给子商户分配的商户ID 
        /// </summary>
        private string _sub_mch_id;
        /// <summary>
        /// Stored next to MchType. Nothing here requires it to be set, or left empty, for either
        /// merchant type.
        /// </summary>
        public string Sub_mch_id
        {
            get { return _sub_mch_id; }
            set { _sub_mch_id = value; }
        }
        /// <summary>
        /// 微信商户类型：0、服务商商户，1、直连商户
        /// </summary>
        private int _mchtype;
        /// <summary>
        /// The setter accepts any int, including values beyond the two listed codes.
        /// </summary>
        public int MchType
        {
            get { return _mchtype; }
            set { _mchtype = value; }
        }
        #endregion
    }
}
