/*
 * Serves storefront floor data as JSON strings: the floor list, the detail items of one floor, a
 * floor material record, a page of articles and a single article. Each method first resolves a
 * database name from the manufacturer id through AccountBll, then builds business-layer objects
 * bound to that database. An unresolved name gives an empty list or a failure ReturnData instead
 * of a query. GetFloorList also adds, adjusts or removes the shop-info floor (FloorClass 7)
 * depending on the caller and source. The ReturnData-based methods fill Result, Message and
 * ReturnObj and turn exceptions into a failure message after passing them to ExceptionHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    /// <summary>
    /// Implements IFloor and keeps no fields, so each call creates its own business objects for the
    /// database resolved in that call.
    /// </summary>
    public class FloorService : IFloor
    {
        /// <summary>
        /// 获取楼层列表
        /// </summary>
        /// <param name="mid">厂商Id</param>
        /// <param name="quarazoDataId">厂商或代理商Id</param>
        /// <param name="source">来源  5，移动端</param>
        /// <returns></returns>
        public string GetFloorList(string mid, string quarazoDataId, int source)
        {
            // The database is chosen per manufacturer; when no name comes back, the mid is treated
            // as unknown and the caller gets "[]" rather than an error.
            string dbname = new AccountBll().GetDbName(Transform.TransGuid(mid));

            if (string.IsNullOrEmpty(dbname))
            {
                return JsonConvert.SerializeObject(new List<Model.Floor>());
            }
            var systemSettingBll = new SystemSettingBll(dbname);
            
            // The quarazoDataId is passed in both of the first two positions, with mid and 1 after
            // it. The returned linkManid is the owner whose floors are read, whose colour setting
            // is loaded, and whose id is stamped on every floor below.
            Guid linkManid = new FloorDraftBLL(dbname).GetParentIsFloorQuarazoDataId(Transform.TransGuid(quarazoDataId), Transform.TransGuid(quarazoDataId), Transform.TransGuid(mid), 1);

            FloorBLL floorbll = new FloorBLL(dbname);

            // Only floors marked IsShowFloor=1 with ApplyTo=1 are loaded here. Hidden floors are
            // read separately later, for the shop-info case only.
            List<Model.Floor> floors = floorbll.GetModelList(string.Format(" ManufacturersId='{0}' and IsShowFloor=1 and ApplyTo=1", linkManid));
            // Sorting by SortNumber ascending gives the display order. It is repeated after a
            // floor is inserted, so the new floor lands in its proper place.
            floors = floors.OrderBy(f => f.SortNumber).ToList();
            var floorColor = systemSettingBll.GetModelByCode("APPFloorColor", linkManid);
            if (floors != null)
            {
                foreach (var floor in floors)
                {
                    floor.ManufacturersId = linkManid;
                    // IsShowMemberPoint is set only on template 15 floors. Every other floor keeps
                    // the value it was loaded with.
                    if (floor.TemplateId == 15)
                    {
                        //经销商积分专区指的是没有开会员费会员卡时的经销商积分情况（即无会员折扣权限的情况下有无经销商积分）
                        var powerNo = PowerNo.经销商积分权限点;
                        // The utility config lists power numbers under NonStandardPower. Only when
                        // the dealer-points power is in that list is the manufacturer's actual
                        // grant checked; otherwise the section is always shown.
                        if (ConfigHelper.GetConfigKeysInt32("utility", "NonStandardPower").Contains((int)powerNo))
                        {
                            //属于非标权限点时，按厂商是否拥有该权限点决定是否显示经销商积分板块
                            floor.IsShowMemberPoint = new AccountBll().ManufacturerCheckPower(Transform.TransGuid(mid), (long)powerNo, null);
                        }
                        else
                        {
                            floor.IsShowMemberPoint = true;
                        }
                    }
                }
                // Only source 5 keeps a shop-info floor (FloorClass 7). For any other source, the
                // else branch strips every class 7 floor from the result.
                if (source == 5)
                {
                    // Looks for a shop-info floor among the floors already visible. If there is
                    // none, a hidden record or a synthetic default is considered next.
                    var floor = floors.Where(x => x.FloorClass == 7).FirstOrDefault();
                    if (floor == null)
                    {
                        bool isshow = true;
                        // Looks up a class 7 floor regardless of IsShowFloor. A hidden record sets
                        // isshow to false, and no shop-info floor is added. When no record exists,
                        // isshow stays true and one is supplied.
                        var modelInBs = floorbll.GetModelList(string.Format(" ManufacturersId='{0}' and FloorClass = {1} and ApplyTo=1", linkManid, 7)).FirstOrDefault();
                        if (modelInBs != null)
                        {
                            isshow = modelInBs.IsShowFloor;
                        }
                        if (isshow)
                        {
                            // When the caller id differs from mid, the manufacturer's own class 7
                            // floor is tried first, keyed by mid rather than linkManid. When the
                            // caller is the manufacturer, a default is built directly.
                            if (Transform.TransGuid(quarazoDataId) != Transform.TransGuid(mid))
                            {
                                floor = floorbll.GetModel(string.Format("ManufacturersId='{0}' and ApplyTo = 1 and FloorClass = '{1}'", Transform.TransGuid(mid), 7));
                                if (floor == null)
                                { 
                                    // The default floor exists only in memory; nothing in this
                                    // method saves it. It uses the only-store-info template and
                                    // the custom-shop sort number.
                                    floor = new Model.Floor
                                    {
                                        Id = GetRandomId.CreateModelId(),
                                        ManufacturersId = Transform.TransGuid(mid),
                                        FloorClass = 7,//店铺信息标识
                                        FloorName = "店铺信息",
                                        IsShowFloorName = false,
                                        Alignment = "M",
                                        IsShowFloor = true,
                                        TemplateId = (int)ShopInfoTemp.ONLYSTOREINFO,
                                        ImgUrl = string.Empty,
                                        LinkUrl = string.Empty,
                                        ApplyTo = 1,
                                        SortNumber = (int)ShopFloorSortNumber.自定义店铺,
                                        CreateTime = DateTime.Now,
                                        IsSameManuShopTemplate = true
                                    };
                                }                                
                            }
                            else
                            {                               
                                floor = new Model.Floor
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ManufacturersId = Transform.TransGuid(mid),
                                    FloorClass = 7,//店铺信息标识
                                    FloorName = "店铺信息",
                                    IsShowFloorName = false,
                                    Alignment = "M",
                                    IsShowFloor = true,
                                    TemplateId = (int)ShopInfoTemp.ONLYSTOREINFO,
                                    ImgUrl = string.Empty,
                                    LinkUrl = string.Empty,
                                    ApplyTo = 1,
                                    SortNumber = (int)ShopFloorSortNumber.自定义店铺,
                                    CreateTime = DateTime.Now,
                                    IsSameManuShopTemplate = true//默认于厂商是一个模版
                                };
                            }
                            // The added floor keeps ManufacturersId = mid, not linkManid, because
                            // the stamping loop above has already run.
                            floors.Add(floor);
                            // Re-sorting places the added floor by its SortNumber. For example, if
                            // it is 3 and the visible floors are 1, 2 and 5, it becomes the third
                            // entry.
                            floors = floors.OrderBy(f => f.SortNumber).ToList();
                        }
                    }
                    else
                    {
                        //代理商自定义模版商家在模版管理中选择的模版和是否同厂商的模版
                        if(floor.ManufacturersId == Transform.TransGuid(mid) && Transform.TransGuid(quarazoDataId) != Transform.TransGuid(mid)
                            && !floor.IsSameManuShopTemplate)
                        {
                            // The swap happens only when the floor belongs to mid, the caller is
                            // someone other than mid, and IsSameManuShopTemplate is false. In that
                            // case ONLYSTOREINFO becomes STANDARDTEMP with the custom-shop sort
                            // number, and STANDARDTEMP becomes ONLYSTOREINFO with its sort number
                            // kept. Any other template is left unchanged.
                            if(floor.TemplateId == (int)ShopInfoTemp.ONLYSTOREINFO)
                            {
                                floor.TemplateId = (int)ShopInfoTemp.STANDARDTEMP;
                                floor.SortNumber = (int)ShopFloorSortNumber.自定义店铺;
                            }
                            else if(floor.TemplateId == (int)ShopInfoTemp.STANDARDTEMP)
                            {
                                floor.TemplateId = (int)ShopInfoTemp.ONLYSTOREINFO;
                            }
                        }
                    }
                }
                else
                {
                    // For sources other than 5, every shop-info floor is removed, including one
                    // that is visible in the database.
                    floors = floors.Where(x => x.FloorClass != 7).ToList();
                }
                foreach (var floor in floors)
                {
                    // The same colour setting object is assigned to every floor that remains,
                    // including one added above.
                    floor.FloorColor = floorColor;
                }
            }
            // When no database name is found, the method has already returned "[]". Otherwise this
            // is the filtered, sorted floor list.
            return JsonConvert.SerializeObject(floors);
        }

        /// <summary>
        /// 获取楼层下的关联数据
        /// </summary>
        /// <returns></returns>
        public string GetFloorDetailDataFillList(string mid, string affidataId, string customerId, bool isAgency, string floorid, bool flag, int source,bool IsSeachNoStartSalesPresell)
        {
            // Any exception is passed to ExceptionHandler, and the method then returns an empty
            // string rather than JSON.
            try
            {
                var dbname = new AccountBll().GetDbName(Transform.TransGuid(mid));
                if (string.IsNullOrEmpty(dbname))
                {
                    return JsonConvert.SerializeObject(new List<Model.FloorDetail>());
                }
                var customerdatabll = new CustomerDataBll(dbname);
                var floorbll = new FloorBLL(dbname);
                new FloorDraftBLL(dbname);
                var productdatabll = new ProductDataBll(dbname);
                // floorid is parsed as a 64-bit id. A missing floor, or one with a non-positive
                // Id, leaves exfloors empty, which serializes to "[]".
                var floor = floorbll.GetModel(Transform.TransInt64(floorid));
                List<Model.FloorDetail> exfloors = new List<Model.FloorDetail>();

                if (floor != null && floor.Id > 0)
                {
                    var customerdata = customerdatabll.GetModel(Transform.TransGuid(customerId));
                    // The isAgency argument is overwritten. It becomes true when the customer's
                    // ManufacturersId differs from its ParentId, so the caller's value never
                    // reaches the query.
                    isAgency = customerdata.ManufacturersId != customerdata.ParentId;

                    // flag is sent as 1 or 0, and the 1 and false arguments are fixed. The
                    // optional pre-sale filter passes straight through.
                    exfloors = floorbll.GetFloorDetailDataFillList(Transform.TransGuid(mid), Transform.TransGuid(affidataId), Transform.TransGuid(customerId), isAgency, 1, floor, flag ? 1 : 0, false, IsSeachNoStartSalesPresell).ToList();
                    // Called for its effect on exfloors; no return value is captured.
                    floorbll.FilterFloorDetail(exfloors, 1, source);
                    //非APP只返回模版非链接
                    if (source != 5)
                    {
                        exfloors = exfloors.Where(x => x.Type != (int)TemplateCategory.模版链接).ToList();
                    }

                    // Product ids are collected first, so all products load in one query instead
                    // of one query per item.
                    List<long> productids = new List<long>();
                    foreach (var item in exfloors)
                    {
                        item.AffidataId = Transform.TransGuid(affidataId);
                        if (item.Type == (int)TemplateCategory.商品)
                        {
                            productids.Add(item.ProductModel.Id);
                        }
                    }
                    if (productids.Count > 0)
                    {
                        // The ids are joined into an IN list; for example, ids 3 and 8 give "Id IN
                        // (3,8)". The query is skipped when the floor has no product items.
                        List<Model.ProductData> productUris = productdatabll.GetModelList(string.Format("Id IN ({0})", string.Join(",", productids)));

                        foreach (var item in exfloors)
                        {
                            if (item.Type == (int)TemplateCategory.商品)
                            {
                                // A product item with no matching row keeps the ProductModel
                                // values it already had.
                                var product = productUris.FirstOrDefault(t => t.Id == item.ProductModel.Id);

                                if (product != null)
                                {
                                    // The image path is built with the customer's manufacturer id.
                                    // SetShopInfo then fills shop fields on the same ProductModel.
                                    item.ProductModel.ImgNameUrl = productdatabll.SetProductImgPath(customerdata.ManufacturersId, product);
                                    item.ProductModel.SupplierId = product.SupplierId;
                                    productdatabll.SetShopInfo(item.ProductModel);
                                }
                            }
                        }
                    }
                }
                return JsonConvert.SerializeObject(exfloors);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取楼层素材数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="materialId"></param>
        /// <returns></returns>
        public string GetFloorMaterialInfo(string mid, string quarazoDataId, string materialId)
        {
            // The result starts as a failure. Result becomes true only after a material record is
            // found, and every early exit replaces Message with its own reason.
            var result = new ReturnData { Message = "查询失败" };
            try
            {
                var dbname = new AccountBll().GetDbName(Transform.TransGuid(mid));
                if (string.IsNullOrEmpty(dbname))
                {
                    result.Message = "mid无效";
                    return JsonConvert.SerializeObject(result);
                }
                var materialBll = new BLL.FloorMaterial(dbname);
                // materialId is parsed as a 64-bit id. quarazoDataId takes no part in the lookup.
                var model = materialBll.GetModel(Transform.TransInt64(materialId));
                if (model == null)
                {
                    result.Message = "楼层素材不存在";
                    return JsonConvert.SerializeObject(result);
                }

                result.Result = true;
                result.Message = "查询成功";
                result.ReturnObj = model;
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                // Unlike the detail method, errors here still return JSON: a failure ReturnData
                // with an exception message.
                ExceptionHandler.HandleException(ex);
                result.Message = "查询异常";
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取楼层文章数据
        /// </summary>
        /// <param name="mid">厂商ID</param>
        /// <param name="quarazoDataId">代理商ID</param>
        /// <param name="typeId">文章类别ID</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">显示条数</param>
        /// <returns></returns>
        public string GetFloorArticleList(string mid,string quarazoDataId, string typeId, int pageIndex, int pageSize)
        {
            var result = new ReturnData { Message = "查询失败" };
            try
            {
                // Receives the total row count from the paged query. It is not included in the
                // response.
                int totalRecorder = 0;
                var dbname = new AccountBll().GetDbName(Transform.TransGuid(mid));
                if (string.IsNullOrEmpty(dbname))
                {
                    result.Message = "mid无效";
                    return JsonConvert.SerializeObject(result);
                }
                var bll = new BLL.FloorArticle(dbname);
                var bllType = new BLL.FloorArticleType(dbname);
                // Returns only released articles of this manufacturer and type, newest first,
                // taking one page of pageSize rows at pageIndex.
                List<Model.FloorArticle> list = bll.GetModelList(string.Format("ManufacturersId='{0}' AND TypeId={1} AND Release=1", Transform.TransGuid(mid), Transform.TransInt64(typeId)), "CreateTime DESC", pageSize, pageIndex, out totalRecorder);

                //返回接口文章列表不包含文章内容，只包含文章摘要  解决手机端加载文章列表过慢
                list.ForEach(t => { t.Description = ""; });
                // Clearing Description keeps the list light. Each cover URL is the attachment
                // folder for the article, then "/", then the stored file name, with the
                // manufacturer id given as both owner arguments.
                foreach (Model.FloorArticle info in list)
                {
                    info.Description = "";
                    info.CoverImgUrl = SystemPath.AttachmentRelativePath(info.ManufacturersId, info.ManufacturersId, AttachmentCategory.文章, info.IdStr) + "/" + info.CoverImg;
                }

                // ReturnObj2 carries the article type's name, or an empty string when the type id
                // matches no record.
                var articleTypeModel = bllType.GetModel(Transform.TransInt64(typeId));

                result.Result = true;
                result.Message = "查询成功";
                result.ReturnObj = list;
                result.ReturnObj2 = articleTypeModel == null ? "" : articleTypeModel.Name;
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                result.Message = "查询异常";
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取文章信息
        /// </summary>
        /// <param name="mid">厂商id</param>
        /// <param name="quarazoDataId">代理商id</param>
        /// <param name="articleId">文章id</param>
        /// <returns></returns>
        public string GetFloorArticleInfo(string mid, string quarazoDataId, string articleId)
        {
            var result = new ReturnData { Message = "查询失败" };
            try
            {
                var accountBll = new AccountBll();
                var manuId = Transform.TransGuid(mid);
                var dbname = accountBll.GetDbName(manuId);
                if (string.IsNullOrEmpty(dbname))
                {
                    result.Message = "mid无效";
                    return JsonConvert.SerializeObject(result);
                }
                var model = new BLL.FloorArticle(dbname).GetModel(Transform.TransInt64(articleId));
                if (model == null)
                {
                    result.Message = "文章不存在";
                    return JsonConvert.SerializeObject(result);
                }
                // The cover URL is built the same way as in the article list, from the article
                // folder plus "/" plus CoverImg.
                model.CoverImgUrl = SystemPath.AttachmentRelativePath(model.ManufacturersId, model.ManufacturersId, AttachmentCategory.文章, model.IdStr) + "/" + model.CoverImg;

                result.Result = true;
                result.Message = "查询成功";
                result.ReturnObj = model;

                if (result.Result)
                {
                    // The brand id is attached only when the manufacturer holds the article-brand
                    // power and exactly one brand row has ItemId equal to the article id. With
                    // zero or several rows, ReturnObj2 stays unset.
                    if (accountBll.NonStandardCheckPower(manuId, (long)PowerNo.文章品牌选项权限点))
                    {
                        List<Model.BrandData> Bdlist = new BrandDataBll(dbname).GetModelList(string.Format("ItemId = '{0}'",model.Id));
                        if(Bdlist != null && Bdlist.Count==1)
                        {
                            result.ReturnObj2 = Bdlist[0].IdStr;
                        }
                       
                    }
                }
        
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                result.Message = "查询异常";
                return JsonConvert.SerializeObject(result);
            }
        }
    }
}
