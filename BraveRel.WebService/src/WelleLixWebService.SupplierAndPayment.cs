/*
 * Supplier-side product, catalog, customer, staff, area, permission, language and payment
 * endpoints, all as void web methods of the partial web service class. Most of them create a new
 * service or business-logic object and set the response to UTF-8. They then write the string that
 * object returns straight into the response body and end the response, so the caller gets raw text
 * and not a serialized return value. No state is kept between calls, because every request builds
 * its own service instance. Three methods do work of their own: GetProductPageMegreSuJsonList
 * unpacks a JSON parameter object, GetNonStandardCheckPower assembles permission flags into JSON,
 * and GetLanguage builds brand and label display names with fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using BraveRel.Model;
using BraveRel.Model.Json;

using System.Text;
using BraveRel.Comm;
using System.Web.Script.Serialization;
using BraveRel.BLL;
using LitJson;
using System.Data.SqlClient;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

namespace BraveRel.WebService
{
    /// <summary>
    /// WelleLixWebService 的摘要说明
    /// </summary>
    public partial class WelleLixWebService : System.Web.Services.WebService
    {

        #region     根据ID获取商品供货端
        /// <summary>
        /// 获取客户定价信息(供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <param name="Id">商品Id(多个用","分隔)</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取指定客户定价信息(供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>Id:</b> 数据Id    <br />  
        </div>")]
        public void GetProduct_Cusotmer(string dbkey, string Id, string ManufacturersId)
        {
            // Id may carry several product ids joined by commas. The string is passed on unsplit,
            // so ProductService does the splitting and any checking, and this endpoint adds
            // nothing between the request and the service.
            IProduct UDenservice = new ProductService();
            // Charset puts UTF-8 in the Content-Type header, and ContentEncoding decides how Write
            // turns characters into bytes. Both are set before the first Write, so Chinese text in
            // the service result is encoded and labelled the same way. Every endpoint below
            // repeats this pair in the same place.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The service returns the whole body as one string. Nothing is parsed, wrapped or
            // checked here, so the response format belongs entirely to the service.
            Context.Response.Write(UDenservice.GetProduct_Cusotmer(dbkey, Id, ManufacturersId));
            // Response.End flushes what was written and stops the request; in ASP.NET it does this
            // by raising ThreadAbortException. No further output follows the service text, and any
            // code placed after this call in an endpoint would not run.
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品明细 供货端
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">厂家/经销商Id</param>
        /// <param name="Pid">商品Id</param>
        /// <param name="SpecData">规则值</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品明细 供货端</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>ManufacturersId:</b> 厂家/经销商Id   数据类型：Guid字符串<br />
                                        <b>Pid:</b> 商品Id 数据类型：字符串 <br/>
                                        <b>SpecData:</b>  规则值 数据类型：字符串 <br />
                                        <b>affid:</b> 所属Id<br/>
                                        <b>imgUrl:</b>图片地址<br/>
                                        
        </div>")]
        public void GetProductSuDetail(string dbkey, string ManufacturersId, string Pid, string SpecData, string affid, string imgUrl,string systemUserId)
        {
            IProduct UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The two literal true values sit between affid and imgUrl in the service parameter
            // list and are fixed for this supplier-side endpoint, so callers cannot change them.
            // systemUserId is passed last, after imgUrl.
            Context.Response.Write(UDenservice.GetProductSuDetail(dbkey, ManufacturersId, Pid, SpecData, affid, true, true,imgUrl, systemUserId));
            Context.Response.End();
        }
        #endregion

        #region 获取商品列表(供货端主菜单商品列表)

        /// <summary>
        /// 获取商品列表(供货端主菜单商品列表)，是否合并根据页面参数决定
        /// </summary>
        /// <param name="paraJson">json参数</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品列表(供货端主菜单商品列表)，是否合并根据页面参数决定 </b><br/>                                      
        </div>")]
        public void GetProductPageMegreSuJsonList(string paraJson)
        {
            ////customerId: 客户Id   数据类型：Guid字符串<br />
            ////content:查询条件 数据类型：字符串<br />
            ////orderBy:数据排序值 数据类型：字符串
            ////pageSize: 每页显示数 数据类型：字符串<br />
            ////pageIndex: 第几页 数据类型：字符串<br />
            ////CategoryId:商品类别Id 数据类型：字符串<br />
            ////LabelId:商品标签Id 数据类型：字符串<br />
            ////BrandId:商品品牌Id 数据类型：字符串<br />
            ////isPutaway:状态，1代表上架，0代表下架，数据类型：int<br/>
            ////isPack:为空时默认"true"<br/>
            WebServiceParaJson webServiceParaJson = new WebServiceParaJson();
            // When paraJson is null or empty, deserialization is skipped and the
            // default-constructed WebServiceParaJson is what the rest of the method reads.
            if (!string.IsNullOrEmpty(paraJson))
            {
                // Newtonsoft matches JSON property names to WebServiceParaJson members
                // case-insensitively by default. Unknown properties are ignored and missing ones
                // keep their defaults. Malformed JSON throws here, and this method does not catch
                // it.
                webServiceParaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<WebServiceParaJson>(paraJson);
            }
            else
            {
                Context.Response.Write("");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            IProduct UDenservice = new ProductService();
            // isPack falls back to the string "true" when it is absent or empty. For example,
            // {"dbkey":"x"} yields "true", while {"isPack":"false"} passes "false" on. The value
            // stays a string, so any other text is forwarded untouched.
            string isPack = string.IsNullOrEmpty(webServiceParaJson.isPack) ? "true" : webServiceParaJson.isPack;
            // Fifteen arguments go in the service's positional order: dbkey, manufacturer,
            // content, orderBy, the two paging values, the category, label and brand ids,
            // isPutaway, isCustomerProduct, the start and end dates, createTimeOrder and isPack.
            Context.Response.Write(UDenservice.GetProductPageMegreSuList(webServiceParaJson.dbkey, webServiceParaJson.manufacturersId, webServiceParaJson.content, webServiceParaJson.orderBy, webServiceParaJson.pageSize, webServiceParaJson.pageIndex, webServiceParaJson.categoryId, webServiceParaJson.labelId, webServiceParaJson.brandId, webServiceParaJson.isPutaway, webServiceParaJson.isCustomerProduct, webServiceParaJson.startDate, webServiceParaJson.endDate, webServiceParaJson.createTimeOrder,isPack));
            Context.Response.End();
        }
        /// <summary>
        /// 获取合并商品列表(供货端主菜单商品列表)
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="content"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize">每页显示数</param>
        /// <param name="CategoryId">商品类别Id</param>
        /// <param name="LabelId">商品标签Id</param>
        /// <param name="BrandId">商品品牌Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取合并商品列表(供货端主菜单商品列表) </b><br/>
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
        public void GetProductPageMegreSuList(string dbkey, string ManufacturersId, string content, string orderBy, int pageSize, int pageIndex, string CategoryId, string LabelId, string BrandId, int isPutaway)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            IProduct UDenservice = new ProductService();
            // Calls the same service method as GetProductPageMegreSuJsonList but fixes the
            // trailing arguments: isCustomerProduct 2, empty start and end dates, createTimeOrder
            // 0, and isPack as "True" with a capital T. That spelling differs in case from the
            // "true" default the JSON variant uses.
            Context.Response.Write(UDenservice.GetProductPageMegreSuList(dbkey, ManufacturersId, content, orderBy, pageSize, pageIndex, CategoryId, LabelId, BrandId, isPutaway, 2, string.Empty, string.Empty, 0,"True"));
            Context.Response.End();
        }
        #endregion

        #region 获取区域列表
        /// <summary>
        /// 获取区域列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取区域列表（用于筛选条件处）</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>ManufacturersId:</b> 厂家/经销商Id   <br />  
        </div>")]
        public void GetAreaList(string dbkey, string ManufacturersId)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Area data for the filter screen comes from the customer-order service, not the
            // product service, and is keyed only by dbkey and ManufacturersId.
            Context.Response.Write(UDenservice.GetAreaList(dbkey, ManufacturersId));
            Context.Response.End();
        }
        #endregion

        #region  供货端

        /// <summary>
        /// 获取品牌列表(供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取品牌列表(供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
        </div>")]
        public void GetSuBrandList(string dbkey, string manufacturersId, string quarazoDataId, bool isEdit)
        {
            IProduct UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The service takes quarazoDataId before manufacturersId, the reverse of this method's
            // own order, followed by isEdit and a fixed true. Both ids are strings, so swapping
            // them would still compile; keep the order when editing.
            Context.Response.Write(UDenservice.GetBrandList(dbkey, quarazoDataId, manufacturersId, isEdit, true));
            Context.Response.End();
        }
        /// <summary>
        /// 删除单位(供货端)
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="id">单位Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：删除单位</b><br/>
                                       
        </div>")]
        public void DeleteUnitData(string mid, string id)
        {
            IProduct UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // No dbkey is passed here, unlike the list endpoints, so choosing the database is left
            // to the service, along with the reply text.
            Context.Response.Write(UDenservice.DeleteUnitData(mid, id));
            Context.Response.End();
        }

        /// <summary>
        /// 编辑 单位(供货端)
        /// </summary>
        /// <param name="jsonData">单位数据</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：编辑单位</b><br/>
                                     
        </div>")]
        public void EditUnitData(string jsonData)
        {
            IProduct UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // jsonData reaches the service as raw text. Parsing, checking, and whether a unit is
            // added or changed are all decided there.
            Context.Response.Write(UDenservice.EditUnitData(jsonData));
            Context.Response.End();
        }
        /// <summary>
        /// 获取单位(供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取单位(供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 厂家/经销商    <br />  
        </div>")]
        public void GetUnitData(string dbkey, string manufacturersId, string quarazoDataId, bool isEdit)
        {
            IProduct UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Unlike the brand, label and category lists, this call passes manufacturersId before
            // quarazoDataId and has no trailing fixed flag.
            Context.Response.Write(UDenservice.GetUnitData(dbkey, manufacturersId, quarazoDataId, isEdit));
            Context.Response.End();
        }
        /// <summary>
        /// 获取标签列表(供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取标签列表(供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 厂家ID    <br /> 
                                        <b>quarazoDataId:</b> 所属idID    <br />   
        </div>")]
        public void GetSuLabelList(string dbkey, string manufacturersId, string quarazoDataId, bool isEdit)
        {
            IProduct UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Same argument shape as GetSuBrandList: quarazoDataId, then manufacturersId, then
            // isEdit and a fixed true.
            Context.Response.Write(UDenservice.GetLabelList(dbkey, quarazoDataId, manufacturersId, isEdit, true));
            Context.Response.End();
        }
        /// <summary>
        /// 获取商品分类(供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品分类(供货端) 刷选条件</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
        </div>")]
        public void GetSuCategoryList(string dbkey, string manufacturersId, string quarazoDataId, bool isEdit)
        {
            IProduct UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Here an empty string comes before the flags, and the fixed true comes before isEdit.
            // The bool order is therefore the reverse of the brand and label calls.
            Context.Response.Write(UDenservice.GetCategoryList(dbkey, quarazoDataId, manufacturersId, string.Empty, true, isEdit));
            Context.Response.End();
        }
        /// <summary>
        /// 根据ParentId 父级获取子级商品分类(供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ParentId">父级Id</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：根据ParentId 父级获取子级商品分类(供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ParentId:</b> 父级Id    <br />  
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
        </div>")]
        public void GetCategroyChinldDataList(string dbkey, string ParentId, string ManufacturersId)
        {
            IProduct UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // ParentId picks which category's children are listed. The service receives it between
            // dbkey and ManufacturersId, in the same order as this method's parameters.
            Context.Response.Write(UDenservice.GetCategroyChinldDataList(dbkey, ParentId, ManufacturersId));
            Context.Response.End();
        }

        #endregion
        #region 客户订单处理
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        ///<param name="StaffId">业务员Id</param>
        /// <param name="isManu">是否只查询经销商</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取客户列表（经销商列表）</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
                                        <b>StaffId:</b> isManu业务员Id    <br /> 
                                        <b>isManu:</b> 是否只查询经销商    <br /> 
        </div>")]
        public void GetCustomerList(string dbkey, string ManufacturersId, string StaffId, bool isManu, string SeachName, bool isContainDisLevel)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // All six parameters pass through unchanged. isManu and isContainDisLevel are bound by
            // the web service framework from request values, so callers must send text it can
            // convert to booleans.
            Context.Response.Write(UDenservice.GetCustomerList(dbkey, ManufacturersId, StaffId, isManu, SeachName, isContainDisLevel));
            Context.Response.End();
        }
        #region 获取客户列表
        /// <summary>
        ///  获取客户列表
        /// </summary>
        /// <param name="paramJson"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取客户列表(经销商列表)</b><br/>
                                        <b>searchParam:json参数，字段如下</b>   <br />
                                        {   <br />
                                            ManufacturersId:厂家Id   <br />
                                            QuarazoDataId:所属Id   <br />
                                            StaffId:员工Id   <br />
                                            Search:搜索内容   <br />
                                            Type:类型，0所有，1普通客户，2经销商   <br />
                                            IsAllLevel:是否所有层级，否：QuarazoDataId所属的客户，是：厂家下的所有客户   <br />
                                            PageIndex: 页码  <br />
                                            PageSize: 页数  <br />
                                        }  <br />
        </div>")]
        public void GetCustomerDataList(string paramJson)
        {
            // The whole paramJson string goes to the service unparsed. Fields listed in the
            // description, such as Type, IsAllLevel, PageIndex and PageSize, are read there, so
            // nothing here checks them or supplies defaults.
            CustomerOrderService customerOrderService = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(customerOrderService.GetCustomerPageList(paramJson));
            Context.Response.End();
        }
        #endregion
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        ///<param name="StaffId">业务员Id</param>
        ///<param name="SeachName">查询条件</param>
        ///<param name="areaId">客户所属区域</param>
        ///<param name="leveId">客户级别</param>
        ///<param name="pageindex">第几页</param>
        ///<param name="pagesize">每页展示多少数据</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取客户列表</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
                                        <b>StaffId:</b> isManu业务员Id    <br /> 
                                        <b>SeachName:</b> 查询条件    <br /> 
                                        <b>areaId:</b> 客户所属区域    <br />  
                                        <b>leveId:</b> 客户级别    <br /> 
                                        <b>pageindex:</b> 第多少页    <br /> 
                                        <b>pagesize:</b> 每页条数    <br /> 
        </div>")]
        public void GetCustomerPageList_flag(string dbkey, string ManufacturersId, string CustomerId, string StaffId, string SeachName, string areaId, string startDate, string endDate, string leveId, int flag, int pagesize, int pageindex)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Three endpoints share this 13-argument service overload. This one forwards the
            // caller's flag and an empty final string. GetCustomerPageList forces flag 0 with an
            // empty final string, and GetCustomerPageListNew forces flag 0 and forwards isCoo.
            Context.Response.Write(UDenservice.GetCustomerPageList(dbkey, ManufacturersId, CustomerId, StaffId, SeachName, areaId, startDate, endDate, leveId, flag, pagesize, pageindex, ""));
            Context.Response.End();
        }
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        ///<param name="StaffId">业务员Id</param>
        ///<param name="SeachName">查询条件</param>
        ///<param name="areaId">客户所属区域</param>
        ///<param name="leveId">客户级别</param>
        ///<param name="pageindex">第几页</param>
        ///<param name="pagesize">每页展示多少数据</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取客户列表（经销商列表）</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
                                        <b>StaffId:</b> isManu业务员Id    <br /> 
                                        <b>SeachName:</b> 查询条件    <br /> 
                                        <b>areaId:</b> 客户所属区域    <br />  
                                        <b>leveId:</b> 客户级别    <br /> 
                                        <b>pageindex:</b> 第多少页    <br /> 
                                        <b>pagesize:</b> 每页条数    <br /> 
        </div>")]
        public void GetCustomerPageList(string dbkey, string ManufacturersId, string CustomerId, string StaffId, string SeachName, string areaId, string startDate, string endDate, string leveId, int pagesize, int pageindex)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // flag is fixed at 0 and the last argument is an empty string. This endpoint therefore
            // returns what GetCustomerPageList_flag returns when called with flag 0 and the same
            // other values.
            Context.Response.Write(UDenservice.GetCustomerPageList(dbkey, ManufacturersId, CustomerId, StaffId, SeachName, areaId, startDate, endDate, leveId, 0, pagesize, pageindex,""));
            Context.Response.End();
        }
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        ///<param name="StaffId">业务员Id</param>
        ///<param name="SeachName">查询条件</param>
        ///<param name="areaId">客户所属区域</param>
        ///<param name="leveId">客户级别</param>
        ///<param name="pageindex">第几页</param>
        ///<param name="pagesize">每页展示多少数据</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取客户列表（经销商列表）</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
                                        <b>StaffId:</b> isManu业务员Id    <br /> 
                                        <b>SeachName:</b> 查询条件    <br /> 
                                        <b>areaId:</b> 客户所属区域    <br />  
                                        <b>leveId:</b> 客户级别    <br /> 
                                        <b>pageindex:</b> 第多少页    <br /> 
                                        <b>pagesize:</b> 每页条数    <br /> 
        </div>")]
        public void GetCustomerPageListNew(string dbkey, string ManufacturersId, string CustomerId, string StaffId, string SeachName, string areaId, string startDate, string endDate, string leveId, int pagesize, int pageindex,string isCoo)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Same as GetCustomerPageList, except that isCoo reaches the service's last parameter
            // in place of the empty string.
            Context.Response.Write(UDenservice.GetCustomerPageList(dbkey, ManufacturersId, CustomerId, StaffId, SeachName, areaId, startDate, endDate, leveId, 0, pagesize, pageindex,  isCoo));
            Context.Response.End();
        }
        /// <summary>
        /// 获取客户级别
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取客户级别</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
        </div>")]
        public void GetLevelDataList(string dbkey, string ManufacturersId,string systemUserId, int userType, int flag)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // systemUserId, userType and flag are forwarded unchanged after dbkey and
            // ManufacturersId; their effect on the level list is defined in the service.
            Context.Response.Write(UDenservice.GetLevelDataList(dbkey, ManufacturersId, systemUserId, userType, flag));
            Context.Response.End();
        }

        #endregion
        #region 商品处理
        /// <summary>
        /// 获取客户某个指定级别数据
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <param name="pid">商品Id</param>
        /// <param name="LevelId">订单级别Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取客户某个指定级别数据</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
                                        <b>LevelId:</b> 级别Id  <br />
                                        <b>pid:</b> 商品Id    <br />  
        </div>")]
        public void GetProductLevelInfo(string dbkey, string pid, string LevelId, string ManufacturersId)
        {
            ProductService UDenservice = new ProductService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Uses the concrete ProductService. pid and LevelId come before ManufacturersId,
            // matching this method's own parameter order.
            Context.Response.Write(UDenservice.GetProductLevelInfo(dbkey, pid, LevelId, ManufacturersId));
            Context.Response.End();
        }
        /// <summary>
        /// 获取业务员
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取业务员</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 经销商Id    <br />  
        </div>")]
        public void GetStaffData(string dbkey, string ManufacturersId, string where)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // where is handed to the service as text, and how it is applied to the staff query is
            // up to the service.
            Context.Response.Write(UDenservice.GetStaffData(dbkey, ManufacturersId, where));
            Context.Response.End();
        }
        /// <summary>
        /// 获取业务员
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="systemUserId">经销商Id</param>
        /// <param name="where">搜索条件</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取业务员</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>systemUserId:</b> 经销商Id    <br />  
                                        <b>where:</b> 搜索条件    <br />  
        </div>")]
        public void GetStaffDataByPower(string dbkey, string systemUserId, string where)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // Unlike GetStaffData, no ManufacturersId is sent; the staff lookup is keyed by
            // systemUserId along with the where text.
            Context.Response.Write(UDenservice.GetStaffDataByPower(dbkey, systemUserId, where));
            Context.Response.End();
        }
        /// <summary>
        /// 获取子区域
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="AreaParentId">父Id</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取子区域</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>AreaParentId:</b> 父Id    <br />  
                                        <b>ManufacturersId:</b> 厂家/经销商Id    <br />  
        </div>")]
        public void GetArea(string dbkey, string AreaParentId, string ManufacturersId)
        {
            ICustomerOrder UDenservice = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // The endpoint is named GetArea but calls GetChildAreaList, which returns the areas
            // under AreaParentId for the given manufacturer.
            Context.Response.Write(UDenservice.GetChildAreaList(dbkey, AreaParentId, ManufacturersId));
            Context.Response.End();
        }
        /// <summary>
        /// 获取系统设置配置
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">经销商Id</param>
        /// <returns></returns>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取系统设置配置</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>ManufacturersId:</b> 厂家/经销商Id    <br />  
        </div>")]
        public void GetSystemIsAllowPriceName(string dbkey, string ManufacturersId)
        {
            ProductService UDenservice = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // dbkey and ManufacturersId go through unchanged. The settings content and its format
            // come wholly from ProductService.
            Context.Response.Write(UDenservice.GetSystemIsAllowPriceName(dbkey, ManufacturersId));
            Context.Response.End();
        }
        /// <summary>
        /// 获取指定厂家部分非标权限的开通情况
        /// </summary>
        /// <param name="mid">厂家Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取指定厂家部分非标权限的开通情况(目前仅小程序使用)</b><br/>
                                        <b>mid:</b> 厂家id   <br />
        </div>")]
        public void GetNonStandardCheckPower(string mid)
        {
            AccountBll accountBll = new AccountBll();
            // mid is converted once, and the resulting Guid is used for every permission lookup
            // below and for the agreement-name configuration key.
            Guid midGuid = Transform.TransGuid(mid);
            Dictionary<string, object> powerDict = new Dictionary<string, object>();
            // Each NonStandardCheckPower call asks about one numbered permission for this
            // manufacturer. Each result is a separate bool that is later added to powerDict under
            // a fixed JSON key.
            bool IsLbsPower = accountBll.NonStandardCheckPower(midGuid, 909);//自动排单和接单功能
            bool IsLoadingFeePower = accountBll.NonStandardCheckPower(midGuid, 333);//装卸费售卖权限
            bool IsAgreementPower =  accountBll.NonStandardCheckPower(midGuid, 910);//带征求意见的合同
            // AgreementName is present in every response. It holds the configured name when the
            // contract permission is on and an empty string otherwise, so clients can read the key
            // without testing for it.
            if (IsAgreementPower)
            {
                //获取指定厂家征求意见书名称
                string AgreementName = ConfigHelper.GetConfig("ManuAgreement", "AgreementName", midGuid.ToString().ToUpper());
                powerDict.Add("AgreementName", AgreementName);
            }
            else
            {
                powerDict.Add("AgreementName", string.Empty);
            }
            bool IsWxPayPower = accountBll.NonStandardCheckPower(midGuid, 913);//支付方式修改
            bool IsAllowDownLoadProductVideo = accountBll.NonStandardCheckPower(midGuid, 334);//是否允许下载视频
            bool IsLifeHouse = accountBll.NonStandardCheckPower(midGuid, 526);
            bool IsRecommandMatch = accountBll.NonStandardCheckPower(midGuid, 335);
            bool IsWholeHouse = accountBll.NonStandardCheckPower(midGuid, 336);//整屋定制
            bool IsPromotionTools = accountBll.NonStandardCheckPower(midGuid, 527);//是否允许海报分享功能
            // This flag is not read from the permission store, so the response carries false for
            // it on every call.
            bool IsCustomerAssignment = false; //客户指派功能
            bool isDeliver = accountBll.NonStandardCheckPower(midGuid, 16); //配送

            // Some key names differ from the variable names: IsLbsPower is sent as IsLBSPower and
            // isDeliver as IsDeliver. Clients depend on these exact keys. Dictionary.Add throws on
            // a repeated key, so each key may be added only once.
            powerDict.Add("IsLBSPower", IsLbsPower);
            powerDict.Add("IsLoadingFeePower", IsLoadingFeePower);
            powerDict.Add("IsAgreementPower", IsAgreementPower);
            powerDict.Add("IsWxPayPower", IsWxPayPower);           
            powerDict.Add("IsAllowDownLoadProductVideo", IsAllowDownLoadProductVideo);
            powerDict.Add("IsLifeHouse", IsLifeHouse);
            powerDict.Add("IsWholeHouse", IsWholeHouse);
            powerDict.Add("IsRecommandMatch", IsRecommandMatch);
            powerDict.Add("IsPromotionTools", IsPromotionTools);
            powerDict.Add("IsCustomerAssignment", IsCustomerAssignment);
            powerDict.Add("IsDeliver", isDeliver);
            // Serializing the Dictionary<string, object> gives one flat JSON object holding the
            // AgreementName string and eleven boolean flags.
            string Json = Newtonsoft.Json.JsonConvert.SerializeObject(powerDict);

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(Json);
            Context.Response.End();
        }
        #endregion

        #region 自定义品牌，标签名
        /// <summary>
        /// Builds a two-key JSON object, brandName and lableName, from the manufacturer's custom
        /// language rows. It takes mid and ver and resolves the database name from mid itself.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取自定义品牌，标签名</b><br/>
                                        <b>dbkey:</b> 数据库   <br />
                                        
        </div>")]
        public void GetLanguage(string mid,string ver)
        {
            string Json = string.Empty;
            // customNames is created before the try so the catch block can reuse it, whatever it
            // already holds.
            Dictionary<string, string> customNames = new Dictionary<string, string>();
            try
            {
                // Guid.Parse throws FormatException for text that is not a Guid and
                // ArgumentNullException for null. Either is caught below and produces the default
                // names.
                string dbkey=new AccountBll().GetDbName(Guid.Parse(mid));
                // Only the rows with Code 100000 or 100001 are requested, through a condition
                // string handed to LanguageBll.
                List<Model.Language> languageList = new LanguageBll(dbkey).GetModelList(" Code=100000 or Code=100001");
                if (languageList != null && languageList.Count > 0)
                {
                    for (int i = 0; i < languageList.Count; i++)
                    {
                        // Code 100000 supplies brandName and 100001 supplies lableName. Rows with
                        // any other code would be skipped by both branches.
                        if (languageList[i].Code == 100000)
                        {
                            // Only ver exactly equal to "CN" (case-sensitive) picks TitleCN. Any
                            // other value, including "cn" or null, picks TitleEN.
                            string name = ver == "CN" ? languageList[i].TitleCN : languageList[i].TitleEN;
                            // Titles longer than six characters are cut to their first six. For
                            // example, a seven-character title loses its last character, and a
                            // six-character one is kept whole. A null title throws on Length and
                            // ends in the catch, and so does a second row with the same code,
                            // because Add rejects the duplicate key.
                            customNames.Add("brandName", name.Length > 6 ? name.Substring(0, 6) : name);
                        }
                        else if (languageList[i].Code == 100001)
                        {
                            string lablename = ver == "CN" ? languageList[i].TitleCN : languageList[i].TitleEN;
                            customNames.Add("lableName", lablename.Length > 6 ? lablename.Substring(0, 6) : lablename);
                        }
                    }
                    // If only one of the two codes came back, the missing name is filled with its
                    // built-in default, so both keys are always present in the output.
                    if (!languageList.Exists(t => t.Code == 100000))
                    {
                        customNames.Add("brandName", "品牌");
                    }
                    if (!languageList.Exists(t => t.Code == 100001))
                    {
                        customNames.Add("lableName", "标签");
                    }
                }
                else
                {
                    // A null or empty result falls back to both default names.
                    customNames.Add("brandName", "品牌");
                    customNames.Add("lableName", "标签");
                }
                // The output looks like {"brandName":"…","lableName":"…"}, and the key lableName
                // is sent with exactly that spelling.
                Json = Newtonsoft.Json.JsonConvert.SerializeObject(customNames);
            }
            catch (Exception ex)
            {
                // The indexer is used instead of Add because a key may already have been added
                // before the exception. It overwrites both entries, so the response is made
                // entirely of defaults even if one custom name had been set.
                customNames["brandName"] = "品牌";
                customNames["lableName"] = "标签";
                Json = Newtonsoft.Json.JsonConvert.SerializeObject(customNames);
                // The exception goes to ExceptionHandler after the fallback JSON is ready, and the
                // endpoint still writes a normal reply.
                ExceptionHandler.HandleException(ex);
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(Json);
            Context.Response.End();
        }
        #endregion

        #region 商品列表展示方式
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品列表展示方式</b><br/>
                                        <b>dbkey:</b> 数据库   <br />
                                        
        </div>")]
        public void GetAllowProductListSet(string dbkey, string mid)
        {
            SystemService UDenservice = new SystemService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // dbkey and mid both go to SystemService, which decides the list display mode and the
            // reply text.
            Context.Response.Write(UDenservice.GetAllowProductListSet(dbkey, mid));
            Context.Response.End();
        }
        #endregion

        #region 支付(支付宝 微信)

        /// <summary>
        /// Calls Account.GetEnablePay with dbkey, flagType, isSupplier and customerId, in that
        /// order and unchanged. The description says flagType separates phone and PC callers.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取经销商是否开启了在线支付接口</b><br/>
                                        <b>dbkey:</b> 数据库   <br />
                                        <b>flagType:</b> 手机/Pc  <br />  
                                        <b>customerId:</b> 客户Id
        </div>")]
        public void GetManufacturersIsOpenpay(string dbkey, int flagType, bool isSupplier, string customerId)
        {
            Account UDenservice = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(UDenservice.GetEnablePay(dbkey, flagType, isSupplier, customerId));
            Context.Response.End();
        }
        /// <summary>
        /// Forwards out_trade_no, total_amount and trade_no from the Alipay synchronous return,
        /// plus orderId, to PayService.orderAppPay. The amount stays a string, and any conversion
        /// happens in the service.
        /// </summary>
        [WebMethod(Description = @"支付宝同步返回时处理 ")]
        public void orderAppPay(string dbkey, string customerId, string out_trade_no, string total_amount, string trade_no, string orderId)
        {
            PayService UDenservice = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(UDenservice.orderAppPay(dbkey, customerId, out_trade_no, total_amount, trade_no, orderId));
            Context.Response.End();
        }
        /// <summary>
        /// Takes the same fields as orderAppPay but without orderId, and routes them to
        /// PayService.RechargeAppPay instead.
        /// </summary>
        [WebMethod(Description = @"支付宝同步返回时处理 ")]
        public void RechargeAppPay(string dbkey, string customerId, string out_trade_no, string total_amount, string trade_no)
        {
            PayService UDenservice = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(UDenservice.RechargeAppPay(dbkey, customerId, out_trade_no, total_amount, trade_no));
            Context.Response.End();
        }

        /// <summary>
        /// orderId, money, dbkey, customerId and isShop are forwarded in that order. money stays an
        /// unparsed string.
        /// </summary>
        [WebMethod(Description = @"获取支付宝配置信息 ")]
        public void GetAalipay(string orderId, string money, string dbkey, string customerId, bool isShop)
        {
            PayService UDenservice = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(UDenservice.GetAalipay(orderId, money, dbkey, customerId, isShop));
            Context.Response.End();
        }
        /// <summary>
        /// mid, orderId and money go straight to PayService. The fields of the returned object
        /// listed in the description, such as ReturnObj and ReturnObj2, are filled there.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：支付宝面对面支付二维码路径和交易号</b><br/>
                                        <b>mid：</b>厂家Id<br />
                                        <b>orderId：</b>订单Id<br />  
                                        <b>money：</b>付款金额<br/>
                                        <b>返回参数：</b><br/>
                                        <b>returnData.Result：</b>是否成功<br/>
                                        <b>returnData.ReturnObj：</b>二维码路径<br/>
                                        <b>returnData.ReturnObj2：</b>交易号<br/>
                                        <b>returnData.Message：</b>错误信息
                                </div>")]
        public void GetOrderAlipayF2FQRUrl(string mid, string orderId, string money)
        {
            PayService UDenservice = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(UDenservice.GetOrderAlipayF2FQRUrl(mid, orderId, money));
            Context.Response.End();
        }

        [WebMethod(Description = @"支付宝面对面支付二维码图片路径")]
        public void GetOrderAlipayF2FQRCode(string url)
        {
            PayService UDenservice = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // BinaryWrite sends the returned byte array unchanged. The charset and encoding
            // settings above only affect text writes, so they do not alter this body.
            Context.Response.BinaryWrite(UDenservice.GetOrderAlipayF2FQRCode(url));
            Context.Response.End();
        }


        /// <summary>
        /// One endpoint serves both Alipay and WeChat QR payments per the description. mid, orderId
        /// and outTradeNo are forwarded together to PayService.
        /// </summary>
        [WebMethod(Description = @"支付宝或微信二维码支付是否支付成功")]
        public void IsProceedsStateSure(string mid, string orderId, string outTradeNo)
        {
            PayService UDenservice = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(UDenservice.IsProceedsStateSure(mid, orderId, outTradeNo));
            Context.Response.End();
        }




        [WebMethod(Description = @"获取支付宝App支付")]
        public void GetAaliApppay(string money, string orderId, string dbkey, string customerId)
        {
            PayService UDenservice = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The parameter order here is money, orderId, dbkey, customerId, unlike GetAalipay,
            // which takes orderId first. The call passes them to PayService.GetPayInfo in this
            // same order.
            Context.Response.Write(UDenservice.GetPayInfo(money, orderId, dbkey, customerId));
            Context.Response.End();
        }
        #endregion

        #region 小程序支付

        /// <summary>
        /// 小程序专用，微信小程序支付
        /// </summary>
        /// <param name="code"></param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：小程序支付</b><br/>                                        
                                        code: 用户授权code<br />
                                        orderId: 附件类别
                                        pmid:  厂家Id(ParentmanufacturersId)<br />
                                        customerId: 客户Id<br />
                                        mid: 经销商id/厂家id(客户所属manufacturersId)<br />
                                        money:订单支付金额
        </div>")]
        public void GetWxSmllPay(string code, string orderId, string pmid, string mid, string money)
        { 
            PayService UDenservice = new PayService();
            WxWebPay.WeiXinUtil WeiXinUtil = new WxWebPay.WeiXinUtil();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // code, orderId, pmid, mid and money pass through in signature order. Per the
            // description, pmid is the parent manufacturer id and mid is the id of the
            // manufacturer the customer belongs to.
            Context.Response.Write(UDenservice.GetWxSmllPay(code, orderId, pmid, mid, money));
            Context.Response.End();
        }
        #endregion
    }
}
