/*
 * Business layer for a service provider's mini program payment settings; it calls GetModel, Add
 * and Update from its base, which is constructed with the same optional database name as the DAL
 * field. GetWxPaySetConfig reads the enabled setting of one type for a manufacturer.
 * wxPayCofingSave upserts the setting keyed by ManufacturersId and Type. It then runs two separate
 * follow-up steps: it updates the quick-purchase auth state and stamps SettingTime on a SignedSate
 * 0 record. A failure in either follow-up step is logged and leaves the returned result unchanged.
 */
using System;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 服务商微信小程序平台配置
    /// </summary>
	public class WxSmallPayConfigBll : WxSmallPayConfig
	{
        /// <summary>
        /// Holds the database name given to the constructor; the parameterless constructor leaves
        /// it empty.
        /// </summary>
        private string _dbName = "";
        private readonly BraveRel.DAL.WxSmallPayConfig dal;
        public WxSmallPayConfigBll()
        {
            _dbName = "";
            dal = new BraveRel.DAL.WxSmallPayConfig();
        }

        /// <summary>
        /// Passes dbName to both the base and the DAL, so both are built with the same name.
        /// </summary>
        public WxSmallPayConfigBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new BraveRel.DAL.WxSmallPayConfig(dbName);
        }

        public BraveRel.Model.WxSmallPayConfig GetWxPaySetConfig(Guid affidataId, int type)
        {
            try
            {                
                // State=1 keeps only enabled settings, and isnull(Type,0) lets a NULL Type match
                // type 0. Exceptions are logged and return null, which looks the same to the
                // caller as no match.
                return GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", affidataId, type));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 功能：小程序功能
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="secret"></param>
        /// <param name="machid"></param>
        /// <param name="weikey"></param>
        /// <param name="IsweiEff"></param>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        public JsonBase wxPayCofingSave(string appid, string secret, string machid, string weikey, int IsweiEff, int mchType, string sub_mch_id, string sub_appid, string sub_appsecret,
            Guid ManufacturersId, int type, int openState, string systemAccount)
        {
            JsonBase jsonBase = new JsonBase();
            // Result starts false and is set only by the Add or Update call below.
            jsonBase.Error = "保存失败";
            jsonBase.Success = "保存成功";
            jsonBase.Result = false;
            if (!string.IsNullOrEmpty(appid.ToString()))
            {
                try
                {
                    // Looks up without the State filter, so a disabled setting is updated in place
                    // rather than duplicated.
                    BraveRel.Model.WxSmallPayConfig weConfig = GetModel(string.Format("ManufacturersId='{0}' and isnull(Type,0)={1} ", ManufacturersId, type));
                    if (weConfig != null)
                    {
                        weConfig.State = IsweiEff;
                        // On update, CreateDate is reset along with UpdateDate, while Type and
                        // ManufacturersId stay as found; appid, secret, machid and weikey are
                        // trimmed, and the sub_ values are stored as given.
                        weConfig.CreateDate = DateTime.Now;
                        weConfig.MchType = mchType;
                        weConfig.AppId = appid.Trim();
                        weConfig.AppSecret = secret.Trim();
                        weConfig.Sub_appsecret = sub_appsecret;
                        weConfig.Sub_mch_id = sub_mch_id;
                        weConfig.Sub_appid = sub_appid;
                        weConfig.MCHID = machid.Trim();
                        weConfig.Appkey = weikey.Trim();
                        weConfig.UpdateDate = DateTime.Now;
                        jsonBase.Result = Update(weConfig);
                    }
                    else
                    {
                        BraveRel.Model.WxSmallPayConfig wc = new BraveRel.Model.WxSmallPayConfig();
                        wc.WxPayId = Guid.NewGuid();
                        wc.AppId = appid.Trim();
                        wc.AppSecret = secret.Trim();
                        wc.MCHID = machid.Trim();
                        wc.Appkey = weikey.Trim();
                        wc.ManufacturersId = ManufacturersId;
                        wc.State = IsweiEff;
                        wc.CreateDate = DateTime.Now;
                        wc.UpdateDate = DateTime.Now;
                        wc.MchType = mchType;
                        wc.Sub_mch_id = sub_mch_id;
                        wc.Sub_appsecret = sub_appsecret;
                        wc.Sub_appid = sub_appid;
                        wc.Type = type;
                        jsonBase.Result = Add(wc);
                    }

                    // Runs after the upsert whatever its result; a failure here is logged and does
                    // not change jsonBase.Result.
                    try
                    {
                        WxSmallPayAuthBll bllWxSmallPayAuth = new WxSmallPayAuthBll();
                        //尝试—修改小程序开通快速购买功能状态
                        bllWxSmallPayAuth.UpdateWxSmallPayAuthState(ManufacturersId, systemAccount);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                    //判断开户完成
                    try
                    {
                        //如果成功，模拟人工审核签约完成。
                        var bll_SignedSate = new WxSmallPayApplyPaidDetail_SysBll();
                        // The same condition selects the row to read and the rows to update:
                        // records for this manufacturer with SignedSate 0.
                        var whereTJ = string.Format(" QuarazoDataId = '{0}' and  SignedSate = 0", ManufacturersId);
                        var paidDetail = bll_SignedSate.GetModel(whereTJ);

                        if (paidDetail != null)
                        {
                            // SettingTime is stamped only while it is unset, meaning
                            // DateTime.MinValue or TimeHelper.SqlMinTime, so repeated saves keep
                            // the first stamp.
                            if (paidDetail.SettingTime == DateTime.MinValue || paidDetail.SettingTime == Comm.TimeHelper.SqlMinTime)
                            {
                                bll_SignedSate.Update(string.Format("SettingTime = '{0}'", DateTime.Now), whereTJ);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }


                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            // The same object is returned on every path; Error and Success hold fixed messages, so
            // Result is what tells the outcome.
            return jsonBase;
        }
	}
}
