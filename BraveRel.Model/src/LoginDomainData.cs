/*
 * Stores the login domain that a mini program home page uses when jumping to an H5 page, keyed by
 * a long Id and tied to a manufacturer and a configuration record, with a flag to skip the login
 * page.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    ///
    /// 小程序主页跳H5登录域名配置 主域名
    ///
    /// </summary>
    [Serializable]
    public class LoginDomainData
    {
        /// <summary>
        /// Long key rather than Guid; IdStr exposes it as text.
        /// </summary>
        private long _id;
        /// <summary>
        /// 厂家ID
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// Affi官微配置ID
        /// </summary>
        private Guid _affidataid;

        /// <summary>
        /// 登陆域名
        /// </summary>
        private string _logindomain;

        /// <summary>
        /// 登录页忽略标识
        /// </summary>
        private bool _isskiploginpage;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Computed from Id on each read with long.ToString(); for example, Id 42 gives "42". There
        /// is no setter.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// QuarazoDataId reads and writes the _affidataid field. Code that maps by field name and
        /// code that maps by property name see different names for the same value.
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }

        public string LoginDomain
        {
            get { return _logindomain; }
            set { _logindomain = value; }
        }
        public bool IsSkipLoginPage
        {
            get { return _isskiploginpage; }
            set { _isskiploginpage = value; }
        }
    }
}
