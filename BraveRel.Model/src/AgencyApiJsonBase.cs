/*
 * Generic API reply: Result starts false, Message holds a default text, and BizData starts as a
 * new T, never null.
 */
namespace BraveRel.Model 
{
    public class AgencyApiJsonBase<T> where T : class, new()
    {
        public AgencyApiJsonBase()
        {
            Result = false;
            Message = "调用成功";
            BizData = new T();
        }

        public bool Result { set; get; }
        public string Message { set; get; }
        public T BizData { set; get; }
    }
}
