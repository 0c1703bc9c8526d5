/*
 * Reads and writes rows of the SystemNoticeRead table, keyed by a Guid Id and holding SysNoticeId,
 * CustomerId, CreateTime and Type. Statements are assembled as text, key and model values are
 * bound as typed SqlParameters, and execution goes through the helpers inherited from BaseDal.
 * Each overload without a transaction forwards to its partner with tran set to null. Database
 * methods catch every exception, pass it to ExceptionHandler.HandleException and return false, 0
 * or null in its place, so an error and an empty result look alike to the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SystemNoticeRead
	/// </summary>
	public class SystemNoticeRead:BaseDal
	{
        /// <summary>
        /// Hands null to BaseDal in place of a database name; the other constructor passes dbname
        /// through.
        /// </summary>
        public SystemNoticeRead() : base(null) { }

        public SystemNoticeRead(string dbname) : base(dbname) { }


		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Counts rows with this Guid Id, bound as UniqueIdentifier; a supplied tran lets the
			// check run inside the caller's transaction.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SystemNoticeRead");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SystemNoticeRead");
				// A blank where counts every row; otherwise the text follows " where " unchanged,
				// and a null where throws into the catch, giving false.
				if(where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				return Exists(strSql.ToString(),null);
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				return false;
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.SystemNoticeRead model)
		{
			return Add(model,null);
		}

		/// <summary>
		/// 增加一条数据  --重载
		/// </summary>
		public virtual bool Add(Model.SystemNoticeRead model, SqlTransaction tran)
		{
			// All five columns, Id included, are inserted, so the caller must set a new Guid Id on
			// the model before calling.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into SystemNoticeRead(");
				strSql.Append("Id,SysNoticeId,CustomerId,CreateTime,Type ");
				strSql.Append(") values (");
				strSql.Append("@Id,@SysNoticeId,@CustomerId,@CreateTime,@Type ");
				strSql.Append(") ");
				// Index order here is the order the values are assigned below; CreateTime and Type
				// are declared without a size.
				SqlParameter[] parameters = {					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SysNoticeId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Type", SqlDbType.Int)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.SysNoticeId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.CreateTime;
				parameters[4].Value = model.Type;

				// Any positive row count from ExecuteSqlTran means the insert took effect; 0 gives
				// false.
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.SystemNoticeRead model)
		{
			return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据 --重载
		/// </summary>
		public virtual bool Update(Model.SystemNoticeRead model, SqlTransaction tran)
		{
			// Only CreateTime and Type are written; the row must match Id, SysNoticeId and
			// CustomerId together, so a model whose SysNoticeId or CustomerId differs from the
			// stored row updates nothing and returns false.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update SystemNoticeRead set ");
				strSql.Append(" CreateTime = @CreateTime , ");
				strSql.Append(" Type = @Type  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id and  ");
				strSql.Append(" SysNoticeId = @SysNoticeId and  ");
				strSql.Append(" CustomerId = @CustomerId  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SysNoticeId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Type", SqlDbType.Int)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.SysNoticeId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.CreateTime;
				parameters[4].Value = model.Type;

				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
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
			try{
				// setAttSql and where are placed verbatim: "Type = 1" and "Type = 0" give UPDATE
				// SystemNoticeRead  SET Type = 1 WHERE Type = 0. True when one or more rows
				// changed.
				string strSql=string.Format("UPDATE SystemNoticeRead  SET {0} WHERE {1}",setAttSql,where);
				if (ExecuteSqlTran(tran,strSql) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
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
		/// 删除一条数据  --重载
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			// Removes the row with this Guid Id and returns false when it was not found.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SystemNoticeRead ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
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
		/// 批量删除数据  --重载
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SystemNoticeRead ");
				// ids is inserted into IN (...) as given, so each Guid must be a quoted literal,
				// with literals separated by commas; unquoted Guid text will not parse.
				strSql.Append(" where ID in ("+ids+")  ");
				if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 按where删除数据   --重载
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}

		/// <summary>
		/// 按where删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SystemNoticeRead ");
				// where is always placed after " where ", so it must be a non-empty condition; the
				// count is returned directly, and 0 covers both no match and a caught exception.
				strSql.Append(string.Format(@" where {0} ", where));

				return ExecuteSqlTran(tran,strSql.ToString());
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				return 0;
			}
		}
		
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual Model.SystemNoticeRead GetModel(Guid Id)
		{

			// Builds a model from the row with this Id; returns null when no row comes back or an
			// exception is caught.
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, SysNoticeId, CustomerId, CreateTime,Type  ");
				strSql.Append("  from SystemNoticeRead ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				Model.SystemNoticeRead model=new Model.SystemNoticeRead();
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					
					// Each Guid column goes through ToString and the Guid(string) constructor; a
					// NULL column gives "" and is skipped, leaving the model's default.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id= new Guid(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["SysNoticeId"].ToString()!="")
					{
						model.SysNoticeId= new Guid(ds.Tables[0].Rows[0]["SysNoticeId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						// CreateTime is turned to text and parsed back with DateTime.Parse, both
						// under the current culture.
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
					{
						model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
					}
						return model;
				}
				else
				{
					return null;
				}
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				return null;
			}
		}

		/// <summary>
		/// 获得查询列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM SystemNoticeRead ");
				// A blank strWhere returns every row; the first table of the Query result holds
				// all columns.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// TOP is added only for a positive top: top 20 gives select  top 20 followed by
				// fileNames, while 0 returns all matching rows.
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+ fileNames +" FROM  SystemNoticeRead ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// orderBy is always appended, so an ordering column must be given; fileNames is
				// required too.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				return null;
			}
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize,int pageIndex, out int  Counts)
		{
			try{
				// Delegates paging to GetListByPager with this table name and "*"; Counts gets the
				// total it reports.
				return GetListByPager("SystemNoticeRead", "*", strWhere, orderBy, pageSize, pageIndex,out Counts );
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				// The out parameter must be assigned before leaving, so the catch sets Counts to 0
				// alongside the null result.
				Counts=0;
				return null;
			}
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize,int pageIndex, out int  Counts)
		{
			try{
				// Same paging, but only the columns named in fldName come back.
				return GetListByPager("SystemNoticeRead", fldName, strWhere, orderBy, pageSize, pageIndex,out Counts );
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				Counts=0;
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
