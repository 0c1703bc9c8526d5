/*
 * Reads per-tenant setting rows identified by a Code and either a single owner id or a
 * ManufacturersId/CustomerId pair, and turns them into typed answers: flags, strings, tuples and
 * image paths. Rows come from two lookups: settingDal.GetModelByCode1(code, id), and the inherited
 * GetModel with a formatted SQL filter. When no row exists, each method falls back to its own
 * default, which may be true, false, empty, "0", "2" or "300", so the default must be checked per
 * method. Some answers also consult AccountBll for mini-program configs, CustomerDataBll for
 * ancestors or account types, and AttachmentOtherData for images. SMS templates are read as JSON
 * from Description attributes on SystemSettingConst fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using System.ComponentModel;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Web;

namespace BraveRel.BLL
{
    /// <summary>
    /// 系统设置数据访问类
    /// </summary>
    public class SystemSettingBll : SystemSetting
    {
        /// <summary>
        /// Built with or without a database name to match whichever constructor ran.
        /// </summary>
        SystemSettingDal settingDal;
        /// <summary>
        /// Stays null with the parameterless constructor, yet it is still passed to CustomerDataBll
        /// and AttachmentOtherData.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Assigned only inside IsAllowUpdateProductMarketPrice.
        /// </summary>
        private CustomerDataBll customerBll;

        public SystemSettingBll()
        {
            settingDal = new SystemSettingDal();
        }

        public SystemSettingBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            settingDal = new SystemSettingDal(dbName);
        }

        /// <summary>
        /// 根据Code获取某一个设置项的值
        /// </summary>
        /// <param name="code"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetModelByCode(string code, Guid quarazoDataId)
        {
            // A missing row and a row with an empty value both return string.Empty, so callers
            // below treat "empty" as "use the default".
            var setting = settingDal.GetModelByCode1(code, quarazoDataId);
            if (setting == null)
                return string.Empty;
            else
                return setting.Value;
        }

        /// <summary>
        /// 获取样式设置项
        /// </summary>
        /// <param name="code"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public BraveRel.Model.SystemSetting GetSettingByCode(string code, Guid quarazoDataId)
        {
            // Never returns null. A missing row yields a freshly constructed SystemSetting, so
            // callers can read its properties directly.
            var setting = settingDal.GetModelByCode1(code, quarazoDataId);
            if (setting != null)
                return setting;
            else
                return new BraveRel.Model.SystemSetting();
        }

        public BraveRel.Model.SystemSetting GetSettingModel(string code, Guid quarazoDataId)
        {
            // Unlike GetSettingByCode, this passes a null through when no row exists.
            return settingDal.GetModelByCode1(code, quarazoDataId);
        }

        public bool GetCategoryListStyle(Guid manufacturersId, Guid affidataId)
        {
            // Picks whose CategoryListStyle row to read. If both ids are equal, affidataId is
            // used. Otherwise affidataId's own row is used only when it has a mini-program config
            // under the manufacturer; if it has none, the manufacturer's row is used. Example: M ≠
            // A and A has no config, so M's row is read.
            if (manufacturersId != affidataId)
            {
                AccountBll accountBll = new AccountBll();

                bool boolAffidataId = false;

                IList<WXSmallShopInfoConfig> wxconfiglist = accountBll.GetWXSmallShopInfoConfigList(manufacturersId, affidataId);
                if (wxconfiglist != null && wxconfiglist.Count > 0)
                {
                    boolAffidataId = true;
                }

                if (boolAffidataId)
                {
                    // In every branch a missing row means true. A present row gives true only when
                    // Value is exactly "old" (case-sensitive).
                    var affidataSetting = settingDal.GetModelByCode1("CategoryListStyle", affidataId);
                    if (affidataSetting == null)
                        return true;
                    else
                        return affidataSetting.Value.Equals("old");
                }
                else
                {
                    var categorySetting = settingDal.GetModelByCode1("CategoryListStyle", manufacturersId);
                    if (categorySetting == null)
                        return true;
                    else
                        return categorySetting.Value.Equals("old");
                }
            }
            else
            {
                var setting = settingDal.GetModelByCode1("CategoryListStyle", affidataId);
                if (setting == null)
                    return true;
                else
                    return setting.Value.Equals("old");
            }
        }

        /// <summary>
        /// 验证小程序标记Id是否有效，有效就取Id的配置
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="wxSamllAppId"></param>
        /// <returns></returns>
        public bool GetCategoryListStyle(Guid manufacturersId, Guid affidataId, string wxSamllAppId)
        {
            AccountBll accountBll = new AccountBll();
            // An empty app id keeps affidataId as passed. A non-empty id swaps in the owner of the
            // matching config, or the manufacturer when nothing matches.
            if (!string.IsNullOrEmpty(wxSamllAppId))//小程序标记Id有效
            {
                // Single quotes in the app id are doubled before it is placed in the filter text.
                IList<WXSmallShopInfoConfig> wxconfiglist = accountBll.GetWXSmallShopInfoConfigList(string.Format(" ManufacturersId = '{0}' and QuarazoDataId='{1}' and AppId = '{2}'", manufacturersId, affidataId, wxSamllAppId.Replace("'", "''")));
                if (wxconfiglist != null && wxconfiglist.Count > 0)
                {
                    affidataId = wxconfiglist[0].QuarazoDataId;
                }
                else
                {
                    affidataId = manufacturersId;
                }
            }
            // Same rule as the other overload: a missing row gives true, otherwise true only for
            // "old".
            var setting = settingDal.GetModelByCode1("CategoryListStyle", affidataId);
            if (setting == null)
                return true;
            else
                return setting.Value.Equals("old");
        }

        /// <summary>
        /// 获取短信设置是否打开
        /// </summary>
        /// <param name="AllowSendSMS">短信总开关</param>
        /// <param name="item">短信项的设置项</param>
        /// <returns></returns>
        public string GetSMSSettingValue(bool AllowSendSMS, BraveRel.Model.SystemSetting item)
        {
            // "False" whenever the item is missing or the master switch is off. Otherwise the
            // item's own Value is returned as stored.
            if (item != null)
            {
                if (!AllowSendSMS)
                    return "False";
                else
                    return item.Value;
            }
            else
            {
                return "False";
            }
        }

        /// <summary>
        /// 获取微信模板消息设置是否打开
        /// </summary>
        /// <param name="AllowSendWXTemplate">微信模板消息总开关</param>
        /// <param name="item">微信模板消息项的设置项</param>
        /// <returns></returns>
        public string GetSMSSettingValue3(bool AllowSendWXTemplate, BraveRel.Model.SystemSetting item , bool nullResult = false)
        {
            // The fallback string is chosen by nullResult. Value3 is preferred, then Value, then
            // the fallback. Example: switch on, Value3 empty, Value "True" gives "True". Switch
            // off gives the fallback whatever the item holds.
            string ResultFalseOrTrue = nullResult == true ? "True" : "False";
            if (item != null)
            {
                if (!AllowSendWXTemplate)
                    return ResultFalseOrTrue;
                else
                {
                    if (!string.IsNullOrEmpty(item.Value3))
                    {
                        return item.Value3;
                    }
                    else if (!string.IsNullOrEmpty(item.Value))
                    {
                        return item.Value;
                    }
                    else
                    {
                        return ResultFalseOrTrue;
                    }
                }
            }
            else
            {
                return ResultFalseOrTrue;
            }
        }

        public List<BraveRel.Model.SystemSetting> GetSettingList(Guid manufacturersId, Guid quarazoDataId)
        {
            // Loads every row for one manufacturer/customer pair in one query. Pair it with
            // GetModelByCode(list, code) to avoid a query per code.
            return GetModelList(string.Format("[ManufacturersId]='{0}' and [CustomerId]='{1}'", manufacturersId, quarazoDataId));
        }
        public string GetModelByCode(List<BraveRel.Model.SystemSetting> settingList, string code)
        {
            if (settingList == null || settingList.Count <= 0 || string.IsNullOrEmpty(code))
            {
                return string.Empty;
            }
            // Exact, case-sensitive Code match. If codes repeat, only the first row in list order
            // is used.
            var rsetting = settingList.Where(sl => sl.Code == code).FirstOrDefault();
            if (rsetting == null)
                return string.Empty;
            else
                return rsetting.Value;
        }

        /// <summary>
        /// 根据Code获取某一个设置项的值
        /// </summary>
        /// <param name="code"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetModelByCode(string code, Guid manufacturersId, Guid quarazoDataId)
        {
            // A null code becomes an empty string and quotes are doubled. The Guids go in as plain
            // hyphenated text.
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", (code ?? string.Empty).Replace("'", "''"), manufacturersId, quarazoDataId));
            if (setting == null)
                return string.Empty;
            else
                return setting.Value;
        }

        public List<string> GetCertificationFeeImgList(Guid manufacturersId)
        {
            var result = new List<string>();
            // No CertificationFeeImg row under the manufacturer gives an empty list.
            var certi = settingDal.GetModelByCode1("CertificationFeeImg", manufacturersId);
            if (certi != null)
            {
                AttachmentOtherData attachemtnBll = new AttachmentOtherData(_dbName);

                // Attachments are tied to the setting row through ItemId = certi.Id and are kept
                // in OrderIndex order. A null list from the query is replaced by an empty one.
                var attachs = attachemtnBll.GetModelList(string.Format(" Category = {0} AND ItemId = '{1}' order by OrderIndex ", (int)PicCategory.加盟申请页面图片, certi.Id)) ?? new List<BraveRel.Model.AttachmentOtherData>();
                foreach (BraveRel.Model.AttachmentOtherData attach in attachs)
                {
                    // Example: manufacturer M, setting row S and file f.jpg give
                    // "/Upload/M/M/CertificationFeeImg/S/f.jpg". The manufacturer id appears
                    // twice.
                    result.Add(string.Format("/Upload/{0}/{1}/CertificationFeeImg/{2}/{3}", manufacturersId, manufacturersId, certi.Id, attach.SaveName));
                }
            }
            return result;
        }
        /// <summary>
        /// 价钱名称是否待设置
        /// </summary>
        /// <returns></returns>
        public bool IsUsePriceName(Guid quarazoDataId)
        {
            return settingDal.IsUsePriceName(quarazoDataId);
        }

        /// <summary>
        /// 是否允许强制设置进货方式
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsAddPurchaseModeSkilled(Guid quarazoDataId)
        {
            var item = this.GetModelByCode("AddPurchaseMode", quarazoDataId);
            // Missing or empty means true. Otherwise the stored text must equal the enum member's
            // name exactly.
            if (string.IsNullOrEmpty(item))
            {
                return true;
            }
            else
            {
                return item.Equals(AddPurchaseModeEnum.代客户添加.ToString());
            }
        }

        /// <summary>
        /// 获取价钱的命名
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string PriceName(Guid quarazoDataId)
        {
            return this.GetModelByCode("PriceName", quarazoDataId);
        }

        /// <summary>
        /// 产品展示列表样式（Grid表格样式）
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsUseProductListStyleGrid(Guid quarazoDataId)
        {
            var item = this.GetModelByCode("ProductListStyle", quarazoDataId);
            // Grid is the default: missing, empty or "Grid" give true, and any other value gives
            // false.
            if (string.IsNullOrEmpty(item) || item == "Grid")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否允许进入某一个功能页面设置,Item(自提提货时间)
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsAllowReceiveTime(Guid quarazoDataId)
        {
            //允许收货时间
            var item = this.GetModelByCode("AllowReceiveTime", quarazoDataId);
            // Missing means allowed. A stored value is converted by Transform.TransBool.
            if (string.IsNullOrEmpty(item))
            {
                return true;
            }
            else
            {
                return Transform.TransBool(item);
            }
        }

        /// <summary>
        /// 通过SystemSettingConst设置项获取设置组装是否允许直接添加或批量添加
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="strSystemSettingConst"></param>
        /// <returns></returns>
        public bool IsAllowAssignItem(Guid quarazoDataId , string strSystemSettingConst)
        {
            // Unlike IsAllowReceiveTime, a missing value here means false. Any exception is logged
            // through ExceptionHandler and also answers false.
            try
            {
                var item = this.GetModelByCode(strSystemSettingConst, quarazoDataId);
                if (string.IsNullOrEmpty(item))
                {
                    return false;
                }
                else
                {
                    return Transform.TransBool(item);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 是否启动二维码扫码功能
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsAllowQRCode(Guid quarazoDataId)
        {
            var item = this.GetModelByCode("AllowQRCode", quarazoDataId);
            // There is no empty check, so a missing row gives whatever TransBool returns for an
            // empty string.
            return Transform.TransBool(item);
        }

        /// <summary>
        /// 产品二维码大小
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetProductQRCodeSize(Guid manufacturersId, Guid quarazoDataId)
        {
            // The code is a literal, so no quote doubling is applied. A missing row gives
            // string.Empty.
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "ProductQRCodeSize", manufacturersId, quarazoDataId));
            if (setting == null)
                return string.Empty;
            else
                return setting.Value;
        }

        /// <summary>
        /// 是否允许设置价格命名
        /// </summary>
        /// <param name="value"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool UpdateAllowPriceName(bool value, Guid quarazoDataId)
        {
            return settingDal.UpdateAllowPriceName(value, quarazoDataId);
        }

        #region 是否允许商品费税功能
        /// <summary>
        /// 是否启用商品费税功能
        /// </summary>
        /// <returns></returns>
        public bool IsAllowCargoPeriod(Guid manufacturersId, Guid quarazoDataId)
        {
            // Uses the three-key lookup, so the row must match Code, ManufacturersId and
            // CustomerId.
            return Transform.TransBool(GetModelByCode("AllowCargoPeriod", manufacturersId, quarazoDataId));
        }

        /// <summary>
        /// 费用税点
        /// </summary>
        /// <returns></returns>
        public Tuple<string, string> GetCargoPeriod(Guid manufacturersId, Guid quarazoDataId)
        {
            // Value and Value2 are returned as a pair. A missing row gives two empty strings.
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "CargoPeriod", manufacturersId, quarazoDataId));
            if (setting == null)
            {
                return Tuple.Create(string.Empty, string.Empty);
            }
            return Tuple.Create(setting.Value, setting.Value2);
        }
        #endregion

        #region 是否允许展示“分享赚钱”功能
        /// <summary>
        /// 是否展示"分享赚钱"功能模块
        /// </summary>
        /// <returns></returns>
        public bool IsAllowShare(Guid manufacturersId, Guid quarazoDataId)
        {
            return Transform.TransBool(GetModelByCode("AllowShare", manufacturersId, quarazoDataId));
        }
        #endregion

        #region 统一联系方式
        /// <summary>
        /// 是否展示"统一联系方式"功能模块
        /// </summary>
        /// <returns></returns>
        public bool IsAllowUnifiedLinkInfo(Guid manufacturersId, Guid quarazoDataId)
        {
            return Transform.TransBool(GetModelByCode("AllowUnifiedLinkInfo", manufacturersId, quarazoDataId));
        }

        /// <summary>
        /// 统一联系方式配置
        /// </summary>
        /// <returns></returns>
        public Tuple<string, string> GetUnifiedLinkInfo(Guid manufacturersId, Guid quarazoDataId)
        {
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "UnifiedLinkInfo", manufacturersId, quarazoDataId));
            if (setting == null)
            {
                return Tuple.Create(string.Empty, string.Empty);
            }
            return Tuple.Create(setting.Value, setting.Value2);
        }
        #endregion

        #region 产品店铺阶梯价
        /// <summary>
        /// 产品店铺阶梯价
        /// </summary>
        /// <returns></returns>
        public Tuple<long, bool> GetProductLevelPrice(Guid manufacturersId, Guid quarazoDataId)
        {
            // Value is read as a long and Value2 as a flag. A missing row gives (0, false).
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "ProductLevelPrice", manufacturersId, quarazoDataId));
            if (setting == null)
            {
                return Tuple.Create(0L, false);
            }
            return Tuple.Create(Transform.TransInt64(setting.Value), Transform.TransBool(setting.Value2));
        }
        #endregion

        #region 加盟企业的公司简介
        /// <summary>
        /// 加盟企业的公司简介
        /// </summary>
        /// <returns></returns>
        public string GetCompanyDescByJoin(Guid manufacturersId, Guid quarazoDataId)
        {
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "CompanyDescByJoin", manufacturersId, quarazoDataId));
            if (setting == null)
            {
                return string.Empty;
            }
            return setting.Value;
        }
        #endregion

        #region 允许公共登录账号
        /// <summary>
        /// 是否允许公共登录账号
        /// </summary>
        /// <returns></returns>
        public bool IsAllowPublicLogin(Guid manufacturersId, Guid quarazoDataId)
        {
            return Transform.TransBool(GetModelByCode("AllowPublicLogin", manufacturersId, quarazoDataId));
        }

        /// <summary>
        /// 公共账号的所属级别
        /// </summary>
        /// <returns></returns>
        public string GetPublicCustomerLevel(Guid manufacturersId, Guid quarazoDataId)
        {
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "PublicLoginCustomerLevel", manufacturersId, quarazoDataId));
            if (setting == null)
            {
                // A missing row gives the text "0", not an empty string.
                return "0";
            }
            return setting.Value;
        }
        #endregion

        public string GetPropertiesDesc(string propertiesname)
        {
            string desc = "";
            try
            {
                // Both public and non-public static fields are searched.
                FieldInfo[] fields = typeof(SystemSettingConst).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                foreach (FieldInfo field in fields)
                {
                    // The scan continues after a match. A field without a DescriptionAttribute
                    // makes the [0] index throw, and the empty catch then leaves desc as "".
                    if (field.Name == propertiesname)
                    {
                        desc = ((System.ComponentModel.DescriptionAttribute)field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true)[0]).Description;
                    }
                }
            }
            catch { }
            return desc;
        }
        public Model.SMSTemplate GetSMSTemplatePropertiesDesc(string propertiesname)
        {
            Model.SMSTemplate d = new Model.SMSTemplate();
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            try
            {
                // The Description text is parsed as JSON. A failed parse is swallowed, and a null
                // result is replaced below, so this never returns null.
                d = serializer.Deserialize<Model.SMSTemplate>(GetPropertiesDesc(propertiesname));
            }
            catch
            {
            }
            d = d == null ? new Model.SMSTemplate() : d;
            return d;
        }

        #region 产品统计信息
        /// <summary>
        /// 产品统计尺寸设置
        /// </summary>
        /// <returns></returns>
        public Tuple<string, string> GetOrderProductStatisticSize(Guid manufacturersId, Guid quarazoDataId)
        {
            // Same pair shape as the other tuple getters: (Value, Value2), or two empty strings.
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "OrderProductStatisticSize", manufacturersId, quarazoDataId));
            if (setting == null)
            {
                return Tuple.Create(string.Empty, string.Empty);
            }
            return Tuple.Create(setting.Value, setting.Value2);
        }

        /// <summary>
        /// 产品统计列数设置
        /// </summary>
        /// <returns></returns>
        public string GetOrderProductStatisticColumnCount(Guid manufacturersId, Guid quarazoDataId)
        {
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "OrderProductStatisticColumnCount", manufacturersId, quarazoDataId));
            if (setting == null)
            {
                return string.Empty;
            }
            return setting.Value;
        }
        #endregion

        #region 商品是否显示包装信息
        /// <summary>
        /// 商品是否显示包装信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsAllowProductPacking(Guid manufacturersId, Guid quarazoDataId)
        {
            return Transform.TransBool(GetModelByCode("AllowProductPacking", manufacturersId, quarazoDataId));
        }
        #endregion

        #region 是否允许商品显示重量
        /// <summary>
        /// 是否允许商品显示重量
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsAllowProductWeight(Guid manufacturersId, Guid quarazoDataId)
        {
            return Transform.TransBool(GetModelByCode("AllowProductWeight", manufacturersId, quarazoDataId));
        }
        #endregion

        #region 是否允许客户修改密码
        /// <summary>
        /// 否允许客户修改密码
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsNoAllowCustomerPassWord(Guid manufacturersId, Guid quarazoDataId, Guid customerId)
        {
            // Value2 holds a comma-wrapped id list, so the LIKE pattern matches ",id," anywhere in
            // it. True only when such a row exists and Value is exactly "True". Example: Value2
            // ",a,b," with customerId b matches.
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}' and Value2 like '%,{3},%'", "AllowCustomerPassWord", manufacturersId, quarazoDataId, customerId.ToString()));
            if (setting != null && setting.Value == "True")
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 允许修改市场价
        /// <summary>
        /// 允许修改市场价
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsAllowUpdateProductMarketPrice(Guid manufacturersId, Guid quarazoDataId)
        {
            var result = true;
            // The row is read from the manufacturer's own settings (CustomerId = manufacturersId),
            // not from quarazoDataId. With no row the answer is true.
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "AllowUpdateProductMarketPrice", manufacturersId, manufacturersId));
            if (setting != null)
            {
                // "False" denies everyone. "True" denies only when some ancestor of quarazoDataId is
                // listed in Value2. Any other value leaves the default true.
                if (setting.Value == "False")
                {
                    result = false;
                }
                else if (setting.Value == "True")
                {
                    customerBll = new CustomerDataBll(_dbName);
                    // Each ancestor id is looked for in Value2 as ",id,". The loop does not stop
                    // at the first hit, but any single hit makes the result false.
                    var guidlist = customerBll.GetMultiLevelParentIdList(quarazoDataId);//获取当前用户的所有祖先级用户Id
                    foreach (var item in guidlist)
                    {
                        if (setting.Value2.LastIndexOf("," + item.ToString() + ",") != -1)
                        {
                            result = false;
                        }
                    }
                }
                else if (string.IsNullOrEmpty(setting.Value))
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion

        #region 是否允许分部添加产品
        
        /// <summary>
        /// Overload for callers without a manufacturer id.
        /// </summary>
        public bool IsAllowAgencyAddProduct(Guid quarazoDataId, Guid agencyId, BraveRel.Model.SystemSetting settingitem = null)
        {
            // Guid.Empty as mid makes the lookup use quarazoDataId.
            return IsAllowAgencyAddProduct(Guid.Empty, quarazoDataId, agencyId, settingitem);
        }

        public bool IsAllowAgencyAddProduct(Guid mid, Guid quarazoDataId, Guid agencyId, BraveRel.Model.SystemSetting settingitem = null)
        {
            bool result = false;
            // With the SolbeLia switch on, a three-level agency is allowed before any setting is
            // read.
            if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting && new CustomerDataBll(_dbName).IsThreeLevelAgency(agencyId))
            {
                return true;
            }

            // Unlike most lookups here, this filter has no ManufacturersId term.
            var settingWhere = string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "AllowAgencyAddProduct", quarazoDataId);
            if (mid != Guid.Empty)
            {
                // A non-empty mid replaces quarazoDataId as the CustomerId that is looked up.
                settingWhere= string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "AllowAgencyAddProduct", mid);
            }
            // A caller may pass a preloaded row to skip the query. A row whose Id is Guid.Empty is
            // treated as absent.
            var setting = (settingitem != null && settingitem.Id != Guid.Empty ) ? settingitem : this.GetModel(settingWhere);
            if (setting != null && !string.IsNullOrWhiteSpace(setting.Value))
            {
                if ("True".Equals(setting.Value))
                {
                    result = true;
                }
                else
                {
                    // Any non-blank value other than "True" limits access to agencies listed in
                    // Value2 as ",ID,". Both sides are upper-cased, so letter case does not
                    // matter. A missing or blank value leaves false.
                    result = setting.Value2.ToUpper().LastIndexOf("," + agencyId.ToString().ToUpper() + ",") > -1;
                }
            }
            return result;
        }
        #endregion

        #region 是否允许超级无极限模式
        /// <summary>
        /// 分销商是否允许超级无极限
        /// 某一级用户的级别Id存在于与制造商的AllowSurpass的配置字段Value2中，表明该级别用户允许进入超级无极限模式
        /// </summary>
        /// <returns></returns>
        public bool IsAllowPartSurpass(Guid quarazoDataId)
        {
            var setting = GetSettingByCode("AllowSurpass", quarazoDataId);
            // GetSettingByCode never returns null, so a missing row means converting the Value2 of
            // an empty model.
            return Transform.TransBool(setting.Value2);
        }
        #endregion

        #region 允许加载微信公众号文章
        /// <summary>
        /// 允许加载微信公众号文章
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool AllowFollowWxPubNum(Guid manufacturersId, Guid quarazoDataId)
        {
            return BraveRel.Comm.Transform.TransBool(GetModelByCode("AllowFollowWxPubNum", manufacturersId, quarazoDataId));
        }
        #endregion

        #region 是否允许微信扫码登录
        /// <summary>
        /// 是否允许微信扫码登录
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool AllowWeixLogin(Guid manufacturersId, Guid quarazoDataId)
        {
            return BraveRel.Comm.Transform.TransBool(GetModelByCode("AllowWeixLogin", manufacturersId, quarazoDataId));
        }
        #endregion

        #region 是否允许微信授权接入
        /// <summary>
        /// 是否允许微信授权	
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool AllowWeixComponentAuthorized(Guid manufacturersId, Guid quarazoDataId)
        {
            return BraveRel.Comm.Transform.TransBool(GetModelByCode("AllowWeixComponentAuthorized", manufacturersId, quarazoDataId));
        }
        #endregion

        #region 允许积分ICON设置
        /// <summary>
        /// 是否允许积分ICON设置
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public bool AllowPayType(Guid affidataId)
        {
            // Pure pass-through; the rule lives in the DAL.
            return settingDal.AllowPayType(affidataId);
        }
        #endregion

        #region 是否显示销售价
        /// <summary>
        /// 是否允许订单显示销售价
        /// 1.允许显示就显示（2管理员自由设置  to 2b前台控制  不只是根据供货商设置来显示ATST-1134）
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool SalePriceSetting(Guid quarazoDataId)
        {
            return settingDal.SalePriceSetting(quarazoDataId);
        }
        #endregion

        #region 是否允许订单显示市场价
        /// <summary>
        /// 是否允许订单显示市场价
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public Tuple<bool, decimal> MarketPriceSetting(Guid quarazoDataId)
        {
            // The DAL returns both the flag and the decimal, unchanged here.
            return settingDal.MarketPriceSetting(quarazoDataId);
        }
        #endregion
        #region 是否允许产品详情页面不显示成本价格
        /// <summary>
        /// 是否允许产品详情页面不显示成本价格
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public bool IsAllowNoShowProductInfoCostPrice(Guid manufacturersId)
        {
            bool result = false;
            // Reads the manufacturer's own row (CustomerId = manufacturersId). A missing row gives
            // true, otherwise TransBool decides.
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "AllowNoShowProductInfoCostPrice", manufacturersId, manufacturersId));
            if(setting == null)
            {
                result = true;
            }
            else
            {
                result =  Transform.TransBool(setting.Value);
            }
            return result;
        }
        #endregion


        #region 设置微信认证费用

        /// <summary>
        /// 获取微信认证费用
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public string GetWeixCertificationFee(Guid manufacturersId)
        {
            // Value2 replaces "300" only when the row exists and Value converts to true, even if
            // Value2 is empty.
            string WeixCertificationFee = "300"; // 默认300
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [ManufacturersId]='{1}' AND [CustomerId]='{2}'", "AllowSettingWeixCertificationFee", manufacturersId, manufacturersId));
            if (setting != null)
            {
                if (Transform.TransBool(setting.Value))
                {
                    WeixCertificationFee = setting.Value2;
                }
            }
            return WeixCertificationFee;
        }
        #endregion

        #region 是否需要付款分佣
        /// <summary>
        /// 获取需不需要付款分佣
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetDistributionPayType(Guid quarazoDataId)
        {
            string result = GetModelByCode("DistributionPayType", quarazoDataId);
            // Only the exact text "True" turns EnableWxProfit on. Otherwise the answer is "2"
            // whatever DistributionPayType holds.
            var isWxProfit = GetModelByCode("EnableWxProfit", quarazoDataId) == "True" ? true : false;
            if (!isWxProfit) return "2"; // 如果不开启微信分销，不需要付款分佣

            // Example: profit on and DistributionPayType empty gives "2"; DistributionPayType "1"
            // gives "1".
            if (string.IsNullOrEmpty(result))
                return "2"; // 默认不付款分佣
            else
                return result;
        }
        #endregion

        #region 供货分销商结算税点

        public decimal GetSupplyMarketprice(Guid quarazoDataId, out decimal profit)
        {
            profit = 1;
            // A missing row is replaced by an empty model, so both conversions run on null values.
            var setting = settingDal.GetModelByCode1("ProductSupplyMarketprice", quarazoDataId) ?? new BraveRel.Model.SystemSetting();
            //统一管理员比例
            var supplyMarketprice = Transform.TransDecimal(setting.Value, 2);
            //经销商比例
            profit = Transform.TransDecimal(setting.Value2, 1);
            // A profit that converts to 0 is forced to 1.
            profit = profit == 0 ? 1 : profit;
            return supplyMarketprice;
        }

        /// <summary>
        /// 是否允许客户资料页面最具下载的二维码
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerAccountType">权限设置实体AccountTypeSetting</param>
        /// <returns></returns>
        public bool AllowDownloadProductImg(Guid quarazoDataId, int customerAccountType)
        {
            bool result = true;
            // Filtered by CustomerId only, with no manufacturer term. A missing row or Value
            // "True" leaves the default true.
            var setting = this.GetModel(string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "AllowDownloadProductImg", quarazoDataId));
            if (setting != null)
            {
                if (setting.Value != "True")
                {
                    // Value2 is tested with a substring Contains on its text, and account types 2
                    // and 6 are checked as "1". Example: Value2 "1,3" denies type 2 but allows
                    // type 4.
                    if (customerAccountType == 2 || customerAccountType == 6)
                        result = !setting.Value2.Contains(1.ToString());//经营商和渠道采购商禁用
                    else
                        result = !setting.Value2.Contains(customerAccountType.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// 是否允许客户资料页面最具下载的二维码
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool AllowDownloadProductImg(Guid quarazoDataId, Guid customerId)
        {
            CustomerDataBll cbll = new CustomerDataBll(_dbName);
            var c = cbll.GetModel(customerId);
            // Unknown customers are denied, unlike the other overload whose default is true.
            if (c == null)
            {
                return false;
            }
            return AllowDownloadProductImg(quarazoDataId, c.AccountType);
        }
        #endregion

        #region 是否允许部分支付在线支付
        /// <summary>
        /// 是否允许部分支付在线支付(默认true)
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool AllowPartPay(Guid quarazoDataId)
        {
            var result = GetModelByCode("AllowPartPay", quarazoDataId);
            // Default true: a missing value or "True" allows, and any other text denies.
            return string.IsNullOrEmpty(result) || result == "True";
        }

        #region 是否允许前台活动实时缓存订单
        /// <summary>
        /// 是否允许前台活动实时缓存订单
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public bool AllowLiveCache(Guid affidataId)
        {
            // Only the exact text "True" allows. A missing row gives false.
            return GetModelByCode("AllowLiveCache", affidataId) == "True";
        }

        #endregion



        #endregion
    }
}
