/*
 * Reads and writes rows of the ParticipateInfo table by building SQL text and handing it to the
 * BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager. Each write method has a short
 * overload that forwards a null transaction, and a second overload that passes the caller's
 * SqlTransaction straight through, so whoever supplies a transaction owns its commit and rollback.
 * Keyed operations bind the Guid Id as a parameter, while the where, set, ids, field and orderBy
 * strings are appended to the SQL as given. Every method that builds SQL catches exceptions,
 * passes them to Comm.ExceptionHandler.HandleException and returns false, 0 or null instead of
 * throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ParticipateInfo
	/// </summary>
	public class ParticipateInfo : BaseDal
	{
        public ParticipateInfo() : base()
        { }
        /// <summary>
        /// dbname is handed unchanged to BaseDal, which decides what it means.
        /// </summary>
        public ParticipateInfo(string dbname) : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public  virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ParticipateInfo");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// Id travels as a 16-byte uniqueidentifier parameter, so the Guid is never
				// formatted into the SQL text.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)
				};
				parameters[0].Value = Id;

				// The count query is run by BaseDal.Exists inside tran when one is given; tran
				// defaults to null for standalone calls.
				return Exists(tran, strSql.ToString(),parameters);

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
		public  virtual bool Exists(string where)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ParticipateInfo");
				// A blank or whitespace where drops the filter, so the whole table is counted; a
				// null where throws on Trim, and the catch turns that into false.
				if (where.Trim() != "")
				{
					// The condition is raw SQL, e.g. where "Job = 'Sales'" gives select count(1)
					// from ParticipateInfo where Job = 'Sales'.
					strSql.Append(" where " + where);
				}
				// No parameters are bound, so any literal must already be quoted inside where.
				return Exists(strSql.ToString(), null);
			}
			catch (Exception ex)
			{
				// Returning false here means the caller cannot tell a failed query from a missing
				// row.
				Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ParticipateInfo model)
		{
			// Forwards a null transaction so the insert runs on its own.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ParticipateInfo model, SqlTransaction tran)
		{
			try
			{

				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into ParticipateInfo(");
				// Parameters are filled by array index below, so the array order and the Value
				// assignments must stay aligned with each other.
				strSql.Append("Id,Mobile,CompanyName,Email,Linkman,Job,Address,JoinCause,Remark,CompanyWebsite,CreateTime");
				strSql.Append(") values (");
				strSql.Append("@Id,@Mobile,@CompanyName,@Email,@Linkman,@Job,@Address,@JoinCause,@Remark,@CompanyWebsite,@CreateTime");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Mobile", SqlDbType.BigInt,8),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@Email", SqlDbType.VarChar,50),
					new SqlParameter("@Linkman", SqlDbType.VarChar,50),
					new SqlParameter("@Job", SqlDbType.VarChar,50),
					new SqlParameter("@Address", SqlDbType.VarChar,100),
					new SqlParameter("@JoinCause", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@CompanyWebsite", SqlDbType.VarChar,200),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
				// Every column, Id and CreateTime included, comes from the model, so the caller
				// must set both; a null string property leaves its parameter without a value,
				// SqlClient rejects the command and the catch returns false.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.Mobile;
				parameters[2].Value = model.CompanyName;
				parameters[3].Value = model.Email;
				parameters[4].Value = model.Linkman;
				parameters[5].Value = model.Job;
				parameters[6].Value = model.Address;
				parameters[7].Value = model.JoinCause;
				parameters[8].Value = model.Remark;
				parameters[9].Value = model.CompanyWebsite;
				parameters[10].Value = model.CreateTime;

				// Success means at least one affected row; a single-row insert yields 1, so true.
				if (ExecuteSqlTran(tran, strSql.ToString(),parameters)>0)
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
		public virtual bool Update(BraveRel.Model.ParticipateInfo model)
		{
			// Forwards a null transaction so the update runs on its own.
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ParticipateInfo model, SqlTransaction tran)
		{
			try
			{

				StringBuilder strSql=new StringBuilder();
				strSql.Append("update ParticipateInfo set ");
				
				// Id is set to its own value because the row is found by the same @Id, so the key
				// never changes through this method.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" Mobile = @Mobile , ");
				strSql.Append(" CompanyName = @CompanyName , ");
				strSql.Append(" Email = @Email , ");
				strSql.Append(" Linkman = @Linkman , ");
				strSql.Append(" Job = @Job , ");
				strSql.Append(" Address = @Address , ");
				strSql.Append(" JoinCause = @JoinCause , ");
				strSql.Append(" Remark = @Remark , ");
				// CreateTime is in neither the SET list nor the parameters, so the value stored by
				// Add is kept.
				strSql.Append(" CompanyWebsite = @CompanyWebsite  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Mobile", SqlDbType.BigInt,8),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@Email", SqlDbType.VarChar,50),
					new SqlParameter("@Linkman", SqlDbType.VarChar,50),
					new SqlParameter("@Job", SqlDbType.VarChar,50),
					new SqlParameter("@Address", SqlDbType.VarChar,100),
					new SqlParameter("@JoinCause", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@CompanyWebsite", SqlDbType.VarChar,200)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.Mobile;
				parameters[2].Value = model.CompanyName;
				parameters[3].Value = model.Email;
				parameters[4].Value = model.Linkman;
				parameters[5].Value = model.Job;
				parameters[6].Value = model.Address;
				parameters[7].Value = model.JoinCause;
				parameters[8].Value = model.Remark;
				parameters[9].Value = model.CompanyWebsite;

				// Returns false when no row has model.Id, since zero rows are affected, the same
				// result as a caught exception.
				if (ExecuteSqlTran(tran, strSql.ToString(),parameters)>0)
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
        /// 更新一列数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一列数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim, e.g. setAttSql "Remark = 'ok'" and where
                // "Job = 'Sales'" give UPDATE ParticipateInfo  SET Remark = 'ok' WHERE Job =
                // 'Sales'; both must be non-empty for valid SQL, and the result is true as soon as
                // any row changes.
                string strSql = string.Format("UPDATE ParticipateInfo  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                return false;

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
		public virtual bool Delete(System.Guid Id)
		{
			// Forwards a null transaction so the delete runs on its own.
			return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Guid Id, SqlTransaction tran)
		{
			try
			{

				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ParticipateInfo ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)
				};
				parameters[0].Value = Id;

				// False covers both a missing Id and a failure caught below.
				if (ExecuteSqlTran(tran, strSql.ToString(),parameters)>0)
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

				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ParticipateInfo ");
				// ids is spliced into the IN list as given, so Guid keys must arrive quoted and
				// comma-separated, e.g. "'guid1','guid2'"; the result is true if at least one
				// listed row was removed.
				strSql.Append(" where ID in ("+ids+")  ");
				if (ExecuteSqlTran(tran, strSql.ToString())>0)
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
        /// Forwards to the transaction overload with a null transaction and returns the number of
        /// deleted rows.
        /// </summary>
        public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere( where , null);
		}
        /// <summary>
        /// 根据条件查询删除表数据
        /// </summary>
        /// <param name="where">删除的查询条件</param>
        /// <param name="tran">处理事务</param>
        /// <returns>删除的行数</returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ParticipateInfo ");
                // There is no blank check here, so an empty where leaves a bare where clause, the
                // statement fails and the catch returns 0 instead of clearing the table.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the affected-row count, so 0 means either no match or a caught failure.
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
		public virtual BraveRel.Model.ParticipateInfo GetModel(System.Guid Id)
		{
			
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, Mobile, CompanyName, Email, Linkman, Job, Address, JoinCause, Remark, CompanyWebsite, CreateTime  ");
				strSql.Append("  from ParticipateInfo ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)
				};
				parameters[0].Value = Id;

				BraveRel.Model.ParticipateInfo model=new BraveRel.Model.ParticipateInfo();
				// The lookup is given no transaction, unlike the write methods.
				DataSet ds=Query(strSql.ToString(),parameters);
				// Only the first row is read; with no row the method returns null rather than an
				// empty model.
				if(ds.Tables[0].Rows.Count>0)
				{
					// DBNull.ToString() yields an empty string, so this check leaves Id at its
					// default when the column is NULL.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id= new Guid(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Mobile"].ToString()!="")
					{
						// Mobile is parsed back from text into a long, matching the BigInt column.
						model.Mobile=long.Parse(ds.Tables[0].Rows[0]["Mobile"].ToString());
					}
					// String columns need no check: a NULL becomes an empty string, never null.
					model.CompanyName=ds.Tables[0].Rows[0]["CompanyName"].ToString();
					model.Email=ds.Tables[0].Rows[0]["Email"].ToString();
					model.Linkman=ds.Tables[0].Rows[0]["Linkman"].ToString();
					model.Job=ds.Tables[0].Rows[0]["Job"].ToString();
					model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
					model.JoinCause=ds.Tables[0].Rows[0]["JoinCause"].ToString();
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					model.CompanyWebsite=ds.Tables[0].Rows[0]["CompanyWebsite"].ToString();
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						// CreateTime is parsed from the text that ToString produced in the current
						// culture, so both steps use the same format.
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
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
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM ParticipateInfo ");
				// A blank strWhere returns every row; a null strWhere throws on Trim and the
				// method returns null.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// select * brings back every column, and only the first table of the DataSet is
				// returned.
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception ex)
			{
				Comm.ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or less means no row limit, e.g. top 5 gives select  top 5 ..., while
				// 0 omits the clause.
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
				// fileNames is the comma-separated column list, e.g. "Id,Email", and must be
				// non-empty to form a valid select.
				strSql.Append(" "+fileNames+ " FROM  ParticipateInfo ");	
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// order by is always appended, so orderBy must hold a sort expression such as
				// "CreateTime desc"; empty text makes the query fail and the method returns null.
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
		/// 获得查询分页数据
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Selects all columns; BaseDal.GetListByPager does the paging and fills the total
				// row count into Counts.
				return GetListByPager("ParticipateInfo", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception ex)
			{
				Comm.ExceptionHandler.HandleException(ex);
				// Counts is an out parameter and must be assigned before the method leaves; 0
				// pairs with the null table to signal the caught failure.
				Counts = 0;
				return null;
			}
		}


        /// <summary>
        /// Same paging as the overload above, but only the columns named in fldName are selected
        /// instead of *.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("ParticipateInfo", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
