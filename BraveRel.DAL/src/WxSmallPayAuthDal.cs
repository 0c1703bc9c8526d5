/*
 * Maintains payment authorization records for mini-program merchants together with a log of
 * changes. UpdateState is the scheduled pass that expires authorizations and then updates pay
 * channel state. The two UpdateWxSmallPayAuthState overloads handle an online payment and a first
 * or repeated receiving-code setup. Each writes the record through Update and a log row through
 * logDal or AddAuthLog, and GetAuthRemark formats the end-time text stored in the log.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    /// 小程序支付商家授权记录表 数据访问层
    /// </summary>
    public class WxSmallPayAuthDal : WxSmallPayAuth
    {

        /// <summary>
        /// Public, and replaced with a new instance by the update methods; AddAuthLog creates one
        /// only when it is null.
        /// </summary>
        public WxSmallPayAuthLog logDal = new WxSmallPayAuthLog();


        #region 设置状态
        /// <summary>
        /// 设置支付状态
        /// </summary>
        /// <param name="tran"></param>
        public void UpdateState(SqlTransaction tran) {
            // Order matters: UpdatePayChannelState looks at rows with State 3, so running
            // UpdateAuthState first lets records expired in this same pass be included. Both
            // return values are ignored, so a failure in the first does not stop the second.
            UpdateAuthState(tran);
            UpdatePayChannelState(tran);
        }
        /// <summary>
        /// 修改认证状态 
        /// </summary>
        public bool UpdateAuthState(SqlTransaction tran)
        {
            // DATEDIFF(dd,-1,AuthEndTime) fed to DATEADD(dd,...,0) gives midnight of the day after
            // AuthEndTime, and subtracting 3 ms gives 23:59:59.997 of AuthEndTime's own day. So a
            // State 2 record ending at 09:00 on some day expires only after that whole day has
            // passed. The date literal skips end times left at the datetime minimum.
            string qSql = string.Format("UPDATE WxSmallPayAuth SET State={0} WHERE dateadd(ms,-3,DATEADD(dd, DATEDIFF(dd,-1,AuthEndTime), 0)) < GETDATE() and State=2 and AuthEndTime > '1753-01-01 00:00:00.000'", 3);
            try
            {
                // A null transaction runs the statement on its own; otherwise it joins the
                // caller's transaction. Errors are logged and returned as false.
                if (tran == null)
                {
                    NewBaseDal.QueryDS(qSql.ToString());//异常抛出
                }
                else
                {
                    NewBaseDal.QueryTran(qSql.ToString(), tran);//异常抛出
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 修改经销商订货通认证:经销商订货通认证状态:0.未认证 1.待认证 2.已认证 3.已过期 4.未通过
        /// </summary>
        public bool UpdatePayChannelState(SqlTransaction tran)
        {
            // Sets PayChannelState to Authenticated for State 3 records whose manufacturer has a
            // Power row listing power number 917 in its comma-separated PowerNos, split with
            // dbo.split.
            string sql = string.Format("Update WxSmallPayAuth set PayChannelState = {0} where State = {1} and exists(select 1 from[Power] where[ManufacturersId] = WxSmallPayAuth.ManufacturersId and exists(select top 1 items from dbo.split(PowerNos,',') where items = '{2}'))"
                , (int)PayChannelState.Authenticated, 3, 917);
            try
            {
                if (tran == null)
                {
                    NewBaseDal.QueryDS(sql.ToString());//异常抛出
                }
                else
                {
                    NewBaseDal.QueryTran(sql.ToString(), tran);//异常抛出
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="isPayToMaun">是否支付到主账号</param>
        /// <param name="creater"></param>
        /// <param name="out_trade_no">支付订单号</param>
        /// <param name="total_fee">支付金额</param>
        /// <param name="transaction_id">微信返回的支付交易单号</param>
        /// <returns></returns>
        public bool UpdateWxSmallPayAuthState(Guid customerId, bool isPayToMaun, string creater, string out_trade_no, decimal total_fee, string transaction_id)
        {
            bool result = false;
            try
            {
                Model.WxSmallPayAuth wxSmallPayAuth = GetModel(customerId);
                // Returns false without writing when GetModel finds no record for customerId.
                if (wxSmallPayAuth != null)
                {
                    // Picks the receiving-account label, used only in the log Remark text.
                    string stroginAccount = isPayToMaun ? "厂家收款码" : "订货帮";
                    string authRemark = string.Empty;
                    // State 0 only moves to AlreadyPay. A record with a set AuthEndTime becomes
                    // State 2 with PayChannelState 1 and its end extended. Any other record is
                    // saved with state and dates unchanged and gets an empty AuthRemark.
                    if (wxSmallPayAuth.State == 0)
                    {
                        wxSmallPayAuth.State = (int)WxSmallPayAuthState.AlreadyPay;
                    }
                    else if (wxSmallPayAuth.AuthEndTime > TimeHelper.SqlMinTime)
                    {
                        wxSmallPayAuth.State = 2;
                        // If the end has already passed, the new end is one year from today's
                        // date; otherwise it is one year from the old end's date, with the time of
                        // day dropped. Example: an end 20 days ahead moves to 20 days ahead plus
                        // one year.
                        wxSmallPayAuth.PayChannelState = 1;
                        //支付通道到期时间 
                        if (DateTime.Now > wxSmallPayAuth.AuthEndTime)
                            wxSmallPayAuth.AuthEndTime = DateTime.Now.Date.AddYears(1);
                        else
                            wxSmallPayAuth.AuthEndTime = wxSmallPayAuth.AuthEndTime.Date.AddYears(1);
                        authRemark = GetAuthRemark(wxSmallPayAuth.AuthEndTime);
                    }
                    result = this.Update(wxSmallPayAuth);

                    ExceptionHandler.HandleException(string.Format("QuarazoDataId={0} DORBELIA SYS库中 WxSmallPayAuth 更新结果:{1} 认证状态：{2}", customerId, result, ((WxSmallPayAuthState)wxSmallPayAuth.State).ToString()));

                    //添加一条微信支付记录
                    logDal = new WxSmallPayAuthLog();
                    Model.WxSmallPayAuthLog item = new Model.WxSmallPayAuthLog()
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = wxSmallPayAuth.ManufacturersId,
                        QuarazoDataId = wxSmallPayAuth.ID,
                        CreateTime = DateTime.Now,
                        Creater = creater,
                        Type = 1,
                        Remark = string.Format("经销商微信支付{0}元至{1};", total_fee, stroginAccount),
                        AuthRemark = authRemark,
                        PaymentAmount = total_fee,
                        PaymentRemark = "微信在线支付",
                        PaymentType = 2,
                        TransactionId = transaction_id,
                        PayOrderNo = out_trade_no,
                        
                    };
                    bool addResult = logDal.Add(item);
                    ExceptionHandler.HandleException(string.Format("QuarazoDataId={0} DORBELIA SYS库中 WxSmallPayAuthLog 新增结果:{1}, 新增数据Id：{2},{3} ", customerId, addResult, item.IdStr, item.Remark));
                    // The log row is added even when Update failed. The two writes run without a
                    // transaction here, and the method returns true only when both succeeded.
                    result = result && addResult;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from GetModel, is logged and returns false.
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return result;
        }

        /// <summary>
        /// 配置收款码  redis 事件操作问题
        /// </summary>
        /// <param name="customerId">维护id</param>
        /// <param name="creater">操作人</param>
        /// <returns></returns>
        public bool UpdateWxSmallPayAuthState(Guid customerId, string creater)
        {
            // Configures the receiving code inside a SqlTransaction that is committed only when
            // result is true. Each failed step rolls back explicitly.
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // When no record is found, result stays false and the transaction is
                        // neither committed nor rolled back here; disposing it at the end of the
                        // using block rolls it back.
                        Model.WxSmallPayAuth wxSmallPayAuth = GetModel(customerId);//2017-12-28 如果Redis 失效 从数据库中取 - DAL直接从数据库取)
                        if (wxSmallPayAuth != null)
                        {
                            logDal = new WxSmallPayAuthLog();
                            // A record that already has an AuthBeginTime is only logged as a
                            // Modify; otherwise this is the first setup.
                            if (wxSmallPayAuth.AuthBeginTime > TimeHelper.SqlMinTime)//已设置码
                            {
                                if (this.AddAuthLog(wxSmallPayAuth.ManufacturersId, wxSmallPayAuth.ID, creater, (int)WxSmallPayAuthLogType.Modify, "修改收款码;"))
                                {
                                    result = true;
                                }
                                else {
                                    sqlTran.Rollback();
                                }
                            }
                            else
                            {
                                // First setup starts the authorization at today's midnight and
                                // ends it one year later. It also marks the record paid, clears
                                // IsFirstAuth and opens the pay channel.
                                wxSmallPayAuth.State = (int)WxSmallPayAuthState.AlreadyPay;
                                wxSmallPayAuth.AuthBeginTime = DateTime.Now.Date;
                                wxSmallPayAuth.AuthEndTime = wxSmallPayAuth.AuthBeginTime.AddYears(1);
                                wxSmallPayAuth.IsFirstAuth = false;
                                wxSmallPayAuth.PayChannelState = 1;
                                if ( this.Update(wxSmallPayAuth))
                                {
                                    if (this.AddAuthLog(wxSmallPayAuth.ManufacturersId, wxSmallPayAuth.ID, creater, (int)WxSmallPayAuthLogType.CreateAuth, "配置收款码;", GetAuthRemark(wxSmallPayAuth.AuthEndTime)))
                                    {
                                        result = true;
                                    }
                                    else {
                                        sqlTran.Rollback();
                                    }
                                }
                                else {
                                    sqlTran.Rollback();
                                }
                            }
                          
                        }
                        if (result)
                        {
                            sqlTran.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are not rethrown; the transaction rolls back and the method
                        // returns false.
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 添加微信支付记录
        /// </summary>
        public bool AddAuthLog(Guid maunId, Guid customerId, string creater, int type, string remark, string authRemark = "")
        {
            // Created lazily so the method still works when logDal has been set to null.
            if (logDal == null) {
                logDal = new WxSmallPayAuthLog();
            }
            // TransactionId is the current local time to the millisecond as 17 digits, year first;
            // Id comes from GetRandomId.CreateModelId.
            Model.WxSmallPayAuthLog item = new Model.WxSmallPayAuthLog()
            {
                Id = GetRandomId.CreateModelId(),
                ManufacturersId = maunId,
                QuarazoDataId = customerId,
                CreateTime = DateTime.Now,
                Creater = creater,
                Type = type,
                Remark = remark,
                AuthRemark = authRemark,
                TransactionId = DateTime.Now.ToString("yyyyMMddHHmmssfff"),
            };
            return logDal.Add(item);
        }

        /// <summary>
        /// Prefixes fixed text to the end time, formatted with the yyyy_MM_dd_HH_mm_ss category of
        /// Transform.TimeToString.
        /// </summary>
        public string GetAuthRemark(DateTime AuthEndTime)
        {
            return "认证到期时间为" + Transform.TimeToString(AuthEndTime, TimeTransCategory.yyyy_MM_dd_HH_mm_ss);
        }
        #endregion
    }


}
