/*
 * Request and response contracts: each request carries sign and timespan from BaseRequest, most
 * add a mid string, the log list adds paging through BasePageRquest, and each response extends
 * BaseRespone with its own payload array, flags or total.
 */
namespace BraveRel.Model.Sny
{
    public class TestMidRequest : BaseRequest
    {
        public string mid { get; set; }
    }
    public class BasePageRquest : BaseRequest
    {
        /// <summary>
        /// offset and limit are plain ints, and nothing here checks their range.
        /// </summary>
        public int offset { get; set; }
        public int limit { get; set; }
    }
    /// <summary>
    /// Every request type here derives from it, directly or through BasePageRquest, so each carries
    /// sign and a long timespan.
    /// </summary>
    public class BaseRequest
    {
        public string sign { get; set; }
        public long timespan { get; set; }
    }
    /// <summary>
    /// Defaults to success true with its default message, so a response reports success unless
    /// something sets these fields otherwise.
    /// </summary>
    public class BaseRespone
    {
        public bool success { get; set; } = true;
        public string message { get; set; } = "成功";

    }
    public class GetBillNameRequest : BaseRequest
    {
        public string mid { get; set; }
    }
    public class GetBillNameRespone : BaseRespone
    {
        public BillNameData[] data { get; set; }
    }
    public class BillNameData
    {

        public string BillNum { get; set; }
        public string BillName { get; set; }
        public string BusinessKeyName { get; set; }
    }

    public class GetPowerRequest : BaseRequest
    {
        public string mid { get; set; }
    }
    public class GetPowerRespone : BaseRespone
    {
        public bool HasSnyOrder { get; set; }
        public bool HasUploadData { get; set; }
    }
    public class ReplayLogRequest : BaseRequest
    {
        public string mid { get; set; }
        public int[] ids { get; set; }
    }
    public class SnyErroListRequest : BaseRequest
    {
        public string mid { get; set; }
    }

    public class SnyErroListRespone : BaseRespone
    {
        public SnyErroData[] listdata { get; set; }
    }
    public class SnyErroData
    {
        public string orderno { get; set; }
        public string message { get; set; }
        public string exception { get; set; }
        public int requesttimes { get; set; }
        public string createtime { get; set; }
    }

    public class SnyLogListRequest : BasePageRquest
    {
        public string mid { get; set; }
        public string classname { get; set; }
        public string billno { get; set; }
        /// <summary>
        /// success is a string here, unlike the bool on BaseRespone.
        /// </summary>
        public string success { get; set; }
    }
    public class SnyLogListRespone : BaseRespone
    {
        public SnyLogData[] snyLogData { get; set; }
        /// <summary>
        /// total is set on its own, apart from the snyLogData array length.
        /// </summary>
        public int total { get; set; }
    }
    public class SnyLogData
    {
        public int id { get; set; }
        public string billno { get; set; }
        public string message { get; set; }
        public string createtime { get; set; }
    }
}
