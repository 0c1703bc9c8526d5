namespace BraveRel.Model
{
    /// <summary>
    /// 数据验证信息返回实体
    /// </summary>
    public class ValidationReturnInfo
    {
        /// <summary>
        /// Info starts empty, so a message is only present when a caller sets one.
        /// </summary>
        private string _info = string.Empty;
        /// <summary>
        /// 返回信息
        /// </summary>
        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// The default 0 is the code for passed, so a freshly created instance reports success
        /// until InfoType is set to one of the failure codes 1 to 5.
        /// </summary>
        private int _infoType;
        /// <summary>
        /// 返回信息类型 0=验证通过 1=校验失败 2=信息有误  3=账户被禁用 4=账户未启用 5=系统未成功响应 默认0
        /// </summary>
        public int InfoType
        {
            get { return _infoType; }
            set { _infoType = value; }
        }
    }
}
