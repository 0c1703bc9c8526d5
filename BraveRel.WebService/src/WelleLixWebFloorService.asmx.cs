/*
 * Serves floor, floor-material and article lookups as ASMX web methods that skip SOAP
 * serialization. Each method creates a floor service and forwards its arguments to it. It then
 * writes the returned result straight into the HTTP response as UTF-8 text and ends the response.
 * The older methods take plain parameters and fill in fixed values for the newer service
 * arguments. The methods ending in New take one JSON string and unpack it into a parameter object
 * first.
 */
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;
using BraveRel.WebService.RequestModel;

namespace BraveRel.WebService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class UDenwebFloorService : System.Web.Services.WebService
    {
        #region Pad商城（多模板，无缓存）
        //获取楼层记录(支持漫展模板)

        [WebMethod(Description = @"<div>
            <b>接口说明：获取楼层记录</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>
        </div>")]
        public void GetFloorList(string mid, string affidataId)
        {
            IFloor service = new FloorService();

            // Charset sets the charset named in the Content-Type header, and ContentEncoding sets
            // how the written text is turned into bytes. Setting both to UTF-8 keeps the header
            // and the body in agreement.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Passes -1 as the source, the fixed value this method uses where GetFloorListNew
            // passes the source read from its JSON.
            Context.Response.Write(service.GetFloorList(mid, affidataId, -1));
            // Ending the response stops the request here, so the web-service framework does not
            // add its own output after the written result for this void method. In classic
            // ASP.NET, End does this by aborting the thread, so code placed after it does not run.
            Context.Response.End();
        }
        [WebMethod(Description = @"<div>
            <b>接口说明：获取楼层记录</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>
            <b>source:</b>来源（1:PC订货端  2:App订货端  3:移动会员商城  4:移动开放商城  5:小程序）<br/>
        </div>")]
        public void GetFloorListNew(string param)
        {
            FloorParameter m = new FloorParameter();
            try
            {
                // A JSON body of null deserializes to null, and the ?? keeps the default object.
                // Malformed JSON throws, the empty catch swallows it, and m also stays a new
                // FloorParameter. Either way the service is called with default field values and
                // the request does not fail; for example, param "null" leaves m as the default
                // object.
                m = JsonConvert.DeserializeObject<FloorParameter>(param) ?? m;
            }
            catch { }
            IFloor service = new FloorService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // quarazoDataId fills the same slot that GetFloorList fills with its affidataId
            // argument.
            Context.Response.Write(service.GetFloorList(m.mid, m.quarazoDataId, m.source));
            Context.Response.End();
        }


        //楼层记录并关联相关内容列表
        [WebMethod(Description = @"<div>
            <b>接口说明：楼层记录并关联相关内容列表</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>
            <b>customerId:</b>客户Id<br/>
            <b>isAgency:</b>上级是否经销商<br/>
            <b>floorid:</b>楼层Id<br/>
            <b>flag:</b>是否楼层主图<br/>
        </div>")]
        public void GetFloorDetailDataFillList(string mid, string affidataId, string customerId, bool isAgency, string floorid, bool flag)
        {
            IFloor service = new FloorService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The last two arguments are fixed: -1 for source and false for
            // IsSeachNoStartSalesPresell. Only GetFloorDetailDataFillListNew passes
            // caller-supplied values for these two.
            Context.Response.Write(service.GetFloorDetailDataFillList(mid, affidataId, customerId, isAgency, floorid, flag, -1, false));
            Context.Response.End();
        }

        [WebMethod(Description = @"<div>
            <b>接口说明：楼层记录并关联相关内容列表</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>
            <b>customerId:</b>客户Id<br/>
            <b>isAgency:</b>上级是否经销商<br/>
            <b>floorid:</b>楼层Id<br/>
            <b>flag:</b>是否楼层主图<br/>
            <b>source:</b>来源（1:PC订货端  2:App订货端  3:移动会员商城  4:移动开放商城  5:小程序）<br/>
        </div>")]
        public void GetFloorDetailDataFillListNew(string param)
        {
            FloorDetailParameter fdm = new FloorDetailParameter();
            try
            {
                // Same fallback as GetFloorListNew: a null result or unparsable JSON leaves fdm as
                // a default FloorDetailParameter, and the call still goes ahead.
                fdm = JsonConvert.DeserializeObject<FloorDetailParameter>(param) ?? fdm;
            }
            catch { }
            IFloor service = new FloorService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // All eight values come from the deserialized object, in the same order
            // GetFloorDetailDataFillList passes its plain parameters.
            Context.Response.Write(service.GetFloorDetailDataFillList(fdm.mid, fdm.affidataId, fdm.customerId, fdm.isAgency, fdm.floorid, fdm.flag, fdm.source, fdm.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        //获取楼层素材
        [WebMethod(Description = @"<div>
            <b>接口说明：获取楼层素材</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>
            <b>materialId:</b>素材Id<br/>
        </div>")]
        public void GetFloorMaterialInfo(string mid, string affidataId, string materialId)
        {
            // Declared as FloorService rather than IFloor, so this call binds to the concrete
            // class directly.
            FloorService service = new FloorService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetFloorMaterialInfo(mid, affidataId, materialId));
            Context.Response.End();
        }
        #endregion

        #region Pad商城（多模板，带缓存）[文章]

        //获取文章列表
        [WebMethod(Description = @"<div>
            <b>接口说明：获取文章列表</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>
            <b>pageIndex:</b>页码<br/>
            <b>pageSize:</b>每页条数<br/>
        </div>")]
        public void GetFloorArticleList(string mid, string affidataId, int pageIndex, int pageSize)
        {
            FloorService service = new FloorService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Passes "0" as the article type. GetFloorArticleListNew forwards a caller-supplied
            // typeId in the same position, and both pass pageIndex before pageSize unchanged.
            Context.Response.Write(service.GetFloorArticleList(mid, affidataId, "0", pageIndex, pageSize));
            Context.Response.End();
        }

        //按文章类型获取文章列表
        [WebMethod(Description = @"<div>
            <b>接口说明：获取文章列表</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>
            <b>typeId:</b>文章类型<br/>
            <b>pageIndex:</b>页码<br/>
            <b>pageSize:</b>每页条数<br/>
        </div>")]
        public void GetFloorArticleListNew(string mid, string affidataId, string typeId, int pageIndex, int pageSize)
        {
            FloorService service = new FloorService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The typeId string goes through as given, with no check or default, so an empty or
            // null typeId reaches the service as is.
            Context.Response.Write(service.GetFloorArticleList(mid, affidataId, typeId, pageIndex, pageSize));
            Context.Response.End();
        }

        //获取文章信息
        [WebMethod(Description = @"<div>
            <b>接口说明：获取文章信息</b><br/>
            <b>mid:</b>厂家Id<br/>
            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>
            <b>articleId:</b>文章Id<br/>
        </div>")]
        public void GetFloorArticleInfo(string mid, string affidataId, string articleId)
        {
            FloorService service = new FloorService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Unlike the list methods, this takes no paging and looks up a single article by its
            // id within the given mid and affidataId.
            Context.Response.Write(service.GetFloorArticleInfo(mid, affidataId, articleId));
            Context.Response.End();
        }
        #endregion
    }
}
