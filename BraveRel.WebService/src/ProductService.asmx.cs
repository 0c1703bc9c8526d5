/*
 * Implements product and scene web-service endpoints on the partial ProductService class, each
 * returning JSON text or an empty string. checkSalePressQty validates a booking against a presale
 * activity: it loads the customer and the activity, builds one order line scaled by the activity's
 * conversion rate, and hands the stock check to SalesPresellBll. GetSalesProductList assembles a
 * SQL filter from the search arguments, fetches one page of activity products, then adjusts price,
 * label, quantity and image path per row. The scene methods resolve a tenant database and load
 * scenes; the New variants also merge system scenes, pinned entries and hidden entries.
 * GetMenuStrWithSceneCategory nests the scenes into at most four menu levels, and the remaining
 * methods read scene image records of category 18.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Model.Json;
using Scene = BraveRel.Model.Scene;
using CustomerData = BraveRel.Model.CustomerData;
using AttachmentOtherData = BraveRel.Model.AttachmentOtherData;
using SalesPresell = BraveRel.Model.SalesPresell;

namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        /// <summary>
        /// Returns a serialized ReturnData. Result false with ReturnObj 1 means the quantity was
        /// zero or below, and ReturnObj 0 means the activity was rejected. Otherwise the outcome is
        /// whatever CheckSalesPresellQty reports.
        /// </summary>
        string IProduct.checkSalePressQty(string dbkey, string salePressId, string customerId, string saleCount)
        {
            // The default is Result true with an error text. The early return below for missing
            // IDs sends exactly this object.
            ReturnData result = new ReturnData();
            result.Message = "活动商品信息出错";
            result.Result = true;
            try
            {
                if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(salePressId) || string.IsNullOrEmpty(customerId))
                {
                    return JsonConvert.SerializeObject(result);
                }

                #region 验证

                //预售数量不能为0
                if (BraveRel.Comm.Transform.TransDecimal(saleCount) <= 0)
                {
                    result.ReturnObj = 1; //预定失败
                    result.Result = false;
                    result.Message = "预定数量不能为0";
                    return JsonConvert.SerializeObject(result);
                }


                // The customer's ManufacturersId, ParentId and Id are the three keys later passed
                // to CheckSalesPresellQty.
                CustomerData curUserView = new CustomerDataBll(dbkey).GetModel(Guid.Parse(customerId));

                List<Model.Order_product_mid> oplist = new List<Model.Order_product_mid>();
                if (!string.IsNullOrEmpty(salePressId))
                {
                    SalesPresell model = new SalesPresellBll(dbkey).GetModel(long.Parse(salePressId));
                    // && binds tighter than ||, so rejection happens when the model is null, when
                    // a Type 1 activity has a State other than 1, or when EndTime is already past
                    // for any type. A Type 3 activity with State 0 and a future EndTime therefore
                    // passes.
                    if (model == null || (model.Type == 1 && model.State != 1 || model.EndTime < DateTime.Now))
                    {
                        result.Result = false;
                        result.ReturnObj = 0;
                        string msg = "该活动商品" + Utility.GetPresState(model.State);
                        // An activity that is past its end time but still has State 1 gets the
                        // fixed "presale ended" text instead of the state description.
                        msg = model.EndTime < DateTime.Now && model.State == 1 ? "该商品预售已结束" : msg;
                        result.Message = msg;
                        return JsonConvert.SerializeObject(result);
                    }

                    //判断转换率是否为0，默认1
                    model.Conversion = model.Conversion <= 0 ? 1 : model.Conversion;
                    // OrderCount is in base units and UnitCount is in the booked package. With
                    // saleCount 3 and Conversion 12, OrderCount is 36 and UnitCount is 3. OrderId
                    // 0 marks a line that is not yet tied to an order.
                    oplist.Add(new Model.Order_product_mid()
                    {
                        SalesPresellId = Transform.TransInt64(salePressId),
                        ProductId = model.ProductId,
                        OrderId = 0,
                        OrderCount = Transform.TransDecimal(saleCount) * model.Conversion,
                        UnitId = model.UnitId,
                        UnitCount = Transform.TransDecimal(saleCount),
                        Conversion = model.Conversion
                    });
                }

                // The whole result object is replaced, so the defaults set above no longer apply
                // from here on.
                result = new SalesPresellBll(dbkey).CheckSalesPresellQty(curUserView.ManufacturersId, curUserView.ParentId, curUserView.Id, oplist);
                if (!result.Result && !string.IsNullOrEmpty(result.Message))
                {
                    // Leading commas are stripped, then the first bracketed segment from 【 through
                    // 】 is cut out. For example, ",商品【A01】库存不足" becomes "商品库存不足". A message
                    // without 【 makes Substring throw, and the catch then leaves the check's
                    // message with Result false.
                    string strMessage = result.Message;
                    string strMessage1 = strMessage.TrimStart(',');
                    string subWord = strMessage1.Substring(0, strMessage1.IndexOf("【"));
                    string strMessage2 = strMessage1.Substring(strMessage1.IndexOf("】") + 1);
                    string NewMsg = subWord + strMessage2;
                    result.Message = NewMsg;
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and Result is forced false. Message keeps whatever value
                // it had at that point.
                ExceptionHandler.HandleException(ex);
                result.Result = false;
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// On success this returns indented JSON using the date settings from
        /// CustomerOrderService.GetFormatDate. On an exception it returns a plain serialization of
        /// the possibly empty JsonListData.
        /// </summary>
        string IProduct.GetSalesProductList(string manufacturersId, string customerId, string content, string orderby, int pagesize, int pageindex, string LabelId, string BrandId, bool showlist, int type, int state)
        {
            JsonListData jsonReturn = new JsonListData();


            try
            {
                // The tenant database name is looked up from the manufacturer ID. Both BLL objects
                // below work against that database.
                string dbName = new AccountBll().GetDbName(Guid.Parse(manufacturersId));
                ProductDataBll productBll = new ProductDataBll(dbName);
                CustomerData model = new CustomerDataBll(dbName).GetModel(Guid.Parse(customerId));

                #region 查询条件

                // The filter always starts with IsPutaway=1, and every later condition is ANDed
                // onto it.
                System.Text.StringBuilder where = new System.Text.StringBuilder();
                where.Append(" IsPutaway=1 ");
                if (!string.IsNullOrEmpty(content))
                {
                    // Text containing [, _ or % is passed through likeselectContent before quotes
                    // are handled.
                    if (content.Contains("[") || content.Contains("_") || content.Contains("%"))
                    {
                        content = likeselectContent(content);
                    }
                    // Single quotes are doubled so the value stays inside the quoted LIKE literals
                    // below. The same text is matched against eight columns with OR.
                    content = content.Replace("'", "''");
                    where.Append(string.Format(" and (BrandName like '%{0}%' or LabelName like '%{0}%' or Barcode like '%{0}%' or CategoryName like '%{0}%' or  ProductCode like '%{0}%' or ModelNum like '%{0}%' or keyword like '%{0}%' or Name like '%{0}%' )", content));
                }
                // The label and brand IDs are converted with TransInt64 and inserted as bare
                // numbers.
                if (!string.IsNullOrEmpty(LabelId.Trim()))
                {
                    where.Append(string.Format(" and  LabelId={0}", Transform.TransInt64(LabelId)));
                }
                if (!string.IsNullOrEmpty(BrandId.Trim()))
                {
                    where.Append(string.Format(" and BrandId={0}", Transform.TransInt64(BrandId)));
                }
                //判断是否为非标准
                if (new AccountBll().NonStandardCheckPower(model.ManufacturersId, (long)NonStandardPowerEnum.商品可视))
                {
                    where.AppendFormat(@" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')", model.ManufacturersId);
                }

                //类型和状态
                if (type == 1)//预售活动
                {
                    where.AppendFormat(" AND PresellType = '{0}'", 1);
                }
                else if (type == 3)//秒杀活动
                {
                    where.AppendFormat(" AND PresellType = '{0}'", 3);
                }
                if (state == 0)//进行中
                {
                    where.AppendFormat(" AND PresellState = '{0}'", 0);
                }
                else if (state == 1)//已结束
                {
                    where.AppendFormat(" AND PresellState = '{0}'", 1);
                }

                // This is true when the customer's parent is not the manufacturer itself. The flag
                // is passed on to the product query.
                bool isParentShop = model.ManufacturersId != model.ParentId;


                #endregion

                int count = 0;
                IList<Model.ProductData> ProductList = new List<Model.ProductData>();

                // Rows are sorted by PresellOrderIndex descending, then by PresellUpdateTime
                // descending. count receives the total row count, not the page size.
                ProductList = new SalesPresellBll(dbName).GetCustomerSalesPresellProductList(isParentShop, model.ParentId, model.Id, where.ToString(), @" PresellOrderIndex desc,PresellUpdateTime desc ", pagesize, pageindex, out count);

                #region 计算图片路径
                // Shop information is applied to the whole page before the per-row adjustments
                // below.
                productBll.SetShopInfo(ProductList);

                if (ProductList != null && ProductList.Count > 0)
                {
                    //预售价算下单价格   数据库PresellUnitId是ID 没有反差  所以就直接判断ID是否相等
                    for (int i = 0; i < ProductList.Count; i++)
                    {
                        //预售包装=包装1，预售价格=预售价格（乘以换算率1）
                        if (ProductList[i].PresellUnitId == ProductList[i].Unit1Id)
                        {
                            // The stored presale price is per base unit, so it is scaled to the
                            // presale package. For example, a price of 5 with Conversion1 of 6
                            // becomes 30. If PresellUnitId equals both Unit1Id and Unit2Id, both
                            // multiplications apply in turn.
                            ProductList[i].OldOrderPrice = ProductList[i].OldOrderPrice * ProductList[i].Conversion1;
                        }
                        //预售包装=包装2，预售价格=预售价格（乘以换算率2）
                        if (ProductList[i].PresellUnitId == ProductList[i].Unit2Id)
                        {
                            ProductList[i].OldOrderPrice = ProductList[i].OldOrderPrice * ProductList[i].Conversion2;
                        }

                        //预售类型
                        if (ProductList[i].PresellType == (int)ProductPresellEnum.销售预售)
                        {
                            ProductList[i].PromotionName = "预售";
                        }
                        else if (ProductList[i].PresellType == (int)ProductPresellEnum.秒杀)
                        {
                            ProductList[i].PromotionName = "秒杀";
                        }
                        //如果是进行中的  预售量-返回0；结束-返回数据
                        if (ProductList[i].PresellState == 0)
                        {
                            // Activities still in progress (state 0) report a virtual quantity of
                            // 0. Finished ones keep the stored figure.
                            ProductList[i].PresellVirtualQty = 0;
                        }
                        ProductList[i].ImgNameUrl = productBll.SetProductImgPath(model.ManufacturersId, ProductList[i]);
                    }

                    // DataList holds the entire product list as a single element rather than one
                    // element per product.
                    List<object> listobj = new List<object>();
                    listobj.Add(ProductList);

                    jsonReturn.IsExistsData = true;
                    jsonReturn.DataList = listobj;
                    // RecoudCount carries the total from paging, so clients can compute the page
                    // count.
                    jsonReturn.RecoudCount = count;
                }
                #endregion

                // An empty page also returns here, with IsExistsData left at its default.
                return JsonConvert.SerializeObject(jsonReturn, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(jsonReturn);
        }
        /// <summary>
        /// 获取场景分类菜单
        /// </summary>
        /// <param name="mid">厂商ID</param>
        /// <param name="cid">客户ID</param>
        /// <returns>JSON</returns>
        public string GetSceneCategoryListNew(string mid, string cid)
        {
            try
            {
                #region 验证

                // The literal text "undefined" is treated the same as a missing value.
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(cid) || mid == "undefined" || cid == "undefined")
                {
                    return string.Empty;
                }

                Guid manufacturersId = Guid.Parse(mid);

                // cid is parsed only to check its format. A malformed value throws and the catch
                // returns an empty string.
                Guid customerId = Guid.Parse(cid);


                string dbName = new AccountBll().GetDbName(manufacturersId);

                if (string.IsNullOrEmpty(dbName))
                {
                    return string.Empty;
                }

                #endregion

                //获得场景列表
                List<Scene> list = new List<Scene>();
                // Unlike GetSceneCategoryList, this path merges in system scenes, applies pins and
                // removes hidden scenes before the menu is built.
                list = GetSceneListNew(Guid.Parse(mid), dbName);


                return GetMenuStrWithSceneCategory(list);


            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Combines the manufacturer's own scenes with system scenes from a fixed database key. It
        /// marks and reorders pinned scenes and drops the scenes the manufacturer has hidden.
        /// </summary>
        private List<Scene> GetSceneListNew(Guid mid, string dbkey)
        {
            var list = new SceneBll(dbkey).GetModelList(string.Format("[ManufacturersId] = '{0}' and [AffiliationId] = '{1}'", mid, mid)).OrderBy(x => x.OrderIndex).ToList();
            var syslist = new SceneBll("WelleLixDB_Sys").GetModelList(" 1=1 order by OrderIndex", mid);
            list.AddRange(syslist);

            SceneTopBll topbll = new SceneTopBll("WelleLixDB_Sys");
            var topList = topbll.GetModelList(string.Format("ManufacturersId='{0}' ", mid));

            // A scene is pinned only when a top record matches both its Id and its Parent. The
            // same system scene can therefore be pinned under one parent and not under another.
            list.ForEach(c =>
            {
                if (topList.Any(x => x.SceneId == c.Id && x.Parent == c.Parent))
                {
                    c.IsTop = true;
                }
            });

            // If the list is empty or every scene is pinned, Min throws, and the caller's catch
            // returns an empty string.
            int minOrder = list.Where(t => !t.IsTop).Min(t => t.OrderIndex);
            // Pins are walked from oldest to newest update, and each one gets an index one below
            // the previous. With minOrder 5 and two pins, the older gets 4 and the newer gets 3,
            // so the newest pin sorts first.
            foreach (var item in topList.OrderBy(t => t.UpdateTime))
            {
                var scene = list.FirstOrDefault(t => t.Id == item.SceneId && t.Parent == item.Parent);
                if (scene != null)
                {
                    scene.IsTop = true;
                    // Pinned scenes are also flagged as system scenes, which affects the top-level
                    // ordering in GetMenuStrWithSceneCategory.
                    scene.IsSystem = true;
                    scene.OrderIndex = --minOrder;
                }
            }

            var bll = new BraveRel.BLL.SceneCustom();
            var hideList = bll.GetModelList(string.Format("ManufacturersId='{0}' AND IsHide=1", mid));

            // 排除隐藏
            list = list.Where(t => !hideList.Exists(h => h.SceneId == t.Id)).ToList();

            return list;
        }
        /// <summary>
        /// Returns the category 18 default image of the customer's manufacturer, flagged IsDefault.
        /// It returns an empty string when there is none or on any error.
        /// </summary>
        public string GetDefaultSceneNew(string dbkey, string systemUserId)
        {
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(systemUserId) || dbkey == "undefined" || systemUserId == "undefined")
            {
                return string.Empty;
            }
            try
            {
                AttachmentOtherDataBll otherdata = new AttachmentOtherDataBll(dbkey);
                CustomerDataBll customerbll = new CustomerDataBll(dbkey);
                Guid cid = Guid.Parse(systemUserId);
                CustomerData customer = customerbll.GetModel(cid);
                //获取默认场景缓存图
                AttachmentOtherData model = otherdata.GetSceneDefaultImage(customer.ManufacturersId, 18);
                if (model != null)
                {
                    model.IsDefault = true;
                }
                return model == null ? string.Empty : JsonConvert.SerializeObject(model);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// This method has no try/catch, so a bad systemUserId, an unknown customer or a bad
        /// CategoryId propagates to the caller. The result is {total, list} JSON, or an empty
        /// string when no rows come back.
        /// </summary>
        public string GetPageClientSceneListByCategoryIdNew(string dbkey, string systemUserId, string orderby, int pagesize, int pageindex, string CategoryId, bool isDefault)
        {
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(systemUserId))
            {
                return string.Empty;
            }
            int count = 0;
            AttachmentOtherDataBll otherdata = new AttachmentOtherDataBll(dbkey);
            SceneBll bll = new SceneBll(dbkey);
            CustomerDataBll customerbll = new CustomerDataBll(dbkey);
            Guid cid = Guid.Parse(systemUserId);
            CustomerData customer = customerbll.GetModel(cid);

            StringBuilder where = new StringBuilder();
            // where_default carries no manufacturer condition. It is used only when querying the
            // system database.
            StringBuilder where_default = new StringBuilder();
            where.AppendFormat("[Category] = '{0}'", 18);
            where_default.AppendFormat("[Category] = '{0}'", 18);
            List<AttachmentOtherData> items = new List<AttachmentOtherData>();
            if (isDefault)
            {
                where.AppendFormat(" AND [ManufacturersId] = '{0}'", customer.ManufacturersId);
                if (!string.IsNullOrEmpty(CategoryId) && !"0".Equals(CategoryId))
                {
                    where.AppendFormat(" AND [ItemId] = '{0}'", Guid.Parse(CategoryId));
                    where_default.AppendFormat(" AND [ItemId] = '{0}'", Guid.Parse(CategoryId));
                    // A CategoryId that is not a scene in the tenant database is treated as a
                    // system scene. Its images are read from the fixed system key and marked
                    // isSystem.
                    if (bll.GetModel(Guid.Parse(CategoryId)) == null)
                    {
                        items = new AttachmentOtherDataBll("WelleLixDB_Sys").GetSortModelList(Guid.Parse(CategoryId), where_default.ToString(), orderby, pagesize, pageindex, out count);
                        items.ForEach(c =>
                        {
                            c.isSystem = true;
                        });
                    }
                    else
                    {
                        items = otherdata.GetSortModelList(Guid.Parse(CategoryId), where.ToString(), orderby, pagesize, pageindex, out count);
                    }
                }
                else
                {
                    where.AppendFormat(" AND 1=0 ");
                    // Without a category, the 1=0 conditions are appended but no query runs. items
                    // stays empty and the method returns an empty string.
                    where_default.AppendFormat(" AND 1=0 ");
                }
            }
            else
            {
                where.AppendFormat(" AND [ManufacturersId] = '{0}'", customer.Id);
                where.AppendFormat(" AND [ItemId] = '{0}'", Guid.Empty);
                // Non-default images belong to the customer directly: ManufacturersId holds the
                // customer's Id and ItemId is Guid.Empty.
                items = otherdata.GetModelList(where.ToString(), orderby, pagesize, pageindex, out count);
            }
            if (items != null && items.Count > 0)
            {
                return JsonConvert.SerializeObject(new { total = count, list = items });
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 获取场景分类菜单
        /// </summary>
        /// <param name="mid">厂商ID</param>
        /// <param name="cid">客户ID</param>
        /// <returns>JSON</returns>
        public string GetSceneCategoryList(string mid, string cid)
        {
            try
            {
                #region 验证

                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(cid) || mid == "undefined" || cid == "undefined")
                {
                    return string.Empty;
                }

                Guid manufacturersId = Guid.Parse(mid);

                Guid customerId = Guid.Parse(cid);


                string dbName = new AccountBll().GetDbName(manufacturersId);

                if (string.IsNullOrEmpty(dbName))
                {
                    return string.Empty;
                }

                #endregion

                //获得场景列表
                List<Scene> list = new List<Scene>();
                list = new SceneBll(dbName).GetModelList(string.Format("[ManufacturersId] = '{0}' and [AffiliationId] = '{1}'", manufacturersId, manufacturersId)).OrderBy(x => x.OrderIndex).ToList();


                return GetMenuStrWithSceneCategory(list);


            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Looks up a category 18 record flagged IsDefault in the database, attached to a non-empty
        /// item of the customer's manufacturer. The model is returned without changing its flags.
        /// </summary>
        public string GetDefaultScene(string dbkey, string systemUserId)
        {
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(systemUserId) || dbkey == "undefined" || systemUserId == "undefined")
            {
                return string.Empty;
            }
            try
            {
                AttachmentOtherDataBll otherdata = new AttachmentOtherDataBll(dbkey);
                CustomerDataBll customerbll = new CustomerDataBll(dbkey);
                Guid cid = Guid.Parse(systemUserId);
                CustomerData customer = customerbll.GetModel(cid);
                //获取默认场景缓存图
                AttachmentOtherData model = otherdata.GetModel(string.Format("[ManufacturersId] = '{0}' AND [ItemId] != '{1}' AND [Category] = '{2}' and [IsDefault] = 1", customer.ManufacturersId, Guid.Empty, 18));
                return model == null ? string.Empty : JsonConvert.SerializeObject(model);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same contract as the New variant, but everything is read from the tenant database. A
        /// default request without a category appends 1=0, so the query matches no rows and an
        /// empty string is returned.
        /// </summary>
        public string GetPageClientSceneListByCategoryId(string dbkey, string systemUserId, string orderby, int pagesize, int pageindex, string CategoryId, bool isDefault)
        {
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(systemUserId))
            {
                return string.Empty;
            }
            AttachmentOtherDataBll otherdata = new
            AttachmentOtherDataBll(dbkey);
            SceneBll bll = new SceneBll(dbkey);

            CustomerDataBll customerbll = new CustomerDataBll(dbkey);
            Guid cid = Guid.Parse(systemUserId);
            CustomerData customer = customerbll.GetModel(cid);

            StringBuilder where = new StringBuilder();
            where.AppendFormat("[Category] = '{0}'", 18);
            if (isDefault)
            {
                where.AppendFormat(" AND [ManufacturersId] = '{0}'", customer.ManufacturersId);
                if (!string.IsNullOrEmpty(CategoryId) && !"0".Equals(CategoryId))
                {
                    where.AppendFormat(" AND [ItemId] = '{0}'", Guid.Parse(CategoryId));
                }
                else
                {
                    where.AppendFormat(" AND 1=0 ");
                }
            }
            else
            {
                where.AppendFormat(" AND [ManufacturersId] = '{0}'", customer.Id);
                where.AppendFormat(" AND [ItemId] = '{0}'", Guid.Empty);
            }

            int count = 0;
            List<AttachmentOtherData> items = otherdata.GetModelList(where.ToString(), orderby, pagesize, pageindex, out count);
            if (items != null && items.Count > 0)
            {
                return JsonConvert.SerializeObject(new { total = count, list = items });
            }
            else
            {
                return string.Empty;
            }
        }




        /// <summary>
        /// 通过父类中的数据拼装返回菜单类
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string GetMenuStrWithSceneCategory(List<Scene> list)
        {
            //获取第一级菜单列表
            var Questionlist = list.Where(o => o.Parent == Guid.Empty).OrderByDescending(c => c.IsTop).ThenByDescending(a => a.IsSystem).ThenBy(c => c.OrderIndex).ToList();
            // At the top level, pinned scenes come first, then system scenes, then the rest by
            // OrderIndex. Deeper levels sort only by pin state and OrderIndex.
            SceneCategoryReturnObj reObj = new SceneCategoryReturnObj();
            List<SceneCategoryObj> SceneCategoryObjlist = new List<SceneCategoryObj>();
            //二级菜单列表数据
            foreach (var onelist in Questionlist)
            {
                //二级菜单列表
                var onelistQuestionlist = list.Where(o => o.Parent == onelist.Id).OrderByDescending(c => c.IsTop).ThenBy(o => o.OrderIndex).ToList();
                SceneCategoryObj oneQuestion = new SceneCategoryObj();
                oneQuestion.id = onelist.Id.ToString();
                oneQuestion.name = onelist.Name;
                // LevelNum is copied from the scene as text, not derived from the nesting depth.
                oneQuestion.levelNum = onelist.LevelNum.ToString();
                //三级
                List<SceneCategoryObj> oneQuestionRe = new List<SceneCategoryObj>();
                foreach (var twolist in onelistQuestionlist)
                {
                    //三级菜单列表
                    var twolistQuestionlist = list.Where(o => o.Parent == twolist.Id).OrderByDescending(c => c.IsTop).ThenBy(o => o.OrderIndex).ToList();
                    SceneCategoryObj twoQuestion = new SceneCategoryObj();
                    twoQuestion.id = twolist.Id.ToString();
                    twoQuestion.name = twolist.Name;
                    twoQuestion.levelNum = twolist.LevelNum.ToString();
                    //四级
                    List<SceneCategoryObj> twoQuestionRe = new List<SceneCategoryObj>();
                    foreach (var threelist in twolistQuestionlist)
                    {
                        //四级菜单列表
                        var threelistQuestionlist = list.Where(o => o.Parent == threelist.Id).OrderByDescending(c => c.IsTop).ThenBy(o => o.OrderIndex).ToList();
                        SceneCategoryObj threeQuestion = new SceneCategoryObj();
                        threeQuestion.id = threelist.Id.ToString();
                        threeQuestion.name = threelist.Name;
                        threeQuestion.levelNum = threelist.LevelNum.ToString();
                        List<SceneCategoryObj> threeQuestionRe = new List<SceneCategoryObj>();
                        foreach (var fourlist in threelistQuestionlist)
                        {
                            SceneCategoryObj fourQuestion = new SceneCategoryObj();
                            fourQuestion.id = fourlist.Id.ToString();
                            fourQuestion.name = fourlist.Name;
                            fourQuestion.levelNum = fourlist.LevelNum.ToString();
                            threeQuestionRe.Add(fourQuestion);
                        }
                        threeQuestion.menus = threeQuestionRe;
                        twoQuestionRe.Add(threeQuestion);
                    }
                    twoQuestion.menus = twoQuestionRe;
                    oneQuestionRe.Add(twoQuestion);
                }
                oneQuestion.menus = oneQuestionRe;
                SceneCategoryObjlist.Add(oneQuestion);
            }
            reObj.menus = SceneCategoryObjlist;
            // An empty input list produces an object whose menus list is empty.
            return JsonConvert.SerializeObject(reObj);
        }
    }
}
