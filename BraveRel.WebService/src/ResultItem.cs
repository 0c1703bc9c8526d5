/*
 * Two small generic wrappers for replies: one puts a payload under Data, the other pairs an Id
 * with a Name. Both take their values through the constructor.
 */
namespace BraveRel.WebService
{
    /// <summary>
    /// 返回结果的数据包装（物流轨迹等）
    /// </summary>
    public class ResultItem<T>
    {
        public ResultItem(T data) { Data = data; }
        public T Data { get; set; }
    }

    /// <summary>
    /// 序号 + 名称（商品搜索提示）
    /// </summary>
    public class IdName<T1, T2>
    {
        public IdName(T1 id, T2 name) { Id = id; Name = name; }
        public T1 Id { get; set; }
        public T2 Name { get; set; }
    }
}
