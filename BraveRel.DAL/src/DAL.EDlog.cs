/*
 * Reads and writes rows of the EDLog table in SQL Server through helpers inherited from BaseDal:
 * Exists, ExecuteSqlTran, Query and GetListByPager. Each operation builds its SQL text, binds
 * parameters where a key or model field is known, and hands the text to a base helper. It then
 * turns the result into a bool, a row count, a model or a DataTable. Overloads without a
 * transaction pass null to the transactional version, so a caller holding a SqlTransaction can
 * group several calls. Every method catches any exception, routes it to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing, so callers
 * learn of a failure only through that value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;  //异常处理
using BraveRel.Model;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:EDLog
    /// </summary>
    public class EDLog : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal, so which connection is used is left to the
        /// base class's handling of a missing name.
        /// </summary>
        public EDLog()
            : base(null)
        { }
        /// <summary>
        /// Lets a caller pick a named database; the name goes unchanged to BaseDal.
        /// </summary>
        public EDLog(string dbname)
            : base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Any failure, including one raised by the database, is logged through
            // ExceptionHandler and reported as false, so false means either no such row or an
            // error.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // count(1) yields a single number; the base Exists helper receives the
                // transaction, which may be null, and turns that count into the result.
                strSql.Append("select count(1) from EDLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The key is bound as a 16-byte uniqueidentifier parameter rather than written
                // into the SQL text.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                return this.Exists(tran, strSql.ToString(), parameters);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from EDLog");
                // The caller's condition is spliced into the SQL text as written. For example,
                // "OrderNo='A1'" gives "select count(1) from EDLog where OrderNo='A1'". A blank
                // string checks the whole table, and a null string throws at Trim, which the catch
                // turns into false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // This overload sends neither a transaction nor parameters, since any values are
                // already inside the condition text.
                return this.Exists(strSql.ToString(), null);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.EDLog model)
        {
            // Runs the insert outside any transaction by passing null.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据带事务传递
        /// </summary>
        public virtual bool Add(BraveRel.Model.EDLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into EDLog(");
                // The column list, the value list and the parameter array below must stay in the
                // same order, one entry per column. Adding a column means touching all three as
                // well as the index assignments.
                strSql.Append("Id,ManufacturersId,CustomerId,PrintTime,OrderNo,StockNo,LogisticsCompany,Description,MarkDestination,KDNOrderCode,LogisticCode,OrderCode,OrderId,PayType,QuarazoDataId,SubOrderCodes,PrintType");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@PrintTime,@OrderNo,@StockNo,@LogisticsCompany,@Description,@MarkDestination,@KDNOrderCode,@LogisticCode,@OrderCode,@OrderId,@PayType,@QuarazoDataId,@SubOrderCodes,@PrintType");
                strSql.Append(") ");

                // Four uniqueidentifiers, one DateTime, nine VarChar(50) text fields, two ints and
                // an NVarChar for SubOrderCodes.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PrintTime", SqlDbType.DateTime),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@StockNo", SqlDbType.VarChar,50),
					new SqlParameter("@LogisticsCompany", SqlDbType.VarChar,50),
					new SqlParameter("@Description", SqlDbType.VarChar,50),
					new SqlParameter("@MarkDestination", SqlDbType.VarChar,50),
					new SqlParameter("@KDNOrderCode", SqlDbType.VarChar,50),
					new SqlParameter("@LogisticCode", SqlDbType.VarChar,50),
					new SqlParameter("@OrderCode", SqlDbType.VarChar,50),
					new SqlParameter("@OrderId", SqlDbType.VarChar,50),
					new SqlParameter("@PayType", SqlDbType.Int),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@SubOrderCodes", SqlDbType.NVarChar),
					new SqlParameter("@PrintType", SqlDbType.Int)};
                // Values are assigned by array position, so index n must match the nth parameter
                // declared above; for example, index 13 is @PayType and index 16 is @PrintType.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.PrintTime;
                parameters[4].Value = model.OrderNo;
                parameters[5].Value = model.StockNo;
                parameters[6].Value = model.LogisticsCompany;
                parameters[7].Value = model.Description;
                parameters[8].Value = model.MarkDestination;
                parameters[9].Value = model.KDNOrderCode;
                parameters[10].Value = model.LogisticCode;
                parameters[11].Value = model.OrderCode;
                parameters[12].Value = model.OrderId;
                parameters[13].Value = model.PayType;
                parameters[14].Value = model.QuarazoDataId;
                parameters[15].Value = model.SubOrderCodes;
                parameters[16].Value = model.PrintType;

                // A successful insert affects one row, so rows > 0 is the success test. Any
                // exception, such as a value the database rejects, is caught below and also yields
                // false.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.EDLog model)
        {
            // Runs the update outside any transaction by passing null.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据带事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.EDLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column is rewritten from the model, so the caller must start from a fully
                // loaded row, for example one returned by GetModel. Otherwise, fields left unset
                // on the model overwrite the stored values.
                strSql.Append("update EDLog set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" PrintTime = @PrintTime , ");
                strSql.Append(" OrderNo = @OrderNo , ");
                strSql.Append(" StockNo = @StockNo , ");
                strSql.Append(" LogisticsCompany = @LogisticsCompany , ");
                strSql.Append(" Description = @Description , ");
                strSql.Append(" MarkDestination = @MarkDestination , ");
                strSql.Append(" KDNOrderCode = @KDNOrderCode , ");
                strSql.Append(" LogisticCode = @LogisticCode , ");
                strSql.Append(" OrderCode = @OrderCode , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" PayType = @PayType , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" SubOrderCodes = @SubOrderCodes , ");
                strSql.Append(" PrintType = @PrintType ");
                strSql.Append(" where ");
                // The row is found by @Id, the same value assigned to Id above, so the key itself
                // never changes through this method.
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PrintTime", SqlDbType.DateTime),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@StockNo", SqlDbType.VarChar,50),
					new SqlParameter("@LogisticsCompany", SqlDbType.VarChar,50),
					new SqlParameter("@Description", SqlDbType.VarChar,50),
					new SqlParameter("@MarkDestination", SqlDbType.VarChar,50),
					new SqlParameter("@KDNOrderCode", SqlDbType.VarChar,50),
					new SqlParameter("@LogisticCode", SqlDbType.VarChar,50),
					new SqlParameter("@OrderCode", SqlDbType.VarChar,50),
					new SqlParameter("@OrderId", SqlDbType.VarChar,50),
					new SqlParameter("@PayType", SqlDbType.Int,50),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@SubOrderCodes", SqlDbType.NVarChar),
					new SqlParameter("@PrintType", SqlDbType.Int)};
                // Indexes follow the parameter order declared just above, which is the same order
                // Add uses.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.PrintTime;
                parameters[4].Value = model.OrderNo;
                parameters[5].Value = model.StockNo;
                parameters[6].Value = model.LogisticsCompany;
                parameters[7].Value = model.Description;
                parameters[8].Value = model.MarkDestination;
                parameters[9].Value = model.KDNOrderCode;
                parameters[10].Value = model.LogisticCode;
                parameters[11].Value = model.OrderCode;
                parameters[12].Value = model.OrderId;
                parameters[13].Value = model.PayType;
                parameters[14].Value = model.QuarazoDataId;
                parameters[15].Value = model.SubOrderCodes;
                parameters[16].Value = model.PrintType;

                // rows is 0 when no row has that Id, so false covers both a missing row and a
                // caught error.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新数据通过指定的条件
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Runs outside any transaction by passing null.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新数据通过指定的条件
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {

                // Both fragments are inserted verbatim. For example, setAttSql "PrintType=2" and
                // where "OrderNo='A1'" give "UPDATE EDLog  SET PrintType=2 WHERE OrderNo='A1'".
                // Quoting values is the caller's job. An empty where leaves WHERE with nothing
                // after it, which the database rejects, so the call returns false.
                string strSql = string.Format("UPDATE EDLog  SET {0} WHERE {1}", setAttSql, where);
                // No parameters are sent, since all values are already in the text.
                int rows = this.ExecuteSqlTran(tran, strSql);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            // Deletes outside any transaction by passing null.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据带事务
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from EDLog ");
                strSql.Append(" where Id=@Id ");
                // The key is bound as a uniqueidentifier parameter, as in Exists.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // true only if a row with that Id existed and was removed.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量删除一批数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Deletes outside any transaction by passing null.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除一批数据带事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from EDLog ");
                // ids becomes the body of an IN list, so it must already be comma-separated SQL
                // literals; for the uniqueidentifier key, that means quoted GUID strings. An empty
                // string yields "in ()", which is a syntax error, so the method returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // Returns true if at least one listed row was deleted, even when others were not
                // found.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString());
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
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
            // Deletes outside any transaction by passing null.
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
                strSql.Append("delete from EDLog ");
                // The condition is placed after where as written; an empty condition leaves an
                // incomplete statement, and the catch then returns 0.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                // Returns the affected row count directly, so 0 means either no match or a caught
                // error.
                return this.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.EDLog GetModel(Guid Id)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                // Seventeen columns are read. Their order differs from the insert, but each field
                // is read back by name below, so the order does not matter.
                strSql.Append("select Id, ManufacturersId, CustomerId, PrintTime, OrderId, OrderNo, StockNo, LogisticsCompany, Description ,MarkDestination,KDNOrderCode,LogisticCode,OrderCode ,PayType ,QuarazoDataId ,SubOrderCodes ,PrintType ");
                strSql.Append("  from EDLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.EDLog model = new BraveRel.Model.EDLog();
                // GetModel takes no transaction and passes none to Query.
                DataSet ds = Query(strSql.ToString(), parameters);
                // No row gives null; if several rows somehow matched, only the first is used.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL becomes an empty string through ToString, so each typed
                    // field is parsed only when its text is non-empty. Otherwise, the field keeps
                    // the default held by the new model.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PrintTime"].ToString() != "")
                    {
                        // PrintTime is turned into text and parsed back, so both steps use the
                        // current culture's date format.
                        model.PrintTime = DateTime.Parse(ds.Tables[0].Rows[0]["PrintTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PayType"].ToString() != "")
                    {
                        model.PayType = int.Parse(ds.Tables[0].Rows[0]["PayType"].ToString());
                    }
                    // Text columns are copied without a check, so a NULL column arrives as an
                    // empty string rather than null.
                    model.OrderId = ds.Tables[0].Rows[0]["OrderId"].ToString();
                    model.OrderNo = ds.Tables[0].Rows[0]["OrderNo"].ToString();
                    model.StockNo = ds.Tables[0].Rows[0]["StockNo"].ToString();
                    model.LogisticsCompany = ds.Tables[0].Rows[0]["LogisticsCompany"].ToString();
                    model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                    model.MarkDestination = ds.Tables[0].Rows[0]["MarkDestination"].ToString();
                    model.LogisticCode = ds.Tables[0].Rows[0]["LogisticCode"].ToString();
                    model.KDNOrderCode = ds.Tables[0].Rows[0]["KDNOrderCode"].ToString();
                    model.OrderCode = ds.Tables[0].Rows[0]["OrderCode"].ToString();

                    model.SubOrderCodes = ds.Tables[0].Rows[0]["SubOrderCodes"].ToString();
                    // PrintType follows the same empty-text guard as PayType before int.Parse.
                    if (ds.Tables[0].Rows[0]["PrintType"].ToString() != "")
                    {
                        model.PrintType = int.Parse(ds.Tables[0].Rows[0]["PrintType"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Parse failures also land here, giving null just as a missing row does, so
                // callers cannot tell the two apart.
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
                strSql.Append(" FROM EDLog ");
                // As in Exists, a blank condition returns the whole table, and a null one throws
                // at Trim, which gives null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Tables[0] is the single result set of this select.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less leaves TOP out and returns every matching row. For example,
                // top 10, fileNames "Id,OrderNo", strWhere "PayType=1" and orderBy "PrintTime
                // desc" build "select  top 10 Id,OrderNo FROM  EDLog  where PayType=1 order by
                // PrintTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  EDLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must name at least one column; an empty
                // value makes the statement invalid, and the method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }

        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging, the total count and the page-number convention are all left to the base
                // GetListByPager, which fills Counts; this overload asks for every column with
                // "*".
                return GetListByPager("EDLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the failure path sets Counts
                // to 0 alongside the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        ///  分页查询(可指定栏目)Guid Id,Guid ManufacturersId, Guid CustomerId, DateTime PrintTime, string OrderNo , string StockNo, string LogisticsCompany, string Description
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the previous overload, except that fldName is passed to GetListByPager
                // in place of "*" to choose the columns returned.
                return GetListByPager("EDLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod
    }
}
