/*
 * Reads and writes rows of the ReconciliationData table, which records per customer an opening and
 * closing balance, a check date, a state and type, and confirmation, cancellation and creation
 * details. It converts those rows to and from BraveRel.Model.ReconciliationData. Statements are
 * built as text and run through BaseDal helpers: Exists for counts, ExecuteSqlTran for writes, and
 * Query or GetListByPager for reads. The insert writes Id from the model, so the caller supplies
 * the key that Update, Delete and GetModel later match on. Each write has a short overload that
 * forwards a null transaction and one that takes a SqlTransaction. Exceptions go to
 * ExceptionHandler.HandleException and become false, 0 or null, so none reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 账户对帐
    /// 数据层ReconciliationData
    /// </summary>
    public class ReconciliationData : BaseDal
    {
        #region 构造方法

        /// <summary>
        /// 构造方法,使用默认数据库连接
        /// </summary>
        public ReconciliationData() : base(null) { }
        /// <summary>
        /// 构造方法,使用指定的数据库连接
        /// </summary>
        public ReconciliationData(string dbname)
            : base(dbname)
        { }

        #endregion

        #region 基本方法

        #region Exists(是否存在该记录)
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            try
            {
                // Id is bound as a bigint parameter rather than written into the text.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReconciliationData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // tran is handed to BaseDal's transactional Exists; it defaults to null, so
                // callers outside a transaction can leave it out.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A caught failure also reads as "not found", so false does not prove the record
                // is absent.
                return false;
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReconciliationData");
                // A blank condition counts every row, while a null one throws on Trim and the
                // catch returns false. Example: "State = 1" builds "select count(1) from
                // ReconciliationData where State = 1".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No parameters are passed, so any values must be literal text inside the
                // condition.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion

        #region Add(增加一条记录)

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReconciliationData model)
        {
            // Forwards a null transaction, so the insert runs on its own.
            return Add(model, null);

        }

        /// <summary>
        /// 增加一条记录,同时提交事务
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReconciliationData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReconciliationData(");
                // Id is written from the model, so the caller must set it before calling. The 21
                // columns here must line up one to one with the 21 placeholders and the 21
                // parameters below.
                strSql.Append("Id,ERPId,ManufacturersId,CustomerId,CustomeCode,CustomerName,CustomerAddress,LinkmanName,CheckDate,BeginBalance,EndBalance,SendTime,State,ConfirmMan,ConfirmTime,Type,CancelTime,IPAddress,Remark,CreateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ERPId,@ManufacturersId,@CustomerId,@CustomeCode,@CustomerName,@CustomerAddress,@LinkmanName,@CheckDate,@BeginBalance,@EndBalance,@SendTime,@State,@ConfirmMan,@ConfirmTime,@Type,@CancelTime,@IPAddress,@Remark,@CreateTime,@Release");
                strSql.Append(") ");

                // Sizes mirror the column types: text is capped at 20, 50, 100 or 200 characters,
                // and both balances travel as Money.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ERPId", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomeCode", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerAddress", SqlDbType.NVarChar,200),
					new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
					new SqlParameter("@CheckDate", SqlDbType.NVarChar,50),
					new SqlParameter("@BeginBalance", SqlDbType.Money,8),
					new SqlParameter("@EndBalance", SqlDbType.Money,8),
					new SqlParameter("@SendTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ConfirmMan", SqlDbType.NVarChar,50),
					new SqlParameter("@ConfirmTime", SqlDbType.DateTime),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CancelTime", SqlDbType.DateTime),
					new SqlParameter("@IPAddress", SqlDbType.NVarChar,20),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Indices follow the array order above; moving or adding a parameter means
                // renumbering every assignment after it.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ERPId;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.CustomeCode;
                parameters[5].Value = model.CustomerName;
                parameters[6].Value = model.CustomerAddress;
                parameters[7].Value = model.LinkmanName;
                // CheckDate travels as NVarChar text, not a date, so it is stored in whatever form
                // the caller's string takes.
                parameters[8].Value = model.CheckDate;
                parameters[9].Value = model.BeginBalance;
                parameters[10].Value = model.EndBalance;
                parameters[11].Value = model.SendTime;
                parameters[12].Value = model.State;
                parameters[13].Value = model.ConfirmMan;
                parameters[14].Value = model.ConfirmTime;
                parameters[15].Value = model.Type;
                parameters[16].Value = model.CancelTime;
                parameters[17].Value = model.IPAddress;
                parameters[18].Value = model.Remark;
                parameters[19].Value = model.CreateTime;
                parameters[20].Value = model.Release;


                // True only when ExecuteSqlTran reports at least one affected row; a caught
                // exception gives false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion

        #region Update(更新一条记录)

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReconciliationData model)
        {
            // Forwards a null transaction.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条记录,同时提交事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReconciliationData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column except CreateTime is rewritten from the model, so the creation time
                // stored by Add survives updates. All other fields, including empty or default
                // ones, overwrite what is stored.
                strSql.Append("update ReconciliationData set ");

                strSql.Append(" Id = @Id , ");
                strSql.Append(" ERPId = @ERPId , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" CustomeCode = @CustomeCode , ");
                strSql.Append(" CustomerName = @CustomerName , ");
                strSql.Append(" CustomerAddress = @CustomerAddress , ");
                strSql.Append(" LinkmanName = @LinkmanName , ");
                strSql.Append(" CheckDate = @CheckDate , ");
                strSql.Append(" BeginBalance = @BeginBalance , ");
                strSql.Append(" EndBalance = @EndBalance , ");
                strSql.Append(" SendTime = @SendTime , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" ConfirmMan = @ConfirmMan , ");
                strSql.Append(" ConfirmTime = @ConfirmTime , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" CancelTime = @CancelTime , ");
                strSql.Append(" IPAddress = @IPAddress , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                // The record is found by model.Id; the Id assignment in the SET list writes the
                // same value back.
                strSql.Append(" Id = @Id  ");

                // Holds 20 parameters with no @CreateTime, so @Release sits at index 19 here but
                // at index 20 in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ERPId", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomeCode", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerAddress", SqlDbType.NVarChar,200),
					new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
					new SqlParameter("@CheckDate", SqlDbType.NVarChar,50),
					new SqlParameter("@BeginBalance", SqlDbType.Money,8),
					new SqlParameter("@EndBalance", SqlDbType.Money,8),
					new SqlParameter("@SendTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ConfirmMan", SqlDbType.NVarChar,50),
					new SqlParameter("@ConfirmTime", SqlDbType.DateTime),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CancelTime", SqlDbType.DateTime),
					new SqlParameter("@IPAddress", SqlDbType.NVarChar,20),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ERPId;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.CustomeCode;
                parameters[5].Value = model.CustomerName;
                parameters[6].Value = model.CustomerAddress;
                parameters[7].Value = model.LinkmanName;
                parameters[8].Value = model.CheckDate;
                parameters[9].Value = model.BeginBalance;
                parameters[10].Value = model.EndBalance;
                parameters[11].Value = model.SendTime;
                parameters[12].Value = model.State;
                parameters[13].Value = model.ConfirmMan;
                parameters[14].Value = model.ConfirmTime;
                parameters[15].Value = model.Type;
                parameters[16].Value = model.CancelTime;
                parameters[17].Value = model.IPAddress;
                parameters[18].Value = model.Remark;
                parameters[19].Value = model.Release;

                // False means no record had model.Id, or a failure was caught.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        ///  更新记录集
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards a null transaction.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        ///更新记录集,并提交事务
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted as written, and WHERE is always present, so a
                // condition is required. Example: setAttSql "State = 2" with where "Id = 10"
                // builds "UPDATE ReconciliationData  SET State = 2 WHERE Id = 10".
                string sql = string.Format("UPDATE ReconciliationData  SET {0} WHERE {1}", setAttSql, where);
                // The empty parameter array means values must be literals inside setAttSql and
                // where.
                SqlParameter[] parameters = new SqlParameter[] { };
                if (ExecuteSqlTran(tran, sql, parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion

        #region Delete(删除记录)

        #region DeleteList(删除记录)
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            // Forwards a null transaction.
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条记录,提交事务
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReconciliationData ");
                // The Id is bound as a parameter; only the one matching record is targeted.
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True when a record with this Id existed and was removed.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }


        }

        /// <summary>
        ///删除记录
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards a null transaction.
            return DeleteList(ids, null);
        }

        /// <summary>
        ///删除记录,并提交事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReconciliationData ");
                // ids goes inside IN ( ) as given, so it must be a non-empty, comma-separated list
                // of Id values. Example: "4,9" yields "where ID in (4,9)".
                strSql.Append(" where ID in (" + ids + ")  ");
                SqlParameter[] parameters = new SqlParameter[] { };
                // True when at least one listed record was deleted, even if some Ids matched
                // nothing.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion

        #region DeleteByWhere(按条件删除数据)

        /// <summary>
        ///按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        ///按条件删除数据,并提交事务
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReconciliationData ");
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                SqlParameter[] parameters = new SqlParameter[] { };
                // Returns the affected row count. 0 means either nothing matched or a failure was
                // caught below.
                return ExecuteSqlTran(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion

        #endregion

        #region  查询

        #region  GetModel(得到一个对象实体)
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReconciliationData GetModel(Int64 Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Columns are named explicitly and match those Add writes. Reading any column not
                // in this list would throw, and the catch would turn that into null.
                strSql.Append("select Id, ERPId, ManufacturersId, CustomerId, CustomeCode, CustomerName, CustomerAddress, LinkmanName, CheckDate, BeginBalance, EndBalance, SendTime, State, ConfirmMan, ConfirmTime, Type, CancelTime, IPAddress, Remark, CreateTime, Release  ");
                strSql.Append("  from ReconciliationData ");
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                // The model is created before the query but is only returned when a row comes
                // back.
                BraveRel.Model.ReconciliationData model = new BraveRel.Model.ReconciliationData();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read; an Id with no row gives null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Non-text columns are parsed only when their string form is non-empty. A NULL
                    // renders as an empty string, so it leaves the model default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // Text columns are copied straight across, so a NULL becomes an empty string
                    // rather than null.
                    model.ERPId = ds.Tables[0].Rows[0]["ERPId"].ToString();
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // new Guid(string) throws on malformed text, and the catch below then
                        // returns null for the whole record.
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    model.CustomeCode = ds.Tables[0].Rows[0]["CustomeCode"].ToString();
                    model.CustomerName = ds.Tables[0].Rows[0]["CustomerName"].ToString();
                    model.CustomerAddress = ds.Tables[0].Rows[0]["CustomerAddress"].ToString();
                    model.LinkmanName = ds.Tables[0].Rows[0]["LinkmanName"].ToString();
                    // CheckDate stays text in the model, matching the NVarChar parameter used when
                    // writing.
                    model.CheckDate = ds.Tables[0].Rows[0]["CheckDate"].ToString();
                    if (ds.Tables[0].Rows[0]["BeginBalance"].ToString() != "")
                    {
                        // Money values are read back into decimal through their string form.
                        model.BeginBalance = decimal.Parse(ds.Tables[0].Rows[0]["BeginBalance"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EndBalance"].ToString() != "")
                    {
                        model.EndBalance = decimal.Parse(ds.Tables[0].Rows[0]["EndBalance"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SendTime"].ToString() != "")
                    {
                        model.SendTime = DateTime.Parse(ds.Tables[0].Rows[0]["SendTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    model.ConfirmMan = ds.Tables[0].Rows[0]["ConfirmMan"].ToString();
                    if (ds.Tables[0].Rows[0]["ConfirmTime"].ToString() != "")
                    {
                        model.ConfirmTime = DateTime.Parse(ds.Tables[0].Rows[0]["ConfirmTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CancelTime"].ToString() != "")
                    {
                        model.CancelTime = DateTime.Parse(ds.Tables[0].Rows[0]["CancelTime"].ToString());
                    }
                    model.IPAddress = ds.Tables[0].Rows[0]["IPAddress"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Accepts "1" or "true" in any casing; a bit column read as Boolean prints
                        // "True". Any other non-empty value gives false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    return model;
                }
                else
                {
                    // A missing record gives null, the same result a caught failure produces.
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        #endregion

        #region  GetList(获取记录集方法)

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ReconciliationData ");
                // A blank strWhere returns every row; a null one throws on Trim and the catch
                // returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the result set is returned.
                return Query(strSql.ToString()).Tables[0];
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
                // A top of 0 or less omits TOP. Example: top 10, fileNames "Id,CustomerName",
                // strWhere "State = 1" and orderBy "CreateTime desc" build "select  top 10
                // Id,CustomerName FROM  ReconciliationData  where State = 1 order by CreateTime
                // desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ReconciliationData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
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

                // Paging and the total count come from BaseDal.GetListByPager, with all columns
                // selected.
                return GetListByPager("ReconciliationData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be assigned before this path returns
                // null.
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

                // Works like the overload above, but selects only the columns named in fldName.
                return GetListByPager("ReconciliationData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }

        }
        #endregion
        #endregion
        #endregion
    }
}
