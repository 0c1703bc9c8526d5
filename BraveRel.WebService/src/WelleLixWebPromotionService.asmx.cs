/*
 * Serves promotion activity queries as ASMX web methods. Each method forwards its arguments,
 * including a dbkey, to one promotion service field. It writes the result straight into the
 * response as UTF-8 and then ends the response, so no SOAP envelope wraps the output. The methods
 * cover the activity list, a single activity, and an activity's order-level and product-level
 * promotions for a customer.
 */
using System.Web;
using System.Web.Services;

namespace BraveRel.WebService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class UDenwebPromotionService : System.Web.Services.WebService
    {
        /// <summary>
        /// Created along with each instance of this class and used by all four web methods. ASMX
        /// builds a new service instance per request, so the field is not reused across requests.
        /// </summary>
        IPromotion ip = new PromotionService();
        #region 获取促销活动列表
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取促销活动列表</b><br/>
                                        <b>dbkey：</b> 数据库名称 <br />
                                        <b>customerId：</b>客户ID<br />  
                                        <b>manufacturersId：</b>厂家ID<br />
                                        <b>pagesize：</b>页大小ID<br />
                                        <b>pageindex：</b>页码</div>")]
        public void GetActivityList(string dbkey, string customerId, string manufacturersId, int pagesize, int pageindex)
        {
            // Both settings are made before writing so the Content-Type charset and the bytes that
            // Write produces agree.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // pagesize comes before pageindex here, the reverse of the order used by the floor
            // service's article methods, so callers must not assume the same order.
            Context.Response.Write(ip.GetActivityList(dbkey, customerId, manufacturersId, pagesize, pageindex));
            // End stops request processing at this point, so the framework writes nothing after
            // the service result.
            Context.Response.End();
        }
        #endregion
        #region 获取促销活动详情
        [WebMethod(Description = @" <div> 
                                <b>接口说明：获取促销活动详情</b><br/>
                                <b>dbkey：</b> 数据库名称 <br />
                                <b>promotionMainId：</b>活动ID</div>")]
        public void GetActivityInfo(string dbkey,string promotionMainId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Only the database key and the activity id are passed; no customer id is given,
            // unlike the two per-customer methods below.
            Context.Response.Write(ip.GetActivityInfo(dbkey,promotionMainId));
            Context.Response.End();
        }
        #endregion
        #region 获取促销活动详情中的订单促销
        [WebMethod(Description = @" <div> 
                                <b>接口说明：获取促销活动详情中的订单促销</b><br/>
                                <b>dbkey：</b> 数据库名称 <br />
                                <b>customerId：</b> 客户ID <br />
                                <b>promotionMainId：</b>活动ID</div>")]
        public void GetCustomerOrderPromotion(string dbkey, string customerId,string promotionMainId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Same pattern as GetActivityInfo, with the customer id added between dbkey and the
            // activity id.
            Context.Response.Write(ip.GetCustomerOrderPromotion(dbkey, customerId, promotionMainId));
            Context.Response.End();
        }
        #endregion
        #region 获取促销活动详情中的商品促销
        [WebMethod(Description = @" <div> 
                                <b>接口说明：获取促销活动详情中的商品促销</b><br/>
                                <b>dbkey：</b> 数据库名称 <br />
                                <b>customerId：</b> 客户ID <br />
                                <b>orderby：</b> 客户ID <br />
                                <b>pagesize：</b> 页大小 <br />
                                <b>pageindex：</b> 页码 <br />
                                <b>activityId：</b>活动ID</div>")]
        public void GetCustomerProductPromotion(string dbkey, string customerId, int pagesize, int pageindex, string activityId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Arguments go through in the order they arrive, with activityId last after the
            // pagesize and pageindex pair.
            Context.Response.Write(ip.GetCustomerProductPromotion(dbkey, customerId, pagesize, pageindex, activityId));
            Context.Response.End();
        }
        #endregion
    }
}
