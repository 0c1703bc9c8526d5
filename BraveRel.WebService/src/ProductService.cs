/*
 * Answers the product pages' service calls: search suggestions, stock quantity, a lead-time note,
 * specification data and product details. Most methods take a dbkey that selects the database, and
 * look up the caller's CustomerData to choose whose products or stock apply. GetSelectValue builds
 * a SQL union of model numbers and names and returns the rows as JSON. GetSelectValueNew filters a
 * cached list of names instead. GetProductDetailNew unpacks one JSON parameter object and forwards
 * it to GetProductDetail.
 */
using System.Collections.Generic;
using System.Text;
using BraveRel.BLL;
using BraveRel.Model;
using System;
using LitJson;
using System.Linq;
using Newtonsoft.Json;
using BraveRel.Comm;
using System.Data;
using BraveRel.WeixinSDK;
using Newtonsoft.Json.Linq;

namespace BraveRel.WebService
{
    /// <summary>
    /// 产品相关服务
    /// </summary>
    public partial class ProductService : IProduct
    {
        #region 产品搜索提示
        /// <summary>
        /// 产品搜索提示
        /// </summary>
        /// <param name="dbkey">厂家收款账号</param>
        /// <param name="value">搜索值</param>
        /// <param name="ManufacturersId">供应商客户ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="isSupplier">是否供应商</param>
        /// <param name="shopAffidataId">分享微店ID</param>
        /// <returns>产品列表</returns>
        public string GetSelectValue(string dbkey, string value, string ManufacturersId, string customerId, bool isSupplier, string shopAffidataId)
        {
            StringBuilder strWhere = new StringBuilder();
            if (value != null)
            {
                // Single quotes are doubled because value is pasted into the LIKE patterns below;
                // a null value stays null, and string.Format then writes it as empty text, giving
                // '%%'.
                value = value.Replace("'", "''");
            }
            if (!isSupplier)
            {
                // For a non-supplier the customer id is what gets looked up, so ManufacturersId
                // must hold valid GUID text only when isSupplier is true; Guid.Parse throws on
                // anything else.
                ManufacturersId = customerId;
            }
            BraveRel.Model.CustomerData userModel = new BraveRel.BLL.CustomerData(dbkey).GetModel(Guid.Parse(ManufacturersId));
            string shopWhere = string.Empty;
            if (!string.IsNullOrEmpty(shopAffidataId))
            {
                // If the caller's ManufacturersId equals the shared shop id, only that customer's
                // own products qualify (SupplierId must be Guid.Empty). Otherwise products the
                // shop either owns or supplies are matched.
                string safeShopAffidataId = shopAffidataId.Replace("'", "''");
                //分享出去的微店的不为0的情况
                if (userModel != null && userModel.ManufacturersId == shopAffidataId.TransGuid())
                    shopWhere = string.Format(" AND (ProductData.CustomerId='{0}' AND ProductData.SupplierId='{1}') ", safeShopAffidataId, Guid.Empty);
                else
                    shopWhere = string.Format(" AND (ProductData.CustomerId='{0}' OR ProductData.SupplierId='{1}') ", safeShopAffidataId, safeShopAffidataId);
            }
            DataTable dt;
            if (userModel != null)
            {
                // flag is set only for a non-supplier whose ParentId equals its ManufacturersId;
                // it picks the filtered query branch below.
                bool flag = false;
                // Example: a non-supplier with ParentId A and ManufacturersId B (A ≠ B) searches
                // under A; with A = B it searches under B with flag set; a supplier always
                // searches under its own Id.
                if (!isSupplier && userModel.ParentId != userModel.ManufacturersId)
                {
                    //联盟销售员
                    ManufacturersId = userModel.ParentId.ToString();
                }
                if (!isSupplier && userModel.ParentId == userModel.ManufacturersId)
                {
                    //供应商销售员
                    flag = true;
                    ManufacturersId = userModel.ManufacturersId.ToString();
                }
                if (isSupplier)
                {
                    ManufacturersId = userModel.Id.ToString();
                }
                if (!flag)
                {
                    //联盟销售员
                    if (isSupplier)
                    {
                        strWhere.Append(string.Format(" select Name from ( select ModelNum as Name from ProductData where ProductData.ManufacturersId='{0}' and ModelNum like '%{1}%' {2}   ", ManufacturersId, value, shopWhere));
                        strWhere.Append(string.Format(" union  select Name from ProductData where ProductData.ManufacturersId='{0}' and Name like '%{1}%' {2}) tab ", ManufacturersId, value, shopWhere));
                    }
                    else
                    {
                        // This branch filters on IsPutaway = 1 and the search text only;
                        // ManufacturersId is passed but the format has no {0}, so it is not part
                        // of the query.
                        strWhere.Append(string.Format(" select Name from ( select ModelNum as Name from ProductData where IsPutaway = 1 and ModelNum like '%{1}%'   {2}  ", ManufacturersId, value, shopWhere));
                        strWhere.Append(string.Format(" union  select Name from ProductData where IsPutaway = 1 and Name like '%{1}%' {2}) tab ", ManufacturersId, value, shopWhere));
                    }
                }
                else
                {
                    //供应商销售员
                    if (isSupplier)
                    {
                        strWhere.Append(string.Format("select Name from( select ModelNum as Name from ProductData   where ProductData.ManufacturersId='{0}' and ModelNum like '%{1}%' {2} ", ManufacturersId, value, shopWhere));
                        strWhere.Append(string.Format(" union  select Name from ProductData  where ProductData.ManufacturersId='{0}' and Name like '%{1}%' {2})tab ", ManufacturersId, value, shopWhere));
                    }
                    else
                    {
                        strWhere.Append(string.Format("select Name from( select ModelNum as Name from ProductData   where ProductData.ManufacturersId='{0}' and IsPutaway = 1 and ModelNum like '%{1}%' {2} ", ManufacturersId, value, shopWhere));
                        strWhere.Append(string.Format(" union  select Name from ProductData  where ProductData.ManufacturersId='{0}' and IsPutaway = 1 and Name like '%{1}%' {2})tab ", ManufacturersId, value, shopWhere));
                    }
                }


            }
            else
            {
                // With no customer record, ManufacturersId keeps the value passed in (customerId
                // for non-suppliers) and isSupplier alone chooses whether unlisted products are
                // included.
                if (isSupplier) //供应商销售员
                {
                    strWhere.Append(string.Format("select Name from( select ModelNum as Name from ProductData   where ProductData.ManufacturersId='{0}' and ModelNum like '%{1}%' {2} ", ManufacturersId, value, shopWhere));
                    strWhere.Append(string.Format(" union  select Name from ProductData  where ProductData.ManufacturersId='{0}' and Name like '%{1}%' {2})tab ", ManufacturersId, value, shopWhere));
                }
                else
                {
                    strWhere.Append(string.Format("select Name from( select ModelNum as Name from ProductData   where ProductData.ManufacturersId='{0}' and IsPutaway = 1 and ModelNum like '%{1}%' {2} ", ManufacturersId, value, shopWhere));
                    strWhere.Append(string.Format(" union  select Name from ProductData  where ProductData.ManufacturersId='{0}' and IsPutaway = 1 and Name like '%{1}%' {2})tab ", ManufacturersId, value, shopWhere));
                }
            }
            // The union removes duplicate names, so a model number equal to some product's name
            // appears once. The query goes to the data layer with " Name desc " as the ordering
            // and 2000 and 1 as the last two arguments.
            dt = new ProductDataBll(dbkey).GetProductDataTableList(Guid.Empty, strWhere.ToString(), " Name desc ", 2000, 1);
            if (dt != null && dt.Rows.Count > 0)
            {
                return JsonConvert.SerializeObject(dt);
            }
            // No rows gives an empty string rather than "[]", so callers must handle both.
            return string.Empty;
        }
        /// <summary>
        /// 产品搜索提示V2
        /// </summary>
        /// <param name="dbkey">厂家收款账号</param>
        /// <param name="value">搜索值</param>
        /// <param name="manufacturersId">供应商客户ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="isSupplier">是否供应商</param>
        /// <param name="shopAffidataId">分享微店ID</param>
        /// <returns>产品列表</returns>
        public string GetSelectValueNew(string dbkey, string value, string manufacturersId, string customerId, bool isSupplier, string shopAffidataId)
        {
            // retSize caps the suggestions returned.
            int retSize = 20;
            List<object> prolist = new List<object>();

            try
            {
                Guid cid = Guid.Empty;
                if (!isSupplier)
                {
                    cid = Transform.TransGuid(customerId);
                }
                else
                {
                    // Suppliers are looked up by manufacturersId, everyone else by customerId; the
                    // cached list is then keyed by the record's ManufacturersId, or by the
                    // looked-up id itself when no record exists.
                    cid = Transform.TransGuid(manufacturersId);
                }
                BraveRel.Model.CustomerData customer = new BraveRel.BLL.CustomerData(dbkey).GetModel(cid);
                if (customer != null)
                {
                    cid = customer.ManufacturersId;
                }
                List<string> prolistall = RedisBll.GetSearchProductTips(dbkey, cid);

                // Matching is a case-insensitive substring test, then sorted and cut to retSize.
                // Example: cached ["pen-b","cup","pen-a"] with value "PEN" gives pen-a and pen-b.
                // A null value or a null list throws here and ends in the catch.
                List<string> listret = prolistall.Where(t => t.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0 //不区分大小写
                ).OrderBy(t => t).Take(retSize).ToList();

                for (int i = 0; i < listret.Count; i++)
                {
                    // Ids are 1-based positions in the sorted result: pen-a gets 1, pen-b gets 2.
                    IdName<int, string> ret = new IdName<int, string>(i + 1, listret[i]);
                    prolist.Add(ret);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and whatever was added so far is serialized, usually "[]".
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(prolist);
        }
        #endregion
        #region 询产品库存
        /// <summary>
        /// 询产品库存
        /// </summary>
        /// <param name="dbkey">厂家收款账号</param>
        /// <param name="customerId">会员ID</param>
        /// <param name="Pid">产品ID</param>
        /// <param name="stockRoomId">仓库ID</param>
        /// <returns>可用库存</returns>
        public decimal GetInventoryCount(string dbkey, string customerId, string Pid, string stockRoomId)
        {
            // customerId must name an existing customer, as its ManufacturersId and ParentId are
            // read without a null check.
            var customer = new BraveRel.BLL.CustomerData(dbkey).GetModel(Guid.Parse(customerId));
            Guid stockRoomGuid = Guid.Empty;
            if (!string.IsNullOrEmpty(stockRoomId))
            {
                // An empty stockRoomId is sent as Guid.Empty.
                stockRoomGuid = Guid.Parse(stockRoomId);
            }

            return new StockBll(dbkey).GetStockQty(
                customer.ManufacturersId,
                customer.ParentId,
                Pid.TransInt64(),
                stockRoomGuid);
        }
        #endregion

        #region 获取挂载量

        /// <summary>
        /// 获取挂载量
        /// </summary>
        /// <param name="dbkey">厂家收款账号</param>
        /// <param name="mid">平台收款账号ID</param>
        /// <param name="cid">会员ID</param>
        /// <param name="StockQty">库存量</param>
        /// <returns>货期说明</returns>
        public string GetCargoPeriodContent(string dbkey, string mid, string cid, decimal StockQty)
        {
            // The lead-time setting is read only when it is enabled for this mid and cid pair;
            // both must be GUID text.
            if (new SystemSettingBll(dbkey).IsAllowCargoPeriod(Guid.Parse(mid), Guid.Parse(cid)))
            {
                // Item1 is the stock threshold as text and Item2 the number of days.
                var cargoPeriod = new SystemSettingBll(dbkey).GetCargoPeriod(Guid.Parse(mid), Guid.Parse(cid));
                //若查询库存量小于等于指定数量，则展示该货期说明，否则不显示
                if (!string.IsNullOrEmpty(cargoPeriod.Item1) && StockQty <= cargoPeriod.Item1.TransDecimal())
                {
                    // Example: Item1 "10", Item2 "7": StockQty 5 returns "货期：7天", StockQty 12
                    // returns an empty string.
                    return "货期：" + cargoPeriod.Item2 + "天";
                }

            }

            return string.Empty;
        }

        #endregion

        #region 获取产品规格
        /// <summary>
        /// 获取产品规格
        /// </summary>
        /// <param name="mid">平台收款账号ID</param>
        /// <param name="affidataId">关联ID</param>
        /// <param name="customerId">会员ID</param>
        /// <param name="pid">产品ID</param>
        /// <param name="SpecData">规格数据</param>
        /// <returns>规格数据</returns>
        public string GetProductSpecData(string mid, string affidataId, string customerId, string pid, string SpecData)
        {
            // The database is found from the platform account mid, not passed in as in the other
            // methods.
            string DBkey = new AccountBll().GetDbName(Guid.Parse(mid));
            BraveRel.Model.ProductData pm = new BraveRel.BLL.ProductData(DBkey).GetModel(pid.TransInt64());
            if (pm == null)
            {
                return string.Empty;
            }
            // A fresh object carrying only Id and AffiliationId is filled by SetProductSpecData
            // and serialized, so the JSON holds that and not the full stored product.
            BraveRel.Model.ProductData product = new BraveRel.Model.ProductData();
            product.Id = pid.TransInt64();
            product.AffiliationId = pm.AffiliationId;
            var cm = new BraveRel.BLL.CustomerData(DBkey).GetModel(customerId.TransGuid());
            //厂商是没有关联ID的，这里需要处理一下
            affidataId = string.IsNullOrEmpty(affidataId) ? mid : affidataId;
            if (cm == null)
            {
                cm = new BraveRel.Model.CustomerData();
                cm.ParentId = affidataId.TransGuid();
                cm.ManufacturersId = mid.TransGuid();
            }

            // The final true and the raw SpecData text are forwarded unchanged.
            SetProductSpecData(cm.ManufacturersId, cm.ParentId, cm.Id, product, SpecData, true);
            return JsonConvert.SerializeObject(product);
        }
        #endregion

        #region 产品明细V2
        /// <summary>
        /// 产品明细V2
        /// </summary>
        /// <param name="paramJson">参数JSON</param>
        /// <returns>产品明细</returns>
        public string GetProductDetailNew(string paramJson)
        {
            try
            {
                productDetail paramModel = JsonConvert.DeserializeObject<productDetail>(paramJson);

                // A JSON literal null deserializes to null and falls through to the empty result.
                if (paramModel != null)
                {
                    //get请求，IsReturn：true
                    return ((IProduct)new ProductService()).GetProductDetail(paramModel.mid, paramModel.customerId,
                        paramModel.pid, paramModel.SpecData, paramModel.affid, paramModel.imgUrl,
                        true, paramModel.liveId.TransInt64(), paramModel.IsSeachNoStartSalesPresell,
                        paramModel.Source, paramModel.roomId.TransInt32());
                }
            }
            catch (Exception e)
            {
                // Malformed JSON or a failure inside GetProductDetail is logged, and an empty
                // string is returned.
                ExceptionHandler.HandleException(e);
            }
            return string.Empty;
        }
        #endregion
    }
}
