/*
 * Exposes three order operations as ASMX web methods. Each one creates its own OpenService, passes
 * its arguments to it unchanged, writes the returned string straight into the HTTP response as
 * UTF-8 and then ends the response. No state is shared between calls.
 */
using System.Web;
using System.Web.Services;
using System.ComponentModel;
using BraveRel.BLL;

namespace BraveRel.WebService
{
    /// <summary>
    /// IxriVanService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class IxriVanService : System.Web.Services.WebService
    {
        /// <summary>
        /// The Description HTML is what the service help page shows. The method returns void
        /// because its result goes out through Context.Response rather than as a serialized return
        /// value.
        /// </summary>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：审核(不包含作废)且未推送订单</b><br/>\r\n            <b>tikdeskey:</b>验证串<br/>\r\n            <b>toprecord:</b>按时间先后顺序取条数<br/>\r\n        </div>")]
        public void WBOrderList(string tikdeskey, string toprecord)
        {
            OpenService WebService = new OpenService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(WebService.WBOrderList(tikdeskey, toprecord));
            // Ends the response right after the string, so nothing further is written to the body;
            // the same sequence repeats in the other two methods.
            Context.Response.End();
        }

        [WebMethod(Description = "<div>\r\n            <b>接口说明：订单详情</b><br/>\r\n            <b>tikdeskey:</b>验证串<br/>\r\n            <b>orderId:</b>订单Id<br/>\r\n        </div>")]
        public void WBOrderInfo(string tikdeskey, long orderId)
        {
            OpenService WebService = new OpenService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(WebService.WBOrderInfo(tikdeskey, orderId));
            Context.Response.End();
        }

        [WebMethod(Description = "<div>\r\n            <b>接口说明：更新订单同步ERP状态</b><br/>\r\n            <b>tikdeskey:</b>验证串<br/>\r\n            <b>orderId:</b>订单Id<br/>\r\n        </div>")]
        public void WBUpdateErpState(string tikdeskey, long orderId)
        {
            OpenService WebService = new OpenService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(WebService.WBUpdateErpState(tikdeskey, orderId));
            Context.Response.End();
        }
    }
}
