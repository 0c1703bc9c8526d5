/*
 * Carries the outcome of an operation back to a caller: a status code, a success flag, a message
 * and up to three untyped payload objects.
 */
namespace BraveRel.Model
{
    public class ReturnData
    {
        /// <summary>
        /// State and Result are set independently; nothing here keeps the status code and the
        /// success flag in agreement.
        /// </summary>
        private int _state;
        /// <summary>
        /// 状态码 0|1
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        private bool _result;
        /// <summary>
        /// 是否成功返回
        /// </summary>
        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Message starts empty rather than null, while the three payload objects start null.
        /// </summary>
        private string _message=string.Empty;
        /// <summary>
        /// 操作信息提示
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// The payloads are typed object, so the receiver must cast or serialize them; no type is
        /// fixed here.
        /// </summary>
        private object _returnObj;
        /// <summary>
        /// 返回值对象   可以返回子级弹出框
        /// </summary>
        public object ReturnObj
        {
            get { return _returnObj; }
            set { _returnObj = value; }
        }

        private object _returnObj2;
        /// <summary>
        /// 备用返回值对象  可以返回父级刷新下拉框信息
        /// </summary>
        public object ReturnObj2
        {
            get { return _returnObj2; }
            set { _returnObj2 = value; }
        }

        private object _returnObj3;
        /// <summary>
        /// 备用返回值对象  可以返回父级刷新下拉框信息
        /// </summary>
        public object ReturnObj3
        {
            get { return _returnObj3; }
            set { _returnObj3 = value; }
        }
    }
}
