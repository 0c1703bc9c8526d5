/*
 * Reads and writes rows of the WxSmallPayApply table and maps them to and from
 * BraveRel.Model.WxSmallPayApply. Every method builds a SQL string, binds typed SqlParameters
 * where it takes a key or a model, and runs the statement through a BaseDal that the NewBaseDal
 * property creates fresh with "WelleLixDB_Sys". It does not use the base instance the constructor
 * sets up with null. Each overload without a SqlTransaction forwards to its twin with null, so
 * statements that must commit together need the same transaction passed to each. Every method
 * catches any exception, hands it to ExceptionHandler.HandleException and returns false, 0 or
 * null, so to the caller a failure looks like a miss.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    /// 小程序支付申请数据访问 WxSmallPayApply.cs
    /// </summary>
    public class WxSmallPayApply : BaseDal
    {
        #region 数据库默认连接字符串
        /// <summary>
        /// 程序基类操作方法
        /// </summary>
        protected BaseDal NewBaseDal
        {
            // Each read constructs a new BaseDal with the same string, so no BaseDal instance is
            // reused from one method call to the next.
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }
        #endregion

        /// <summary>
        /// Passes null to the base constructor; the inherited BaseDal members are not called
        /// anywhere in this class, because every statement goes through NewBaseDal instead.
        /// </summary>
        public WxSmallPayApply()
            : base(null)
        {
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <returns>允许则返回True 否则返回false</returns>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WxSmallPayApply");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The key is bound as a BigInt parameter that matches the long argument, rather
                // than being written into the SQL text.
                SqlParameter[] parameters = {
                     new SqlParameter("@Id", SqlDbType.BigInt,8)	};
                parameters[0].Value = Id;

                // The optional transaction is passed straight through, so when a caller supplies
                // one the count runs inside it; the default null leaves that choice to BaseDal.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);

            }
            catch (Exception ex)
            {
                // Any exception ends as false, which a caller cannot tell apart from a row that
                // does not exist.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">查询Sql条件</param>
        /// <returns>允许则返回True 否则返回false</returns>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WxSmallPayApply");
                // A blank or whitespace-only where counts the whole table, so the result is true
                // whenever the table has any row. A null where throws at Trim, and the catch turns
                // that into false.
                if (where.Trim() != "")
                {
                    // The condition is appended as written; for example "State = 1" gives "select
                    // count(1) from WxSmallPayApply where State = 1".
                    strSql.Append(" where " + where);
                }
                // No parameters and no transaction are passed, so any values must already be
                // literal in the where text.
                return NewBaseDal.Exists(strSql.ToString(), null);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }

        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.WxSmallPayApply model)
        {
            // Same insert with a null transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.WxSmallPayApply model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WxSmallPayApply(");
                // Id is in the column list and is filled from the model, so this statement does
                // not generate the key; the caller must set model.Id before the call.
                strSql.Append("Id,QuarazoDataId,BusinessLicenseImg,AccountName,BankName,BankAccount,LegalPersonIDCardImg1,LegalPersonIDCardImg2,MerchantName,AdministratorName,AdminPhone,AdminEmail,AdminIDCard,State,UpdateTime,CreateTime,HasPaid,PaymentAmount,PaymentTime,LinkmanPhone,LinkmanName,PaymentRemark,SignedSate,EffectiveTimeEnd,RefuseReason,ManufacturersId,AgencyName,AgencyLevelNum,AgencyAccount");
                strSql.Append(") values (");
                strSql.Append("@Id,@QuarazoDataId,@BusinessLicenseImg,@AccountName,@BankName,@BankAccount,@LegalPersonIDCardImg1,@LegalPersonIDCardImg2,@MerchantName,@AdministratorName,@AdminPhone,@AdminEmail,@AdminIDCard,@State,@UpdateTime,@CreateTime,@HasPaid,@PaymentAmount,@PaymentTime,@LinkmanPhone,@LinkmanName,@PaymentRemark,@SignedSate,@EffectiveTimeEnd,@RefuseReason,@ManufacturersId,@AgencyName,@AgencyLevelNum,@AgencyAccount");
                strSql.Append(") ");
                // The array is positional: each parameters[i] is filled by index below. Adding or
                // removing a column means changing the column list, the values list, this array
                // and the index assignments together, in the same order.
                SqlParameter[] parameters ={
                    new SqlParameter("@Id", SqlDbType.BigInt,8),
                    new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@BusinessLicenseImg", SqlDbType.NVarChar,200),
                    new SqlParameter("@AccountName", SqlDbType.NVarChar,100),
                    new SqlParameter("@BankName", SqlDbType.NVarChar,100),
                    new SqlParameter("@BankAccount", SqlDbType.NVarChar,100),
                    new SqlParameter("@LegalPersonIDCardImg1", SqlDbType.NVarChar,200),
                    new SqlParameter("@LegalPersonIDCardImg2", SqlDbType.NVarChar,200),
                    new SqlParameter("@MerchantName", SqlDbType.NVarChar,100),
                    new SqlParameter("@AdministratorName", SqlDbType.NVarChar,50),
                    new SqlParameter("@AdminPhone", SqlDbType.NVarChar,50),
                    new SqlParameter("@AdminEmail", SqlDbType.NVarChar,100),
                    new SqlParameter("@AdminIDCard", SqlDbType.NVarChar,50),
                    new SqlParameter("@State", SqlDbType.Int,4),
                    new SqlParameter("@UpdateTime", SqlDbType.DateTime),
                    new SqlParameter("@CreateTime", SqlDbType.DateTime),
                    new SqlParameter("@HasPaid", SqlDbType.Bit,1),
                    new SqlParameter("@PaymentAmount", SqlDbType.Money,8),
                    new SqlParameter("@PaymentTime", SqlDbType.DateTime),
                    new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,50),
                    new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
                    new SqlParameter("@PaymentRemark", SqlDbType.NVarChar,200),
                    new SqlParameter("@SignedSate", SqlDbType.Int,4),
                    new SqlParameter("@EffectiveTimeEnd", SqlDbType.DateTime),
                    new SqlParameter("@RefuseReason", SqlDbType.NVarChar,200),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@AgencyName", SqlDbType.NVarChar,100),
                    new SqlParameter("@AgencyLevelNum", SqlDbType.Int,4),
                    new SqlParameter("@AgencyAccount", SqlDbType.NVarChar,50)};
                // The order from model.Id at index 0 through AgencyAccount at index 28 mirrors the
                // 29 declarations above.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.QuarazoDataId;
                parameters[2].Value = model.BusinessLicenseImg;
                parameters[3].Value = model.AccountName;
                parameters[4].Value = model.BankName;
                parameters[5].Value = model.BankAccount;
                parameters[6].Value = model.LegalPersonIDCardImg1;
                parameters[7].Value = model.LegalPersonIDCardImg2;
                parameters[8].Value = model.MerchantName;
                parameters[9].Value = model.AdministratorName;
                parameters[10].Value = model.AdminPhone;
                parameters[11].Value = model.AdminEmail;
                parameters[12].Value = model.AdminIDCard;
                parameters[13].Value = model.State;
                parameters[14].Value = model.UpdateTime;
                parameters[15].Value = model.CreateTime;
                parameters[16].Value = model.HasPaid;
                parameters[17].Value = model.PaymentAmount;
                parameters[18].Value = model.PaymentTime;
                parameters[19].Value = model.LinkmanPhone;
                parameters[20].Value = model.LinkmanName;
                parameters[21].Value = model.PaymentRemark;
                parameters[22].Value = model.SignedSate;
                parameters[23].Value = model.EffectiveTimeEnd;
                parameters[24].Value = model.RefuseReason;
                parameters[25].Value = model.ManufacturersId;
                parameters[26].Value = model.AgencyName;
                parameters[27].Value = model.AgencyLevelNum;
                parameters[28].Value = model.AgencyAccount;
                // The return of ExecuteSqlTran is read as a count of affected rows. An insert of
                // one row gives true, and any result that is not above zero gives false.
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
        public virtual bool Update(BraveRel.Model.WxSmallPayApply model)
        {
            // Runs the full-row update with a null transaction.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WxSmallPayApply model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column is overwritten from the model except CreateTime, which is left out
                // so that the value written by Add is kept.
                strSql.Append("update WxSmallPayApply set ");
                // Id is set to the same @Id that selects the row, so it never changes. A different
                // model.Id targets a different row instead of renaming this one.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" BusinessLicenseImg = @BusinessLicenseImg , ");
                strSql.Append(" AccountName = @AccountName , ");
                strSql.Append(" BankName = @BankName , ");
                strSql.Append(" BankAccount = @BankAccount , ");
                strSql.Append(" LegalPersonIDCardImg1 = @LegalPersonIDCardImg1 , ");
                strSql.Append(" LegalPersonIDCardImg2 = @LegalPersonIDCardImg2 , ");
                strSql.Append(" MerchantName = @MerchantName , ");
                strSql.Append(" AdministratorName = @AdministratorName , ");
                strSql.Append(" AdminPhone = @AdminPhone , ");
                strSql.Append(" AdminEmail = @AdminEmail , ");
                strSql.Append(" AdminIDCard = @AdminIDCard , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" HasPaid = @HasPaid , ");
                strSql.Append(" PaymentAmount = @PaymentAmount , ");
                strSql.Append(" PaymentTime = @PaymentTime , ");
                strSql.Append(" LinkmanPhone = @LinkmanPhone , ");
                strSql.Append(" LinkmanName = @LinkmanName , ");
                strSql.Append(" PaymentRemark = @PaymentRemark , ");
                strSql.Append(" SignedSate = @SignedSate , ");
                strSql.Append(" EffectiveTimeEnd = @EffectiveTimeEnd , ");
                strSql.Append(" RefuseReason = @RefuseReason , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" AgencyName = @AgencyName , ");
                strSql.Append(" AgencyLevelNum = @AgencyLevelNum , ");
                strSql.Append(" AgencyAccount = @AgencyAccount ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has 28 entries, one fewer than Add because CreateTime is absent.
                // Indexes from HasPaid on are therefore one lower than in Add: HasPaid is 16 there
                // and 15 here.
                SqlParameter[] parameters ={
                    new SqlParameter("@Id", SqlDbType.BigInt,8),
                    new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@BusinessLicenseImg", SqlDbType.NVarChar,200),
                    new SqlParameter("@AccountName", SqlDbType.NVarChar,100),
                    new SqlParameter("@BankName", SqlDbType.NVarChar,100),
                    new SqlParameter("@BankAccount", SqlDbType.NVarChar,100),
                    new SqlParameter("@LegalPersonIDCardImg1", SqlDbType.NVarChar,200),
                    new SqlParameter("@LegalPersonIDCardImg2", SqlDbType.NVarChar,200),
                    new SqlParameter("@MerchantName", SqlDbType.NVarChar,100),
                    new SqlParameter("@AdministratorName", SqlDbType.NVarChar,50),
                    new SqlParameter("@AdminPhone", SqlDbType.NVarChar,50),
                    new SqlParameter("@AdminEmail", SqlDbType.NVarChar,100),
                    new SqlParameter("@AdminIDCard", SqlDbType.NVarChar,50),
                    new SqlParameter("@State", SqlDbType.Int,4),
                    new SqlParameter("@UpdateTime", SqlDbType.DateTime),
                    new SqlParameter("@HasPaid", SqlDbType.Bit,1),
                    new SqlParameter("@PaymentAmount", SqlDbType.Money,8),
                    new SqlParameter("@PaymentTime", SqlDbType.DateTime),
                    new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,50),
                    new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
                    new SqlParameter("@PaymentRemark", SqlDbType.NVarChar,200),
                    new SqlParameter("@SignedSate", SqlDbType.Int,4),
                    new SqlParameter("@EffectiveTimeEnd", SqlDbType.DateTime),
                    new SqlParameter("@RefuseReason", SqlDbType.NVarChar,200),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@AgencyName", SqlDbType.NVarChar,100),
                    new SqlParameter("@AgencyLevelNum", SqlDbType.Int,4),
                    new SqlParameter("@AgencyAccount", SqlDbType.NVarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.QuarazoDataId;
                parameters[2].Value = model.BusinessLicenseImg;
                parameters[3].Value = model.AccountName;
                parameters[4].Value = model.BankName;
                parameters[5].Value = model.BankAccount;
                parameters[6].Value = model.LegalPersonIDCardImg1;
                parameters[7].Value = model.LegalPersonIDCardImg2;
                parameters[8].Value = model.MerchantName;
                parameters[9].Value = model.AdministratorName;
                parameters[10].Value = model.AdminPhone;
                parameters[11].Value = model.AdminEmail;
                parameters[12].Value = model.AdminIDCard;
                parameters[13].Value = model.State;
                parameters[14].Value = model.UpdateTime;
                parameters[15].Value = model.HasPaid;
                parameters[16].Value = model.PaymentAmount;
                parameters[17].Value = model.PaymentTime;
                parameters[18].Value = model.LinkmanPhone;
                parameters[19].Value = model.LinkmanName;
                parameters[20].Value = model.PaymentRemark;
                parameters[21].Value = model.SignedSate;
                parameters[22].Value = model.EffectiveTimeEnd;
                parameters[23].Value = model.RefuseReason;
                parameters[24].Value = model.ManufacturersId;
                parameters[25].Value = model.AgencyName;
                parameters[26].Value = model.AgencyLevelNum;
                parameters[27].Value = model.AgencyAccount;

                // A model whose Id matches no row affects zero rows and returns false.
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
        public virtual bool Update(string setAttSql, string where)
        {
            // Free-form update with a null transaction.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the statement verbatim; setAttSql "State = 2" and where
                // "Id = 10" give "UPDATE WxSmallPayApply  SET State = 2 WHERE Id = 10". An empty
                // where leaves WHERE with nothing after it, so the statement fails and the catch
                // returns false.
                string sql = string.Format("UPDATE WxSmallPayApply  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is passed, so values must be literal in the two
                // strings. True means at least one row changed.
                if (NewBaseDal.ExecuteSqlTran(tran, sql, new SqlParameter[0]) > 0)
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
                strSql.Append("delete from WxSmallPayApply ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                // False when no row has the given Id.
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
                strSql.Append("delete from WxSmallPayApply ");
                // ids becomes the IN list exactly as written; "3,7,9" gives "where ID in (3,7,9)".
                // An empty string yields "in ()", which the server rejects, so the catch returns
                // false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True as soon as any listed row was deleted, not only when every listed Id
                // existed.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Deletes by condition with a null transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayApply ");
                // Unlike the bool-returning deletes, this passes back the affected count itself,
                // so "State = 0" matching four rows returns 4.
                strSql.Append(string.Format(@" where {0} ", where));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // 0 comes back both when nothing matched and when the statement threw.
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WxSmallPayApply GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, QuarazoDataId, BusinessLicenseImg, AccountName, BankName, BankAccount, LegalPersonIDCardImg1, LegalPersonIDCardImg2, MerchantName, AdministratorName, AdminPhone, AdminEmail, AdminIDCard, State, UpdateTime, CreateTime, HasPaid, PaymentAmount, PaymentTime, LinkmanPhone, LinkmanName, PaymentRemark, SignedSate, EffectiveTimeEnd, RefuseReason, ManufacturersId, AgencyName, AgencyLevelNum, AgencyAccount ");
                strSql.Append("  from WxSmallPayApply ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but is returned only if a row comes back.
                BraveRel.Model.WxSmallPayApply model = new BraveRel.Model.WxSmallPayApply();
                // Query takes no transaction here, so this read runs outside any transaction a
                // caller holds.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                // Only the first row is read; the filter is on Id alone.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.Value.ToString() is the empty string, so each nullable column is
                    // tested against "". When the column is NULL, the property keeps whatever
                    // value the model's constructor gave it.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    // String columns are copied without a check, so a NULL column comes back as an
                    // empty string rather than null.
                    model.BusinessLicenseImg = ds.Tables[0].Rows[0]["BusinessLicenseImg"].ToString();
                    model.AccountName = ds.Tables[0].Rows[0]["AccountName"].ToString();
                    model.BankName = ds.Tables[0].Rows[0]["BankName"].ToString();
                    model.BankAccount = ds.Tables[0].Rows[0]["BankAccount"].ToString();
                    model.LegalPersonIDCardImg1 = ds.Tables[0].Rows[0]["LegalPersonIDCardImg1"].ToString();
                    model.LegalPersonIDCardImg2 = ds.Tables[0].Rows[0]["LegalPersonIDCardImg2"].ToString();
                    model.MerchantName = ds.Tables[0].Rows[0]["MerchantName"].ToString();
                    model.AdministratorName = ds.Tables[0].Rows[0]["AdministratorName"].ToString();
                    model.AdminPhone = ds.Tables[0].Rows[0]["AdminPhone"].ToString();
                    model.AdminEmail = ds.Tables[0].Rows[0]["AdminEmail"].ToString();
                    model.AdminIDCard = ds.Tables[0].Rows[0]["AdminIDCard"].ToString();
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["HasPaid"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose ToString is "True", and
                        // lower-casing makes it match "true"; "1" covers a numeric value. Any
                        // other non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["HasPaid"].ToString() == "1") || (ds.Tables[0].Rows[0]["HasPaid"].ToString().ToLower() == "true"))
                        {
                            model.HasPaid = true;
                        }
                        else
                        {
                            model.HasPaid = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["PaymentAmount"].ToString() != "")
                    {
                        // decimal.Parse and DateTime.Parse use the current culture, as does the
                        // ToString that produced the text, so the two stay consistent within one
                        // process.
                        model.PaymentAmount = decimal.Parse(ds.Tables[0].Rows[0]["PaymentAmount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PaymentTime"].ToString() != "")
                    {
                        model.PaymentTime = DateTime.Parse(ds.Tables[0].Rows[0]["PaymentTime"].ToString());
                    }
                    model.LinkmanPhone = ds.Tables[0].Rows[0]["LinkmanPhone"].ToString();
                    model.LinkmanName = ds.Tables[0].Rows[0]["LinkmanName"].ToString();
                    model.PaymentRemark = ds.Tables[0].Rows[0]["PaymentRemark"].ToString();
                    if (ds.Tables[0].Rows[0]["SignedSate"].ToString() != "")
                    {
                        model.SignedSate = int.Parse(ds.Tables[0].Rows[0]["SignedSate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EffectiveTimeEnd"].ToString() != "")
                    {
                        model.EffectiveTimeEnd = DateTime.Parse(ds.Tables[0].Rows[0]["EffectiveTimeEnd"].ToString());
                    }
                    model.RefuseReason = ds.Tables[0].Rows[0]["RefuseReason"].ToString();
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    model.AgencyName = ds.Tables[0].Rows[0]["AgencyName"].ToString();
                    if (ds.Tables[0].Rows[0]["AgencyLevelNum"].ToString() != "")
                    {
                        model.AgencyLevelNum = int.Parse(ds.Tables[0].Rows[0]["AgencyLevelNum"].ToString());
                    }
                    model.AgencyAccount = ds.Tables[0].Rows[0]["AgencyAccount"].ToString();

                    return model;
                }
                else
                {
                    // No row with that Id gives null, the same result as a failed query.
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
                // Selects every column, so the table itself decides the shape of the returned
                // DataTable.
                strSql.Append("select * ");
                strSql.Append(" FROM WxSmallPayApply ");
                // A blank strWhere returns the whole table; a null one throws at Trim, and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // Only the first table of the returned DataSet is used.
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
                // A top of 0 or less omits the TOP clause, and every matching row is returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is used as the select list as written, for example "Id,State".
                strSql.Append(" " + fileNames + " FROM  WxSmallPayApply ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is appended unconditionally, so it must be non-empty. With top 5,
                // fileNames "Id,State", strWhere "State=1" and orderBy "Id desc" the statement is
                // "select  top 5 Id,State FROM  WxSmallPayApply  where State=1 order by Id desc".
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
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Paging, counting and SQL building are left to BaseDal.GetListByPager, which gets
                // the table name and "*" as the column list; Counts receives the total it reports.
                return NewBaseDal.GetListByPager("WxSmallPayApply", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // As an out parameter, Counts must be assigned on this path too. 0 together with a
                // null table marks a failure.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but the caller's fldName replaces "*" as the column
                // list.
                return NewBaseDal.GetListByPager("WxSmallPayApply", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod


    }
}
