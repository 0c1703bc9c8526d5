/*
 * Data access for coupons and for the records of coupons claimed by customers. Most reads call
 * stored procedures and return the first table or a scalar, and paged lists report their row
 * counts through output parameters. A few counts and the claim logic build SQL text directly.
 * UpdateState advances coupons and claimed records by time, CouponCancle voids a coupon together
 * with its unused records, and LeadCoupons inserts claim records until the per-customer or overall
 * limit is reached. Failures go to ExceptionHandler and come back as false, 0, null or an empty
 * table, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    public class CouponDal : Coupon
    {
        #region 数据库对象+构造函数
        /// <summary>
        /// 字段、属性对象
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Created only in LeadCoupons, for the new-customer check.
        /// </summary>
        private CustomerDataDal customerDal;

        public CouponDal()
        {
            this._dbName = "";
        }
        /// <summary>
        /// Keeps dbkey so that the CouponRecordDal and CustomerDataDal created inside the methods
        /// use the same database.
        /// </summary>
        public CouponDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
        }
        #endregion

        /// <summary>
        /// 服务更新优惠券状态 含事务
        /// </summary>
        /// <returns></returns>
        public bool UpdateState(SqlTransaction tran)
        {
            // The three statements run in order as one batch. Coupons at State 0 inside their put
            // window move to 1. Coupons at 1 past PutTimeEnd move to 2. Claimed records still at 0
            // whose coupon's EffectiveTimeEnd has passed move to 2.
            string strSql = @"--服务更新优惠券状态
                        UPDATE Coupon SET State=1 WHERE GETDATE() between PutTimeBegin and PutTimeEnd and State=0
                        UPDATE Coupon SET State=2 WHERE GETDATE() > PutTimeEnd and State=1
                        --服务更新已领优惠券状态
                        UPDATE CouponRecord SET State=2
                        from CouponRecord
                        left join Coupon on CouponRecord.CouponId = Coupon.Id
                        where CouponRecord.State=0 and GETDATE() > Coupon.EffectiveTimeEnd ";
            try
            {
                // With no transaction the batch runs on its own through QueryDS. Otherwise it
                // joins the caller's transaction, so a later rollback there also undoes these
                // state changes.
                if (tran == null)
                {
                    this.QueryDS(strSql);
                }
                else
                {
                    this.QueryTran(strSql, tran);
                }
                // true means only that no exception was raised; the number of rows changed is not
                // checked.
                return true;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return false;
            }
        }

        /// <summary>
        /// 获得顾客能领优惠券数量
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="couponIds"></param>
        /// <returns></returns>
        public int GetCustomerCanLeadQty(Guid quarazoDataId, Guid customerId, string couponIds)
        {
            int count = 0;
            try
            {
                SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
					new SqlParameter("@CouponIds", SqlDbType.VarChar,1000000)
                                    };
                // Proc_Coupon_CustomerCanLead receives the customer id as text and couponIds as
                // one string of up to 1000000 characters.
                parameters[0].Value = customerId.ToString();
                parameters[1].Value = couponIds;
                DataSet ds = new DataSet();
                ds = RunProcedureOutDataSet("Proc_Coupon_CustomerCanLead", parameters);
                // Reads the first cell of the first row. With no table, no rows or an error, the
                // count stays 0.
                if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                    count = Transform.TransInt32(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
            return count;
        }

        public DataTable GetCustomerCouponList(Guid quarazoDataId, Guid customerId, long productId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                Counts = 0;
                SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
					new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
					new SqlParameter("@ProductId", SqlDbType.VarChar,100),
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
					new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = productId;
                parameters[3].Value = wheres;
                parameters[4].Value = orderBy;
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                parameters[7].Direction = ParameterDirection.Output;
                return this.RunProcedure("Proc_Coupon", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        ///获取弹出优惠券列表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="popupSource"></param>
        /// <returns></returns>
        public DataTable GetPopupCouponList(Guid quarazoDataId, Guid customerId, string wheres, string orderBy, int popupSource)
        {
            try
            {
                SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
					new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
					new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
					new SqlParameter("@Source", SqlDbType.VarChar,50)
                                    };
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = orderBy;
                // popupSource is an int bound to a VarChar parameter, so the procedure receives
                // its decimal text; for example, 2 arrives as "2".
                parameters[4].Value = popupSource;
                DataSet ds = new DataSet();
                ds = RunProcedureOutDataSet("Proc_Coupon_Popup", parameters);
                // A null data set gives null. A data set with no tables throws inside the try and
                // also ends as null.
                if (ds != null)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获得顾客可领取优惠券的数量
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public int GetNoLeadQty(Guid quarazoDataId, Guid customerId)
        {
            try
            {
                SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
					new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
					new SqlParameter("@State", SqlDbType.VarChar,5)
                                    };
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                // State is fixed at 1 for this count and is sent as text through a VarChar(5)
                // parameter.
                parameters[2].Value = 1;
                DataSet ds = new DataSet();
                ds = RunProcedureOutDataSet("Proc_Coupon_NoLeadQty", parameters);
                // When the result has no rows, reading Rows[0] throws and the catch turns it into
                // 0, as with any other failure.
                if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows != null)
                {
                    return Transform.TransInt32(ds.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
            return 0;
        }

        /// <summary>
        /// 获得顾客已领取优惠券的数量 不计已使用的
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public int GetLeadQty(Guid quarazoDataId, Guid customerId)
        {
            try
            {
                // Counts CouponRecord rows for this ManufacturersId and customer whose State
                // equals CouponRecordState.已领取, so records in any other state are excluded. The
                // Guids are formatted into quoted literals.
                string sql = string.Format(@"select COUNT(ID) CouponCount from CouponRecord
                                                where 1=1
                                                and ManufacturersId='{0}' 
                                                and CustomerId='{1}'
                                                and State={2}"
                                                , quarazoDataId, customerId, (Int32)CouponRecordState.已领取);
                return Transform.TransInt32(GetSingle(sql));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// Counts rows of the Coupon table that match the raw filter text. An empty or whitespace
        /// filter counts all coupons; a null filter throws inside the try and returns 0.
        /// </summary>
        public int GetCouponRecordCount(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(Id) ");
                strSql.Append(" FROM Coupon ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                DataTable dt = Query(strSql.ToString()).Tables[0];
                if (dt != null && dt.Rows != null)
                {
                    return Transform.TransInt32(dt.Rows[0][0]);
                }
                return 0;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取优惠券数据
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public DataTable GetCouponData(Guid quarazoDataId, long couponId)
        {
            try
            {
                SqlParameter[] parameters = { 
                                               new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
					new SqlParameter("@couponId", SqlDbType.VarChar, 50)
                                            };
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = couponId.ToString();
                DataSet ds = new DataSet();
                ds = RunProcedureOutDataSet("Proc_Coupon_Data", parameters);
                // Failures, including a result with no tables, fall through to an empty DataTable
                // rather than null, so callers can read Rows without a null check.
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
            return new DataTable();
        }
        

        /// <summary>
        /// 取消优惠券
        /// </summary>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public bool CouponCancle(long couponId)
        {
            // Voids the coupon and, only if that update succeeds, moves its records still at
            // CouponRecordState.已领取 to CouponRecordState.已作废, so records in other states keep
            // their state. Both updates share one transaction, and an exception in either rolls
            // both back.
            bool isSucc = false;
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                myConnection.Open();
                using (SqlTransaction tran = myConnection.BeginTransaction())
                {
                    try
                    {
                        isSucc = Update(string.Format(" State={0}", (Int32)CouponState.已作废, DateTime.Now)
                                   , string.Format(" Id={0}", couponId), tran);

                        if (isSucc)
                        {
                            // Built with the stored database name and handed the same transaction,
                            // so the record update commits or rolls back with the coupon.
                            CouponRecordDal couponRecordDal = new CouponRecordDal(_dbName);
                            couponRecordDal.Update(string.Format(" State={0}", (Int32)CouponRecordState.已作废)
                                    , string.Format(" CouponId={0} AND State={1}", couponId, (Int32)CouponRecordState.已领取), tran);
                        }
                        tran.Commit();
                        isSucc = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                myConnection.Close();
            }
            return isSucc;
        }

        /// <summary>
        /// 领取优惠券
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public int LeadCoupons(Guid quarazoDataId, Guid customerId, long couponId)
        {
            try
            {
                //防止非新包客户领取新包客户优惠券
                if (Exists(string.Format(" Id={0} and Type={1}", couponId, (Int32)CouponType.新包客户领取优惠券)))
                {
                    // A coupon of type CouponType.新包客户领取优惠券 may only be claimed by a customer that
                    // IsNewCustomer accepts. Anyone else gets 0 before the claim batch runs.
                    customerDal = new CustomerDataDal(_dbName);
                    if (!customerDal.IsNewCustomer(customerId))//如果不是新客户 返回0
                    {
                        return 0;
                    }
                }
                // The batch reads MaxQty, TotalQty and TotalLeadQty only for a coupon in
                // CouponState.推广中, counts this customer's existing records for it in any state,
                // then inserts one record per pass while both limits allow. Example: MaxQty 3, 1
                // existing record, TotalQty 100 and TotalLeadQty 99 give one insert; TotalLeadQty
                // becomes 100 and 1 is returned. If no coupon matches, the limits stay 0 and
                // nothing is inserted.
                string sql = string.Format(@"declare @maxQty int set @maxQty=0
                                                declare @totalQty int set @totalQty=0
                                                declare @leadQty int set @leadQty=0
                                                declare @leadedQty int set @leadedQty=0
                                                declare @totalleadQty int set @totalleadQty=0
                                                select top 1 @maxQty=MaxQty,@totalQty=TotalQty,@totalleadQty=TotalleadQty from Coupon where Id={2}  and State={3}
                                                select @leadQty=Count(Id) from CouponRecord where CustomerId='{1}' and CouponId={2}
                                                while(@maxQty>@leadQty and @totalQty>@totalleadQty)
                                                begin
                                                    INSERT INTO [dbo].[CouponRecord] ([ManufacturersId],[CustomerId],[CouponId],[State],[OrderId],[CreateTime],[UseTime],[Remark])
                                                    VALUES ('{0}','{1}',{2},{4},NULL,GETDATE(),NULL,NULL)
                                                    update Coupon set TotalLeadQty=TotalLeadQty+1 where Id= {2}
                                                    set @leadQty=@leadQty+1
                                                    set @leadedQty=@leadedQty+1
                                                    set @totalleadQty=@totalleadQty+1
                                                end
                                                select @leadedQty as leadedQty"
                            , quarazoDataId, customerId, couponId, (Int32)CouponState.推广中, (Int32)CouponRecordState.已领取);
                // Returns @leadedQty, the number of records inserted by this call, or 0 on error.
                return Transform.TransInt32(GetSingle(sql));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 跨级返利
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetCrossLevelCouponOrderData(string strWhere, int pageSize, int pageIndex, out int Counts, out int Total)
        {
            // Runs through a new BaseDal constructed with null instead of through this instance.
            BaseDal cmd = new BaseDal(null);
            try
            {
                // The filter passes through SQLHelper.whereSQLFilterKeyWord before it is bound to
                // @strWhere.
                strWhere = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(strWhere);
                SqlParameter[] parameters = {
																new SqlParameter("@strWhere", SqlDbType.VarChar,8000),
					new SqlParameter("@pageSize", SqlDbType.Int,4),
					new SqlParameter("@pageIndex", SqlDbType.Int,4),
					new SqlParameter("@records", SqlDbType.Int,4),
                    new SqlParameter("@total", SqlDbType.Int,4)
                                            };
                parameters[0].Value = strWhere;
                parameters[1].Value = pageSize;
                parameters[2].Value = pageIndex;
                parameters[3].Direction = ParameterDirection.Output;
                parameters[4].Direction = ParameterDirection.Output;

                // The values for these keys are read back from the list after
                // RunProcedureOutDataSet returns. Each key must match an output parameter name
                // exactly; otherwise FirstOrDefault yields null, reading value throws, and the
                // catch sets both counts to 0.
                List<ResponseKeyvalue> responses = new List<ResponseKeyvalue>
                { 
                    new ResponseKeyvalue(){key="@records"},
                    new ResponseKeyvalue(){key="@total"}
                };
                DataTable dt = cmd.RunProcedureOutDataSet("Proc_GetCrossLevelCouponOrderData", parameters, responses).Tables[0];
                Counts = responses.FirstOrDefault(c => c.key == "@records").value.ToInt();
                Total = responses.FirstOrDefault(c => c.key == "@total").value.ToInt();
                return dt;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                Counts = 0;
                Total = 0;
                return null;
            }
        }

        /// <summary>
        /// 未过期已发布的优惠券
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetCouponOrderData(string strWhere, int pageSize, int pageIndex, Guid QuarazoDataId, out int Counts)
        {
            // Same pattern as the cross-level query, but with one output count and QuarazoDataId
            // passed as text; here @pageIndex comes before @pageSize in the array.
            BaseDal cmd = new BaseDal(null);
            try
            {
                strWhere = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(strWhere);
                SqlParameter[] parameters = {
					new SqlParameter("@pageIndex", SqlDbType.Int,4),
					new SqlParameter("@pageSize", SqlDbType.Int,4),
					new SqlParameter("@strWhere", SqlDbType.VarChar,8000),
                                              new SqlParameter("@QuarazoDataId", SqlDbType.NVarChar,50),
					new SqlParameter("@records", SqlDbType.Int,4)};
                parameters[0].Value = pageIndex;
                parameters[1].Value = pageSize;
                parameters[2].Value = strWhere;
                parameters[3].Value = QuarazoDataId.ToString();
                parameters[4].Direction = ParameterDirection.Output;
                List<ResponseKeyvalue> responses = new List<ResponseKeyvalue>(){
                                                        new ResponseKeyvalue(){key="@records"}
                };
                DataTable dt = cmd.RunProcedureOutDataSet("Proc_GetCouponList", parameters, responses).Tables[0];
                Counts = responses.FirstOrDefault(c => c.key == "@records").value.ToInt();
                return dt;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取优惠券跨级数据
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public DataTable GetCrossCouponData(Guid quarazoDataId, long couponId)
        {
            // Same contract as GetCouponData, calling Proc_Coupon_Data_Cross; failures yield an
            // empty table.
            try
            {
                SqlParameter[] parameters = { 
                                               new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
					new SqlParameter("@couponId", SqlDbType.VarChar, 50)
                                            };
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = couponId.ToString();
                DataSet ds = new DataSet();
                ds = RunProcedureOutDataSet("Proc_Coupon_Data_Cross", parameters);
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
            return new DataTable();
        }
    }
}
