/*
 * Gives the same set of insert, update, delete, existence, single-row and list operations as
 * WxSmallPayApply, but for the table WxSmallPayApplyPaidDetail, whose name lacks the class's _Sys
 * suffix. Rows map to BraveRel.Model.WxSmallPayApplyPaidDetail_Sys through 16 positional
 * parameters in Add and Update and column-by-column parsing in GetModel. All statements go through
 * a BaseDal built anew by NewBaseDal with "WelleLixDB_Sys". Overloads without a transaction
 * forward null to their transactional twins, and exceptions go to ExceptionHandler.HandleException
 * and are replaced by false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;


namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:WxSmallPayApplyPaidDetail_Sys
    /// </summary>
    public partial class WxSmallPayApplyPaidDetail_Sys : BaseDal
    {
        /// <summary>
        /// The base constructor receives null; the inherited instance is not called here, because
        /// every method uses NewBaseDal.
        /// </summary>
        public WxSmallPayApplyPaidDetail_Sys()
            : base(null)
        {
        }

        protected BaseDal NewBaseDal
        {
            // Builds a new BaseDal on every access, which is once per method call in this class.
            get { return new BaseDal("WelleLixDB_Sys"); }
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WxSmallPayApplyPaidDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The key is bound as a BigInt parameter, not written into the text.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Runs inside the caller's transaction when one is given; on any exception the
                // result is false, the same as a missing row.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 判断是否存在某些记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WxSmallPayApplyPaidDetail");
                // A blank where counts the whole table; a null where throws at Trim and yields
                // false through the catch.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No parameters or transaction, so values must be literal in the where text.
                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model)
        {
            // Inserts with a null transaction.
            return this.Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WxSmallPayApplyPaidDetail(");
                // Id and ApplyId are both written from the model, so neither is generated by this
                // statement, and the caller must set them first.
                strSql.Append("Id,ManufacturersId,QuarazoDataId,ApplyId,PaymentTime,PaymentAmount,LinkmanPhone,LinkmanName,PaymentRemark,SettlementState,SettlementAmount,SignedSate,EffectiveTimeEnd,SettingTime,TransactionId,PayOrderNo");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@QuarazoDataId,@ApplyId,@PaymentTime,@PaymentAmount,@LinkmanPhone,@LinkmanName,@PaymentRemark,@SettlementState,@SettlementAmount,@SignedSate,@EffectiveTimeEnd,@SettingTime,@TransactionId,@PayOrderNo");
                strSql.Append(") ");
                // Positional array: changing a column means editing the column list, the values
                // list, these declarations and the index assignments together.
                SqlParameter[] parameters ={
                    new SqlParameter("@Id", SqlDbType.BigInt,8),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@ApplyId", SqlDbType.BigInt,8),
                    new SqlParameter("@PaymentTime", SqlDbType.DateTime),
                    new SqlParameter("@PaymentAmount", SqlDbType.Money,8),
                    new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,50),
                    new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
                    new SqlParameter("@PaymentRemark", SqlDbType.NVarChar,200),
                    new SqlParameter("@SettlementState", SqlDbType.Int,4),
                    new SqlParameter("@SettlementAmount", SqlDbType.Money,8),
                    new SqlParameter("@SignedSate", SqlDbType.Int,4),
                    new SqlParameter("@EffectiveTimeEnd", SqlDbType.DateTime),
                    new SqlParameter("@SettingTime", SqlDbType.DateTime),
                    new SqlParameter("@TransactionId", SqlDbType.NVarChar,50),
                    new SqlParameter("@PayOrderNo", SqlDbType.NVarChar,50)};
                // Indexes 0 to 15 follow the column order of the insert list exactly.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.ApplyId;
                parameters[4].Value = model.PaymentTime;
                parameters[5].Value = model.PaymentAmount;
                parameters[6].Value = model.LinkmanPhone;
                parameters[7].Value = model.LinkmanName;
                parameters[8].Value = model.PaymentRemark;
                parameters[9].Value = model.SettlementState;
                parameters[10].Value = model.SettlementAmount;
                parameters[11].Value = model.SignedSate;
                parameters[12].Value = model.EffectiveTimeEnd;
                parameters[13].Value = model.SettingTime;
                parameters[14].Value = model.TransactionId;
                parameters[15].Value = model.PayOrderNo;
                

                // True only when the insert affected at least one row.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model)
        {
            // Full-row update with a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model, SqlTransaction tran)
        {

            // The builder is created outside try; only building and running the statement are
            // guarded.
            StringBuilder strSql = new StringBuilder();
            try
            {
                // Every column is overwritten, ApplyId included. The 16-entry array has the same
                // order as in Add, so the index assignments match Add one for one.
                strSql.Append("update WxSmallPayApplyPaidDetail set ");
                // Id is set to the same @Id that selects the row, so the key never changes.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" ApplyId = @ApplyId , ");
                strSql.Append(" PaymentTime = @PaymentTime , ");
                strSql.Append(" PaymentAmount = @PaymentAmount , ");
                strSql.Append(" LinkmanPhone = @LinkmanPhone , ");
                strSql.Append(" LinkmanName = @LinkmanName , ");
                strSql.Append(" PaymentRemark = @PaymentRemark , ");
                strSql.Append(" SettlementState = @SettlementState , ");
                strSql.Append(" SettlementAmount = @SettlementAmount , ");
                strSql.Append(" SignedSate = @SignedSate , ");
                strSql.Append(" EffectiveTimeEnd = @EffectiveTimeEnd , ");
                strSql.Append(" SettingTime = @SettingTime  , ");
                strSql.Append(" TransactionId = @TransactionId , ");
                strSql.Append(" PayOrderNo = @PayOrderNo  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters ={
                    new SqlParameter("@Id", SqlDbType.BigInt,8),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@ApplyId", SqlDbType.BigInt,8),
                    new SqlParameter("@PaymentTime", SqlDbType.DateTime),
                    new SqlParameter("@PaymentAmount", SqlDbType.Money,8),
                    new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,50),
                    new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
                    new SqlParameter("@PaymentRemark", SqlDbType.NVarChar,200),
                    new SqlParameter("@SettlementState", SqlDbType.Int,4),
                    new SqlParameter("@SettlementAmount", SqlDbType.Money,8),
                    new SqlParameter("@SignedSate", SqlDbType.Int,4),
                    new SqlParameter("@EffectiveTimeEnd", SqlDbType.DateTime),
                    new SqlParameter("@SettingTime", SqlDbType.DateTime),
                    new SqlParameter("@TransactionId", SqlDbType.NVarChar,50),
                    new SqlParameter("@PayOrderNo", SqlDbType.NVarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.ApplyId;
                parameters[4].Value = model.PaymentTime;
                parameters[5].Value = model.PaymentAmount;
                parameters[6].Value = model.LinkmanPhone;
                parameters[7].Value = model.LinkmanName;
                parameters[8].Value = model.PaymentRemark;
                parameters[9].Value = model.SettlementState;
                parameters[10].Value = model.SettlementAmount;
                parameters[11].Value = model.SignedSate;
                parameters[12].Value = model.EffectiveTimeEnd;
                parameters[13].Value = model.SettingTime;
                parameters[14].Value = model.TransactionId;
                parameters[15].Value = model.PayOrderNo;

                // False when no row has model.Id.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Free-form update with a null transaction.
            return this.Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // The fragments are used verbatim; "SettlementState = 1" and "Id = 5" give "UPDATE
                // WxSmallPayApplyPaidDetail  SET SettlementState = 1 WHERE Id = 5".
                string sql = string.Format("UPDATE WxSmallPayApplyPaidDetail  SET {0} WHERE {1}", setAttSql, where);
                // Uses the ExecuteSqlTran overload without a parameter array, so values must be
                // literal in both strings.
                if (NewBaseDal.ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Deletes by key with a null transaction.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayApplyPaidDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // False when no row has that Id.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Deletes a list of keys with a null transaction.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayApplyPaidDetail ");
                // ids becomes the IN list as written; "4,8" gives "where ID in (4,8)". An empty
                // string gives "in ()", which fails and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True if any listed row was deleted, even if others did not exist.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据where删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Deletes by condition with a null transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据where删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayApplyPaidDetail ");
                // The condition lands after " where "; "SettlementState = 0" gives "delete from
                // WxSmallPayApplyPaidDetail  where SettlementState = 0 ".
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                // Returns the affected count itself rather than a bool.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // 0 covers both no match and a thrown exception.
                return 0;
            }
        }

        #endregion BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WxSmallPayApplyPaidDetail_Sys GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, QuarazoDataId, ApplyId, PaymentTime, PaymentAmount, LinkmanPhone, LinkmanName, PaymentRemark, SettlementState, SettlementAmount, SignedSate, EffectiveTimeEnd, SettingTime, TransactionId, PayOrderNo  ");
                strSql.Append("  from WxSmallPayApplyPaidDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is returned only when a row is found; otherwise the method returns
                // null.
                BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model = new BraveRel.Model.WxSmallPayApplyPaidDetail_Sys();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                // Only the first row is read.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // DBNull.Value.ToString() is "", so NULL columns are skipped, and the property
                    // keeps the value the model's constructor gave it.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    // ApplyId is parsed as a long, matching the BigInt it was written as.
                    if (ds.Tables[0].Rows[0]["ApplyId"].ToString() != "")
                    {
                        model.ApplyId = long.Parse(ds.Tables[0].Rows[0]["ApplyId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PaymentTime"].ToString() != "")
                    {
                        model.PaymentTime = DateTime.Parse(ds.Tables[0].Rows[0]["PaymentTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PaymentAmount"].ToString() != "")
                    {
                        model.PaymentAmount = decimal.Parse(ds.Tables[0].Rows[0]["PaymentAmount"].ToString());
                    }
                    // Text columns are copied unchecked, so a NULL comes back as an empty string.
                    model.LinkmanPhone = ds.Tables[0].Rows[0]["LinkmanPhone"].ToString();
                    model.LinkmanName = ds.Tables[0].Rows[0]["LinkmanName"].ToString();
                    model.PaymentRemark = ds.Tables[0].Rows[0]["PaymentRemark"].ToString();
                    if (ds.Tables[0].Rows[0]["SettlementState"].ToString() != "")
                    {
                        model.SettlementState = int.Parse(ds.Tables[0].Rows[0]["SettlementState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SettlementAmount"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, as does the ToString that
                        // produced the text.
                        model.SettlementAmount = decimal.Parse(ds.Tables[0].Rows[0]["SettlementAmount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SignedSate"].ToString() != "")
                    {
                        model.SignedSate = int.Parse(ds.Tables[0].Rows[0]["SignedSate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EffectiveTimeEnd"].ToString() != "")
                    {
                        model.EffectiveTimeEnd = DateTime.Parse(ds.Tables[0].Rows[0]["EffectiveTimeEnd"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SettingTime"].ToString() != "")
                    {
                        model.SettingTime = DateTime.Parse(ds.Tables[0].Rows[0]["SettingTime"].ToString());
                    }
                    // TransactionId and PayOrderNo are plain strings and also read NULL as "".
                    model.TransactionId = ds.Tables[0].Rows[0]["TransactionId"].ToString();
                    model.PayOrderNo = ds.Tables[0].Rows[0]["PayOrderNo"].ToString();
                    return model;
                }
                else
                {
                    // A missing row and a failed query both return null.
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM WxSmallPayApplyPaidDetail ");
                // A blank strWhere returns every row; a null one throws at Trim and the catch
                // returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet is returned.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP and returns all matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list as written, such as "Id,PaymentAmount".
                strSql.Append(" " + fileNames + " FROM  WxSmallPayApplyPaidDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is always appended, so it must be non-empty; top 3 with orderBy
                // "PaymentTime desc" returns the three rows with the latest PaymentTime.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总数据</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count come from BaseDal.GetListByPager, with "*" as the
                // column list.
                return NewBaseDal.GetListByPager("WxSmallPayApplyPaidDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter is set to 0 on failure, and that 0 comes with a null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="fldName"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总数据</param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging call, but with the caller's column list in fldName.
                return NewBaseDal.GetListByPager("WxSmallPayApplyPaidDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  ExtensionMethod
    }
}
