/*
 * Reads and writes rows of the JoinIntroduce table through the BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager, building each SQL command as a string. Operations
 * keyed by a single Id bind typed SqlParameters, while the string overloads place caller text for
 * set lists, conditions, column lists, id lists and sort order straight into the command. Each
 * overload without a transaction argument forwards to its sibling with null for the transaction.
 * Every method catches any exception, passes it to ExceptionHandler.HandleException and returns
 * false, 0 or null, so callers see failure only through those return values.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
  /// <summary>
  /// 数据访问类:JoinIntroduce
  /// </summary>
  public class JoinIntroduce:BaseDal
  {
	/// <summary>
	/// Passes null to the BaseDal constructor where the overload below passes the caller's database
	/// name.
	/// </summary>
	public JoinIntroduce():base(null)
	{}
	
	#region 构造函数
	
	public JoinIntroduce(string dbname): base(dbname)
	{}
	
	#endregion
	
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
		    // Binds Id as an 8-byte BigInt and hands the caller's transaction, possibly null, to
		    // the base Exists unchanged, so the check can run inside an open transaction.
		    try
		    {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from JoinIntroduce");
                strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");

			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
			            parameters[0].Value = Id;


                return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception ex)
			{
			    // Any failure is reported through ExceptionHandler and returned as false, so false
			    // can mean either no row or an error.
			    ExceptionHandler.HandleException(ex);
			    return false;
			}
		}
        /// <summary>
        /// 根据条件查询该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from JoinIntroduce");
                // An empty or whitespace-only condition drops the where clause and counts the
                // whole table; a null where throws on Trim, and the catch turns that into false.
                if (where.Trim() != "")
                {
                    // The condition is appended as raw SQL text, e.g. Creator='admin' produces
                    // select count(1) from JoinIntroduce where Creator='admin'.
                    strSql.Append(" where " + where);
                }

                // This overload has no transaction argument and calls the base two-argument Exists
                // with null as its second argument.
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
		public virtual bool Add(Model.JoinIntroduce model)
		{
			// Passes null for the transaction, so the insert runs on its own.
			return Add(model,null);
		}

		/// <summary>
		/// 增加一条数据 事务
		/// </summary>
		public virtual bool Add(Model.JoinIntroduce model, SqlTransaction tran)
		{
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append("insert into JoinIntroduce(");
		        // Id is in the column list, so the caller must put a unique Id on the model;
		        // nothing here generates one.
		        strSql.Append("Id,ParentManufacturersId,ManufacturersId,JoinContent,CreateTime,Creator");
		        strSql.Append(") values (");
		        strSql.Append("@Id,@ParentManufacturersId,@ManufacturersId,@JoinContent,@CreateTime,@Creator");
		        strSql.Append(") ");

		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ParentManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@JoinContent", SqlDbType.Text),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creator", SqlDbType.VarChar,50)};
		        // Each index matches the parameter array above in order, so adding a column means
		        // changing the SQL text, the array and these assignments together.
		        parameters[0].Value = model.Id;
		        parameters[1].Value = model.ParentManufacturersId;
		        parameters[2].Value = model.ManufacturersId;
		        parameters[3].Value = model.JoinContent;
		        parameters[4].Value = model.CreateTime;
		        parameters[5].Value = model.Creator;

		        // Success means at least one affected row; zero rows and a caught exception both
		        // come back as false.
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.JoinIntroduce model)
		{
			return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据 事务
		/// </summary>
		public virtual bool Update(Model.JoinIntroduce model, SqlTransaction tran)
		{
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append("update JoinIntroduce set ");
		        // CreateTime is absent from the set list, so an update keeps the stored creation
		        // time whatever the model holds; Id is set to its own value because the same @Id
		        // also drives the where clause.
		        strSql.Append(" Id = @Id , ");
		        strSql.Append(" ParentManufacturersId = @ParentManufacturersId , ");
		        strSql.Append(" ManufacturersId = @ManufacturersId , ");
		        strSql.Append(" JoinContent = @JoinContent , ");
		        strSql.Append(" Creator = @Creator  ");
		        strSql.Append(" where ");
		        strSql.Append(" Id = @Id  ");

		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ParentManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@JoinContent", SqlDbType.Text),
					new SqlParameter("@Creator", SqlDbType.VarChar,50)};
		        parameters[0].Value = model.Id;
		        parameters[1].Value = model.ParentManufacturersId;
		        parameters[2].Value = model.ManufacturersId;
		        parameters[3].Value = model.JoinContent;
		        // Five parameters here against six in Add, because CreateTime is not bound.
		        parameters[4].Value = model.Creator;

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
        /// 更新一条数据 SQL
        /// </summary>
        public virtual bool Update(string setAttSql,string where)
        {
            return Update(setAttSql,where, null);
        }

        /// <summary>
        /// 更新一条数据 SQL 事务
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                //UPDATE Table SET xxx=yyy WHERE xxxx
                string sql = string.Format("UPDATE JoinIntroduce  SET {0} WHERE {1}", setAttSql, where);
                // Both fragments are inserted verbatim, e.g. setAttSql Creator='x' and where Id=7
                // give UPDATE JoinIntroduce  SET Creator='x' WHERE Id=7. WHERE is always written,
                // so where must hold a condition. Any positive row count returns true.
                if (ExecuteSqlTran(tran, sql) > 0)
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
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{           
			// Forwards with a null transaction.
			return Delete(Id,null);
		}

		/// <summary>
		/// 删除一条数据 事务
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append("delete from JoinIntroduce ");
		        strSql.Append(" where Id=@Id ");

		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		        parameters[0].Value = Id;

                // Returns false when no row has that Id, so deleting the same Id a second time
                // reports false.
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
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return DeleteList(ids,null);
		}

		/// <summary>
		/// 批量删除数据 事务
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from JoinIntroduce ");
				// ids is a comma-separated list placed verbatim inside IN, e.g. 3,5,8 gives where
				// ID in (3,5,8); an empty string leaves in (), and the resulting error becomes
				// false.
				strSql.Append(" where ID in ("+ids+")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from JoinIntroduce ");
                strSql.Append(string.Format(" where {0} ",where));
                // Returns the affected-row count as given; the catch also returns 0, so a caller
                // cannot tell a failed delete from one that matched nothing.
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
		public virtual Model.JoinIntroduce GetModel(long Id)
		{
			
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append(
		            "select Id, ParentManufacturersId, ManufacturersId, JoinContent, CreateTime, Creator  ");
		        strSql.Append("  from JoinIntroduce ");
		        strSql.Append(" where Id=@Id ");

		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		        parameters[0].Value = Id;


		        // The model is created before the query and dropped when no row matches, in which
		        // case null is returned.
		        Model.JoinIntroduce model = new Model.JoinIntroduce();
		        DataSet ds = Query(strSql.ToString(), parameters);
		        if (ds.Tables[0].Rows.Count > 0)
		        {
		            // Each column that needs parsing is parsed only when its text is non-empty. A
		            // database NULL arrives as DBNull, whose ToString is empty, so that property
		            // keeps the model's default.
		            if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
		            {
		                model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
		            }
		            if (ds.Tables[0].Rows[0]["ParentManufacturersId"].ToString() != "")
		            {
		                model.ParentManufacturersId =
		                    Guid.Parse(ds.Tables[0].Rows[0]["ParentManufacturersId"].ToString());
		            }
		            if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
		            {
		                model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
		            }
		            // Text columns are copied without a check, so a NULL JoinContent or Creator
		            // becomes an empty string rather than null.
		            model.JoinContent = ds.Tables[0].Rows[0]["JoinContent"].ToString();
		            if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
		            {
		                model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
		            }
		            model.Creator = ds.Tables[0].Rows[0]["Creator"].ToString();
		            return model;
		        } return null;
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
		        strSql.Append(" FROM JoinIntroduce ");
		        // An empty condition returns every row and column; a null strWhere throws and the
		        // method returns null.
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less omits TOP. For example, top 5, fileNames Id,Creator, an
                // empty strWhere and orderBy Id desc give select  top 5 Id,Creator FROM
                // JoinIntroduce  order by Id desc.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  JoinIntroduce ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must hold a sort expression; if it is
                // empty the query errors and null comes back.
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize,int pageIndex,out int Counts)
		{
		    try
		    {
		        // Only this paging overload passes the condition through
		        // SQLHelper.whereSQLFilterKeyWord before GetListByPager. The overload with a
		        // column list below sends strWhere as given.
		        strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return this.GetListByPager(
                    "JoinIntroduce",
                    "*",
                    strWhere,
                    orderBy,
                    pageSize,
                    pageIndex,
                    out Counts
                    );
		    }
		    catch (Exception ex)
		    {
                ExceptionHandler.HandleException(ex);
		        // Counts is an out parameter and must be assigned on every path, so the catch sets
		        // it to 0 alongside the null table.
		        Counts = 0;
		        return null;
		    }
		}
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return this.GetListByPager(
                    "JoinIntroduce",
                    fldName,
                    strWhere,
                    orderBy,
                    pageSize,
                    pageIndex,
                    out Counts
                    );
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
