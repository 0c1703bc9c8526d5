/*
 * Holds one serializable settings record: a token and client id, an app id and key, the Guid of a
 * login user, an integer OS code and a creation time, all keyed by a 64-bit Id. Every member is a
 * plain get/set over a private field with no checks, so null strings, Guid.Empty and any OS number
 * are stored as given. IdStr is the only derived value.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class GetuiConfig
    {
        private Int64 _id;
        private string _token;
        private string _clientid;
        private string _appid;
        private string _appkey;
        private Guid _loginuserid;
        private Int32 _os;
        private DateTime _createtime;

        public Int64 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// Renders Id as decimal text on each read, so 9007199254740993 gives "9007199254740993".
        /// Text keeps every digit, whereas a double-precision reader would round integers above
        /// 2^53.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }

        public string Clientid
        {
            get
            {
                return _clientid;
            }
            set
            {
                _clientid = value;
            }
        }

        public string Appid
        {
            get
            {
                return _appid;
            }
            set
            {
                _appid = value;
            }
        }

        public string Appkey
        {
            get
            {
                return _appkey;
            }
            set
            {
                _appkey = value;
            }
        }

        public Guid LoginUserId
        {
            get
            {
                return _loginuserid;
            }
            set
            {
                _loginuserid = value;
            }
        }

        public Int32 OS
        {
            get
            {
                return _os;
            }
            set
            {
                _os = value;
            }
        }

        public DateTime CreateTime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _createtime = value;
            }
        }
    }
}
