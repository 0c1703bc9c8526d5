/*
 * Builds the JSON strings that front ends read for product sharing, public login and a single
 * product's detail page. The public GetShareSettings takes a base dictionary from its private
 * overload, then changes price-text visibility and contact details to suit the visiting customer's
 * account type and staff link. GetPublicLoginSettings combines system settings, an app version
 * check and per-dealer config entries into four flags. GetProductSuDetail resolves the product id,
 * checks permission and visibility, then fills one ProductData with units, prices, stock,
 * promotion and images before serializing it. Exceptions caught by the try blocks go to
 * ExceptionHandler.HandleException, and the caller then gets an empty string.
 */
namespace BraveRel.WebService
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;

using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.BLL;

using System.Web.Script.Serialization;

using ThoughtWorks.QRCode.Codec;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Newtonsoft.Json;

/// <summary>
/// Represents the Product servicelayer
/// </summary>
public partial class ProductService : IProduct
{
    #region 产品分享设置

    /// <summary>
    /// 返回经销商商品分享设置
    /// </summary>
    /// <param name="mid">厂商id;微网的话,为web_VisitMall传入的id</param>
    /// <param name="cid">经销商id；微网的话,为为web_VisitMall传入的strDealerId</param>
    /// <param name="customerId">当前登录的经销商id；微网的话,为为web_VisitMall传入的搜索客户id</param>
    /// <returns></returns>
    public string GetShareSettings(string mid, string cid, string customerId) {
        // mid and cid are parsed with Guid.Parse before the try block, so a malformed value throws
        // to the caller. customerId goes through Transform.TransGuid instead.
        Guid manufacturersId = Guid.Parse(mid);
        Guid CustomerId = Guid.Parse(cid);
        Guid _customerId = Transform.TransGuid(customerId);
        try {
            AccountBll accountBll = new AccountBll();
            // dbName selects the manufacturer's database, and every customer, level, staff and
            // company lookup below runs against it.
            string dbName = accountBll.GetDbName(manufacturersId);
            // The base dictionary already holds contactor, phone, isShowProductPriceText and
            // isShowShareLinkInfo. That is why the code below changes those entries with the
            // indexer and only adds staffId with Add.
            Dictionary<string, object> resultInfo = GetShareSettings(manufacturersId, CustomerId);
            string contactor = string.Empty, phone = string.Empty;


            // staffId defaults to an empty string, so the key is always present in the JSON. It
            // becomes a Guid only when the visitor's record has a non-empty StaffId.
            resultInfo.Add("staffId", string.Empty);
            //是否统一显示联系人信息
            object isShowShareLinkInfo;

            //查询用户的员工属性
            CustomerDataBll customerBll = new CustomerDataBll(dbName);
            // This record belongs to the visitor (customerId), not to the dealer. It may be null,
            // and every later use checks for that.
            var customer = customerBll.GetModel(_customerId);
            if (customer != null && customer.Id != Guid.Empty && customer.StaffId != Guid.Empty) {
                Guid staffId = customer.StaffId;
                if (staffId != Guid.Empty) {
                    resultInfo["staffId"] = staffId;
                }
            }

            if (customer != null) {
                //隐藏我们自己所有会员商城诚信通会员用户价格
                if (resultInfo["isShowProductPriceText"].ToString().ToLower() == "true".ToLower()) {
                    // Any exception from the level lookup is swallowed, and isShowProductPriceText
                    // keeps whatever value it had at that point.
                    try {
                        // Online accounts never see the price text, whatever the settings say.
                        if (customer.AccountType == Convert.ToInt32(AccountTypeEnum.AccountType_Online)) {
                            resultInfo["isShowProductPriceText"] = false;
                        }
                        //诚信通用户无员工属性时且选择了达成诚信通会员用户显示价格，则不显示
                        else if ((customer.AccountType == Convert.ToInt32(AccountTypeEnum.AccountType_Client) && customer.StaffAccount == Guid.Empty) || (customer.AccountType == Convert.ToInt32(AccountTypeEnum.AccountType_Promoter) && !customer.IsMultiLevel)) {
                            // This branch covers Client accounts with no StaffAccount and Promoter
                            // accounts that are not multi-level. They keep the price text only if
                            // their level's code, lowercased, equals the name of
                            // LevelCodeEnum.distribution. For example, LevelCode "Distribution"
                            // keeps it, while a missing level or an empty code hides it.
                            var levelDataBll = new LevelDataBll(dbName);
                            var customerLevelInfo = levelDataBll.GetModel(customer.LevelId);
                            if (customerLevelInfo == null || string.IsNullOrEmpty(customerLevelInfo.LevelCode) || customerLevelInfo.LevelCode.ToLower() != LevelCodeEnum.distribution.ToString()) {
                                resultInfo["isShowProductPriceText"] = false;
                            }
                        }
                    } catch { }
                }
            }

            //如果没有开启，显示所有员工接收统一地址信息
            if (resultInfo.TryGetValue("isShowShareLinkInfo", out isShowShareLinkInfo) && !(bool)isShowShareLinkInfo) {
                //查询是否员工
                if (customer != null && customer.Id != Guid.Empty) {
                    // This block runs when the settings do not unify contact info. A visitor
                    // linked to a staff member then gets that staff member's name and phone.
                    Guid staffId = customer.StaffId;
                    if (staffId != Guid.Empty) {
                        var staffData = new StaffDataBll(dbName);
                        var staff = staffData.GetModel(customer.StaffId);
                        if (staff != null && staff.Id != Guid.Empty) {
                            resultInfo["contactor"] = staff.Name;
                            resultInfo["phone"] = staff.Phone;
                            // Returning here skips the dealer and company fallback below, so the
                            // staff contact takes priority.
                            return JsonConvert.SerializeObject(resultInfo);
                        }
                    }
                }

                // Fallback when no staff contact was found. If the dealer differs from the
                // manufacturer, the dealer's customer record supplies the linkman; if cid equals
                // mid, the manufacturer's company record does. The customer variable is reused and
                // now holds the dealer.
                if (manufacturersId != CustomerId) {
                    customer = customerBll.GetModel(CustomerId);
                    if (customer != null) {
                        contactor = customer.LinkmanName;
                        phone = customer.LinkmanPhone;
                    }
                } else {
                    BLL.CompanyData companyBll = new BLL.CompanyData(dbName);
                    // The company is found through a where-clause string keyed on the manufacturer
                    // id.
                    var company = companyBll.GetModel($"[ManufacturersId] = '{manufacturersId}'");
                    if (company != null) {
                        contactor = company.Linkman;
                        phone = company.Linkphone;
                    }
                }
                // If neither record was found, contactor and phone are written as empty strings.
                resultInfo["contactor"] = contactor;
                resultInfo["phone"] = phone;
            }
            // When unified contact info is on, the contactor and phone that GetUnifiedLinkInfo put
            // in the base dictionary reach the JSON unchanged.
            return JsonConvert.SerializeObject(resultInfo);
        } catch (Exception ex) {
            ExceptionHandler.HandleException(ex);
        }

        // Reached only after a logged exception, so callers cannot tell a failure apart from an
        // empty response.
        return string.Empty;
    }

    /// <summary>
    /// 分享商品设置
    /// </summary>
    /// <param name="manufacturersId">厂家Id</param>
    /// <param name="jxsId">经销商Id</param>
    /// <returns></returns>
    private Dictionary<string, object> GetShareSettings(Guid manufacturersId, Guid jxsId) {

        // Each key is added exactly once here. The public overload depends on this when it
        // overwrites entries, because adding an existing key again with Add would throw.
        Dictionary<string, object> resultInfo = new Dictionary<string, object>();
        AccountBll accountBll = new AccountBll();
        SystemSettingBll systemSettingbll = new SystemSettingBll(accountBll.GetDbName(manufacturersId));

        // The tuple's Item2 decides whether prices are shown for this manufacturer and dealer
        // pair.
        var priceValue = systemSettingbll.GetProductLevelPrice(manufacturersId, jxsId);
        var setting = systemSettingbll.GetModelByCode("AllowShowCProductInfoMarketPrice", manufacturersId, jxsId);
        // isShowMarkPrice is the inverse of the AllowShowCProductInfoMarketPrice setting: "True"
        // in any case gives false, and null, empty or any other text gives true.
        var isShowMarkPrice = (setting ?? "").ToLower() != "true".ToLower();
        var levelId = priceValue.Item1;

        bool isShowPrice = priceValue.Item2;
        // AllowSharePriceSelf is looked up by dealer id alone, unlike the other settings here,
        // which also pass the manufacturer.
        var systemSetting = systemSettingbll.GetModelByCode("AllowSharePriceSelf", jxsId);
        // The price text shows when level pricing allows it, or when AllowSharePriceSelf is
        // anything but exactly "False" (null counts). For example, isShowPrice false with "False"
        // gives false, while isShowPrice false with null gives true.
        bool isShowProductPriceText = isShowPrice || (systemSetting != "False");

        resultInfo.Add("isShowPrice", isShowPrice);
        resultInfo.Add("isShowProductPriceText", isShowProductPriceText);
        resultInfo.Add("isShowMarkPrice", isShowMarkPrice);


        //是否允许分享
        bool isAllowShare = systemSettingbll.IsAllowShare(manufacturersId, jxsId);
        resultInfo.Add("isAllowShare", isAllowShare);

        //是否统一显示联系人信息
        bool isShowShareLinkInfo = systemSettingbll.IsAllowUnifiedLinkInfo(manufacturersId, jxsId);
        resultInfo.Add("isShowShareLinkInfo", isShowShareLinkInfo);

        string contactor = string.Empty, phone = string.Empty;
        // Only unified link info fills contactor and phone here. Otherwise they stay empty for the
        // public overload to fill from staff, dealer or company records.
        if (isShowShareLinkInfo) {
            var linkInfo = systemSettingbll.GetUnifiedLinkInfo(manufacturersId, jxsId);
            contactor = linkInfo.Item1;
            phone = linkInfo.Item2;
        }
        resultInfo.Add("contactor", contactor);
        resultInfo.Add("phone", phone);

        // 分享页背景图 
        Model.SystemSetting shopShareBgImg = systemSettingbll.GetModel($"[Code]='ShopShareBgImg' AND [ManufacturersId]='{manufacturersId}' AND [CustomerId]='{jxsId}'");
        // The background image is sent as "{setting Id}/{setting Value}", or as an empty string
        // when no ShopShareBgImg row exists for this manufacturer and dealer.
        if (shopShareBgImg != null)
            resultInfo.Add("shopShareBgImg", $"{shopShareBgImg.Id}/{shopShareBgImg.Value}");
        else
            resultInfo.Add("shopShareBgImg", string.Empty);

        // A fixed default background path is always sent, so the client has an image even when
        // shopShareBgImg is empty.
        resultInfo.Add("shopShareDefaultBgImg", "Content/images/shareshopimg.png");

        //小程序是否能显示授权页面
        var shareShowAuthPage = systemSettingbll.GetModelByCode("AllowWxSmallShareShowAuthPage", manufacturersId, manufacturersId);
        // This setting is read with the manufacturer id in both id slots, so it is a
        // manufacturer-wide switch whatever the dealer. Transform.TransBool turns the stored text
        // into the flag.
        var isAllowWxSmallShareShowAuthPage = Transform.TransBool(shareShowAuthPage);
        resultInfo.Add("isAllowWxSmallShareShowAuthPage", isAllowWxSmallShareShowAuthPage);

        return resultInfo;
    }

    #endregion

    #region 公共登录设置
    /// <summary>
    /// 返回公共登录设置
    /// </summary>
    /// <param name="mid">厂商id</param>
    /// <param name="cid">经销商id</param>
    /// <returns></returns>
    public string GetPublicLoginSettings(string mid, string cid, string version, bool isApp = false) {
        try {
            // Both ids must be present and must not parse to Guid.Empty, or the method returns an
            // empty string. A malformed id makes Guid.Parse throw, which the outer catch logs, and
            // the result is also an empty string.
            if (!string.IsNullOrEmpty(mid) && !string.IsNullOrEmpty(cid) && Guid.Parse(mid) != Guid.Empty && Guid.Parse(cid) != Guid.Empty) {
                Guid manufacturersId = Transform.TransGuid(mid);
                Guid CustomerId = Transform.TransGuid(cid);

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(manufacturersId);
                var systemSettingBll = new SystemSettingBll(dbName);
                Dictionary<string, object> resultInfo = new Dictionary<string, object>();

                #region 获取框架设置是否允许前端统一显示登录页面  
                // The result of this app version check gates only the app branches for shop
                // browsing and registration below; the web branches ignore it.
                var versionSettting = new AccountBll().GetAppVerifyState(manufacturersId, version);
                bool isAllowPublicLogin = systemSettingBll.IsAllowPublicLogin(manufacturersId, CustomerId);
                resultInfo.Add("isAllowPublicLogin", isAllowPublicLogin);
                #endregion

                #region 获取公共登录级别 
                long publicCustomerLevel = 0;
                // TryParse leaves 0 for missing or non-numeric text. Any value of zero or below
                // falls back to the dealer's default level id; for example, a setting of "" ends
                // as GetDefaultLevelId(CustomerId).
                long.TryParse(systemSettingBll.GetPublicCustomerLevel(manufacturersId, CustomerId), out publicCustomerLevel);
                if (publicCustomerLevel <= 0) {
                    publicCustomerLevel = new LevelDataBll(dbName).GetDefaultLevelId(CustomerId);
                }

                resultInfo.Add("publicCustomerLevel", publicCustomerLevel);
                #endregion

                //是否可进入商城浏览
                bool isLookShop = false;
                try {
                    // In the app, a per-dealer config value of exactly "yes" turns browsing on.
                    // When it is not "yes", or when the dealer is the manufacturer itself,
                    // EnableAppRoam decides, and it is on unless stored as exactly "False". For
                    // example, "yes" with cid different from mid gives true without reading the
                    // setting.
                    if (isApp) {
                        if (versionSettting.Result) {
                            string custormSetting = BraveRel.Comm.ConfigHelper.GetConfig("AppCustomerSet", "shoplook", cid.ToLower());
                            // The "yes" comparison is case-sensitive and uses the untrimmed value;
                            // Trim only guards the emptiness test.
                            if (!string.IsNullOrEmpty(custormSetting.Trim()) && custormSetting.Equals("yes")) {
                                isLookShop = true;
                            }
                            if (!isLookShop || manufacturersId == CustomerId) {
                                isLookShop = !new SystemSettingBll(dbName).GetModelByCode("EnableAppRoam", manufacturersId).Equals("False");
                            }
                        }
                    } else {
                        // On the web only EnableWebRoam counts, and it is on unless stored as
                        // exactly "False".
                        isLookShop = !new SystemSettingBll(dbName).GetModelByCode("EnableWebRoam", manufacturersId).Equals("False");
                    }
                } catch (Exception ex) {
                    // A failure here is logged and leaves isLookShop at whatever value it had when
                    // the exception occurred, false by default.
                    ExceptionHandler.HandleException(ex);
                }

                resultInfo.Add("isLookShop", isLookShop);

                //是否开放注册功能 默认关闭
                bool isRegister = false;
                try {

                    // Registration is considered only when public login is allowed. It then
                    // follows the same pattern as browsing, with the config key "register" and the
                    // EnableAppRegister or EnableWebRegister setting.
                    if (isAllowPublicLogin) {
                        if (isApp) {
                            if (versionSettting.Result) {
                                string custormSetting = BraveRel.Comm.ConfigHelper.GetConfig("AppCustomerSet", "register", cid.ToLower());
                                if (!string.IsNullOrEmpty(custormSetting.Trim()) && custormSetting.Equals("yes")) {
                                    isRegister = true;
                                }

                                if (!isRegister || manufacturersId == CustomerId) {
                                    isRegister = !new SystemSettingBll(dbName).GetModelByCode("EnableAppRegister", manufacturersId).Equals("False");
                                }
                            }
                        } else {
                            isRegister = !new SystemSettingBll(dbName).GetModelByCode("EnableWebRegister", manufacturersId).Equals("False");
                        }
                    }
                } catch (Exception ex) {
                    ExceptionHandler.HandleException(ex);
                }
                resultInfo.Add("isRegister", isRegister);
                // The JSON holds exactly four keys: isAllowPublicLogin, publicCustomerLevel,
                // isLookShop and isRegister.
                return JsonConvert.SerializeObject(resultInfo);
            }

            return string.Empty;
        } catch (Exception ex) {
            ExceptionHandler.HandleException(ex);
        }

        return string.Empty;
    }
    #endregion

    /// <summary>
    /// 商品详细
    /// 查询商品详情，目前查询的有配送商和经销商，增加合并的经销商、合并的配送商
    /// </summary> 
    string IProduct.GetProductSuDetail(string dbkey, string ManufacturersId, string pid, string SpecData, string affid, bool isManufactor, bool isMnulte, string imgUrl, string sysUserId) {

        // This is an explicit IProduct implementation, so it is reachable only through the
        // interface. The argument named ManufacturersId is looked up as a customer record and also
        // passed wherever a manufacturer or customer id is expected, so the same Guid plays both
        // roles.
        try {
            // All business objects run against dbkey. They are created before validation, so a
            // null dbkey throws inside the try and ends as an empty string.
            PromotionDataBll promotionbll = new PromotionDataBll(dbkey);
            BLL.ProductCustomItemData ProductCustomItemBll = new BLL.ProductCustomItemData(dbkey);//产品自定义属性
            BLL.Product_customer_mid procus = new BLL.Product_customer_mid(dbkey);
            BLL.Product_level_mid product_level_mid = new BLL.Product_level_mid(dbkey);
            BLL.MultiLevelProduct multiLevelProductBll = new BLL.MultiLevelProduct(dbkey);
            ProductPermissionBll ProductPermissionbll = new ProductPermissionBll(dbkey);
            ProductVisibleBll prodvisbll = new ProductVisibleBll(dbkey);
            ProductDataBll prodbll = new ProductDataBll(dbkey);
            StockBll stockbll = new StockBll(dbkey);
            BLL.UnitData unitbll = new BLL.UnitData(dbkey);
            ProductCategoryDataBll prodcatbll = new ProductCategoryDataBll(dbkey);
            ProductLabelDataBll prodlabelbll = new ProductLabelDataBll(dbkey);
            BrandDataBll prodbrandbll = new BrandDataBll(dbkey);

            // Blank dbkey, ManufacturersId or pid values, and the literal "undefined", return an
            // empty string.
            if (string.IsNullOrEmpty(dbkey.Trim()) || string.IsNullOrEmpty(ManufacturersId.Trim()) || string.IsNullOrEmpty(pid.Trim()) || ManufacturersId.Trim().Length == 0 || ManufacturersId.Trim() == "undefined") {
                return string.Empty;
            }
            // customer may be null. Later steps then use the ManufacturersId argument directly
            // where they would otherwise use the customer's manufacturer.
            Model.CustomerData customer = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(ManufacturersId));
            StringBuilder ProductnameArr = new StringBuilder();
            if (string.IsNullOrEmpty(pid)) {
                return string.Empty;
            }
            Model.SalesPresell salesPressl = null;
            // Resolves pid against SpecData and affid to the product id that is actually loaded.
            // It may also output a SalesPresell record, which later turns the detail into a
            // presale or seckill view.
            pid = GetSpecProductId(dbkey, SpecData, affid, pid, false, Guid.Empty, Guid.Parse(ManufacturersId), Guid.Empty, true, isManufactor, isMnulte, true, true, out salesPressl);

            if (string.IsNullOrEmpty(pid)) {
                return string.Empty;
            }

            // A missing product returns an empty string before any permission or pricing work.
            Model.ProductData ob = prodbll.GetModel(Transform.TransInt64(pid));
            if (ob == null) {
                return string.Empty;
            }

            #region 产品是否有权限
            List<long> CustomerLevelIdArr = new List<long>();
            if (ob != null && customer != null) {
                // A true result from CheckProductPermission blocks the product. The visibility
                // check applies only when the product's manufacturer has the 商品可视 non-standard
                // power. Both checks are skipped when customer is null.
                if (ProductPermissionbll.CheckProductPermission(ob.ManufacturersId, Transform.TransGuid(ManufacturersId), Transform.TransGuid(ManufacturersId), ob.Id)) {
                    ob = null;
                    return string.Empty;
                } else if (new AccountBll().NonStandardCheckPower(ob.ManufacturersId, (long)NonStandardPowerEnum.商品可视) && !prodvisbll.CheckProductVisible(ob.ManufacturersId, Transform.TransGuid(ManufacturersId), ob.Id)) {
                    ob = null;
                    return string.Empty;
                }
            }
            #endregion

            //是否有运费查看权限
            Guid manufacturersId1 = Guid.Parse(ManufacturersId);
            // manufacturersId1 becomes the customer's manufacturer when a customer record exists,
            // and otherwise stays the argument. It drives the loading-fee power check and
            // SetProductSpecData.
            if (customer != null) {
                manufacturersId1 = customer.ManufacturersId;
            }
            // Without loading-fee power all three fees are zeroed, and the unit rows built below
            // copy these zeros.
            if (!new AccountBll().IsLoadingFeePower(manufacturersId1, Transform.TransGuid(ManufacturersId))) {
                ob.LoadingFee = 0;
                ob.LoadingFee1 = 0;
                ob.LoadingFee2 = 0;
            }

            #region 旧商品
            ob.ImgNameUrl = prodbll.SetProductImgPath(ob.ManufacturersId, ob);
            #endregion
            // list1 holds only ob, so the loop below runs once and list1[i] is the same object as
            // ob. The response is still a JSON array with one element.
            IList<Model.ProductData> list1 = new List<Model.ProductData>();
            list1.Add(ob);
            List<Model.UnitData> unitDataArr = new List<Model.UnitData>();

            // Joins the non-zero unit ids with commas; for example, UnitId 5, Unit1Id 0 and
            // Unit2Id 9 give "5,9".
            string strUnit = "";
            if (ob.UnitId > 0) {
                strUnit += ob.UnitId;
            }
            if (ob.Unit1Id > 0) {
                strUnit += (strUnit.Length > 0 ? "," : "") + ob.Unit1Id;
            }
            if (ob.Unit2Id > 0) {
                strUnit += (strUnit.Length > 0 ? "," : "") + ob.Unit2Id;
            }



            if (strUnit.Length > 0) {
                // With no units the list stays empty, and ProductUnitDataList ends up empty.
                unitDataArr = new BLL.UnitData(dbkey).GetModelList(string.Format(" Id in({0})", strUnit));
            }

            // Each unit row takes the fee, conversion, enabled flag and OrderIndex of its slot:
            // base 0, Unit1 1, Unit2 2. The base unit always gets Conversion 0. When one id fills
            // several slots, the later test wins, and the base test runs last; for example, UnitId
            // == Unit1Id == 5 leaves OrderIndex 0 and Conversion 0.
            for (int i = 0; i < unitDataArr.Count; i++) {
                if (unitDataArr[i].Id == ob.Unit1Id) {
                    unitDataArr[i].LoadingFee = ob.LoadingFee1;
                    unitDataArr[i].Conversion = ob.Conversion1;
                    unitDataArr[i].IsEnableUnit = ob.IsUnit1;
                    unitDataArr[i].OrderIndex = 1;
                }
                if (unitDataArr[i].Id == ob.Unit2Id) {
                    unitDataArr[i].LoadingFee = ob.LoadingFee2;
                    unitDataArr[i].Conversion = ob.Conversion2;
                    unitDataArr[i].IsEnableUnit = ob.IsUnit2;
                    unitDataArr[i].OrderIndex = 2;
                }
                if (unitDataArr[i].Id == ob.UnitId) {
                    unitDataArr[i].LoadingFee = ob.LoadingFee;
                    unitDataArr[i].Conversion = 0;
                    unitDataArr[i].IsEnableUnit = ob.IsUnit;
                    unitDataArr[i].OrderIndex = 0;
                }

            }

            if (list1 != null) {
                for (int i = 0; i < list1.Count; i++) {
                    list1[i].AuditState = ob.AuditState;
                    //卖家ID 如果ProductCustomerId为空则说明是供应商的
                    list1[i].CustomerId = (ob.CustomerId == Guid.Empty ? ob.ManufacturersId : ob.CustomerId);
                    list1[i].AffiliationId = ob.AffiliationId;
                    list1[i].UnitName = string.Empty;
                    if (ob.UnitId > 0) {
                        var unit = unitbll.GetModel(ob.UnitId);
                        if (unit != null) {
                            list1[i].UnitName = unit.Name;
                        }
                    }
                    list1[i].LoadingFee = ob.LoadingFee;
                    list1[i].LabelName = string.Empty;
                    if (ob.LabelId > 0) {
                        var pl = prodlabelbll.GetModel(ob.LabelId);
                        if (pl != null) {
                            list1[i].LabelName = pl.Name;
                        }
                    }

                    list1[i].BrandName = string.Empty;
                    if (ob.BrandId > 0) {
                        var pl = prodbrandbll.GetModel(ob.BrandId);
                        if (pl != null) {
                            list1[i].BrandName = pl.Name;
                        }
                    }

                    // RecordCount is 1 when the product has a CustomerId that differs from its
                    // manufacturer, and 0 otherwise.
                    list1[i].RecordCount = (ob.ManufacturersId != ob.CustomerId && ob.CustomerId != Guid.Empty ? 1 : 0);
                    SetProductSpecData(manufacturersId1, Transform.TransGuid(ManufacturersId), Guid.Empty, list1[i], SpecData);
                    // The full description is left out of this response; GetProductDespriton and
                    // GetProductDespritonSmall return it on their own.
                    list1[i].Description = "";//描述详细数据空，防止数据量太大。

                    // A presale record found earlier replaces this promotion text with null
                    // further down.
                    list1[i].PromotionContent = promotionbll.GetPromotionSu(ob.Id, ManufacturersId);//获取促销信息

                    list1[i].CategoryName = prodcatbll.GetMultipleCategoryName(ob.MultipleCategoryId);
                    list1[i].MultipleCategoryId = ob.MultipleCategoryId;

                    //获取活动分类
                    var activityModel = promotionbll.GetModel(string.Format(" ProductId='{0}' and ManufacturersId='{1}' and State=1 and Category=3 and ActivityId is not null ", list1[i].Id, ManufacturersId));
                    if (activityModel != null) {
                        list1[i].ActivityId = activityModel.Id.ToString();
                    }

                    #region 添加商品对应的客户的特殊价格
                    // Released per-customer special prices for this product under the
                    // ManufacturersId argument.
                    var prodtcuslist = procus.GetModelList(string.Format(" productId='{0}' and ManufacturersId='{1}' and [Release]=1", list1[i].Id, ManufacturersId));
                    try {
                        // When sysUserId names a staff record, the special prices are narrowed to
                        // customers that GetQuarazoStaffSearchStr returns for that staff member.
                        // For example, prices for customers A, B and C, with the staff seeing A
                        // and B, keep two rows. Any failure is swallowed and leaves the unfiltered
                        // list.
                        var staffmodel = new StaffDataBll(dbkey).GetModel(Transform.TransGuid(sysUserId));
                        if (staffmodel != null && prodtcuslist != null && prodtcuslist.Count > 0) {
                            CustomerDataBll cusdatabll = new CustomerDataBll(dbkey);
                            IList<Model.CustomerData> clist = cusdatabll.GetModelList(cusdatabll.GetQuarazoStaffSearchStr(Transform.TransGuid(sysUserId), true));
                            clist = clist ?? new List<Model.CustomerData>();
                            foreach (var procusprice in prodtcuslist) {
                                procusprice.IsQuarazoCustomer = clist.Where(c => c.Id == procusprice.CustomerId).Count() > 0;
                            }
                            prodtcuslist = prodtcuslist.Where(p => p.IsQuarazoCustomer).ToList();
                        }
                    } catch { }
                    if (prodtcuslist != null) {
                        list1[i].ProductCustomer_mid = GetProductCustomermid(dbkey, prodtcuslist, ManufacturersId);
                    } else {
                        list1[i].ProductCustomer_mid = null;
                    }
                    #endregion

                    #region 添加价格等级的商品进货价
                    if (customer != null) {
                        // A null price result is replaced by a default object, so market price,
                        // cost price and the flags fall back to their type defaults.
                        MultiLevelProductMarketCostOrderPrice prodMCOP = prodbll.GetProductMarketCostOrderPrice(customer.ManufacturersId, customer.Id, Guid.Empty, list1[i].Id);
                        prodMCOP = prodMCOP ?? new MultiLevelProductMarketCostOrderPrice();
                        list1[i].MarketPrice = prodMCOP.MarketPrice;
                        list1[i].CostPrice = prodMCOP.CostPrice;
                        list1[i].IsOrder = prodMCOP.IsOrder;
                        list1[i].IsAllowPriceName = prodMCOP.IsAllowPriceName;
                        var multiLevelProductNoPutawayBll = new MultiLevelProductNoPutawayBll(dbkey);
                        list1[i].IsPutaway = multiLevelProductNoPutawayBll.IsPutaway(customer.Id, list1[i].Id);

                        list1[i].AffidataIsAllowPriceName = prodbll.GetCustomerIsAllowPriceName(customer.Id, list1[i].Id);
                        // When AffidataIsAllowPriceName is true, CostPrice is zeroed before it
                        // feeds the level prices and the share data below.
                        if (list1[i].AffidataIsAllowPriceName == true)
                            list1[i].CostPrice = 0;
                    }
                    // Level prices are built from the MarketPrice and CostPrice as they stand now.
                    // When customer is null these are the values loaded with the product.
                    var productLevelData = GetProductLevelmid(dbkey, pid, string.Empty, ManufacturersId, sysUserId, list1[i].MarketPrice, list1[i].CostPrice);
                    list1[i].ProductLevel_mid = productLevelData;

                    #endregion

                    //获取自定义属性的商品详细
                    list1[i].ProductCustomerItemDataList = ProductCustomItemBll.GetModelList(String.Format("productId={0} and [Release]=1", list1[i].Id)).OrderBy(a => a.OrderIndex).ToList();//查询产品自定义属性
                    // ShareProductData is seeded here, and SetProductSharePrice adjusts it further
                    // down with the stock owner's ids.
                    list1[i].ShareProductData.ProductId = ob.Id;
                    list1[i].ShareProductData.MarketPrice = list1[i].MarketPrice;
                    list1[i].ShareProductData.CostPrice = list1[i].CostPrice;
                    list1[i].ShareProductData.IsAllowSharePriceName = list1[i].IsAllowPriceName;
                    // Sorting by OrderIndex puts the base unit first, then Unit1, then Unit2.
                    list1[i].ProductUnitDataList = unitDataArr.OrderBy(s => s.OrderIndex).ToList();//查询商品的所有单位

                    // A presale record sets its state text and unit name and clears
                    // PromotionContent. PromotionName is set only for the Native and SecKill
                    // types; any other type leaves it unchanged.
                    if (salesPressl != null) {
                        salesPressl.StateValue = Utility.GetPresState(salesPressl.State);
                        list1[i].SalePressll = salesPressl;
                        if (salesPressl.UnitId != 0) {
                            var unit = new BLL.UnitData(dbkey).GetModel(salesPressl.UnitId);
                            salesPressl.UnitName0 = (unit != null ? unit.Name : string.Empty);
                        }
                        list1[i].SalePressll = salesPressl;
                        list1[i].PromotionContent = null;
                        list1[i].PresellType = salesPressl.Type;
                        if (list1[i].PresellType == (int)SalesPresellType.Native) {
                            list1[i].PromotionName = "预售";
                        } else if (list1[i].PresellType == (int)SalesPresellType.SecKill) {
                            list1[i].PromotionName = "秒杀";
                        }


                    }

                    #region 添加库存和商品价格
                    // With a customer record, stock and share prices use the customer's
                    // manufacturer as owner; without one, the argument fills both id slots.
                    if (customer != null) {
                        list1[i].StockQty = stockbll.GetStockQty(customer.ManufacturersId, Guid.Parse(ManufacturersId), ob.Id, Guid.Empty);//添加库存属性
                        list1[i].InventoryCount = stockbll.GetInventoryCount(customer.ManufacturersId, Guid.Parse(ManufacturersId), ob.Id, Guid.Empty); //是否有库存预览
                        list1[i].StockInventoryList = new StockBll(dbkey).GetListInventoryCount(customer.ManufacturersId, Guid.Parse(ManufacturersId), Transform.TransInt64(list1[i].Id));
                        prodbll.SetProductSharePrice(customer.ManufacturersId, customer.Id, new List<ShareProductData>() { list1[i].ShareProductData });
                    }
                    else {
                        list1[i].StockQty = stockbll.GetStockQty(Guid.Parse(ManufacturersId), Guid.Parse(ManufacturersId), ob.Id, Guid.Empty);//添加库存属性
                        list1[i].InventoryCount = stockbll.GetInventoryCount(Guid.Parse(ManufacturersId), Guid.Parse(ManufacturersId), ob.Id, Guid.Empty); //是否有库存预览
                        list1[i].StockInventoryList = new StockBll(dbkey).GetListInventoryCount(Guid.Parse(ManufacturersId), Guid.Parse(ManufacturersId), Transform.TransInt64(list1[i].Id));
                        prodbll.SetProductSharePrice(Guid.Parse(ManufacturersId), Guid.Parse(ManufacturersId), new List<ShareProductData>() { list1[i].ShareProductData });
                    }
                    #endregion
                    // CustomType 1 forces StockQty to 0 after the stock lookup, so the cargo
                    // period below sees zero stock.
                    if (list1[i].CustomType == 1) {
                        list1[i].StockQty = 0;
                    }

                    // Cargo period text is derived from the final StockQty, so it reflects the
                    // CustomType override.
                    list1[i].CargoPeriodContent = GetCargoPeriodContent(dbkey, ManufacturersId, ManufacturersId, list1[i].StockQty);
                    //获取用户添加的图片
                    if (!string.IsNullOrEmpty(imgUrl)) {
                        // Images load only when imgUrl is given. The ManufacturersId argument is
                        // reassigned: an own product uses the customer's manufacturer, and any
                        // other product uses its CustomerId. That value keys the attachment query.
                        if (customer != null) {
                            ManufacturersId = list1[i].CustomerId == list1[i].ManufacturersId ? customer.ManufacturersId.ToString() : list1[i].CustomerId.ToString();
                        }
                        // Attachments are ordered by OrderIndex. Category 1 rows become
                        // ProductImgList, and Category 43 rows become AttachmentList.
                        List<Model.AttachmentData> data = new BLL.AttachmentData(dbkey).GetModelList(string.Format(" itemId={0} and ManufacturersId='{1}' ", list1[i].Id, ManufacturersId)).OrderBy(a => a.OrderIndex).ToList();
                        list1[i].ProductImgList = getProductImg(data.Where(a => a.Category == 1).ToList(), imgUrl, pid, list1[i].ManufacturersIdStr);
                        foreach (Model.AttachmentData item in list1[i].ProductImgList) {
                            // Each image's fileUrl is rebuilt from the product's supply and owner
                            // fields and the SaveName, which getProductImg may already have
                            // prefixed.
                            item.fileUrl = prodbll.SetProductImgPath(list1[i].IsFromSupply, list1[i].ManufacturersId, list1[i].ProductCustomerId, list1[i].SupplierId, list1[i].Id, item.SaveName);
                        }
                        list1[i].AttachmentList = data.Where(a => a.Category == 43).ToList();
                    }
                }
            }

            if (list1 != null) {
                // The single-element list is serialized indented, with the date settings from
                // CustomerOrderService.GetFormatDate2.
                return JsonConvert.SerializeObject(list1, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate2());
            }
        } catch (Exception ex) {
            ExceptionHandler.HandleException(ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取图片
    /// </summary>
    /// <param name="list"></param>
    /// <param name="imgurl"></param>
    /// <param name="pid"></param>
    /// <param name="mid"></param>
    /// <returns></returns>
    private List<Model.AttachmentData> getProductImg(List<Model.AttachmentData> list, string imgurl, string pid, string mid = "") {
        //获取要用当前文件的期望尺寸下的图片
        //预期尺寸标识600
        string midStr = mid.ToUpper().ToString();
        // These ids form an exclusion set and are uppercased, so the comparison with the
        // uppercased mid ignores case.
        string AutoMoldIdStr = "bb5aa6e3-17b8-4810-91f2-f6f6e83ae2ac".ToUpper().ToString();
        string TerminalManageIdStr = "001d6118-e0fe-41de-a538-065a29808c74".ToUpper().ToString();
        string PowerTransNetIdStr = "1D57D506-B30C-4DBF-9F82-5B081ACFF921".ToUpper().ToString();
        string GreenEquipmentIdStr = "27c0c88e-497f-45f9-ae98-d414bf8d62cd".ToUpper().ToString();
        string EliminationIdStr = "0ed0a0e8-0c1d-40ec-8ea7-3e2c2d59ecfd".ToUpper().ToString();
        string FuelalcoholIdStr = "8ad22b1d-7b55-4b34-bf02-e5cf5b04175c".ToUpper().ToString();
        string powerstationIdStr = "80db24bb-f185-4c76-aa16-8e5918a43f28".ToUpper().ToString();
        string ElectronicsFittingsIdStr = "eff7b037-49ff-47ef-b3d0-a506e7937263".ToUpper().ToString();
        string trans = "e7e938dd-869a-4cbc-8f99-e1be90b8d070".ToUpper().ToString();
        string elemachinery = "1c090178-16cc-44ea-b15e-f1525ea25642".ToUpper().ToString();
        string attorney = "0170dcb6-ab9b-4c1d-9013-3754f2f91961".ToUpper().ToString();
        string quality = "5caca696-19fa-44e1-ad19-86d915b94ba5".ToUpper().ToString();
        string Electrician = "c192d3df-11f4-4189-995b-1f3715972046".ToUpper().ToString();
        string Automationweb = "a1506db9-1301-4847-8e79-72b895059719".ToUpper().ToString();
        string medicalinstruments = "2b559c0d-d1e3-433b-9c4a-93bc6f18fdae".ToUpper().ToString();
        string Aviation = "758414bc-f79a-4b79-9dc9-0beef8b28b4c".ToUpper().ToString();
        string PIPO = "ead6eeb1-af4f-4b9d-b925-bbb50c5f489d".ToUpper().ToString();
        string Fitness = "441fac27-bbb6-43b9-bc00-0600696e3cdf".ToUpper().ToString();
        string Doctor = "7f44a9ee-9762-40e2-8412-61ca4914b476".ToUpper().ToString();
        if (list != null && list.Count > 0) {
            for (int i = 0; i < list.Count; i++) {
                // Every SaveName gets the ImgSize.XL prefix unless midStr equals one of the listed
                // ids. The default empty mid matches none of them, so its names are always
                // prefixed.
                if (midStr != Doctor
                    && midStr != Fitness
                    && midStr != PIPO
                    && midStr != Aviation
                    && midStr != medicalinstruments
                    && midStr != Automationweb
                    && midStr != Electrician
                    && midStr != quality
                    && midStr != attorney
                    && midStr != elemachinery
                    && midStr != trans
                    && midStr != AutoMoldIdStr
                    && midStr != TerminalManageIdStr
                    && midStr != PowerTransNetIdStr
                    && midStr != GreenEquipmentIdStr
                    && midStr != EliminationIdStr
                    && midStr != FuelalcoholIdStr
                    && midStr != powerstationIdStr
                    && midStr != ElectronicsFittingsIdStr && AutoMoldIdStr != midStr) {
                    // The list is changed in place, so calling this twice on the same items would
                    // prefix their names twice.
                    list[i].SaveName = ImgSize.XL + list[i].SaveName;
                }
            }
        }

        // A null or empty list comes back unchanged.
        return list;
    }
    #region 获取商品描述
    /// <summary>
    /// 获取商品的描述
    /// </summary>
    /// <param name="dbkey">厂商或者经销商的数据库</param>
    /// <param name="pid">产品ID</param>
    /// <returns></returns>
    public string GetProductDespriton(string dbkey, string pid) {
        // Returns the stored Description as is, or an empty string when pid matches no product.
        Model.ProductData prodata = new ProductDataBll(dbkey).GetModel(Transform.TransInt64(pid));
        if (prodata != null) {
            return prodata.Description;
        }
        return string.Empty;
    }
    /// <summary>
    /// Uses the same lookup as GetProductDespriton but HTML-decodes the description; for example,
    /// "&amp;lt;p&amp;gt;" comes back as "&lt;p&gt;".
    /// </summary>
    public string GetProductDespritonSmall(string dbkey, string pid) {
        Model.ProductData prodata = new ProductDataBll(dbkey).GetModel(Transform.TransInt64(pid));
        if (prodata != null) {
            return System.Web.HttpUtility.HtmlDecode(prodata.Description);
        }
        return string.Empty;
    }
    #endregion 

}

}
