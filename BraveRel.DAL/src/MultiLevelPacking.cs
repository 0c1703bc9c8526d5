/*
 * Reads and writes rows of the MultiLevelPacking table. Each method builds one SQL statement
 * against that table and hands it to helpers inherited from BaseDal: Exists, ExecuteSqlTran, Query
 * and GetListByPager. Writes copy the five columns Id, ManuPackingId, CustomerId, OrderIndex and
 * Release from the model into typed SqlParameters, and GetModel copies them back from the first
 * returned row. Every public method catches any exception, passes it to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing, so callers
 * must check the return value. Each write has an overload that forwards a null SqlTransaction and
 * one that takes the caller's transaction.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:MultiLevelPacking
	/// </summary>
	public class MultiLevelPacking:BaseDal
	{
        /// <summary>
        /// Passes a null database name to BaseDal, and BaseDal decides which connection that
        /// selects.
        /// </summary>
        public MultiLevelPacking()
            :base(null)
        { }
        /// <summary>
        /// Passes the given database name to BaseDal so the same statements can run against another
        /// configured database.
        /// </summary>
        public MultiLevelPacking(string dbname)
            : base(dbname)
        { }
		#region  Method


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
            // Counts rows whose Id matches and lets the inherited Exists turn that count into a
            // bool. An exception also yields false, so false can mean either no such row or a
            // failed query.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from MultiLevelPacking");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)
			};
                // The Id is bound as an 8-byte BigInt, matching the long key used by Delete and
                // GetModel.
                parameters[0].Value = Id;

                return this.Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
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
                strSql.Append("select count(1) from MultiLevelPacking");
                // A blank or whitespace-only filter drops the WHERE clause, so the count covers
                // the whole table. A null filter throws at Trim, and the catch turns that into
                // false.
                if (where.Trim() != "")
                    strSql.Append(" where " + where);
                return this.Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.MultiLevelPacking model)
		{
            // Forwards a null transaction to the transactional overload.
            return this.Add(model, null);
		}

        public virtual bool Add(BraveRel.Model.MultiLevelPacking model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into MultiLevelPacking(");
                strSql.Append("Id,ManuPackingId,CustomerId,OrderIndex,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManuPackingId,@CustomerId,@OrderIndex,@Release");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManuPackingId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // The caller supplies Id, and the insert writes it explicitly. An existing Id
                // makes the database reject the insert, and the catch returns false.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManuPackingId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                // Reports success only when ExecuteSqlTran says at least one row was affected.
                if (ExecuteSqlTran(tran, strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                    return false;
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
		public virtual bool Update(BraveRel.Model.MultiLevelPacking model)
		{
            // Forwards a null transaction to the transactional overload.
            return this.Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelPacking model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update MultiLevelPacking set ");
                // Id is set to the same @Id used in the WHERE clause, so this update never changes
                // a row's key; the row is chosen by model.Id alone.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManuPackingId = @ManuPackingId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManuPackingId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Uses the same index order as Add: Id, ManuPackingId, CustomerId, OrderIndex,
                // Release.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManuPackingId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                // Returns false when no row has model.Id, as well as on an exception.
                if (ExecuteSqlTran(tran, strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex) 
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public virtual bool Update(string setAttSql,string where)
        {
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim. For example, setAttSql "OrderIndex = 2"
                // and where "ManuPackingId = 5" give "UPDATE MultiLevelPacking  SET OrderIndex = 2
                // WHERE ManuPackingId = 5". An empty where leaves a bare WHERE, which fails and
                // returns false.
                string sql = string.Format(@"UPDATE MultiLevelPacking  SET {0} WHERE {1}", setAttSql, where);
                // Returns true if any row changed, not only when all intended rows did.
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                else
                    return false;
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
            // Forwards a null transaction to the transactional overload.
            return this.Delete(Id, null);
		}
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelPacking ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns false when no row had that Id, so deleting an already deleted record
                // reports false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters ) > 0)
                {
                    return true;
                }
                else
                    return false;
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
            return this.DeleteList(ids, null);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelPacking ");
                // The ids string goes straight into the IN list. For example, "3,7,9" becomes
                // "where ID in (3,7,9)". An empty string yields "in ()", which fails and returns
                // false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // Returns true when at least one listed row was deleted, even if other ids matched
                // nothing.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                    return false;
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
            return this.DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelPacking ");
                strSql.Append(string.Format(@" where {0} ", where));
                // Returns the affected-row count rather than a bool. A result of 0 means either
                // nothing matched or the statement failed.
                return ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.MultiLevelPacking GetModel(long Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManuPackingId, CustomerId, OrderIndex, Release  ");
                strSql.Append("  from MultiLevelPacking ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query, so any column read as blank keeps the
                // model's default value.
                BraveRel.Model.MultiLevelPacking model = new BraveRel.Model.MultiLevelPacking();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only row 0 is read, and any further rows are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString is empty, so each null
                    // column is skipped instead of parsed.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManuPackingId"].ToString() != "")
                    {
                        model.ManuPackingId = long.Parse(ds.Tables[0].Rows[0]["ManuPackingId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        // CustomerId is rebuilt through its string form with the Guid string
                        // constructor.
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release is true only for "1" or, ignoring case, "true" (a bit column's
                        // text is "True"); any other non-blank text gives false.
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
                    // Returns null when no row matches, and also on an exception, so null alone
                    // does not tell the two apart.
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
		public virtual  DataTable GetList(string strWhere)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM MultiLevelPacking ");
                // A blank filter returns the whole table. A null filter throws at Trim and yields
                // null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Uses select *, so the returned columns follow the table's current schema rather
                // than the model.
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
                // A top of zero or less omits TOP and returns every matching row. For example, top
                // 10, fileNames "Id, OrderIndex", an empty strWhere and orderBy "OrderIndex" build
                // "select  top 10 Id, OrderIndex FROM  MultiLevelPacking  order by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  MultiLevelPacking ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must be a non-empty column list; an
                // empty one makes the query fail and return null.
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
        /// 分页获取数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count come from GetListByPager with every column selected.
                // On an exception Counts is set to 0 so the out parameter is still assigned.
                return GetListByPager("MultiLevelPacking", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取指定属性
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the paged overload above, but only the columns named in fldName are
                // returned.
                return GetListByPager("MultiLevelPacking", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion
	}
}
