/*
 * Serves product lists, promotion and activity data, product details, search suggestions and QR or
 * share lookups to the ordering and supplying clients as ASMX web methods. Every method creates
 * its own ProductService, sets the response charset and content encoding to UTF-8, writes the
 * service's string result straight into the HTTP response and then ends the response, so callers
 * get raw text instead of a SOAP-wrapped return value. Some methods take one JSON string instead
 * of positional parameters. Most of these deserialize it with Newtonsoft.Json into
 * WebServiceParaJson or SelectValueParameter and map its fields onto the same service calls the
 * positional methods make. GetProductDetailNew hands its JSON over unparsed.
 */
using LitJson;
using Newtonsoft.Json;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BraveRel.Model.Json;
using BraveRel.WebService;

namespace BraveRel.WebService
{
    /// <summary>
    /// WelleLixWebService 的摘要说明
    /// </summary>
    public partial class WelleLixWebService : System.Web.Services.WebService
    {
        #region 订货端

        #region 商品相关

        /// <summary>
        /// 获取商品列表(智能订货按照厂家显示商品排列顺序排序)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="content"></param>
        /// <param name="orderby"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="CategoryId"></param>
        /// <param name="LabelId"></param>
        /// <param name="BrandId"></param>
        /// <param name="productIdStr"></param>
        /// <param name="isStock"></param>
        /// <param name="isPack"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取首页商品列表(订货端组合商品列表)</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>isSelectList:</b> 是否是选择商品列表(此参数目前是主要兼容供货端修改订单选择商品时，控制规格显示)<br/>
                                        <b>IsPack:</b>  是否组合显示<br />
                                        <b>isMatch:</b>是否显示智配图片<br/> 


        </ div>")]
        public void GetProductPageClientMegreList(string dbkey, string customerId, string content, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, string isPack)
        {
            // A new service instance is made for each call and is dropped once the response ends,
            // so no product data carries over between requests through this method.
            ProductService product = new ProductService();
            // Charset sets the charset named in the Content-Type header, and ContentEncoding
            // decides how the written string becomes bytes. Both are set before Write so that
            // non-ASCII text in the result is encoded the same way the header declares. Every
            // method in this class repeats this pair before writing.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Forwards all twelve parameters in their own order, with string.Empty in the fourth
            // slot where the JSON variant passes imgHash. Every other flag is a literal false
            // except isPack in the fifteenth slot. Compared with GetProductPageClientSearchCount,
            // this call differs only in the seventeenth argument, which is false here and true
            // there.
            Context.Response.Write(product.GetProductPageClientMegreList(dbkey, customerId, content, string.Empty, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, false, false, isPack, false, false, false));
            // End flushes the buffered output and stops processing of the request. Nothing the web
            // service framework would write after this void method is appended to the raw text,
            // and any code placed after this line would not run.
            Context.Response.End();
        }


        /// <summary>
        /// 获取商品列表(智能订货按购买频次,最近购买时间倒序排序)
        /// </summary>
        /// <param name="paraJson"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取首页商品列表</b><br/>                                        
        </ div>")]
        public void GetProductPageNewClientMegreList(string paraJson)
        {
            // Starts from a default-constructed model so that the service call below has an object
            // to read from even when no JSON was sent.
            WebServiceParaJson model = new WebServiceParaJson();
            if (!string.IsNullOrEmpty(paraJson))
            {
                // Newtonsoft matches JSON properties to WebServiceParaJson members by name, and
                // members missing from the JSON keep the model's defaults. Malformed JSON throws
                // here, before any header or text has been written.
                model = JsonConvert.DeserializeObject<WebServiceParaJson>(paraJson);
            }
            else
            {
                // Writing an empty string adds no bytes and does not end the request. An empty or
                // null paraJson therefore still falls through to the service call below, which
                // uses the default model.
                Context.Response.Write("");
            }
            // The service is created only after parsing, so a deserialization exception leaves the
            // response untouched.
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // Every filter comes from the JSON, including imgHash in the fourth slot and the last
            // two flags. One endpoint can therefore make either the plain list call (isSeachCount
            // false) or the same call GetProductPageClientSearchCount makes with a literal true in
            // the seventeenth slot. Fields such as isSupplier, isSelectList and the sixteenth flag
            // stay fixed at false even if the JSON carries them.
            Context.Response.Write(product.GetProductPageClientMegreList(model.dbkey, model.customerId, model.content, model.imgHash, model.orderBy, model.pageSize, model.pageIndex, model.categoryId, model.labelId, model.brandId, model.productIdStr, model.isStock, false, false, model.isPack, false, model.isSeachCount, model.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品列表件数+同步状态
        /// </summary>

        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取首页商品列表(订货端商品列表右侧搜索商品件数使用)</b><br/>                                        
        </ div>")]
        public void GetProductPageClientSearchCount(string dbkey, string customerId, string content, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, string isPack)
        {
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Identical to the GetProductPageClientMegreList call except that the seventeenth
            // argument is true. Paging, sort and filter parameters are still forwarded unchanged.
            Context.Response.Write(product.GetProductPageClientMegreList(dbkey, customerId, content, string.Empty, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, false, false, isPack, false, true, false));
            Context.Response.End();
        }
        /// <summary>
        /// 智配使用的商品列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="content"></param>
        /// <param name="orderby"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="CategoryId"></param>
        /// <param name="LabelId"></param>
        /// <param name="BrandId"></param>
        /// <param name="productIdStr"></param>
        /// <param name="isStock"></param>
        /// <param name="isSupplier"></param>
        /// <param name="isPack"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取智配使用的商品列表</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pagesize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageindex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                        <b>productIdStr:</b> 商品Id  数据类型：字符串<br/>
                                        <b>isStock:</b> 商品库存Id  数据类型：int<br/>
                                        <b>isSupplier:</b> 是否供货端  数据类型：布尔<br/>
                                        <b>isPack:</b> 是否多规格  数据类型：字符串 True Or False<br/>
 
                                        
        </div>")]
        public void GetMatchProductPageList(string dbkey, string customerId, string content, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, bool isSupplier, string isPack)
        {
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Goes to GetMatchProductPageList rather than the list method the other endpoints use.
            // isSupplier is forwarded in the thirteenth slot, and the sixteenth flag is true. Of
            // the positional product-list endpoints in this file, this is the only one that sets
            // that flag.
            Context.Response.Write(product.GetMatchProductPageList(dbkey, customerId, content, string.Empty, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isSupplier, false, isPack, true, false, false));
            Context.Response.End();
        }

        /// <summary>
        /// 智配使用的商品列表参数Json化
        /// </summary>
        /// <param name="paramJson"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取智配使用的商品列表</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pagesize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageindex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                        <b>productIdStr:</b> 商品Id  数据类型：字符串<br/>
                                        <b>isStock:</b> 商品库存Id  数据类型：int<br/>
                                        <b>isSupplier:</b> 是否供货端  数据类型：布尔<br/>
                                        <b>isPack:</b> 是否多规格  数据类型：字符串 True Or False<br/>
                                        <b>isPack:</b> 是否多规格  数据类型：字符串 True Or False<br/>
 
                                        
        </div>")]
        public void GetMatchProductPageListByJson(string paramJson)
        {
            WebServiceParaJson paraModel = new WebServiceParaJson();
            if (!string.IsNullOrEmpty(paramJson))
            {
                paraModel = JsonConvert.DeserializeObject<WebServiceParaJson>(paramJson);
            }
            else
            {
                // As in the other JSON endpoints, an empty paramJson writes nothing, and execution
                // continues with the default model.
                Context.Response.Write("");
            }
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // This JSON variant calls GetProductPageClientMegreList, not GetMatchProductPageList,
            // but keeps the argument layout of the positional match call. isSupplier is
            // thirteenth, isPack comes from the JSON, and the sixteenth slot is true. imgHash and
            // the final two flags are not read from the JSON here.
            Context.Response.Write(product.GetProductPageClientMegreList(paraModel.dbkey, paraModel.customerId, paraModel.content, string.Empty, paraModel.orderBy, paraModel.pageSize, paraModel.pageIndex, paraModel.categoryId, paraModel.labelId, paraModel.brandId, paraModel.productIdStr, paraModel.isStock, paraModel.isSupplier, false, paraModel.isPack, true, false, false));

            Context.Response.End();
        }


        /// <summary>
        /// 获取首页商品列表(供货端代下单组合商品spu列表,修改订单新增商品的选择商品sku列表)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="content"></param>
        /// <param name="orderby"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="CategoryId"></param>
        /// <param name="LabelId"></param>
        /// <param name="BrandId"></param>
        /// <param name="isSelectList"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取首页商品列表(供货端代下单组合商品spu列表,修改订单新增商品的选择商品sku列表)</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                        <b>isSelectList:</b>是否是选择列表 <br/>
                                        
        </div>")]
        public void GetProductPageSupplierMegreList(string dbkey, string customerId, string content, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, bool isSelectList)
        {
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The pack mode starts as the string "true" rather than a bool, matching the string
            // type the service call takes in the fifteenth slot. isSupplier is fixed to true for
            // every caller of this endpoint.
            string isPack = "true";
            bool isSupplier = true;
            // A selection list overrides the pack mode. For example, isSelectList=true sends
            // isPack "false" and isSelectList true to the service. isSelectList=false sends isPack
            // "true" and false.
            if (isSelectList)
            {
                isPack = "false";
            }

            // productIdStr is blanked and isStock is passed as 0, so callers of this endpoint
            // cannot narrow the list by product ids or stock. isSelectList is also forwarded
            // itself in the fourteenth slot, besides deciding isPack above.
            Context.Response.Write(product.GetProductPageClientMegreList(dbkey, customerId, content, string.Empty, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, string.Empty, 0, isSupplier, isSelectList, isPack, false, false, false));

            Context.Response.End();
        }

        /// <summary>
        /// 获取首页商品列表(供货端代下单组合商品spu列表,修改订单新增商品的选择商品sku列表)
        /// </summary>
        /// <param name="paraJson"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取首页商品列表(供货端代下单组合商品spu列表,修改订单新增商品的选择商品sku列表)</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                        <b>isSelectList:</b>是否是选择列表 <br/>
                                        
        </div>")]
        public void GetProductPageSupplierMegreListByJson(string paraJson)
        {
            WebServiceParaJson paraModel = new WebServiceParaJson();
            if (!string.IsNullOrEmpty(paraJson))
            {
                paraModel = JsonConvert.DeserializeObject<WebServiceParaJson>(paraJson);
            }
            else
            {
                Context.Response.Write("");
            }
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Unlike the positional variant, the pack mode starts from the JSON value rather than
            // "true". A request that omits isPack therefore passes whatever WebServiceParaJson
            // holds by default.
            string isPack = paraModel.isPack;
            bool isSupplier = true;
            bool isSelectList = paraModel.isSelectList;
            // isSelectList still wins over the JSON value. For example, isSelectList true together
            // with isPack "true" in the JSON sends isPack "false".
            if (isSelectList)
            {
                isPack = "false";
            }
            // Uses the same layout as the positional supplier call: product ids blanked, stock 0,
            // isSupplier true and isSelectList fourteenth. The last flag, however, carries
            // IsSeachNoStartSalesPresell from the JSON instead of false.
            Context.Response.Write(product.GetProductPageClientMegreList(paraModel.dbkey, paraModel.customerId, paraModel.content, string.Empty, paraModel.orderBy, paraModel.pageSize, paraModel.pageIndex, paraModel.categoryId, paraModel.labelId, paraModel.brandId, string.Empty, 0, isSupplier, isSelectList, isPack, false, false, paraModel.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }

        #endregion

        #region 促销商品

        /// <summary>
        /// 获取促销商品列表(订货端)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="content"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="CategoryId"></param>
        /// <param name="LabelId"></param>
        /// <param name="BrandId"></param>
        /// <param name="ActivityId"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取促销商品列表(订货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                        <b>ActivityId:</b> 活动Id<br/>
                                        
        </div>")]
        public void GetPromotionProduct(string dbkey, string customerId, string content, string orderBy, int pageSize, int pageIndex, string CategoryId, string LabelId, string BrandId, string ActivityId, bool isSelectList)
        {
            // The service is held through IProduct here, while some other endpoints keep the
            // concrete ProductService type; the object created is the same.
            IProduct product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // ActivityId is passed in the tenth slot, and the trailing string argument is the
            // literal "false".
            Context.Response.Write(product.GetPromotionList(dbkey, customerId, content, orderBy, pageSize, pageIndex, CategoryId, LabelId, BrandId, ActivityId, "false"));
            Context.Response.End();
        }

        /// <summary>
        /// 获取促销商品列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="content"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="CategoryId"></param>
        /// <param name="LabelId"></param>
        /// <param name="BrandId"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取促销商品列表(供货端代下单)</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                       
                                        
        </div>")]
        public void GetPromotionSupplierProduct(string dbkey, string customerId, string content, string orderBy, int pageSize, int pageIndex, string CategoryId, string LabelId, string BrandId, bool isSelectList)
        {
            IProduct product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Makes the same call as GetPromotionProduct, but passes string.Empty where that
            // endpoint passes ActivityId.
            Context.Response.Write(product.GetPromotionList(dbkey, customerId, content, orderBy, pageSize, pageIndex, CategoryId, LabelId, BrandId, string.Empty, "false"));
            Context.Response.End();
        }


        /// <summary>
        /// 获取促销商品列表
        /// </summary>
        /// <param name="paraJson"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取促销商品列表(供货端代下单)</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                       
                                        
        </div>")]
        public void GetPromotionSupplierProductByJson(string paraJson)
        {
            WebServiceParaJson paraModel = new WebServiceParaJson();
            if (!string.IsNullOrEmpty(paraJson))
            {
                paraModel = JsonConvert.DeserializeObject<WebServiceParaJson>(paraJson);
            }
            else
            {
                Context.Response.Write("");
            }
            // The trailing pack argument comes from the JSON here, whereas both positional
            // promotion endpoints hard-code "false".
            string isPack = paraModel.isPack;
            IProduct product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The activity id is blanked as in GetPromotionSupplierProduct. Only the JSON's
            // database key, customer, search text, sort, paging and filter fields reach the
            // service.
            Context.Response.Write(product.GetPromotionList(paraModel.dbkey, paraModel.customerId, paraModel.content, paraModel.orderBy, paraModel.pageSize, paraModel.pageIndex, paraModel.categoryId, paraModel.labelId, paraModel.brandId, string.Empty, isPack));
            Context.Response.End();
        }

        /// <summary>
        /// Pages through the products of one combined promotion. pageSeize, spelled that way in the
        /// signature, is the field name clients must send, because ASMX binds request fields to
        /// parameter names. Renaming it would change the HTTP contract.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取某个组合促销的商品分页列表</b><br/>
                                        <b>mid:</b> 厂家ID、经销商 <br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>activityId:</b> 组合促销活动Id <br/>
                                        
        </div>")]
        public void GetActivityProductListPage(string dbkey, string customerId, int pageSeize, int pageIndex, string ActivityId, string ManufacturersId)
        {
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // pageSeize lands in the page-size position of the service call. pageIndex, ActivityId
            // and ManufacturersId pass through unchanged.
            Context.Response.Write(product.GetActivityProductListPage(dbkey, customerId, pageSeize, pageIndex, ActivityId, ManufacturersId));

            Context.Response.End();
        }
        /// <summary>
        /// 获取某个组合促销的商品列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <param name="activityId"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取某个组合促销的商品列表</b><br/>
                                        <b>mid:</b> 厂家ID、经销商 <br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>activityId:</b> 组合促销活动Id <br/>
                                        
        </div>")]
        public void GetActivityProductList(string dbkey, string mid, string customerId, string activityId)
        {
            IProduct product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // The service receives mid, activityId, customerId in that order, which differs from
            // this method's own order of customerId before activityId. The swap has to be kept
            // when either signature is edited.
            Context.Response.Write(product.GetActivityProductList(dbkey, mid, activityId, customerId));

            Context.Response.End();
        }
        #endregion

        #region 活动

        /// <summary>
        /// 促销
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="content"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="CategoryId"></param>
        /// <param name="LabelId"></param>
        /// <param name="BrandId"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取促销活动</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串 <br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
                                        
        </div>")]
        public void GetPromotionActivity(string dbkey, string customerId, string content, string orderBy, int pageSize, int pageIndex, string CategoryId, string LabelId, string BrandId)
        {
            // total only receives the out count from GetSalesPromotion. Just the returned string
            // is written to the client.
            int total = 0;
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            IProduct prod = new ProductService();
            Context.Response.Write(prod.GetSalesPromotion(dbkey, pageSize, pageIndex, customerId, out total));
            Context.Response.End();
        }

        /// <summary>
        /// 活动列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="orderBy"></param>
        /// <param name="customerId"></param>
        /// <param name="ManufacturersId"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取活动列表</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>ManufacturersId:</b> 经销商或厂家Id<br />
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />                                                         
        </div>")]
        public void GetActivityList(string dbkey, int pagesize, int pageIndex, string orderBy, string customerId, string ManufacturersId)
        {

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            IProduct product = new ProductService();
            // Arguments reach the service in the same order as this method's parameters. orderBy
            // is forwarded as the raw string the client sent.
            Context.Response.Write(product.GetActivityList(dbkey, pagesize, pageIndex, orderBy, customerId, ManufacturersId));
            Context.Response.End();
        }

        /// <summary>
        /// 活动详情
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="ActivityId"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取活动详情</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>ManufacturersId:</b> 经销商或厂家Id<br />
                                        <b>customerId:</b>  客户Id <br />
                                        <b>ActivityId:</b> 活动Id<br/>
                                                                                     
        </div>")]
        public void GetActivityInfo(string dbkey, string ManufacturersId, string customerId, string ActivityId)
        {

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            IProduct product = new ProductService();
            // All four parameters pass straight through in declaration order to fetch the detail
            // of the activity named by ActivityId.
            Context.Response.Write(product.GetActivityInfo(dbkey, ManufacturersId, customerId, ActivityId));
            Context.Response.End();
        }
        #endregion




        #region 带二维码检索用到的方法


        /// <summary>
        ///  获取商品明细
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <param name="Pid"></param>
        /// <param name="SpecData"></param>
        /// <param name="affid"></param>
        /// <param name="imgUrl"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品明细</b><br/>
                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>Pid:</b> 商品Id 数据类型：字符串 <br/>
                                        <b>SpecData:</b>  规则值 数据类型：字符串 <br />
                                        <b>affid:</b> 所属Id<br/>
                                        
        </div>")]
        public void GetProductDetail(string mid, string customerId, string Pid, string SpecData, string affid, string imgUrl)
        {
            IProduct product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Customer-side detail: the seventh argument is true and the tenth is 99, against
            // false and 2 in GetProductSupplierDetail. The eighth, ninth and eleventh arguments
            // (0, false, 0) are the same in both.
            Context.Response.Write(product.GetProductDetail(mid, customerId, Pid, SpecData, affid, imgUrl, true, 0, false, 99, 0));
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品明细接口升级
        /// </summary>
        /// <param name="paramJson"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品明细</b><br/>
                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>Pid:</b> 商品Id 数据类型：字符串 <br/>
                                        <b>SpecData:</b>  规则值 数据类型：字符串 <br />
                                        <b>affid:</b> 所属Id<br/>
        </div>")]
        public void GetProductDetailNew(string paramJson)
        {
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The JSON string is handed over unparsed, so for this endpoint any validation and
            // field mapping happen inside GetProductDetailNew rather than here.
            Context.Response.Write(product.GetProductDetailNew(paramJson));
            Context.Response.End();
        }


        /// <summary>
        ///  获取供货端下单，代下单查看时商品明细
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <param name="Pid"></param>
        /// <param name="SpecData"></param>
        /// <param name="affid"></param>
        /// <param name="imgUrl"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取供货端下单，代下单查看时商品明细</b><br/>
                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>Pid:</b> 商品Id 数据类型：字符串 <br/>
                                        <b>SpecData:</b>  规则值 数据类型：字符串 <br />
                                        <b>affid:</b> 所属Id<br/>
                                        
        </div>")]
        public void GetProductSupplierDetail(string mid, string customerId, string Pid, string SpecData, string affid, string imgUrl)
        {
            IProduct product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Uses the same service method as GetProductDetail with identical pass-through
            // parameters. Only two values differ: the seventh argument is false and the tenth is
            // 2.
            Context.Response.Write(product.GetProductDetail(mid, customerId, Pid, SpecData, affid, imgUrl, false, 0, false, 2, 0));
            Context.Response.End();
        }
        /// <summary>
        /// 获取同一个SPU 下购物车商品列表 
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="pid"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取同一个SPU购物车商品列表</b><br/>
                                        <b>dbkey:</b> <br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>Pid:</b> 商品Id 数据类型：字符串 <br/>
 
                                        
        </div>")]
        public void GetShopingAffiliationList(string dbkey, string customerId, string pid)
        {
            ProductService product = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // dbkey, customerId and pid pass straight through to list the cart entries under the
            // SPU identified by pid.
            Context.Response.Write(product.GetShopingAffiliationList(dbkey, customerId, pid));
            Context.Response.End();
        }

        /// <summary>
        /// Returns the open-platform configuration for mid and cid. The call passes version before
        /// isApp, which is the reverse of this method's parameter order.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：取得开放平台配置信息</b><br/>
                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />
                                        <b>cid:</b> 厂家或经销商ID   数据类型：Guid字符串<br />
                                        
        </div>")]
        public void GetPublicLoginSettings(string mid, string cid, bool isApp, string version)
        {
            IProduct prodDal = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(prodDal.GetPublicLoginSettings(mid, cid, version, isApp));
            Context.Response.End();

        }

        /// <summary>
        /// 获取搜索字段
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="value"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取搜索字段</b><br/>
                                        <b>dbkey:</b> 厂家ID <br />
                                        <b>value:</b> 搜索内容<br />
                                        <b>ManufacturersId:</b> 经销商或厂家<br />
                                        <b>isSupplier:</b> 是否供货端<br />
                                        
        </div>")]
        public void GetSelectValue(string dbkey, string value, string manufacuturesId, string customerId, bool isSupplier)
        {
            ProductService ProdDal = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Clients must send the field manufacuturesId exactly as spelled in the signature,
            // since binding uses that name. The description's ManufacturersId label is not the
            // bound name. The trailing empty string sits where GetSelectValueJson passes
            // shopAffidataId.
            Context.Response.Write(ProdDal.GetSelectValue(dbkey, value, manufacuturesId, customerId, isSupplier, ""));
            Context.Response.End();

        }

        /// <summary>
        /// 获取搜索字段
        /// </summary>
        /// <param name="parameter"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取搜索字段</b><br/>
                                        <b>dbkey:</b> 厂家ID <br />
                                        <b>value:</b> 搜索内容<br />
                                        <b>ManufacturersId:</b> 经销商或厂家<br />
                                        <b>isSupplier:</b> 是否供货端<br />
                                        <b>shopAffidataId:</b> 店铺Id<br />
        </div>")]
        public void GetSelectValueJson(string parameter)
        {
            // Unlike the WebServiceParaJson endpoints, there is no empty check before
            // deserializing. A null parameter makes JsonConvert throw ArgumentNullException. The
            // JSON literal null yields a null paramrter, so the property reads below would then
            // throw.
            SelectValueParameter paramrter = JsonConvert.DeserializeObject<SelectValueParameter>(parameter);
            ProductService ProdDal = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Fields map one-to-one onto GetSelectValue, with shopAffidataId filling the last slot
            // that the positional GetSelectValue endpoint leaves empty.
            Context.Response.Write(ProdDal.GetSelectValue(paramrter.dbkey, paramrter.value, paramrter.manufacuturesId, paramrter.customerId, paramrter.isSupplier, paramrter.shopAffidataId));
            Context.Response.End();

        }

        /// <summary>
        /// 获取商品详情二维码查看页面
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="QRId"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取分类列表(订货端)</b><br/>
                                        <b>mid:</b> 数据库名称  数据类型：字符串<br />
                                        <b>QRId:</b> 二维码Id   数据类型：long字符串<br />  
        </div>")]
        public void GetProductQRInfo(string mid, string QRId)
        {
            // The local named activity still holds a ProductService. QRId arrives as a string even
            // though the description calls it a long, and no parsing happens here before it is
            // forwarded with mid.
            IProduct activity = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(activity.GetProductQRInfo(mid, QRId));
            Context.Response.End();
        }
        /// <summary>
        /// Looks up product QR information from the raw string encoded in the QR code alone. Unlike
        /// GetProductQRInfo, no mid or customer id is passed.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取分类列表(订货端)</b><br/>
                                        <b>QRStr:</b> 二维码中包含的字符  数据类型：字符串<br />
        </div>")]
        public void GetNewProductQRInfo(string QRStr)
        {
            IProduct activity = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(activity.GetNewProductQRInfo(QRStr));
            Context.Response.End();
        }



        /// <summary>
        /// 获取商品分享 时查看分类的工具方法
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取分类列表(订货端)</b><br/>
                                        <b>mid:</b> 数据库名称  数据类型：字符串<br />
                                        <b>cid:</b> 客户Id   数据类型：Guid字符串<br />  
        </div>")]
        public void GetCategoryShareList(string mid, string cid)
        {
            IProduct activity = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // mid and cid pass straight through, and the category list the service returns is
            // written as-is for product sharing.
            Context.Response.Write(activity.GetCategoryShareList(mid, cid));
            Context.Response.End();
        }
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取标签列表(订货端)</b><br/>
                                        <b>mid:</b> 数据库名称  数据类型：字符串<br />
                                        <b>cid:</b> 客户Id   数据类型：Guid字符串<br />  
        </div>")]
        public void GetLabelShareList(string mid, string cid)
        {
            IProduct activity = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Label counterpart of GetCategoryShareList, forwarding the same two arguments in the
            // same order.
            Context.Response.Write(activity.GetLabelShareList(mid, cid));
            Context.Response.End();
        }



        #endregion





        #endregion

    }


}
