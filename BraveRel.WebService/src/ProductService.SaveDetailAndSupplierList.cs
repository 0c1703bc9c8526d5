/*
 * Saves edits to a product and produces several product lists and price records, each returned as
 * a JSON string. Every operation builds BLL objects against a database key, either passed in or
 * looked up for an account. Filters are built as SQL WHERE text and handed to BLL list and paging
 * methods. Ordering text from callers goes through OrderByOrEmpty before it is used. Search text
 * goes through likeselectContent when it holds LIKE wildcard characters. The save and custom-spec
 * operations send exceptions to ExceptionHandler and then return what they had built so far.
 */
namespace BraveRel.WebService {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Services;
    using BraveRel.BLL;
    using BraveRel.Comm;
    using BraveRel.Model;
    using BraveRel.Model.Enum;

    using Newtonsoft.Json;
    using System.Text;
    using System.Text.RegularExpressions;

    public partial class ProductService : IProduct {
        #region IProduct 成员

        /// <summary>
        /// Checks permission 30101, then applies a client-posted ProductData JSON to the stored
        /// product. Prices, putaway state and order index go either to the product row or to a
        /// multi-level dealer row. Common fields follow, then the spec update, then an upsert of
        /// per-level price rows, then the product save, and last a refresh of the product's first
        /// image. The outcome is returned as serialized ReturnData.
        /// </summary>
        string IProduct.SaveProductDetail(string dbkey, string pid, string ManufacturersId, string jsonData, string sysUserId) {
            BLL.AttachmentData AData = new BLL.AttachmentData(dbkey);
            ReturnData RData = new ReturnData();
            // Message starts as the failure text, so early returns and caught exceptions report it
            // unless a later step replaces it; each completed path sets Result explicitly.
            RData.Message = "修改失败";
            try {

                // A caller without permission 30101 gets the no-permission message, and nothing is
                // read or written.
                if (!new Account().isCheckPower(dbkey,sysUserId,30101))
                {
                    RData.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(RData);
                }


                // Null or empty jsonData skips every update and ends in the else branch, which
                // reports success; the first-image step after it still runs.
                if (!string.IsNullOrEmpty(jsonData)) {

                    BLL.ProductData ProductDataBll = new BLL.ProductData(dbkey);//实例化数据库bll
                    // pid goes through Transform.TransInt64 before it is formatted into the id
                    // filter, so only a number reaches the query text.
                    Model.ProductData ProductData = ProductDataBll.GetModel(string.Format(" id={0}", Transform.TransInt64(pid)));
                    Model.MultiLevelProduct Product_Level_Mid = null;
                    // A missing product row ends the call with a message asking the user to reopen
                    // the edit page; nothing has been written at this point.
                    if (ProductData == null || jsonData == string.Empty) {

                        RData.Message = "商品数据已丢失，请重新打开修改页面";
                        return JsonConvert.SerializeObject(RData);
                    }
                    Model.ProductData p = new Model.ProductData();
                    // The posted values replace the empty instance created just above; only
                    // selected fields of p are copied onto the loaded row below.
                    p = JsonConvert.DeserializeObject<Model.ProductData>(jsonData);//把客户端传过来的值反序列化
                    // The account type decides whether a customer record is loaded. Only Type 2
                    // accounts get one, and the branch below treats them as dealers with
                    // multi-level prices.
                    Model.AccountManager AccountData = new AccountBll().GetAccountInfo(string.Format(" Id='{0}'", Transform.TransGuid(ManufacturersId)));
                    Model.CustomerData Customer_Model = null;
                    if (AccountData.Type == 2) {


                        Customer_Model = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(ManufacturersId));

                    }
                    // With a customer record, market price, cost price, putaway state, order index
                    // and inventory go to the MultiLevelProduct row for this product under the
                    // customer's ParentId. The product row keeps its own values for those fields.
                    // Without a customer record, the same fields except inventory are written to
                    // the product row.
                    if (Customer_Model != null) {//经销商配置多级价

                        Product_Level_Mid = new BLL.MultiLevelProduct(dbkey).GetModel(string.Format("ManuProductId='{0}' and CustomerId='{1}'", Transform.TransInt64(pid), Customer_Model.ParentId));

                        //市场价
                        Product_Level_Mid.MarketPrice = p.MarketPrice;
                        //成本价格
                        Product_Level_Mid.CostPrice = p.CostPrice;
                        //上架状态
                        Product_Level_Mid.IsPutaway = p.IsPutaway;
                        //排序
                        Product_Level_Mid.OrderIndex = p.OrderIndex;
                        //库存
                        Product_Level_Mid.InventoryCount = p.InventoryCount;
                    } else {
                        //市场价
                        ProductData.MarketPrice = p.MarketPrice;
                        //成本价格
                        ProductData.CostPrice = p.CostPrice;
                        //上架状态
                        ProductData.IsPutaway = p.IsPutaway;
                        //排序
                        ProductData.OrderIndex = p.OrderIndex;
                    }

                    //商品名
                    ProductData.Name = p.Name;
                    //货号
                    ProductData.ProductCode = p.ProductCode;
                    //型号
                    ProductData.ModelNum = p.ModelNum;
                    //条码
                    ProductData.Barcode = p.Barcode;
                    //关键字
                    ProductData.Keyword = p.Keyword;
                    //描述
                    ProductData.Description = p.Description;

                    //规格

                    if (!string.IsNullOrEmpty(p.SpeValue) && p.SpeValue != null && p.SpeValue != "[]") {
                        // Spec changes are sent through IProduct.UpdateSpecValue on a new
                        // ProductService instance. Its JSON reply is parsed, and a false Result
                        // stops the save with a spec-failure message before the level rows or the
                        // product row here are written.
                        string ret = ((IProduct)new ProductService()).UpdateSpecValue(dbkey, pid, p.SpeValue, sysUserId);
                        if (!JsonConvert.DeserializeObject<ReturnData>(ret).Result) {
                            RData.Message = "修改规格失败";
                            return JsonConvert.SerializeObject(RData);
                        }
                    }

                    //商品分类
                    ProductData.CategoryId = p.CategoryId;
                    //商品标签
                    ProductData.LabelId = p.LabelId;
                    //品牌
                    ProductData.BrandId = p.BrandId;
                    //单位
                    ProductData.UnitId = p.UnitId;

                    // Each posted level entry becomes a Product_level_mid row with a freshly
                    // generated Id, this pid and ManufacturersId, and Release set to true. It is
                    // added when no row matches ProductId (taken from the posted p.Id), LevelId
                    // and ManufacturersId, and updated otherwise. These writes happen before the
                    // product save and are not undone if that save fails.
                    if (p.ProductLevel_mid != null) {
                        BLL.Product_level_mid Product_level_midBll = new BLL.Product_level_mid(dbkey);
                        for (int i = 0; i < p.ProductLevel_mid.Count; i++) {
                            Model.Product_level_mid Product_level_mid = new Model.Product_level_mid();
                            Product_level_mid.Id = GetRandomId.CreateModelId();
                            Product_level_mid.ProductId = Transform.TransInt64(pid);
                            Product_level_mid.ManufacturersId = Guid.Parse(ManufacturersId);
                            // The level id comes from the posted entry's Id field, not from a
                            // LevelId field.
                            Product_level_mid.LevelId = Transform.TransInt64(p.ProductLevel_mid[i].Id);
                            Product_level_mid.IsOrder = p.ProductLevel_mid[i].IsOrder;
                            Product_level_mid.OrderPrice = p.ProductLevel_mid[i].OrderPrice;
                            Product_level_mid.MinOrderCount = p.ProductLevel_mid[i].MinOrderCount;
                            Product_level_mid.MaxOrderCount = p.ProductLevel_mid[i].MaxOrderCount;
                            Product_level_mid.IsAllowPriceName = p.ProductLevel_mid[i].IsAllowPriceName;
                            Product_level_mid.Release = true;

                            if (!Product_level_midBll.Exists(string.Format(" ProductId='{0}' and LevelId='{1}' and ManufacturersId='{2}'", p.Id, Product_level_mid.LevelId, ManufacturersId))) {
                                Product_level_midBll.Add(Product_level_mid);
                            } else {
                                Product_level_midBll.Update(Product_level_mid);
                            }
                        }
                    }

                    // Result is true only when the product row saves and, if a multi-level row was
                    // loaded, that row saves too.
                    if (ProductDataBll.Save(ProductData)) {
                        if (Product_Level_Mid == null) {
                            RData.Result = true;
                        } else {
                            RData.Result = new BLL.MultiLevelProduct(dbkey).Save(Product_Level_Mid);
                        }
                    } else {
                        RData.Result = false;
                    }
                } else {
                    RData.Result = true;
                }

                // After a success, the attachment query is run for Category 1 attachments of this
                // product and manufacturer. If it returns a list, UpdateProductFristImg is called
                // with an empty string. A failure there turns the overall Result false and sets
                // the image message.
                if (RData.Result && AData.GetModelList(" ItemId ='" + Transform.TransInt64(pid) + "' and Category=1 and ManufacturersId='" + Transform.TransGuid(ManufacturersId) + "'") != null) {
                    RData.Result = new ProductDataBll(dbkey).UpdateProductFristImg(Transform.TransInt64(pid), string.Empty);
                    if (!RData.Result) {
                        RData.Message = "更新商品第一张图片失败";
                    }
                }

            } catch (Exception ex) {
                // The exception is handed to the handler, and the reply still carries whatever
                // Result and Message had been set before the throw.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(RData);
        }

        /// <summary>
        /// Builds a WHERE clause from the search text, category, date range, ownership mode,
        /// putaway state, label, brand and visibility rule. It then reads one page from a
        /// distributor or manufacturer view and adds promotion names, presale data, unit names,
        /// spec values and share prices to each row. The result is returned as JSON, or as "null"
        /// when the input is missing or nothing is found.
        /// </summary>
        string IProduct.GetProductPageMegreSuList(string dbkey, string ManufacturersId, string content, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, int isPutaway, int isCustomerProduct, string startDate, string endDate, int createTimeOrder,string isPack) {
            List<Model.ProductData> productdatas = null;
            List<Model.UnitData> unitdatas = null;
            ProductDataBll bll = new ProductDataBll(dbkey);
            SalesPresellBll salesPresellBll = new SalesPresellBll(dbkey);
            // A missing or "undefined" dbkey or ManufacturersId returns the serialized null list,
            // which is the JSON text "null".
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(ManufacturersId) || dbkey == "undefined" || ManufacturersId == "undefined") {
                return JsonConvert.SerializeObject(productdatas);
            }

            System.Text.StringBuilder strwhere = new System.Text.StringBuilder();
            // The builder starts with a base condition, so every later fragment can begin with
            // "and". Because of this base text, the non-empty checks below always add " and ".
            strwhere.Append("  Release =1 and 1=1 ");

            //通过厂家的ID去绑定 客户ID(绑定厂家登录用户的ID 而不是AccountID)
            Model.CustomerData Customer_Model = new BLL.CustomerData(dbkey).GetModel(Transform.TransGuid(ManufacturersId));
            if (!string.IsNullOrEmpty(content)) {
                // '[', '_' and '%' are escaped so LIKE matches them literally; for example "50%"
                // becomes "50[%]".
                if (content.Contains('[') || content.Contains('_') || content.Contains('%')) {
                    content = likeselectContent(content);
                }
                if (!string.IsNullOrEmpty(strwhere.ToString())) {
                    strwhere.Append(" and ");
                }
                // The same trimmed text, with single quotes doubled, is tested against six
                // columns. Whatever GetSearchCategory returns is placed inside the same
                // parentheses after those tests.
                strwhere.Append(string.Format(" (LabelName like '%{0}%' or Barcode like '%{0}%' or ProductCode like '%{0}%' or ModelNum like '%{0}%' or keyword like '%{0}%' or Name like '%{0}%' {1})", content.Trim().Replace("'", "''"), GetSearchCategory(dbkey, content)));
            }
            // CategoryId, LabelId and BrandId must not be null, because Trim is called on each of
            // them.
            if (!string.IsNullOrEmpty(CategoryId.Trim())) {
                string strTemp = GetCategoryQueryWhere(dbkey, CategoryId);
                if (!string.IsNullOrEmpty(strTemp)) {
                    strwhere.Append(string.Format(" and  {0} ", strTemp));
                }
            }

            if (!string.IsNullOrEmpty(endDate) && !string.IsNullOrEmpty(startDate)) {
                // With both dates, the range runs from startDate to one second before the day
                // after endDate. An endDate of day D therefore includes all of D up to 23:59:59.
                strwhere.Append(string.Format(" and (CreateTime between CONVERT(varchar(100),'{0}', 120) and CONVERT(varchar(100),'{1}', 120) ) ", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd HH:mm:ss"), (Convert.ToDateTime(endDate).AddDays(1).AddSeconds(-1)).ToString("yyyy-MM-dd HH:mm:ss")));

            } else {

                if (!string.IsNullOrEmpty(startDate)) {
                    // With only one date, CreateTime is converted to style 120 text and compared
                    // as a string. This works because "yyyy-MM-dd HH:mm:ss" sorts in date order.
                    strwhere.Append(string.Format(" and (CONVERT(varchar(100),CreateTime, 120)>='{0}')", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd HH:mm:ss")));
                }
                if (!string.IsNullOrEmpty(endDate)) {
                    strwhere.Append(string.Format(" and (CONVERT(varchar(100),CreateTime, 120)<='{0}')", (Convert.ToDateTime(endDate).AddDays(1).AddSeconds(-1)).ToString("yyyy-MM-dd HH:mm:ss")));
                }
            }
            // createTimeOrder 1 replaces any caller ordering with ascending CreateTime, then
            // descending OrderIndex. Value 2 uses descending CreateTime instead. Any other value
            // keeps the caller's orderby.
            if (createTimeOrder == 1) {
                if (!string.IsNullOrEmpty(orderby)) {
                    orderby = "CreateTime, OrderIndex Desc";
                } else {
                    orderby = "CreateTime, OrderIndex Desc";
                }
            }
            if (createTimeOrder == 2) {
                if (!string.IsNullOrEmpty(orderby)) {
                    orderby = "CreateTime desc, OrderIndex Desc";
                } else {
                    orderby = "CreateTime desc, OrderIndex Desc";
                }
            }
            // Ordering text that does not match OrderByPattern becomes empty, which leaves the
            // ordering to the list methods.
            orderby = OrderByOrEmpty(orderby);
            // Mode 0 with a customer keeps only the customer's own products. Mode 1 keeps products
            // of the customer's manufacturer plus products with no ProductCustomerId. Otherwise, a
            // customer is matched on ManufacturersId, and a manufacturer caller is matched the
            // mode-1 way using its own id.
            if (isCustomerProduct == 0 && Customer_Model != null) {
                //自己发布的商品是等于自己的CustomerID
                strwhere.Append(string.Format("  and ProductCustomerId='{0}' ", Customer_Model.Id));
            } else if (isCustomerProduct == 1 && Customer_Model != null) {
                strwhere.Append(string.Format("  and (ProductCustomerId='{0}' OR ISNULL(ProductCustomerId,'00000000-0000-0000-0000-000000000000')='00000000-0000-0000-0000-000000000000')  ", Customer_Model.ManufacturersId));
            } else {
                if (Customer_Model != null) {
                    strwhere.Append(string.Format("  and ManufacturersId ='{0}' ", Customer_Model.Id));
                }else
                    strwhere.Append(string.Format("  and (ProductCustomerId='{0}' OR ISNULL(ProductCustomerId,'00000000-0000-0000-0000-000000000000')='00000000-0000-0000-0000-000000000000')  ", ManufacturersId));


            }
            // Values below 2 filter on that exact IsPutaway value; a value of 2 or more lists both
            // states.
            if (isPutaway < 2) {
                strwhere.Append(string.Format("  and IsPutaway={0} ", isPutaway));
            }

            //商品标签
            if (!string.IsNullOrEmpty(LabelId.Trim())) {
                if (!string.IsNullOrEmpty(strwhere.ToString())) {
                    strwhere.Append(" and ");
                }
                // Label and brand ids are converted with TransInt64, so only numbers are placed in
                // the clause.
                strwhere.Append(string.Format(" LabelId={0}", Transform.TransInt64(LabelId)));
            }
            //商品品牌 
            if (!string.IsNullOrEmpty(BrandId.Trim())) {
                if (!string.IsNullOrEmpty(strwhere.ToString())) {
                    strwhere.Append(" and ");
                }
                strwhere.Append(string.Format(" BrandId={0}", Transform.TransInt64(BrandId)));
            }
            //可见性允许转发判断
            if ((Customer_Model!=null)&&(new AccountBll().NonStandardCheckPower(Customer_Model.ManufacturersId, Transform.VisibilityNumCode.Num332))) {
                // When the manufacturer has visibility permission Num332, that manufacturer's own
                // products are kept only if they carry VisibleItemId or VisibleCategoryProId.
                // Products of other publishers are not affected.
                strwhere.AppendFormat(" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')", Customer_Model.ManufacturersId);
            }

          

            // The total row count comes from the paging call and is copied to every returned item
            // as RecordCount.
            int tatol = 0;

            List<Model.ProductData> productList = null; 
            // The customer case reads distributor views keyed by the customer Id. Otherwise
            // manufacturer views are keyed by ManufacturersId, which must parse as a Guid. An
            // isPack value of exactly "true" selects the Quarazo list variant.
            if(Customer_Model!=null)
            {
                if (isPack == "true")
                {
                    productList = bll.GetQuarazoIdListFromViewDistributor(Customer_Model.Id, strwhere.ToString(), orderby, pagesize, pageindex, out tatol);
                }
                else
                {
                    productList = bll.GetListFromViewDistributor(Customer_Model.Id, strwhere.ToString(), orderby, pagesize, pageindex, out tatol);
                }
            }

          
            else
            {
                if (isPack == "true")
                {
                    productList = bll.GetQuarazoIdListFromViewManufactor(Guid.Parse(ManufacturersId), strwhere.ToString(), orderby, pagesize, pageindex, out tatol);
                }
                else
                {
                    productList = bll.GetListFromViewManufactor(Guid.Parse(ManufacturersId), strwhere.ToString(), orderby, pagesize, pageindex, out tatol);
                }
           }

            // A null or empty page leaves productdatas null, so the final return gives "null".
            if (productList != null && productList.Count > 0) {
                productdatas = new List<Model.ProductData>();
                Model.ProductData item = null;

                Model.SalesPresell salesPressItem = null;
                string prductIdStr = string.Empty;
                string prductAffIdStr = string.Empty;
                string prductIdStr_null = ",";
                // prductIdStr collects ids with a trailing comma; for example, ids 5 and 9 give
                // "5,9,". The promotion lookup receives it in that form.
                for (int i = 0; i < productList.Count; i++) {
                    prductIdStr += (productList[i].Id.ToString() + ",");
                    prductIdStr_null += (productList[i].Id + ",");
                    prductAffIdStr += ("'" + productList[i].AffiliationId + "',");
                }
                //获取服务器上有多少的商品在进行促销
                IList<Model.ProductData> PromotionList = null;
                if (Customer_Model == null) {
                    // Without a customer, promotions are looked up for the manufacturer with an
                    // empty customer id. With a customer, they are looked up for the customer's
                    // parent and the customer. The remaining arguments are fixed.
                    PromotionList = bll.GetProductPromotionList(Guid.Parse(ManufacturersId), Guid.Empty, 1, 1, 3, prductIdStr, false, false);//为null则为厂家商品
                } else {
                    PromotionList = bll.GetProductPromotionList(Customer_Model.ParentId, Customer_Model.Id, 1, 1, 3, prductIdStr, false, false);
                }
                // The trailing comma is removed, turning "5,9," into "5,9". The list is non-empty
                // here, so the string always has a comma to cut.
                prductIdStr = prductIdStr.Substring(0, prductIdStr.Length - 1);
                //预售
                IList<Model.SalesPresell> salesPresellList = null;
                if (!string.IsNullOrWhiteSpace(prductIdStr)) {
                    // Presale rows for these products in State 0 or 1 are fetched under the
                    // ManufacturersId argument.
                    salesPresellList = salesPresellBll.GetModelList(string.Format(" ManufacturersId='{0}' and ProductId in ({1}) and (State = 1 OR State = 0)",
                        ManufacturersId, prductIdStr));
                    // The unit id list starts with "0", so the IN list is never empty; presales
                    // with units 3 and 7 give "0,3,7".
                    var uids = "0";
                    for (var i = 0; i < salesPresellList.Count; i++) {
                        if (salesPresellList[i].UnitId > 0) {
                            uids += "," + salesPresellList[i].UnitId;
                        }
                    }
                    if (!string.IsNullOrEmpty(uids)) {
                        BLL.UnitData unitBll = new BLL.UnitData(dbkey);
                        unitdatas = unitBll.GetModelList(string.Format(" Id in ({0})", uids));
                    }
                }

                Dictionary<string, string> specs = null;
                // Spec text is keyed by each product's IdStr and is empty for products without an
                // entry.
                specs = bll.GetSpecByService(prductIdStr.ToString());
                for (int i = 0; i < productList.Count; i++) {
                    Model.ProductData ProductData = new Model.ProductData();
                    // When ProductCustomerId is Guid.Empty, ProductCustomerId and CustomerId both
                    // fall back to the row's ManufacturersId.
                    ProductData.ProductCustomerId = productList[i].ProductCustomerId == Guid.Empty ? productList[i].ManufacturersId : productList[i].ProductCustomerId;
                    ProductData.ManufacturersId = productList[i].ManufacturersId;
                    ProductData.CustomerId = productList[i].ProductCustomerId == Guid.Empty ? productList[i].ManufacturersId : productList[i].ProductCustomerId;
                    ProductData.RecordCount = tatol;
                    ProductData.Id = productList[i].Id;
                    // The product id and prices are also copied into ShareProductData, which is
                    // collected after the loop for SetProductSharePrice.
                    ProductData.ShareProductData.ProductId = productList[i].Id;
                    ProductData.ShareProductData.MarketPrice = productList[i].MarketPrice;
                    ProductData.ShareProductData.CostPrice = productList[i].CostPrice;
                    ProductData.ProductCode = productList[i].ProductCode;
                    ProductData.AffiliationId = productList[i].AffiliationId;
                    ProductData.Barcode = productList[i].Barcode;
                    ProductData.BrandName = productList[i].BrandName;
                    ProductData.CategoryName = productList[i].CategoryName;
                    ProductData.MarketPrice = productList[i].MarketPrice;
                    ProductData.CostPrice = productList[i].CostPrice; 
                    ProductData.IsPutaway = productList[i].IsPutaway;
                    ProductData.Name = productList[i].Name;
                    ProductData.UnitName = productList[i].UnitName;
                    ProductData.ModelNum = productList[i].ModelNum;
                    ProductData.SaveName = productList[i].ImgName;
                    ProductData.IsHomeShow = productList[i].IsHomeShow;
                    // SpecCount is passed through its text form into a decimal, with 0 as the
                    // default.
                    ProductData.SpecCount = Transform.TransDecimal(productList[i].SpecCount.ToString(), 0M);
                    ProductData.StockQty = productList[i].StockQty;
                    ProductData.SpeValue = specs != null && specs.Count > 0 && specs.ContainsKey(productList[i].IdStr) ? specs[productList[i].IdStr].ToString() : string.Empty;

                    // When any promotions were found, the name is reset to empty and then set from
                    // the first PromotionRule of this product's entry, if it has one.
                    if (PromotionList != null && PromotionList.Count > 0) {
                        ProductData.PromotionName = string.Empty;
                        item = PromotionList.Where(p => p.Id == productList[i].Id).FirstOrDefault();
                        if (item != null && item.Id > 0 && item.PromotionList != null) {
                            ProductData.PromotionName = Utility.GetPromotionRule(item.PromotionList[0].PromotionRule);
                        }
                    }
                    if (salesPresellList != null && salesPresellList.Count > 0) {
                        // The presale with the earliest StartTime wins. Its label replaces any
                        // promotion name, and the seckill label is used for the SecondsKill type.
                        // The secondary unit name is written onto the presale item.
                        salesPressItem = salesPresellList.Where(p => p.ProductId == productList[i].Id).OrderBy(x => x.StartTime).FirstOrDefault();
                        if (salesPressItem != null) {
                            ProductData.PromotionName = "预售";
                            if (salesPressItem.Type == (int)SalesPresellType.SecondsKill) {
                                ProductData.PromotionName = "秒杀";
                            }
                            ProductData.SalePressll = salesPressItem;
                            if (unitdatas != null && unitdatas.Count > 0) {
                                var unit = unitdatas.Where(x => x.Id == salesPressItem.UnitId).FirstOrDefault();
                                salesPressItem.UnitName0 = unit != null ? unit.Name : string.Empty;//副单位
                            }
                        }
                    }

                    productdatas.Add(ProductData);
                }
                // Share prices are set through the ShareProductData objects before serialization,
                // so whatever SetProductSharePrice assigns appears in the JSON. A customer passes
                // its manufacturer id and the ManufacturersId argument; a manufacturer passes its
                // own id twice.
                if(Customer_Model != null)
                {
                    bll.SetProductSharePrice(Customer_Model.ManufacturersId, Transform.TransGuid(ManufacturersId), productdatas.Select(x => x.ShareProductData).ToList());
                }
                  
                else
                {
                    bll.SetProductSharePrice(Transform.TransGuid(ManufacturersId), Transform.TransGuid(ManufacturersId), productdatas.Select(x => x.ShareProductData).ToList());
                }

                return JsonConvert.SerializeObject(productdatas);
            }
            return JsonConvert.SerializeObject(productdatas);
        }
        /// <summary>
        /// 查询多级商品价分类SQL
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="categoryIdstr"></param>
        /// <returns></returns>

        public string GetCategoryQueryWhere(string dbkey, string categoryIdstr) {
            ProductCategoryDataBll CategoryBll = new ProductCategoryDataBll(dbkey);
            if (categoryIdstr == null || string.IsNullOrEmpty(categoryIdstr))//厂家没有分类的时候，供货商不选分类，显示厂家全部商品
            {
                    return string.Empty;
            }

            string w = string.Empty;

            // For each comma-separated part that TransInt64 turns into a positive id, GetChild
            // supplies categories. Each positive child id adds a CHARINDEX test. With children 21
            // and 22 the result is " ( CHARINDEX(',21,',...)>0 or CHARINDEX(',22,',...)>0 ) ".
            foreach (var item in categoryIdstr.Split(',')) {
                if (Transform.TransInt64(item)>0) {
                    var chidClassList1 = CategoryBll.GetChild(Transform.TransInt64(item));
                    for (int p = 0; p < chidClassList1.Count(); p++) {
                        if (chidClassList1[p].Id > 0)
                        {
                            if (string.IsNullOrEmpty(w))
                            {
                                // Commas are wrapped around both the id and MultipleCategoryId, so
                                // id 21 matches ",5,21," but not ",5,210,".
                                w = string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ",chidClassList1[p].Id);
                            }
                            else
                            {
                                w += string.Format(" or CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ", chidClassList1[p].Id);
                            }
                        }
                    }
                }
            }

            // When no positive child ids are found, " (1=1) " is returned so the caller's "and"
            // still forms valid SQL. Empty input returns an empty string instead, and the caller
            // then adds nothing.
            if (string.IsNullOrEmpty(w))
            {
                return " (1=1) ";
            }
             return " (" + w + ") ";
        }

       /// <summary>
       /// Id must be a numeric string, because long.Parse throws on anything else. The call returns
       /// the BLL delete result.
       /// </summary>
       public bool DeleteProduct_Customer_Mid(string dbeky,string Id)
        {
            return new BLL.Product_customer_mid(dbeky).Delete(long.Parse(Id));
        }

        /// <summary>
        /// Loads one customer price row by numeric Id and returns it as a view. The view holds the
        /// customer's name, the level name (empty when LevelId is 0, with no lookup), the order
        /// limits and price, and the manufacturer's price-name settings. An empty string is
        /// returned when no row is found.
        /// </summary>
        string IProduct.GetProduct_Cusotmer(string dbkye,string Id,string ManufacturersId) {

            SystemSettingBll SDbll = new SystemSettingBll(dbkye);
            Model.Product_customer_mid CustomerMid=new BLL.Product_customer_mid(dbkye).GetModel(long.Parse(Id));
            if (CustomerMid != null) {
                View_ProductCustomerMid v = new View_ProductCustomerMid();
                v.Id= CustomerMid.Id.ToString();
                Model.CustomerData Customer=new BLL.CustomerData(dbkye).GetModel(CustomerMid.CustomerId);
                v.CustomerName= Customer.CustomerName;               
                v.LevelName = Customer.LevelId == 0 ? "" : new BLL.LevelData(dbkye).GetModel(Customer.LevelId).Name; v.CustomerId = Customer.Id;
                v.IsOrder = CustomerMid.IsOrder;
                v.OrderPrice = CustomerMid.OrderPrice;
                v.MaxOrderCount = CustomerMid.MaxOrderCount;
                v.MinOrderCount = CustomerMid.MinOrderCount;
                v.IsAllowPriceName = CustomerMid.IsAllowPriceName;
                v.IsSystemPriceAllow = SDbll.IsUsePriceName(Guid.Parse( ManufacturersId));
                v.PriceName = SDbll.PriceName(Guid.Parse(ManufacturersId));
                return JsonConvert.SerializeObject(v);
            }
            return string.Empty;
        }
        /// <summary>
        /// Loads one level price row by numeric Id and returns it as a view with the level name,
        /// empty when the level is missing. It also carries the order limits and price,
        /// IsAllowPriceName and the manufacturer's price name. An empty string is returned when no
        /// row is found.
        /// </summary>
        string IProduct.GetProduct_Level(string dbkye, string Id, string ManufacturersId) {
            SystemSettingBll  SDbll = new SystemSettingBll(dbkye);
            Model.Product_level_mid Product_level = new BLL.Product_level_mid(dbkye).GetModel(long.Parse(Id));
            if (Product_level != null) {
                View_ProductLevelMid ProductLevelMid = new View_ProductLevelMid();
                ProductLevelMid.PLid = Product_level.Id.ToString();
                Model.LevelData LevelData=new BLL.LevelData(dbkye).GetModel(Product_level.LevelId);
                ProductLevelMid.LevelName = LevelData==null?string.Empty:LevelData.Name;
                ProductLevelMid.IsOrder = Product_level.IsOrder;
                ProductLevelMid.OrderPrice = Product_level.OrderPrice;
                ProductLevelMid.MaxOrderCount = Product_level.MaxOrderCount;
                ProductLevelMid.MinOrderCount = Product_level.MinOrderCount;
                ProductLevelMid.IsAllowPriceName = Product_level.IsAllowPriceName;
                if (SDbll.IsUsePriceName(Guid.Parse(ManufacturersId))) {
                    ProductLevelMid.IsAllowPriceName = Product_level.IsAllowPriceName;
                }
                ProductLevelMid.PriceName = SDbll.PriceName(Guid.Parse(ManufacturersId));
                return JsonConvert.SerializeObject(ProductLevelMid);
            }
            return string.Empty;
        }


        /// <summary>
        /// Finds the database from the manufacturer account and requires an existing customer. It
        /// lists home-page, put-away products that fun_isCanSee allows for that customer,
        /// optionally limited to given ids. Each row gets an order price, limits and a promotion
        /// name for the customer. The list is returned as JSON, or as an empty string when nothing
        /// is found.
        /// </summary>
        public string GetProductListByIds(string manufacturersId, string customerId, string orderby, string prductIdStr) {
            string DBName = new AccountBll().GetDbName(Guid.Parse(manufacturersId));

            Model.CustomerData Customer_Model = null;
            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            Customer_Model = new CustomerDataBll(DBName).GetModel(Transform.TransGuid(customerId));
            if (Customer_Model == null) {
                return string.Empty;
            }
            // A customer whose ManufacturersId differs from its ParentId is a sub-dealer.
            // Sub-dealers see the multi-level products of their parent with Release 1. The other
            // case uses the no-level flag without a Release test.
            if (Customer_Model.ManufacturersId != Customer_Model.ParentId)//如果是下级经销商
            {
                strWhere.Append(string.Format(" Flag='多级' and  IsPutaway=1 and IsHomeShow=1 and [Release]=1 AND dbo.fun_isCanSee('{0}',[Id],'{1}')=1  and ManufacturersId='{2}' ", Customer_Model.ManufacturersId, Customer_Model.Id, Customer_Model.ParentId));
            } else {
                strWhere.Append(string.Format(" Flag='无级' and IsPutaway=1 and IsHomeShow=1   AND dbo.fun_isCanSee('{0}',[Id],'{1}')=1  and ManufacturersId='{2}' ", Customer_Model.ManufacturersId, Customer_Model.Id, Customer_Model.ParentId));
            }
            if (!string.IsNullOrEmpty(prductIdStr)) {
                if (!string.IsNullOrEmpty(strWhere.ToString())) {
                    strWhere.Append(" and ");
                }
                // The text returned by GetProductSelectIdStr is placed directly after "Id in".
                strWhere.Append(string.Format(" Id in {0}", GetProductSelectIdStr(prductIdStr)));
            }
            int RecordCount = 0;
            orderby = OrderByOrEmpty(orderby);

            // An empty customerId is replaced by the Guid.Empty text before it is passed to the
            // list and price lookups.
            if (string.IsNullOrEmpty(customerId)) {
                customerId = Guid.Empty.ToString();
            }
            // Reads page 1 with a page size of 1000, so at most 1000 rows are returned.
            IList<View_Product> list = new ProductDataBll(DBName).GetProductList(Transform.TransGuid(manufacturersId), Transform.TransGuid(customerId), strWhere.ToString(), orderby, 1000, 1, out RecordCount);//去掉分页

            ProductDataBll bll = new ProductDataBll(DBName);
            SystemSettingBll SD = new SystemSettingBll(DBName);
            var PromotionDataBll = new BLL.PromotionDataBll(DBName);
            if (list != null && list.Count > 0) {
                for (int i = 0; i < list.Count; i++) {
                    string SpecCount = bll.GetSpecCount(list[i].affiliationId).ToString();
                    // A spec count that renders as empty is stored as "0".
                    list[i].SpecCount = string.IsNullOrEmpty(SpecCount) ? "0" : SpecCount;
                    list[i].RecordCount = RecordCount;
                    // Customer_Model is never null here because of the early return above. The
                    // customer-specific price row takes priority, then the level preset, and the
                    // market price is the fallback.
                    if (Customer_Model != null) {
                        Model.Product_customer_mid listppMid = bll.GetProduct_SpecificCustomer(customerId.ToString(), list[i].Id, Customer_Model.ParentId.ToString());
                        if (listppMid != null) {
                            list[i].OrderPrice = listppMid.OrderPrice;
                            list[i].MaxOrderCount = listppMid.MaxOrderCount;
                            list[i].MinOrderCount = listppMid.MinOrderCount;
                            list[i].IsOrder = listppMid.IsOrder;
                            // IsAllowPriceName keeps the row's value only when the parent's system
                            // setting uses price names; otherwise it is false.
                            list[i].IsAllowPriceName = SD.IsUsePriceName(Customer_Model.ParentId) ? listppMid.IsAllowPriceName : false;
                            list[i].PriceName = SD.PriceName(Customer_Model.ParentId);
                        } else {
                            //获取商品的预设级率
                            Model.Product_level_mid level = bll.GetProduct_LeveData(customerId.ToString(), list[i].Id);
                            if (level != null) {
                                list[i].OrderPrice = level.OrderPrice;
                                list[i].MaxOrderCount = level.MaxOrderCount;
                                list[i].MinOrderCount = level.MinOrderCount;
                                list[i].IsOrder = level.IsOrder;
                                list[i].IsAllowPriceName = SD.IsUsePriceName(Customer_Model.ParentId) ? level.IsAllowPriceName : false;
                                list[i].PriceName = SD.PriceName(Customer_Model.ParentId);
                            } else {
                                list[i].OrderPrice = list[i].MarketPrice;
                            }
                        }
                        //促销活动
                        var PromotionModel = PromotionDataBll.GetPromotion(Int64.Parse(list[i].Id), customerId);
                        if (PromotionModel != null) {
                            list[i].PromotionState = PromotionModel.RuleName;
                        }
                    }
                }
                return JsonConvert.SerializeObject(list);
            }
            return string.Empty;
        }

        /// <summary>
        /// Accepts a comma-separated list of column names, case-insensitive. Each name may be
        /// bracketed and may have one dot qualifier, and may end in asc or desc. "CreateTime desc,
        /// OrderIndex Desc" matches, but "Name desc, (Price)" does not because of the parentheses.
        /// </summary>
        private static readonly Regex OrderByPattern = new Regex(
            @"^\s*(\[?[A-Za-z_][A-Za-z0-9_]*\]?(\.\[?[A-Za-z_][A-Za-z0-9_]*\]?)?(\s+(asc|desc))?)(\s*,\s*\[?[A-Za-z_][A-Za-z0-9_]*\]?(\.\[?[A-Za-z_][A-Za-z0-9_]*\]?)?(\s+(asc|desc))?)*\s*$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Null or empty input is returned unchanged; text that fails the pattern becomes empty.
        /// </summary>
        private static string OrderByOrEmpty(string orderby) {
            if (string.IsNullOrEmpty(orderby)) {
                return orderby;
            }
            return OrderByPattern.IsMatch(orderby) ? orderby : string.Empty;
        }

        /// <summary>
        /// '[' must be escaped first, because the later replacements add brackets of their own.
        /// "a_b" gives "a[_]b". Escaping '[' afterwards would turn that into "a[[]_]b".
        /// </summary>
        public string likeselectContent(string content) {
            if (content.Contains('[')) {
                content = content.Replace("[","[[]");
            }
           if (content.Contains('_')) {            
                content = content.Replace("_", "[_]");
            }

            if (content.Contains('%')) {
                content = content.Replace("%", "[%]");
            }
            return content;
        }

        /// <summary>
        /// Loads the spec name by id. When it allows custom values and has a CustomSpecId list, it
        /// returns the custom values whose ID is in that list, filtered by LIKE when search is
        /// given (with quotes doubled). Otherwise it returns "[]". Exceptions are handled and
        /// produce an empty string.
        /// </summary>
        string IProduct.GetCustomSpecDataList(string dbkey, string search,string specNameId) {
            try {
                BLL.ProductSpecName bll = new BLL.ProductSpecName(dbkey);
                BLL.ProductSpecCustomData bcustom = new BLL.ProductSpecCustomData(dbkey);
                List<Model.ProductSpecCustomData> customSpecData = new List<Model.ProductSpecCustomData>();
                Model.ProductSpecName spec = bll.GetModel(Transform.TransInt64(specNameId));
                // CustomSpecId is placed directly inside the IN list, so it must be
                // comma-separated ids.
                if ((spec.IsAllowCustom)&&(!string.IsNullOrEmpty(spec.CustomSpecId))) {
                    string w = string.Empty;
                    if (string.IsNullOrEmpty(search)) {
                        w = string.Format("ID IN ({0})", spec.CustomSpecId);
                    }else {
                        w = string.Format("ID IN ({0}) AND Value Like '%{1}%'", spec.CustomSpecId,search.Replace("'", "''"));
                    }
                    customSpecData=bcustom.GetModelList(w);
                }
                return JsonConvert.SerializeObject(customSpecData);
            } catch (Exception e) {
                ExceptionHandler.HandleException(e);
            }
            return string.Empty;
        }
        #endregion


    }



}
