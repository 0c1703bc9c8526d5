/*
 * Lets a customer share their shopping cart and checks whether a customer's distribution
 * membership is still valid. ShoppingCardShare saves the sharer's released cart lines as JSON in a
 * share record and returns the record's id. GetShoppingCardShareProduct reads that record back for
 * a viewing customer. It may first bind the viewer to the sharer's distribution member or staff
 * account, then rebuilds cart lines with the viewer's own products, units and prices. Every method
 * first gets a database name from mid and builds its BLL objects on it. Each returns a ReturnData
 * serialized to JSON, and exceptions are passed to ExceptionHandler.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using UnitData = BraveRel.Model.UnitData;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// 购物车分享
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public string ShoppingCardShare(string mid, string affidataId, string accountId)
        {
            // Every early exit below sets Result to false and a message on this object, then
            // serializes it.
            ReturnData data = new ReturnData();
            try
            {

                AccountBll accountBll = new AccountBll();
                // All BLL objects in this method are built on the database name that mid selects.
                string accountDBName = accountBll.GetDbName(Comm.Transform.TransGuid(mid));
                CustomerDataBll customer = new CustomerDataBll(accountDBName);
                DistributionMemberBll memBll = new DistributionMemberBll(accountDBName);
                BLL.ShoppingCartShareRecord ssbll = new BLL.ShoppingCartShareRecord(accountDBName);
                ShoppingCartDataBll shoppingCartBll = new ShoppingCartDataBll(accountDBName);

                // The sharer id is rejected when it is empty or converts to Guid.Empty, before any
                // lookup is made.
                if (string.IsNullOrEmpty(accountId)
                    || Transform.TransGuid(accountId) == Guid.Empty)
                {
                    data.Result = false;
                    data.Message = "页面参数传递错误";
                    return JsonConvert.SerializeObject(data);
                }
                // The sharer must exist as a customer, and the cart query uses the customer's own
                // Id rather than the raw accountId string.
                Model.CustomerData model = customer.GetModel(Transform.TransGuid(accountId));
                if (null == model)
                {
                    data.Result = false;
                    data.Message = "未查询到相关客户信息";
                    return JsonConvert.SerializeObject(data);
                }

                // Only released cart lines of the sharer are taken, sorted by SortNumber and then
                // newest first. The list is serialized in this order, so the viewer's rebuilt cart
                // follows the same order.
                string cartWhere = string.Format("customerId='{0}' and release=1 order by SortNumber, createTime desc", model.Id);
                var shoppingcartlist = shoppingCartBll.GetCartList(cartWhere);
                // An empty cart has nothing to share, so no share record is written.
                if (shoppingcartlist == null || shoppingcartlist.Count == 0)
                {
                    data.Result = false;
                    data.Message = "请选择分享的商品";
                    return JsonConvert.SerializeObject(data);
                }
                // Each cart line is reduced to product id, unit id, count as text and custom
                // specs, with salesPresid left blank. GetShoppingCardShareProduct deserializes
                // this same shopcart shape, so the two methods must keep its fields in step.
                string jsonstr = JsonConvert.SerializeObject(shoppingcartlist.Select(x => new shopcart
                {
                    salesPresid = string.Empty,
                    pid = x.ProductIdStr,
                    unitId = x.UnitIdStr,
                    buycount = x.UnitCount.ToString(),
                    customSpecs = x.CustomSpecs
                }).ToList());

                // The record stores affidataId as ManufacturersId and the sharer's accountId. The
                // reading side later loads the sharer as a customer through AccountId.
                Model.ShoppingCartShareRecord ssmodel = new Model.ShoppingCartShareRecord()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManufacturersId = Comm.Transform.TransGuid(affidataId),
                    AccountId = Comm.Transform.TransGuid(accountId),
                    ProductJsonStr = jsonstr,
                    Type = 0,
                    CreateTime = DateTime.Now
                };
                // Result mirrors Add. On success ReturnObj carries IdStr, which the viewer later
                // sends back as shareRecordId, where it is parsed as an Int64.
                data.Result = ssbll.Add(ssmodel);
                if (data.Result)
                {
                    data.ReturnObj = ssmodel.IdStr;
                }
                else
                {
                    data.Message = "分享记录添加失败";
                }
            }
            catch (Exception ex)
            {
                // Result is forced to false, and any message set earlier is kept as it was.
                ExceptionHandler.HandleException(ex);
                data.Result = false;
            }
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 获取分享的购物车数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="shareRecordId"></param>
        /// <returns></returns>
        public string GetShoppingCardShareProduct(string mid, string affidataId, string customerId, string shareRecordId)
        {
            // Result and Message are set on every path out of the try block, either by an early
            // exit or by the final success step.
            ReturnData data = new ReturnData();
            try
            {

                AccountBll accountBll = new AccountBll();
                string accountDBName = accountBll.GetDbName(Comm.Transform.TransGuid(mid));
                DistributionMemberBll memBll = new DistributionMemberBll(accountDBName);
                BLL.ShoppingCartShareRecord ssbll = new BLL.ShoppingCartShareRecord(accountDBName);
                ShoppingCartDataBll shoppingCartBll = new ShoppingCartDataBll(accountDBName);
                ProductDataBll proBll = new ProductDataBll(accountDBName);
                CustomerDataBll customerBll = new CustomerDataBll(accountDBName);
                ProductCategoryDataBll categoryBll = new ProductCategoryDataBll(accountDBName);
                UnitDataBll unitBll = new UnitDataBll(accountDBName);
                BrandDataBll brandBll = new BrandDataBll(accountDBName);
                ProductLabelDataBll labelBll = new ProductLabelDataBll(accountDBName);
                // shareRecordId must convert to a non-zero Int64 and customerId to a non-empty
                // Guid.
                if (string.IsNullOrEmpty(shareRecordId) || Comm.Transform.TransInt64(shareRecordId) == 0
                    || string.IsNullOrEmpty(customerId) || Transform.TransGuid(customerId) == Guid.Empty)
                {
                    data.Result = false;
                    data.Message = "页面参数传递错误";
                    return JsonConvert.SerializeObject(data);
                }

                // A record whose ProductJsonStr is empty is treated the same as a missing record.
                Model.ShoppingCartShareRecord shareRecord = ssbll.GetModel(Transform.TransInt64(shareRecordId));
                if (null == shareRecord || string.IsNullOrEmpty(shareRecord.ProductJsonStr))
                {
                    data.Result = false;
                    data.Message = "未获取到数据";
                    return JsonConvert.SerializeObject(data);
                }
                // The viewer, not the sharer, decides which products are visible and at what price
                // in everything below.
                Model.CustomerData currentCustomer = customerBll.GetModel(Transform.TransGuid(customerId));
                if (null == currentCustomer)
                {
                    data.Result = false;
                    data.Message = "未查询到浏览客户的客户信息";
                    return JsonConvert.SerializeObject(data);
                }
                // If the sharer can't be found as a customer, no binding is attempted and only the
                // product list is built.
                Model.CustomerData fromcustomer = customerBll.GetModel(shareRecord.AccountId);
                if (fromcustomer != null)
                {
                    // Binding happens through the distributor only when the sharer is a released
                    // distribution member whose audit state is Agree.
                    Model.DistributionMember dismodel = memBll.GetModel(string.Format("Release = 1 and [CustomerId] = '{0}' and AuditState = {1}", fromcustomer.Id, (int)AuditState.Agree));
                    if (dismodel != null)
                    {
                        // The ReturnData from GetSmallDisCustomer replaces the local one. The
                        // final success step overwrites its Result, Message and ReturnObj but
                        // leaves any other fields it set.
                        data = memBll.GetSmallDisCustomer(Transform.TransGuid(mid), currentCustomer.ParentId, dismodel.Id, currentCustomer.Id);
                    }
                    else
                    {
                        // Otherwise the viewer is bound to the sharer's staff account, but only
                        // when the sharer has one and the viewer has no staff yet. The failure
                        // message survives only if a later early return happens, because the
                        // success step clears Message.
                        if (fromcustomer.StaffAccount != Guid.Empty && currentCustomer != null && currentCustomer.StaffId == Guid.Empty)
                        {
                            data.Result = customerBll.BindQuarazoStaff(currentCustomer.Id, fromcustomer.StaffAccount);
                            if (!data.Result)
                                data.Message = "员工绑定失败";
                        }
                    }
                }

                // This is the same shopcart list written by ShoppingCardShare.
                var prolist = JsonConvert.DeserializeObject<List<shopcart>>(shareRecord.ProductJsonStr);
                // Example: pids "11" and "12" give productIds "11,12", and procodelist becomes
                // ",11,12,", which is the form passed to the promotion and spec lookups.
                string productIds = string.Join(",", prolist.Select(x => x.pid).ToList());
                string procodelist = string.Concat(",", productIds, ",");

                // An empty share list, or one whose product ids are all blank, joins to an empty
                // string and ends here.
                if (string.IsNullOrEmpty(productIds))
                {
                    data.Result = false;
                    data.Message = "未查询到商品";
                    return JsonConvert.SerializeObject(data);
                }


                // The product query keeps only items that are put away, released, permitted and
                // order-eligible, and that are among the shared product ids.
                List<ProcParamJSON> where = new List<ProcParamJSON>();
                List<ProcParamJSON> orderby = new List<ProcParamJSON>();
                where.Add(new ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" });
                where.Add(new ProcParamJSON() { FieldName = "Release", Value1 = "1" });
                where.Add(new ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" });
                where.Add(new ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });
                where.Add(new ProcParamJSON() { FieldName = "InProductId", Value1 = productIds });
                // The IsVisible filter is added only when the viewer's manufacturer has the
                // non-standard product menu power.
                if (new AccountBll().NonStandardCheckPower(currentCustomer.ManufacturersId, (long)EditionConstant.SysMenu.NoStandardProduct))
                {
                    where.Add(new ProcParamJSON() { FieldName = "IsVisible", Value1 = "1" });
                }

                // Products are sorted by CreateTime descending.
                orderby.Add(new ProcParamJSON() { FieldName = "CreateTime", Value1 = "desc", Value2 = "1" });

                //odProproList里面的价格是访问经销商自己的价格,后续方便订单会用到，此处不能改
                IList<Model.ProductData> odProproList = null;
                // Page 1 is requested with a page size equal to the distinct count of shared
                // entries, so a single page can hold every shared product.
                int totalCount = 0;
                // A viewer whose ParentId differs from its ManufacturersId goes through the
                // multi-level query, and any other viewer through the direct one. Both return
                // prices for the viewer, which later order steps depend on.
                if (currentCustomer.ManufacturersId != currentCustomer.ParentId)
                {
                    odProproList = proBll.GetProductInfoMultiList_SKUSPU(currentCustomer.ManufacturersId, currentCustomer.ParentId, currentCustomer.Id, false, true,
                   SQLHelper.ProcParamJsonToStr(where), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderby)), 1, prolist.Distinct().Count(), out totalCount);
                }
                else
                {
                    odProproList = proBll.GetProductInfoList_SKUSPU(currentCustomer.ManufacturersId, currentCustomer.ParentId, currentCustomer.Id, false, true,
                      SQLHelper.ProcParamJsonToStr(where), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderby)), 1, prolist.Distinct().Count(), out totalCount);
                }
                //计算含促销规则的
                //客户id为pid的才起作用
                IList<Model.ProductData> promotionPro = proBll.GetProductPromotionList(currentCustomer.ParentId, currentCustomer.Id, 1, 1, 3, procodelist, false);
                // Spec name and value rows for the shared products, matched per product inside the
                // loop.
                IList<Model.ProductSpecData> lsProSpec = proBll.GetProductSpecNameValueList(procodelist);
                // These three variables are reassigned on each iteration, so nothing from a
                // previous line carries over when a lookup finds no match.
                Model.ProductData oldpromodel = null;
                Model.ProductData promodel = null;
                Model.ProductSpecData specmodel = null;
                List<Model.ShoppingCartData> prolistdata = new List<Model.ShoppingCartData>();
                // Lines are built in shared order. A shared entry whose product is absent from
                // odProproList, for example because it was filtered out by the query, is skipped
                // without a message.
                foreach (shopcart prodata in prolist)
                {
                    long buyProductId = Transform.TransInt64(prodata.pid);
                    long buyUnitId = Transform.TransInt64(prodata.unitId);
                    decimal buyUnitCount = Transform.TransDecimal(prodata.buycount, 1);
                    oldpromodel = odProproList.Where(p => p.Id == buyProductId).FirstOrDefault();
                    if (null != oldpromodel)
                    {
                        // Each rebuilt line gets a fresh id and belongs to the viewer. It starts
                        // with Count equal to UnitCount and Conversion 1 until the unit rules
                        // below adjust them.
                        Model.ShoppingCartData scmodel = new Model.ShoppingCartData();
                        scmodel.Id = GetRandomId.CreateModelId();
                        scmodel.ProductId = buyProductId;
                        scmodel.CustomerId = currentCustomer.Id;
                        scmodel.UnitId = buyUnitId;
                        scmodel.UnitCount = buyUnitCount;
                        scmodel.Count = buyUnitCount;
                        scmodel.Conversion = 1;
                        scmodel.CustomSpecs = prodata.customSpecs;
                        // Brand, label and category names fall back to empty text when their
                        // records are missing.
                        Model.BrandData brandMdoel = brandBll.GetModel(oldpromodel.BrandId);
                        scmodel.BrandName = brandMdoel == null ? string.Empty : brandMdoel.Name;
                        Model.ProductLabelData labelmodel = labelBll.GetModel(oldpromodel.LabelId);
                        scmodel.LabelContent = labelmodel == null ? string.Empty : labelmodel.Name;
                        Model.ProductCategoryData categoryModel = categoryBll.GetModel(oldpromodel.CategoryId);
                        scmodel.CategoryName = categoryModel == null ? string.Empty : categoryModel.Name;
                        scmodel.PName = oldpromodel.Name;
                        scmodel.SaveImgName = oldpromodel.ImgName;
                        scmodel.ImgNameUrl = proBll.SetProductImgPath(currentCustomer.ManufacturersId, oldpromodel);
                        scmodel.ProductCode = oldpromodel.ProductCode;
                        scmodel.ModleNum = oldpromodel.ModelNum;
                        scmodel.ProductCustomerId = oldpromodel.ProductCustomerId;
                        scmodel.Release = oldpromodel.Release;
                        scmodel.UnitName = oldpromodel.UnitName;
                        // The base price is the product's OrderPrice for the viewer. The presell
                        // branch or the matching unit below may replace it.
                        scmodel.MarkPrice = oldpromodel.OrderPrice;

                        // Presell products always use the presell unit, price and unit name,
                        // whatever unit was shared.
                        if (oldpromodel.IsSalesPresell)
                        {
                            scmodel.UnitId = oldpromodel.PresellUnitId;
                            scmodel.MarkPrice = oldpromodel.PresellPrice;
                            scmodel.UnitName = oldpromodel.PresellUnitName;
                            // Example with IsAllUnits: 2 of Unit1 at Conversion1 12 gives count
                            // 24. If the presell unit is Unit2 with Conversion2 6, conversion1
                            // becomes 6 and unitcount is Math.Round(24 / 6, 2) = 4. Without
                            // IsAllUnits, count and unitcount stay at the bought amount and
                            // conversion stays 1.
                            decimal conversion1 = 1, count = buyUnitCount, unitcount = buyUnitCount;
                            if (oldpromodel.IsAllUnits)
                            {
                                if (oldpromodel.IsUnit && scmodel.UnitId == oldpromodel.UnitId)
                                    conversion1 = 1;
                                if (oldpromodel.IsUnit1 && scmodel.UnitId == oldpromodel.Unit1Id)
                                    conversion1 = oldpromodel.Conversion1;
                                if (oldpromodel.IsUnit2 && scmodel.UnitId == oldpromodel.Unit2Id)
                                    conversion1 = oldpromodel.Conversion2;

                                // When several enabled units share the same id, the later checks
                                // overwrite the earlier ones.
                                if (oldpromodel.IsUnit && buyUnitId == oldpromodel.UnitId)
                                    count = buyUnitCount;
                                if (oldpromodel.IsUnit1 && buyUnitId == oldpromodel.Unit1Id)
                                    count = buyUnitCount * oldpromodel.Conversion1;
                                if (oldpromodel.IsUnit2 && buyUnitId == oldpromodel.Unit2Id)
                                    count = buyUnitCount * oldpromodel.Conversion2;
                                unitcount = Math.Round(count / conversion1, 2);
                            }
                            scmodel.Conversion = conversion1;
                            // Presell lines get an empty unit list, so no other unit is offered.
                            scmodel.UnitList = new List<UnitData>();
                            scmodel.Count = count;
                            scmodel.UnitCount = unitcount;
                        }
                        else
                        {
                            //将多单位数据显示出来类似订单明细中的数据
                            List<UnitData> listunits = new List<UnitData>();
                            UnitData proUnit = unitBll.GetModel(oldpromodel.UnitId);
                            string minUnitName = proUnit == null ? string.Empty : proUnit.Name;
                            // Without IsAllUnits the list stays empty, and the line keeps the
                            // product's UnitName, OrderPrice and its initial count.
                            if (oldpromodel.IsAllUnits)
                            {
                                if (oldpromodel.IsUnit)
                                {
                                    decimal uconversion1 = 1;
                                    decimal uprice = oldpromodel.OrderPrice * uconversion1;
                                    // The base unit is flagged IsMinUnitName and has conversion 1,
                                    // so its Count equals UnitCount.
                                    listunits.Add(new UnitData() { Id = oldpromodel.UnitId, IsMinUnitName = true, Name = minUnitName, Conversion = uconversion1, MinUnitName = minUnitName, Price = uprice });
                                    if (scmodel.UnitId == oldpromodel.UnitId)
                                    {
                                        scmodel.UnitName = minUnitName;
                                        scmodel.Conversion = uconversion1;
                                        scmodel.Count = scmodel.UnitCount;
                                        scmodel.MarkPrice = uprice;
                                    }
                                }
                                if (oldpromodel.IsUnit1)
                                {
                                    UnitData uunitModel1 = unitBll.GetModel(oldpromodel.Unit1Id);
                                    string unitName = uunitModel1 == null ? string.Empty : uunitModel1.Name;
                                    decimal uconversion2 = oldpromodel.Conversion1;
                                    // Example: OrderPrice 2.50 with Conversion1 12 gives a unit
                                    // price of 30, and buying 3 of that unit sets Count to 36 base
                                    // units.
                                    decimal uprice = oldpromodel.OrderPrice * uconversion2;
                                    listunits.Add(new UnitData() { Id = oldpromodel.Unit1Id, Name = unitName, Conversion = uconversion2, MinUnitName = minUnitName, Price = uprice });
                                    if (scmodel.UnitId == oldpromodel.Unit1Id)
                                    {
                                        scmodel.UnitName = unitName;
                                        scmodel.Conversion = uconversion2;
                                        scmodel.Count = scmodel.UnitCount * uconversion2;
                                        scmodel.MarkPrice = uprice;
                                    }
                                }
                                if (oldpromodel.IsUnit2)
                                {
                                    UnitData uunitModel2 = unitBll.GetModel(oldpromodel.Unit2Id);
                                    string unitName = uunitModel2 == null ? string.Empty : uunitModel2.Name;
                                    decimal uconversion3 = oldpromodel.Conversion2;
                                    decimal uprice = oldpromodel.OrderPrice * uconversion3;
                                    listunits.Add(new UnitData() { Id = oldpromodel.Unit2Id, Name = unitName, Conversion = uconversion3, MinUnitName = minUnitName, Price = uprice });
                                    if (scmodel.UnitId == oldpromodel.Unit2Id)
                                    {
                                        scmodel.UnitName = unitName;
                                        scmodel.Conversion = uconversion3;
                                        scmodel.Count = scmodel.UnitCount * uconversion3;
                                        scmodel.MarkPrice = uprice;
                                    }
                                }
                            }
                            // The list is assigned even when it is empty.
                            scmodel.UnitList = listunits;
                        }
                        // Only the first promotion's rule is shown on the line.
                        promodel = promotionPro.Where(p => p.Id == buyProductId).FirstOrDefault();
                        if (promodel != null && promodel.Id > 0 && promodel.PromotionList != null)
                        {
                            scmodel.RuleName = Utility.GetPromotionRule(promodel.PromotionList[0].PromotionRule);
                        }
                        specmodel = lsProSpec.Where(ps => ps.ProductId == buyProductId).FirstOrDefault();
                        // A product with no spec row gets an empty ProductSpecData, so
                        // ConnectionProSpec is still called with the line's custom specs.
                        specmodel = specmodel == null ? new Model.ProductSpecData() : specmodel;
                        proBll.ConnectionProSpec(specmodel, scmodel.CustomSpecs);
                        // The 【 and 】 brackets are stripped from the spec text that is shown.
                        scmodel.SpeName = specmodel.SpecNameValue.Replace("【", "").Replace("】", "");

                        prolistdata.Add(scmodel);
                    }
                }
                // Success is reported even when no shared product matched, in which case ReturnObj
                // is an empty list.
                data.Result = true;
                data.Message = string.Empty;
                data.ReturnObj = prolistdata;
            }
            catch (Exception ex)
            {
                // Result is forced to false, and ReturnObj keeps whatever it held before the
                // exception.
                ExceptionHandler.HandleException(ex);
                data.Result = false;
            }
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 检查经销商的状态
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        string ICustomerOrder.CheckCustomerDisState(string mid, string customerId)
        {
            ReturnData data = new ReturnData();
            // Result starts as true, and it can only become false for customers on the
            // distribution level.
            data.Result = true;
            try
            {
                // A mid or customerId that Guid.Parse can't read throws, and the catch below
                // returns the default result with Result still true.
                var dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                LevelDataBll levelBll = new LevelDataBll(dbName);
                CustomerDataBll customerBll = new CustomerDataBll(dbName);
                DistributionMemberBll memBll = new DistributionMemberBll(dbName);
                BLL.DistributionCommission cbll = new BLL.DistributionCommission(dbName);
                //当前用户信息
                Model.CustomerData customer = customerBll.GetModel(Guid.Parse(customerId));
                // The checks apply only when the customer's LevelId is the released distribution
                // level of its ParentId.
                Model.LevelData ldata = levelBll.GetModel(string.Format("ManufacturersId='{0}' AND LevelCode='distribution' AND Release=1 ", customer.ParentId));
                if (ldata != null && ldata.Id == customer.LevelId)
                {
                    //查询分销会员是否存在
                    Model.DistributionMember memData = memBll.GetModel(string.Format("QuarazoDataId='{0}' and CustomerId='{1}' AND AuditState=1 AND Release=1 ", customer.ParentId, customer.Id));
                    // Commission settings are looked up by the parent, not by the customer.
                    Model.DistributionCommission commod = cbll.GetModel(string.Format(" CustomerId='{0}' and Release=1", customer.ParentId));
                    // Checks run in a fixed order: no commission settings gives 10000; a closed
                    // switch or an AllowDistribution config other than "1" gives 10001; no
                    // approved, released member gives 10002; a member in the NotUsing state gives
                    // 10003.
                    if (commod == null)
                    {
                        data.Result = false;
                        data.State = 10000;
                        data.Message = "系统未设置佣金比例等分销设置信息，请联系服务商配置分销设置";
                        // The 10000 and 10001 cases return here, while 10002 and 10003 reach the
                        // same serialization at the end.
                        return JsonConvert.SerializeObject(data);
                    }
                    else if (!commod.Switch || ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") != "1")
                    {
                        data.Result = false;
                        data.Message = "系统分销体系已关闭，请重新登录";
                        data.State = 10001;
                        return JsonConvert.SerializeObject(data);
                    }
                    else if (memData == null)
                    {
                        data.Result = false;
                        data.Message = "您的身份已失效，请重新登录";
                        data.State = 10002;
                    }
                    else if (memData != null && memData.UseState == (int)UseState.NotUsing)
                    {
                        // 此处向前台返回的code必须是这一次，三处一致
                        data.State = 10003;
                        data.Result = false;
                        data.Message = "您的身份已失效，请重新登录";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged, so Result stays true and any State already set is kept.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(data);
        }
        /// <summary>
        /// 检查当行登录性质变化
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <param name="oldUserType"></param>
        /// <returns></returns>
        string ICustomerOrder.CheckDisCustomerType(string mid, string customerId, int oldUserType)
        {
            ReturnData data = new ReturnData();
            // Result starts as true, and only a distribution-level customer can get a different
            // answer.
            data.Result = true;
            try
            {
                var dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                LevelDataBll levelBll = new LevelDataBll(dbName);
                CustomerDataBll customerBll = new CustomerDataBll(dbName);
                DistributionMemberBll memBll = new DistributionMemberBll(dbName);
                BLL.DistributionCommission cbll = new BLL.DistributionCommission(dbName);

                //当前用户信息
                Model.CustomerData customer = customerBll.GetModel(Guid.Parse(customerId));
                Model.LevelData ldata = levelBll.GetModel(string.Format("ManufacturersId='{0}' AND LevelCode='distribution' AND Release=1 ", customer.ParentId));
                // The same distribution-level, member and commission lookups as in
                // CheckCustomerDisState decide whether anything is checked.
                if (ldata != null && ldata.Id == customer.LevelId)
                {
                    //查询分销会员是否存在
                    Model.DistributionMember memData = memBll.GetModel(string.Format("QuarazoDataId='{0}' and CustomerId='{1}' AND AuditState=1 AND Release=1 ", customer.ParentId, customer.Id));
                    Model.DistributionCommission commod = cbll.GetModel(string.Format(" CustomerId='{0}' and Release=1", customer.ParentId));
                    // A previous staff-side login is handled entirely by CheckCustomerDisState. It
                    // is reached through an interface cast on a new instance because that method
                    // is an explicit interface implementation.
                    if (oldUserType == (int)EmUserType.员工端)
                    {
                        return ((ICustomerOrder)new CustomerOrderService()).CheckCustomerDisState(mid, customerId);
                    }
                    else if (commod != null && commod.Switch && ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1" && memData != null && memData.UseState == (int)UseState.Using)
                    {
                        //客户端
                        // 此处向前台返回的code必须是这一次，三处一致
                        data.State = 10003;
                        data.Result = false;
                        data.Message = "您的身份已失效，请重新登录";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged, so Result stays true.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(data);
        }
        /// <summary>
        /// Converts price to decimal and liveId to Int64, hands them with the other arguments to
        /// GetDistriRuleSale, and returns its ReturnData as JSON, or the default ReturnData after
        /// an exception is logged.
        /// </summary>
        string ICustomerOrder.GetDistrilRuleDesOrSale(string mid, string pid, string quarazoDataId, string customerId, int flag, bool isSalePress, string price, string liveId, bool IsSeachNoStartSalesPresell)
        {
            ReturnData data = new ReturnData();
            try
            {
                var dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                data = GetDistriRuleSale(mid, pid, quarazoDataId, customerId, isSalePress, Transform.TransDecimal(price), Transform.TransInt64(liveId), IsSeachNoStartSalesPresell);
                return JsonConvert.SerializeObject(data);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(data);
        }
    }
}
