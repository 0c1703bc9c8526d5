/*
 * Reads and writes rows of the SysNoticeType table, keyed by a bigint Id, through helpers
 * inherited from BaseDal. Each database method builds its SQL text with a StringBuilder or
 * string.Format, binds key and model values as typed SqlParameters, and hands the text to the
 * inherited Exists, ExecuteSqlTran, Query or GetListByPager. Each overload without a
 * SqlTransaction forwards to the one that takes it and passes null. Each method that reaches the
 * database catches any exception, hands it to ExceptionHandler.HandleException and returns false,
 * 0 or null, so the caller sees a failure only as a negative or empty result.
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
	/// 数据访问类:SysNoticeType
	/// </summary>
	public class SysNoticeType:BaseDal
	{
        /// <summary>
        /// Passes null to BaseDal where the other constructor passes a database name.
        /// </summary>
        public SysNoticeType() : base(null) { }

        public SysNoticeType(string dbname) : base(dbname) { }


		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with this Id, bound as a BigInt parameter; tran defaults to null and is
			// handed on so the check can join a caller's transaction.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SysNoticeType");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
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
				strSql.Append("select count(1) from SysNoticeType");
				// The where text is appended verbatim after " where "; blank or whitespace-only
				// text counts the whole table, and a null where throws on Trim inside the try, so
				// the catch returns false.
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
		public virtual bool Add(Model.SysNoticeType model)
		{
			return Add(model,null);
		}

		/// <summary>
		/// 增加一条数据  --重载
		/// </summary>
		public virtual bool Add(Model.SysNoticeType model, SqlTransaction tran)
		{
			// Inserts all five columns including Id, so the caller must supply a key that is not
			// yet in the table.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into SysNoticeType(");
				strSql.Append("Id,QuarazoDataId,Name,OrderIndex,Release");
				strSql.Append(") values (");
				strSql.Append("@Id,@QuarazoDataId,@Name,@OrderIndex,@Release");
				strSql.Append(") ");
				// Array order must match the index assignments below: 0 Id, 1 QuarazoDataId, 2
				// Name, 3 OrderIndex, 4 Release.
				SqlParameter[] parameters = {					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.Name;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.Release;

				// The return of ExecuteSqlTran is read as an affected-row count: a single inserted
				// row gives 1 and true, 0 gives false.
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
		public virtual bool Update(Model.SysNoticeType model)
		{
			return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据 --重载
		/// </summary>
		public virtual bool Update(Model.SysNoticeType model, SqlTransaction tran)
		{
			// Overwrites QuarazoDataId, Name, OrderIndex and Release of the row whose Id equals
			// model.Id; Id is set from the same parameter it is matched on, so the key never
			// changes, and an Id with no row gives a count of 0 and false.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update SysNoticeType set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
				strSql.Append(" Name = @Name , ");
				strSql.Append(" OrderIndex = @OrderIndex , ");
				strSql.Append(" Release = @Release  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.Name;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.Release;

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
				// Both strings go into the statement as written: setAttSql "OrderIndex = 2" with
				// where "Id = 5" gives UPDATE SysNoticeType  SET OrderIndex = 2 WHERE Id = 5. True
				// means at least one row changed, however many the where matched.
				string strSql=string.Format("UPDATE SysNoticeType  SET {0} WHERE {1}",setAttSql,where);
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
		public virtual bool Delete(long Id)
		{
			return Delete(Id,null);
		}

		/// <summary>
		/// 删除一条数据  --重载
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			// Deletes the row with this Id and returns false when no row had it.
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SysNoticeType ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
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
				strSql.Append("delete from SysNoticeType ");
				// ids is a comma-separated list of bigint literals, e.g. "3,7,9" gives where ID in
				// (3,7,9); an empty string yields IN (), which SQL Server rejects as a syntax
				// error.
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
				strSql.Append("delete from SysNoticeType ");
				// The where clause is always emitted, with no blank check, so where must hold a
				// condition; the returned count is 0 both when nothing matched and when an
				// exception was caught.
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
		public virtual Model.SysNoticeType GetModel(long Id)
		{

			// Returns a filled model for the row with this Id, or null when no row matches or an
			// exception is caught.
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, QuarazoDataId, Name, OrderIndex, Release  ");
				strSql.Append("  from SysNoticeType ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				Model.SysNoticeType model=new Model.SysNoticeType();
				DataSet ds=Query(strSql.ToString(),parameters);
				// Only Rows[0] is copied into the model.
				if(ds.Tables[0].Rows.Count>0)
				{
					
					// A NULL column converts to "" through ToString, so each check leaves the
					// model's default in place instead of failing in Parse.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
					{
						model.QuarazoDataId=new Guid(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
					}
					// Name is copied without a check, so a NULL Name becomes "".
					model.Name= ds.Tables[0].Rows[0]["Name"].ToString();
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// A bit column reads back as "True" or "False"; lowering and comparing
						// with "true" catches the first, and "1" covers a numeric text form, so
						// "True" gives true and "False" gives false.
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
				strSql.Append(" FROM SysNoticeType ");
				// A blank strWhere selects the whole table; the first table of the Query result is
				// returned with every column.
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
				// A top of 0 or less omits TOP: top 5, fileNames "Id,Name", blank strWhere and
				// orderBy "OrderIndex" give select  top 5 Id,Name FROM  SysNoticeType  order by
				// OrderIndex.
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+ fileNames +" FROM  SysNoticeType ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// orderBy is appended unconditionally, so it must name at least one column;
				// fileNames is likewise required.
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
				// Paging is left to GetListByPager with this table name and all columns; Counts
				// receives the total it reports.
				return GetListByPager("SysNoticeType", "*", strWhere, orderBy, pageSize, pageIndex,out Counts );
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be assigned on every path, so the catch sets
				// it to 0 before returning null.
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
				// Same as the overload above, but fldName chooses which columns come back.
				return GetListByPager("SysNoticeType", fldName, strWhere, orderBy, pageSize, pageIndex,out Counts );
			} catch (Exception e) {
				ExceptionHandler.HandleException(e);
				Counts=0;
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
