/*
 * Reads and writes rows of the Language table and maps them to and from BraveRel.Model.Language
 * objects, relying on the Exists, ExecuteSqlTran, Query and GetListByPager helpers inherited from
 * BaseDal. The keyed calls bind Code and the other columns as typed SqlParameters. The
 * string-taking overloads paste caller-written SQL fragments (where clauses, SET lists, id lists,
 * column lists, ORDER BY) straight into the statement text. Each write method has an overload
 * without a transaction that forwards null to the overload taking a SqlTransaction. Every method
 * that builds SQL catches any exception, hands it to Comm.ExceptionHandler.HandleException and
 * returns false, 0 or null instead of rethrowing, so callers must check the result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Language
	/// </summary>
	public class Language : BaseDal
	{
		#region  构造
        /// <summary>
        /// The parameterless constructor passes null as the database name to BaseDal, and the
        /// second constructor passes dbname through unchanged; BaseDal decides how each is used.
        /// </summary>
        public Language() : base(null) { }
        public Language(string dbname) : base(dbname) { }

        #endregion  构造

        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Code, SqlTransaction tran = null)
		{
            // The key is bound as a BigInt parameter, and the count(1) query and the optional
            // transaction go to the inherited Exists. Because the catch also yields false, false
            // means either no matching row or a failed query.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Language");
                strSql.Append(" where ");
                strSql.Append(" Code = @Code  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.BigInt,8)			};
                parameters[0].Value = Code;

                return this.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		} 
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The caller's where text is used only when it is non-blank, so an empty or whitespace
			// string counts every row. A null where throws on Trim, and the catch turns that into
			// false.
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Language");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Unlike the keyed overload, this call passes no transaction to the inherited
                // Exists.
                return this.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Language model)
		{
			// Forwards with a null transaction, so the insert runs through ExecuteSqlTran without
			// a caller transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Language model, SqlTransaction tran)
		{
            // All six columns are inserted, including Code, so the caller must supply the key
            // value. TitleCN and TitleEN are declared VarChar 500 and Remark VarChar 50.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into Language(");
                strSql.Append("Code,TitleCN,TitleEN,PageId,Remark,Type");
                strSql.Append(") values (");
                strSql.Append("@Code,@TitleCN,@TitleEN,@PageId,@Remark,@Type");
                strSql.Append(") ");

                // The value assignments below go by array index, so this order must stay in step
                // with them. If two entries were swapped, for example, index 0 would no longer be
                // @Code and model.Code would be bound to the wrong column.
                SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.BigInt,8),
					new SqlParameter("@TitleCN", SqlDbType.VarChar,500),
					new SqlParameter("@TitleEN", SqlDbType.VarChar,500),
					new SqlParameter("@PageId", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@Type", SqlDbType.Int,4)};
                parameters[0].Value = model.Code;
                parameters[1].Value = model.TitleCN;
                parameters[2].Value = model.TitleEN;
                parameters[3].Value = model.PageId;
                parameters[4].Value = model.Remark;
                parameters[5].Value = model.Type;

                // Success means a positive affected-row count; zero rows reported gives false, the
                // same result as a caught exception.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Language model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Language model, SqlTransaction tran)
        {
            // Every column is rewritten, including Code, but the row is found by the same @Code
            // value. The SET Code therefore writes back the value it matched on, and this method
            // cannot change a row's key. It returns false when no row has that Code.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update Language set ");
                strSql.Append(" Code = @Code , ");
                strSql.Append(" TitleCN = @TitleCN , ");
                strSql.Append(" TitleEN = @TitleEN , ");
                strSql.Append(" PageId = @PageId , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Type = @Type  ");
                strSql.Append(" where ");
                strSql.Append(" Code = @Code  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.BigInt,8),
					new SqlParameter("@TitleCN", SqlDbType.VarChar,500),
					new SqlParameter("@TitleEN", SqlDbType.VarChar,500),
					new SqlParameter("@PageId", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@Type", SqlDbType.Int,4)};
                parameters[0].Value = model.Code;
                parameters[1].Value = model.TitleCN;
                parameters[2].Value = model.TitleEN;
                parameters[3].Value = model.PageId;
                parameters[4].Value = model.Remark;
                parameters[5].Value = model.Type;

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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim. For example, setAttSql "Type = 2" and
                // where "PageId = 5" give "UPDATE Language  SET Type = 2 WHERE PageId = 5". Both
                // must be non-empty, because there is no blank check and an empty where leaves
                // WHERE with nothing after it.
                string sql = string.Format("UPDATE Language  SET {0} WHERE {1}", setAttSql, where);
                int rows = ExecuteSqlTran(tran, sql);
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Code)
		{
			// Forwards with a null transaction.
			return Delete(Code, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(long Code, SqlTransaction tran)
        {
            // Removes the row with the given Code and returns true only when at least one row was
            // deleted.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Language ");
                strSql.Append(" where Code=@Code ");
                SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.BigInt,8)			};
                parameters[0].Value = Code;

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
                Comm.ExceptionHandler.HandleException(ex);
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
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Language ");
                // ids is pasted inside IN (...) and compared with the column named ID, so it must
                // be a comma-separated list. For example, "1,2,3" gives "where ID in (1,2,3)".
                strSql.Append(" where ID in (" + ids + ")  ");

                int rows = ExecuteSqlTran(tran, strSql.ToString());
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 根据条件删除
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Forwards with a null transaction and passes the row count through.
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 根据条件删除
		/// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
           // Returns the affected-row count rather than a bool, so 0 covers both "nothing matched"
           // and "failed". where is required here, since no blank check guards the WHERE keyword.
           try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from Language ");
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.Language GetModel(long Code)
        {
            // Looks up one row by its bound Code and copies the six listed columns into a new
            // model.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Code, TitleCN, TitleEN, PageId, Remark, Type  ");
                strSql.Append("  from Language ");
                strSql.Append(" where Code=@Code ");
                SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.BigInt,8)			};
                parameters[0].Value = Code;

                BraveRel.Model.Language model = new BraveRel.Model.Language();
                DataSet ds = Query(strSql.ToString(), parameters);
                // When no row is found the method returns null; otherwise only the first row is
                // mapped.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Numeric columns are parsed only when their text is non-empty. A DBNull
                    // converts to an empty string, so the model keeps its default for that field.
                    // String columns are copied as text, so a DBNull there becomes "".
                    if (ds.Tables[0].Rows[0]["Code"].ToString() != "")
                    {
                        model.Code = long.Parse(ds.Tables[0].Rows[0]["Code"].ToString());
                    }
                    model.TitleCN = ds.Tables[0].Rows[0]["TitleCN"].ToString();
                    model.TitleEN = ds.Tables[0].Rows[0]["TitleEN"].ToString();
                    if (ds.Tables[0].Rows[0]["PageId"].ToString() != "")
                    {
                        model.PageId = int.Parse(ds.Tables[0].Rows[0]["PageId"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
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
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            // Selects every column, adding the where clause only when strWhere is non-blank, and
            // returns the first table of the result set. It returns null on failure, as distinct
            // from an empty table.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM Language ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // TOP is emitted only for a positive top, so 0 or a negative value returns all
                // rows. For example, top 10 with fileNames "Code,TitleCN" gives "select  top 10
                // Code,TitleCN FROM  Language ".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" "+ fileNames + " FROM  Language ");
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
                Comm.ExceptionHandler.HandleException(ex);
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
                // Paging goes to the inherited GetListByPager with the table name and "*". In the
                // catch, Counts is set to 0 because an out parameter must be assigned on every
                // return path.
                return GetListByPager("Language", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // Same as the overload above, but only the columns listed in fldName are selected.
                return GetListByPager("Language", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
