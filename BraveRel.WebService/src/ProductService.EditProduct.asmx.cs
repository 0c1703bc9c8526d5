/*
 * Saves a product submitted as JSON, either creating it or updating an existing one, and reads
 * back a product's spec, image and document data. EditProductData checks account permissions and
 * deserializes the request. It picks insert or edit by looking up the product id, and applies
 * extra limits when the caller is a lower-level customer account. An owner writes through the
 * product BLL's Insert or Update, while a lower-level account editing another party's product
 * writes only its own price row and level prices. GetProductSpecDataList loads one product or a
 * whole affiliation group and attaches specs, images and a document count, with ModelListToObject
 * widening the spec list for serialization.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Text;
using System.Web;
using System.Web.Services;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        /// <summary>
        /// 编辑商品数据
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="quarazoDataId">客户id</param>
        /// <param name="sysUserId">操作用户</param>
        /// <param name="jsonData">商品数据</param>
        /// <returns></returns>
        public string EditProductData(string manufacturersId, string quarazoDataId, string sysUserId, string jsonData)
        {
            ReturnData rd = new ReturnData();
            // Default message. It stays in the response even when Result is set to true at the
            // end, because only a non-empty BLL error string replaces it there.
            rd.Message = "保存失败";
            string name = string.Empty;
            // manufacturersId and sysUserId go through Guid.Parse, so a malformed id throws here
            // instead of producing a JSON error. dbName is the database name that every BLL object
            // below is constructed with.
            string dbName = new AccountBll().GetDbName(Guid.Parse(manufacturersId));
            name = new AccountBll().GetAccountInfo(Guid.Parse(sysUserId)).Account;
            // The caller is turned away only when it lacks both permission codes 302 and 30101;
            // holding either one is enough to continue.
            if (!new Account().isCheckPower(dbName, sysUserId, 302) && !new Account().isCheckPower(dbName, sysUserId, 30101))
            {
                rd.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(rd);
            }

            BLL.ProductSpecData proSpecBll = new BLL.ProductSpecData(dbName);
            ProductDataBll proBll = new ProductDataBll(dbName);
            BLL.ProductCustomItemData proCusItemBll = new BLL.ProductCustomItemData(dbName);
            BLL.Product_customer_mid proCusMid = new BLL.Product_customer_mid(dbName);
            BLL.Product_level_mid pro_level_midBll = new BLL.Product_level_mid(dbName);
            BLL.AttachmentDataTemp attachmentDataTempBll = new BLL.AttachmentDataTemp(dbName);
            BLL.AttachmentData attachmentDataBll = new BLL.AttachmentData(dbName);
            BLL.ProductSpecName proSpecNameBll = new BLL.ProductSpecName(dbName);
            BLL.ProductSpecValue proSpecValueBll = new BLL.ProductSpecValue(dbName);
            ProductSpecDataBll productSpecDataBll = new ProductSpecDataBll(dbName);
            MultiLevelProductBll multiLevelProductBll = new MultiLevelProductBll(dbName);
            MultiLevelProductNoPutawayBll multiLevelProductNoPutawayBll = new MultiLevelProductNoPutawayBll(dbName);
            List<Model.ProductSpecName> proSpecNameList = new List<Model.ProductSpecName>();
            List<Model.ProductSpecValue> proSpecValueList = new List<Model.ProductSpecValue>();
            List<ProductSpec> proSpecList = new List<ProductSpec>();
            List<Model.ProductData> proList = new List<Model.ProductData>();
            List<Model.ProductSpecName> specNameList = new List<Model.ProductSpecName>();
            List<Model.ProductSpecValue> specValueList = new List<Model.ProductSpecValue>();
            List<Model.ProductSpecData> proSpecDataList = new List<Model.ProductSpecData>();
            List<Model.ProductCustomItemData> proCusItemList = new List<Model.ProductCustomItemData>();
            List<Model.Product_customer_mid> proCusMidList = new List<Model.Product_customer_mid>();
            List<Model.Product_level_mid> pro_level_midList = new List<Model.Product_level_mid>();
            PayService payService = new PayService();

            Model.ProductData pd = new Model.ProductData();//商品数据
            try
            {
                pd = JsonConvert.DeserializeObject<Model.ProductData>(jsonData);
            }
            catch (Exception ex)
            {
                // The exception is handed to the shared handler and the caller gets Result false
                // with a format error message; nothing has been read from or written to the
                // product tables yet.
                ExceptionHandler.HandleException(ex);
                rd.Result = false;
                rd.Message = "提交的数据格式或属性名字错误";

                return JsonConvert.SerializeObject(rd);
            }

            bool isInsert = true;
            bool isLowAccount = false;
            bool isQuarazo = true;
            bool isUpdateMarkCost = false;
            StringBuilder sqlWhere = new StringBuilder();
            // quarazoDataId with single quotes doubled, for use inside the SQL filter strings
            // built below; a null id becomes an empty string.
            string safeQuarazoDataId = (quarazoDataId ?? string.Empty).Replace("'", "''");

            // The caller's customer record. A non-empty ParentId marks a lower-level account,
            // which later restricts inserts, market price edits and cost edits. When no record is
            // found, the caller is treated as a top-level account.
            var cusItem = new CustomerDataBll(dbName).GetModel(Comm.Transform.TransGuid(quarazoDataId));
            if (cusItem != null)
            {
                if (cusItem.ParentId != Guid.Empty)
                {
                    isLowAccount = true;
                }
            }

            // The product id from the JSON decides the mode: no stored product means insert, a
            // stored product means edit.
            var proInfo = proBll.GetModel(Comm.Transform.TransInt64(pd.Id));
            //更新状态：0未审核；1已通过；2已驳回
            int auditState = proInfo == null ? 1 : proInfo.AuditState;
            bool isToDropship = false;
            // Keeps the stored product, which is read later only for its Id when looking up this
            // customer's multi-level price row.
            var oldProInfo = proInfo;

            if (proInfo == null)//新增
            {
                #region 新增
                // Insert defaults: released, sort index 500, and a generated AffiliationId only
                // when the JSON gave none. Manufacturer and customer come from the call parameters
                // rather than the JSON. proInfo then points at the request object, so the shared
                // field copy below serves both modes.
                pd.Release = true;
                pd.AffiliationId = string.IsNullOrEmpty(pd.AffiliationId) ? GetRandomId.GuidTo16String() : pd.AffiliationId;
                pd.OrderIndex = 500;
                pd.ManufacturersId = Transform.TransGuid(manufacturersId);
                pd.CustomerId = Transform.TransGuid(quarazoDataId);
                proInfo = pd;
                #endregion
            }
            else//编辑商品
            {
                #region 编辑商品
                // On edit, the customer, manufacturer, supplier, affiliation, custom type, release
                // state and description are forced back to the stored values. Because of this, the
                // later copy from pd into proInfo cannot change them.
                isInsert = false;
                pd.Description = proInfo.Description;
                pd.Release = proInfo.Release;
                pd.AffiliationId = proInfo.AffiliationId;
                pd.CustomerId = proInfo.CustomerId;
                pd.ManufacturersId = proInfo.ManufacturersId;
                pd.SupplierId = proInfo.SupplierId;
                pd.CustomType = proInfo.CustomType;
                // isQuarazo is true when the caller is not the product's owning customer. Together
                // with a lower-level account it sets isUpdateMarkCost, which sends prices to a
                // per-customer price row instead of the product row.
                isQuarazo = proInfo.CustomerId != Transform.TransGuid(quarazoDataId);
                isUpdateMarkCost = isLowAccount && isQuarazo;
                #endregion
            }

            // A lower-level account may create a product only when the manufacturer holds
            // permission 324 and the system setting allows agency adds for this customer under its
            // parent.
            if (isLowAccount && isInsert)//是经销商、检查下级权限
            {
                var flag = new AccountBll().ManufacturerCheckPower(cusItem.ManufacturersId, 324L, null);
                var isAllowAgencyAdd = new SystemSettingBll(dbName).IsAllowAgencyAddProduct(cusItem.ParentId, cusItem.ManufacturersId, cusItem.Id);

                if (!flag || !isAllowAgencyAdd)
                {
                    rd.Result = false;
                    rd.Message = "无新增商品权限";
                    return JsonConvert.SerializeObject(rd);
                }

                //--------------- 检查经销商新增商品数量是否已到达上限 --------------- Start

                var MaxCount = new CustomerAccountBll(dbName).GetMaxMultiSKUProCount(Transform.TransGuid(manufacturersId), Transform.TransGuid(quarazoDataId));//客户设置的产品数量
                var productCount = proBll.ProductCount(Transform.TransGuid(quarazoDataId));//已经有的商品数量
                // One product is being added, so the save needs remaining of at least 1. With
                // MaxCount 10 and 9 existing products, remaining is 1 and the save proceeds; with
                // 10 existing, remaining is 0 and it is rejected.
                var remaining = MaxCount - productCount; //剩余：客户端新增商品数量还可以设置多少 
                int surplusNumber = 1; //新增商品的数量

                if (remaining < surplusNumber)
                {
                    rd.Result = false;
                    rd.Message = string.Format("保存失败,新增商品数量已达上限", remaining > 0 ? remaining : 0);

                    return JsonConvert.SerializeObject(rd);
                }

                //--------------- 检查经销商新增商品数量是否已到达上限 --------------- End
            }
            else if (isLowAccount && !new SystemSettingBll(dbName).IsAllowUpdateProductMarketPrice(cusItem.ManufacturersId, cusItem.Id))
            {
                //检查经销商修改厂商新增商品上市价权限
                if (proInfo != null && proInfo.CustomerId == proInfo.ManufacturersId && pd.MarketPrice != proInfo.MarketPrice)
                {
                    // Reached only when a lower-level account edits (not inserts) and its setting
                    // forbids market price changes. It rejects only a product whose CustomerId
                    // equals its ManufacturersId and whose submitted market price differs from the
                    // stored one; other field changes still pass.
                    rd.Result = false;
                    rd.Message = "无编辑商品市场价权限";
                    return JsonConvert.SerializeObject(rd);
                }
            }

            //--------------- 产品编码是否重复判断 --------------- Start 
            var tempProCode = "BM-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
            //产品编码不能为空 
            proInfo.ProductCode = string.IsNullOrWhiteSpace(pd.ProductCode) ? tempProCode : pd.ProductCode;

            // A blank code has already been replaced by "BM-", the current date as yyyyMMdd, "-"
            // and a six-digit number. The duplicate filter matches on code alone, not customer. On
            // edit, the product's own Id is excluded, so saving an unchanged code does not match
            // itself.
            if (!isInsert)//修改
            {
                sqlWhere.Append(string.Format(" ProductCode='{0}' and Id <>'{1}'", proInfo.ProductCode.Replace("'", "''"), proInfo.Id));
            }
            else//新增
            {
                sqlWhere.Append(string.Format(" ProductCode='{0}'", proInfo.ProductCode.Replace("'", "''")));
            }

            //判断产品编码编码是否已经存在
            if (proBll.Exists(sqlWhere.ToString()))
            {
                // Only reads have happened so far, so rejecting here leaves the stored data as it
                // was.
                rd.Message = "商品编码已存在";
                return JsonConvert.SerializeObject(rd);
            }
            //--------------- 产品编码是否重复判断 ---------------End 


            #region 添加商品
            proInfo.MarketPrice = pd.MarketPrice;
            // Editable fields copied from the request. On insert, proInfo and pd are the same
            // object, so these assignments have an effect only on edits.
            proInfo.CostPrice = pd.CostPrice;
            proInfo.IsPutaway = pd.IsPutaway;//商品是否上架
            proInfo.Name = pd.Name;
            proInfo.ModelNum = pd.ModelNum;
            proInfo.Barcode = pd.Barcode;
            proInfo.LabelId = pd.LabelId;
            proInfo.BrandId = pd.BrandId;
            proInfo.UnitId = pd.UnitId;
            proInfo.Unit1Id = pd.Unit1Id;
            proInfo.Unit2Id = pd.Unit2Id;
            proInfo.IsUnit = pd.IsUnit;
            proInfo.IsUnit1 = pd.IsUnit1;
            proInfo.IsUnit2 = pd.IsUnit2;
            proInfo.Conversion1 = pd.Conversion1;
            proInfo.Conversion2 = pd.Conversion2;
            // CategoryId is set only when MultipleCategoryId holds a single id. For example, "15"
            // gives 15, while "15,16" or an empty value gives 0, and only the list is kept.
            proInfo.CategoryId = !string.IsNullOrEmpty(pd.MultipleCategoryId) && !pd.MultipleCategoryId.Contains(',') ? Comm.Transform.TransInt64(pd.MultipleCategoryId) : 0;
            proInfo.MultipleCategoryId = pd.MultipleCategoryId;
            proInfo.Description = pd.Description;
            // CreateTime is reset to the current time on edits as well as inserts.
            proInfo.CreateTime = DateTime.Now;
            proInfo.Keyword = pd.Keyword;
            proInfo.AuditState = auditState;
            proList.Add(proInfo);//添加商品
            #endregion

            #region 等级价设置
            // Each submitted level is matched to an existing row by product id, level id and the
            // caller's customer id stored in ManufacturersId, then overwritten with the submitted
            // price and order limits. The rows go into pro_level_midList, which feeds the spec
            // payload and, for lower-level edits, the level price replacement further down.
            if (pd.ProductLevel_mid != null)
            {
                for (int i = 0; i < pd.ProductLevel_mid.Count; i++)
                {
                    Model.Product_level_mid pl = new Model.Product_level_mid();
                    pl = pro_level_midBll.GetModel(string.Format(" ProductId='{0}' and LevelId='{1}' and ManufacturersId='{2}'", pd.Id, (pd.ProductLevel_mid[i].Id ?? string.Empty).Replace("'", "''"), safeQuarazoDataId));
                    // For a lower-level account editing another party's product, a missing row
                    // always gets a new Id, because the row is new for this customer even though
                    // the product exists.
                    if (isUpdateMarkCost)
                    {
                        if (pl == null)
                        {
                            pl = new Model.Product_level_mid();
                            pl.Id = GetRandomId.CreateModelId();
                            pl.IsOrder = true;
                        }
                        pl.Release = true;
                        pl.ProductId = Comm.Transform.TransInt64(pd.Id);
                        // Guid.Parse here throws on a malformed quarazoDataId, unlike the
                        // TransGuid calls used elsewhere for the same value.
                        pl.ManufacturersId = Guid.Parse(quarazoDataId);
                        pl.LevelId = Comm.Transform.TransInt64(pd.ProductLevel_mid[i].Id);
                        pl.LevelId2 = pd.ProductLevel_mid[i].Id;
                        pl.OrderPrice = pd.ProductLevel_mid[i].OrderPrice;
                        pl.MinOrderCount = pd.ProductLevel_mid[i].MinOrderCount;
                        pl.MaxOrderCount = pd.ProductLevel_mid[i].MaxOrderCount;
                        pl.IsAllowPriceName = pd.ProductLevel_mid[i].IsAllowPriceName; //value用true false 完了转换数据库1和0 
                        pl.OrderPrice = pd.ProductLevel_mid[i].OrderPrice;
                    }
                    else
                    {
                        // A new row gets an Id only on insert. On edit, an existing row keeps its
                        // stored IsOrder, while insert forces IsOrder to true.
                        if (pl == null)
                        {
                            pl = new Model.Product_level_mid();
                            pl.IsOrder = true;
                            if (isInsert)
                            {
                                pl.Id = GetRandomId.CreateModelId();
                            }
                        }
                        pl.IsOrder = isInsert ? true : pl.IsOrder;
                        pl.Release = true;
                        pl.Id2 = pl.IdStr;
                        pl.ProductId = Comm.Transform.TransInt64(pd.Id);
                        pl.ManufacturersId = Guid.Parse(quarazoDataId);
                        pl.LevelId = Comm.Transform.TransInt64(pd.ProductLevel_mid[i].Id);
                        pl.LevelId2 = pd.ProductLevel_mid[i].Id;
                        pl.OrderPrice = pd.ProductLevel_mid[i].OrderPrice;
                        pl.MinOrderCount = pd.ProductLevel_mid[i].MinOrderCount;
                        pl.MaxOrderCount = pd.ProductLevel_mid[i].MaxOrderCount;
                        pl.IsAllowPriceName = pd.ProductLevel_mid[i].IsAllowPriceName; //value用true false 完了转换数据库1和0 
                    }
                    pro_level_midList.Add(pl);
                }
            }
            #endregion

            #region 商品规格
            // The single spec entry, built from the product fields already merged above together
            // with the level rows and the stored images. It is passed to Insert as the spec list
            // and to Update as the spec payload.
            var proJson = new ProductSpec()
            {
                id = proInfo.Id,
                modelNum = proInfo.ModelNum,
                productCode = proInfo.ProductCode,
                productBarCode = proInfo.Barcode,
                costPrice = proInfo.CostPrice,
                markPrice = proInfo.MarketPrice,
                isCustomerPrice = false,
                PackingId = proInfo.PackingId,
                productSpecInfoList = new List<ProductSpecInfo>() { },
                productSpecPhotoList = new List<ProductSpecPhoto>() { },
                levelList = new List<Model.LevelData>() { },
                proLevelList = pro_level_midList,
                pricingList = new List<Model.Product_customer_mid>() { },
                customerList = new List<Model.CustomerData>() { },
                seq = 0,
                Description = proInfo.Description,
            };
            var attachmentDataBll1 = new AttachmentDataBll(dbName);
            // Category 1 marks product images, here and in GetProductSpecDataList; the images are
            // looked up by the product id.
            var imgs = attachmentDataBll1.GetModelList(string.Format(" ItemId='{0}' and Category={1}", proInfo.Id, 1));
            var photoList = new List<ProductSpecPhoto>();
            for (int i = 0; i < imgs.Count; i++)
            {
                var ps = new ProductSpecPhoto()
                {
                    id = imgs[i].Id,
                    id2 = imgs[i].IdStr,
                    photoName = imgs[i].SaveName,
                    seq = imgs[i].OrderIndex,
                    isMatch = imgs[i].IsMatch,
                };
                photoList.Add(ps);
            }
            proJson.productSpecPhotoList = photoList;
            proSpecList.Add(proJson);

            #region 购物车订单 更新成本价
            var str = string.Empty;
            if (isInsert == false)
            {
                // The stored dropship flag is captured before saving, so the sync step at the end
                // can send this value.
                isToDropship = proInfo.IsToDropship;

                // When the manufacturer holds non-standard permission 327, the product must pass
                // the custom spec product check for this customer. A failing check blocks the save
                // with a message that a custom product cannot be put on the shelf alone.
                if (new AccountBll().NonStandardCheckPower(Guid.Parse(manufacturersId), 327L) && !proBll.CheckCustomSpecProduct(new string[1] { proInfo.IdStr }, Comm.Transform.TransGuid(quarazoDataId), true).Result)
                {
                    rd.Message = "定制商品，不可单独上架，请先操作其他商品上架";
                    return JsonConvert.SerializeObject(rd);
                }

                // A lower-level account editing a product it does not own: the product row itself
                // is not updated; only this customer's multi-level price row and level prices are
                // written.
                if (isUpdateMarkCost)
                {
                    //检查编辑的产品，是否已经在等级价中被设置为价格面议
                    bool isAllow = proBll.GetCustomerIsAllowPriceName(Transform.TransGuid(quarazoDataId), proInfo.Id);
                    // If the upper level has set this product to price-on-request for the
                    // customer, any non-zero submitted cost is rejected.
                    if (isAllow && pd.CostPrice != 0)
                    {
                        rd.Message = "版本升级中，商品已被上级设置为价格面议，成本价暂不支持修改";
                        return JsonConvert.SerializeObject(rd);
                    }
                    var multiInfo = multiLevelProductBll.GetModel(string.Format("[ManuProductId]={0} AND [CustomerId]='{1}'", oldProInfo.Id, safeQuarazoDataId));
                    // tempCost holds the cost price currently in effect for this customer. In both
                    // branches below, a submitted cost that differs from it is rejected unless
                    // price-on-request is set, so this path does not accept a new cost.
                    var tempCost = proBll.GetProductMarketCostOrderPrice(proInfo.ManufacturersId, Transform.TransGuid(quarazoDataId), Guid.Empty, proInfo.Id);
                    Model.MultiLevelProduct multiModel = new Model.MultiLevelProduct();
                    if (multiInfo == null)
                    {
                        if (!isAllow && tempCost.CostPrice != pd.CostPrice)
                        {
                            rd.Message = "版本升级中，成本价暂不支持修改";
                            return JsonConvert.SerializeObject(rd);
                        }

                        // New row: the cost comes from tempCost, not the request, while the market
                        // price and shelf state come from the request.
                        multiModel.Id = GetRandomId.CreateModelId();
                        multiModel.ManuProductId = proInfo.Id;
                        multiModel.CustomerId = Transform.TransGuid(quarazoDataId);
                        multiModel.MarketPrice = pd.MarketPrice;
                        multiModel.CostPrice = tempCost.CostPrice;
                        multiModel.IsPutaway = pd.IsPutaway;
                        multiModel.Release = true;
                    }
                    else
                    {
                        if (!isAllow && tempCost.CostPrice != pd.CostPrice)
                        {
                            rd.Message = "版本升级中，成本价暂不支持修改";
                            return JsonConvert.SerializeObject(rd);
                        }

                        // Existing row: it keeps its id, product, customer and cost; only the
                        // market price and shelf state change.
                        multiModel.Id = multiInfo.Id;
                        multiModel.ManuProductId = multiInfo.ManuProductId;
                        multiModel.CustomerId = multiInfo.CustomerId;
                        multiModel.MarketPrice = pd.MarketPrice;
                        multiModel.CostPrice = multiInfo.CostPrice;
                        multiModel.IsPutaway = pd.IsPutaway;
                    }

                    // Read before InsertOrUpdate and DeleteAndAdd, so tempLevelList holds the
                    // level prices from before this save for the change record.
                    List<Model.Product_level_mid> tempLevelList = proBll.GetProductLevelPrice(Transform.TransGuid(manufacturersId), Transform.TransGuid(quarazoDataId), null, new List<long>() { multiModel.ManuProductId }, false);

                    // Price history and the level price replacement run only when the price row
                    // write succeeds.
                    if (multiLevelProductBll.InsertOrUpdate(proInfo.ManufacturersId, multiModel))
                    {
                        var b = new ProductPriceRecordBll(dbName);
                        if (multiInfo != null)
                        {
                            // The record compares the new row with the previous one. When the
                            // customer had no row, it uses a baseline with market and cost of 0.
                            b.AddPriceRecord(Transform.TransGuid(manufacturersId), Transform.TransGuid(quarazoDataId), name, ProductPriceRecordOperationTypeEnum.ProductInfo, multiModel, multiInfo, 0, null);
                        }
                        else
                        {
                            b.AddPriceRecord(Transform.TransGuid(manufacturersId), Transform.TransGuid(quarazoDataId), name, ProductPriceRecordOperationTypeEnum.ProductInfo, multiModel, new Model.MultiLevelProduct() { ManuProductId = multiModel.ManuProductId, MarketPrice = 0, CostPrice = 0 }, 0, null);
                        }

                        #region 新版价格管理,对修改产品等级价订单价格的记录

                        var settingBll = new SystemSettingBll(dbName);
                        var salePriceSetting = settingBll.SalePriceSetting(Transform.TransGuid(quarazoDataId));
                        if (pro_level_midList != null && pro_level_midList.Count > 0)
                        {
                            var levelList = new LevelDataBll(dbName).GetModelList($"ManufacturersId='{safeQuarazoDataId}'");

                            List<Model.Product_level_mid> newProduct_level_mids = new List<Model.Product_level_mid>();//存储被操作处理的新值
                            List<Model.Product_level_mid> oldProduct_level_mids = new List<Model.Product_level_mid>();//存储被取代的旧值
                            foreach (var midItem in pro_level_midList)
                            {
                                var levelInfo = levelList.Where(l => l.Id == midItem.LevelId).FirstOrDefault();
                                oldProduct_level_mids.Add(midItem);

                                // Each level's order price is compared with the default derived
                                // from the sale price setting, the level, and the row's market and
                                // cost prices. A submitted price equal to that default becomes 0,
                                // and any other price is kept. For example, with a default of 80,
                                // a submitted 80 becomes 0 and a submitted 75 stays 75.
                                var orderPrice = proBll.GetProductLevelOrderPrice(salePriceSetting, levelInfo, multiModel.MarketPrice, multiModel.CostPrice);
                                midItem.OrderPrice = midItem.OrderPrice == orderPrice ? 0 : midItem.OrderPrice;
                                newProduct_level_mids.Add(midItem);
                            }

                            var proL = new Model.ProductData() { Id = pd.Id };
                            //增加价格管理等级价修改记录(产品编辑界面修改等级价，并保存)
                            b.AddLevelRecord(Transform.TransGuid(manufacturersId), Transform.TransGuid(quarazoDataId), name, ProductPriceRecordOperationTypeEnum.EditLevelPrice, proL, oldProduct_level_mids, tempLevelList, null);

                            // The current price-on-request information is read just before the
                            // replacement and passed into it.
                            var isAllowPriceNameInfo = new Product_level_midBll(dbName).GetProductLevelAllowPriceName(Transform.TransGuid(manufacturersId), Transform.TransGuid(quarazoDataId), multiModel.ManuProductId.ToString());

                            // This customer's level price rows for the product are replaced with
                            // the processed list.
                            new Product_level_midBll(dbName).DeleteAndAdd(multiModel.ManuProductId, newProduct_level_mids, Transform.TransGuid(quarazoDataId), isAllowPriceNameInfo);

                        }
                        #endregion
                    }
                }
                else
                {
                    // Owner or top-level edit: Update returns an error message, or an empty string
                    // on success, which drives the final Result.
                    str = proBll.Update(proInfo.ManufacturersId, Comm.Transform.TransGuid(quarazoDataId), name, proInfo, new List<Model.ProductCustomItemData>(), proJson, false, ConfigHelper.UpdateIsAllowPriceName_IsEnable());
                }
            }
            else
            {
                // Insert gets empty custom item and spec name/value collections; the single spec
                // entry carries the prices, levels and photos. An empty return means success.
                str = proBll.Insert(proInfo.ManufacturersId, proInfo.CustomerId, proInfo, new List<Model.ProductCustomItemData>(), new Dictionary<string, Model.ProductSpecName>(), new Dictionary<string, Dictionary<string, Model.ProductSpecValue>>(), proSpecList, false, ConfigHelper.UpdateIsAllowPriceName_IsEnable());
            }

            // Pending images leave the temp attachment table only after a successful insert, and
            // only when the manufacturer lacks permission 30112.
            var isNoPutWayFlag = new AccountBll().NonStandardCheckPower(proInfo.ManufacturersId, 30112L);
            if (string.IsNullOrWhiteSpace(str) && isInsert && (isNoPutWayFlag == false))
            {
                var tempList1 = new BLL.AttachmentDataTemp(dbName).GetModelList(string.Format(" ItemId='{0}' and Category={1}", proInfo.Id, 1));
                foreach (var item in tempList1)
                {
                    // Each temp row becomes a released, non-watermarked attachment owned by the
                    // product's customer. ItemId is read with long.Parse, so a non-numeric temp
                    // ItemId throws.
                    var attr = new Model.AttachmentData()
                    {
                        Id = GetRandomId.CreateModelId(),
                        ItemId = long.Parse(item.ItemId),
                        ManufacturersId = proInfo.CustomerId,
                        OldName = item.OldName,
                        SaveName = item.SaveName,
                        OrderIndex = Comm.Transform.TransInt32(item.OrderIndex),
                        Release = true,
                        Category = Comm.Transform.TransInt32(item.Category),
                        Size = item.Size,
                        IsMatch = false,
                        IsWaterMark = false,
                        RelativePath = string.Empty,
                    };
                    new BLL.AttachmentData(dbName).Add(attr);
                    // The temp row is deleted right after its copy is added, one row at a time.
                    new BLL.AttachmentDataTemp(dbName).Delete(item.Id);
                }
            }

            // For a top-level account whose manufacturer holds permission 814, when the product is
            // linked to a supplier, every product sharing its AffiliationId is converted into the
            // supplier-linked form.
            if (!isLowAccount && new AccountBll().ManufacturerCheckPower(proInfo.ManufacturersId, 814L) && proInfo.SupplierId != Guid.Empty)
            {
                //供货商编辑商品转换为供应商关联代理商商品
                List<long> proIds = proBll.GetModelList($"AffiliationId='{(proInfo.AffiliationId ?? string.Empty).Replace("'", "''")}'").Select(t => t.Id).ToList();
                new SupplierProductBll(dbName).BatchConvertSupplier(proIds, proInfo.ManufacturersId, proInfo.SupplierId, name, pd.Id);
            }

            if (!isLowAccount && !isInsert && new AccountBll().ManufacturerCheckPower(proInfo.ManufacturersId, 14L))
            {
                // Top-level edits under permission 14 are handed to the sync update with the
                // dropship flag set to the value captured before saving.
                proInfo.IsToDropship = isToDropship;
                new SynDataUpdateBll().ProductInsert(proInfo, SynDataUpdateOperationTypeEnum.ManuProductUpdateInfo);
            }
            #endregion
            #endregion

            // An empty str means success. Otherwise the BLL message is returned as it is, with
            // Result left unset here.
            if (string.IsNullOrWhiteSpace(str))
            {
                rd.Result = true;
            }
            else
            {
                rd.Message = str;
            }

            return JsonConvert.SerializeObject(rd);
        }

        /// <summary>
        /// [获取产品规格数据]
        /// </summary>
        /// <param name="affid">客户ID</param>
        /// <param name="pid">产品Id</param>
        /// <param name="dbkey">客户端数据库</param>
        /// <returns>成功返回Json字符串,失败返回空值</returns>
        public string GetProductSpecDataList(string affid, string pid, string dbkey)
        {
            List<Model.ProductData> dataList = new List<Model.ProductData>();
            ProductSpecDataBll proSpecBll = new ProductSpecDataBll(dbkey);
            BLL.AttachmentData _attachedBll = new BLL.AttachmentData(dbkey);
            string proId = string.Empty;
            Account account = new Account();
            bool flag = false;

            // A product id takes precedence. With pid, only that product is loaded; otherwise
            // every product sharing the AffiliationId is loaded. flag tells getAttachModelList
            // which of the two proId holds.
            if (!string.IsNullOrEmpty(pid))
            {
                dataList = new BLL.ProductData(dbkey).GetModelList(string.Format(" Id='{0}'", pid.Replace("'", "''")));
                proId = pid;
                flag = false;
            }
            else
            {
                dataList = new BLL.ProductData(dbkey).GetModelList(string.Format(" AffiliationId='{0}'", (affid ?? string.Empty).Replace("'", "''")));
                proId = affid;
                flag = true;
            }

            for (int i = 0; i < dataList.Count; i++)
            {
                // For each product, this loads the spec rows from the view and the images
                // (Category 1) owned by the customer. When CustomerId is empty, the images owned
                // by the manufacturer are used instead, sorted by OrderIndex.
                dataList[i].ProductSpecdateList = ModelListToObject(proSpecBll.GetListFromView(string.Format(" productId='{0}'", (dataList[i].Id)))); //获取所有型号属性
                //商品图片
                var ownerId = dataList[i].CustomerId == Guid.Empty ? dataList[i].ManufacturersId : dataList[i].CustomerId;
                dataList[i].ProductImgList = _attachedBll.GetModelList(string.Format("   itemId={0} and Category=1 and ManufacturersId = '{1}'  ", dataList[i].Id, ownerId)).OrderBy(a => a.OrderIndex).ToList();
                //附件--文档
                List<Model.AttachmentData> attachmentDatas = account.getAttachModelList(dbkey, proId, '2'.ToString(), dataList[i].ManufacturersId.ToString(), flag);
                dataList[i].RecordCount = attachmentDatas != null ? attachmentDatas.Count : 0;

            }
            // An empty result still returns one placeholder, with Id set to pid converted to a
            // number and RecordCount 0, so the caller always receives a non-empty array.
            if (dataList == null || dataList.Count == 0)
            {
                dataList.Add(new Model.ProductData() { Id = Comm.Transform.TransInt64(pid), RecordCount = 0 });
            }
            return JsonConvert.SerializeObject(dataList);

        }
        /// <summary>
        /// Copies the spec rows into a List&lt;object&gt; in the same order without changing them,
        /// for assignment to ProductSpecdateList. A null list throws on Count.
        /// </summary>
        public List<object> ModelListToObject(List<Model.ProductSpecData> list)
        {
            List<object> returnobj = new List<object>();
            for (int i = 0; i < list.Count; i++)
            {
                returnobj.Add(list[i]);
            }
            return returnobj;
        }
    }
}
