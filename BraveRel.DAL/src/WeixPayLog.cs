/*
 * Data access for the WeixPayLog table: it builds SQL text for existence checks, inserts, updates,
 * deletes and reads, then hands that text to query and execute helpers inherited from BaseDal.
 * Calls that take a model or a key bind values as typed SqlParameters, while the overloads that
 * take where, set, id, field or order text splice that text straight into the statement. Each
 * method that runs SQL catches any exception, passes it to ExceptionHandler.HandleException and
 * returns false, 0 or null, so callers see failure only through that return value. Overloads
 * without a SqlTransaction forward null for it and leave its handling to ExecuteSqlTran.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:WeixPayLog
    /// </summary>
    public class WeixPayLog : BaseDal
    {
        /// <summary>
        /// The parameterless constructor hands null to BaseDal as the database name, while the
        /// other overload passes the caller's name through unchanged.
        /// </summary>
        public WeixPayLog()
            : base(null)
        { }
        public WeixPayLog(string dbname)
            : base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid WeixPayLogId)
        {
            // Checks for one row by primary key, counting matches with a bound uniqueidentifier
            // parameter and letting the base Exists(sql, parameters) interpret the count.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WeixPayLog");
                strSql.Append(" where ");
                strSql.Append(" WeixPayLogId = @WeixPayLogId  ");
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = WeixPayLogId;

                return Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Any failure, including a connection or SQL error, is reported to the handler and
                // shows up to the caller as "not found".
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据条件判断是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // Counts rows matching a raw SQL condition, such as "Code = 'A'", which yields "select
            // count(1) from WeixPayLog where Code = 'A'".
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WeixPayLog");
                // An empty or whitespace-only condition drops the WHERE clause, so the count
                // covers the whole table; a null condition throws on Trim and ends in the catch,
                // returning false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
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
        public virtual bool Add(BraveRel.Model.WeixPayLog model)
        {
            // Same insert as the transactional overload, with null passed as the transaction.
            return Add(model, null);
        }
        /// <summary>
        /// 带事务增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WeixPayLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WeixPayLog(");
                // The column list, the value placeholders and the parameter array must stay in the
                // same order; adding a column means changing all three together and the value
                // assignments below.
                strSql.Append("WeixPayLogId,Code,ProceedsId,Transaction_id,ManufacturersId,OrderId,Buyer_code,CustomerId,Buyer_Pay_amount,Total_amount,Trade_no,LogDate,Msg");
                strSql.Append(") values (");
                strSql.Append("@WeixPayLogId,@Code,@ProceedsId,@Transaction_id,@ManufacturersId,@OrderId,@Buyer_code,@CustomerId,@Buyer_Pay_amount,@Total_amount,@Trade_no,@LogDate,@Msg");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Code", SqlDbType.VarChar,50),
					new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
					new SqlParameter("@Transaction_id", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@Buyer_code", SqlDbType.NVarChar,100),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Buyer_Pay_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Total_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Trade_no", SqlDbType.NVarChar,50),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500)};
                // Each index here matches the position of its parameter in the array above, so
                // reordering the array without these lines would write values into the wrong
                // columns.
                parameters[0].Value = model.WeixPayLogId;
                parameters[1].Value = model.Code;
                parameters[2].Value = model.ProceedsId;
                parameters[3].Value = model.Transaction_id;
                parameters[4].Value = model.ManufacturersId;
                parameters[5].Value = model.OrderId;
                parameters[6].Value = model.Buyer_code;
                parameters[7].Value = model.CustomerId;
                parameters[8].Value = model.Buyer_Pay_amount;
                parameters[9].Value = model.Total_amount;
                parameters[10].Value = model.Trade_no;
                parameters[11].Value = model.LogDate;
                parameters[12].Value = model.Msg;
                // The insert counts as successful only when at least one row is reported affected;
                // an exception, such as a duplicate key, goes to the catch and returns false.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
        public virtual bool Update(BraveRel.Model.WeixPayLog model)
        {
            // Same full-row update as the transactional overload, with null passed as the
            // transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 带事务更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WeixPayLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update WeixPayLog set ");
                // Every column is overwritten from the model, including the key itself, which is
                // set to the same value used in the WHERE clause, so the row's identity does not
                // change.
                strSql.Append(" WeixPayLogId = @WeixPayLogId , ");
                strSql.Append(" Code = @Code , ");
                strSql.Append(" ProceedsId = @ProceedsId , ");
                strSql.Append(" Transaction_id = @Transaction_id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" Buyer_code = @Buyer_code , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" Buyer_Pay_amount = @Buyer_Pay_amount , ");
                strSql.Append(" Total_amount = @Total_amount , ");
                strSql.Append(" Trade_no = @Trade_no , ");
                strSql.Append(" LogDate = @LogDate , ");
                strSql.Append(" Msg = @Msg  ");
                strSql.Append(" where ");
                strSql.Append(" WeixPayLogId = @WeixPayLogId  ");
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Code", SqlDbType.VarChar,50),
					new SqlParameter("@ProceedsId", SqlDbType.BigInt,8),
					new SqlParameter("@Transaction_id", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@Buyer_code", SqlDbType.NVarChar,100),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Buyer_Pay_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Total_amount", SqlDbType.Decimal,9),
					new SqlParameter("@Trade_no", SqlDbType.NVarChar,50),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500)};
                // Same index-to-parameter mapping as in Add; both lists must change together with
                // the SET clause.
                parameters[0].Value = model.WeixPayLogId;
                parameters[1].Value = model.Code;
                parameters[2].Value = model.ProceedsId;
                parameters[3].Value = model.Transaction_id;
                parameters[4].Value = model.ManufacturersId;
                parameters[5].Value = model.OrderId;
                parameters[6].Value = model.Buyer_code;
                parameters[7].Value = model.CustomerId;
                parameters[8].Value = model.Buyer_Pay_amount;
                parameters[9].Value = model.Total_amount;
                parameters[10].Value = model.Trade_no;
                parameters[11].Value = model.LogDate;
                parameters[12].Value = model.Msg;

                // Returns false when no row has the model's WeixPayLogId, so an update of an
                // unsaved model does not insert anything.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
        /// <param name="setAttSql">eg. field1=@value1,field2=@value2</param>
        /// <param name="where">eg. d.id=@id</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // Same raw update as the transactional overload, with null passed as the transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql">eg. field1=@value1,field2=@value2</param>
        /// <param name="where">eg. d.id=@id</param>
        /// <param name="tran">事务</param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted as written: setAttSql "Msg='ok'" and where
                // "Code='A'" give "UPDATE WeixPayLog  SET Msg='ok' WHERE Code='A'". Because an
                // empty parameter array is passed, placeholders such as @value1 in the examples
                // above have nothing bound to them, and values must appear as literals.
                string sql = string.Format("UPDATE WeixPayLog  SET {0} WHERE {1}", setAttSql, where);
                // True means at least one row matched the condition; zero matches and errors both
                // give false.
                int rows = ExecuteSqlTran(tran, sql, new SqlParameter[0]);
                if (rows > 0)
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
        public virtual bool Delete(Guid WeixPayLogId)
        {
            // Same single-row delete as the transactional overload, with null passed as the
            // transaction.
            return Delete(WeixPayLogId, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid WeixPayLogId, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WeixPayLog ");
                // Deletes by primary key with a bound parameter, so at most the one row with that
                // WeixPayLogId is removed.
                strSql.Append(" where WeixPayLogId=@WeixPayLogId ");
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = WeixPayLogId;

                // Deleting a key that does not exist gives zero rows and returns false, the same
                // result as a failed delete.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
        /// <param name="ids">eg:id1,id2,id3</param>
        public virtual bool DeleteList(string ids)
        {
            // Same batch delete as the transactional overload, with null passed as the
            // transaction.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">逗号分隔的多个Id,eg:"id1,id2,id3"</param>
        /// <param name="tran">事务</param>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WeixPayLog ");
                // The ids text becomes the IN list unchanged, so for this uniqueidentifier key
                // each entry must be a literal SQL Server can convert, such as quoted GUIDs
                // separated by commas; an empty string leaves "in ()" and the statement fails into
                // the catch.
                strSql.Append(" where WeixPayLogId in (" + ids + ")  ");
                int rows = ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
                // Returns true if any listed id was deleted, even when some of the ids matched
                // nothing.
                if (rows > 0)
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
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Same conditional delete as the transactional overload, with null passed as the
            // transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WeixPayLog ");
                // The condition is placed after WHERE unchanged, so its text decides exactly which
                // rows are removed.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Unlike the other delete methods, this one returns the affected row count itself
                // rather than a flag.
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A failure returns 0, which callers cannot tell apart from a condition that
                // matched no rows.
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WeixPayLog GetModel(Guid WeixPayLogId)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                // Selects the same thirteen columns the insert writes, by primary key, and maps
                // only the first returned row onto a new model.
                strSql.Append("select WeixPayLogId, Code, ProceedsId, Transaction_id, ManufacturersId, OrderId, Buyer_code, CustomerId, Buyer_Pay_amount, Total_amount, Trade_no, LogDate, Msg  ");
                strSql.Append("  from WeixPayLog ");
                strSql.Append(" where WeixPayLogId=@WeixPayLogId ");
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayLogId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = WeixPayLogId;

                BraveRel.Model.WeixPayLog model = new BraveRel.Model.WeixPayLog();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Zero rows returns null, so callers must check for null before using the result.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL turns into an empty string through ToString, so this check
                    // skips NULL columns and leaves the model's default value for that property;
                    // non-empty values are parsed back from their string form.
                    if (ds.Tables[0].Rows[0]["WeixPayLogId"].ToString() != "")
                    {
                        model.WeixPayLogId = Guid.Parse(ds.Tables[0].Rows[0]["WeixPayLogId"].ToString());
                    }
                    // Text columns are copied without a check, so a NULL in the database arrives
                    // as an empty string rather than null.
                    model.Code = ds.Tables[0].Rows[0]["Code"].ToString();
                    if (ds.Tables[0].Rows[0]["ProceedsId"].ToString() != "")
                    {
                        model.ProceedsId = long.Parse(ds.Tables[0].Rows[0]["ProceedsId"].ToString());
                    }
                    model.Transaction_id = ds.Tables[0].Rows[0]["Transaction_id"].ToString();
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    model.Buyer_code = ds.Tables[0].Rows[0]["Buyer_code"].ToString();
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Buyer_Pay_amount"].ToString() != "")
                    {
                        model.Buyer_Pay_amount = decimal.Parse(ds.Tables[0].Rows[0]["Buyer_Pay_amount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Total_amount"].ToString() != "")
                    {
                        model.Total_amount = decimal.Parse(ds.Tables[0].Rows[0]["Total_amount"].ToString());
                    }
                    model.Trade_no = ds.Tables[0].Rows[0]["Trade_no"].ToString();
                    if (ds.Tables[0].Rows[0]["LogDate"].ToString() != "")
                    {
                        model.LogDate = DateTime.Parse(ds.Tables[0].Rows[0]["LogDate"].ToString());
                    }
                    model.Msg = ds.Tables[0].Rows[0]["Msg"].ToString();

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Errors return null, the same value as a missing row.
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
                // Returns every column of the rows matching the optional raw condition, as the
                // first table of the query result.
                strSql.Append("select * ");
                strSql.Append(" FROM WeixPayLog ");
                // As in Exists(string), whitespace-only input means no filter and a null condition
                // ends in the catch with a null result.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
                // A top of zero or less omits the TOP clause and returns all matching rows; for
                // example top 10, fields "Code, LogDate" and order "LogDate desc" produce "select
                // top 10 Code, LogDate FROM  WeixPayLog  order by LogDate desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // The field list is inserted as written, so it must be a valid column list or "*".
                strSql.Append(" " + fileNames + " FROM  WeixPayLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The ORDER BY clause is always added, so orderBy must name at least one column;
                // an empty value leaves the clause incomplete, the query fails and the method
                // returns null.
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
                // Paging, sorting and the total count are delegated to the base GetListByPager
                // over all columns of this table; Counts is filled by that helper.
                return GetListByPager("WeixPayLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter has to be assigned on the failure path too, so it is set to 0
                // before returning null.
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
                // Same paging call as the overload above, but with a caller-chosen field list in
                // place of "*".
                return GetListByPager("WeixPayLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
