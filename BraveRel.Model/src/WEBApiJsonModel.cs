/*
 * Generic API reply wrapper plus small data shapes. WEBApiJsonBase starts with Result false, a
 * default message and a new T, so BizData is non-null after construction. The other classes are
 * plain holders, and Assignmernt has no members.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 新商城API返回数据的内层
    /// </summary>
    public class WEBApiJsonBase<T> where T : class, new()
    {
        public WEBApiJsonBase()
        {
            // State is not set here, so it keeps the int default 0, the code its documentation
            // lists as success.
            Result = false;
            Message = "调用成功";
            BizData = new T();
        }

        public bool Result { set; get; }
        public string Message { set; get; }
        /// <summary>
        /// 消息状态吗 0成功, 1失败  2 超最大购买
        /// </summary>
        public int State { set; get; }
        public T BizData { set; get; }
    }

    /// <summary>
    /// 查询返回的地区list
    /// </summary>
    public class Area
    {
        public int AreaValue { set; get; }
        public string AreaName { set; get; }
    }

    /// <summary>
    /// 获取工人信息
    /// </summary>
    public class AreaList
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// 付款返回地址
    /// </summary>
    public class Assignmernt
    {
    }

    public class updateOrderRemark
    {
        public long productId { set; get; }
        public string remark { set; get;}
    }
}
