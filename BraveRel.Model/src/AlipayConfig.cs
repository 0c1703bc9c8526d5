/*
 * Holds one stored row of Alipay settings for a manufacturer as a serializable object. Every value
 * sits in a private field and is read and written only through its matching property, with no
 * checks or conversion. Whatever a caller assigns, including null strings or Guid.Empty, comes
 * back unchanged.
 */
using System;

namespace BraveRel.Model
{
    //支付宝设置表 
    /// <summary>
    /// 支付宝设置表一条数据的实体类
    /// </summary>
    [Serializable]
    public class AlipayConfig
    {
        /// <summary>
        /// The empty constructor leaves both Guids at Guid.Empty, every string at null, CreateDate
        /// at DateTime.MinValue and both ints at 0, so a new object must be filled before it
        /// describes a real row.
        /// </summary>
        public AlipayConfig()
		{}
        #region Model
        /// <summary>
        /// Binary serialization of a [Serializable] class records these private fields by name, so
        /// renaming one changes the serialized form.
        /// </summary>
        private Guid _alipayconfigid;
        private Guid _manufacturersid;
        private string _pid;
        private string _appid;
        private string _seller_id;
        private string _private_key;
        private string _alipay_public_key;
        private string _md5_key;
        private string _sign_type;
        private string _anti_phishing_key;
        private string _exter_invoke_ip;
        private string _remark;
        private DateTime _createdate;
        private string _creater;
        private int _iseffective;
        private int _type;
        public Guid AlipayConfigId
        {
            set{ _alipayconfigid=value;}
            get{return _alipayconfigid;}
        }
        /// <summary>
        /// Links the settings to their manufacturer; nothing in this class stops two objects from
        /// sharing one ManufacturersId.
        /// </summary>
        public Guid ManufacturersId
        {
            set{ _manufacturersid=value;}
            get{return _manufacturersid;}
        }
        public string Pid
        {
            set{ _pid=value;}
            get{return _pid;}
        }
        public string AppId
        {
            set{ _appid=value;}
            get{return _appid;}
        }
        public string Seller_id
        {
            set{ _seller_id=value;}
            get{return _seller_id;}
        }
        public string Private_key
        {
            set{ _private_key=value;}
            get{return _private_key;}
        }
        public string Alipay_public_key
        {
            set{ _alipay_public_key=value;}
            get{return _alipay_public_key;}
        }
        public string MD5_key
        {
            set{ _md5_key=value;}
            get{return _md5_key;}
        }
        public string Sign_type
        {
            set{ _sign_type=value;}
            get{return _sign_type;}
        }
        public string Anti_phishing_key
        {
            set{ _anti_phishing_key=value;}
            get{return _anti_phishing_key;}
        }
        public string Exter_invoke_ip
        {
            set{ _exter_invoke_ip=value;}
            get{return _exter_invoke_ip;}
        }
        public string Remark
        {
            set{ _remark=value;}
            get{return _remark;}
        }
        public DateTime CreateDate
        {
            set{ _createdate=value;}
            get{return _createdate;}
        }
        public string Creater
        {
            set{ _creater=value;}
            get{return _creater;}
        }
        /// <summary>
        /// Iseffective is an int, not a bool, and its setter takes any int without giving it a
        /// meaning.
        /// </summary>
        public int Iseffective
        {
            set{ _iseffective=value;}
            get{return _iseffective;}
        }
        /// <summary>
        /// 支付宝支付类型 1扫码支付 2PC网页支付 3手机网页支付
        /// </summary>
        public int Type
        {
            // The setter stores any int; values outside the three listed above are not rejected
            // here.
            set{ _type=value;}
            get{return _type;}
        }
        #endregion Model

    }
}
