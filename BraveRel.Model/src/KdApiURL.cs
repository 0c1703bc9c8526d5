namespace BraveRel.Model
{
    /// <summary>
    /// Holds one courier API endpoint setting. ApiType and IsEnable are stored as strings, so
    /// comparisons against them must use the string forms, not numbers or booleans.
    /// </summary>
    public class KdApiURL
    {
        /// <summary>
        /// 主键
        /// </summary>
        private int _Id;
        /// <summary>
        /// 获取设置 主键
        /// </summary>
        public int Id { get { return _Id; } set { _Id = value; } }
        /// <summary>
        /// 平台类型 0sit1uat2正式
        /// </summary>
        private string _ApiType;
        /// <summary>
        /// 获取设置 平台类型 0sit1uat2正式
        /// </summary>
        public string ApiType { get { return _ApiType; } set { _ApiType = value; } }
        /// <summary>
        /// EBusinessID
        /// </summary>
        private string _EBusinessID;
        /// <summary>
        /// 获取设置 EBusinessID
        /// </summary>
        public string EBusinessID { get { return _EBusinessID; } set { _EBusinessID = value; } }
        /// <summary>
        /// AppKey
        /// </summary>
        private string _AppKey;
        /// <summary>
        /// 获取设置 AppKey
        /// </summary>
        public string AppKey { get { return _AppKey; } set { _AppKey = value; } }
        /// <summary>
        /// 接口地址
        /// </summary>
        private string _ReqURL;
        /// <summary>
        /// 获取设置 接口地址
        /// </summary>
        public string ReqURL { get { return _ReqURL; } set { _ReqURL = value; } }
        /// <summary>
        /// 是否启用
        /// </summary>
        private string _IsEnable;
        /// <summary>
        /// 获取设置 是否启用
        /// </summary>
        public string IsEnable { get { return _IsEnable; } set { _IsEnable = value; } }
    }
}
