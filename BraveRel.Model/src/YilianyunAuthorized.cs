/*
 * Stores an authorization for a cloud printer client: client id and type, machine code, access and
 * refresh tokens, an expiry kept as text and an update time. The long Id also has a string form.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Runtime serialization of this type writes its private fields, the tokens included.
    /// </summary>
    [Serializable]
    public class YilianyunAuthorized
    {
        /// <summary>
        /// 易联云Id
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 易联云Id
        /// </summary>
        public string IdStr
        {
            // Computed from Id on each read: Id 8 gives "8".
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 开发者Id
        /// </summary>
        private string _clientid;
        public string ClientId
        {
            get { return _clientid; }
            set { _clientid = value; }
        }
        /// <summary>
        /// 1小程序公司 2服务商
        /// </summary>
        private int _clienttype;
        /// <summary>
        /// 1 and 2 are the listed client kinds; a fresh instance holds 0.
        /// </summary>
        public int ClientType
        {
            get { return _clienttype; }
            set { _clienttype = value; }
        }
        /// <summary>
        /// 授权机器码
        /// </summary>
        private string _machine_code;
        public string Machine_Code
        {
            get { return _machine_code; }
            set { _machine_code = value; }
        }
        /// <summary>
        /// 限定范围的应用系统级token
        /// </summary>
        private string _access_token;
        public string Access_Token
        {
            get { return _access_token; }
            set { _access_token = value; }
        }
        /// <summary>
        /// 刷新token
        /// </summary>
        private string _refresh_token;
        public string Refresh_Token
        {
            get { return _refresh_token; }
            set { _refresh_token = value; }
        }
        /// <summary>
        /// 限定tocken时间
        /// </summary>
        private string _expiressendtime;
        /// <summary>
        /// A string, not a DateTime, so checking expiry against UpdateTime or the clock needs
        /// parsing, and its format is set by whoever writes it.
        /// </summary>
        public string ExpiressEndTime
        {
            get { return _expiressendtime; }
            set { _expiressendtime = value; }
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
