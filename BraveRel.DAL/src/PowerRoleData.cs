/*
 * Reads and writes rows of the PowerRoleData table for the BraveRel.Model.PowerRoleData entity,
 * using methods inherited from BaseDal: Exists, ExecuteSqlTran, Query and GetListByPager.
 * Key-based methods bind the bigint Id and the other columns as typed SqlParameters. The
 * string-based overloads paste caller-written SQL fragments straight into the statement text. Most
 * write methods come in pairs, and the overload without a transaction forwards null so one code
 * path serves both. Every method catches exceptions, hands them to
 * ExceptionHandler.HandleException and returns a fallback value (false, 0 or null), so callers
 * only see failure through that return.
 */
using BraveRel.Comm;
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:PowerRoleData
    /// </summary>
    public class PowerRoleData:BaseDal
    {
		/// <summary>
		/// Passes null to the BaseDal constructor; the overload below forwards a dbname chosen by
		/// the caller instead.
		/// </summary>
		public PowerRoleData()
            : base(null)
		{
		}
        public PowerRoleData(string dbname)
            : base(dbname)
        { }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Counts the rows whose bigint Id matches and lets the inherited Exists decide from
            // that count. Any exception also yields false, so false means either that no such row
            // exists or that the query failed.
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from PowerRoleData");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");
                    SqlParameter[] parameters = {
					    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;
                return Exists(tran, strSql.ToString(), parameters);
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
            // A blank or whitespace where counts the whole table, so the result is true whenever
            // the table has any row. A null where throws inside Trim, and the catch turns that
            // into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from PowerRoleData");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.PowerRoleData model)
		{
			// Forwards a null transaction, leaving the choice of connection to ExecuteSqlTran.
			return Add(model,null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PowerRoleData model,SqlTransaction tran)
        {
            try
            {
                // The column list, the placeholder list, the parameter array and the index
                // assignments below must stay in the same order. parameters[2] is bound to Name
                // only because Name is third in each, so adding a column means changing all four
                // together.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into PowerRoleData(");
                strSql.Append("Id,ManufacturersId,Name,UpdateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Name,@UpdateTime,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.UpdateTime;
                parameters[4].Value = model.Release;

                // Succeeds only when at least one row was inserted; a zero row count and an
                // exception both give false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
		public virtual bool Update(BraveRel.Model.PowerRoleData model)
		{
			return Update(model,null);
		}
        /// <summary>
        ///更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.PowerRoleData model, SqlTransaction tran)
        {
            try
            {
                // Writes every column, Id included, to the row found by the same @Id, so the key
                // itself never changes. A model whose Id matches no row returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update PowerRoleData set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.UpdateTime;
                parameters[4].Value = model.Release;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 更新一条或多条多数据
        /// </summary>
        /// <param name="setAttSql">设置属性set语句 例如: LogoPath='Test' , LogoPath1='Test2'</param>
        /// <param name="where">实际上是一个条件语句</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql ,string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条或多条多数据
        /// </summary>
        /// <param name="setAttSql">设置属性set语句 例如: LogoPath='Test' , LogoPath1='Test2'</param>
        /// <param name="where">实际上是一个条件语句</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both arguments are placed verbatim into the statement, so they must be complete
                // SQL fragments carrying their own quoting. For example, setAttSql "Name='A'" and
                // where "Id=5" give UPDATE PowerRoleData  SET Name='A' WHERE Id=5, and no
                // parameters are bound.
                string sql = string.Format("UPDATE PowerRoleData  SET {0} WHERE {1}", setAttSql, where);
                // Returns true when one or more rows were changed, so an update that matches
                // nothing reports false, just like a failure.
                if (ExecuteSqlTran(tran, sql, new SqlParameter[0]) > 0)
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
			return Delete(Id,null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            try
            {
                // Removes the single row with this Id; returns false if that row did not exist or
                // the command failed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PowerRoleData ");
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
            catch (System.Exception ex)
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PowerRoleData ");
                // ids is an already formatted comma list placed inside IN; for example, "3,7,9"
                // gives where ID in (3,7,9). An empty string leaves IN (), which SQL Server
                // rejects, so the catch returns false.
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
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes every row matching the raw condition and returns how many rows were removed,
        /// unlike the deletes that return bool.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PowerRoleData ");
                // The nested Format calls and empty strings reduce to appending " where <where> ".
                // There is no default condition, so an empty where leaves a bare WHERE, which
                // fails and returns 0.
                strSql.Append(string.Format("" + string.Format(" where {0} ", where) + ""));

                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (System.Exception ex)
            {
                // This 0 cannot be told apart from a delete that matched no rows.
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PowerRoleData GetModel(long Id)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select Id, ManufacturersId, Name, UpdateTime, Release  ");
			    strSql.Append("  from PowerRoleData ");
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    // The model is returned only when a row exists; otherwise the method returns null
			    // and this instance is discarded.
			    BraveRel.Model.PowerRoleData model=new BraveRel.Model.PowerRoleData();
			    DataSet ds=Query(strSql.ToString(),parameters);
			    if(ds.Tables[0].Rows.Count>0)
			    {
				    // A DBNull column becomes an empty string through ToString, so each non-empty
				    // check leaves that property at its default for NULL values. Name has no such
				    // check and becomes "" for NULL.
				    if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				    {
					    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				    {
					    model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				    }
					model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				    if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
				    {
					    model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				    {
					    // The bit column may read as "1" or "True". Either spelling, with the word
					    // compared case-insensitively, sets true, and any other text sets false.
					    if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					    {
						    model.Release=true;
					    }
					    else 
					    {
						    model.Release=false;
					    }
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
                strSql.Append(" FROM PowerRoleData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is handed back; on failure the
                // method returns null instead of an empty table.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out TOP and returns all matching rows. For example,
                // top 10, fileNames "Id,Name", an empty strWhere and orderBy "Name" build select
                // top 10 Id,Name FROM  PowerRoleData  order by Name.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  PowerRoleData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so an empty orderBy yields invalid SQL and the
                // method returns null.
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
        /// 获得分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                // Paging and the total count are both done by the inherited GetListByPager; this
                // overload selects every column.
                return GetListByPager("PowerRoleData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so failure
                // reports zero rows.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        ///获得分页数据  通过输入查询条件和排序字段
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works like the overload above, but uses a column list chosen by the caller
                // instead of *.
                return GetListByPager("PowerRoleData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
