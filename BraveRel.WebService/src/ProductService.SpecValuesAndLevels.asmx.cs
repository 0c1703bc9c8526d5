/*
 * Builds the spec name and value lists for a product, marks which spec values cannot be chosen,
 * and reads and saves a product's per-customer and per-level ordering settings and custom items.
 * getSpeValueList and getSpeValueList2 return one list of Spec per spec name, and getPSpeValue
 * returns a flat list for one product; every Spec starts with isrelease true.
 * CheckIsReleaseSpeValue then compares the product's own values with each alternative value and
 * clears isrelease where no usable product has that combination. getSpeValueList2 returns the
 * affiliation product list through an out parameter of the same type that CheckIsReleaseSpeValue
 * takes as its last argument. The save methods check the ProductDataPower permission, find a
 * released record by its key columns, update it or create one with a new id, and return a
 * ReturnData serialized as JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        #region 检测是否标识不能选择的规格

        /// <summary>
        /// Clears isrelease on alternative spec values that lead to no usable product. For each
        /// value the product has, it keeps the product's values for all other spec names and swaps
        /// in each other value of the same name. It then looks in specData for a product with rows
        /// for all those ids. Example: the product is Red+M and the colour group is [Red, Blue].
        /// Blue is tested with ids [M, Blue] and needs a product with 2 matching rows when
        /// spenameList has 2 names, and that product must be in affiliationproList.
        /// </summary>
        private void CheckIsReleaseSpeValue(DataTable specData, Model.ProductData productModel, List<object> spenameList, List<Model.ProductData> affiliationproList)
        {
            // If the product has no spec groups or no own values, no flag is changed.
            if (productModel.ProductSpecdateList != null && productModel.ProductSpecdateList.Count > 0 && productModel.ProductSpecValueList != null && productModel.ProductSpecValueList.Count > 0)
            {
                // A product qualifies only when its count of matching rows equals this number of
                // spec names.
                int spenameCount = spenameList.Count;

                try
                {
                    // The table is converted once, so the LINQ queries inside the nested loops run
                    // over typed ProductSpecData items.
                    IList<Model.ProductSpecData> tempSpecData = DataTableHelper.DataTableToList<Model.ProductSpecData>(specData);

                    // Each entry of ProductSpecdateList is a List<object> of Spec for one spec
                    // name. The typed copies hold the same Spec objects, so flags set below can be
                    // seen through productModel.
                    List<List<Spec>> dzuheSpec = new List<List<Spec>>();
                    List<Spec> temporaryList = null;
                    for (int i = 0; i < productModel.ProductSpecdateList.Count; i++)
                    {
                        temporaryList = new List<Spec>();
                        foreach (Spec item in (List<object>)productModel.ProductSpecdateList[i])
                        {
                            temporaryList.Add(item);
                        }
                        dzuheSpec.Add(temporaryList);
                    }

                    List<Spec> temporaryProductList = new List<Spec>();
                    // The product's own value for each spec name. An element that is not a Spec
                    // throws here and is handled by the catch.
                    for (int i = 0; i < productModel.ProductSpecValueList.Count; i++)
                    {
                        temporaryProductList.Add((Spec)productModel.ProductSpecValueList[i]);
                    }

                    List<string> prootherspecidList = new List<string>();

                    foreach (var prospevalueitem in temporaryProductList)
                    {
                        /*
                         判断除该规格外的其他所有规格组合，看是否保存使用过
                         若已保存使用过，继续判断该规格
                         若未保存使用过，标识该规格为不能选择
                         */
                        prootherspecidList = temporaryProductList.Where(pp => pp.specnameId != prospevalueitem.specnameId).Select(pp => pp.id).ToList();            //除该供应链规格名称外的其他规格值id

                        // Only the group for the current value's spec name is scanned. A group is
                        // identified by the specnameId of its first element, so an empty group is
                        // skipped.
                        foreach (var zuhe in dzuheSpec)
                        {
                            if (zuhe.Count > 0 && zuhe[0].specnameId == prospevalueitem.specnameId)
                            {
                                // The product's own value is not tested; only the values it could
                                // be switched to.
                                foreach (var zuheitem in zuhe.Where(a => a.id != prospevalueitem.id))
                                {
                                    // A new copy for each alternative keeps prootherspecidList
                                    // unchanged for the next alternative.
                                    List<string> tempprootherspecidList = new List<string>();
                                    tempprootherspecidList.AddRange(prootherspecidList);
                                    tempprootherspecidList.Add(zuheitem.id);
                                    // For each product, counts how many of its spec rows carry one
                                    // of the ids in the combination.
                                    var querySpec = tempSpecData.Where(prospec => tempprootherspecidList.Contains(prospec.SpecValueIdStr)).GroupBy(prospec => prospec.ProductId).Select(gpprospec => new { productid = gpprospec.Key, cout = gpprospec.Count() });
                                    // A count equal to spenameCount means the product has a row
                                    // for every id in the combination. The first such product is
                                    // used.
                                    var pro = querySpec.FirstOrDefault(item => item.cout == spenameCount);
                                    // No product holds this combination, so the alternative cannot
                                    // be selected.
                                    if (pro == null)
                                    {
                                        zuheitem.isrelease = false;
                                    }
                                    else if (affiliationproList.FirstOrDefault(a => a.Id == pro.productid) == null)
                                    {
                                        // A product exists but is not one of the affiliation
                                        // products, so the alternative is also unavailable.
                                        // Nothing in this loop sets isrelease back to true.
                                        zuheitem.isrelease = false;
                                    }

                                }
                            }
                        }

                    }
                }
                catch (Exception e)
                {
                    // Both a message and the exception are logged, then the error is swallowed.
                    // Flags set before the failure stay as they are.
                    ExceptionHandler.HandleException("标识不能选择的规格值出错");
                    ExceptionHandler.HandleException(e);
                }
            }
        }
        #endregion

        #region 根据关联组织id获取
        /// <summary>
        /// Builds one list of Spec per entry of speNamelist. The values come from released spec
        /// rows of the product's affiliation, kept only when their product is in the affiliation
        /// product list, which is returned through affiliationproList. Index i of the result
        /// belongs to speNamelist[i].
        /// </summary>
        private List<object> getSpeValueList2(string dbkey, string manufacturersId, string affidataId, string customerId, long productId, List<object> speNamelist, out List<Model.ProductData> affiliationproList)
        {
            List<object> speValueList = new List<object>();
            // The product record supplies AffiliationId, which is used for both the affiliation
            // product lookup and the spec query.
            Model.ProductData productModel = new ProductDataBll(dbkey).GetModel(productId);
            var fromguidid = Transform.TransGuid(manufacturersId);
            var toguidid = Transform.TransGuid(affidataId);
            var custguidid = Transform.TransGuid(customerId);
            affiliationproList = this.GetAffiliationProductList(fromguidid, toguidid, custguidid, productModel.AffiliationId);
            // Rows are sorted by name order and then value order, and that order carries through
            // to each value list.
            var speColorDatalist = new ProductSpecDataBll(dbkey).GetListFromView(string.Format("[AffiliationId]='{0}' AND [Release]=1", productModel.AffiliationId), "NameOrderIndex,ValueOrderIndex ASC");
            if (speColorDatalist != null && speColorDatalist.Count > 0)
            {
                // The group join with DefaultIfEmpty, followed by dropping rows with a null
                // product, keeps only spec rows whose ProductId is in affiliationproList, in their
                // original order.
                speColorDatalist = (from spec in speColorDatalist
                                    join product in affiliationproList
                                    on spec.ProductId equals product.Id
                                    into emptyproduct
                                    from product in emptyproduct.DefaultIfEmpty()
                                    select new { Spec = spec, Product = product })
        .Where(sp => sp.Product != null).Select(sp => sp.Spec).ToList();
            }
            // GroupBy keeps source order inside each group, so each spec name's values stay sorted
            // by ValueOrderIndex.
            Dictionary<long, List<Model.ProductSpecData>> specNameAndSpecValueList = speColorDatalist.GroupBy(x => x.SpecNameId).ToDictionary(x => x.Key, x => x.ToList());
            for (int i = 0; i < speNamelist.Count; i++)
            {
                // Spec name ids arrive as strings and are converted to match the numeric
                // SpecNameId keys.
                long specnameid = Transform.TransInt64(((Spec)speNamelist[i]).id);
                List<object> tempspeValueList = new List<object>();
                List<Model.ProductSpecData> specValue = null;
                if (specNameAndSpecValueList.TryGetValue(specnameid, out specValue))
                {
                    foreach (Model.ProductSpecData item in specValue)
                    {
                        string specvalueId = item.SpecValueIdStr;
                        string specValuename = item.SpecValue;
                        // A value id can appear on several product rows. The CkSpecValueIsExists
                        // test against the list built so far decides whether this row adds a new
                        // Spec.
                        if (CkSpecValueIsExists(tempspeValueList, specvalueId))
                        {
                            Spec specItem = new Spec();
                            specItem.id = specvalueId;
                            specItem.value = specValuename;
                            specItem.specnameId = specnameid.ToString();
                            // Every value starts as selectable; CheckIsReleaseSpeValue can clear
                            // this flag later.
                            specItem.isrelease = true;
                            tempspeValueList.Add(specItem);
                        }
                    }
                }
                // The list is added even when it is empty, so positions line up with speNamelist.
                speValueList.Add(tempspeValueList);
            }
            return speValueList;
        }
        #endregion
        #region 获取产品的规格值列表
        /// <summary>
        /// 获取产品的规格值列表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="isMovePutaway">是否生成上架用的规格</param>
        /// <param name="speNamelist"></param>
        /// <returns></returns>
        private List<object> getSpeValueList(DataTable dt, bool isMovePutaway, List<object> speNamelist, string affiliationId = "", string customerId = "", bool isAgency = false, string dbkey = "")
        {
            // Has the same per-name shape as getSpeValueList2, but reads from a table passed in by
            // the caller and filters by the spec ids from GetCheckSpecDataList instead of by
            // affiliation products.
            List<object> speValueList = new List<object>();
            // Setting the sort changes the caller's DefaultView. ToTable then returns a new sorted
            // table, and the rest of the method reads that table.
            dt.DefaultView.Sort = "ValueOrderIndex ASC";
            dt = dt.DefaultView.ToTable();
            //获取商品库Release=0的数据
            Dictionary<string, string> dic = null;
            // With no affiliationId, dic stays null and checkSpecValue lets every value through.
            if (!string.IsNullOrEmpty(affiliationId))
            {
                //规格管理排序
                ProductSpecDataBll specbll = new ProductSpecDataBll(dbkey);
                dic = specbll.GetCheckSpecDataList(affiliationId, customerId, isAgency, 0, isMovePutaway);
            }
            for (int i = 0; i < speNamelist.Count; i++)
            {
                Spec specItemName = (Spec)speNamelist[i];
                List<object> tempspeValueList = new List<object>();
                // Rows are selected by SpecNameId text, with the spec name id quoted into the
                // filter expression.
                DataRow[] specvalueItem = dt.Select(string.Format("SpecNameId='{0}'", specItemName.id));
                if (specvalueItem != null && specvalueItem.Length > 0)
                {
                    foreach (DataRow item in specvalueItem)
                    {
                        // Columns are read by position: 7 holds the spec value id, 2 the value
                        // text and 6 the spec name id. Rows with an empty value id are skipped.
                        if (!string.IsNullOrEmpty(item[7].ToString()))
                        {
                            // Values whose id is a key of dic are left out.
                            if (checkSpecValue(dic, item[7].ToString()))
                            {
                                string specvalueId = item[7].ToString();
                                string specValuename = item[2].ToString();
                                string specnameid = item[6].ToString();   //规格名称ID

                                if (CkSpecValueIsExists(tempspeValueList, specvalueId))
                                {
                                    Spec specItem = new Spec();
                                    specItem.id = specvalueId;
                                    specItem.value = specValuename;
                                    specItem.specnameId = specnameid;
                                    specItem.isrelease = true;
                                    tempspeValueList.Add(specItem);
                                }
                            }
                        }
                    }
                }
                // One list is added for each name, even when it is empty, so indexes match
                // speNamelist.
                speValueList.Add(tempspeValueList);
            }
            return speValueList;
        }
        #region 检查规格是否保存备用
        /// <summary>
        /// Returns false when specid equals a key of dic, and true otherwise, including when dic is
        /// null. Keys are compared one by one with string equality.
        /// </summary>
        private bool checkSpecValue(Dictionary<string, string> dic, string specid)
        {
            if (dic != null)
                foreach (var item in dic)
                {
                    if (item.Key == specid)
                    {
                        return false;
                    }
                }
            return true;
        }
        #endregion
        #endregion
        #region 获取指定产品的规格值组
        /// <summary>
        /// 获取指定产品的规格值组
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="specNames"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        private List<object> getPSpeValue(DataTable dt, List<object> specNames, string pid)
        {
            // Unlike the two list builders, returns a flat list of Spec for one product. Values
            // are grouped in specNames order and sorted by ValueOrderIndex within each name, and
            // duplicates are not checked.
            List<object> speValueList = new List<object>();
            // Sorting changes the caller's DefaultView; the method reads the sorted copy.
            dt.DefaultView.Sort = "ValueOrderIndex ASC";
            dt = dt.DefaultView.ToTable();
            for (int i = 0; i < specNames.Count; i++)
            {
                Spec specName = (Spec)specNames[i];
                // Rows are matched by the spec name text (specName.value), not by its id, together
                // with the product id.
                DataRow[] dr = dt.Select(string.Format("SpecName='{0}' and ProductId='{1}'", specName.value, pid));
                foreach (DataRow item in dr)
                {
                    // A row is used only when it has both a value text (column 2) and a value id
                    // (column 7).
                    if (!string.IsNullOrEmpty(item[2].ToString()) && !string.IsNullOrEmpty(item[7].ToString()))
                    {
                        string specValuename = item[2].ToString();
                        string specvalueId = item[7].ToString();

                        Spec specItem = new Spec();
                        specItem.id = specvalueId;
                        specItem.value = specValuename;
                        specItem.specnameId = item[6].ToString();
                        specItem.isrelease = true;
                        speValueList.Add(specItem);
                    }
                }
            }
            return speValueList;
        }
        #endregion
        #region 获取产品客户关系
        /// <summary>
        /// Turns customer relation rows into view models with the customer's name and the
        /// supplier's price-name settings. A null or empty list gives an empty result.
        /// </summary>
        private List<View_ProductCustomerMid> GetProductCustomermid(string dbkey, List<Model.Product_customer_mid> list, string manuId)
        {
            SystemSettingBll systemsetting = new SystemSettingBll(dbkey);
            CustomerDataBll customerBll = new CustomerDataBll(dbkey);
            List<View_ProductCustomerMid> mlist = new List<View_ProductCustomerMid>();
            if (list != null && list.Count > 0)
            {
                Model.CustomerData customer = new Model.CustomerData();
                for (int i = 0; i < list.Count; i++)
                {
                    View_ProductCustomerMid model = new View_ProductCustomerMid();
                    model.Id = list[i].Id.ToString();
                    // One customer lookup per row; a missing customer gives an empty name.
                    customer = customerBll.GetModel(list[i].CustomerId);
                    model.CustomerName = customer != null ? customer.CustomerName : string.Empty;
                    model.IsOrder = list[i].IsOrder;
                    model.OrderPrice = list[i].OrderPrice;


                    model.IsAllowPriceName = list[i].IsAllowPriceName;
                    // Guid.Parse throws FormatException when manuId is not a GUID. Both settings
                    // are read again on every row for the same id.
                    model.IsSystemPriceAllow = systemsetting.IsUsePriceName(Guid.Parse(manuId));
                    model.PriceName = systemsetting.PriceName(Guid.Parse(manuId));
                    mlist.Add(model);
                }
            }

            return mlist;
        }

        /// <summary>
        /// Creates or updates one product's ordering settings for one customer. The record is
        /// looked up by product, manufacturer and customer ids with Release=1. A found record has
        /// its order flag, price, counts and price-name flag overwritten; otherwise a new released
        /// record with a fresh id is built.
        /// </summary>
        string IProduct.SaveProcut_CustomerMidData(string dbkey, string pid, string ManufacturesId, string customerId, bool isOrder, string orderPrice, int maxOrderCount, int minOrderCount, bool isPriceName, string sysUserId)
        {
            ReturnData rdmodel = new ReturnData();
            // Only the permission check replaces this message; the outcome of the save is reported
            // through Result.
            rdmodel.Message = "保存失败";

            try
            {
                var account = new Account();
                // The permission check comes first, so a user without ProductDataPower never
                // reaches the database lookup.
                if (!account.isCheckPower(dbkey, sysUserId, (int)UserSystemPower.ProductDataPower))
                {
                    rdmodel.Message = "没有该操作权限";
                    return Newtonsoft.Json.JsonConvert.SerializeObject(rdmodel);
                }

                // Each id string goes through EscapeSqlValue before it is placed in the filter
                // text.
                Model.Product_customer_mid pcmModel = new BLL.Product_customer_mid(dbkey).GetModel(string.Format(" ProductId='{0}' and ManufacturersId='{1}' and CustomerId='{2}' and Release=1 ", EscapeSqlValue(pid), EscapeSqlValue(ManufacturesId), EscapeSqlValue(customerId)));
                if (pcmModel != null)
                {
                    pcmModel.IsOrder = isOrder;
                    pcmModel.OrderPrice = Transform.TransDecimal(orderPrice);
                    pcmModel.MinOrderCount = minOrderCount;
                    pcmModel.MaxOrderCount = maxOrderCount;
                    pcmModel.IsAllowPriceName = isPriceName;
                }
                else
                {
                    pcmModel = new Model.Product_customer_mid();
                    pcmModel.Id = GetRandomId.CreateModelId();
                    pcmModel.ManufacturersId = Transform.TransGuid(ManufacturesId);
                    // long.Parse throws on a pid that is not a number. The catch logs it, and
                    // Result keeps its default.
                    pcmModel.ProductId = long.Parse(pid);
                    pcmModel.CustomerId = Transform.TransGuid(customerId);
                    pcmModel.IsOrder = isOrder;
                    pcmModel.MaxOrderCount = maxOrderCount;
                    pcmModel.MinOrderCount = minOrderCount;
                    pcmModel.IsAllowPriceName = isPriceName;
                    pcmModel.Release = true;
                    pcmModel.OrderPrice = Transform.TransDecimal(orderPrice);
                }
                // A new BLL instance does the save, and its return value becomes Result.
                rdmodel.Result = new BLL.Product_customer_mid(dbkey).Save(pcmModel);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller still gets the serialized
                // reply.
                ExceptionHandler.HandleException(ex);
            }

            return Newtonsoft.Json.JsonConvert.SerializeObject(rdmodel);
        }

        #endregion
        #region 保存产品和等级关系

        /// <summary>
        /// Does the same create-or-update as SaveProcut_CustomerMidData, but keyed by level: the
        /// record is found by product, manufacturer and LevelId with Release=1, and a new record
        /// stores LevelId through TransInt32. Its parameter order differs: isPriceName comes before
        /// orderPrice, and minOrderCount before maxOrderCount.
        /// </summary>
        string IProduct.SaveProduct_LevelMidData(string dbkey, string pid, string ManufacturesId, string LeveId, bool isOrder, bool isPriceName, string orderPrice, int minOrderCount, int maxOrderCount, string sysUserId)
        {
            ReturnData rdmodel = new ReturnData();
            rdmodel.Message = "保存失败";
            try
            {
                var account = new Account();
                if (!account.isCheckPower(dbkey, sysUserId, (int)UserSystemPower.ProductDataPower))
                {
                    rdmodel.Message = "没有该操作权限";
                    return Newtonsoft.Json.JsonConvert.SerializeObject(rdmodel);
                }
                Model.Product_level_mid pcmModel = new BLL.Product_level_mid(dbkey).GetModel(string.Format(" ProductId='{0}' and ManufacturersId='{1}' and LevelId='{2}' and Release=1 ", EscapeSqlValue(pid), EscapeSqlValue(ManufacturesId), EscapeSqlValue(LeveId)));
                if (pcmModel != null)
                {
                    pcmModel.IsOrder = isOrder;
                    pcmModel.OrderPrice = Transform.TransDecimal(orderPrice);
                    pcmModel.MinOrderCount = minOrderCount;
                    pcmModel.MaxOrderCount = maxOrderCount;
                    pcmModel.IsAllowPriceName = isPriceName;
                }
                else
                {
                    pcmModel = new Model.Product_level_mid();
                    pcmModel.Id = GetRandomId.CreateModelId();
                    pcmModel.ManufacturersId = Transform.TransGuid(ManufacturesId);
                    pcmModel.ProductId = long.Parse(pid);
                    pcmModel.LevelId = Transform.TransInt32(LeveId);
                    pcmModel.IsOrder = isOrder;
                    pcmModel.MaxOrderCount = maxOrderCount;
                    pcmModel.MinOrderCount = minOrderCount;
                    pcmModel.IsAllowPriceName = isPriceName;
                    pcmModel.Release = true;
                    pcmModel.OrderPrice = Transform.TransDecimal(orderPrice);
                }
                rdmodel.Result = new BLL.Product_level_mid(dbkey).Save(pcmModel);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(rdmodel);
        }
        #endregion
        #region 获取产品等级信息
        /// <summary>
        /// 获取产品等级信息
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pid"></param>
        /// <param name="LevelId"></param>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        public string GetProductLevelInfo(string dbkey, string pid, string LevelId, string ManufacturersId)
        {
            // A missing database key or supplier id returns an empty string instead of JSON.
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(ManufacturersId))
            {
                return string.Empty;
            }
            List<View_ProductLevelMid> levelList = new List<View_ProductLevelMid>();
            //根据dbnaem获取MID
            var manuId = GetMIdByDbname(dbkey);
            //获取供应链对客户的销售政策价格和成本价
            var mpmcop = new ProductDataBll(dbkey).GetProductMarketCostOrderPrice(manuId, Transform.TransGuid(ManufacturersId), Guid.Empty, Transform.TransInt64(pid));
            // If there is no price record, or its ProductId is not positive, there is nothing to
            // price, so an empty string is returned.
            if (mpmcop == null || mpmcop.ProductId <= 0)
            {
                return string.Empty;
            }
            // The market and cost prices found above are used to compute each level's order price.
            levelList = GetProductLevelmid(dbkey, pid, LevelId, ManufacturersId, string.Empty, mpmcop.MarketPrice, mpmcop.CostPrice);
            if (levelList != null)
                return Newtonsoft.Json.JsonConvert.SerializeObject(levelList);
            return string.Empty;
        }
        #endregion
        #region 根据dbname获取MID
        /// <summary>
        /// Maps a database name to its MID by searching the account database list. Only the first
        /// matching row is used, and Guid.Empty is returned when no row matches or the lookup
        /// throws.
        /// </summary>
        public Guid GetMIdByDbname(string dbName)
        {
            Guid guidId = Guid.Empty;
            try
            {
                var accountBLL = new AccountBll();
                DataRow[] rows = accountBLL.GetDBList().Select(string.Format("DbName='{0}'", EscapeSqlValue(dbName)));
                if (rows.Length > 0)
                {
                    guidId = Transform.TransGuid(rows[0]["MID"].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return guidId;
        }
        #endregion

        #region 供应链多等级接口
        /// <summary>
        /// Lists every level of the supplier with no product, level or user filter. Market and cost
        /// prices of 0 are passed to the order price calculation.
        /// </summary>
        public string GetProductLeveData(string dbkey, string ManufacturersId)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(GetProductLevelmid(dbkey, string.Empty, string.Empty, ManufacturersId, string.Empty, 0, 0));
        }

        /// <summary>
        /// Builds one view model per level of the supplier. Each model holds the product's stored
        /// order settings and, when none is stored, a computed order price. manuId comes from dbkey
        /// and manuid from ManufacturersId, and both are passed to GetProductLevelMid.
        /// </summary>
        private List<View_ProductLevelMid> GetProductLevelmid(string dbkey, string pid, string LeveId, string ManufacturersId, string sysUserId, decimal marketPrice, decimal costPrice)
        {

            SystemSettingBll systemsetting = new SystemSettingBll(dbkey);
            BLL.LevelData levelDataBll = new BLL.LevelData(dbkey);
            ProductDataBll productDataBLL = new ProductDataBll(dbkey);
            BLL.StaffData staffbll = new BLL.StaffData(dbkey);
            //根据dbnaem获取MID   门户SASS下的供应链ID
            var manuId = GetMIdByDbname(dbkey);
            Guid manuid = Transform.TransGuid(ManufacturersId);
            var distriCommBLL = new DistributionCommissionBll(dbkey);
            var distriCommModel = distriCommBLL.GetModel(string.Format("CustomerId='{0}' AND Release=1", manuid));
            // A missing commission record counts as switched off.
            bool isdistriCommission = distriCommModel?.Switch ?? false;

            List<View_ProductLevelMid> mlist = new List<View_ProductLevelMid>();
            List<Model.LevelData> levelList = new List<Model.LevelData>();
            // When a level id is given, only that level is read, with no distribution filter and
            // no ordering.
            if (!string.IsNullOrEmpty(LeveId))
            {
                levelList = levelDataBll.GetModelList(string.Format(" ManufacturersId='{0}' and Id='{1}'", manuid, EscapeSqlValue(LeveId)));
            }
            else
            {
                //如果供应链不启用分销模式，则过滤掉分销等级
                //不启用分销佣金的情况下过滤分销等级 --> 角色等级
                //标识分销佣金等级是用LevelCode来决定的,code为distribution即为分销等级
                levelList = levelDataBll.GetModelList(string.Format(" ManufacturersId='{0}' {1} ", manuid, isdistriCommission ? "" : " AND (LevelCode IS NULL OR LevelCode!='distribution') ")).OrderBy(a => a.OrderIndex).ToList();
            }
            Model.Product_level_mid productLevelMid = null;
            // When a staff record is found for sysUserId and its LevelIds is not empty, it limits
            // which levels are returned.
            var staffmodel = staffbll.GetModel(Transform.TransGuid(sysUserId));
            for (int i = 0; i < levelList.Count; i++)
            {
                //等级权限过滤
                if (staffmodel != null)
                {
                    if (!string.IsNullOrEmpty(staffmodel.LevelIds))
                    {
                        // Levels whose id text does not occur in LevelIds are skipped.
                        if (!staffmodel.LevelIds.Contains(levelList[i].Id.ToString()))
                        {
                            continue;
                        }
                    }
                }
                View_ProductLevelMid model = new View_ProductLevelMid();
                model.Id = levelList[i].Id.ToString();
                // The level is read again by id only to get its name; an unknown id gives an empty
                // name.
                var level = levelDataBll.GetModel(levelList[i].Id);
                model.LevelName = level != null ? level.Name : string.Empty;

                model.DiscountRatio = levelList[i].DiscountRatio;
                model.Multiple = levelList[i].Multiple;
                // Read on every iteration and passed to both pricing calls below.
                var isstandardsaleprice = systemsetting.SalePriceSetting(manuid);   //true:标准售价，false:普通售价
                var productid = Transform.TransInt64(pid);
                productLevelMid = productDataBLL.GetProductLevelMid(manuId, manuid, isstandardsaleprice, levelList[i], productid, marketPrice, costPrice);
                if (productLevelMid == null)
                {
                    // The defaults allow ordering without a price name and leave OrderPrice at 0,
                    // which triggers the computed price below.
                    productLevelMid = new Model.Product_level_mid() { IsOrder = true, IsAllowPriceName = false };
                }
                model.IsOrder = productLevelMid.IsOrder;
                model.OrderPrice = productLevelMid.OrderPrice;
                model.MaxOrderCount = productLevelMid.MaxOrderCount;
                model.MinOrderCount = productLevelMid.MinOrderCount;
                model.IsAllowPriceName = productLevelMid.IsAllowPriceName;
                model.IsSystemPriceAllow = systemsetting.IsUsePriceName(manuid);
                model.PriceName = systemsetting.PriceName(manuid);
                // A stored price of 0 counts as unset, so the price is computed from the level's
                // settings and the given market and cost prices.
                if (model.OrderPrice == 0)
                {
                    model.OrderPrice = productDataBLL.GetProductLevelOrderPrice(isstandardsaleprice, levelList[i], marketPrice, costPrice);
                }
                mlist.Add(model);
            }
            return mlist;
        }

        #endregion

        #region 获取产品定制规格列表
        /// <summary>
        /// Returns the product's custom items as JSON, sorted by OrderIndex ascending.
        /// </summary>
        string IProduct.GetProductCustomerItemDataList(string dbkey, string pid, string sysUserId)
        {
            BLL.ProductCustomItemData customItemDataBLL = new BLL.ProductCustomItemData(dbkey);
            return Newtonsoft.Json.JsonConvert.SerializeObject(customItemDataBLL.GetModelList(string.Format(" ProductId='{0}'", EscapeSqlValue(pid))).OrderBy(a => a.OrderIndex).ToList());
        }
        #endregion

        #region 保存产品定制规格
        /// <summary>
        /// Saves custom items sent as a JSON array for one product. Items with an id that belongs
        /// to this product get a new name and value, unknown ids create new released items, and ids
        /// owned by another product are skipped.
        /// </summary>
        string IProduct.SaveProdcutCustomerItemData(string dbkey, string pid, string jsonData, string sysUserId)
        {
            ReturnData rdmodel = new ReturnData();
            rdmodel.Message = "保存失败";
            var account = new Account();
            // This permission check is outside any try block.
            if (!account.isCheckPower(dbkey, sysUserId, (int)UserSystemPower.ProductDataPower))
            {
                rdmodel.Message = "没有该操作权限";
                return Newtonsoft.Json.JsonConvert.SerializeObject(rdmodel);
            }
            BLL.ProductCustomItemData customItemDataBLL = new BLL.ProductCustomItemData(dbkey);
            List<Model.ProductCustomItemData> customItemDataList = new List<Model.ProductCustomItemData>();
            // Deserialization is outside the try, so malformed JSON throws to the caller.
            customItemDataList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Model.ProductCustomItemData>>(jsonData);
            int currentcout = 0;
            // A null or empty list saves nothing and returns the initial reply.
            if (customItemDataList != null && customItemDataList.Count > 0)
            {
                try
                {
                    //求出商品自定义当前最大的值
                    List<Model.ProductCustomItemData> cuItemDList = customItemDataBLL.GetModelList(string.Format(" ProductId='{0}'", EscapeSqlValue(pid))).OrderByDescending(a => a.OrderIndex).ToList();
                    // After the descending sort, the first item has the highest OrderIndex. With
                    // no items, currentcout stays 0.
                    if (cuItemDList != null && cuItemDList.Count > 0)
                    {
                        currentcout = cuItemDList.FirstOrDefault().OrderIndex;
                    }
                    foreach (Model.ProductCustomItemData item in customItemDataList)
                    {
                        var model = customItemDataBLL.GetModel(item.Id);
                        // An id that belongs to another product sets Result to false, and that
                        // item is not saved.
                        if (model != null && model.ProductId != long.Parse(pid))
                        {
                            rdmodel.Result = false;
                            continue;
                        }
                        // An existing item keeps its OrderIndex and Release; only Name and Value
                        // change.
                        if (model != null)
                        {
                            model.Name = item.Name;
                            model.Value = item.Value;
                        }
                        else
                        {
                            model = new Model.ProductCustomItemData();
                            model.Id = GetRandomId.CreateModelId();
                            model.ProductId = long.Parse(pid);
                            model.Name = item.Name;
                            model.Value = item.Value;
                            model.Release = true;
                            // currentcout is not advanced inside the loop, so all new items in one
                            // call get the same index. For example, an existing maximum of 3 gives
                            // every new item 4.
                            model.OrderIndex = currentcout + 1;
                        }
                        // Result is overwritten for each item, so the reply shows the outcome of
                        // the last item handled.
                        rdmodel.Result = (model != null ? customItemDataBLL.Save(model) : false);
                    }
                }
                catch (Exception ex)
                {
                    // An error is logged and ends the loop; the reply keeps the last Result that
                    // was set.
                    ExceptionHandler.HandleException(ex);
                }
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(rdmodel);
        }
        #endregion
    }
}
