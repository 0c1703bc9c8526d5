/*
 * Reads and writes rows of the OrderConnectData table for the BraveRel.Model.OrderConnectData
 * entity. Each call becomes a SQL statement that is handed to members inherited from BaseDal:
 * Exists, ExecuteSqlTran, Query and GetListByPager. Single-row methods bind values through
 * SqlParameter arrays whose order must match the column list. The where, ids and set-clause
 * overloads insert caller text directly into the statement. Each overload without a transaction
 * passes null to its transaction-taking twin. Every data method catches exceptions, hands them to
 * ExceptionHandler.HandleException and returns false, 0 or null, so a failure looks the same as an
 * empty result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;//Please add references
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:OrderConnectData
	/// </summary>
	public class OrderConnectData:BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the overload below passes a caller-chosen
		/// name instead.
		/// </summary>
		public OrderConnectData():base(null)
		{}
        /// <summary>
        /// 配置文件中，连接字符串的键值，
        /// 两个不同数据库，实现访问。
        /// </summary>
        /// <param name="dbname"></param>
        public OrderConnectData(string dbname) : base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts the rows whose Id equals the bigint parameter, and the inherited
                // Exists(tran, sql, parameters) turns that count into a bool; the optional tran
                // lets the check run inside a transaction the caller has already opened.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OrderConnectData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A failure is logged through ExceptionHandler and reported as false, which is the
                // same answer as for an Id that is not present.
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
                strSql.Append("select count(1) from OrderConnectData");
                // The where text is added after the WHERE keyword exactly as given, so values must
                // be literal. Blank or whitespace-only text counts the whole table, and a null
                // where throws on Trim and ends in the catch as false. Example: where =
                // "CustomerOrderId=5" gives "select count(1) from OrderConnectData where
                // CustomerOrderId=5".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Calls the inherited two-argument Exists with no parameters, because everything
                // needed is already in the statement text.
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
        public virtual bool Add(BraveRel.Model.OrderConnectData model)
        {
            return Add(model, null);
        }
        /// <summary>
        /// Inserts every column, Id included, so the caller must supply a unique Id; nothing is
        /// read back from the database after the insert.
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderConnectData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into OrderConnectData(");
                strSql.Append("Id,CustomerOrderId,ConnectOrderId,QuarazoDataId,QuarazoType,OrderIndex,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@CustomerOrderId,@ConnectOrderId,@QuarazoDataId,@QuarazoType,@OrderIndex,@Release");
                strSql.Append(") ");
                // The seven parameters are filled by position below. Their order must match both
                // the column list and the @-name list, so adding a column means changing all three
                // in step.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ConnectOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoType", SqlDbType.Int,4),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CustomerOrderId;
                parameters[2].Value = model.ConnectOrderId;
                parameters[3].Value = model.QuarazoDataId;
                parameters[4].Value = model.QuarazoType;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.Release;

                // Success means ExecuteSqlTran returned a positive count; tran is null when this
                // is reached through Add(model).
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.OrderConnectData model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// Overwrites all seven columns of the row whose Id equals model.Id. Id is set to itself,
        /// so the key never changes.
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderConnectData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update OrderConnectData set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" CustomerOrderId = @CustomerOrderId , ");
                strSql.Append(" ConnectOrderId = @ConnectOrderId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" QuarazoType = @QuarazoType , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ConnectOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoType", SqlDbType.Int,4),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CustomerOrderId;
                parameters[2].Value = model.ConnectOrderId;
                parameters[3].Value = model.QuarazoDataId;
                parameters[4].Value = model.QuarazoType;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.Release;

                // A model whose Id has no row makes ExecuteSqlTran return 0, so the result is
                // false without an exception.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// Both fragments are inserted as given and an empty parameter array is passed, so each
        /// must be complete SQL with literal values. Example: setAttSql "Release=1" and where
        /// "CustomerOrderId=5" give "UPDATE OrderConnectData  SET Release=1 WHERE
        /// CustomerOrderId=5". An empty where leaves a bare WHERE, which makes the statement fail
        /// and return false.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string strSql = string.Format("UPDATE OrderConnectData  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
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
            return Delete(Id, null);
        }
        /// <summary>
        /// Deletes by key and returns true only when ExecuteSqlTran reports at least one row.
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OrderConnectData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            return DeleteList(ids, null);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // ids must be a comma-separated list of literals. For example, "3,7,9" gives
                // "where ID in (3,7,9)". An empty string gives "in ()", which SQL Server rejects,
                // so the call returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OrderConnectData ");
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// Unlike the other deletes, this returns the raw count from ExecuteSqlTran, and 0 also
        /// stands for failure. The where text is required: empty text leaves a bare " where ",
        /// which fails and returns 0.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OrderConnectData ");
                strSql.Append(string.Format(@" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.OrderConnectData GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, CustomerOrderId, ConnectOrderId, QuarazoDataId, QuarazoType, OrderIndex, Release  ");
                strSql.Append("  from OrderConnectData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but is returned only when a row comes
                // back. No row, or any exception, gives null.
                BraveRel.Model.OrderConnectData model = new BraveRel.Model.OrderConnectData();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString is empty. The property
                    // then keeps the default of the new model instead of failing to parse.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerOrderId"].ToString() != "")
                    {
                        model.CustomerOrderId = long.Parse(ds.Tables[0].Rows[0]["CustomerOrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ConnectOrderId"].ToString() != "")
                    {
                        model.ConnectOrderId = long.Parse(ds.Tables[0].Rows[0]["ConnectOrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoDataId"].ToString() != "")
                    {
                        // new Guid(string) throws on malformed text, which lands in the catch and
                        // returns null for the whole record.
                        model.QuarazoDataId = new Guid(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["QuarazoType"].ToString() != "")
                    {
                        model.QuarazoType = int.Parse(ds.Tables[0].Rows[0]["QuarazoType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose ToString is "True", so the
                        // lower-cased comparison matches it, and "1" covers a numeric form. Any
                        // other text, such as "False" or "0", sets false.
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
                strSql.Append(" FROM OrderConnectData ");
                // strWhere follows the same rule as Exists(string): blank text means no filter,
                // and null ends in the catch and returns null.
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
                // top is added only when it is positive, so 0 or a negative value returns every
                // matching row. fileNames is the select list. orderBy is always appended, so an
                // empty value leaves a bare "order by" and the query fails to null. Example: top
                // 5, fileNames "Id,OrderIndex", strWhere "" and orderBy "OrderIndex" give "select
                // top 5 Id,OrderIndex FROM  OrderConnectData  order by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  OrderConnectData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
                // The inherited GetListByPager does the paging over all columns and sets Counts.
                return GetListByPager("OrderConnectData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every exit, so the catch sets Counts to 0
                // together with the null table.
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
                // Same as the overload above, except that fldName chooses the columns
                // GetListByPager returns.
                return GetListByPager("OrderConnectData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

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
