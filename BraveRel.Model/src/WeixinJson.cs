/*
 * Extends JsonBase with the app id, timestamp, nonce string, signature and a QR image URL, all
 * strings that start null. The lower-case property names are the spelling a name-based JSON
 * serializer writes.
 */
namespace BraveRel.Model
{
    public class WeixinJson: JsonBase
    {
        private string _appId;
        public string appId
        {
            get { return this._appId; }
            set { this._appId = value; }
        }

        private string _timestamp;

        public string timestamp
        {
            get { return this._timestamp; }
            set { this._timestamp = value; }
        }

        private string _nonceStr;

        public string nonceStr
        {
            get { return this._nonceStr; }
            set { this._nonceStr = value; }
        }
        private string _signature;

        /// <summary>
        /// Stored as given; no member here computes it from the other values.
        /// </summary>
        public string signature
        {
            get { return this._signature; }
            set { this._signature = value; }
        }

        private string _qrImgUrl;

        public string qrImgUrl
        {
            get { return this._qrImgUrl; }
            set { this._qrImgUrl = value; }
        }
    }
}
