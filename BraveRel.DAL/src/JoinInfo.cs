/*
 * Reads and writes rows of the JoinInfo table in SQL Server for Model.JoinInfo objects. Each
 * method builds its SQL statement here and runs it through inherited BaseDal helpers (Exists,
 * ExecuteSqlTran, Query, GetListByPager). Most operations come in pairs: the overload without a
 * SqlTransaction forwards to the one that takes it, passing null, so a write can run alone or
 * share a caller's transaction. Single-row methods bind the Id and column values as SqlParameters,
 * while the string-based overloads insert caller-supplied SQL fragments into the statement
 * verbatim. Every method that builds SQL catches any exception, hands it to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
  /// <summary>
  /// 数据访问类:JoinInfo
  /// </summary>
  public class JoinInfo:BaseDal
  {
	/// <summary>
	/// Passes null as the database name to BaseDal; the constructor below forwards a caller-chosen
	/// name instead.
	/// </summary>
	public JoinInfo():base(null)
	{}
	
	#region 构造函数
	
	public JoinInfo(string dbname): base(dbname)
	{}
	
	#endregion
	
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
		    try
		    {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from JoinInfo");
                strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");

			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
			            parameters[0].Value = Id;


                // Because the catch returns false, a caller cannot tell a database error from a
                // missing row.
                return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception ex)
			{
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
                strSql.Append("select count(1) from JoinInfo");
                // A blank or whitespace-only condition drops the where clause, so the whole table
                // is counted. A null condition throws on Trim, and the catch turns that into
                // false. Any other text must be a complete SQL condition, such as "Referrer =
                // 'web'", because it is appended unparameterised.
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
		public virtual bool Add(Model.JoinInfo model)
		{
			return Add(model,null);
		}

		/// <summary>
		/// 增加一条数据 事务
		/// </summary>
		public virtual bool Add(Model.JoinInfo model, SqlTransaction tran)
		{
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append("insert into JoinInfo(");
		        strSql.Append("Id,ManufacturersId,CustomerId,ProposerId,Mobile,Phone,CompanyName,Email,Linkman,Job,Address,JoinCause,Remark,CompanyWebsite,Referrer,CreateTime");
		        strSql.Append(") values (");
		        // Placeholders are matched to parameters by name, but the Value assignments below
		        // go by array index. The array order and the index assignments must therefore stay
		        // aligned: parameters[4] is @Mobile, a BigInt filled from model.Mobile. Adding a
		        // column means extending the column list, the placeholder list, the array and the
		        // assignments together.
		        strSql.Append("@Id,@ManufacturersId,@CustomerId,@ProposerId,@Mobile,@Phone,@CompanyName,@Email,@Linkman,@Job,@Address,@JoinCause,@Remark,@CompanyWebsite,@Referrer,@CreateTime");
		        strSql.Append(") ");

		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProposerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Mobile", SqlDbType.BigInt,8),
					new SqlParameter("@Phone", SqlDbType.VarChar,50),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@Email", SqlDbType.VarChar,50),
					new SqlParameter("@Linkman", SqlDbType.VarChar,50),
					new SqlParameter("@Job", SqlDbType.VarChar,50),
					new SqlParameter("@Address", SqlDbType.VarChar,100),
					new SqlParameter("@JoinCause", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@CompanyWebsite", SqlDbType.VarChar,200),
					new SqlParameter("@Referrer", SqlDbType.VarChar,50),
                    new SqlParameter("@CreateTime", SqlDbType.DateTime)};
		        parameters[0].Value = model.Id;
		        parameters[1].Value = model.ManufacturersId;
		        parameters[2].Value = model.CustomerId;
		        parameters[3].Value = model.ProposerId;
		        parameters[4].Value = model.Mobile;
		        parameters[5].Value = model.Phone;
		        parameters[6].Value = model.CompanyName;
		        parameters[7].Value = model.Email;
		        parameters[8].Value = model.Linkman;
		        parameters[9].Value = model.Job;
		        parameters[10].Value = model.Address;
		        parameters[11].Value = model.JoinCause;
		        parameters[12].Value = model.Remark;
		        parameters[13].Value = model.CompanyWebsite;
		        parameters[14].Value = model.Referrer;
		        parameters[15].Value = model.CreateTime;
		        // Reports success only when at least one row is inserted. An insert the server
		        // refuses throws, ends in the catch, and also yields false.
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
		public virtual bool Update(Model.JoinInfo model)
		{
			return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据 事务
		/// </summary>
		public virtual bool Update(Model.JoinInfo model, SqlTransaction tran)
		{
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append("update JoinInfo set ");
		        // CreateTime has no SET clause or parameter here, so an update keeps the stored
		        // creation time. Id is assigned its own value, since the same @Id also selects the
		        // row in the where clause.
		        strSql.Append(" Id = @Id , ");
		        strSql.Append(" ManufacturersId = @ManufacturersId , ");
		        strSql.Append(" CustomerId = @CustomerId , ");
		        strSql.Append(" ProposerId = @ProposerId , ");
		        strSql.Append(" Mobile = @Mobile , ");
		        strSql.Append(" Phone = @Phone , ");
		        strSql.Append(" CompanyName = @CompanyName , ");
		        strSql.Append(" Email = @Email , ");
		        strSql.Append(" Linkman = @Linkman , ");
		        strSql.Append(" Job = @Job , ");
		        strSql.Append(" Address = @Address , ");
		        strSql.Append(" JoinCause = @JoinCause , ");
		        strSql.Append(" Remark = @Remark , ");
		        strSql.Append(" CompanyWebsite = @CompanyWebsite , ");
		        strSql.Append(" Referrer = @Referrer ");
		        strSql.Append(" where ");
		        strSql.Append(" Id = @Id  ");

		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProposerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Mobile", SqlDbType.BigInt,8),
					new SqlParameter("@Phone", SqlDbType.VarChar,50),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@Email", SqlDbType.VarChar,50),
					new SqlParameter("@Linkman", SqlDbType.VarChar,50),
					new SqlParameter("@Job", SqlDbType.VarChar,50),
					new SqlParameter("@Address", SqlDbType.VarChar,100),
					new SqlParameter("@JoinCause", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@CompanyWebsite", SqlDbType.VarChar,200),
					new SqlParameter("@Referrer", SqlDbType.VarChar,50)};
		        parameters[0].Value = model.Id;
		        parameters[1].Value = model.ManufacturersId;
		        parameters[2].Value = model.CustomerId;
		        parameters[3].Value = model.ProposerId;
		        parameters[4].Value = model.Mobile;
		        parameters[5].Value = model.Phone;
		        parameters[6].Value = model.CompanyName;
		        parameters[7].Value = model.Email;
		        parameters[8].Value = model.Linkman;
		        parameters[9].Value = model.Job;
		        parameters[10].Value = model.Address;
		        parameters[11].Value = model.JoinCause;
		        parameters[12].Value = model.Remark;
		        parameters[13].Value = model.CompanyWebsite;
		        parameters[14].Value = model.Referrer;

		        // Yields false when no row has model.Id, because zero rows are affected.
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
                string sql = string.Format("UPDATE JoinInfo  SET {0} WHERE {1}", setAttSql, where);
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
		public virtual bool Delete(Guid Id)
		{           
			return Delete(Id,null);
		}

		/// <summary>
		/// 删除一条数据 事务
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append("delete from JoinInfo ");
		        strSql.Append(" where Id=@Id ");

		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
		        parameters[0].Value = Id;

                // Yields false when no row has this Id, since nothing is deleted.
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
				strSql.Append("delete from JoinInfo ");
				// ids goes inside IN (...) unchanged, so it must already be a comma-separated SQL
				// list. Because Id values are bound as uniqueidentifier elsewhere, each Guid in
				// the list needs quotes, e.g. "'guid-a','guid-b'". The result is true if any
				// listed row was removed, so ids with no matching row go unnoticed.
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
                strSql.Append("delete from JoinInfo ");
                // Returns the affected-row count rather than a bool. A value of 0 means either
                // that nothing matched or that a failure was caught, and the caller cannot tell
                // which. An empty where leaves a bare "where" that the server rejects, which also
                // ends as 0.
                strSql.Append(string.Format(" where {0} ",where));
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
		public virtual Model.JoinInfo GetModel(Guid Id)
		{
			
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append(
		            "select Id, ManufacturersId, CustomerId, ProposerId, Mobile, Phone, CompanyName, Email, Linkman, Job, Address, JoinCause, Remark, CompanyWebsite, Referrer, CreateTime  ");
		        strSql.Append("  from JoinInfo ");
		        strSql.Append(" where Id=@Id ");

		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
		        parameters[0].Value = Id;


		        Model.JoinInfo model = new Model.JoinInfo();
		        DataSet ds = Query(strSql.ToString(), parameters);
		        // Only the first row of the first result table is read. Null is returned both when
		        // no row has this Id and, through the catch, when the query or any parse fails.
		        if (ds.Tables[0].Rows.Count > 0)
		        {
		            // DBNull.ToString() gives "", so these checks skip parsing NULL columns and
		            // leave the value that Model.JoinInfo starts with. For example, a row with
		            // NULL CustomerId leaves model.CustomerId untouched.
		            if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
		            {
		                model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
		            }
		            if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
		            {
		                model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
		            }
		            if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
		            {
		                model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
		            }
		            if (ds.Tables[0].Rows[0]["ProposerId"].ToString() != "")
		            {
		                model.ProposerId = Guid.Parse(ds.Tables[0].Rows[0]["ProposerId"].ToString());
		            }
		            if (ds.Tables[0].Rows[0]["Mobile"].ToString() != "")
		            {
		                model.Mobile = long.Parse(ds.Tables[0].Rows[0]["Mobile"].ToString());
		            }
		            // String columns are copied without a check, so a NULL Phone becomes "" rather
		            // than null.
		            model.Phone = ds.Tables[0].Rows[0]["Phone"].ToString();
		            model.CompanyName = ds.Tables[0].Rows[0]["CompanyName"].ToString();
		            model.Email = ds.Tables[0].Rows[0]["Email"].ToString();
		            model.Linkman = ds.Tables[0].Rows[0]["Linkman"].ToString();
		            model.Job = ds.Tables[0].Rows[0]["Job"].ToString();
		            model.Address = ds.Tables[0].Rows[0]["Address"].ToString();
		            model.JoinCause = ds.Tables[0].Rows[0]["JoinCause"].ToString();
		            model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
		            model.CompanyWebsite = ds.Tables[0].Rows[0]["CompanyWebsite"].ToString();
		            model.Referrer = ds.Tables[0].Rows[0]["Referrer"].ToString();
		            if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
		            {
		                model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
		            }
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
		        strSql.Append(" FROM JoinInfo ");
		        // Uses the same blank check as Exists(string), with the same null behaviour.
		        // Because it selects "*", the DataTable's columns follow the table definition
		        // rather than the explicit column list in GetModel.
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
                // A top of 0 or less omits TOP and returns every matching row. For example, top 5
                // with fileNames "Id,Email", an empty strWhere and orderBy "CreateTime desc"
                // builds "select  top 5 Id,Email FROM  JoinInfo  order by CreateTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  JoinInfo ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is appended unconditionally, so an empty value leaves a bare "order by"
                // that the server rejects, and the method returns null.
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
		        // The condition passes through SQLHelper.whereSQLFilterKeyWord only in this
		        // overload. The fldName overload below hands strWhere to the pager unchanged.
		        strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return this.GetListByPager(
                    "JoinInfo",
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
		        // Counts is an out parameter, so it must be assigned before the catch returns. The
		        // value 0 here looks the same as a query that matched nothing.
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
                // fldName replaces "*" as the selected column list. Paging, ordering and the total
                // in Counts are left to BaseDal's GetListByPager, as in the overload above.
                return this.GetListByPager(
                    "JoinInfo",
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
