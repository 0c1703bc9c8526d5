/*
 * Mirrors a response envelope: a Response holding a request id and an Error with a code and a
 * message.
 */
namespace BraveRel.Model
{
    public class TCAPIResponseInfoModel
    {
        public ResponseInfo Response { get; set; }
    }
    public class ResponseInfo
    {
        public ResponseErrorInfo Error { get; set; }
        public string RequestId { get; set; }
    }
    public class ResponseErrorInfo
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
