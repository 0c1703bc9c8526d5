/*
 * Serves the product-sharing side of the web service: pricing a customer's cart rows, logging
 * share records, building Weixin authorization and JS-signature data, resolving product QR codes
 * and short links, listing shareable categories, labels and brands, and returning a shared
 * product's detail and contact settings. Most methods take or look up a database key from the
 * manufacturer id through AccountBll.GetDbName, then create fresh BLL objects for that one call.
 * Results go back as JSON strings, an empty string when data is missing, or a success/failure
 * string for the share-record writes. Most methods catch exceptions, pass them to ExceptionHandler
 * and return the empty or failure result. GetShareProductDetail relies on GetShareProductId to
 * pick a spec variant, and GetNewProductQRInfo relies on GetQueryString to read the stored short
 * URL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data;
using Newtonsoft.Json;
using BraveRel.BLL;
using System.Web.Configuration;
using LitJson;
using BraveRel.WeixinSDK;
using System.Text.RegularExpressions;
using ThoughtWorks.QRCode.Codec;


namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        /// <summary>
        /// Loads the customer's cart rows whose products share pid's AffiliationId. It fetches
        /// prices, units, presell offers and specs for all those products in a few bulk calls, then
        /// builds one priced ProductData per cart row that has a price entry. Returns them as a
        /// JSON array, or an empty string when there are no such rows or an error occurs.
        /// </summary>
        public string GetShopingAffiliationList(string dbkey, string customerId, string pid)
        {
            // Any empty argument returns at once, before any database access.
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(pid))
            {
                return string.Empty;
            }
            try
            {
                Model.CustomerData customer = new BLL.CustomerData(dbkey).GetModel(Transform.TransGuid(customerId));
                // A non-numeric pid makes Int64.Parse throw. If no product is found, reading
                // model.AffiliationId throws. In both cases the catch below returns an empty
                // string.
                Model.ProductData model = new BLL.ProductData(dbkey).GetModel(Int64.Parse(pid));

                // Stays null when the cart query yields no rows, which sends control to the empty
                // return at the end.
                List<Model.ProductData> list = null;


                DataTable dt = new ShoppingCartDataBll(dbkey).GetProductAffiontidList(Transform.TransGuid(customerId).ToString(), model.AffiliationId.ToString()).Tables[0];

                if (dt != null && dt.Rows.Count > 0)
                {
                    list = new List<Model.ProductData>();

                    ProductDataBll product = new ProductDataBll(dbkey);
                    SalesPresellBll salesPresellBll = new SalesPresellBll(dbkey);


                    // Built with a leading and trailing comma; rows for products 12 and 15 give
                    // ",12,15,". The comma-wrapped form goes to the price and spec-name lookups,
                    // and the trimmed "12,15" goes into the two IN filters.
                    string productIds = ",";

                    //供货价明细
                    foreach (DataRow row in dt.Rows)
                    {
                        productIds += Transform.TransInt64(row["productId"].ToString()).ToString() + ",";
                    }
                    // Supplies the ProductData objects that end up in the result. A cart row whose
                    // product has no entry here is skipped in the loop below.
                    IList<Model.ProductData> priceList = product.GetProductOrderPriceList(customer.ManufacturersId, customer.ParentId, customer.Id, productIds);

                    //代码规格
                    List<Model.ProductData> unitList = product.GetModelList(string.Format("Id in ({0})", productIds.Trim(',')));

                    // Only active presell offers (State = 1) count, and they are filtered by the
                    // customer's ParentId as the manufacturer.
                    List<Model.SalesPresell> presellList = salesPresellBll.GetModelList(string.Format(" ManufacturersId='{0}' and ProductId in ({1}) and State = 1", customer.ParentId, productIds.Trim(',')));


                    IList<Model.ProductData> specDetailList = product.GetSpecByServiceList(priceList);
                    IList<Model.ProductSpecData> specList = product.GetProductSpecNameValueList(productIds);


                    Model.ProductData data = null;
                    Model.ProductData proparam = null;
                    Model.UnitData unit = null;
                    Model.SalesPresell presell = null;
                    //单位表
                    BLL.UnitData unitDataDal = new BLL.UnitData(dbkey);
                    foreach (DataRow item in dt.Rows)
                    {
                        // Each cart row is matched by its productId to the price entry, the
                        // product's unit setup and any presell offer. FirstOrDefault takes the
                        // first match.
                        data = priceList.Where(a => a.Id == Int64.Parse(item["productId"].ToString())).ToList().FirstOrDefault();
                        proparam = unitList.Where(a => a.Id == Int64.Parse(item["productId"].ToString())).ToList().FirstOrDefault();
                        presell = presellList.Where(a => a.ProductIdStr == item["productId"].ToString()).ToList().FirstOrDefault();
                        if (data != null)
                        {

                            #region 添加购物车里的单位，转换为订单价
                            // The cart row's unit decides which conversion factor scales the base
                            // order price.
                            long unitId = Transform.TransInt64(item["UnitId"].ToString());//单位ID
                            unit = unitDataDal.GetModel(unitId);//返回单位
                            data.UnitName = unit != null ? unit.Name : string.Empty;
                            // The base unit keeps the price. Unit1 or Unit2 multiply by their
                            // conversion; a base price of 5 with Conversion1 = 12 gives 60 for a
                            // Unit1 row. A unit matching none of the three leaves the price
                            // unchanged. If proparam is null, the exception is caught and the
                            // whole call returns empty.
                            if (proparam.IsUnit && proparam.UnitId == unitId)
                            {
                                data.OrderPrice = data.OrderPrice;
                            }
                            else if (proparam.IsUnit1 && proparam.Unit1Id == unitId)
                            {
                                data.OrderPrice = data.OrderPrice * proparam.Conversion1;
                            }
                            else if (proparam.IsUnit2 && proparam.Unit2Id == unitId)
                            {
                                data.OrderPrice = data.OrderPrice * proparam.Conversion2;
                            }

                            // A presell offer replaces the converted price outright, whatever unit
                            // was chosen.
                            if (presell != null)
                            {
                                data.OrderPrice = presell.PresellPrice;
                            }

                            data.OldOrderPrice = data.OldOrderPrice;
                            // UnitCount is preferred; a zero UnitCount falls back to the raw count
                            // column. With UnitCount 0 and count 3, CartCount becomes 3.
                            decimal conunt = Transform.TransDecimal(item["UnitCount"].ToString());
                            data.CartCount = conunt == 0 ? Transform.TransDecimal(item["count"].ToString()) : conunt;


                            #endregion

                            //规格明细

                            //返回规格明细
                            Model.ProductData speProduct = specDetailList.Where(a => a.ProductId == Int64.Parse(item["productId"].ToString()) && a.ProductSpecList.Any(f => f.SpecNameId.ToString() == item["CustomSpecs"].ToString().Split('-')[0]) && a.ProductSpecList.Any(f => f.SpecValueId.ToString() == item["CustomSpecs"].ToString().Split('-')[1])).FirstOrDefault();
                            // CustomSpecs is read as "nameId-valueId" and speProduct must match
                            // both ids. The Name set here is overwritten by the spec text a few
                            // lines down, so speProduct ends up supplying ModelNum and
                            // AffiliationId.
                            data.Name = speProduct != null ? speProduct.SpeValue : string.Empty;

                            //判断规格表是否有值
                            Model.ProductSpecData spec = specList.Where(a => a.ProductId == Int64.Parse(item["productId"].ToString()) && a.SpecNameValue.Contains(item["CustomSpecs"].ToString().Split('-')[1])).FirstOrDefault();
                            // The spec row is matched when its SpecNameValue text contains the
                            // value id as a substring. When found, it is passed to
                            // ConnectionProSpec together with the raw CustomSpecs string.
                            if (spec != null)
                            {
                                //编辑代码规格
                                product.ConnectionProSpec(spec, item["CustomSpecs"].ToString());
                            }

                            // Strips the 【 and 】 brackets around spec values. With no matching
                            // spec row, the name is empty.
                            string specValue = spec != null ? spec.SpecNameValue.Replace("【", "").Replace("】", "") : string.Empty;

                            data.Name = specValue;

                            //返回货号
                            string modelNum = string.Empty;
                            if (speProduct != null)
                            {
                                modelNum = speProduct.ModelNum != null ? speProduct.ModelNum : string.Empty;
                            }
                            data.ModelNum = modelNum;
                            // Without a spec match, AffiliationId becomes an empty string.
                            data.AffiliationId = speProduct != null ? speProduct.AffiliationId : string.Empty;


                            list.Add(data);
                        }
                    }
                }

                if (list != null && list.Count > 0)
                {
                    return JsonConvert.SerializeObject(list);
                }
                return string.Empty;
            }
            catch (Exception e)
            {
                // Errors are logged and execution falls through to the empty-string return.
                ExceptionHandler.HandleException(e);
            }
            return string.Empty;
        }

        /// <summary>
        /// Inserts one share record with a new random id and the current local time. Returns the
        /// success string only when bll.Add reports true. Any exception, such as a parse failure
        /// inside Transform, yields the failure string.
        /// </summary>
        public string AddShareRecord(string dbkey, string manufacturersId, string accountId, string productId, string itemId, int source, int salesType)
        {
            bool isSuccess = false;
            try
            {                
                BLL.ShareData bll = new BLL.ShareData(dbkey);
                Model.ShareData model = new Model.ShareData
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = Transform.TransGuid(manufacturersId),
                    AccountId = Transform.TransGuid(accountId),
                    ProductId = Transform.TransInt64(productId),
                    ItemId = Transform.TransInt64(itemId),
                    Source = source,
                    SalesType = salesType,
                    CreateTime = DateTime.Now
                };
                isSuccess = bll.Add(model);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return isSuccess ? "成功" : "失败";
        }

        /// <summary>
        /// Inserts one share record per position of the two parallel comma lists. The i-th product
        /// id is paired with the i-th item id, and all records are written in a single BatchAdd
        /// call.
        /// </summary>
        public string AddShareRecords(string dbkey, string manufacturersId, string accountId, string productIds, string itemIds, int source)
        {
            bool isSuccess = false;
            try
            {
                ShareDataBll bll = new ShareDataBll(dbkey);
                List<long> productIdExp = productIds.Split(',').Select(a => Transform.TransInt64(a)).ToList();
                List<long> itemIdExp = itemIds.Split(',').Select(a => Transform.TransInt64(a)).ToList();

                List<Model.ShareData> list = new List<Model.ShareData>();

                // When the counts differ, nothing is written and the failure string is returned.
                // For example, "1,2" with "5" fails.
                if (productIdExp.Count == itemIdExp.Count)
                {
                    for (int i = 0; i < productIdExp.Count; i++)
                    {
                        // Unlike AddShareRecord, the sales type is derived here: item id 0 gives
                        // 0, anything else gives 1. productIds "10,11" with itemIds "0,7" produce
                        // (10, 0, type 0) and (11, 7, type 1).
                        int salesType = Transform.TransInt64(itemIdExp[i]) == 0 ? 0 : 1;
                        Model.ShareData model = new Model.ShareData
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = Transform.TransGuid(manufacturersId),
                            AccountId = Transform.TransGuid(accountId),
                            ProductId = Transform.TransInt64(productIdExp[i]),
                            ItemId = Transform.TransInt64(itemIdExp[i]),
                            Source = source,
                            SalesType = salesType,
                            CreateTime = DateTime.Now
                        };
                        list.Add(model);
                    }

                    isSuccess = bll.BatchAdd(list);
                }              
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return isSuccess ? "成功" : "失败";
        }

        /// <summary>
        /// Builds the Weixin third-party authorization page URL. The template's slots are filled in
        /// order with the component app id from config, a pre-auth code, and the redirect URI from
        /// config.
        /// </summary>
        public string GetWeixinAuthUrl()
        {
            WXComponentConfigBll Bll = new WXComponentConfigBll();
            string UrlTemplate = "https://mp.weixin.qq.com/safe/bindcomponent?action=bindcomponent&auth_type=3&no_scan=1&component_appid={0}&pre_auth_code={1}&redirect_uri={2}&auth_type=3#wechat_redirect";
            string _ServerAppID = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
            // A pre-auth code is requested on every call, so each URL carries its own code.
            string _preAuthCode = Bll.GetPreAuthCode();
            string _redirectUri = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServeAuthRedirectUri");
            return string.Format(UrlTemplate, _ServerAppID, _preAuthCode, _redirectUri);
        }

        /// <summary>
        /// Returns the Weixin JS signature package for a page url. It uses the public account
        /// configured for the manufacturer and customer pair, falling back to the manufacturer's
        /// own account. There is no try block, so a malformed mid or cid makes Guid.Parse throw out
        /// of the method.
        /// </summary>
        public string GetWeixinConfig(string url, string mid, string cid)
        {
            WeixinJson responmodel = new WeixinJson();

            Model.WeixPublicNum weixPublicNum = null;
            Guid _mid = Guid.Parse(mid);
            Guid _cid = Guid.Parse(cid);

            string dbname = new AccountBll().GetDbName(_mid);
            weixPublicNum = new WeixPublicNumBll(dbname).GetModel(string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}'", mid, cid));
            // The fallback runs only when mid and cid differ as strings. It looks up the row where
            // CustomerId equals the manufacturer id.
            if (weixPublicNum == null && mid != cid)
                weixPublicNum = new WeixPublicNumBll(dbname).GetModel(string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}'", mid, mid));
            if (weixPublicNum != null)
            {
                // GetSignPackage signs the url with the account's settings. Its four keys are
                // copied into the response, and Result = true marks success.
                Hashtable tables = new WeixPublicNumBll(dbname).GetSignPackage(url, weixPublicNum);
                responmodel.Result = true;
                responmodel.appId = tables["appId"].ToString();
                responmodel.timestamp = tables["timestamp"].ToString();
                responmodel.nonceStr = tables["nonceStr"].ToString();
                responmodel.signature = tables["signature"].ToString();
                return JsonConvert.SerializeObject(responmodel);
            }
            // No account for either pair gives an empty string.
            return string.Empty;
        }
        
        string IProduct.GetProductQRInfo(string mid, string QRId)
        {
            // The database lookup sits outside the try, so a malformed mid throws to the caller.
            string dbname = new AccountBll().GetDbName(Guid.Parse(mid));
            try
            {                
                Utility.SleepTime(500);

                Model.ProductQR model = new BLL.ProductQR(dbname).GetModel(long.Parse(QRId));
                // A missing QR record serializes to the JSON text "null" rather than an empty
                // string.
                return JsonConvert.SerializeObject(model);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Resolves a scanned QR string of the form "prefix|&lt;manufacturer guid&gt;-&lt;short
        /// code&gt;". It finds the manufacturer's database, decodes the short code to a ShortUrl
        /// id, loads the stored URL, and returns a ProductQR with only AffiliationId,
        /// ManufacturersId and ProductId taken from that URL's mid, cid and pids parameters.
        /// </summary>
        string IProduct.GetNewProductQRInfo(string QRStr)
        {
            try
            {
                // A string without '|' is not parsed and ends at the empty return.
                if (!string.IsNullOrEmpty(QRStr) && QRStr.IndexOf("|") != -1)
                {

                    string[] objectItemArray = QRStr.Split('|');
                    if (objectItemArray.Length < 1 || string.IsNullOrEmpty(objectItemArray[0]) || string.IsNullOrEmpty(objectItemArray[1]))
                    {
                        return string.Empty;
                    }
                    // The split uses the last hyphen because the guid itself contains hyphens.
                    // "x|<guid>-aB3" gives the guid text and shortId "aB3". A second segment with
                    // no hyphen makes Substring throw, and the catch returns empty.
                    string mid = objectItemArray[1].Substring(0, objectItemArray[1].LastIndexOf("-"));
                    string shortId = objectItemArray[1].Substring(objectItemArray[1].LastIndexOf("-") + 1);
                    Guid mGiud;
                    // The manufacturer part must parse as a Guid and the short code must be
                    // non-empty.
                    if (string.IsNullOrEmpty(shortId) || !Guid.TryParse(mid, out mGiud))
                    {
                        return string.Empty;
                    }
                    string DBKey = new AccountBll().GetDbName(mGiud);
                    if (string.IsNullOrEmpty(DBKey))
                    {
                        return string.Empty;
                    }

                    //反解短连接
                    long shortUrlId = ShortUrlHelper.Str2Long(shortId);
                    // An unknown short-url id returns empty.
                    Model.ShortUrl shortModel = new BLL.ShortUrl(DBKey).GetModel(shortUrlId);
                    if (shortModel == null)
                    {
                        return string.Empty;
                    }

                    // These ids come from the stored URL, not from the QR string, so mid1 can
                    // differ from the manufacturer used to pick the database.
                    string mid1 = GetQueryString("mid", shortModel.Url);
                    string cid = GetQueryString("cid", shortModel.Url);
                    string pid = GetQueryString("pids", shortModel.Url);
                    // All three parameters must be present, or nothing is returned.
                    if (string.IsNullOrEmpty(mid1) || string.IsNullOrEmpty(cid) || string.IsNullOrEmpty(pid))
                    {
                        return string.Empty;
                    }
                    Model.ProductQR model = new Model.ProductQR()
                    {
                        AffiliationId = Transform.TransGuid(cid),
                        ManufacturersId = Transform.TransGuid(mid1),
                        ProductId = Transform.TransInt64(pid),

                    };

                    return JsonConvert.SerializeObject(model);
                }                    
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Scans url for name=value pairs. Group 2 is the word-character name and group 3 is the
        /// value up to the next '&amp;'. Returns the first value whose name equals name exactly,
        /// case-sensitive and without URL decoding, or "" if none does. For
        /// "p?mid=A&amp;cid=B&amp;pids=7", asking for "pids" returns "7".
        /// </summary>
        public string GetQueryString(string name, string url)
        {
            Regex r = new Regex("(^|&)?(\\w+)=([^&]+)(&|$)?", RegexOptions.Compiled);
            foreach (Match mc in r.Matches(url))
            {
                if (mc.Result("$2").Equals(name))
                {
                    return mc.Result("$3");
                }
            }
            return "";
        }

        /// <summary>
        /// Returns whatever GetMenuStrWithCategory builds for this customer, with an empty string
        /// and two false flags. Any error yields an empty string.
        /// </summary>
        string IProduct.GetCategoryShareList(string mid, string cid)
        {
            try
            {
                string dbname = new AccountBll().GetDbName(Guid.Parse(mid));
                //受限的分类，返回的权限列表
                return GetMenuStrWithCategory(dbname, cid, mid, string.Empty, false, false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return String.Empty;
            }
        }
        /// <summary>
        /// Serializes the customer's shareable labels. An empty or null list gives an empty string,
        /// as does an error.
        /// </summary>
        string IProduct.GetLabelShareList(string mid, string cid)
        {
            try
            {
                string dbname = new AccountBll().GetDbName(Guid.Parse(mid));
                List<Model.ProductLabelData> listmodel = new List<Model.ProductLabelData>();
                listmodel = GetProductLabelData(dbname, cid, mid, false, false);
                if (listmodel != null && listmodel.Count > 0)
                    return JsonConvert.SerializeObject(listmodel);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

            }
            return string.Empty;
        }
        /// <summary>
        /// Same pattern as the label list, for brands.
        /// </summary>
        string IProduct.GetBrandShareList(string mid, string cid)
        {
            try
            {
                string dbname = new AccountBll().GetDbName(Guid.Parse(mid));
                List<Model.BrandData> listmodel = new List<Model.BrandData>();
                listmodel = GetBrandData(dbname, cid, mid, false, false);
                if (listmodel != null && listmodel.Count > 0)
                    return JsonConvert.SerializeObject(listmodel);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

            }
            return string.Empty;
        }


        #region 分享 产品详情
        /// <summary>
        /// 分享 产品详情
        /// </summary>
        string IProduct.GetShareProductDetail(string mid, string cid, string Pid, string SpecData, string affid, string imgUrl)
        {
            // Parsed outside the try, so a malformed mid or cid throws to the caller instead of
            // returning empty.
            Guid _mid = Guid.Parse(mid);
            Guid _cid = Guid.Parse(cid);
            try
            {
                string dbkey = new AccountBll().GetDbName(Guid.Parse(mid));
                StringBuilder where = new StringBuilder();


                // Item1 of the tuple is the price level id. It drives both the visibility checks
                // and the level settings loaded further down.
                Tuple<long, bool> tuple = new SystemSettingBll(dbkey).GetProductLevelPrice(_mid, _cid);
                long levelId = tuple.Item1;

                // Treated as an agency customer whenever mid and cid differ as strings. The flag
                // is narrowed again once the override row is looked up.
                bool IsAgencyCustomer = mid != cid ? true : false;

                if (!string.IsNullOrEmpty(Pid))
                {
                    // Without spec data, Pid survives only if the customer's level may see it.
                    // Otherwise it becomes empty and the method returns empty below.
                    if (string.IsNullOrEmpty(SpecData))
                    {
                        Pid = new ProductDataBll(dbkey).IsCanSeeByLevelId(_cid, levelId, long.Parse(Pid)) ? Pid : string.Empty;
                    }
                    else
                    {
                        // With spec data, Pid is replaced by the id of the variant matching those
                        // specs within the affiliation group, or by whatever GetShareProductId
                        // returns.
                        Pid = GetShareProductId(dbkey, SpecData, affid, Pid, IsAgencyCustomer, _mid, _cid, false, false, false);
                    }

                    // The extra per-product visibility check runs only when the manufacturer holds
                    // the NonStandardPowerEnum.商品可视 power.
                    if (!string.IsNullOrEmpty(Pid) && new AccountBll().NonStandardCheckPower(_mid, (long)NonStandardPowerEnum.商品可视))
                    {

                        if (!new ProductVisibleBll(dbkey).CheckProductVisible(_mid, Transform.TransGuid(cid), Transform.TransInt64(Pid)))
                        { return string.Empty; }
                    }
                }


                if (string.IsNullOrEmpty(Pid))
                {
                    return string.Empty;
                }
                // The filter becomes " id=<pid>"; Pid "123" gives " id=123".
                if (!string.IsNullOrEmpty(Pid))
                {
                    where.Append(string.Format(" id={0}", Transform.TransInt64(Pid)));
                }

                Model.ProductData model = new BLL.ProductData(dbkey).GetModel(where.ToString());
                Model.MultiLevelProduct conModel = null;

                //判断是否是代理商底下下级客户，是则查询分销物料表的数据，并赋值给model的相应属性，只限于上下架，价格，排序，热销等属性
                if (IsAgencyCustomer)
                {
                    // For agency customers, a MultiLevelProduct row keyed by this product and
                    // customer overrides the listing fields.
                    conModel = new BLL.MultiLevelProduct(dbkey).GetModel(string.Format("ManuProductId='{0}' and CustomerId='{1}'", Transform.TransInt64(Pid), _cid));
                    // The flag stays true only when that row exists, so conModel is never null
                    // wherever the flag is read below.
                    IsAgencyCustomer = conModel != null;
                }
                List<Model.ProductData> listmodel = new List<Model.ProductData>();
                if (model == null)//产品信息
                {
                    return string.Empty;
                }

                Model.UnitData unit = new Model.UnitData();
                BLL.UnitData unitBll = new BLL.UnitData(dbkey);

                Model.BrandData brand = new Model.BrandData();
                BLL.BrandData brandBll = new BLL.BrandData(dbkey);


                Model.ProductData attr = new Model.ProductData();

                BLL.AttachmentData imgBll = new BLL.AttachmentData(dbkey);
                //库存
                SystemSettingBll settingbll = new SystemSettingBll(dbkey);
                StockBll stockbll = new StockBll(dbkey);
                if (model != null)
                {
                    attr.Id = model.Id;
                    attr.Name = model.Name;
                    attr.AffiliationId = model.AffiliationId;
                    attr.ManufacturersId = model.ManufacturersId;
                    // An empty CustomerId or ProductCustomerId falls back to the manufacturer id.
                    attr.CustomerId = model.CustomerId == Guid.Empty ? model.ManufacturersId : model.CustomerId;

                    attr.ProductCustomerId = model.ProductCustomerId == Guid.Empty ? model.ManufacturersId : model.ProductCustomerId;
                    attr.ProductCode = model.ProductCode;
                    attr.Barcode = model.Barcode;
                    // Market price, cost price, shelf state, order index and home-page flag come
                    // from the override row for agency customers, and from the product otherwise.
                    attr.MarketPrice = !IsAgencyCustomer ? model.MarketPrice : conModel.MarketPrice;

                    attr.CostPrice = !IsAgencyCustomer ? model.CostPrice : conModel.CostPrice;

                    attr.IsPutaway = !IsAgencyCustomer ? model.IsPutaway : conModel.IsPutaway;

                    attr.ModelNum = model.ModelNum;
                    attr.CategoryId = model.CategoryId;
                    Model.ProductCategoryData category = new BLL.ProductCategoryData(dbkey).GetModel(model.CategoryId);
                    attr.CategoryName = category != null ? category.Name : string.Empty;
                    attr.UnitId = model.UnitId;
                    unit = unitBll.GetModel(model.UnitId);
                    attr.UnitName = unit != null ? unit.Name : string.Empty;
                    attr.BrandId = model.BrandId;
                    brand = brandBll.GetModel(model.BrandId);
                    attr.BrandName = brand != null ? brand.Name : string.Empty;
                    attr.LabelId = model.LabelId;
                    attr.Keyword = model.Keyword;
                    attr.OrderIndex = !IsAgencyCustomer ? model.OrderIndex : conModel.OrderIndex;

                    attr.Description = model.Description;
                    attr.CreateTime = model.CreateTime;
                    attr.Release = model.Release;
                    attr.IsHomeShow = !IsAgencyCustomer ? model.IsHomeShow : conModel.IsHomeShow;
                    attr.IsPutaway = !IsAgencyCustomer ? model.IsPutaway : conModel.IsPutaway;
                    attr.HomeOrderIndex = model.HomeOrderIndex;
                    attr.ImgName = model.ImgName;
                    //库存

                    attr.InventoryCount = stockbll.GetInventoryCount(Transform.TransGuid(mid), _cid, Transform.TransInt64(Pid), Guid.Empty);

                    // Both stock figures are read for this manufacturer, customer and product,
                    // with Guid.Empty as the final argument.
                    attr.StockQty = stockbll.GetStockQty(Transform.TransGuid(mid), _cid, Transform.TransInt64(Pid), Guid.Empty);

                    // Only attachments of category 1 for this product and manufacturer are used,
                    // ordered by OrderIndex. getProductImg then turns them into the image list
                    // using imgUrl.
                    List<Model.AttachmentData> images = imgBll.GetModelList(string.Format("  Category=1 and itemId={0} and ManufacturersId='{1}' ", attr.Id, _mid)).OrderBy(a => a.OrderIndex).ToList();
                    attr.ProductImgList = getProductImg(images, imgUrl, Pid, attr.ManufacturersIdStr);


                    //产品设置数据
                    Model.Product_level_mid product_level = new Model.Product_level_mid();

                    // Level-specific order limits and price settings. When none exist, those
                    // fields keep their defaults.
                    product_level = new ProductDataBll(dbkey).GetProduct_LeveData(_mid, _cid, levelId, attr.Id);
                    if (product_level != null)
                    {
                        attr.MinOrderCount = product_level.MinOrderCount;
                        attr.MaxOrderCount = product_level.MaxOrderCount;

                        attr.OldOrderPrice = product_level.OrderPrice;

                        attr.IsOrder = product_level.IsOrder;

                        // IsAllowPriceName is forced false unless price names are in use for this
                        // customer.
                        attr.IsAllowPriceName = settingbll.IsUsePriceName(_cid) ? product_level.IsAllowPriceName : false;

                        attr.PriceName = settingbll.PriceName(_cid);
                    }

                    // Fills the spec-related fields of attr from SpecData.
                    SetProductSpecData(_mid, _cid, Guid.Empty, attr, SpecData, false);

                    //代价属性信息
                    attr.ProductCustomerItemDataList = new BLL.ProductCustomItemData(dbkey).GetModelList(string.Format("productId={0}", model.Id)).OrderBy(a => a.OrderIndex).ToList();

                    ////费用模式
                    attr.PromotionContent = new PromotionDataBll(dbkey).GetPromotionSu(attr.Id, cid);
                    listmodel.Add(attr);
                }
                // The list is never null here, so a found product always returns a one-element
                // JSON array.
                if (listmodel != null)
                {
                    return JsonConvert.SerializeObject(listmodel);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

            }
            return string.Empty;
        }

        /// <summary>
        /// Turns a spec selection such as "3-8,4-9" into spec name/value pairs and asks
        /// GetProductIdBySpec for the product id that carries them. The search is limited to the
        /// affiliation group and filtered by shelf, release and level visibility unless isSupplier
        /// is set. An empty SpeData returns Pid unchanged.
        /// </summary>
        private string GetShareProductId(string dbkey, string SpeData, string affid, string Pid, bool IsAgencyCustomer, Guid manufacturersId, Guid jxsId, bool isSupplier, bool IsManufactor, bool IsMulite)
        {
            if (SpeData == "")
            {
                return Pid;
            }


            if (string.IsNullOrEmpty(affid))
            {
                // With no affiliation id given, the group is taken from the product Pid itself.
                affid = new BLL.ProductData(dbkey).GetModel(Transform.TransInt64(Pid)).AffiliationId;
            }
            // Doubles single quotes so the value stays inside the quoted literal in the filter;
            // O'x becomes O''x.
            string safeAffid = (affid ?? string.Empty).Replace("'", "''");
            List<Model.ProductSpecData> list = new List<Model.ProductSpecData>();

            Tuple<long, bool> tuple = new SystemSettingBll(dbkey).GetProductLevelPrice(manufacturersId, jxsId);
            long levelId = tuple.Item1;

            StringBuilder builder = new StringBuilder();
            if (!isSupplier)
            {
                if (IsAgencyCustomer)
                {
                    // Agency customers are additionally restricted to rows owned by that customer
                    // id.
                    builder.Append(string.Format("   affiliationId='{0}' AND [CustomerId]='{1}' and  [IsPutaway]=1  AND [Release]=1 AND dbo.fun_isCanSeeByLevelId('{1}','{2}',[ProductId])=1 ", safeAffid, jxsId, levelId));
                }
                else
                {
                    builder.Append(string.Format("   affiliationId='{0}' and  [IsPutaway]=1  AND [Release]=1 AND dbo.fun_isCanSeeByLevelId('{1}','{2}',[ProductId])=1 ", safeAffid, jxsId, levelId));
                }
            }

            string[] ProList = SpeData.Split(',');
            for (int i = 0; i < ProList.Length; i++)
            {
                if (ProList[i].ToString() != "")
                {
                    // Empty entries, as from a trailing comma in "3-8,", are skipped. An entry
                    // without '-' or with non-numeric parts throws, and the caller's catch turns
                    // that into an empty result.
                    string[] ProValue = ProList[i].Split('-');
                    if (ProList[i] != "")
                    {
                        Model.ProductSpecData pd = new Model.ProductSpecData();
                        pd.SpecNameId = Int64.Parse(ProValue[0].ToString());
                        pd.SpecValueId = Int64.Parse(ProValue[1].ToString());
                        list.Add(pd);
                    }
                }
            }
            // The returned id replaces Pid in the caller, so an empty result there leads to an
            // empty detail response.
            return new ProductDataBll(dbkey).GetProductIdBySpec(list, IsAgencyCustomer, builder.ToString());
        }

        //商品描述
        public string GetShareProductDespriton(string mid, string pid)
        {
            // Returns the product's raw Description, or empty when the product is missing or any
            // step fails.
            try
            {
                Model.ProductData data = new BLL.ProductData(new AccountBll().GetDbName(Guid.Parse(mid))).GetModel(Transform.TransInt64(pid));
                if (data != null)
                    return data.Description;
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        //获取联系人
        public string GetShareSettings(string mid, string cid, int LogingType, string SystemUserId) 
        {
            // mid and cid are parsed outside the try, so malformed values throw to the caller. A
            // bad SystemUserId is caught and returns empty.
            Guid _mid = Guid.Parse(mid);
            Guid _cid = Guid.Parse(cid);
            try
            {
                Guid _SystemUserId = Guid.Parse(SystemUserId);

                AccountBll accountBll = new AccountBll();
                string dbname = accountBll.GetDbName(_mid);


                // Starts from the settings dictionary built for this manufacturer and customer,
                // then may overwrite its contactor and phone before serializing it.
                Dictionary<string, object> dicResult = GetShareSettings(_mid, _cid);
                //--将物料的联系人和电话覆盖掉
                string contactor = string.Empty;
                string phone = string.Empty;
                object isShowShareLinkInfo;
                if (dicResult.TryGetValue("isShowShareLinkInfo", out isShowShareLinkInfo))
                {
                    // Only when isShowShareLinkInfo is present and false are the contact fields
                    // replaced with the logged-in user's own details. A non-bool value makes the
                    // cast throw and return empty.
                    if (((bool)isShowShareLinkInfo)==false)
                    {//不启用
                        // LogingType 1 reads the company record whose ManufacturersId is the user
                        // id, 2 the customer and 3 the staff member.
                        switch (LogingType)
                        {

                            case 1: //代理商 
                                Model.CompanyData companyModel = new BLL.CompanyData(dbname).GetModel(string.Format("[ManufacturersId] = '{0}'", _SystemUserId));
                                if (companyModel != null)
                                {
                                    contactor = companyModel.Linkman;
                                    phone = companyModel.Linkphone;
                                }
                                break;
                            case 2://客户
                                Model.CustomerData customerModel = new CustomerDataBll(dbname).GetModel(_SystemUserId);
                                if (customerModel != null)
                                {
                                    contactor = customerModel.CustomerName;
                                    phone = customerModel.LinkmanPhone;
                                }
                                break;
                            case 3://店员
                                Model.StaffData staffModel = new StaffDataBll(dbname).GetModel(_SystemUserId);
                                if (staffModel != null)
                                {
                                    contactor = staffModel.Name;
                                    phone = staffModel.Phone;
                                }
                                break;
                        }

                        // Any other LogingType, or a missing record, overwrites both fields with
                        // empty strings.
                        dicResult["contactor"] = contactor;
                        dicResult["phone"] = phone;
                    }
                  
                }



                return JsonConvert.SerializeObject(dicResult);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }
        //获取信息
        public string GetShareSettings(string mid,string cid) {
            try
            {
                // Both ids are parsed inside the try, so malformed input returns an empty string
                // rather than throwing.
                return JsonConvert.SerializeObject(GetShareSettings(Guid.Parse(mid), Guid.Parse(cid)));
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }
        #endregion


    }
}
