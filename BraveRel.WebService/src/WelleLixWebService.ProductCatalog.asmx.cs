/*
 * Exposes product catalogue operations as ASMX web methods on the partial WelleLixWebService
 * class: sharing views, categories, brands, labels, advertisements, scenes, specs and per-level or
 * per-customer pricing. Each method runs the same steps in the same order. It creates a
 * ProductService (the attachment lookup uses Account instead), sets the response charset and
 * content encoding to UTF-8, writes the string the business layer returns straight into the HTTP
 * response, and then ends the response. The methods return void and write their own output, so the
 * ASMX runtime serializes no return value and the client receives the raw text the service
 * produced. No field or other state is shared between calls, because every request builds its own
 * service object.
 */
using System.Web;
using System.Web.Services;
using BraveRel.Model;
using BraveRel.BLL;


namespace BraveRel.WebService
{
    /// <summary>
    /// WelleLixWebService 的摘要说明
    /// </summary>
    public partial class WelleLixWebService : System.Web.Services.WebService
    {
        #region 商品/分享

        /// <summary>
        /// 获取品牌列表(订货端)
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取品牌列表(订货端)</b><br/>\r\n" +
                                        "                                        <b>mid:</b> 厂家Id  数据类型：Guid字符串<br />\r\n" +
                                        "                                        <b>cid:</b> 经销商Id   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetBrandShareList(string mid, string cid)
        {
            // A new service object is created for each call and dropped when the request ends, so
            // nothing from one request reaches the next. The variable is typed as IProduct, so
            // only members declared on that interface can be called through it.
            IProduct iProduct = new ProductService();
            // Charset sets the charset named in the Content-Type header, and ContentEncoding sets
            // how written text becomes bytes. Both are set before Write, so Chinese text in the
            // payload is encoded the same way the header declares. If they were set after Write,
            // text already buffered could disagree with the header.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // mid and cid go to the service unchanged. No Guid parsing or empty check happens at
            // this layer, so a malformed or empty id reaches the business layer as it is, and
            // whatever that layer returns is sent back as-is.
            Context.Response.Write(iProduct.GetBrandShareList(mid, cid));
            // Response.End stops the request by raising ThreadAbortException. This keeps the web
            // service runtime from appending its own output after the text already written, and
            // any statement placed after this call would not run, so it has to remain last.
            Context.Response.End();
        }

        /// <summary>
        /// 供货端获取分享配置信息(包括联系信息)
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <param name="LogingType"></param>
        /// <param name="SystemUserId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：供货端获取分享配置信息(包括联系信息)</b><br/>\r\n" +
                                        "                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />\r\n" +
                                        "                                        <b>cid:</b> 厂家或经销商ID   数据类型：Guid字符串<br />\r\n" +
                                        "                                        <b>LogingType:</b>登录身份  数据类型：字符串<br />\r\n" +
                                        "                                        <b>SystemUserId:</b> 当前登录用户ID   数据类型：Guid字符串<br />\r\n" +
                                        "                                        \r\n" +
        "        </div>")]
        public void GetShareSettingsSu(string mid, string cid, int LogingType, string SystemUserId)
        {
            // This is the supply-side entry into the four-argument GetShareSettings overload. The
            // login identity and the current user are passed along with the manufacturer and
            // dealer ids.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // LogingType is an int here, so the ASMX runtime converts the incoming request value
            // to a number before this body runs. The call binds to the service overload that takes
            // (string, string, int, string), and the arguments keep the order mid, cid,
            // LogingType, SystemUserId.
            Context.Response.Write(iProduct.GetShareSettings(mid, cid, LogingType, SystemUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取分享配置信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取分享配置信息</b><br/>\r\n" +
                                        "                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />\r\n" +
                                        "                                        <b>cid:</b> 厂家或经销商ID   数据类型：Guid字符串<br />\r\n" +
                                        "                                        <b>LogingType:</b>登录身份  数据类型：字符串<br />\r\n" +
                                        "                                        <b>SystemUserId:</b> 当前登录用户ID   数据类型：Guid字符串<br />\r\n" +
                                        "                                        \r\n" +
        "        </div>")]
        public void GetShareSettings(string mid, string cid)
        {
            // Shares the service method name with GetShareSettingsSu and GetShareSettingsClient,
            // and the number of arguments picks the overload: two here, three for the ordering
            // side, four for the supply side. The web methods themselves carry different names
            // because ASMX exposes operations by name.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Only mid and cid are forwarded. No login type or user id reaches the service on this
            // path.
            Context.Response.Write(iProduct.GetShareSettings(mid, cid));
            Context.Response.End();
        }

        /// <summary>
        /// 订货端获取分享配置信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <param name="customerId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：订货端获取分享配置信息</b><br/>\r\n" +
                                        "                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />\r\n" +
                                        "                                        <b>cid:</b> 厂家或经销商ID   数据类型：Guid字符串<br />\r\n" +
                                        "                                        <b>customerId:登陆的客户ID</b>  数据类型：Guid字符串<br />     \r\n" +
        "        </div>")]
        public void GetShareSettingsClient(string mid, string cid, string customerId)
        {
            // This is the ordering-side variant. It adds the logged-in customer id to the same
            // manufacturer and dealer pair.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The three-string call resolves to the customer overload. For example, a request with
            // mid="m1", cid="c1", customerId="u1" becomes GetShareSettings("m1", "c1", "u1").
            Context.Response.Write(iProduct.GetShareSettings(mid, cid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品明细
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="Pid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取商品明细</b><br/>\r\n" +
                                        "                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />\r\n" +
                                        "                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />\r\n" +
                                        "                                        <b>Pid:</b> 商品Id 数据类型：字符串 <br/>\r\n" +
                                        "                                        <b>SpecData:</b>  规则值 数据类型：字符串 <br />\r\n" +
                                        "                                        <b>affid:</b> 所属Id<br/>\r\n" +
                                        "                                        \r\n" +
        "        </div>")]
        public void GetShareProductDetail(string mid, string customerId, string Pid, string SpecData, string affid,string imgUrl)
        {
            // Product detail for a shared view is built entirely by the service from the
            // manufacturer, customer, product, spec value, affiliation id and image URL. This
            // method adds nothing to that result.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // All six parameters are passed positionally in the same order the web method declares
            // them, with imgUrl last, so reordering the web method signature would require the
            // same change here.
            Context.Response.Write(iProduct.GetShareProductDetail(mid, customerId, Pid, SpecData, affid, imgUrl));
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品详情（分享）
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="pid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取商品详情（分享）</b><br/>\r\n" +
                                        "                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />\r\n" +
                                        "                                        <b>Pid:</b> 商品Id 数据类型：字符串 <br/>\r\n" +
                                        "                                        \r\n" +
        "        </div>")]
        public void GetShareProductDespriton(string mid, string pid)
        {
            // Returns the shared product description for one product of one manufacturer. No
            // customer id is involved on this path.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The pid parameter of the web method feeds the service's second argument. The
            // parameter is lower-case pid here, so callers must send that exact name.
            Context.Response.Write(iProduct.GetShareProductDespriton(mid, pid));
            Context.Response.End();
        }

        /// <summary>
        /// 根据相关参数获取对应附件列表
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="itemId"></param>
        /// <param name="category"></param>
        /// <param name="jxsId"></param>
        /// <param name="flag"></param>
        [WebMethod(Description = " <div> \r\n" +
                                         "                                         <b>接口说明：根据相关参数获取对应附件列表(分享)</b><br/>\r\n" +
                                        "                                        mid: 厂家Id<br />\r\n" +
                                        "                                        itemId: 业务Id（外键）比如：订单Id,付款记录Id<br />\r\n" +
                                        "                                        category: 附件类别\r\n" +
                                        "                                        jxsId:  厂家Id/经销商Id<br />\r\n" +
                                        "                                        flag: add表示业务数据新增时，eidt表示修改业务数据时\r\n" +
                                        "                                        \r\n" +

        "        </div>")]
        public void GetShareAttachList(string mid, string itemId, string category, string jxsId, string flag)
        {
            // The attachment list is served through the account business layer (IAccount /
            // Account) rather than the product service. It is the only method in this set that
            // does not build a ProductService.
            IAccount iAccount = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // All five values are forwarded as strings. flag is not checked here, so any value,
            // not only add or edit, reaches GetShareAttachList, and how it treats other values is
            // decided there.
            Context.Response.Write(iAccount.GetShareAttachList(mid, itemId, category, jxsId, flag));
            Context.Response.End();
        }

        /// <summary>
        /// 删除分类
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="id"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：删除分类</b><br/>\r\n" +
        "        </div>")]
        public void DeleteProductCategory(string mid, string id)
        {
            // Deletes one product category, identified by the manufacturer id and the category id.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The written text is whatever DeleteProductCategory returns. Success, failure and
            // not-found cases are reported only through that string, because this method neither
            // checks nor alters it.
            Context.Response.Write(iProduct.DeleteProductCategory(mid, id));
            Context.Response.End();
        }

        /// <summary>
        /// 编辑分类
        /// </summary>
        /// <param name="jsonData"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：编辑分类</b><br/>\r\n" +
                                        "                                        \r\n" +
        "        </div>")]
        public void EditProductCategory(string jsonData)
        {
            // Category create or update takes a single JSON payload. Parsing, validation and the
            // choice between insert and update all happen inside EditProductCategory.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // jsonData is passed through raw. An empty or malformed payload is not rejected at
            // this layer.
            Context.Response.Write(iProduct.EditProductCategory(jsonData));
            Context.Response.End();
        }

        /// <summary>
        /// 获取分类列表(订货端)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取分类列表(订货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                        "                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetCategoryList(string dbkey, string customerId)
        {
            // Lists top-level categories for the ordering side by calling the general
            // GetCategoryList with fixed arguments for the parts this endpoint does not take.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The third and fourth arguments are empty strings and both flags are false. For
            // example, dbkey="db1", customerId="c1" becomes GetCategoryList("db1", "c1", "", "",
            // false, false), which differs from the child-list call only in the fourth slot.
            Context.Response.Write(iProduct.GetCategoryList(dbkey, customerId, string.Empty, string.Empty, false, false));
            Context.Response.End();
        }

        /// <summary>
        /// 获取分类列表(订货端)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取分类列表(订货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                        "                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetCategoryChildList(string dbkey, string customerId, string categoryId)
        {
            // Same service method as GetCategoryList, but the caller supplies a parent categoryId
            // so the service can narrow the result.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // categoryId fills the fourth argument, while the third stays empty and both flags
            // stay false. For example, ("db1", "c1", "cat9") becomes GetCategoryList("db1", "c1",
            // "", "cat9", false, false).
            Context.Response.Write(iProduct.GetCategoryList(dbkey, customerId, string.Empty, categoryId, false, false));
            Context.Response.End();
        }

        /// <summary>
        /// 获取分类列表(供货端)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取分类列表(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                        "                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetSuCategoryChildList(string dbkey, string manufacturersId, string customerId, string categoryId)
        {
            // This is the supply-side variant of the child category list. It is the only
            // category-list call here that supplies a manufacturer id and sets the first flag.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The web method takes (dbkey, manufacturersId, customerId, categoryId), but the
            // service receives customerId before manufacturersId. For example, ("db1", "m1", "c1",
            // "cat9") becomes GetCategoryList("db1", "c1", "m1", "cat9", true, false). The fifth
            // argument is true on this path and false on the two ordering-side paths.
            Context.Response.Write(iProduct.GetCategoryList(dbkey, customerId, manufacturersId, categoryId, true, false));
            Context.Response.End();
        }

        /// <summary>
        /// 获取某个店铺下的分类列表
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="shopAffidataId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取店铺内分类列表</b><br/>\r\n" +
                                        "                                        <b>manufacturersId:</b> 厂家Id  数据类型：Guid字符串<br />\r\n" +
                                        "                                        <b>shopAffidataId:</b> 店铺Id   数据类型：Guid字符串<br />\r\n" +
                                        "                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />\r\n" +
         "        </div>")]
        public void GetShopCategoryList(string manufacturersId, string shopAffidataId, string customerId)
        {
            // Declared as the concrete ProductService rather than IProduct, so the call below
            // binds to a member of that class directly.
            ProductService iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The manufacturer, shop and customer ids are forwarded in the order declared, and
            // this method does not check that the shop belongs to the manufacturer.
            Context.Response.Write(iProduct.GetShopCategoryList(manufacturersId, shopAffidataId, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取场景分类
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取场景分类列表(订货端)</b><br/>\r\n" +
                                        "                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />\r\n" +
                                        "                                        <b>cid:</b> 厂家或经销商ID  数据类型：字符串<br /> \r\n" +
        "        </div>")]
        public void GetSceneCategoryList(string mid, string cid)
        {
            // Fetches the scene category list for a manufacturer and a dealer.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // mid and cid are handed over as they are, and the service decides what an empty cid
            // means.
            Context.Response.Write(iProduct.GetSceneCategoryList(mid, cid));
            Context.Response.End();
        }

        /// <summary>
        /// 场景展示
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="systemUserId"></param>
        /// <param name="orderby"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="CategoryId"></param>
        /// <param name="isDefault"></param>
        [WebMethod(Description = " <div> \r\n" +
                                    "                                    <b>接口说明：获取场景图片列表(订货端)</b><br/>\r\n" +
                                    "                                    <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                    "                                    <b>systemUserId:</b> 当前登陆的用户ID  数据类型：字符串<br />\r\n" +
                                    "                                    <b>orderby:</b> 排序  数据类型：字符串<br />\r\n" +
                                    "                                    <b>pagesize:</b> 每页显示的条数  数据类型：字符串<br />\r\n" +
                                    "                                    <b>pageindex:</b> 页数  数据类型：字符串<br />\r\n" +
                                    "                                    <b>CategoryId:</b> 分类ID  数据类型：字符串<br />\r\n" +
                                    "                                    <b>isDefault:</b> 是否为默认场景   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetPageClientSceneListByCategoryId(string dbkey, string systemUserId, string orderby, int pagesize, int pageindex,string CategoryId, bool isDefault)
        {
            // Paging, ordering, category filtering and the default-scene switch are all applied
            // inside the service. This method only forwards the seven values.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // pagesize and pageindex are ints and isDefault is a bool, so the web service runtime
            // converts the request text before this call. The arguments keep the declared order,
            // with CategoryId sixth and isDefault last.
            Context.Response.Write(iProduct.GetPageClientSceneListByCategoryId(dbkey, systemUserId, orderby, pagesize, pageindex, CategoryId, isDefault));
            Context.Response.End();
        }


        /// <summary>
        /// 获取默认场景
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="systemUserId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                    "                                    <b>接口说明：获取默认场景(订货端)</b><br/>\r\n" +
                                    "                                    <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                    "                                    <b>systemUserId:</b> 当前登陆的用户ID  数据类型：字符串<br />\r\n" +
        "        </div>")]
        public void GetDefaultScene(string dbkey, string systemUserId)
        {
            // Returns the default scene for the given database key and user.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // systemUserId is forwarded unchanged, and no check against the logged-in session is
            // made here.
            Context.Response.Write(iProduct.GetDefaultScene(dbkey, systemUserId));
            Context.Response.End();
        }



        /// <summary>
        /// 获取场景分类
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取场景分类列表(订货端)</b><br/>\r\n" +
                                        "                                        <b>mid:</b> 厂家ID  数据类型：字符串<br />\r\n" +
                                        "                                        <b>cid:</b> 厂家或经销商ID  数据类型：字符串<br /> \r\n" +
        "        </div>")]
        public void GetSceneCategoryListNew(string mid, string cid)
        {
            // Uses GetSceneCategoryListNew, a separate service method from GetSceneCategoryList.
            // The two endpoints share their parameters but not their service call.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The result of the New service method is written as-is, without any merging with the
            // older list.
            Context.Response.Write(iProduct.GetSceneCategoryListNew(mid, cid));
            Context.Response.End();
        }

        /// <summary>
        /// 场景展示
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="systemUserId"></param>
        /// <param name="orderby"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="CategoryId"></param>
        /// <param name="isDefault"></param>
        [WebMethod(Description = " <div> \r\n" +
                                    "                                    <b>接口说明：获取场景图片列表(订货端)</b><br/>\r\n" +
                                    "                                    <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                    "                                    <b>systemUserId:</b> 当前登陆的用户ID  数据类型：字符串<br />\r\n" +
                                    "                                    <b>orderby:</b> 排序  数据类型：字符串<br />\r\n" +
                                    "                                    <b>pagesize:</b> 每页显示的条数  数据类型：字符串<br />\r\n" +
                                    "                                    <b>pageindex:</b> 页数  数据类型：字符串<br />\r\n" +
                                    "                                    <b>CategoryId:</b> 分类ID  数据类型：字符串<br />\r\n" +
                                    "                                    <b>isDefault:</b> 是否为默认场景   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetPageClientSceneListByCategoryIdNew(string dbkey, string systemUserId, string orderby, int pagesize, int pageindex, string CategoryId, bool isDefault)
        {
            // Takes the same seven parameters as GetPageClientSceneListByCategoryId but calls the
            // New service method, so the two endpoints can return different data for identical
            // input.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The argument order matches the older endpoint exactly, which lets a client switch
            // between the two by changing only the method name.
            Context.Response.Write(iProduct.GetPageClientSceneListByCategoryIdNew(dbkey, systemUserId, orderby, pagesize, pageindex, CategoryId, isDefault));
            Context.Response.End();
        }


        /// <summary>
        /// 获取默认场景
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="systemUserId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                    "                                    <b>接口说明：获取默认场景(订货端)</b><br/>\r\n" +
                                    "                                    <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                    "                                    <b>systemUserId:</b> 当前登陆的用户ID  数据类型：字符串<br />\r\n" +
        "        </div>")]
        public void GetDefaultSceneNew(string dbkey, string systemUserId)
        {
            // Pairs with GetDefaultScene, routed to GetDefaultSceneNew in the service.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // dbkey and systemUserId are forwarded unchanged to the New variant.
            Context.Response.Write(iProduct.GetDefaultSceneNew(dbkey, systemUserId));
            Context.Response.End();
        }

        #endregion


        #region 品牌

        /// <summary>
        /// 删除品牌
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="id"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：删除品牌</b><br/>\r\n" +
        "        </div>")]
        public void DeleteBrand(string mid, string id)
        {
            // Deletes a brand by manufacturer id and brand id, following the same pattern as
            // DeleteProductCategory and DeleteLabel.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The brand delete outcome is reported only through the string the service returns.
            Context.Response.Write(iProduct.DeleteBrand(mid, id));
            Context.Response.End();
        }

        /// <summary>
        /// 编辑品牌
        /// </summary>
        /// <param name="jsonData"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：编辑品牌</b><br/>\r\n" +
                                       "                                       \r\n" +
        "        </div>")]
        public void EditBrand(string jsonData)
        {
            // Brand create or update arrives as one JSON string, with no separate id parameter.
            // Any id has to travel inside jsonData.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // EditBrand receives the raw payload, and any error text it produces is written back
            // to the client.
            Context.Response.Write(iProduct.EditBrand(jsonData));
            Context.Response.End();
        }

        /// <summary>
        /// 获取品牌列表(订货端)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="CustomerId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取品牌列表(订货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                        "                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetBrandList(string dbkey, string CustomerId)
        {
            // Lists brands for the ordering side by calling the general GetBrandList with fixed
            // extra arguments.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The third argument is empty and both flags are false. GetBrandList takes five
            // arguments, one fewer than GetCategoryList, because it has no parent-category slot.
            Context.Response.Write(iProduct.GetBrandList(dbkey, CustomerId, string.Empty, false, false));
            Context.Response.End();
        }

        #endregion


        #region 标签

        /// <summary>
        /// 删除标签
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="id"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：删除标签</b><br/>\r\n" +
                                        "                                        \r\n" +
        "        </div>")]
        public void DeleteLabel(string mid, string id)
        {
            // Deletes one label by manufacturer id and label id.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The result string from DeleteLabel goes straight to the response body.
            Context.Response.Write(iProduct.DeleteLabel(mid, id));
            Context.Response.End();
        }

        /// <summary>
        /// 编辑标签
        /// </summary>
        /// <param name="jsonData"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：编辑标签</b><br/>\r\n" +
                                    "                                    \r\n" +
        "        </div>")]
        public void EditLabel(string jsonData)
        {
            // Label create or update takes a single JSON payload, handled like EditBrand and
            // EditProductCategory.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // No check on jsonData happens here, so an empty or null payload reaches EditLabel.
            Context.Response.Write(iProduct.EditLabel(jsonData));
            Context.Response.End();
        }

        /// <summary>
        /// 获取标签列表(订货端)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="CustomerId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取标签列表(订货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                        "                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetLabelList(string dbkey, string CustomerId)
        {
            // Lists labels for the ordering side. The call has the same shape as GetBrandList.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The arguments mirror the brand call: an empty third argument and both flags false.
            // For example, ("db1", "c1") becomes GetLabelList("db1", "c1", "", false, false).
            Context.Response.Write(iProduct.GetLabelList(dbkey, CustomerId, string.Empty, false, false));
            Context.Response.End();
        }

        #endregion

        #region 广告

        /// <summary>
        /// 获取首页广告
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取首页广告</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />\r\n" +
                                        "                                        <b>ManufacturersId:</b> 厂家/经销商Id   数据类型：Guid字符串<br />  \r\n" +
        "        </div>")]
        public void GetAdvertisement(string dbkey, string ManufacturersId)
        {
            // Returns home-page advertisements for a manufacturer or dealer identified by
            // ManufacturersId within database dbkey.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Both values are passed straight through to GetAdvertisement.
            Context.Response.Write(iProduct.GetAdvertisement(dbkey, ManufacturersId));
            Context.Response.End();
        }

        #endregion


        /// <summary>
        /// 删除指定客户定价
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="Id"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：删除指定客户定价(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>Id:</b> 指定客户定价记录Id    <br />  \r\n" +
                                        "                                         \r\n" +
        "        </div>")]
        public void DeleteProduct_Customer_Mid(string dbkey, string Id)
        {
            // Typed as the concrete ProductService, so DeleteProduct_Customer_Mid binds to that
            // class. It removes one customer-specific price record by its Id.
            ProductService iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // this.Context and Context are the same inherited property, so this write goes to the
            // same response as in the other methods.
            this.Context.Response.Write(iProduct.DeleteProduct_Customer_Mid(dbkey, Id));
            Context.Response.End();
        }

        /// <summary>
        /// 生成16位随机字符串
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：生成16位随机字符串</b><br/>\r\n" +
                                        "                                         \r\n" +
        "        </div>")]
        public void getRandStr()
        {
            // Takes no parameters, and its only work is to return a newly generated string from
            // the service.
            ProductService iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The response body is whatever getAffidataId returns. This endpoint does no
            // formatting or length check of its own.
            this.Context.Response.Write(iProduct.getAffidataId());
            Context.Response.End();
        }

        /// <summary>
        /// 修改/新增商品
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="sysUserId"></param>
        /// <param name="jsonData"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：新增商品(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br /> \r\n" +
                                        "                                        <b>ManufacturersId:</b> 厂家/经销商    <br />  \r\n" +
                                        "                                        <b>jsonData:</b> 提交的json数据    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br /> \r\n" +
        "        </div>")]
        public void EditProductData(string manufacturersId, string quarazoDataId, string sysUserId, string jsonData)
        {
            // Adds or changes a product from the supply side. The product content arrives in
            // jsonData, alongside the owner, a data id and the acting user.
            ProductService iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The four strings are forwarded in declared order: manufacturersId, quarazoDataId,
            // sysUserId, jsonData. The service receives the payload last.
            this.Context.Response.Write(iProduct.EditProductData(manufacturersId, quarazoDataId, sysUserId, jsonData));
            Context.Response.End();
        }



        /// <summary>
        /// 新增商品分类，品牌，标签，单位时推送给子经销商
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="id"></param>
        /// <param name="type"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：新增商品分类，品牌，标签，单位时(推送给子经销商)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br /> \r\n" +
                                        "                                        <b>ManufacturersId:</b> 厂家/经销商    <br />  \r\n" +
                                        "                                        <b>jsonData:</b> 提交的json数据    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br /> \r\n" +
        "        </div>")]
        public void PushData(string manufacturersId, string id, int type)
        {
            // Pushes a newly added category, brand, label or unit from a manufacturer to its
            // dealers. type tells the service which kind of record id refers to.
            ProductService iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // type is bound as an int, and its meaning is decided only inside PushData. This
            // method passes any number through without checking it.
            this.Context.Response.Write(iProduct.PushData(manufacturersId, id, type));
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品规格列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="affid"></param>
        /// <param name="pid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：按商品Id或商品所属id查询规格列表</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br /> \r\n" +
                                        "                                        <b>affid:</b> 商品所属Id    <br />  \r\n" +
                                        "                                        <b>pid:</b> 商品Id    <br /> \r\n" +
        "        </div>")]
        public void GetProductSpecDataList(string dbkey, string affid, string pid)
        {
            // Queries spec data either by the product's affiliation id or by the product id.
            ProductService iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The service takes dbkey last, unlike the web method where it comes first. For
            // example, ("db1", "a1", "p1") becomes GetProductSpecDataList("a1", "p1", "db1"). Any
            // change to either signature has to keep this mapping.
            this.Context.Response.Write(iProduct.GetProductSpecDataList(affid, pid, dbkey));
            Context.Response.End();
        }

        /// <summary>
        /// 修改商品信息
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pid"></param>
        /// <param name="ManufacturersId"></param>
        /// <param name="jsonData"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：修改商品信息(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>pid:</b> 商品    <br />  \r\n" +
                                        "                                        <b>ManufacturersId:</b> 厂家/经销商    <br />  \r\n" +
                                        "                                        <b>jsonData:</b> 数据    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br /> \r\n" +
        "        </div>")]
        public void SaveProductDetail(string dbkey, string pid, string ManufacturersId, string jsonData, string sysUserId)
        {
            // Saves product details for a supply-side user. The product, its owner, the JSON
            // content and the acting user are all passed to the service.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The five values go through in the web method's own order, with sysUserId last.
            this.Context.Response.Write(iProduct.SaveProductDetail(dbkey, pid, ManufacturersId, jsonData, sysUserId));
            Context.Response.End();
        }


        /// <summary>
        /// 供货端修改或新增某个商品在指定客户等级 价格
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：修改或新增某个商品在指定客户等级 价格(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>pid:</b> 商品    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br />  \r\n" +
                                        "                                        <b>isOrder:</b> 是否允许订货  <br />\r\n" +
                                        "                                        <b>isPriceName:</b> 是否价格面议    <br />  \r\n" +
                                        "                                        <b>orderPrice:</b> 价格    <br />  \r\n" +
                                        "                                        <b>minOrderCount:</b> 起订最小值    <br />  \r\n" +
                                        "                                        <b>maxOrderCount:</b> 限订最大值    <br />  \r\n" +
                                        "\r\n" +
        "        </div>")]
        public void SaveProduct_LevelMidData(string dbkey, string pid, string ManufacturesId, string LeveId, bool isOrder, bool isPriceName, string orderPrice, int minOrderCount, int maxOrderCount, string sysUserId)
        {
            // Creates or updates one product's price and ordering rules for a customer level. That
            // covers whether ordering is allowed, whether the price is negotiable, the price
            // itself, and the minimum and maximum order counts.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // orderPrice stays a string, so its parsing happens in the service. The counts are
            // passed minimum first, then maximum. For example, minOrderCount=1 and
            // maxOrderCount=50 arrive in the seventh and eighth positions as 1 and 50.
            this.Context.Response.Write(iProduct.SaveProduct_LevelMidData(dbkey, pid, ManufacturesId, LeveId, isOrder, isPriceName, orderPrice, minOrderCount, maxOrderCount, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 供货端修改或新增某个商品在指定客户价格
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：修改或新增某个商品在指定客户价格(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>pid:</b> 商品    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br />  \r\n" +
                                        "                                        <b>isOrder:</b> 是否允许订货  <br />\r\n" +
                                        "                                        <b>isPriceName:</b> 是否价格面议    <br />  \r\n" +
                                        "                                        <b>orderPrice:</b> 价格    <br />  \r\n" +
                                        "                                        <b>minOrderCount:</b> 起订最小值    <br />  \r\n" +
                                        "                                        <b>maxOrderCount:</b> 限订最大值    <br />  \r\n" +
        "        </div>")]
        public void SaveProcut_CustomerMidData(string dbkey, string pid, string ManufacturesId, string customerId, bool isOrder, string orderPrice, int maxOrderCount, int minOrderCount, bool isPriceName, string sysUserId)
        {
            // Creates or updates one product's price and ordering rules for a single customer. The
            // rule values are the same as in the level endpoint, but in a different parameter
            // order.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Here maxOrderCount comes before minOrderCount and isPriceName comes after them,
            // matching this web method's own signature rather than SaveProduct_LevelMidData. For
            // example, max=50 and min=1 arrive as 50 then 1, so positional callers must not copy
            // the level endpoint's order.
            this.Context.Response.Write(iProduct.SaveProcut_CustomerMidData(dbkey, pid, ManufacturesId, customerId, isOrder, orderPrice, maxOrderCount, minOrderCount, isPriceName, sysUserId));
            Context.Response.End();
        }


        /// <summary>
        /// 修改自定义属性
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pid"></param>
        /// <param name="jsonData"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：修改自定义属性(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>pid:</b> 商品    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br />  \r\n" +
        "        </div>")]
        public void SaveProdcutCustomerItemData(string dbkey, string pid, string jsonData, string sysUserId)
        {
            // Saves a product's custom attribute values from the JSON payload on behalf of the
            // acting user.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The arguments are dbkey, pid, jsonData, sysUserId in declared order, and the payload
            // is not inspected here.
            this.Context.Response.Write(iProduct.SaveProdcutCustomerItemData(dbkey, pid, jsonData, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 商品自定义属性列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：商品自定义属性列表(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>pid:</b> 商品    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br />  \r\n" +
        "        </div>")]
        public void GetProductCustomerItemDataList(string dbkey, string pid, string sysUserId)
        {
            // Lists the custom attributes of one product, read back in the form
            // SaveProdcutCustomerItemData writes them.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The user id is forwarded with the product id, and any filtering by user is left to
            // the service.
            this.Context.Response.Write(iProduct.GetProductCustomerItemDataList(dbkey, pid, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 查询商品规格列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：查询某个商品规格列表(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>pid:</b> 商品    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br />  \r\n" +
        "        </div>")]
        public void GetProductSpecList(string dbkey, string pid, string sysUserId)
        {
            // Lists the spec entries for one product. The product is identified by pid only,
            // whereas GetProductSpecDataList also accepts an affiliation id.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Three strings are forwarded in declared order, with dbkey first, unlike the
            // reordered call in GetProductSpecDataList.
            this.Context.Response.Write(iProduct.GetProductSpecList(dbkey, pid, sysUserId));
            Context.Response.End();
        }


        /// <summary>
        /// 修改商品规格值
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pid"></param>
        /// <param name="jsonData"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：修改某个商品规格值(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>pid:</b> 商品    <br />  \r\n" +
                                        "                                        <b>sysUserId:</b> 登录用户    <br />  \r\n" +
        "        </div>")]
        public void UpdateSpecValue(string dbkey, string pid, string jsonData, string sysUserId)
        {
            // Updates spec values for one product from a JSON payload.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // jsonData holds the new values, and the order dbkey, pid, jsonData, sysUserId must
            // match the service signature.
            this.Context.Response.Write(iProduct.UpdateSpecValue(dbkey, pid, jsonData, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pid"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：删除商品(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>pid:</b> 商品    <br />  \r\n" +
                                        "                                        <b>ManufacturersId:</b> 厂家/经销商    <br />  \r\n" +
        "        </div>")]
        public void DeleteProduct(string dbkey, string pid, string ManufacturersId, string sysUserId)
        {
            // Deletes a product on behalf of a supply-side user. The owner id and the acting user
            // travel with the product id.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Whether related price, spec or attribute rows are removed as well is decided inside
            // DeleteProduct, and this method only relays the outcome string.
            this.Context.Response.Write(iProduct.DeleteProduct(dbkey, pid, ManufacturersId, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取指定级别初始化值
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取指定级别初始化值</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>ManufacturersId:</b> 厂家Id    <br />  \r\n" +
        "        </div>")]
        public void GetProductLeveData(string dbkey, string ManufacturersId)
        {
            // Typed as the concrete ProductService. It returns the initial values for level
            // pricing of a manufacturer.
            ProductService iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // dbkey and ManufacturersId are passed straight through to GetProductLeveData.
            this.Context.Response.Write(iProduct.GetProductLeveData(dbkey, ManufacturersId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取指定级别定价
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="Id"></param>
        [WebMethod(Description = " <div> \r\n" +
                                        "                                        <b>接口说明：获取指定级别定价信息(供货端)</b><br/>\r\n" +
                                        "                                        <b>dbkey:</b> 数据库名称  <br />\r\n" +
                                        "                                        <b>Id:</b> 数据Id    <br />  \r\n" +
        "        </div>")]
        public void GetProduct_Level(string dbkey, string Id, string ManufacturersId)
        {
            // Reads one level pricing record by its Id, with the manufacturer id passed as a third
            // argument.
            IProduct iProduct = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The arguments are dbkey, Id, ManufacturersId in declared order. The result is
            // written as the last output of the request, before the response ends.
            this.Context.Response.Write(iProduct.GetProduct_Level(dbkey, Id, ManufacturersId));
            Context.Response.End();
        }

    }
}
