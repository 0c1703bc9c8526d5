/*
 * Builds the data behind order editing and order detail views: change records, paid-amount totals,
 * address region text and enriched order line items. GetRecordList appends one change record to a
 * caller-owned list. The two GetOrderPaidMoney overloads sum receipt amounts, either from a list
 * the caller passes in or from rows loaded by order id. The detail loaders read the order's
 * released line rows and fill each one from a single batched product query. The fuller loader also
 * merges add-on purchase items from JSON and builds each row's unit list, prices, spec text and
 * promotion label. Every method creates its own business-layer objects from dbkey, so calls share
 * no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraveRel.BLL;
using BraveRel.Model;
using Newtonsoft.Json;
using BraveRel.Comm;
using System.Web.Script.Serialization;
using System.Data;
using System.Web.Configuration;
namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {

        /// <summary>
        /// Appends one change record for product pid to reList and returns that same list instance,
        /// so callers can build up several records across calls. The record's Id is a fresh Guid
        /// each call, and creator and modifier are both AccountName.
        /// </summary>
        public List<Model.OrderRecord> GetRecordList(List<Model.OrderRecord> reList, Model.OrderData orderitem, int updateState, decimal oldqyt, decimal newqty, decimal oldprice, decimal newprice, bool isorderApover, string AccountName, long pid)
        {
            var or = new Model.OrderRecord();
            or.Id = Guid.NewGuid();
            or.ProductId = pid;
            or.UpdateState = updateState;
            or.OldQty = oldqyt;
            or.NewQty = newqty;
            or.OldPrice = oldprice;
            or.NewPrice = newprice;
            or.ManufacturersId = orderitem.ManufacturersId;
            or.CustomerId = orderitem.CustomerId;
            or.OrderId = orderitem.Id;
            or.Creater = AccountName;
            or.Modifier = AccountName;
            or.CreateTime = DateTime.Now;
            or.ModifierDate = DateTime.Now;
            or.UnitName = "";
            // isorderApover picks between two fixed remark texts, so a record shows whether the
            // edit was made before or after the order was approved.
            or.Remark = isorderApover == true ? "订单核准后修改" : "修改订单";
            reList.Add(or);
            return reList;
        }

        //计算订单已付金额
        public decimal GetOrderPaidMoney(List<Model.ProceedsData> proList, bool isState)
        {
            // An empty list returns 0 at once, without entering the summing loop.
            if (proList.Count == 0)
            {
                return 0;
            }
            decimal orderPaidMoney = 0;
            if (proList != null && proList.Count > 0)
            {
                for (int j = 0; j < proList.Count; j++)
                {
                    // With isState false only rows whose State is 2 are added; with isState true
                    // every row's Money is added whatever its state. Example: Money 100 with State
                    // 2 and Money 50 with State 1 gives 100 for false and 150 for true.
                    if (isState == false)
                    {
                        if (proList[j].State == 2)//实收
                        {
                            orderPaidMoney += proList[j].Money;
                        }
                    }
                    else
                    {
                        orderPaidMoney += proList[j].Money;
                    }
                }
            }
            return orderPaidMoney;
        }

        //计算订单已付金额
        public decimal GetOrderPaidMoney(string dbkey, long orderId, bool isState, bool isZuofei = false)
        {
            // An order id of 0 returns 0 without querying receipts.
            if (orderId == 0)
            {
                return 0;
            }
            //计算订单已付金额
            var proList = new ProceedsDataBll(dbkey).GetMoneyData(string.Format(" Release=1 and orderId='{0}' ", orderId));
            // Receipts come from the released rows of this order. proList may be null or empty,
            // and the check below then leaves the total at 0.
            decimal orderPaidMoney = 0;
            if (proList != null && proList.Count > 0)
            {
                for (int j = 0; j < proList.Count; j++)
                {
                    if (isState == false)
                    {
                        // isZuofei only widens the filter when isState is false; it is ignored
                        // when isState is true.
                        if (isZuofei == false)
                        {
                            if (proList[j].State == 2)//实收
                            {
                                orderPaidMoney += proList[j].Money;
                            }
                        }
                        else
                        { //作废时 实收和 已失效 都计算
                            // In this mode a row counts if State is 2, if ProceedsInfo is 9, or if
                            // ProceedsInfo is 3 and State is 4. Example: rows (State 2, 100),
                            // (ProceedsInfo 9, 30) and (ProceedsInfo 3, State 1, 20) total 130.
                            if (proList[j].State == 2 || proList[j].ProceedsInfo == 9 || (proList[j].ProceedsInfo == 3 && proList[j].State == 4))
                            {
                                orderPaidMoney += proList[j].Money;
                            }
                        }

                    }
                    else
                    {
                        // isState true adds every loaded row, so no state or info filter applies.
                        orderPaidMoney += proList[j].Money;
                    }
                }
            }
            return orderPaidMoney;
        }

        /// <summary>
        /// 根据省市区id 获取 对应的中文
        /// </summary>
        /// <param name="mList"></param>
        /// <returns></returns>
        List<Model.ReceiveAddressData> GetNewAddress(List<Model.ReceiveAddressData> mList)
        {
            // Writes Pca on each item in place and returns the same list. The province, city and
            // area names are each looked up by id and joined with single spaces, e.g. names A, B
            // and C give "A B C".
            for (int i = 0; i < mList.Count; i++)
            {
                mList[i].Pca = GetXmlRegion.GetRegionName("province", mList[i].Province.ToString()) + " " + GetXmlRegion.GetRegionName("city", mList[i].City.ToString()) + " " + GetXmlRegion.GetRegionName("area", mList[i].Area.ToString());
            }
            return mList;

        }
        /// <summary>
        /// 订单详细表
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        private List<Model.Order_product_mid> GetOrderDetial(string dbkey, long orderId, string customerId, string list = "")
        {
            // Loads only released line rows of the order and sorts them ascending by OrderIndex.
            List<Model.Order_product_mid> orderDetailist = new BLL.Order_product_mid(dbkey).GetModelList(string.Format(" release=1 and " + " orderId={0}", orderId));
            orderDetailist = orderDetailist.OrderBy(a=> {
                return a.OrderIndex;
            }).ToList();
            if (orderDetailist != null && orderDetailist.Count > 0)
            {
                var bllPro = new BLL.ProductData(dbkey);
                // Builds a comma list of product ids for one batched query. Example: ids 5 and 7
                // give "5,7," and then "5,7". The branch is only entered when at least one row
                // exists, so there is always a trailing comma to strip.
                string ids = string.Empty;
                for (int i = 0; i < orderDetailist.Count; i++)
                {
                    ids += orderDetailist[i].ProductId + ",";
                }
                ids = ids.Substring(0, ids.Length - 1);
                // One query fetches all products for the order instead of one query per row.
                IList<Model.ProductData> list2 = bllPro.GetModelList(" Id in (" + ids + ")");
                Model.ProductData data = null;
                for (int i = 0; i < orderDetailist.Count; i++)
                {
                    // Rows whose product was not returned get an empty name and image and keep
                    // their stored ProductId.
                    data = list2.Where(a => a.Id == orderDetailist[i].ProductId).FirstOrDefault();

                    orderDetailist[i].PName = data != null ? data.Name : "";
                    orderDetailist[i].ImgName = data != null ? data.ImgName : "";
                    orderDetailist[i].ProductId = data != null ? data.Id : orderDetailist[i].ProductId;

                }
            }
            return orderDetailist;
        }

        /// <summary>
        /// Returns the order's rows enriched for display and merges add-on purchase items from
        /// addProductJson. addProductPrice receives the add-on total, which is 0 when there is no
        /// JSON or the order has no rows.
        /// </summary>
        private List<Model.Order_product_mid> GetOrderDetial(string dbkey, long orderId, string addProductJson, string giftJsonData, string customerId,out decimal addProductPrice)
        {
            var cd = new BLL.CustomerData(dbkey);
            DistributionMemberBll dm = new DistributionMemberBll(dbkey);
            DistributionOrderProductBll dop = new DistributionOrderProductBll(dbkey);
            decimal AddProductPrice = decimal.Zero;
            var dId = 0L;
            // customerId must be a Guid string, because Guid.Parse throws on any other format.
            var customer = cd.GetModel(Guid.Parse(customerId));
            // Looks for an approved, released distribution membership linking the customer to its
            // parent. dId stays 0 when none is found, and that skips the per-row distribution
            // lookup further down.
            var distribution = dm.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState=1 ", customer.Id, customer.ParentId));
            if (distribution != null)
            {
                dId = distribution.Id;
            }
            // This permission decides whether product loading fees are kept or zeroed for every
            // row.
            bool isLoadingFee = new AccountBll().IsLoadingFeePower(customer.ManufacturersId, customer.ParentId);
            // The second OrderBy becomes the main key and is a stable sort, so non-gift rows
            // (IsGift false) come first. Each of the two groups keeps its OrderIndex order.
            List<Model.Order_product_mid> orderDetailist = new BLL.Order_product_mid(dbkey).GetModelList(string.Format(" release=1 and orderId={0}", orderId)).OrderBy(a => {
                return a.OrderIndex;
            }).OrderBy(a=>a.IsGift).ToList();
            if (orderDetailist != null && orderDetailist.Count > 0)
            {
                var bllPro = new ProductDataBll(dbkey);
                var bllPromotion = new PromotionDataBll(dbkey);
                List<Model.Order_product_mid> addProductList = null;
                #region 加价购

                if (!string.IsNullOrEmpty(addProductJson))
                {
                    // All add-on rows get the same OrderIndex, the count of non-gift rows plus
                    // one. Example: 3 stored non-gift rows give index 4. The stable sort after the
                    // concat keeps add-ons in their JSON order.
                    int existCount = orderDetailist.Where(a => a.IsGift == false).ToList().Count();
                    addProductList = new List<Model.Order_product_mid>();
                    addProductList = JsonConvert.DeserializeObject<List<Model.Order_product_mid>>(addProductJson);
                    for (int i = 0; i < addProductList.Count; i++)
                    {
                        // A CustomSpecs value of the literal text "undefined" is cleared so that
                        // spec parsing later receives an empty string.
                        if (addProductList[i].CustomSpecs=="undefined")
                        {
                            addProductList[i].CustomSpecs = string.Empty;
                        }
                        addProductList[i].OrderId = orderId;
                        // Add-on rows get new Ids here because they come from JSON and are not
                        // stored rows.
                        addProductList[i].Id = GetRandomId.CreateModelId();
                        addProductList[i].OrderIndex = existCount + 1;
                        ///获取加价购 总价
                        AddProductPrice += addProductList[i].Price * addProductList[i].UnitCount;
                        //换成基本单位来计算价格
                        if (addProductList[i].Conversion > 1)
                        {
                            // The add-on total above uses Price times UnitCount before this
                            // division. Price is then turned into a per-base-unit price, rounded
                            // to 4 places away from zero, and copied to OldPrice. Example: Price
                            // 12, Conversion 6 and UnitCount 2 add 24 to the total and leave Price
                            // at 2.0000.
                            addProductList[i].Price = Math.Round(addProductList[i].Price / addProductList[i].Conversion, 4, MidpointRounding.AwayFromZero);
                            addProductList[i].OldPrice = addProductList[i].Price;
                        }
                    }
                    //加价购商品 按时间先后 加入 集合中
                    orderDetailist = orderDetailist.Concat(addProductList).OrderBy(a=>a.OrderIndex).ToList();
                }

                #endregion

                #region   

                // Collects product ids and unit ids of stored and add-on rows alike. The outer
                // check guarantees at least one row, so each string ends in a comma that gets
                // trimmed.
                string ids = string.Empty;
                string unitIds = string.Empty;
                for (int i = 0; i < orderDetailist.Count; i++)
                {
                    ids += orderDetailist[i].ProductId + ",";
                    unitIds += orderDetailist[i].UnitId + ",";
                }
                ids = ids.Substring(0, ids.Length - 1);
                Model.ProductData data = null;
                IList<Model.ProductData> list2 = bllPro.GetModelList(" Id in (" + ids + ")");
                // SetShopInfo is run on the fetched products before ShopAffidataId and ShopName
                // are copied from them below.
                bllPro.SetShopInfo(list2);
                // Spec name values for all products are fetched in one call, with the id list
                // wrapped in leading and trailing commas.
                var speclist = bllPro.GetProductSpecNameValueList("," + ids + ",");
                var bllUnit = new BLL.UnitData(dbkey);
                List<Model.UnitData> unitDataList = null;
                Model.UnitData singleUnit = null;
                if (!string.IsNullOrEmpty(unitIds))
                {
                    unitIds = unitIds.Substring(0, unitIds.Length - 1);
                    unitDataList = bllUnit.GetModelList(" Id in (" + unitIds + ")").OrderByDescending(a => a.Id).ToList();
                }
                bool isSrvFlag = false;
                var sls = new BLL.SalesPresell(dbkey);
                Model.SalesPresell slsmodel = null;
                for (int i = 0; i < orderDetailist.Count; i++)
                {
                    // A SalesPresellId above 0 marks a presale or flash-sale row. Its sale record
                    // is loaded into slsmodel, which is only read while isSrvFlag is true. A
                    // missing OldPrice is filled from the stored Price.
                    isSrvFlag = orderDetailist[i].SalesPresellId > 0 ? true : false;
                    if (isSrvFlag)
                    {
                        slsmodel = sls.GetModel(orderDetailist[i].SalesPresellId);
                        if (orderDetailist[i].OldPrice == 0)
                        {
                            orderDetailist[i].OldPrice = orderDetailist[i].Price;
                        }                      

                    }
                    // singleUnit is the row's own unit, used only for the default UnitName.
                    singleUnit = unitDataList != null && unitDataList.Count > 0 ? unitDataList.Where(a => a.Id == orderDetailist[i].UnitId).FirstOrDefault() : null;
                    //记录最小单位下单价 
                    decimal minUnitPrice = orderDetailist[i].Price;
                    // minUnitPrice, captured just above, keeps the stored per-base-unit price
                    // before any unit conversion changes Price. A row whose product was not found
                    // gets an empty name and skips all further enrichment, including units, specs
                    // and promotion labels.
                    data = list2.Where(a => a.Id == orderDetailist[i].ProductId).FirstOrDefault();
                    if (data == null)
                    {
                        orderDetailist[i].PName = "";
                        continue;
                    }

                    // Without loading-fee permission the three fees are zeroed on the product
                    // object, so every unit entry built from it shows zero fees.
                    if (!isLoadingFee)
                    {
                        data.LoadingFee = 0;
                        data.LoadingFee1 = 0;
                        data.LoadingFee2 = 0;
                    }

                    orderDetailist[i].PName = data != null ? data.Name : "";
                    orderDetailist[i].Description = data != null ? data.Description : "";
                    orderDetailist[i].ProductCode = data != null ? data.ProductCode : "";
                    orderDetailist[i].Remark = orderDetailist[i].Remark;
                    orderDetailist[i].Release = orderDetailist[i].Release;
                    orderDetailist[i].ImgName = data.ImgName;
                    orderDetailist[i].ProductId = data.Id;
                    orderDetailist[i].ModelNum = data.ModelNum;
                    orderDetailist[i].UnitName = singleUnit != null ? singleUnit.Name : string.Empty;
                    orderDetailist[i].MinUnitPrice = minUnitPrice;
                    orderDetailist[i].ProductCustomerId = data.ProductCustomerId;
                    orderDetailist[i].ImgNameUrl = bllPro.SetProductImgPath(data.ManufacturersId, data);
                    orderDetailist[i].ShopAffidataId = data.ShopAffidataId;
                    orderDetailist[i].ShopName = data.ShopName;
                    if (dId != 0)
                    {
                        // Distribution amount and assignment are looked up per row only when the
                        // customer has an approved distribution membership.
                        var dop2 = dop.GetModel(string.Format("OrderId = '{0}' and [OpmId] = '{1}' and DistributionMemberId = '{2}'", orderId, orderDetailist[i].Id, dId));
                        if (dop2 != null)
                        {
                            orderDetailist[i].DistributionAmount = dop2.DistributionAmount;
                            orderDetailist[i].IsAssign = dop2.IsAssign;
                        }
                    }

                    #region 获取 单位标准
                    //防止下单时 0 产品单位
                    if (orderDetailist[i].UnitId == 0)
                    {
                        // A row saved with unit 0 falls back to the product's base unit, so the
                        // unit checks below have a real id to match.
                        orderDetailist[i].UnitId = data.UnitId;
                    }
                    // isUnitBool is taken before the presale adjustment below. That adjustment can
                    // change IsUnit1 and IsUnit2 but never this flag.
                    bool isUnitBool = data.IsUnit || data.IsUnit1 || data.IsUnit2;
                    string unitIds1 = string.Empty;
                    #region 获取 对应单位
                    // For presale rows only the sale's unit is kept among the secondary units, by
                    // setting the IsUnit1 and IsUnit2 flags. The checks run in sequence, so if
                    // unit ids coincide the last match wins.
                    if (isSrvFlag && slsmodel!=null)
                    {
                        if (slsmodel.UnitId == data.UnitId)
                        {
                            data.IsUnit1 = false;
                            data.IsUnit2 = false;
                        }
                        if (slsmodel.UnitId == data.Unit1Id)
                        {
                            data.IsUnit1 = true;
                            data.IsUnit2 = false;
                        }
                        if (slsmodel.UnitId == data.Unit2Id)
                        {
                            data.IsUnit1 = false;
                            data.IsUnit2 = true;
                        }
                    }
                    // Multi-unit products list the base unit plus each enabled secondary unit;
                    // other products list the base unit only. Example: UnitId 3, and Unit1Id 8
                    // with IsUnit1 set, give "3,8,".
                    if (isUnitBool)
                    {
                        if (data.UnitId > 0)
                        {
                            unitIds1 += data.UnitId + ",";
                        }
                        if (data.Unit1Id > 0 && data.IsUnit1)
                        {
                            unitIds1 += data.Unit1Id + ",";
                        }
                        if (data.Unit2Id > 0 && data.IsUnit2)
                        {
                            unitIds1 += data.Unit2Id + ",";
                        }
                    }
                    else
                    {
                        unitIds1 += data.UnitId + ",";
                    }

                    #endregion
                    if (!string.IsNullOrEmpty(unitIds1) && orderDetailist[i].UnitId != 0)
                    {
                        string minUnitName = string.Empty;
                        unitIds1 = unitIds1.Substring(0, unitIds1.Length - 1);
                        // The row's selectable units are loaded and sorted by descending Id, and
                        // then reshaped in place by the loop below.
                        orderDetailist[i].UnitList = bllUnit.GetModelList(" Id in (" + unitIds1 + ")").OrderByDescending(a => a.Id).ToList();
                        //单位集合 小于最小单位时 - val*单位转换
                        if (isUnitBool && orderDetailist[i].UnitList != null && orderDetailist[i].UnitList.Count > 0)
                        {
                            // minUnitCount is the ordered quantity expressed in base units. It
                            // stays 0 when the row is ordered in the base unit, and then no total
                            // text is produced.
                            decimal minUnitCount = 0;
                            for (int j = 0; j < orderDetailist[i].UnitList.Count; j++)
                            {
                                var _model = addProductList != null && addProductList.Count > 0 ? addProductList.Where(f => f.ProductId == orderDetailist[i].ProductId).ToList().FirstOrDefault() : null;
                                //根据商品id 获取赠品数量
                                if (!orderDetailist[i].IsGift)
                                {
                                    //如果赠品 unit_count=0 视为赠品 不需要转换
                                    if (orderDetailist[i].UnitCount > 0)
                                    {
                                        // For non-gift rows, a positive UnitCount is copied to
                                        // OrderCount; otherwise OrderCount is copied back to
                                        // UnitCount. Repeating this on each pass gives the same
                                        // result.
                                        orderDetailist[i].OrderCount = orderDetailist[i].UnitCount;
                                    }
                                    else
                                    {
                                        orderDetailist[i].UnitCount = orderDetailist[i].OrderCount;
                                    }
                                }
                                // A row ordered in the base unit is priced at the stored base-unit
                                // price.
                                if (orderDetailist[i].UnitId == data.UnitId)
                                {
                                    orderDetailist[i].Price = minUnitPrice;
                                }
                                // The base unit entry gets conversion 1 and the row price, and is
                                // marked as the minimum unit. Its name is kept for the total text
                                // and for MinUnitName.
                                if (orderDetailist[i].UnitList[j].Id == data.UnitId)
                                {
                                    orderDetailist[i].UnitList[j].LoadingFee = data.LoadingFee;
                                    orderDetailist[i].UnitList[j].Conversion = 1;
                                    orderDetailist[i].UnitList[j].Price = orderDetailist[i].Price * 1;
                                    orderDetailist[i].UnitList[j].IsMinUnitName = true;
                                    minUnitName = orderDetailist[i].UnitList[j].Name;
                                    //重置
                                    if (data.UnitId == orderDetailist[i].UnitId)
                                    {
                                        orderDetailist[i].UnitLoadingFee = data.LoadingFee;
                                        orderDetailist[i].Price = orderDetailist[i].Price * 1;
                                        orderDetailist[i].UnitName = orderDetailist[i].UnitList[j].Name;
                                    }
                                }

                                // The first secondary unit is priced as the row price times
                                // Conversion1. If the row was ordered in this unit, the row's
                                // stored Conversion replaces Conversion1, Price becomes the price
                                // of that unit and the base-unit total is set. Example: base price
                                // 2, Conversion 6 and UnitCount 3 give Price 12 and minUnitCount
                                // 18.
                                if (orderDetailist[i].UnitList[j].Id == data.Unit1Id)
                                {
                                    orderDetailist[i].UnitList[j].LoadingFee = data.LoadingFee1;
                                    orderDetailist[i].UnitList[j].Conversion = data.Conversion1;
                                    orderDetailist[i].UnitList[j].Price = orderDetailist[i].Price * data.Conversion1;
                                    if (data.Unit1Id == orderDetailist[i].UnitId)
                                    {
                                        orderDetailist[i].UnitLoadingFee = data.LoadingFee1;

                                        data.Conversion1 = orderDetailist[i].Conversion;
                                        orderDetailist[i].UnitList[j].Conversion = data.Conversion1;
                                        orderDetailist[i].UnitList[j].Price = orderDetailist[i].Price * data.Conversion1;
                                        orderDetailist[i].Price = orderDetailist[i].Price * data.Conversion1;
                                        orderDetailist[i].UnitName = orderDetailist[i].UnitList[j].Name;
                                        minUnitCount = orderDetailist[i].UnitCount * data.Conversion1;
                                    }
                                }

                                // Same handling as the first secondary unit, using Conversion2,
                                // LoadingFee2 and the row's stored Conversion when the row was
                                // ordered in the second unit.
                                if (orderDetailist[i].UnitList[j].Id == data.Unit2Id)
                                {
                                    orderDetailist[i].UnitList[j].LoadingFee = data.LoadingFee2;
                                    orderDetailist[i].UnitList[j].Conversion = data.Conversion2;
                                    orderDetailist[i].UnitList[j].Price = orderDetailist[i].Price * data.Conversion2;
                                    if (data.Unit2Id == orderDetailist[i].UnitId)
                                    {
                                        orderDetailist[i].UnitLoadingFee = data.LoadingFee2;
                                        data.Conversion2 = orderDetailist[i].Conversion;
                                        orderDetailist[i].UnitList[j].Conversion = data.Conversion2;
                                        orderDetailist[i].UnitList[j].Price = orderDetailist[i].Price * data.Conversion2;
                                        orderDetailist[i].Price = orderDetailist[i].Price * data.Conversion2;
                                        orderDetailist[i].UnitName = orderDetailist[i].UnitList[j].Name;
                                        minUnitCount = orderDetailist[i].UnitCount * data.Conversion2;
                                    }
                                }


                            }
                            //转换单位后 重置 最小单位名 
                            for (int j = 0; j < orderDetailist[i].UnitList.Count; j++)
                            {
                                // MinUnitName is set in a second pass because the base unit name
                                // is only known once the loop above has visited the base entry.
                                orderDetailist[i].UnitList[j].MinUnitName = minUnitName;
                            }
                            //重置 单位集合 主单位价格不显示
                            for (int j = 0; j < orderDetailist[i].UnitList.Count; j++)
                            {
                                // When the product's IsUnit flag is off, the base unit entry is
                                // removed from the selectable list.
                                if (!data.IsUnit && data.UnitId == orderDetailist[i].UnitList[j].Id)
                                {
                                    orderDetailist[i].UnitList.Remove(orderDetailist[i].UnitList[j]);
                                }
                            }

                            if (minUnitCount > 0)
                            {
                                // Builds a quantity note in base units. The "0.##" format drops
                                // trailing zeros, so 18 prints as "18" and 2.5 prints as "2.5",
                                // e.g. "(共18" + name + ")".
                                orderDetailist[i].MinUnitConversionText = "(共" + minUnitCount.ToString("0.##") + minUnitName + ")";
                            }

                            // Sorting by ascending conversion puts the smallest unit first.
                            orderDetailist[i].UnitList = orderDetailist[i].UnitList.OrderBy(a => a.Conversion).ToList();
                        }
                        else
                        {
                            // When the product is not multi-unit or no units were found, the row
                            // carries no unit list and shows its order count directly.
                            orderDetailist[i].UnitList = null;
                            orderDetailist[i].UnitCount = orderDetailist[i].OrderCount;
                            orderDetailist[i].UnitName = orderDetailist[i].UnitName;
                        }
                    }
                    else
                    {
                        // Reached when no unit id is available, which includes a row whose unit is
                        // still 0 after the base-unit fallback.
                        orderDetailist[i].UnitCount = orderDetailist[i].OrderCount;
                        orderDetailist[i].UnitName = string.Empty;
                    }

                    #endregion

                    // The product's spec names are combined with the row's CustomSpecs. The 【 and
                    // 】 brackets are stripped before the text is stored as SpeName.
                    var spec1 = speclist.Where(a => a.ProductId == orderDetailist[i].ProductId).FirstOrDefault();
                    if (spec1 != null)
                    {
                        //解析货品详细
                        bllPro.ConnectionProSpec(spec1, orderDetailist[i].CustomSpecs);
                    }

                    var specVal = spec1 != null ? spec1.SpecNameValue.Replace("【", "").Replace("】", "") : string.Empty;
                    orderDetailist[i].SpeName = specVal;
                    // Rows with a WId above 0 skip the promotion lookup, and only ActivityTpye 3
                    // gets a label. Other rows take the rule name of the product's current
                    // promotion for this customer, or an empty text.
                    if (orderDetailist[i].WId > 0)
                    {
                        if (orderDetailist[i].ActivityTpye == 3)
                        {
                            orderDetailist[i].PoromtionRuleName = "套餐";
                        }
                    }
                    else
                    {
                        var promoModel = bllPromotion.GetPromotion(data.Id, customerId);
                        if (promoModel == null)
                        {
                            orderDetailist[i].PoromtionRuleName = "";
                        }
                        else
                        {
                            orderDetailist[i].PoromtionRuleName = promoModel.RuleName;
                        }
                    }
                    //预售 秒杀活动
                    if (orderDetailist[i].SalesPresellId > 0)
                    {
                        // Presale and flash-sale rows keep only their ordered unit and override
                        // any promotion label set above. The label is chosen by sale type: type 3
                        // gets one label and every other type gets the other.
                        if (orderDetailist[i].UnitList != null && orderDetailist[i].UnitList.Count > 0)
                        {
                            orderDetailist[i].UnitList = orderDetailist[i].UnitList.Where(f => f.Id == orderDetailist[i].UnitId).ToList();
                        }
                        orderDetailist[i].IsSalesPresell = true;
                        var slsmodel2 = new BLL.SalesPresell(dbkey).GetModel(orderDetailist[i].SalesPresellId);
                        if (slsmodel2 != null && slsmodel2.Type == 3)
                        {
                            orderDetailist[i].PoromtionRuleName = "秒杀";
                        }
                        else
                        {
                            orderDetailist[i].PoromtionRuleName = "预售";
                        }
                    }
                }

                #endregion 
            }

            // The out value is assigned even when the order has no rows, in which case it stays 0.
            addProductPrice = AddProductPrice;
            return orderDetailist;
        }



        /// <summary>
        /// 自增订单Id
        /// </summary>
        /// <returns></returns>
        public string GetOrderId()
        {
            // Returns an id from the same generator used for add-on row Ids, as text.
            return GetRandomId.CreateModelId().ToString();
        }

    }
}
