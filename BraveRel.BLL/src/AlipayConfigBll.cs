/*
 * Reads and saves a company's Alipay settings. The Type column keeps two kinds apart: 1 for app
 * payment (AppId, public and private keys, RSA2 signing) and 0 or null for the computer version
 * (Pid, MD5 key, MD5 signing). Each save method fetches the company's existing row of its kind and
 * updates it, or adds a new row when none exists. Before writing, it asks Exists whether another
 * row already uses the same AppId or Seller_id, unless isOpenRepeat is false. Conflicts return a
 * Message with Result unset. Exceptions are logged and swallowed, so Result keeps its default.
 */
using System;
using System.Data;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 支付宝配置信息
    /// </summary>
    public class AlipayConfigBll : AlipayConfig
    {
        /// <summary>
        /// The DAL table is copied into one model. When several rows come back, each row overwrites
        /// the same model, so the values of the last row are returned. No rows gives null. A
        /// non-Guid AlipayConfigId or a non-numeric Iseffective throws from Guid.Parse or
        /// Convert.ToInt32.
        /// </summary>
        public Model.AlipayConfig GetConfig(string DbName)
        {
            AlipayConfigDal configDal = new AlipayConfigDal();
            DataTable dt = configDal.GeAlpayConfig(DbName);
            if (dt != null && dt.Rows.Count > 0)
            {
                Model.AlipayConfig model = new Model.AlipayConfig();
                foreach (DataRow dr in dt.Rows)
                {
                    model.AlipayConfigId = Guid.Parse(dr["AlipayConfigId"].ToString());
                    model.Pid = dr["Pid"].ToString();
                    model.Alipay_public_key = dr["Alipay_public_key"].ToString();
                    model.Private_key = dr["Private_key"].ToString();
                    model.MD5_key = dr["MD5_key"].ToString();
                    model.Pid = dr["Pid"].ToString();
                    model.Seller_id = dr["Seller_id"].ToString();
                    model.Iseffective = Convert.ToInt32(dr["Iseffective"].ToString());
                    model.AppId = dr["AppId"].ToString();
                }
                return model;
            }
            return null;
        }

        /// <summary>
        /// 功能：配置App支付宝支付信息
        /// 参数：Seller_id 合作身份Id
        ///      public_key 支付宝合作身份
        ///      priviate_key 支付宝登陆帐号
        ///      IsDeff 是否启用
        ///      AppId 应用id
        ///      ManufacturersId 企业id
        ///      isOpenRepeat 是否开启重复校验
        /// </summary>
        public ReturnData AppAddorUpdateAlipayconfig(string Seller_id, string public_key, string priviate_key, int IsDeff, string AppId, Guid ManufacturersId,bool isOpenRepeat)
        {
            ReturnData rd = new ReturnData();
            // When Seller_id is empty, nothing is read or written, and the new ReturnData is
            // returned untouched.
            if (!string.IsNullOrEmpty(Seller_id.ToString()))
            {
                try
                {
                    // isnull(Type,0)=1 matches only rows whose Type is exactly 1, so web rows with
                    // a null Type are never picked here.
                    Model.AlipayConfig model = new AlipayConfig().GetModel(string.Format("ManufacturersId='{0}' and  isnull(Type,0)=1 ", ManufacturersId));
                    if (model != null)
                    {
                        // The duplicate check looks for an app row of another company with the
                        // same AppId. AppId is escaped for the quoted literal. ManufacturersId is
                        // a Guid and is written as is.
                        string where = string.Format("AppId='{0}'  and ManufacturersId<>'{2}'  and isnull(Type,0)=1 ", SqlEscape(AppId), SqlEscape(Seller_id), ManufacturersId);
                        //若关闭重复校验，则SQL语句是不会成立的，进而可以继续后续的操作
                        if (!isOpenRepeat)
                        {
                            //原因：是否重复不能是重复操作
                            where += " and 1=2";
                        }
                        // With isOpenRepeat false, the appended "and 1=2" makes the condition
                        // unmatchable. Exists then returns false and the save goes ahead whatever
                        // other rows hold.
                        if (!new AlipayConfig().Exists(where))
                        {
                            model.AppId = AppId.Trim();
                            model.Seller_id = Seller_id.Trim();
                            model.Alipay_public_key = public_key.Trim();
                            model.Private_key = priviate_key.Trim();
                            model.Iseffective = IsDeff;
                            model.AppId = AppId;
                            model.Type = 1;
                            // The existing row keeps its id and CreateDate, and Result is the bool
                            // returned by Update.
                            rd.Result = new AlipayConfig().Update(model);
                        }
                        else
                        {
                            rd.Message = "保存失败,AppId已经配置在App支付";
                        }
                    }
                    else
                    {
                        // This company has no app row yet, so any app row holding this AppId
                        // counts as a conflict.
                        string where = string.Format("AppId='{0}'  and isnull(Type,0)=1 ", SqlEscape(AppId), SqlEscape(Seller_id));
                        //若关闭重复校验，则SQL语句是不会成立的，进而可以继续后续的操作
                        if (!isOpenRepeat)
                        {
                            //原因：是否重复不能是重复操作
                            where += " and 1=2";
                        }
                        if (!new AlipayConfig().Exists(where))
                        {
                            Model.AlipayConfig athmodel = new Model.AlipayConfig();
                            // A new row gets a fresh Guid and RSA2 signing, which is the signing
                            // used for app rows here.
                            athmodel.AlipayConfigId = Guid.NewGuid();
                            athmodel.Seller_id = Seller_id.Trim();
                            athmodel.Alipay_public_key = public_key.Trim();
                            athmodel.Private_key = priviate_key.Trim();
                            athmodel.ManufacturersId = ManufacturersId;
                            athmodel.Iseffective = IsDeff;
                            athmodel.AppId = AppId.Trim();
                            athmodel.CreateDate = DateTime.Now;
                            athmodel.Sign_type = "RSA2";
                            athmodel.AppId = AppId;
                            athmodel.Type = 1;
                            // Result is the bool returned by Add. Nothing else in ReturnData is
                            // set on success.
                            rd.Result = new AlipayConfig().Add(athmodel);
                        }
                        else
                        {
                            rd.Message = "保存失败,AppId已经配置了App支付";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged and swallowed, so the caller sees the default Result with no
                    // explanatory message.
                    ExceptionHandler.HandleException(ex);
                }
            }
            return rd;
        }

        /// <summary>
        /// 功能：配置支付宝支付信息
        /// 参数：Pid 合作身份Id
        ///      Md5_key 支付宝交易安全校验码
        ///      Seller_id 支付宝登陆帐号
        ///      IsDeff 是否设置为默认
        /// 只配置 pid，md5，seller_id。因为app支付配置除md5,Pid外，还有一套公钥私钥，兼容；
        /// </summary>
        public ReturnData AddorUpdateAlipayconfig(string Pid, string Md5_key, string Seller_id, int IsDeff, Guid ManufacturersId, bool isOpenRepeat)
        {
            ReturnData rd = new ReturnData();
            // When Pid is empty, nothing is read or written and the default ReturnData is
            // returned.
            if (!string.IsNullOrEmpty(Pid.ToString()))
            {
                try
                {
                    // isnull(Type,0)=0 treats rows with a null Type as web rows, alongside those
                    // with Type 0.
                    Model.AlipayConfig model = new AlipayConfig().GetModel(string.Format("ManufacturersId='{0}' and isnull(Type,0)=0", ManufacturersId));
                    if (model != null)
                    {
                        // The conflict key for web rows is Seller_id among other companies. Pid is
                        // not compared.
                        string where = string.Format("Seller_id='{0}' and ManufacturersId<>'{1}'  and isnull(Type,0)=0 ", SqlEscape(Seller_id), ManufacturersId);
                        //若关闭重复校验，则SQL语句是不会成立的，进而可以继续后续的操作
                        if (!isOpenRepeat)
                        {
                            //原因：是否重复不能是重复操作
                            where += " and 1=2";
                        }
                        // As in the app method, isOpenRepeat false makes this condition unmatchable
                        // and skips the check.
                        if (!new AlipayConfig().Exists(where))
                        {
                            // Only Pid, Seller_id, MD5_key, Iseffective and Type change. Key
                            // fields on this row are left as they were, because app settings live
                            // in their own Type 1 row.
                            model.Pid = Pid.Trim();
                            model.Seller_id = Seller_id.Trim();
                            model.MD5_key = Md5_key.Trim();
                            model.Iseffective = IsDeff;
                            model.Type = 0;
                            rd.Result = new AlipayConfig().Update(model);
                        }
                        else
                        {
                            rd.Message = "保存失败,合作身份Id已经配置了电脑版支付";
                        }
                    }
                    else
                    {
                        // No web row exists for this company yet, so any web row with this
                        // Seller_id counts as a conflict.
                        string where = string.Format("Seller_id='{0}'  and isnull(Type,0)=0  ", SqlEscape(Seller_id));
                        //若关闭重复校验，则SQL语句是不会成立的，进而可以继续后续的操作
                        if (!isOpenRepeat)
                        {
                            //原因：是否重复不能是重复操作
                            where += " and 1=2";
                        }
                        if (!new AlipayConfig().Exists(where))
                        {
                            Model.AlipayConfig athmodel = new Model.AlipayConfig();
                            athmodel.AlipayConfigId = Guid.NewGuid();
                            athmodel.Seller_id = Seller_id.Trim();
                            athmodel.MD5_key = Md5_key.Trim();
                            athmodel.ManufacturersId = ManufacturersId;
                            athmodel.Iseffective = IsDeff;
                            athmodel.Pid = Pid.Trim();
                            athmodel.CreateDate = DateTime.Now;
                            // MD5 signing marks rows created by this method, while app rows get
                            // RSA2.
                            athmodel.Sign_type = "MD5";
                            athmodel.Type = 0;
                            rd.Result = new AlipayConfig().Add(athmodel);
                        }
                        else
                        {
                            rd.Message = "保存失败,合作身份Id已经配置了电脑版支付";
                        }
                    }
                }

                catch (Exception ex)
                {
                    // Logged and swallowed, so Result keeps its default with no message.
                    ExceptionHandler.HandleException(ex);
                }
            }
            return rd;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literals built
            // above. Example: O'Neil becomes O''Neil. Null stays null, and string.Format writes
            // null as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
