/*
 * Builds JSON strings for a product service: single-product detail with unit and price adjustment,
 * a product's custom spec options, supplier product pages, and customer product pages with their
 * record count. The detail methods resolve a spec-specific product id, load the product, switch it
 * to an alternative or cart unit while scaling OldOrderPrice, then attach spec name and custom
 * spec rows. The supplier page method loads one page, then batch-loads promotions, presales, their
 * units and spec text for that page's ids, and merges them into fresh ProductData rows. Most
 * methods catch exceptions, pass them to ExceptionHandler and return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.BLL;
using System.Web.Script.Serialization;

namespace BraveRel.WebService
{
    /// <summary>
    /// 产品服务类
    /// </summary>
    public partial class ProductService :IProduct
    {
        /// <summary>
        /// 获取定制商品
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        /// <param name="pid">商品Id</param>
        /// <param name="SpecData">商品规格</param>
        /// <param name="custmerId">客户Id</param>
        /// <returns></returns>
        string IProduct.GetCustomProductData(string dbkey, string ManufacturersId, string pid, string SpecData, string affid, string custmerId, string specNameId)
        {
            // dic is serialized only on the success path; any exception thrown below skips it and
            // the method returns string.Empty.
            var dic = new Dictionary<string, object>();
            try
            {
                // Each business object is bound to the same dbkey, so every lookup in this call
                // reads the same database.
                ShoppingCartDataBll bll = new ShoppingCartDataBll(dbkey);
                BLL.UnitData unitDataBll = new BLL.UnitData(dbkey);
                CustomerDataBll customerDataBll = new CustomerDataBll(dbkey);
                ProductDataBll productDataBll = new ProductDataBll(dbkey);
                BLL.ProductSpecName productSpecNameBll = new BLL.ProductSpecName(dbkey);
                BLL.ProductSpecCustomData productSpecCustomDataBll = new BLL.ProductSpecCustomData(dbkey);
                // Starts empty so SpecDataList still serializes as an empty array when the spec
                // name allows no custom values.
                List<Model.ProductSpecCustomData> specDatas = new List<Model.ProductSpecCustomData>();
                Model.ProductData productData = null;
                // The parsed request id is kept because pid is overwritten by GetSpecProductId; it
                // is the fallback when that call yields an empty id.
                long reqProductId = Transform.TransInt64(pid);
                Model.SalesPresell salesPresell = null;
                // Without a customer id the product is resolved by ManufacturersId alone, with
                // Guid.Empty for parent and customer ids and a different set of flag arguments
                // from the customer branch.
                if (string.IsNullOrEmpty(custmerId))
                { 
                    // In this branch an empty pid ends the call before any lookup.
                    if (string.IsNullOrEmpty(pid))
                        return string.Empty;
                    
                    // GetSpecProductId maps the requested pid, SpecData and affid to a product id;
                    // salesPresell comes back as an out value that this method does not read
                    // afterwards.
                    pid = GetSpecProductId(dbkey, SpecData, affid,
                        pid, false, Guid.Empty, 
                        Transform.TransGuid(ManufacturersId), Guid.Empty, true, true, true, true, true, out salesPresell);
                    // Example: GetSpecProductId returns "" for pid "1005", so pid becomes "1005"
                    // again from reqProductId.
                    if (string.IsNullOrEmpty(pid))
                        pid = reqProductId.ToString();

                    productData = productDataBll.GetModel(Transform.TransInt64(pid));
                    // Only this branch seeds OldOrderPrice from MarketPrice; the unit conversion
                    // below multiplies whatever value is here.
                    productData.OldOrderPrice = productData.MarketPrice;

                    #region 单位转换
                        // The base unit name is set first; a missing unit record gives an empty
                        // name rather than an exception.
                        var unitData = unitDataBll.GetModel(productData.UnitId);
                        productData.UnitName = unitData != null?unitData.Name: string.Empty;

                        // When the base unit is not enabled, the first enabled alternative is
                        // used, Unit1 before Unit2, and the price is scaled by its conversion;
                        // e.g. MarketPrice 10 and Conversion1 12 give OldOrderPrice 120 in Unit1.
                        if (!productData.IsUnit)
                        {
                            if (productData.IsUnit1)
                            {
                                productData.UnitId = productData.Unit1Id;
                                unitData = unitDataBll.GetModel(productData.Unit1Id);
                                productData.UnitName = unitData != null ? unitData.Name : string.Empty;
                                productData.OldOrderPrice = productData.OldOrderPrice * productData.Conversion1; 
                            }
                            else if (productData.IsUnit2)
                            {
                                productData.UnitId = productData.Unit2Id;
                                unitData = unitDataBll.GetModel(productData.Unit2Id);
                                productData.UnitName = unitData != null ? unitData.Name : string.Empty;
                                productData.OldOrderPrice = productData.OldOrderPrice * productData.Conversion2; 
                            }
                        }
                    #endregion
                }
                else
                {
                    // An unknown customer id ends the call with an empty string.
                    Model.CustomerData customerData = new CustomerDataBll(dbkey).GetModel(Transform.TransGuid(custmerId));
                    if (customerData == null)
                        return string.Empty;

                    // The fifth argument is true only when the customer's ParentId differs from
                    // its ManufacturersId; the customer's own ids replace the Guid.Empty values of
                    // the anonymous branch.
                    pid = GetSpecProductId(dbkey, SpecData, affid,
                        pid, (customerData.ParentId != customerData.ManufacturersId), customerData.ParentId, 
                        customerData.ManufacturersId, customerData.Id, false, false, false, true, true, out salesPresell);
                    if (string.IsNullOrEmpty(pid))
                        pid = reqProductId.ToString();

                    productData = productDataBll.GetModel(Transform.TransInt64(pid));
                    // ProductFiltration is called with the customer's manufacturer, parent and own
                    // id before any unit field of productData is read below.
                    productDataBll.ProductFiltration(customerData.ManufacturersId, customerData.ParentId, customerData.Id, productData);

                    #region 单位转换
                    var unitData = unitDataBll.GetModel(productData.UnitId);
                    productData.UnitName = unitData != null ? unitData.Name : string.Empty;

                    // Looks up this customer's cart row for the resolved product id, not the
                    // requested one, so a spec variant has its own cart state.
                    var shoppingcart = bll.GetModel(String.Format(" customerId='{0}' and ProductId='{1}' ", customerData.Id, Transform.TransInt64(pid)));
                    if (shoppingcart != null)
                    {
                        // CartCount uses UnitCount unless it is zero; e.g. UnitCount 0 and Count 5
                        // give 5, UnitCount 2 and Count 24 give 2.
                        productData.CartCount = shoppingcart.UnitCount == 0 ? shoppingcart.Count : shoppingcart.UnitCount;
                        // A cart row in another unit makes the product show that unit; the price
                        // is scaled only when the cart unit equals an enabled Unit1 or Unit2,
                        // otherwise unit id and name change while OldOrderPrice stays as is.
                        if (shoppingcart.UnitId != productData.UnitId)
                        {
                            var unitData2 = unitDataBll.GetModel(shoppingcart.UnitId);

                            productData.UnitId = shoppingcart.UnitId;
                            productData.UnitName = (!string.IsNullOrEmpty(unitData2.Name)) ? unitData2.Name : string.Empty;

                            if (productData.IsUnit1 && productData.Unit1Id == shoppingcart.UnitId)
                            { productData.OldOrderPrice = productData.OldOrderPrice * productData.Conversion1; }

                            if (productData.IsUnit2 && productData.Unit2Id == shoppingcart.UnitId)
                            { productData.OldOrderPrice = productData.OldOrderPrice * productData.Conversion2; }
                        }
                    }
                    else if (!productData.IsUnit)
                    {
                        if (productData.IsUnit1)
                        {
                            productData.UnitId = productData.Unit1Id;
                            unitData = unitDataBll.GetModel(productData.Unit1Id);
                            productData.UnitName = unitData != null ? unitData.Name : string.Empty;
                            productData.OldOrderPrice = productData.OldOrderPrice * productData.Conversion1;
                        }
                        else if (productData.IsUnit2)
                        {
                            productData.UnitId = productData.Unit2Id;
                            unitData = unitDataBll.GetModel(productData.Unit2Id);
                            productData.UnitName = unitData != null ? unitData.Name : string.Empty;
                            productData.OldOrderPrice = productData.OldOrderPrice * productData.Conversion2;
                        }
                    }
                    #endregion
                }

                // The spec name is loaded from specNameId in both branches, after the product is
                // settled.
                var specNameModel = productSpecNameBll.GetModel(Transform.TransInt64(specNameId));
                // Custom spec rows are loaded only when the spec name allows custom values and
                // lists at least one id.
                if (specNameModel.IsAllowCustom && !string.IsNullOrEmpty(specNameModel.CustomSpecId))
                {
                    // CustomSpecId is a comma-separated id list; outer commas are trimmed so
                    // ",3,7," becomes "3,7" inside the IN clause.
                    specDatas = productSpecCustomDataBll.GetModelList(string.Format("Id IN ({0})", specNameModel.CustomSpecId.Trim(new char[] { ',' })));
                }

                // The JSON object carries three keys: ProductData, ProductSpecName and
                // SpecDataList.
                dic.Add("ProductData", productData);
                dic.Add("ProductSpecName", specNameModel);
                dic.Add("SpecDataList", specDatas);


                return JsonConvert.SerializeObject(dic);
            }
            catch (Exception ex)
            {
                // After logging, control falls through to the empty-string return.
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// For one product and customer, returns the customer-filtered product, the spec names that
        /// offer custom values with their options attached, and a Key/Value label for every spec
        /// row of the product.
        /// </summary>
        string IProduct.GetCustomSpecDataListByPid(string dbkey, string pid, string custmerId)
        {
            var dic = new Dictionary<string, object>();
            try
            {
                BLL.UnitData unitDataBll = new BLL.UnitData(dbkey);
                CustomerDataBll customerDataBll = new CustomerDataBll(dbkey);
                ProductDataBll productDataBll = new ProductDataBll(dbkey);
                BLL.ProductSpecName productSpecNameBll = new BLL.ProductSpecName(dbkey);
                BLL.ProductSpecCustomData productSpecCustomDataBll = new BLL.ProductSpecCustomData(dbkey);
                BLL.ProductSpecData productSpecDataBll = new BLL.ProductSpecData(dbkey);
                List<Model.ProductSpecCustomData> specDatas = new List<Model.ProductSpecCustomData>();
                List<Model.ProductSpecName> specNameModelList = new List<Model.ProductSpecName>();
                List<object> ProductSpecDataList = new List<object>();

                // The customer is required here; an unknown id returns an empty string before the
                // product is loaded.
                Model.CustomerData customer = new CustomerDataBll(dbkey).GetModel(Transform.TransGuid(custmerId));
                if (Equals(customer, null)) return string.Empty;
                var productData = productDataBll.GetModel(Transform.TransInt64(pid));
                // Unlike GetCustomProductData, no alternative or cart unit is applied; UnitName
                // comes from the product's own UnitId after filtration.
                productDataBll.ProductFiltration(customer.ManufacturersId, customer.ParentId, customer.Id, productData);
                var unitData = unitDataBll.GetModel(productData.UnitId);
                productData.UnitName = unitData != null ? unitData.Name : string.Empty;

                // Reads every spec row of the product; each row is handled once in the loop below.
                var productSpecDataModelList = productSpecDataBll.GetModelList(string.Format("ProductId = '{0}'", Transform.TransInt64(pid)));
                foreach (var item in productSpecDataModelList)
                {
                    // Only rows whose value is the literal "定制" trigger a spec name lookup; a spec
                    // name is added once per such row that qualifies.
                    if (item.Value == "定制")
                    {
                        var specNameModel = productSpecNameBll.GetModel(item.SpecNameId);
                        if (specNameModel.IsAllowCustom && !string.IsNullOrEmpty(specNameModel.CustomSpecId))
                        {
                            // specDatas is reassigned for each qualifying row, so each spec name
                            // model keeps its own option list in CustomSpecList.
                            specDatas = productSpecCustomDataBll.GetModelList(string.Format("Id IN ({0})", specNameModel.CustomSpecId.Trim(new char[] { ',' })));
                            specNameModel.CustomSpecList = specDatas;
                            specNameModelList.Add(specNameModel);
                        }
                    }
                    // Every row, custom or not, yields a label; Value joins Name and Value with a
                    // full-width colon, e.g. Name "Color" and Value "Red" give "Color：Red".
                    var json = new { Key = item.SpecNameIdStr, Value = item.Name + "：" + item.Value };
                    ProductSpecDataList.Add(json);
                }

                // The JSON object carries ProductData, SpecNameList and ProductSpecDataList.
                dic.Add("ProductData", productData);
                dic.Add("SpecNameList", specNameModelList);
                dic.Add("ProductSpecDataList", ProductSpecDataList);


                return JsonConvert.SerializeObject(dic);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds one page of a supplier's products and returns the page's rows as a JSON array, or
        /// "null" when inputs are missing or the page is empty.
        /// </summary>
        public string GetProductPageSupplierList(string dbkey, string ManufacturersId, string content, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, int isPutaway, int isCustomerProduct, string startDate, string endDate, int createTimeOrder, string isPack, string productIdStr)
        {
            // modelList stays null on every early exit and on an empty page, so those paths
            // serialize to "null".
            List<Model.ProductData> modelList = null; List<Model.UnitData> unitModelList = null;
            ProductDataBll productdataBll = new ProductDataBll(dbkey);
            SalesPresellBll salesPresellBll = new SalesPresellBll(dbkey);
            // The literal "undefined" counts as missing for both dbkey and ManufacturersId.
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(ManufacturersId)
                || dbkey == "undefined" || ManufacturersId == "undefined")
                return JsonConvert.SerializeObject(modelList);

            // ManufacturersId is looked up as a customer; when no record is found, later steps
            // fall back to the raw ManufacturersId.
            var customer = new CustomerDataBll(dbkey).GetModel(Transform.TransGuid(ManufacturersId));
            int totalRecord = 0; 
            // totalRecord is the total match count for the query, copied into RecordCount of every
            // row on the page.
            List<Model.ProductData> productList = productdataBll.GetProductPageSupplierBaseListSKUSPU(ManufacturersId, content, orderby, pagesize, pageindex, CategoryId, LabelId,
                BrandId, isPutaway, isCustomerProduct, startDate, endDate, createTimeOrder, isPack, productIdStr, out totalRecord);

            if (productList != null && productList.Count > 0)
            {
                modelList = new List<Model.ProductData>();
                Model.ProductData mpd = null;
                Model.SalesPresell salesPressItem = null;
                String productIdLIstStr = string.Empty, spaceStr=string.Empty, proSpaceStr = ",";

                for (int i = 0; i < productList.Count; i++)
                {
                    // Builds the id list with a trailing comma; e.g. products 5 and 8 give "5,8,".
                    productIdLIstStr += productList[i].Id.ToString() + ",";
                    proSpaceStr += productList[i].Id + ",";
                    spaceStr += "'" + productList[i].AffiliationId + "',"; 
                }
                IList<Model.ProductData> ProductPromotionList = null;
                // Promotions are requested for the customer's ParentId and Id, or for
                // ManufacturersId with Guid.Empty when no customer record exists; the id list
                // still ends with a comma here.
                if (Equals(customer, null))
                    ProductPromotionList = productdataBll.GetProductPromotionList(Guid.Parse(ManufacturersId), Guid.Empty, 1, 1, 3, productIdLIstStr, false);
                else
                    ProductPromotionList = productdataBll.GetProductPromotionList(customer.ParentId, customer.Id, 1, 1, 3, productIdLIstStr, false);

                // The trailing comma is dropped after the promotion call; the page is non-empty,
                // so at least one id remains, e.g. "5,8,".
                productIdLIstStr = productIdLIstStr.Substring(0, productIdLIstStr.Length - 1);

                IList<Model.SalesPresell> pressLiast = null;
                if (!string.IsNullOrWhiteSpace(productIdLIstStr))
                {
                    // Loads presale rows of this manufacturer for the page's products whose State
                    // is 0 or 1.
                    pressLiast = salesPresellBll.GetModelList(string.Format(" ManufacturersId='{0}' and ProductId in ({1}) and (State = 1 OR State = 0)", Transform.TransGuid(ManufacturersId), productIdLIstStr));
                    // Seeding with "0" keeps the IN list valid when no presale has a positive
                    // UnitId; e.g. unit ids 4 and 9 give "0,4,9", so the unit query below runs in
                    // every case.
                    string unitIdStr = "0";
                    for (int i = 0; i < pressLiast.Count; i++)
                    {
                        if (pressLiast[i].UnitId > 0)
                        {
                            unitIdStr += "," + pressLiast[i].UnitId;
                        }
                    }
                    if (!string.IsNullOrEmpty(unitIdStr))
                    {
                        unitModelList = new BraveRel.BLL.UnitData(dbkey).GetModelList(string.Format(" Id in ({0})", unitIdStr));
                    }
                }


                Dictionary<string, string> specModelList = null;
                // Spec text is keyed by the product's IdStr and read per row below.
                specModelList = productdataBll.GetSpecByService(productIdLIstStr);

              for (int i = 0; i < productList.Count; i++)
                {
                    // Each row is a new ProductData; ProductCustomerId and CustomerId fall back to
                    // ManufacturersId when the product has Guid.Empty, and the nested
                    // ShareProductData initializer sets members on the object that property
                    // already holds.
                    Model.ProductData productDataModel = new Model.ProductData
                    {
                        ProductCustomerId =productList[i].ProductCustomerId==Guid.Empty? productList[i].ManufacturersId : productList[i].ProductCustomerId,
                        ManufacturersId = productList[i].ManufacturersId,
                        CustomerId = productList[i].ProductCustomerId == Guid.Empty ? productList[i].ManufacturersId : productList[i].ProductCustomerId,
                        RecordCount = totalRecord,
                        Id = productList[i].Id,
                        ShareProductData =
                        {
                            ProductId=productList[i].Id,
                            MarketPrice = productList[i].MarketPrice,
                            CostPrice = productList[i].CostPrice,
                        },
                        ProductCode = productList[i].ProductCode,
                        AffiliationId=productList[i].AffiliationId,
                        Barcode = productList[i].Barcode,
                        BrandName = productList[i].BrandName,
                        CategoryName = productList[i].CategoryName,
                        MarketPrice = productList[i].MarketPrice,
                        CostPrice = productList[i].CostPrice,
                        IsPutaway = productList[i].IsPutaway,
                        Name = productList[i].Name,
                        UnitName = productList[i].UnitName,
                        ModelNum = productList[i].ModelNum,
                        SaveName=productList[i].ImgName,
                        ImgNameUrl = productdataBll.SetProductImgPath((customer == null)? Transform.TransGuid(ManufacturersId):customer.ManufacturersId, productList[i]),
                        IsHomeShow=productList[i].IsHomeShow,
                        SpecCount=Transform.TransDecimal(productList[i].SpecCount.ToString(),0),
                        StockQty = productList[i].StockQty,
                    };
                    // SpeValue is empty unless the spec dictionary has an entry for this product's
                    // IdStr.
                    productDataModel.SpeValue = specModelList != null && specModelList.Count > 0 && specModelList.ContainsKey(productList[i].IdStr) ?
                   specModelList[productList[i].IdStr].ToString() : string.Empty;
                    // The promotion name is cleared, then set from the first promotion rule of the
                    // matching promotion entry.
                    if (ProductPromotionList != null && ProductPromotionList.Count > 0)
                    {
                        //促销规则
                        productDataModel.PromotionName = string.Empty;
                        mpd =  ProductPromotionList.Where<Model.ProductData>(p => p.Id == productList[i].Id).FirstOrDefault();
                        if (mpd != null && mpd.Id > 0 && mpd.PromotionList != null)
                        {
                            productDataModel.PromotionName = Utility.GetPromotionRule(mpd.PromotionList[0].PromotionRule);
                        }
                    }
                    // The presale check runs after the promotion check, so a presale overrides any
                    // promotion name: "预售" by default, "秒杀" when Type is 3.
                    if (pressLiast != null && pressLiast.Count > 0)
                    {
                        var tmpModel = pressLiast.Where(p => p.ProductId == productList[i].Id).FirstOrDefault();
                        if (tmpModel != null)
                        {
                            productDataModel.PromotionName = "预售";
                            if (tmpModel.Type == 3)
                                productDataModel.PromotionName = "秒杀"; 

                            productDataModel.SalePressll = tmpModel;
                            // The unit name is written onto the presale row itself, which the
                            // output row references through SalePressll.
                            if (unitModelList != null && unitModelList.Count > 0)
                            {
                                salesPressItem = tmpModel;
                                var unitModel = unitModelList.Where(x => x.Id == salesPressItem.UnitId).FirstOrDefault();
                                salesPressItem.UnitName0 = unitModel != null ? unitModel.Name : string.Empty;
                            }
                        }
                    }
                    modelList.Add(productDataModel);
                }
                // Share prices are set once after all rows are built, from each row's
                // ShareProductData; the first id is the customer's ManufacturersId or the raw
                // ManufacturersId when no customer was found.
                if (!Object.Equals(customer,null))
                    productdataBll.SetProductSharePrice(customer.ManufacturersId, Transform.TransGuid(ManufacturersId), modelList.Select(x => x.ShareProductData).ToList());
                else
                    productdataBll.SetProductSharePrice(Transform.TransGuid(ManufacturersId), Transform.TransGuid(ManufacturersId), modelList.Select(x => x.ShareProductData).ToList());
 
                return JsonConvert.SerializeObject(modelList);
            }
            return JsonConvert.SerializeObject(modelList);
        }

        /// <summary>
        /// Applies the same input checks as GetProductPageSupplierList, returning "null" on
        /// failure, and otherwise leaves the whole page build to
        /// ProductDataBll.GetProductPageSupplierList_Share.
        /// </summary>
        public string GetProductPageSupplierList_Share(string dbkey, string ManufacturersId, string content, string orderby, int pagesize, int pageindex,
            string CategoryId, string LabelId, string BrandId, int isPutaway, int isCustomerProduct, string startDate, string endDate, int createTimeOrder,
            string isPack, string productIdStr)
        {
            List<Model.ProductData> modelList = null;
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(ManufacturersId)
                || dbkey == "undefined" || ManufacturersId == "undefined")
                return JsonConvert.SerializeObject(modelList);

            ProductDataBll productdataBll = new ProductDataBll(dbkey);
            modelList = productdataBll.GetProductPageSupplierList_Share(ManufacturersId, content, orderby, pagesize, pageindex, CategoryId, LabelId,
                BrandId, isPutaway, isCustomerProduct, startDate, endDate, createTimeOrder, isPack, productIdStr);
            return JsonConvert.SerializeObject(modelList);
        }

        /// <summary>
        /// Returns one page of products for a customer as indented JSON, using the date formatting
        /// from CustomerOrderService.GetFormatDate2.
        /// </summary>
        public string GetProductPageUserList(string dbkey, string customerId, string content, string imgHash, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, bool isSupplier, bool isSelectList, string isPack, bool isMatch, bool isClientSearchCount, bool IsSeachNoStartSalesPresell, string shopAffidataId)
        {
            try
            {
                // customerId must parse to a non-empty Guid; "undefined" or an unparsable value
                // returns an empty string.
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined" || Transform.TransGuid(customerId) == Guid.Empty)
                    return string.Empty;

                DistributionMemberBll bll = new DistributionMemberBll(dbkey);
                // Distribution members get the distribution product list, and its ReturnObj is
                // serialized only when Result is true; everyone else gets the client list, which
                // also takes imgHash, isClientSearchCount and shopAffidataId.
                if (bll.IsDistributionMember(Transform.TransGuid(customerId)))
                {
                    var returnData = GetProductPageClientList_Distribution(dbkey, customerId, content, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isPack, IsSeachNoStartSalesPresell, "productlist");
                    if (returnData.Result)
                    { return JsonConvert.SerializeObject(returnData.ReturnObj, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate2()); }
                    else
                        return string.Empty;
                }
                else
                {
                    var modelList = GetProductPageClientList(dbkey, customerId, content, imgHash, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isPack, isClientSearchCount, IsSeachNoStartSalesPresell, "productlist", shopAffidataId);
                    if (modelList != null)
                    { return JsonConvert.SerializeObject(modelList, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate2()); }
                    else
                        return string.Empty;
                }
            }
            catch (Exception expt)
            {
                ExceptionHandler.HandleException(expt);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the total record count for the same query as GetProductPageUserList, as a
        /// string, read from the first row of the page.
        /// </summary>
        public string GetProductPageUserListCount(string dbkey, string customerId, string content, string imgHash,
            string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId,
            string productIdStr, int isStock, bool isSupplier, bool isSelectList, string isPack, bool isMatch, 
            bool isClientSearchCount, bool IsSeachNoStartSalesPresell)
        {
            try
            {
                // An invalid customer id gives an empty string here, while a valid query with no
                // rows gives "0".
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined"
                || Transform.TransGuid(customerId) == Guid.Empty)
                    return string.Empty;

                DistributionMemberBll bll = new DistributionMemberBll(dbkey);
                if (bll.IsDistributionMember(Transform.TransGuid(customerId)))
                {
                    // Uses the same distribution list call as the page method, so the count
                    // matches that listing.
                    var returnData = GetProductPageClientList_Distribution(dbkey,
                  customerId, content, orderby, pagesize, pageindex, CategoryId, LabelId,
                  BrandId, productIdStr, isStock, isPack, IsSeachNoStartSalesPresell, "productlist");

                    if (returnData.Result)
                    {
                        // ReturnObj is cast to a list of ProductData; RecordCount of the first row
                        // carries the total, not the page size.
                        var list = (List<Model.ProductData>)returnData.ReturnObj;
                        return (list == null || list.Count <= 0) ? "0" : list[0].RecordCount.ToString();
                    }
                    return "0";
                }
                else
                {
                    // The client list is called with an empty shop affiliation id, unlike the page
                    // method, which passes shopAffidataId.
                    var modelList = GetProductPageClientList(dbkey, customerId, content, imgHash,
                        orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr,
                        isStock, isPack,
                        isClientSearchCount, IsSeachNoStartSalesPresell, "productlist",string.Empty);
                    if (modelList != null && modelList.Count > 0)
                        return modelList[0].RecordCount.ToString();
                    return "0";
                }
            }
            catch (Exception expt)
            {
                // Any exception is logged and the method returns an empty string rather than "0".
                ExceptionHandler.HandleException(expt);
            }
            return string.Empty;
        }
    }
}
