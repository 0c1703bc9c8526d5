/*
 * Data access for the OutputData table: each method builds a SQL statement as text, runs it
 * through helpers inherited from BaseDal (Exists, ExecuteSqlTran, Query, GetListByPager), and
 * turns the result into a bool, a count, a model or a DataTable. Single-row operations bind values
 * through typed SqlParameters keyed by the bigint Id. The where, set, ids, field-list and order-by
 * overloads splice caller text straight into the statement. Most write methods come in pairs in
 * which the shorter overload forwards with a null SqlTransaction. Each database path catches any
 * exception, passes it to ExceptionHandler.HandleException, and returns false, 0 or null instead
 * of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// Provides create, read, update and delete operations for OutputData rows, mapping columns one
    /// to one onto BraveRel.Model.OutputData properties; every member is virtual so a subclass can
    /// replace individual statements.
    /// </summary>
    public class OutputData : BaseDal
    {

        /// <summary>
        /// Passes null as the database name to BaseDal, leaving the choice of connection to the
        /// base class.
        /// </summary>
        public OutputData()
            : base(null)
        {

        }
        /// <summary>
        /// Passes the given database name on to BaseDal, which uses it to pick the connection for
        /// every statement this instance runs.
        /// </summary>
        public OutputData(string dbname)
            : base(dbname)
        {

        }
        
        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // The transaction is passed through as the first argument, so the count query can run
            // inside a caller's open transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OutputData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The Id is bound as a BigInt parameter rather than concatenated, so the same
                // statement text is produced for every Id.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ebEx)
            {
                // A false result here can mean either that no row has this Id or that the query
                // failed; only the handler sees which.
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // A null where throws on Trim, which is caught below, so the method returns false
            // rather than raising.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OutputData");
                // A blank or whitespace-only where counts the whole table; otherwise the text is
                // appended as written, for example "OrderId = 5" gives "select count(1) from
                // OutputData where OrderId = 5".
                if (where.Trim() != "")
                    strSql.Append(" where " + where);

                return Exists(strSql.ToString(), null);
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OutputData model)
        {
            // Forwards with a null transaction; use the two-argument overload to enlist the insert
            // in a caller's transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OutputData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into OutputData(");
                // The Id is supplied by the caller and inserted explicitly, so the model must
                // already carry a unique Id before Add is called.
                strSql.Append("Id,OrderId,ProductId,OrderCount,OutputCount,IsAllOutput,Release,IsGift,OrderIndex,ReceiveAddressCustomerId,StockInDetailId,CustomSpecs");
                strSql.Append(") values (");
                strSql.Append("@Id,@OrderId,@ProductId,@OrderCount,@OutputCount,@IsAllOutput,@Release,@IsGift,@OrderIndex,@ReceiveAddressCustomerId,@StockInDetailId,@CustomSpecs");
                strSql.Append(") ");

                // The parameter order must match the index assignments below; adding a column
                // means extending the column list, the values list, this array and the index
                // assignments together.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@OutputCount", SqlDbType.Decimal,9),
					new SqlParameter("@IsAllOutput", SqlDbType.Bit,1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ReceiveAddressCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockInDetailId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar,4000)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.OrderCount;
                parameters[4].Value = model.OutputCount;
                parameters[5].Value = model.IsAllOutput;
                parameters[6].Value = model.Release;
                parameters[7].Value = model.IsGift;
                parameters[8].Value = model.OrderIndex;
                parameters[9].Value = model.ReceiveAddressCustomerId;
                parameters[10].Value = model.StockInDetailId;
                parameters[11].Value = model.CustomSpecs;

                // Returns true only when ExecuteSqlTran reports a positive result, so an insert
                // that affects no rows yields false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                // Exceptions such as a duplicate Id are swallowed here, so callers that need to
                // tell a failure apart must check the return value.
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OutputData model)
        {
            // Forwards with a null transaction to the full overload.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OutputData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update OutputData set ");
                // Id is set to its own parameter and also used in the where clause, so the key
                // never changes and the row updated is always the one whose Id equals model.Id.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" OrderCount = @OrderCount , ");
                strSql.Append(" OutputCount = @OutputCount , ");
                strSql.Append(" IsAllOutput = @IsAllOutput , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" IsGift = @IsGift , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" ReceiveAddressCustomerId = @ReceiveAddressCustomerId , ");
                strSql.Append(" StockInDetailId = @StockInDetailId , ");
                // Every column is overwritten, so the model must be fully loaded, for example by
                // GetModel; any property left at its default is written back as that default.
                strSql.Append(" CustomSpecs = @CustomSpecs ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@OutputCount", SqlDbType.Decimal,9),
					new SqlParameter("@IsAllOutput", SqlDbType.Bit,1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ReceiveAddressCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockInDetailId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar,4000)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.OrderCount;
                parameters[4].Value = model.OutputCount;
                parameters[5].Value = model.IsAllOutput;
                parameters[6].Value = model.Release;
                parameters[7].Value = model.IsGift;
                parameters[8].Value = model.OrderIndex;
                parameters[9].Value = model.ReceiveAddressCustomerId;
                parameters[10].Value = model.StockInDetailId;
                parameters[11].Value = model.CustomSpecs;

                // Returns false when no row has model.Id as well as when the statement fails.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction to the three-argument overload.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted as written, for example setAttSql "Release = 1" and
                // where "OrderId = 5" give "UPDATE OutputData  SET Release = 1 WHERE OrderId = 5";
                // neither may be empty, because the statement would not parse.
                string sql = string.Format("UPDATE OutputData  SET {0} WHERE {1}", setAttSql, where);

                // True when the result is positive, however many rows matched; a where that
                // matches nothing returns false.
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Forwards with a null transaction to the two-argument overload.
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
                strSql.Append("delete from OutputData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Deleting an Id that does not exist returns false, just as a failed statement
                // does.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards with a null transaction to the two-argument overload.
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
                strSql.Append("delete from OutputData ");
                // The ids string is placed inside the IN list verbatim, so it must already be a
                // comma-separated list of Id values, for example "1,2,3" gives "where ID in
                // (1,2,3)".
                strSql.Append(" where ID in (" + ids + ")  ");
                // True when at least one row was deleted; partial matches still count as success.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction to the two-argument overload.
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
                strSql.Append("delete from OutputData ");
                // Unlike Exists and GetList, there is no blank check here, so the caller must
                // always supply a where condition.
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the result of ExecuteSqlTran directly rather than a bool, letting
                // callers see how many rows were removed; the catch below returns 0 on failure.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.OutputData GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, OrderId, ProductId, OrderCount, OutputCount, IsAllOutput, Release, IsGift, OrderIndex, ReceiveAddressCustomerId, StockInDetailId, CustomSpecs ");
                strSql.Append("  from OutputData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query, but it is returned only when a row is
                // found; otherwise the method returns null.
                BraveRel.Model.OutputData model = new BraveRel.Model.OutputData();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read, which matches the single row that the Id condition
                // can return.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column becomes DBNull, whose ToString is empty, so that property is
                    // skipped and keeps the model's default value.
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Id"].ToString()))
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["OrderId"].ToString()))
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ProductId"].ToString()))
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["OrderCount"].ToString()))
                    {
                        model.OrderCount = decimal.Parse(ds.Tables[0].Rows[0]["OrderCount"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["OutputCount"].ToString()))
                    {
                        model.OutputCount = decimal.Parse(ds.Tables[0].Rows[0]["OutputCount"].ToString());
                    }
                    // A bit column stringifies as "True" or "False", so the lower-case "true"
                    // check catches it, while "1" covers a numeric form; any other non-empty value
                    // maps to false.
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IsAllOutput"].ToString()))
                    {
                        if ((ds.Tables[0].Rows[0]["IsAllOutput"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAllOutput"].ToString().ToLower() == "true"))
                        {
                            model.IsAllOutput = true;
                        }
                        else
                        {
                            model.IsAllOutput = false;
                        }
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Release"].ToString()))
                    {
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IsGift"].ToString()))
                    {
                        if ((ds.Tables[0].Rows[0]["IsGift"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsGift"].ToString().ToLower() == "true"))
                        {
                            model.IsGift = true;
                        }
                        else
                        {
                            model.IsGift = false;
                        }
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["OrderIndex"].ToString()))
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ReceiveAddressCustomerId"].ToString()))
                    {
                        // Guid.Parse throws on malformed text; the catch below then returns null
                        // for the whole model.
                        model.ReceiveAddressCustomerId = Guid.Parse(ds.Tables[0].Rows[0]["ReceiveAddressCustomerId"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["StockInDetailId"].ToString()))
                    {
                        model.StockInDetailId = Guid.Parse(ds.Tables[0].Rows[0]["StockInDetailId"].ToString());
                    }
                    // No empty check is made, so a NULL CustomSpecs comes back as an empty string
                    // rather than null.
                    model.CustomSpecs = ds.Tables[0].Rows[0]["CustomSpecs"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ebEx)
            {
                // A null return means either that no row was found or that reading failed, for
                // example when a parse error occurs above.
                ExceptionHandler.HandleException(ebEx);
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
                strSql.Append(" FROM OutputData ");
                // A null strWhere throws on Trim and is caught, giving null; a blank one returns
                // every row with every column.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Returns the first table of the query result; callers get null only through the
                // catch path.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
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
                // A top of zero or less omits the TOP clause, so every matching row is returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list as written, for example "Id, OrderId" or "*", and
                // must not be empty.
                strSql.Append(" " + fileNames + " FROM  OutputData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must be a valid ordering; for example
                // top 10, fileNames "Id", strWhere "OrderId=5" and orderBy "OrderIndex" give
                // "select  top 10 Id FROM  OutputData  where OrderId=5 order by OrderIndex".
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                return null;
            }
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Paging and the total count are delegated to GetListByPager over every column;
                // Counts receives the value that the helper sets.
                return GetListByPager("OutputData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                // The out parameter must be assigned on every path, so a failure reports a total
                // of 0 along with the null table.
                Counts = 0;
                return null;
            }

        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Same as the overload above, but with a caller-chosen field list in place of "*".
                return GetListByPager("OutputData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ebEx)
            {
                ExceptionHandler.HandleException(ebEx);
                // Sets Counts to 0 on failure so that the out parameter is assigned before the
                // null return.
                Counts = 0;
                return null;
            }

        }
    }
}
