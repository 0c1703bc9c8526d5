/*
 * Extends JsonBase with fields for a login result: a multi-level flag, a return URL, an integer
 * DistributionCustomer value and IsDeliver. Each starts as false, an empty string or 0 and is only
 * stored, never computed.
 */
namespace BraveRel.Model
{
    public class LoginJson:JsonBase
    {
        #region 属性
        private bool _isMultiLevel = false;
        public bool IsMultiLevel
        {
            get { return _isMultiLevel; }
            set { _isMultiLevel = value; }
        }

        /// <summary>
        /// Starts as "" rather than null, so reading it before assignment gives an empty string.
        /// </summary>
        private string _returnUrl = string.Empty;
        public string ReturnUrl
        {
            get { return _returnUrl; }
            set { _returnUrl = value; }
        }

        private int _DistributionCustomer = 0;
        public int DistributionCustomer
        {
            get { return _DistributionCustomer; }
            set { _DistributionCustomer = value; }
        }
        /// <summary>
        /// 特约经销商
        /// </summary>
        public bool IsDeliver { get; set; }
        #endregion
    }
}
