/*
 * Serves dashboard statistics as ASMX web methods. Each method forwards its query arguments
 * unchanged to one IStatistics instance and writes the returned string into the HTTP response as
 * raw UTF-8 text. Every method follows the same order of steps: set the charset and encoding,
 * write the result, then end the response. As a result the body holds only what the statistics
 * layer produced. Filtering, paging and sorting are left to the called statistics method; nothing
 * here checks or converts the values.
 */
using System.ComponentModel;
using System.Web;
using System.Text;
using System.Web.Services;
using BraveRel.BLL;

namespace BraveRel.WebService
{
	/// <summary>
	/// Summary description for WelleLixWebStatisticService
	/// </summary>
	[WebService(Namespace = "http://tempuri.org/")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[ToolboxItem(false)]
    public class WelleLixWebStatisticService : System.Web.Services.WebService
    {
        /// <summary>
        /// Held as the IStatistics interface and built along with the service object, so every web
        /// method on an instance calls the same StatisticsService. Swapping the implementation
        /// needs a change only here, and as an instance field it is not shared between service
        /// objects.
        /// </summary>
        IStatistics ic = new StatisticsService();
        /// <summary>
        /// The Description text is HTML rendered on the service help page. Keep it in step with the
        /// parameter list when parameters change, since callers read it to learn the fields.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获得首页数据</b><br/>\r\n                                        <b>dbkey：</b> 数据库名称 <br />\r\n                                        <b>parentId：</b>上级厂家ID<br />  \r\n                                        <b>userId：</b>登录用户ID<br />\r\n                                        <b>userType：</b>账号类型</div>")]
        public void GetHomeData(string dbkey, string parentId, string userId, int userType)
        {
            // Charset and ContentEncoding are set before Write so the text is encoded as UTF-8 and
            // the Content-Type header declares the same charset.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The returned string is written as is, so whatever format GetHomeData produces is
            // exactly what the client receives.
            Context.Response.Write(ic.GetHomeData(dbkey, parentId, userId, userType));
            // Response.End stops the request after the body is written, raising
            // ThreadAbortException in classic ASP.NET. No further output is appended and no code
            // after this line runs; a try/catch added around it would catch that exception.
            Context.Response.End();
        }

        /// <summary>
        /// Same pattern as GetHomeData, but with a filtered, paged query; isOrderByDesc is the only
        /// sort switch among these statistics methods.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获得订单统计数据</b><br/>\r\n                                        <b>dbkey：</b> 数据库名称 <br />\r\n                                        <b>parentId：</b>上级厂家ID<br />  \r\n                                        <b>userId：</b>登录用户ID<br />\r\n                                        <b>userType：</b>账号类型<br />\r\n                                        <b>beginTime：</b>开始时间<br />\r\n                                        <b>endTime：</b>结束时间<br />\r\n                                        <b>levelId：</b>客户级别ID<br />\r\n                                        <b>areaId：</b>客户区域ID<br />\r\n                                        <b>customerId：</b>客户ID<br />\r\n                                        <b>agencyId：</b>经销商ID<br />\r\n                                        <b>pageIndex：</b>页码<br />\r\n                                        <b>pageSize：</b>页大小<br />\r\n                                        <b>isOrderByDesc：</b>是否倒序<br />\r\n</div>")]
        public void GetOrderChartData(string dbkey, string parentId, string userId, int userType,string beginTime,string endTime,string levelId,string areaId,string customerId,string agencyId,int pageIndex,int pageSize,bool isOrderByDesc)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // All thirteen arguments are passed positionally and most are strings. Changing their
            // order here or in IStatistics would swap filters silently without a compile error.
            Context.Response.Write(ic.GetOrderChartData(dbkey, parentId, userId, userType,beginTime,endTime,levelId,areaId,customerId,agencyId,pageIndex,pageSize,isOrderByDesc));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获得客户订单统计数据</b><br/>\r\n                                        <b>dbkey：</b> 数据库名称 <br />\r\n                                        <b>parentId：</b>上级厂家ID<br />  \r\n                                        <b>userId：</b>登录用户ID<br />\r\n                                        <b>userType：</b>账号类型<br />\r\n                                        <b>beginTime：</b>开始时间<br />\r\n                                        <b>endTime：</b>结束时间<br />\r\n                                        <b>levelId：</b>客户级别ID<br />\r\n                                        <b>areaId：</b>客户区域ID<br />\r\n                                        <b>customerId：</b>客户ID<br />\r\n                                        <b>agencyId：</b>经销商ID<br />\r\n                                        <b>pageIndex：</b>页码<br />\r\n                                        <b>pageSize：</b>页大小<br />\r\n</div>")]
        public void GetCustomerChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string customerId, string agencyId, int pageIndex, int pageSize)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Takes the same parameters as GetOrderChartData without the sort flag. The time range
            // arrives as strings and is passed on unparsed.
            Context.Response.Write(ic.GetCustomerChartData(dbkey, parentId, userId, userType, beginTime, endTime, levelId, areaId, customerId, agencyId, pageIndex, pageSize));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获得地区订单统计数据</b><br/>\r\n                                        <b>dbkey：</b> 数据库名称 <br />\r\n                                        <b>parentId：</b>上级厂家ID<br />  \r\n                                        <b>userId：</b>登录用户ID<br />\r\n                                        <b>userType：</b>账号类型<br />\r\n                                        <b>beginTime：</b>开始时间<br />\r\n                                        <b>endTime：</b>结束时间<br />\r\n                                        <b>levelId：</b>客户级别ID<br />\r\n                                        <b>areaId：</b>客户区域ID<br />\r\n                                        <b>customerId：</b>客户ID<br />\r\n                                        <b>agencyId：</b>经销商ID<br />\r\n                                        <b>pageIndex：</b>页码<br />\r\n                                        <b>pageSize：</b>页大小<br />\r\n</div>")]
        public void GetAreaChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string customerId, string agencyId, int pageIndex, int pageSize)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Takes the same twelve arguments in the same order as GetCustomerChartData, differing
            // only in the IStatistics method that receives them.
            Context.Response.Write(ic.GetAreaChartData(dbkey, parentId, userId, userType, beginTime, endTime, levelId, areaId, customerId, agencyId, pageIndex, pageSize));
            Context.Response.End();
        }

        /// <summary>
        /// Adds categoryId to the customer and area filter set. pageIndex and pageSize are passed
        /// as given with no bounds checks here, so zero or negative values go on unchanged.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获得商品统计数据</b><br/>\r\n                                        <b>dbkey：</b> 数据库名称 <br />\r\n                                        <b>parentId：</b>上级厂家ID<br />  \r\n                                        <b>userId：</b>登录用户ID<br />\r\n                                        <b>userType：</b>账号类型<br />\r\n                                        <b>beginTime：</b>开始时间<br />\r\n                                        <b>endTime：</b>结束时间<br />\r\n                                        <b>levelId：</b>客户级别ID<br />\r\n                                        <b>areaId：</b>客户区域ID<br />\r\n                                        <b>categoryId：</b>商品类别ID<br />\r\n                                        <b>customerId：</b>客户ID<br />\r\n                                        <b>agencyId：</b>经销商ID<br />\r\n                                        <b>pageIndex：</b>页码<br />\r\n                                        <b>pageSize：</b>页大小<br />\r\n</div>")]
        public void GetProductChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string categoryId, string customerId, string agencyId, int pageIndex, int pageSize)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // categoryId sits between areaId and customerId here, so these thirteen arguments do
            // not line up with the customer and area methods; copy calls between methods with
            // care.
            Context.Response.Write(ic.GetProductChartData(dbkey, parentId, userId, userType, beginTime, endTime, levelId, areaId, categoryId, customerId, agencyId, pageIndex, pageSize));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获得商品类别统计数据</b><br/>\r\n                                        <b>dbkey：</b> 数据库名称 <br />\r\n                                        <b>parentId：</b>上级厂家ID<br />  \r\n                                        <b>userId：</b>登录用户ID<br />\r\n                                        <b>userType：</b>账号类型<br />\r\n                                        <b>beginTime：</b>开始时间<br />\r\n                                        <b>endTime：</b>结束时间<br />\r\n                                        <b>levelId：</b>客户级别ID<br />\r\n                                        <b>areaId：</b>客户区域ID<br />\r\n                                        <b>categoryId：</b>商品类别ID<br />\r\n                                        <b>customerId：</b>客户ID<br />\r\n                                        <b>agencyId：</b>经销商ID<br />\r\n                                        <b>pageIndex：</b>页码<br />\r\n                                        <b>pageSize：</b>页大小<br />\r\n</div>")]
        public void GetCategoryChartData(string dbkey, string parentId, string userId, int userType, string beginTime, string endTime, string levelId, string areaId, string categoryId, string customerId, string agencyId, int pageIndex, int pageSize)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Passes the same thirteen arguments in the same order as GetProductChartData, but to
            // a different statistics method.
            Context.Response.Write(ic.GetCategoryChartData(dbkey, parentId, userId, userType, beginTime, endTime, levelId, areaId, categoryId, customerId, agencyId, pageIndex, pageSize));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获得业务员统计数据</b><br/>\r\n                                        <b>dbkey：</b> 数据库名称 <br />\r\n                                        <b>parentId：</b>上级厂家ID<br />  \r\n                                        <b>userId：</b>登录用户ID<br />\r\n                                        <b>userType：</b>账号类型<br />\r\n                                        <b>beginTime：</b>开始时间<br />\r\n                                        <b>endTime：</b>结束时间<br />\r\n                                        <b>areaId：</b>客户区域ID<br />\r\n                                        <b>categoryId：</b>商品类别ID<br />\r\n                                        <b>pageIndex：</b>页码<br />\r\n                                        <b>pageSize：</b>页大小<br />\r\n</div>")]
        public void GetStaffChartData(string dbkey, string parentId,string userId, int userType, string beginTime, string endTime, string areaId, string staffId, int pageIndex, int pageSize)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Uses a shorter list with no levelId, customerId or agencyId, and staffId follows
            // areaId; pageIndex and pageSize still come last, as in the other paged methods.
            Context.Response.Write(ic.GetStaffChartData(dbkey, parentId, userId, userType, beginTime, endTime, areaId,staffId, pageIndex, pageSize));
            Context.Response.End();
        }
    }
}
