/*
 * Business logic for WeChat mini-program shops: it reads shop rows, opens shops or records shop
 * applications, and produces mini-program code images and posters. Configuration is chosen by
 * matching a customer's own config, or by walking up the customer's parent chain (at most five
 * ancestors) toward the manufacturer's config. Each method that asks WeChat for a code first gets
 * an access token, either directly from appId/appSecret or through the third-party authorizer
 * record, then calls GetSmallQRCode, which builds the JSON body and hands it to
 * GenerateSmallQRCode to POST and write the PNG. The code is paired with an AttachmentDataSys
 * record whose Id is sent as the scene and whose Remark holds the parameters; that record is saved
 * only after the image request reports no error.
 */
using LitJson;
using Newtonsoft.Json;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
using System;
using System.Collections.Generic;
using System.Net;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using BraveRel.WeixinSDK.Api;
using WxPayAPI;
using BraveRel.DAL;
using BraveRel.WeixinSDK.Entities;
using System.Text.RegularExpressions;
namespace BraveRel.BLL {
    /// <summary>
    /// WXSmallShopInfoBll
    /// (Active Record 的设计思路大致是：数据对象(Domain Object)即是数据的载体同时包含了业务逻辑，
    /// 又是可以实际操作数据库的对象,将业务逻辑直接放置于数据对象中。)
    /// </summary>
    public class WXSmallShopInfoBll : WXSmallShopInfo {
        /// <summary>
        /// Database name handed to every sibling Bll built here (CompanyDataBll, CustomerDataBll,
        /// LevelDataBll and others), so they read the same database as this instance; the
        /// parameterless constructor leaves it empty.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Data-access object for shop rows; its DataTable results are turned into model lists by
        /// DataTableHelper in the list methods below.
        /// </summary>
        private WXSmallShopInfoDal dal;
        /// <summary>
        /// Replaced with a new AttachmentDataSysBll at the start of each method that uses it, so
        /// nothing held here carries from one call to the next.
        /// </summary>
        private AttachmentDataSysBll attBll;
        /// <summary>
        /// Replaced with a new AccountBll each time a config list is loaded;
        /// CreateSecondPageSmallQRCode declares its own local of the same name instead of using
        /// this field.
        /// </summary>
        private AccountBll accountBll;
        /// <summary>
        /// Uses the base class default and an empty database name for both this object and its DAL.
        /// </summary>
        public WXSmallShopInfoBll() {
            _dbName = "";
            dal = new WXSmallShopInfoDal();
        }
        /// <summary>
        /// The same name goes to the base active-record class, to _dbName and to the DAL, so all
        /// three work on one database.
        /// </summary>
        public WXSmallShopInfoBll(string dbName)
            : base(dbName) {
            _dbName = dbName;
            dal = new WXSmallShopInfoDal(dbName);
        }
        /// <summary>
        /// 获取小程序信息
        /// </summary>
        /// <param name="manufacturersId">商家ID</param>
        /// <param name="affidataId">被推广者ID</param>
        /// <returns></returns>
        public BraveRel.Model.WXSmallShopInfo GetShopInfo(Guid manufacturersId, Guid affidataId) {
            // Only affidataId filters the lookup, through the shop's CustomerId; manufacturersId
            // is used only to build logo paths. When no shop matches, model is null and
            // SetWxShopLogo leaves it untouched.
            var model = GetListView(string.Format("CustomerId = '{0}'"
                     , affidataId), "")
                       .FirstOrDefault();
            SetWxShopLogo(manufacturersId, model);

            return model;
        }
        /// <summary>
        /// 设置店铺的Logo图片
        /// </summary>
        /// <param name="manufacturersId">商家ID</param>
        /// <param name="wxShopInfo">店铺信息</param>
        public void SetWxShopLogo(Guid manufacturersId, BraveRel.Model.WXSmallShopInfo wxShopInfo) {
            // A null shop is ignored. Two companies are read: the one owned by the shop's
            // customer, and the manufacturer's. ComPanyId comes from the first, DefaultShopImg
            // always from the second, and LogoImgName from the first when it has a logo, otherwise
            // from the second.
            if (wxShopInfo != null) {
                //获取账号所属商家信息
                var companyBll = new CompanyDataBll(_dbName);
                // Matches the company whose ManufacturersId equals the shop's CustomerId, so the
                // shop owner's own company record is found when it has one.
                var comModel = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", wxShopInfo.CustomerId));
                if (comModel != null) {
                    // Left unchanged when the shop owner has no company, so a value already on the
                    // model survives.
                    wxShopInfo.ComPanyId = comModel.Id; //该账号绑定所属公司，关注小程序领取公司二维码
                }
                var mComModel = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", manufacturersId));
                // Path form is
                // manufacturersId/company.ManufacturersId/CompanyLogo/company.IdStr/AppLogoImg.
                // With manufacturer M whose company has IdStr 7 and logo a.png, the result is
                // M/M/CompanyLogo/7/a.png; with no company or no logo it is empty.
                wxShopInfo.DefaultShopImg = (mComModel != null && !string.IsNullOrEmpty(mComModel.AppLogoImg)) ? manufacturersId + "/" + mComModel.ManufacturersId + "/CompanyLogo/" + mComModel.IdStr + "/" + mComModel.AppLogoImg : string.Empty;
                // A logo made only of spaces counts as missing here, so the manufacturer's company
                // is used for LogoImgName instead.
                if (comModel == null || string.IsNullOrWhiteSpace(comModel.AppLogoImg)) {
                    comModel = mComModel;
                }
                // The owner's company logo path still starts with the caller's manufacturersId and
                // then the owner company's own ManufacturersId, so both ids appear in the path.
                wxShopInfo.LogoImgName = (comModel != null && !string.IsNullOrEmpty(comModel.AppLogoImg)) ? manufacturersId + "/" + comModel.ManufacturersId + "/CompanyLogo/" + comModel.IdStr + "/" + comModel.AppLogoImg : "";
            }
        }
        /// <summary>
        /// Paged form: the DAL fills Counts with the total row count and returns one page, which is
        /// mapped into WXSmallShopInfo models by column name.
        /// </summary>
        public IList<BraveRel.Model.WXSmallShopInfo> GetListView(string strWhere, string orderBy, int pageSize, int pageIndex,
            out int Counts) {
            return DataTableHelper.DataTableToList<BraveRel.Model.WXSmallShopInfo>(dal.GetListView(strWhere, orderBy, pageSize, pageIndex, out Counts));
        }
        /// <summary>
        /// Unpaged form used by GetShopInfo; strWhere is a raw SQL filter fragment passed straight
        /// through.
        /// </summary>
        public IList<BraveRel.Model.WXSmallShopInfo> GetListView(string strWhere, string orderBy) {
            return DataTableHelper.DataTableToList<BraveRel.Model.WXSmallShopInfo>(dal.GetListView(strWhere, orderBy));
        }
        /// <summary>
        /// 获取店铺列表（分页）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="StaffId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderby"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.WXSmallShopInfo> GetWXSmallShopInfoPage(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, string orderby, int pageSize, int pageIndex, out int count) {
            // Thin wrapper: the DAL does the filtering and paging, count carries the total back,
            // and the rows are mapped to WXSmallShopInfo.
            return DataTableHelper.DataTableToList<BraveRel.Model.WXSmallShopInfo>(dal.GetWXSmallShopInfoPage(manufacturersId, quarazoDataId, StaffId, wheres, orderby, pageSize, pageIndex, out count));
        }
        /// <summary>
        /// 获取开店申请（分页）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="StaffId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderby"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.WXSmallShopInfoApply> GetWXSmallShopInfoApplyPage(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, string orderby, int pageSize, int pageIndex, out int count) {
            // Same shape as the shop page, but rows map to WXSmallShopInfoApply, the application
            // records written by SubmitWXSmallShopInfoApply.
            return DataTableHelper.DataTableToList<BraveRel.Model.WXSmallShopInfoApply>(dal.GetWXSmallShopInfoApplyPage(manufacturersId, quarazoDataId, StaffId, wheres, orderby, pageSize, pageIndex, out count));
        }
        /// <summary>
        /// 获取客户上级配置的小店信息（逐级往上查找）
        /// </summary>
        /// <param name="manufacturersId">商家Id</param>
        /// <param name="quarazoDataId">被推广者Id</param>
        /// <returns></returns>
        public WXSmallShopInfoConfig GetQuarazoWxSmallConfig(Guid manufacturersId, Guid quarazoDataId) {
            // Loads every mini-program config for the manufacturer (Guid.Empty as the second
            // filter) once, then resolves the customer's config from that list in memory.
            accountBll = new AccountBll();
            var configList = accountBll.GetWXSmallShopInfoConfigList(manufacturersId, Guid.Empty);
            // If several configs share this QuarazoDataId, the first one in list order is used.
            var config = configList.Where(w => w.QuarazoDataId == quarazoDataId).FirstOrDefault();
            // A direct match always wins. When quarazoDataId is the manufacturer itself and has no
            // config, the result is null without any walk.
            if (config == null && manufacturersId != quarazoDataId) {
                // The manufacturer's config is looked up ahead of the walk because it is the
                // answer both when the customer row is missing and when the walk reaches the
                // manufacturer.
                var mconfig = configList.Where(w => w.QuarazoDataId == manufacturersId).FirstOrDefault();
                var customerDataBll = new CustomerDataBll(_dbName);
                var wxcustomerId = Guid.Empty;
                var parCuModel = customerDataBll.GetModel(quarazoDataId);
                if (parCuModel != null) {
                    wxcustomerId = parCuModel.ParentId;
                    // Each pass checks one ancestor and then moves up. Example: customer C, parent
                    // P1 without config, P1's parent P2 with config: pass 0 checks P1 and moves to
                    // P2, pass 1 finds P2's config. After five misses config stays null.
                    for (int i = 0; i < 5; i++) //只判断5级内是否有配置
                    {
                        // The manufacturer check comes before the list lookup, so reaching the
                        // manufacturer returns mconfig even when it is null.
                        if (wxcustomerId == manufacturersId) {
                            config = mconfig;
                            break;
                        }
                        if (configList.Where(w => w.QuarazoDataId == wxcustomerId).Count() > 0) {
                            config = configList.Where(w => w.QuarazoDataId == wxcustomerId).FirstOrDefault();
                            break;
                        } else {
                            parCuModel = customerDataBll.GetModel(wxcustomerId);
                            // A missing ancestor is replaced by a fresh CustomerData so the next
                            // pass reads its ParentId instead of throwing on null.
                            parCuModel = parCuModel == null ? new Model.CustomerData() : parCuModel;
                            wxcustomerId = parCuModel.ParentId;
                        }
                    }
                } else {
                    // The customer row itself was not found, so the manufacturer's config is used
                    // without any walk.
                    config = mconfig;
                }
            }
            return config;
        }
        /// <summary>
        /// 获取被推广者的小店ID
        /// </summary>
        /// <param name="manufacturersId">商家ID</param>
        /// <param name="quarazoDataId">被推广者ID</param>
        /// <returns></returns>
        public string GetQuarazoWxSmallShopId(Guid manufacturersId, Guid quarazoDataId) {
            // Only quarazoDataId filters the shops; manufacturersId takes no part. The first
            // matching shop's IdStr is returned.
            var weChatConfigList = GetModelList(string.Format(" CustomerId='{0}' ", quarazoDataId));
            if (weChatConfigList != null && weChatConfigList.Count > 0) {
                return weChatConfigList[0].IdStr;
            }
            // The string "0" is returned when the customer has no shop, so callers get a value
            // rather than null.
            return "0";
        }
        /// <summary>
        /// 获取微信小程序Token
        /// </summary>
        /// <param name="wxconfig"></param>
        /// <returns></returns>
        public string GetWxSmallToken(WXSmallShopInfoConfig wxconfig) {
            // Token order: a direct token from appId/appSecret when both are set, then the
            // third-party authorizer token when the direct one is empty or no secret is
            // configured. Example: AppSecret empty skips the first step and only the authorizer
            // token is tried.
            string url = wxconfig.Page;
            string wxAppId = wxconfig.AppId;
            string wxAppSecret = wxconfig.AppSecret;
            string token = string.Empty;
            //第一步，以appid，appsecret去获取token
            if (!string.IsNullOrEmpty(wxAppId) && !string.IsNullOrEmpty(wxAppSecret)) {
                token = WeChatBll.GetAccessToken(wxAppId, wxAppSecret);  //获取Token
            }
            //第二步，如果已经填appsecret信息，则不需要判断第三方授权
            if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(wxAppSecret)) {
                // Unlike the code-generation methods, a blank ServerAppID setting is passed on as
                // it is, so the authorizer lookup simply finds no record and the token stays
                // empty.
                string componentAppId = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
                token = GetAuthorizer_access_token(componentAppId, wxAppId);
            }
            return token;
        }
        #region 生成服务端小程序二维码

        /// <summary>
        /// 生成服务端小程序二维码
        /// </summary>
        /// <param name="manufacturersId">商家ID</param>
        /// <param name="wxssiList">微信门店</param>
        /// <returns></returns>
        public void CreateSmallQRCode(Guid manufacturersId, IList<BraveRel.Model.WXSmallShopInfo> wxssiList) {
            //根据推广员分类的小程序配置，取出小程序二维码.
            if (wxssiList != null && wxssiList.Count > 0) {
                // Configs for the manufacturer are loaded once and shared by every shop in the
                // list; the method writes results back onto the shop objects and returns nothing.
                IList<WXSmallShopInfoConfig> weChatConfigList = new AccountBll().GetWXSmallShopInfoConfigList(manufacturersId, Guid.Empty);

                //承接商家
                if (wxssiList != null && wxssiList.Count > 0) {
                    // The manufacturer's config answers every walk that reaches the manufacturer
                    // or whose parent row is missing.
                    var mconfig = weChatConfigList.Where(w => w.QuarazoDataId == manufacturersId).FirstOrDefault();
                    WXSmallShopInfoConfig wechatsmallConfig = null;
                    // Resolved config per ParentId, so shops sharing a parent walk the hierarchy
                    // only once. A null value is a cached miss.
                    var dic = new Dictionary<Guid, WXSmallShopInfoConfig>();
                    WXSmallShopInfoConfig nconfig = null;
                    ReturnData res = null;
                    foreach (BraveRel.Model.WXSmallShopInfo wxsmall in wxssiList) {
                        // Cleared for each shop so a config found for the previous shop is never
                        // reused by this one.
                        nconfig = null;
                        wechatsmallConfig = weChatConfigList.Where(w => w.QuarazoDataId == wxsmall.CustomerId).FirstOrDefault();
                        if (wechatsmallConfig != null && wechatsmallConfig.QuarazoDataId != Guid.Empty) {
                            nconfig = wechatsmallConfig;
                        } else {
                            // A shop's own config is used only when its QuarazoDataId is non-empty.
                            // Otherwise the config comes from the parent, or from the first
                            // configured ancestor above it.
                            if (!dic.ContainsKey(wxsmall.ParentId)) {
                                // The entry is added before resolving, so a walk that finds
                                // nothing still leaves a null entry and later siblings get null
                                // without walking again.
                                dic.Add(wxsmall.ParentId, null);
                                if (weChatConfigList.Where(w => w.QuarazoDataId == wxsmall.ParentId).Count() > 0) {
                                    dic[wxsmall.ParentId] = weChatConfigList.Where(w => w.QuarazoDataId == wxsmall.ParentId).FirstOrDefault();
                                } else {
                                    //逐级往上查找
                                    var customerDataBll = new CustomerDataBll(_dbName);
                                    var wxcustomerId = Guid.Empty;
                                    // The parent itself has already been checked against the list,
                                    // so the walk starts from the parent's own parent and checks
                                    // up to five levels above it.
                                    var parCuModel = customerDataBll.GetModel(wxsmall.ParentId);
                                    if (parCuModel != null) {
                                        wxcustomerId = parCuModel.ParentId;
                                        for (int i = 0; i < 5; i++) //只判断5级内是否有配置
                                        {
                                            if (wxcustomerId == manufacturersId) {
                                                dic[wxsmall.ParentId] = mconfig;
                                                break;
                                            }
                                            if (weChatConfigList.Where(w => w.QuarazoDataId == wxcustomerId).Count() > 0) {
                                                dic[wxsmall.ParentId] = weChatConfigList.Where(w => w.QuarazoDataId == wxcustomerId).FirstOrDefault();
                                                break;
                                            } else {
                                                parCuModel = customerDataBll.GetModel(wxcustomerId);
                                                parCuModel = parCuModel == null ? new Model.CustomerData() : parCuModel;
                                                wxcustomerId = parCuModel.ParentId;
                                            }
                                        }
                                    } else {
                                        // Parent row not found in the customer table: the
                                        // manufacturer's config is used for this parent and cached
                                        // for its siblings.
                                        dic[wxsmall.ParentId] = mconfig;
                                    }
                                }
                            }
                            nconfig = dic[wxsmall.ParentId];
                        }
                        // A shop without a config, or whose config has an empty QuarazoDataId,
                        // gets no code and keeps whatever SmallQRCodeUrl it already had.
                        if (nconfig != null && nconfig.QuarazoDataId != Guid.Empty) {
                            // An empty AgencyName becomes "总部自营" in the file name; isNew is false,
                            // so an existing file with its attachment is reused rather than
                            // regenerated.
                            res = CreateSmallQRCode(manufacturersId, wxsmall.CustomerId, wxsmall.Id, wxsmall.ShopName, string.IsNullOrEmpty(wxsmall.AgencyName) ? "总部自营" : wxsmall.AgencyName, false,
                                nconfig.AppId, nconfig.AppSecret, nconfig.Page);
                            // URL and file name are copied only on success, so a failed shop keeps
                            // its previous values.
                            if (res != null && res.Result) {
                                wxsmall.SmallQRCodeUrl = (res.ReturnObj != null ? res.ReturnObj.ToString() : "");
                                wxsmall.SmallQRCodeName = (res.ReturnObj2 != null ? res.ReturnObj2.ToString() : "");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 生成服务端小程序二维码
        /// </summary>
        /// <param name="manufacturersId">商家ID</param>
        /// <param name="affidataId">被推广者ID</param>
        /// <returns></returns>
        public ReturnData CreateSmallQRCode(Guid manufacturersId, Guid affidataId, long shopId, string shopName, string agencyName, bool isNew, string appId, string appSecret, string page) {
            // Creates or reuses one shop's code. The image is agency_shop.png in the shop's
            // WXSmallShopInfoImg folder, with an attachment keyed by ItemId=affidataId, Category
            // 50 and OldName=shopId. Any exception is logged and res comes back with the failure
            // message.
            ReturnData res = new ReturnData() { Message = "生成小程序码失败," };
            attBll = new AttachmentDataSysBll();
            try {
                string errormsg = "";
                string publicParam = "home2";
                int category = 0;
                string savePath = "";
                string relPath = "";
                // Both names go through Utility.ProcessFileName before joining; example: agency
                // "总部自营" and shop "A" give the processed forms joined as "总部自营_A.png".
                string imgName = string.Format("{0}_{1}.png", Utility.ProcessFileName(agencyName), Utility.ProcessFileName(shopName));
                savePath = GetPath(manufacturersId, affidataId, shopId, AttachmentCategory.WXSmallShopInfoImg);
                relPath = GetPathRel(manufacturersId, affidataId, shopId, AttachmentCategory.WXSmallShopInfoImg);
                // The category number is used in both the attachment lookup and a new attachment,
                // so the two must stay equal for an existing record to be found.
                category = 50;
                publicParam = "home2";
                Guid itemId = affidataId;
                AttachmentDataSys attachment = attBll.GetModel(string.Format("ItemId='{0}' AND Category={1} AND OldName='{2}'", itemId, category, shopId));
                // Reuse needs all three: the file on disk, its attachment row, and isNew false. A
                // file without its row, or a row without its file, leads to a full regeneration.
                if (System.IO.File.Exists(Path.Combine(savePath, imgName))
                    && attachment != null && !isNew) {
                    res.Result = true;
                    res.Message = "小程序码已存在";
                    res.ReturnObj = relPath + imgName;
                    res.ReturnObj2 = imgName;
                } else {
                    #region 全清，优先门店数据最新
                    // Clears the whole shop folder before regenerating, so an image left under an
                    // older agency or shop name is removed. A delete failure is logged and
                    // generation continues.
                    try {
                        FileHelper.DeleteDirectory(savePath);
                    } catch (Exception ex) {
                        ExceptionHandler.HandleException(ex);
                    }
                    #endregion
                    //授权账号 则 先获取token
                    string token = "";
                    // A direct token is attempted only when both appId and appSecret are set.
                    if (!string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(appSecret)) {
                        token = WeChatBll.GetAccessToken(appId, appSecret);  //获取Token
                    }
                    // Only whether a token was obtained is logged, never the token itself.
                    LogHelper.Write("appId:" + appId + " 原token:" + (string.IsNullOrEmpty(token) ? "空" : "已获取"));
                    // The authorizer token is used when the direct one failed or when no secret is
                    // configured, in which case appId is looked up as an authorized app.
                    if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(appSecret)) {
                        string componentAppId = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
                        if (string.IsNullOrWhiteSpace(componentAppId)) {
                            LogHelper.Write(" ConfigHelper.GetConfig 获取失败" + componentAppId);
                            componentAppId = "YOUR_COMPONENT_APPID";
                        }
                        token = GetAuthorizer_access_token(componentAppId, appId);
                    }
                    // With no token, the failure is logged and nothing else runs, so res keeps
                    // Result unset and the opening failure message.
                    if (string.IsNullOrEmpty(token)) {
                        ExceptionHandler.HandleException("appId:" + appId + " token获取失败");
                    }
                    if (!string.IsNullOrEmpty(token)) {
                        // Remark format is
                        // manufacturersId&affidataId&shopId&home2&00000000-0000-0000-0000-000000000000,
                        // five fields joined by ampersands rather than the JSON used elsewhere
                        // here.
                        string param = string.Format("{0}&{1}&{2}&{3}&{4}",
                                manufacturersId, affidataId,
                                shopId, publicParam, Guid.Empty);
                        // An existing attachment keeps its Id, so the scene stays the same when a
                        // shop's code is regenerated; only a new record gets a fresh Id.
                        if (attachment == null) {
                            attachment = new AttachmentDataSys() {
                                Id = GetRandomId.CreateModelId(),
                                SaveName = imgName,
                                OldName = shopId.ToString(),
                                Size = 0,
                                Category = category,
                                ItemId = itemId,
                                OrderIndex = 1,
                                Remark = param
                            };
                        }
                        attachment.Remark = param;
                        // The scene sent to WeChat is only the attachment Id; the parameters in
                        // Remark are found by that Id when the code is scanned.
                        string scene = string.Format("{0}", attachment.Id);
                        // Width 0 is raised to 430 in GetSmallQRCode; the file lands in savePath
                        // and qrcodepath is relPath plus imgName.
                        var qrcodepath = GetSmallQRCode(token, scene, page, 0, "", savePath, relPath, imgName, out errormsg);
                        // An empty errormsg means the image was written; only then is the
                        // attachment saved, and Result is the outcome of that save.
                        if (errormsg.Length <= 0) {
                            res.Result = attBll.Save(attachment);
                            if (res.Result) {
                                res.Message = "生成小程序码成功";
                                res.ReturnObj = qrcodepath;
                                res.ReturnObj2 = imgName;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return res;
        }
        #region 获取路径相关
        /// <summary>
        /// 获取图片本地存储路径
        /// </summary>
        /// <param name="manufacturersId">商家ID</param>
        /// <param name="affidataId">被推广者ID</param>
        /// <param name="shopId">归属Id</param>
        /// <param name="category">图片类型</param>
        /// <returns></returns>
        public string GetPath(Guid manufacturersId, Guid affidataId, long shopId, AttachmentCategory category) {
            // In a web request the base is the site's Upload folder. Outside one it is the
            // application base directory, with any trailing backslash removed and "/" added. The
            // enum segment prints its name. Example: shopId 12 gives
            // …/{manu}/{affidata}/WXSmallShopInfoImg/12/.
            string savePath = string.Empty;
            HttpContext theContext = HttpContext.Current;
            if (theContext != null) {
                savePath = theContext.Server.MapPath("~/Upload/");
            } else {
                savePath = AppDomain.CurrentDomain.BaseDirectory;
                // Removing a trailing backslash before appending "/" avoids a doubled separator
                // when the base directory ends in one.
                if (Regex.Match(savePath, @"\\$", RegexOptions.Compiled).Success) {
                    savePath = savePath.Substring(0, savePath.Length - 1);
                }
                savePath = savePath + "/";
            }
            savePath = savePath + manufacturersId.ToString() + "/" + affidataId.ToString() + "/" + category + "/" + shopId.ToString() + "/";
            return savePath;
        }
        /// <summary>
        /// Same as the four-argument form with one more trailing folder for accountId, giving each
        /// staff member a separate image folder under the same activity.
        /// </summary>
        public string GetPath(Guid manufacturersId, Guid affidataId, long shopId, AttachmentCategory category, Guid accountId) {
            string savePath = string.Empty;
            HttpContext theContext = HttpContext.Current;
            if (theContext != null) {
                savePath = theContext.Server.MapPath("~/Upload/");
            } else {
                savePath = AppDomain.CurrentDomain.BaseDirectory;
                if (Regex.Match(savePath, @"\\$", RegexOptions.Compiled).Success) {
                    savePath = savePath.Substring(0, savePath.Length - 1);
                }
                savePath = savePath + "/";
            }
            savePath = savePath + manufacturersId.ToString() + "/" + affidataId.ToString() + "/" + category + "/" + shopId.ToString() + "/" + accountId.ToString() + "/";
            return savePath;
        }
        /// <summary>
        /// Resolves a path from the site root instead of Upload, used to reach files such as the
        /// default poster background.
        /// </summary>
        public string GetPath(string path) {
            string savePath = string.Empty;
            HttpContext theContext = HttpContext.Current;
            if (theContext != null) {
                savePath = theContext.Server.MapPath("~/");
            } else {
                savePath = AppDomain.CurrentDomain.BaseDirectory;
                if (Regex.Match(savePath, @"\\$", RegexOptions.Compiled).Success) {
                    savePath = savePath.Substring(0, savePath.Length - 1);
                }
                savePath = savePath + "/";
            }
            return savePath + path;
        }
        /// <summary>
        /// 获取相对路径
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="shopId"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        public static string GetPathRel(Guid manufacturersId, Guid affidataId, long shopId, AttachmentCategory category) {
            // URL counterpart of GetPath: the same segments under /Upload/, ending with "/" so
            // callers can append a file name directly.
            return "/Upload/" + manufacturersId.ToString() + "/" + affidataId.ToString() + "/" + category + "/" + shopId.ToString() + "/";
        }
        /// <summary>
        /// URL counterpart of the five-argument GetPath, with staffId as the last folder.
        /// </summary>
        public static string GetPathRel(Guid manufacturersId, Guid affidataId, long shopId, AttachmentCategory category, Guid staffId) {
            return "/Upload/" + manufacturersId.ToString() + "/" + affidataId.ToString() + "/" + category + "/" + shopId.ToString() + "/" + staffId.ToString() + "/";
        }
        #endregion

        #region 生成服务端小程序二维码
        /// <summary>
        /// 将accessToken 封装为 AccessToken 对象。
        /// </summary>
        /// <param name="wxAppId"></param>
        /// <param name="wxAppSecret"></param>
        /// <returns></returns>
        public AccessToken GetAccess(string wxAppId, string wxAppSecret) {
            // Fetches a client_credential token by plain GET with the app id and secret in the
            // query, then parses the returned JSON into an AccessToken.
            return JsonHelper.ParseFromJson<AccessToken>(GetJson(string.Format("https://api.weixin.qq.com/cgi-bin/token?grant_type=client_credential&appid={0}&secret={1}",
         wxAppId, wxAppSecret)));
        }
        /// <summary>
        /// Downloads the response as a UTF-8 string with the process's default credentials and
        /// returns the raw JSON, whether or not it carries an error code.
        /// </summary>
        protected string GetJson(string url) {

            var webRequest = new WebClient {
                Credentials = CredentialCache.DefaultCredentials,
                Encoding = Encoding.UTF8
            };
            string json = webRequest.DownloadString(url);
            json.Contains("errcode");
            return json;
        }
        #endregion
        #endregion
        #region 第三方平台授权信息
        /// <summary>
        /// Returns the authorizer token stored for this component/authorizer pair, refreshing it
        /// first when expired. No record gives an empty string; an expired token whose refresh
        /// returns null also gives an empty string.
        /// </summary>
        private string GetAuthorizer_access_token(string component_appid, string authorizerAppId) {
            string access_token = string.Empty;
            WXComponentConfigBll wxconfigBll = new WXComponentConfigBll();
            // The component token is always fetched, even when the stored authorizer token is
            // still valid and the refresh is not needed.
            string componentAccessToken = wxconfigBll.GetComponentAccessToken(null);
            WXSmallComponentAuthorized authorBll = new WXSmallComponentAuthorized();
            BraveRel.Model.WXSmallComponentAuthorized authorModel = authorBll.GetModel(string.Format("Component_appid='{0}' and Authorizer_appid='{1}'",
                component_appid, authorizerAppId));
            //判断是否过了有效期
            if (authorModel != null) {
                // The stored expiry is parsed with the current culture, matching how it is written
                // below; a stored value that cannot be parsed throws to the caller.
                if (DateTime.Now > DateTime.Parse(authorModel.Authorizer_access_token_expires)) {  //需要重新获取
                    ResponseAuthorizerToken authorToken = InterfaceApi.Refresh_authorizer_token(component_appid,
                          componentAccessToken, authorizerAppId, authorModel.Authorizer_refresh_token.Trim());
                    if (authorToken != null) {
                        access_token = authorToken.authorizer_access_token;
                        // New expiry is now plus expires_in seconds; example: 7200 means the token
                        // is reused for the next two hours before another refresh.
                        DateTime dd = System.DateTime.Now.AddSeconds(authorToken.expires_in);
                        authorModel.Authorizer_access_token = access_token;
                        authorModel.Authorizer_access_token_expires = dd.ToString();
                        // The refreshed token and expiry are written back so the next call within
                        // the validity window reads them without refreshing.
                        authorBll.Update(authorModel);
                    }
                } else {
                    access_token = authorModel.Authorizer_access_token;
                }
            }
            return access_token;
        }
        #endregion

        #region 生成小程序码 https://developers.weixin.qq.com/miniprogram/dev/api-open/api/qrcode.html
        /// <summary>
        /// 获取小程序码
        /// </summary>
        /// <param name="code"></param>
        /// <param name="scene"></param>
        /// <param name="page"></param>
        /// <param name="width"></param>
        /// <param name="lineColor"></param>
        /// <param name="savePath"></param>
        /// <param name="relPath"></param>
        /// <param name="imgName"></param>
        /// <param name="errormsg"></param>
        /// <param name="autoColor"></param>
        /// <param name="isHyaline"></param>
        /// <returns></returns>
        public string GetSmallQRCode(string code, string scene, string page,
            int width, string lineColor,
            string savePath, string relPath, string imgName,
            out string errormsg,
            bool autoColor = false, bool isHyaline = false) {
            // The first argument is the access token. The JSON body holds scene, page when given,
            // width, and is_hyaline when asked for; it is sent through GenerateSmallQRCode and the
            // result is the image's relative path, "" on an API error, or null on an exception.
            errormsg = "";
            Dictionary<string, string> lineColorDic = new Dictionary<string, string>();

            var param = string.Empty;
            try {

                WxPayData data = new WxPayData();

                data.SetValue("scene", scene);
                if (!string.IsNullOrEmpty(page)) {
                    data.SetValue("page", page);
                }
                // Widths outside 280–1280 become 430; example: 0 becomes 430, while 300 and 1280
                // are kept as given.
                if (width < 280 || width > 1280) {
                    width = 430;
                }
                data.SetValue("width", width);
                if (isHyaline) {
                    // The transparent-background flag is sent only when requested; live and
                    // second-page activity codes ask for it.
                    data.SetValue("is_hyaline", true);
                }
                return GenerateSmallQRCode("https://api.weixin.qq.com/wxa/getwxacodeunlimit?access_token=" + code,
                savePath, relPath, imgName, data.ToJson(), out errormsg);
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                errormsg = ex.Message;
                return null;
            }
        }
        //https://developers.weixin.qq.com/miniprogram/dev/api/qrcode.html
        public static string GenerateSmallQRCode(string url,
            string savePath, string relPath, string imgName,
            string param, out string errormsg) {

            // POSTs the JSON body and reads the whole reply. WeChat answers with image bytes on
            // success or a JSON error object; an error sets errormsg to its errmsg and returns "",
            // otherwise the bytes are written to savePath+imgName and relPath+imgName is returned.
            errormsg = "";
            string strUrl = url;
            string strPostData = param;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(strUrl); //创建WebRequest，并初始化

            req.Method = "POST";
            req.ContentType = "application/json;charset=UTF-8";
            //需要发送的数据
            byte[] aryPostData = Encoding.UTF8.GetBytes(strPostData);
            // The length comes from the UTF-8 bytes, not the string, because non-ASCII characters
            // such as Chinese take three bytes each.
            req.ContentLength = aryPostData.Length;

            using (Stream stream = req.GetRequestStream()) {
                stream.Write(aryPostData, 0, aryPostData.Length);
            }
            //响应数据
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

            // The response stream is read to the end before any check, because the same bytes are
            // either decoded as an error or saved as the image.
            byte[] bytes = StreamToBytes(resp.GetResponseStream());

            string content_encoding = resp.ContentEncoding;
            if (content_encoding == null || content_encoding.Length < 1) {
                content_encoding = "UTF-8"; //默认编码
            }
            // The bytes are decoded only to look for the error marker; when the header gives no
            // encoding, UTF-8 is assumed.
            string strRsp = Encoding.GetEncoding(content_encoding).GetString(bytes);

            // Presence of "errcode" anywhere in the decoded text decides failure, and nothing is
            // written to disk in that case.
            if (strRsp.Contains("errcode")) {
                JsonData jsonData = JsonMapper.ToObject(strRsp);
                errormsg = (string)jsonData["errmsg"];
                return "";
            }
            if (!Directory.Exists(savePath)) {
                // The folder is created on demand, which matters after CreateSmallQRCode has
                // deleted it.
                Directory.CreateDirectory(savePath);
            }
            // Plain concatenation, so savePath must end with a separator; GetPath's results do.
            // Callers passing an empty relPath get back only the file name.
            File.WriteAllBytes(Path.Combine(new string[] { savePath + imgName }), bytes);
            return relPath + imgName;
        }
        /// <summary>
        /// 将流读取为字节数组
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream stream) {
            // Reads one byte at a time until the stream reports -1, collecting everything into a
            // list and returning it as an array.
            List<byte> bytes = new List<byte>();
            int temp = stream.ReadByte();
            while (temp != -1) {
                bytes.Add((byte)temp);
                temp = stream.ReadByte();
            }
            return bytes.ToArray();
        }
        #endregion
        #region 生成小程序码 生成扫码开团二维码
        /// <summary>
        /// 生成服务端小程序二维码
        /// </summary>
        /// <param name="manufacturersId">商家ID</param>
        /// <param name="quarazoDataId">被推广者ID</param>
        /// <param name="staffId">员工ID</param>
        /// <returns></returns>
        public ReturnData CreateWxSmallShopPromotionQRCode(Guid manufacturersId, Guid quarazoDataId, Guid staffId) {
            // Result starts false, so every early exit reports failure.
            ReturnData res = new ReturnData();
            res.Result = false;
            accountBll = new AccountBll();
            IList<WXSmallShopInfoConfig> weChatConfigList = accountBll.GetWXSmallShopInfoConfigList(manufacturersId, Guid.Empty);
            WXSmallShopInfoConfig wxconfig = weChatConfigList.Where(w => w.QuarazoDataId == quarazoDataId).FirstOrDefault();
            // The config is resolved the same way as in GetQuarazoWxSmallConfig, walking up at most
            // five ancestors.
            if (wxconfig == null && manufacturersId != quarazoDataId) {
                var mconfig = weChatConfigList.Where(w => w.QuarazoDataId == manufacturersId).FirstOrDefault();
                var customerDataBll = new CustomerDataBll(_dbName);
                var wxcustomerId = Guid.Empty;
                var parCuModel = customerDataBll.GetModel(quarazoDataId);
                if (parCuModel != null) {
                    wxcustomerId = parCuModel.ParentId;
                    for (int i = 0; i < 5; i++) //只判断5级内是否有配置
                    {
                        if (wxcustomerId == manufacturersId) {
                            wxconfig = mconfig;
                            break;
                        }
                        if (weChatConfigList.Where(w => w.QuarazoDataId == wxcustomerId).Count() > 0) {
                            wxconfig = weChatConfigList.Where(w => w.QuarazoDataId == wxcustomerId).FirstOrDefault();
                            break;
                        } else {
                            parCuModel = customerDataBll.GetModel(wxcustomerId);
                            parCuModel = parCuModel == null ? new Model.CustomerData() : parCuModel;
                            wxcustomerId = parCuModel.ParentId;
                        }
                    }
                } else {
                    wxconfig = mconfig;
                }
            }
            // A config that exists but has an empty AppId counts as not configured; the failure is
            // logged with the customer id and returned without calling WeChat.
            if (wxconfig == null || string.IsNullOrEmpty(wxconfig.AppId)) {
                res.Message = "尚未配置小程序信息";
                ExceptionHandler.HandleException(string.Format("{0}的小程序码生成失败，{1}", quarazoDataId, res.Message));
                return res;
            }
            //调用不同分享不同带参数
            res = CreatSmallShopPromotionQRCode(manufacturersId, quarazoDataId, staffId, false,
                wxconfig.AppId, wxconfig.AppSecret, wxconfig.Page);

            return res;
        }


        /// <summary>
        /// 活动角色转换为小程序码码
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="affidataId"></param>
        /// <param name="staffId"></param>
        /// <param name="isNew"></param>
        /// <param name="appId"></param>
        /// <param name="appSecret"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ReturnData CreatSmallShopPromotionQRCode(Guid manuId, Guid affidataId, Guid staffId, bool isNew,
            string appId, string appSecret, string page) {
            // Promotion code for a customer, or for one of its staff when staffId is set. The file
            // goes to the WXSmallShopPromotcionQRCode folder under folder id 0, and the attachment
            // is keyed by the chosen item id with OldName "0".
            ReturnData result = new ReturnData() { Message = "生成小程序码失败," };
            attBll = new AttachmentDataSysBll();
            try {
                string errormsg = "";
                string publicParam = "shopPromotion";
                // The category comes from the enum value here, unlike the number written directly
                // in CreateSmallQRCode.
                int category = (int)AttachmentCategory.WXSmallShopPromotcionQRCode;
                var itemid = 0;
                string savePath = "";
                string relPath = "";
                // The name carries the current time to the millisecond, so the existence check
                // below only matches a file made in that same millisecond; other calls go on to
                // generate a new image.
                string imgName = string.Format("{0}.png", DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                savePath = GetPath(manuId, affidataId, itemid, AttachmentCategory.WXSmallShopPromotcionQRCode);
                relPath = GetPathRel(manuId, affidataId, itemid, AttachmentCategory.WXSmallShopPromotcionQRCode);

                Guid itemId = affidataId;
                // A non-empty staffId replaces the customer as ItemId, so each staff member gets a
                // separate attachment and therefore a separate scene.
                if (staffId != Guid.Empty) {
                    itemId = staffId;
                }
                AttachmentDataSys attachment = attBll.GetModel(string.Format("ItemId='{0}' AND Category={1} AND OldName='{2}'", itemId, category, itemid));
                if (System.IO.File.Exists(Path.Combine(savePath, imgName))
                    && attachment != null && !isNew) {
                    result.Result = true;
                    result.Message = "小程序码已存在";
                    result.ReturnObj = relPath + imgName;
                    result.ReturnObj2 = imgName;
                } else {
                    //授权账号 则 先获取token
                    string token = "";
                    // Same token order as the other code methods: direct token first, then the
                    // third-party authorizer token.
                    if (!string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(appSecret)) {
                        token = WeChatBll.GetAccessToken(appId, appSecret);  //获取Token
                    }
                    LogHelper.Write(" 原token:" + (string.IsNullOrEmpty(token) ? "空" : "已获取"));
                    if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(appSecret)) {
                        string componentAppId = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
                        if (string.IsNullOrWhiteSpace(componentAppId)) {
                            LogHelper.Write(" ConfigHelper.GetConfig 获取失败" + componentAppId);
                            componentAppId = "YOUR_COMPONENT_APPID";
                        }
                        token = GetAuthorizer_access_token(componentAppId, appId);
                    }

                    if (!string.IsNullOrEmpty(token)) {
                        //扩展的param
                        string param = JsonConvert.SerializeObject(new Dictionary<string, object> {
                             { "mid", manuId },
                             { "cid", affidataId },
                             { "publicParam", publicParam },
                             { "staffId", staffId }
                        });
                        if (attachment == null) {
                            attachment = new AttachmentDataSys() {
                                Id = GetRandomId.CreateModelId(),
                                SaveName = imgName,
                                OldName = itemid + "",
                                Size = 0,
                                Category = category,
                                ItemId = itemId,
                                OrderIndex = 1,
                                Remark = param
                            };
                        }
                        // The Remark is always overwritten, so an existing attachment picks up the
                        // current parameters while keeping its Id.
                        attachment.Remark = param;
                        string scene = string.Format("{0}", attachment.Id);
                        var realpath = GetSmallQRCode(token, scene, page, 0, "", savePath, relPath, imgName, out errormsg);
                        // The attachment is saved only when the image request reported no error,
                        // and Result reflects that save.
                        if (errormsg.Length <= 0) {
                            result.Result = attBll.Save(attachment);
                            if (result.Result) {
                                result.Message = "生成小程序码成功";
                                result.ReturnObj = realpath;
                                result.ReturnObj2 = imgName;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        #endregion

        #region 生成小店，初始化授权，开店成功更新客户等级
        /// <summary>
        /// 设置小店标志
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public bool SetWxSmallShopInfo(Guid manufacturersId, Guid affidataId, Model.CustomerData cuModel) {
            // Delegates to the DAL with the customer model; all the work is done there.
            return dal.SetWxSmallShopInfo(manufacturersId, affidataId, cuModel);
        }
        /// <summary>
        /// 开通店铺（免审开店）
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        public ReturnData OpenWxSamllShopInfo(Guid customerId, wxSmallShop shop) {
            // Checks run in a fixed order, each failing with its own State: no customer (1000),
            // distribution level (1004), wrong account type (1003), tourist conversion failed
            // (1002), multi-level setup failed (1001). Then the shop is added or updated by
            // CustomerId and the customer's level may change.
            ReturnData result = new ReturnData();
            result.Result = false;
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            Model.CustomerData customer = customerBll.GetModel(customerId);
            //检测客户是否为分销用户
            if (customer != null) {
                Model.LevelData level = new LevelDataBll(_dbName).GetModel(customer.LevelId);
                // A customer at the "distribution" level is turned away before any account change
                // is made.
                if (level.LevelCode == "distribution") {
                    result.Message = "开店失败<br>您已是分销用户";
                    result.State = 1004;
                    ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "1004分销客户不能开店");
                    return result;
                }
                var isPass = false;
                // A tourist account is converted to a formal one first, and the method continues
                // only if that conversion succeeds.
                if (customer.AccountType == (int)AccountType.TouristAccount) //游客账号转正
                {
                    // The parent id is passed twice. Example: parent equal to the customer's
                    // ManufacturersId gives ManufacturerAccount, any other parent gives
                    // AgentAccount.
                    isPass = customerBll.UpdateFormalCustomer(customer.ManufacturersId, customer.Id.ToString(),
                        customer.ParentId,
                        customer.ParentId,
                        customer.ParentId == customer.ManufacturersId ? AccountType.ManufacturerAccount : AccountType.AgentAccount).Result;
                } else if (customer.AccountType == (int)AccountType.ManufacturerAccount || customer.AccountType == (int)AccountType.SalesmanAccount) {
                    // Manufacturer and salesman accounts open a shop without conversion.
                    isPass = true;
                } else {
                    result.Message = "开店失败<br>客户账号类型不符";
                    result.State = 1003;
                    ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "1003客户账号类型不符");
                    return result;
                }
                bool multiFlage = false;
                if (isPass) {
                    // A customer already flagged multi-level skips the account-count check.
                    if (customer.IsMulite) { //为多级账号，则无需判断账号数量
                        multiFlage = true;
                    } else {
                        // Otherwise the parent's multi-level function is applied to this one
                        // customer; its Result decides whether the shop can be opened.
                        multiFlage = customerBll.UpdateMultiLevelFunc(customer.ParentId, new string[] { customer.Id.ToString() }).Result;
                    }
                } else {
                    result.Message = "开店失败<br>账号数量不足，请联系商家";
                    result.State = 1002;
                    ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "1002账号数量不足，请联系商家");
                    return result;
                }
                if (multiFlage) {
                    //结果返回是否成功
                    #region 更新或添加店铺
                    BraveRel.Model.WXSmallShopInfo wxsmallshop = GetModel(string.Format("CustomerId = '{0}'", customer.Id));
                    if (wxsmallshop == null) {
                        // The new shop is filed under the customer's direct parent as
                        // ManufacturersId, and opening hours default to 9:00-18:00.
                        wxsmallshop = new BraveRel.Model.WXSmallShopInfo() {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = customer.ParentId,
                            CustomerId = customer.Id,
                            ShopName = shop.ShopName,
                            ShopAddress = shop.ShopAddress,
                            Longitude = shop.Longitude,
                            Latitude = shop.Latitude,
                            Phone = shop.Phone,
                            Linkman = shop.Linkman,
                            BusinessHours = "9:00-18:00",
                            CreateTime = DateTime.Now
                        };
                        result.Result = Add(wxsmallshop);
                    } else {
                        // An update replaces only name, address, coordinates, phone and contact;
                        // BusinessHours, ManufacturersId and CreateTime stay as stored.
                        wxsmallshop.ShopName = shop.ShopName;
                        wxsmallshop.ShopAddress = shop.ShopAddress;
                        wxsmallshop.Longitude = shop.Longitude;
                        wxsmallshop.Latitude = shop.Latitude;
                        wxsmallshop.Phone = shop.Phone;
                        wxsmallshop.Linkman = shop.Linkman;
                        result.Result = Update(wxsmallshop);
                    }
                    if (result.Result) {
                        // The caller gets the shop's Id as a string.
                        result.ReturnObj = wxsmallshop.IdStr;
                        //更新客户的等级
                        var sysBll = new SystemSettingBll(_dbName);
                        // The target level comes from the ShopPromotionCustomerLevel setting of
                        // the customer's parent; a blank setting leaves the level unchanged.
                        string levelid = sysBll.GetModelByCode("ShopPromotionCustomerLevel"
                            , customer.ParentId);
                        if (!string.IsNullOrEmpty(levelid)) {
                            // Only a converted value above zero is applied; example: "12" sets
                            // LevelId=12, and a value converting to 0 is skipped.
                            var lid = Transform.TransInt64(levelid);
                            if (lid > 0) {
                                // The level update's outcome is not checked, so the method still
                                // returns success when it does not apply.
                                customerBll.Update(string.Format("LevelId={0}", lid), string.Format("Id='{0}'", customer.Id));
                            }
                        }
                    } else {
                        // A failed add or update returns this message without a State code.
                        result.Message = "开店失败<br>店铺保存失败";
                        return result;
                    }

                    #endregion
                } else {
                    result.Message = "开店失败<br>店铺数量已达上限，请联系商家";
                    result.State = 1001;
                    ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "1001账号数量不足，请联系商家");
                    return result;
                }

            } else {
                result.Message = "开店失败<br>客户数据不存在";
                result.State = 1000;
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "1000客户数据不存在");
                return result;
            }
            // Reached only after the shop was saved, so Result is true here.
            result.Result = true;
            return result;
        }
        /// <summary>
        /// 审核开店（提交审核）
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        public ReturnData SubmitWXSmallShopInfoApply(Guid customerId, wxSmallShop shop) {
            // Upserts a shop application awaiting review, keyed by CustomerId. Rejections in
            // order: no customer (1000), distribution level (2001), agent or show account (2002),
            // already multi-level (2003). Result is the outcome of the add or update.
            ReturnData result = new ReturnData();
            result.Result = false;
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            // The application model is used as an active-record object for both the lookup and the
            // save, on the same database.
            WXSmallShopInfoApply wxsmallshopapply = new WXSmallShopInfoApply(_dbName);
            Model.CustomerData customer = customerBll.GetModel(customerId);
            //检测客户是否为分销用户
            if (customer != null) {
                Model.LevelData level = new LevelDataBll(_dbName).GetModel(customer.LevelId);
                if (level.LevelCode == "distribution") {
                    result.Message = "提交失败<br>分销用户不能开店";
                    result.State = 2001;
                    ExceptionHandler.HandleException("审核开店", customerId.ToString(), Guid.Empty, "1004分销客户不能申请开店");
                    return result;
                }
                // AgentAccount and ShowAccount types are turned away at this step; other account
                // types go on.
                if (customer.AccountType == (int)AccountType.AgentAccount || customer.AccountType == (int)AccountType.ShowAccount) {
                    result.Message = "提交失败<br>游客账号或者展示账号不能申请开店";
                    result.State = 2002;
                    ExceptionHandler.HandleException("审核开店", customerId.ToString(), Guid.Empty, "2002游客账号或者展示账号不能申请开店");
                    return result;
                }
                // A customer already flagged multi-level is treated as having a shop and cannot
                // apply.
                if (customer.IsMulite) {
                    result.Message = "提交失败<br>您已开通店铺";
                    result.State = 2003;
                    ExceptionHandler.HandleException("审核开店", customerId.ToString(), Guid.Empty, "2003多级客户不能申请开店");
                    return result;
                }
                #region 更新或添加店铺
                BraveRel.Model.WXSmallShopInfoApply wxsmallshopApply = wxsmallshopapply.GetModel(string.Format("CustomerId = '{0}'", customer.Id));
                if (wxsmallshopApply == null) {
                    // A new application starts as Submited with the SQL minimum time as AuditTime,
                    // meaning no review has happened yet.
                    wxsmallshopApply = new BraveRel.Model.WXSmallShopInfoApply() {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = customer.ParentId,
                        CustomerId = customer.Id,
                        ShopName = shop.ShopName,
                        ShopAddress = shop.ShopAddress,
                        Longitude = shop.Longitude,
                        Latitude = shop.Latitude,
                        Phone = shop.Phone,
                        Linkman = shop.Linkman,
                        BusinessHours = "9:00-18:00",
                        CreateTime = DateTime.Now,
                        AuditState = (int)WxSmallShopAuditState.Submited,
                        AuditTime = TimeHelper.SqlMinTime
                    };
                    result.Result = wxsmallshopapply.Add(wxsmallshopApply);
                } else {
                    // A resubmission overwrites the shop fields, resets the hours to the default
                    // and sets AuditState back to Submited, whatever state the earlier application
                    // was in.
                    wxsmallshopApply.ShopName = shop.ShopName;
                    wxsmallshopApply.ShopAddress = shop.ShopAddress;
                    wxsmallshopApply.Longitude = shop.Longitude;
                    wxsmallshopApply.Latitude = shop.Latitude;
                    wxsmallshopApply.Phone = shop.Phone;
                    wxsmallshopApply.Linkman = shop.Linkman;
                    wxsmallshopApply.BusinessHours = "9:00-18:00";
                    wxsmallshopApply.AuditState = (int)WxSmallShopAuditState.Submited;
                    result.Result = wxsmallshopapply.Update(wxsmallshopApply);
                }
                #endregion

            } else {
                result.Message = "提交失败<br>当前客户数据不存在";
                result.State = 1000;
                ExceptionHandler.HandleException("审核开店", customerId.ToString(), Guid.Empty, "1000客户数据不存在");
            }
            return result;
        }
        #endregion
        #region 直播小程序码
        /// <summary>
        /// Creates a live-broadcast code in saveTempPath and returns its bare file name. It never
        /// reuses an existing file: each call requests a new image, keeping the attachment keyed by
        /// customer, LiveSmallImg and the live id.
        /// </summary>
        public ReturnData CreateLiveSmallQRCode(Guid mainId, Guid affidataId, Guid customerId, Model.LiveBroadcast live, BraveRel.Model.WXSmallShopInfo wxsmallshop, WXSmallShopInfoConfig wxconfig, string saveTempPath) {
            // Any missing input returns "参数不完整" before a token is requested.
            if (live == null || wxsmallshop == null || wxconfig == null) {
                return new ReturnData() {
                    Result = false,
                    Message = "参数不完整"
                };
            }
            ReturnData result = new ReturnData();
            string token = "";

            long shopid = wxsmallshop.Id;
            string page = wxconfig.Page;
            string wxAppId = wxconfig.AppId;
            string wxAppSecret = wxconfig.AppSecret;
            //授权账号 则 先获取token
            if (!string.IsNullOrEmpty(wxAppId) && !string.IsNullOrEmpty(wxAppSecret)) {
                token = WeChatBll.GetAccessToken(wxAppId, wxAppSecret);  //获取Token
            }
            // A blank ServerAppID setting is passed on unchanged here, so the authorizer lookup
            // then finds nothing and the token stays empty.
            if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(wxAppSecret)) {
                string componentAppId = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
                token = GetAuthorizer_access_token(componentAppId, wxAppId);
            }
            if (!string.IsNullOrEmpty(token)) {
                int category = (int)AttachmentCategory.LiveSmallImg;
                // Example: live 9 for customer C gives SmallQrCodeImg_Batch_9_C.png, so each
                // customer has one file per live broadcast.
                string imgName = string.Format("SmallQrCodeImg_Batch_{0}_{1}.png", live.Id, customerId);
                // publicParam is "liveScree" when LivingType is 1 and "live" otherwise; shopId and
                // liveId are stored as strings.
                string param = JsonConvert.SerializeObject(new Dictionary<string, object> {
                             { "mid", mainId },
                             { "cid", customerId },
                             { "shopId",shopid+""},
                             { "publicParam", live.LivingType==1?"liveScree":"live" },
                             { "accountId",customerId},
                             { "liveId",live.IdStr}
                    });
                attBll = new AttachmentDataSysBll();
                AttachmentDataSys attachment = attBll.GetModel(string.Format("ItemId='{0}' AND Category={1} AND OldName='{2}'", customerId, category, live.Id));
                if (attachment == null) {
                    attachment = new AttachmentDataSys() {
                        Id = GetRandomId.CreateModelId(),
                        SaveName = imgName,
                        OldName = live.IdStr,
                        Size = 0,
                        Category = category,
                        ItemId = customerId,
                        OrderIndex = 1,
                    };
                }
                attachment.Remark = param;
                string errormsg = "";
                // relPath is empty, so the returned value is only the file name; the last argument
                // requests a transparent background.
                var jsonresult = GetSmallQRCode(token, string.Format("{0}", attachment.Id)
                    , page, 0, "",
                    saveTempPath, "", imgName, out errormsg, false, true);
                // WeChat's errmsg is passed back as the message; the attachment is saved only when
                // there is no error.
                if (!string.IsNullOrEmpty(errormsg)) {
                    result.Result = false;
                    result.Message = errormsg;
                } else {
                    result.Result = attBll.Save(attachment);
                    result.ReturnObj = jsonresult;
                }

            } else {
                result.Result = false;
                result.Message = "token为空";

            }
            return result;
        }
        /// <summary>
        /// Builds a live poster in two steps: the code image first, then ImageHelper combining it
        /// with the live's poster image. Result is true only when ImageHelper returns a non-empty
        /// path.
        /// </summary>
        public ReturnData CreateLiveCodeImg(Guid mainId, Guid affidataId, Guid customerId, Model.LiveBroadcast live,
            BraveRel.Model.WXSmallShopInfo wxsmallshop, WXSmallShopInfoConfig wxconfig, string saveTempPath) {
            ReturnData rdata = new ReturnData() { Result = false };
            //生成微信码
            ReturnData resultQRCode = CreateLiveSmallQRCode(mainId, affidataId, customerId,
                live,
                wxsmallshop,
                wxconfig, saveTempPath);
            // A successful save with a blank file name still counts as failure, because the poster
            // step needs the code file.
            if (resultQRCode.Result && resultQRCode.ReturnObj != null && !string.IsNullOrWhiteSpace(resultQRCode.ReturnObj.ToString())) {
                // The poster background is the live's SharePosterImg in its LiveImg folder; the
                // code image is read back from saveTempPath by the name just returned.
                string savePath = string.Format("{0}/{1}", GetPath(mainId, affidataId, live.Id, AttachmentCategory.LiveImg), live.SharePosterImg);
                string savetempPath = string.Format("{0}/{1}", saveTempPath, resultQRCode.ReturnObj);
                var imgresult = ImageHelper.CreateLiveCodeImg(live, savePath, savetempPath, saveTempPath);
                if (!string.IsNullOrEmpty(imgresult)) {
                    rdata.Result = true;
                    rdata.ReturnObj = imgresult;
                }
            } else {
                // Only a failure of the code step is logged here; a failed poster merge simply
                // returns Result false.
                ExceptionHandler.HandleException(resultQRCode.Message);
            }
            return rdata;
        }
        #endregion
        #region 免审核开店的二次分享

        /// <summary>
        /// 生成二次分享小程序码和海报
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="activityList"></param>
        public void CreateSecondPageSmallQRCode(Guid manufacturersId, Guid affidataId
            , IList<Model.SecondPageActivity> activityList) {

            // Regenerates posters for every activity in the list and writes each URL and file name
            // back onto the activity model. Without the customer's shop, or without a usable
            // config, the activities are left unchanged.
            var wxsmall = GetShopInfo(manufacturersId, affidataId);
            if (wxsmall != null) {
                var accountBll = new AccountBll();
                // The config is the first entry of the list filtered by the manufacturer in both
                // positions; there is no walk up the customer hierarchy as in
                // GetQuarazoWxSmallConfig.
                var wechatSmallConfig = accountBll.GetWXSmallShopInfoConfigList(manufacturersId, manufacturersId).FirstOrDefault();
                ReturnData res = null;
                if (wechatSmallConfig != null && wechatSmallConfig.QuarazoDataId != Guid.Empty) {
                    foreach (Model.SecondPageActivity model in activityList) {
                        // isNew is true, so posters are always rebuilt, while the code inside is
                        // created with isNew false and may be reused.
                        res = CreateWxSmallShopSecondePagePosterImg(manufacturersId, affidataId, wxsmall.Id, wxsmall.ShopName, string.IsNullOrEmpty(wxsmall.AgencyName) ? "总部自营" : wxsmall.AgencyName, model, true,
                            wechatSmallConfig.AppId, wechatSmallConfig.AppSecret, wechatSmallConfig.Page);
                        if (res != null && res.Result) {
                            model.SmallQRCodeUrl = (res.ReturnObj != null ? res.ReturnObj.ToString() : "");
                            model.SmallQRCodeName = (res.ReturnObj2 != null ? res.ReturnObj2.ToString() : "");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Single-activity form where the caller supplies the shop; config choice and update of the
        /// activity follow the list form.
        /// </summary>
        public void CreateSecondPageSmallQRCode(Guid manufacturersId, Guid affidataId, Model.SecondPageActivity secondPageAc, BraveRel.Model.WXSmallShopInfo wxsmall) {
            if (wxsmall != null) {
                var accountBll = new AccountBll();
                var wechatSmallConfig = accountBll.GetWXSmallShopInfoConfigList(manufacturersId, manufacturersId).FirstOrDefault();
                ReturnData res = null;
                if (wechatSmallConfig != null && wechatSmallConfig.QuarazoDataId != Guid.Empty) {
                    res = CreateWxSmallShopSecondePagePosterImg(manufacturersId, affidataId, wxsmall.Id, wxsmall.ShopName, string.IsNullOrEmpty(wxsmall.AgencyName) ? "总部自营" : wxsmall.AgencyName, secondPageAc, true,
                         wechatSmallConfig.AppId, wechatSmallConfig.AppSecret, wechatSmallConfig.Page);
                    if (res != null && res.Result) {
                        secondPageAc.SmallQRCodeUrl = (res.ReturnObj != null ? res.ReturnObj.ToString() : "");
                        secondPageAc.SmallQRCodeName = (res.ReturnObj2 != null ? res.ReturnObj2.ToString() : "");
                    }

                }
            }
        }
        /// <summary>
        /// Produces only the activity code, without a poster; companyName takes the shop-name slot
        /// and so becomes the image name, and isNew false allows reuse.
        /// </summary>
        public void CreateSecondPageOnlySmallQRCode(Guid manufacturersId, Guid affidataId, Model.SecondPageActivity secondPageAc
            , BraveRel.Model.WXSmallShopInfo wxsmall, string companyName) {
            if (wxsmall != null) {
                var accountBll = new AccountBll();
                var wechatSmallConfig = accountBll.GetWXSmallShopInfoConfigList(manufacturersId, manufacturersId).FirstOrDefault();
                ReturnData res = null;
                if (wechatSmallConfig != null && wechatSmallConfig.QuarazoDataId != Guid.Empty) {
                    res = CreateSmallSecondPageQRCode(manufacturersId, affidataId, wxsmall.Id, companyName, string.IsNullOrEmpty(wxsmall.AgencyName) ? "总部自营" : wxsmall.AgencyName, secondPageAc, false,
                       wechatSmallConfig.AppId, wechatSmallConfig.AppSecret, wechatSmallConfig.Page);
                    if (res != null && res.Result) {
                        secondPageAc.SmallQRCodeUrl = (res.ReturnObj != null ? res.ReturnObj.ToString() : "");
                        secondPageAc.SmallQRCodeName = (res.ReturnObj2 != null ? res.ReturnObj2.ToString() : "");
                    }
                }

            }
        }
        /// <summary>
        /// 生成门店小程序活动码和海报
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="shopId"></param>
        /// <param name="shopName"></param>
        /// <param name="agencyName"></param>
        /// <param name="secondPageAc"></param>
        /// <param name="isNew"></param>
        /// <param name="appId"></param>
        /// <param name="appSecret"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ReturnData CreateWxSmallShopSecondePagePosterImg(Guid manufacturersId, Guid affidataId, long shopId, string shopName, string agencyName, Model.SecondPageActivity secondPageAc,
            bool isNew, string appId, string appSecret, string page) {
            // Poster for one activity, named shop_title.png in the activity's
            // WXSmallShopSecondePageShareIMG folder. An existing file is reused when isNew is
            // false, with no attachment check. Otherwise the activity code is made or reused and
            // merged onto a background by ImageHelper.
            ReturnData res = new ReturnData() { Message = "生成小程序活动码海报失败," };
            attBll = new AttachmentDataSysBll();
            try {
                string savePath = "";
                string relPath = "";
                string imgName = string.Format("{0}_{1}.png", Utility.ProcessFileName(shopName), Utility.ProcessFileName(secondPageAc.Title));
                string imgName2 = string.Format("{0}_{1}QR.png", Utility.ProcessFileName(shopName), Utility.ProcessFileName(secondPageAc.Title));
                savePath = GetPath(manufacturersId, affidataId, secondPageAc.Id, AttachmentCategory.WXSmallShopSecondePageShareIMG);
                relPath = GetPathRel(manufacturersId, affidataId, secondPageAc.Id, AttachmentCategory.WXSmallShopSecondePageShareIMG);

                // Unlike the code methods, only the file's presence is checked, because posters
                // have no attachment record.
                if (System.IO.File.Exists(Path.Combine(savePath, imgName))
                     && !isNew) {
                    res.Result = true;
                    res.Message = "活动码海报已存在";
                    res.ReturnObj = relPath + imgName;
                    res.ReturnObj2 = imgName;
                } else {
                    ReturnData res2 = CreateSmallSecondPageQRCode(manufacturersId, affidataId, shopId, shopName, agencyName,
                     secondPageAc, false, appId, appSecret, page);
                    if (res2.Result) {
                        // ReturnObj3 is the code's file-system path, not its URL, because the
                        // image merge reads the file from disk.
                        string relPath2 = (string)res2.ReturnObj3;
                        // Site background image used when the activity has none, or when its own
                        // file is not found.
                        string shareBgImgPath = GetPath("Content/images/case03.png");
                        if (!string.IsNullOrEmpty(secondPageAc.ShareBgImg)) {
                            // Example layout:
                            // Upload/{manufacturersId}/{activity.ManufacturersId}/SecondPageShareBg/{activity
                            // IdStr}/{ShareBgImg}.
                            var bgshareimg = GetPath(string.Format("Upload/{0}/{1}/{2}/{3}/{4}", manufacturersId,
                                  secondPageAc.ManufacturersId, AttachmentCategory.SecondPageShareBg, secondPageAc.IdStr, secondPageAc.ShareBgImg));
                            if (System.IO.File.Exists(bgshareimg)) {
                                shareBgImgPath = bgshareimg;
                            }
                        }

                        var qrcode = string.Empty;

                        // The code-text argument is empty and so is the staff name; the result is
                        // the poster's path, or empty on failure.
                        var respath = ImageHelper.CreateSecondPageActivityImg(savePath, relPath, shareBgImgPath, relPath2,
                            qrcode, shopName, imgName, secondPageAc, "");
                        if (!string.IsNullOrEmpty(respath)) {
                            res.Result = true;
                            res.Message = "生成小程序活动码海报成功";
                            res.ReturnObj = respath;
                            res.ReturnObj2 = imgName;
                        }
                    }

                }

            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return res;
        }
        /// <summary>
        /// Staff variant: both the poster and the code sit in per-staff folders, the code comes
        /// from the staff code method, and staffName goes onto the poster.
        /// </summary>
        public ReturnData CreateWxSmallShopSecondePagePosterImgForStaff(Guid manufacturersId, Guid affidataId, long shopId, string shopName, string agencyName, Model.SecondPageActivity secondPageAc,
    bool isNew, string appId, string appSecret, string page, Guid staffId, string staffName) {
            ReturnData res = new ReturnData() { Message = "生成小程序活动码海报失败," };
            attBll = new AttachmentDataSysBll();
            try {
                string savePath = "";
                string relPath = "";
                string imgName = string.Format("{0}_{1}.png", Utility.ProcessFileName(shopName), Utility.ProcessFileName(secondPageAc.Title));
                string imgName2 = string.Format("{0}_{1}QR.png", Utility.ProcessFileName(shopName), Utility.ProcessFileName(secondPageAc.Title));
                savePath = GetPath(manufacturersId, affidataId, secondPageAc.Id, AttachmentCategory.WXSmallShopSecondePageShareIMG, staffId);
                relPath = GetPathRel(manufacturersId, affidataId, secondPageAc.Id, AttachmentCategory.WXSmallShopSecondePageShareIMG, staffId);
                if (System.IO.File.Exists(Path.Combine(savePath, imgName))
                     && !isNew) {
                    res.Result = true;
                    res.Message = "活动码海报已存在";
                    res.ReturnObj = relPath + imgName;
                    res.ReturnObj2 = imgName;
                } else {
                    ReturnData res2 = CreateSmallSecondPageQRCodeForStaff(manufacturersId, affidataId, shopId, shopName, agencyName,
                     secondPageAc, false, appId, appSecret, page, staffId);
                    if (res2.Result) {
                        string relPath2 = (string)res2.ReturnObj3;
                        string shareBgImgPath = GetPath("Content/images/case03.png");
                        if (!string.IsNullOrEmpty(secondPageAc.ShareBgImg)) {
                            var bgshareimg = GetPath(string.Format("Upload/{0}/{1}/{2}/{3}/{4}", manufacturersId,
                                  secondPageAc.ManufacturersId, AttachmentCategory.SecondPageShareBg, secondPageAc.IdStr, secondPageAc.ShareBgImg));
                            if (System.IO.File.Exists(bgshareimg)) {
                                shareBgImgPath = bgshareimg;
                            }
                        }

                        var qrcode = string.Empty;
                        // The staff poster folder is emptied before composing; the staff code
                        // lives in a different category folder and survives. A failure here goes
                        // to the outer catch and the method reports failure.
                        FileHelper.DeleteDirectory(savePath);
                        var respath = ImageHelper.CreateSecondPageActivityImg(savePath, relPath, shareBgImgPath, relPath2,
                            qrcode, shopName, imgName, secondPageAc, staffName);
                        if (!string.IsNullOrEmpty(respath)) {
                            res.Result = true;
                            res.Message = "生成小程序活动码海报成功";
                            res.ReturnObj = respath;
                            res.ReturnObj2 = imgName;
                        }
                    }

                }

            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return res;
        }
        /// <summary>
        /// Activity code for a customer's shop, one per activity, kept in the
        /// WXSmallShopSecondePageQR folder and keyed by ItemId=affidataId and OldName=activity id.
        /// On success the attachment is also written to Redis.
        /// </summary>
        public ReturnData CreateSmallSecondPageQRCode(Guid manufacturersId, Guid affidataId, long shopId, string shopName, string agencyName, Model.SecondPageActivity secondPageAc,
            bool isNew, string appId, string appSecret, string page) {
            ReturnData res = new ReturnData() { Message = "生成小程序活动码失败," };
            attBll = new AttachmentDataSysBll();
            try {
                string errormsg = "";
                string publicParam = "secondPage";
                int category = (int)AttachmentCategory.WXSmallShopSecondePageQR;
                string savePath = "";
                string relPath = "";
                // Only the shop name is used in the format, so the file is {shop}QR.png; example:
                // shop "A" gives "AQR.png" whatever the activity title.
                string imgName = string.Format("{0}QR.png", Utility.ProcessFileName(shopName), Utility.ProcessFileName(secondPageAc.Title));
                savePath = GetPath(manufacturersId, affidataId, secondPageAc.Id, AttachmentCategory.WXSmallShopSecondePageQR);
                relPath = GetPathRel(manufacturersId, affidataId, secondPageAc.Id, AttachmentCategory.WXSmallShopSecondePageQR);
                Guid itemId = affidataId;
                AttachmentDataSys attachment = attBll.GetModel(string.Format("ItemId='{0}' AND Category={1} AND OldName='{2}'", itemId, category, secondPageAc.Id));
                if (System.IO.File.Exists(Path.Combine(savePath, imgName))
                    && attachment != null && !isNew) {
                    res.Result = true;
                    res.Message = "小程序活动码已存在";
                    res.ReturnObj = relPath + imgName;
                    res.ReturnObj2 = imgName;
                    // ReturnObj3 is the absolute file path the poster methods read, also on the
                    // reuse path.
                    res.ReturnObj3 = savePath + imgName;
                } else {
                    //授权账号 则 先获取token
                    string token = "";
                    if (!string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(appSecret)) {
                        token = WeChatBll.GetAccessToken(appId, appSecret);  //获取Token
                    }
                    LogHelper.Write(" 原token:" + (string.IsNullOrEmpty(token) ? "空" : "已获取"));
                    if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(appSecret)) {
                        string componentAppId = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
                        if (string.IsNullOrWhiteSpace(componentAppId)) {
                            LogHelper.Write(" ConfigHelper.GetConfig 获取失败" + componentAppId);
                            componentAppId = "YOUR_COMPONENT_APPID";
                        }
                        token = GetAuthorizer_access_token(componentAppId, appId);
                    }
                    if (!string.IsNullOrEmpty(token)) {
                        //扩展的param
                        string param = JsonConvert.SerializeObject(new Dictionary<string, object> {
                             { "mid", manufacturersId },
                             { "cid", affidataId },
                             { "publicParam", publicParam },
                             { "shopId", shopId.ToString() },
                             { "secondPageAcId", secondPageAc.IdStr },
                        });
                        if (attachment == null) {
                            attachment = new AttachmentDataSys() {
                                Id = GetRandomId.CreateModelId(),
                                SaveName = imgName,
                                OldName = secondPageAc.IdStr,
                                Size = 0,
                                Category = category,
                                ItemId = itemId,
                                OrderIndex = 1,
                                Remark = param
                            };
                        }
                        attachment.Remark = param;
                        string scene = string.Format("{0}", attachment.Id);
                        // The last argument requests a transparent background, so the code can be
                        // laid over a poster image.
                        var qrcodepath = GetSmallQRCode(token, scene, page, 0, "", savePath, relPath, imgName, out errormsg, false, true);
                        string relPath2 = savePath + imgName;
                        if (errormsg.Length <= 0) {
                            res.Result = attBll.Save(attachment);
                            if (res.Result) {
                                res.Message = "生成小程序活动码成功";
                                res.ReturnObj = qrcodepath;
                                res.ReturnObj2 = imgName;
                                res.ReturnObj3 = relPath2;
                                // The QR parameters reach Redis only after the database save
                                // succeeded, so the cache never holds a record that failed to
                                // save.
                                RedisBll.SetQRCodeParam(attachment);
                            }
                        }
                    }
                }

            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return res;
        }
        /// <summary>
        /// Same flow as CreateSmallSecondPageQRCode, but with the staff folder, a staff-specific
        /// OldName and staffId inside the Remark; ItemId stays the customer.
        /// </summary>
        public ReturnData CreateSmallSecondPageQRCodeForStaff(Guid manufacturersId, Guid affidataId, long shopId, string shopName, string agencyName, Model.SecondPageActivity secondPageAc,
            bool isNew, string appId, string appSecret, string page, Guid staffId) {
            ReturnData res = new ReturnData() { Message = "生成小程序活动码失败," };
            attBll = new AttachmentDataSysBll();
            try {
                string errormsg = "";
                string publicParam = "secondPage";
                int category = (int)AttachmentCategory.WXSmallShopSecondePageQR;
                string savePath = "";
                string relPath = "";
                string imgName = string.Format("{0}QR.png", Utility.ProcessFileName(shopName), Utility.ProcessFileName(secondPageAc.Title));
                // Staff codes go in a per-staff folder with their own attachment record, and the
                // Remark gains a staffId.
                savePath = GetPath(manufacturersId, affidataId, secondPageAc.Id, AttachmentCategory.WXSmallShopSecondePageQR, staffId);
                relPath = GetPathRel(manufacturersId, affidataId, secondPageAc.Id, AttachmentCategory.WXSmallShopSecondePageQR, staffId);
                Guid itemId = affidataId;
                // Example: activity 15 and staff S give OldName "15_S", so each staff member has
                // their own attachment and scene for the same activity.
                string staffOldName = string.Format("{0}_{1}", secondPageAc.Id, staffId);
                AttachmentDataSys attachment = attBll.GetModel(string.Format("ItemId='{0}' AND Category={1} AND OldName='{2}'", itemId, category, staffOldName));
                if (System.IO.File.Exists(Path.Combine(savePath, imgName))
                    && attachment != null && !isNew) {
                    res.Result = true;
                    res.Message = "小程序活动码已存在";
                    res.ReturnObj = relPath + imgName;
                    res.ReturnObj2 = imgName;
                    res.ReturnObj3 = savePath + imgName;
                } else {
                    //授权账号 则 先获取token
                    string token = "";
                    if (!string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(appSecret)) {
                        token = WeChatBll.GetAccessToken(appId, appSecret);  //获取Token
                    }
                    LogHelper.Write(" 原token:" + (string.IsNullOrEmpty(token) ? "空" : "已获取"));
                    if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(appSecret)) {
                        string componentAppId = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
                        if (string.IsNullOrWhiteSpace(componentAppId)) {
                            LogHelper.Write(" ConfigHelper.GetConfig 获取失败" + componentAppId);
                            componentAppId = "YOUR_COMPONENT_APPID";
                        }
                        token = GetAuthorizer_access_token(componentAppId, appId);
                    }
                    if (!string.IsNullOrEmpty(token)) {
                        //扩展的param
                        string param = JsonConvert.SerializeObject(new Dictionary<string, object> {
                             { "mid", manufacturersId },
                             { "cid", affidataId },
                             { "publicParam", publicParam },
                             { "shopId", shopId.ToString() },
                             { "staffId",staffId.ToString()},
                             { "secondPageAcId", secondPageAc.IdStr },
                        });
                        if (attachment == null) {
                            attachment = new AttachmentDataSys() {
                                Id = GetRandomId.CreateModelId(),
                                SaveName = imgName,
                                OldName = staffOldName,
                                Size = 0,
                                Category = category,
                                ItemId = itemId,
                                OrderIndex = 1,
                                Remark = param
                            };
                        }
                        attachment.Remark = param;
                        string scene = string.Format("{0}", attachment.Id);
                        var qrcodepath = GetSmallQRCode(token, scene, page, 0, "", savePath, relPath, imgName, out errormsg, false, true);
                        string relPath2 = savePath + imgName;
                        if (errormsg.Length <= 0) {
                            res.Result = attBll.Save(attachment);
                            if (res.Result) {
                                res.Message = "生成小程序活动码成功";
                                res.ReturnObj = qrcodepath;
                                res.ReturnObj2 = imgName;
                                res.ReturnObj3 = relPath2;
                                RedisBll.SetQRCodeParam(attachment);
                            }
                        }
                    }
                }

            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return res;
        }
        #endregion
        #region 商品微信码
        /// <summary>
        /// Product code using a token the caller already holds. A timestamped image is written to
        /// saveTempPath and its bare file name returned. The attachment is keyed by
        /// ItemId=affidataId and OldName "Export_{productId}", so its Id, and thus the scene, is
        /// shared by every export of that product for the customer.
        /// </summary>
        public ReturnData CreateProductWxSmallQRImg(string token, string page, string shopId,
                                                    long productId, Guid manuId, Guid affidataId, string saveTempPath, int width = 0) {
            ReturnData result = new ReturnData();
            try {
                int category = (int)AttachmentCategory.ProductSmallImg;
                // The millisecond timestamp makes every export a new file, while the attachment
                // record is reused.
                string imgName = string.Format("SmallQrCodeImg{0}_{1}.png", productId, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                string param = JsonConvert.SerializeObject(new Dictionary<string, object> {
                     { "mid", manuId },
                     { "cid", affidataId },
                     { "shopId", shopId },
                     { "publicParam", "goods" },
                     { "accountId",affidataId},
                     { "pId",productId+"" }
                });
                attBll = new AttachmentDataSysBll();
                // Example: productId 42 gives OldName "Export_42".
                string exportid = string.Format("Export_{0}", productId);
                AttachmentDataSys attachment = attBll.GetModel(string.Format("ItemId='{0}' AND Category={1} AND OldName='{2}'", affidataId, category, exportid));
                if (attachment == null) {
                    attachment = new AttachmentDataSys() {
                        Id = GetRandomId.CreateModelId(),
                        SaveName = imgName,
                        OldName = exportid,
                        Size = 0,
                        Category = category,
                        ItemId = affidataId,
                        OrderIndex = 1,
                    };
                }
                attachment.Remark = param;
                string errormsg = "";
                // The width is passed through, so a value outside 280–1280 becomes 430; no
                // transparent background is requested here.
                var jsonresult = GetSmallQRCode(token, string.Format("{0}", attachment.Id),
                    page, width, "",
                    saveTempPath, "", imgName, out errormsg);
                if (!string.IsNullOrEmpty(errormsg)) {
                    result.Result = false;
                    result.Message = errormsg;
                } else {
                    // The attachment is saved only when no error came back, and Result is the
                    // outcome of that save.
                    result.Result = attBll.Save(attachment);
                    result.ReturnObj = jsonresult;
                }
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        #endregion
    }
}
