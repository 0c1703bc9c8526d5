/*
 * Supplies CustomPublishSetting objects for a manufacturer from three sources: Redis through
 * RedisBll, encrypted entries in a local configuration file, or an HTTP API. The configuration
 * path reads each value by key, decrypts it with MD5encryption.GetDecryptStr and converts it with
 * Transform. It fills the limits only when the configured manufacturer id matches the requested
 * one. Neither the configuration path nor the API path throws; both return a setting object, and
 * the API path logs failures through ExceptionHandler.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 定制发布接口
    /// </summary>
    public class CustomPubishBll
    {
        /// <summary>
        /// Base address; GetCustomPublishSettingByAPI appends its path and query string to it.
        /// </summary>
        private string url = "https://publish-api.example/";
        #region Redis 业务
        /// <summary>
        /// 获取定制发布设置(Redis数据)
        /// </summary>
        /// <param name="manuId">厂家Id</param>
        public static CustomPublishSetting GetCustomPublishSetting_Redis(Guid manuId)
        {
            // Static, and passes the Redis lookup through without changing it.
            return RedisBll.GetCustomPublishSetting(manuId);
        }
        #endregion

        #region 本地配置文件 业务
        /// <summary>
        /// File and section names used by every ConfigHelper.GetConfig call in
        /// GetCustomPublishSetting.
        /// </summary>
        private const string utilityconfigFileName = "CustomPublishSetting";
        private const string SettingName = "PublishSetting";

        /// <summary>
        ///获取定制发布配置  配置文件读取
        /// </summary>
        public static CustomPublishSetting GetCustomPublishSetting(Guid manuId)
        {
            // The catch below is empty, so an exception from any read returns this object as
            // filled so far; a failure before ServerIds is assigned leaves that property
            // untouched.
            var setting = new CustomPublishSetting();
            try
            {
                var isCommon = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "ICPS_E");
                var isCPSM = MD5encryption.GetDecryptStr(isCommon, "CHANGEME");
                setting.ServerIds = new List<string>();
                // An empty decrypted value sets only ManufacturersId to manuId. A value equal to
                // the fixed literal sets nothing beyond the empty ServerIds list.
                if (String.IsNullOrEmpty(isCPSM))//不存在
                {
                    setting.ManufacturersId = manuId;
                }
                else if (!"wellelix".Equals(isCPSM))//存在
                {
                    var cpsm = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "CPSMId_E");
                    string cpsmId = MD5encryption.GetDecryptStr(cpsm, "CHANGEME");
                    setting.ManufacturersId = Transform.TransGuid(cpsmId);
                    // Limits are read only when the configured manufacturer equals manuId;
                    // otherwise the result carries the configured id with no limits set.
                    if (setting.ManufacturersId == manuId)
                    {
                        var maxLevel = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "AML_E");
                        string aml = MD5encryption.GetDecryptStr(maxLevel, "CHANGEME");
                        // Falls back to 0 when the value is missing or cannot be parsed; the other
                        // limits below use the same fallback.
                        setting.MaxLevel = Transform.TransInt32(aml, 0);
                        var acm = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "AMC_E");
                        string amc = MD5encryption.GetDecryptStr(acm, "CHANGEME");
                        setting.MaxAccountCount = Transform.TransInt32(amc, 0);
                        var mam = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "MAMC_E");
                        string mac = MD5encryption.GetDecryptStr(mam, "CHANGEME");
                        setting.MaxMultiAccountCount = Transform.TransInt32(mac, 0);
                        var pam = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "PAMC_E");
                        string pac = MD5encryption.GetDecryptStr(pam, "CHANGEME");
                        setting.MaxAgencyCount = Transform.TransInt32(pac, 0);
                        var psm = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "PSMC_E");
                        string psc = MD5encryption.GetDecryptStr(psm, "CHANGEME");
                        setting.MaxMultiSKUProCount = Transform.TransInt32(psc, 0);
                        var sm = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "SMC_E");
                        string sc = MD5encryption.GetDecryptStr(sm, "CHANGEME");
                        setting.MaxSupplierCount = Transform.TransInt32(sc, 0);
                        var ced = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "CED_E");	
                        string ceds = MD5encryption.GetDecryptStr(ced, "CHANGEME");
                        // A date that cannot be parsed falls back to two days before now, so the
                        // contract end date is already in the past.
                        setting.ContractEndDate = Transform.TransDateTime(ceds, DateTime.Now.AddDays(-2));
                        //服务器Id
                        var sid = ConfigHelper.GetConfig(utilityconfigFileName, SettingName, "SID_E");
                        string sids = MD5encryption.GetDecryptStr(sid, "CHANGEME");
                        List<string> serverIds = new List<string>();
                        // Only one server id is stored: the decrypted SID_E value as it is.
                        serverIds.Add(sids);
                        setting.ServerIds = serverIds;
                    } 
                }
            }
            catch
            {
            }
            return setting;
        }

        public CustomPublishSetting GetCustomPublishSettingByAPI(Guid manuId)
        {
            // Starts with the requested ManufacturersId, so a failed request or a false Result
            // still returns a setting tied to manuId.
            var resultData = new CustomPublishSetting { ManufacturersId=manuId };
            try
            {
                var requestUrl = url + "CustomPublish/GetSetting?manuId=" + manuId.ToString();
                Newtonsoft.Json.Linq.JObject sJsonParent = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(HttpHelper.Get(requestUrl));
                // BizData replaces the default only when Result is present and converts to true.
                if (sJsonParent["Result"] != null && Transform.TransBool(sJsonParent["Result"].ToString()))
                {
                    resultData=Newtonsoft.Json.JsonConvert.DeserializeObject<CustomPublishSetting>(sJsonParent["BizData"].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // If BizData deserializes to null, a blank setting is returned, and that setting has
            // no ManufacturersId.
            return resultData??new CustomPublishSetting();
        }
        #endregion
    }
}
