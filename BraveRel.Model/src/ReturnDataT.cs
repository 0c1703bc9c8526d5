/*
 * Generic result wrapper that defaults to success, with a default success message and a non-null
 * Data of type T. State is left at 0.
 */
namespace BraveRel.Model
{
    public class ReturnDataT<T> where T : class, new()
    {
        public ReturnDataT()
        {
            this.Result = true;
            this.Message = "操作成功";
            // The new() constraint lets Data start as a fresh T, so readers get an empty object
            // rather than null unless a caller sets null.
            Data = new T();
        }

        /// <summary>
        ///处理方法是否成功执行
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        ///附加消息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 操作状态
        /// </summary>
        public int State { get; set; }
        public T Data { get; set; }
    }
}
