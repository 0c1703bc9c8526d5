/*
 * Reads and writes rows of the MultiLevelLabel table, mapping them to and from
 * BraveRel.Model.MultiLevelLabel via command and query helpers inherited from BaseDal. Lookups,
 * inserts, updates and deletes by Id bind their values as typed SqlParameters. Free-form where,
 * set, ids, column and order-by arguments are inserted into the SQL text as given. Overloads
 * lacking a SqlTransaction pass null for it, so callers can share one transaction across several
 * writes. Methods that build SQL catch their own exceptions, report them to ExceptionHandler, and
 * fall back to false, 0 or null, with Counts set to 0.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// Has no fields; SQL text and parameters are built per call and passed to the BaseDal helpers.
    /// </summary>
    public class MultiLevelLabel : BaseDal
    {
		public MultiLevelLabel(string dbname)
			: base(dbname)
		{
		}
		/// <summary>
		/// Gives the base constructor a null dbname, as the parameterless counterpart of the
		/// constructor above.
		/// </summary>
		public MultiLevelLabel() : base(null)
        {
        }

		/// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
			try 
			{

				// Builds a count query over the Id key and lets the inherited Exists, given the
				// optional transaction, decide the boolean from it.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from MultiLevelLabel");
				strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
							SqlParameter[] parameters = {
					new SqlParameter("@Id", System.Data.SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

						return Exists(tran, strSql.ToString(),parameters);
			}
            catch (Exception ex)
			{
				// Exceptions from building or running the query are sent to ExceptionHandler, and
				// the caller then gets false, indistinguishable from an absent row.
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
				strSql.Append("select count(1) from MultiLevelLabel");
				// A whitespace-only where drops the condition, so the check becomes whether the
				// table has any row at all; a null where fails in Trim and returns false through
				// the catch.
				if (where.Trim() != "" )
				{
					strSql.Append(" where "+where);
				}
				// The condition travels inside the SQL text, so no parameters are bound.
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
        public virtual bool Add(BraveRel.Model.MultiLevelLabel model)
        {
			// Forwards null as the transaction.
			return Add(model, null);
        }

		/// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MultiLevelLabel model, SqlTransaction tran)
        {
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into MultiLevelLabel(");			
            strSql.Append("Id,ManuLabelId,CustomerId,OrderIndex,Release");
						strSql.Append(") values (");
            // The placeholders follow the column list and the parameters array in the same order,
            // Id, ManuLabelId, CustomerId, OrderIndex, Release, so all three plus the assignments
            // must change together.
            strSql.Append("@Id,@ManuLabelId,@CustomerId,@OrderIndex,@Release");
            strSql.Append(") ");            
			SqlParameter[] parameters = {
					new SqlParameter("@Id", System.Data.SqlDbType.BigInt,8),
					new SqlParameter("@ManuLabelId", System.Data.SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", System.Data.SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderIndex", System.Data.SqlDbType.Int,4),
					new SqlParameter("@Release", System.Data.SqlDbType.Bit,1)};
			// The caller provides Id; the insert writes it explicitly and nothing here generates
			// one.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManuLabelId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.OrderIndex;
			parameters[4].Value = model.Release;

			// True only when more than zero rows were affected, so a single insert reports 1 and
			// true.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{				
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
        }
		/// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelLabel model)
        {
			return Update(model, null);
        }

		/// <summary>
        /// 更新一条数据
        /// </summary>
		public virtual bool Update(BraveRel.Model.MultiLevelLabel model, SqlTransaction tran)
        {
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update MultiLevelLabel set ");
						// Setting Id to @Id while also matching on @Id leaves the key unchanged;
						// every other column is overwritten with the model's current values, even
						// ones left at defaults.
						strSql.Append(" Id = @Id , ");
						strSql.Append(" ManuLabelId = @ManuLabelId , ");
						strSql.Append(" CustomerId = @CustomerId , ");
						strSql.Append(" OrderIndex = @OrderIndex , ");
						strSql.Append(" Release = @Release  ");
						strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
            			SqlParameter[] parameters = {
					new SqlParameter("@Id", System.Data.SqlDbType.BigInt,8),
					new SqlParameter("@ManuLabelId", System.Data.SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", System.Data.SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderIndex", System.Data.SqlDbType.Int,4),
					new SqlParameter("@Release", System.Data.SqlDbType.Bit,1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManuLabelId;
			parameters[2].Value = model.CustomerId;
			parameters[3].Value = model.OrderIndex;
			parameters[4].Value = model.Release;

			// An Id with no matching row affects zero rows and yields false.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{				
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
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
				// Fragments go in verbatim: setAttSql "Release = 0" with where "ManuLabelId = 12"
				// produces "UPDATE MultiLevelLabel  SET Release = 0 WHERE ManuLabelId = 12";
				// literals must be written into the text because nothing is bound.
				string cmdText = string.Format(@"UPDATE MultiLevelLabel  SET {0} WHERE {1}", setAttSql, where);				
			if (ExecuteSqlTran(tran,cmdText) > 0)
				{				
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
        
        #region 批量操作

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
			return Delete(Id, null);
        }

		/// <summary>
        /// 删除一条数据
        /// </summary>
		public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from MultiLevelLabel ");
				// Removes only rows with the given Id; true requires at least one deleted row.
				strSql.Append(" where Id=@Id ");							SqlParameter[] parameters = {
					new SqlParameter("@Id", System.Data.SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{				
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
        }

		/// <summary>
        /// 批量删除数据
        /// </summary>
		public virtual bool DeleteList(string  ids)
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
				strSql.Append("delete from MultiLevelLabel ");
				// ids must be comma-separated SQL values for the IN list, so "4,8" gives "where ID
				// in (4,8)"; true means any of them was deleted, not necessarily every one.
				strSql.Append(" where ID in ("+ids+")  ");
				if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
        }

		/// <summary>
        /// 按条件删除
        /// </summary>
		public virtual int DeleteByWhere(string where)
        {
			return DeleteByWhere(where, null);
        }

		/// <summary>
        /// 按条件删除
        /// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from MultiLevelLabel ");
				// The where text is appended unconditionally, so an empty where produces a WHERE
				// with no condition.
				strSql.Append(string.Format(string.Format(@" where {0} ",where)));
				// Returns the affected-row count itself; 0 covers both no matching rows and a
				// handled failure.
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return 0;
			}
        }
		#endregion 批量操作

		/// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MultiLevelLabel GetModel(Int64 Id)
        {
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManuLabelId, CustomerId, OrderIndex, Release  ");
				strSql.Append("  from MultiLevelLabel ");
				strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", System.Data.SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// Created up front but returned only when the query yields a row; no row means null.
			BraveRel.Model.MultiLevelLabel model=new BraveRel.Model.MultiLevelLabel();
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// DBNull renders as an empty string, so each guard keeps the model's default
					// for a null column rather than passing empty text to Parse.
					if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
					{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if (ds.Tables[0].Rows[0]["ManuLabelId"].ToString() != "")
					{
					model.ManuLabelId=long.Parse(ds.Tables[0].Rows[0]["ManuLabelId"].ToString());
					}
					if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
					{
					model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
					{
					model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
					{
						// "1" and "true" in any casing mean true, which covers a bool column whose
						// text is "True"; other non-empty text means false.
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
				return null;
			}
			catch(Exception ex)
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM MultiLevelLabel ");
				// Whitespace or empty strWhere returns all rows; only the DataSet's first table is
				// handed back, and null strWhere yields null through the catch.
				if(strWhere.Trim()!="")
				{
				strSql.Append(" where "+strWhere);
				}

				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of zero or below omits TOP and returns every matching row.
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
				// fileNames becomes the select list: top 3, fileNames "*", strWhere "" and orderBy
				// "Id desc" give "select  top 3 * FROM  MultiLevelLabel  order by Id desc".
				strSql.Append(" "+fileNames + " FROM  MultiLevelLabel ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// ORDER BY is always added, so orderBy has to contain at least one column.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		#region PageView
		/// <summary>
        /// 获得数据列表 
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			try
			{
				// GetListByPager supplies both the requested page and the total count, here over
				// all columns of this table.
				return GetListByPager("MultiLevelLabel", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				// As an out parameter Counts has to be set before returning, so a failure yields 0
				// with the null table.
				Counts = 0;
				return null;
			}
        }

		/// <summary>
        /// 获得数据列表 
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			try
			{
				// Same paging call as the overload above, with fldName choosing the selected
				// columns.
				return GetListByPager("MultiLevelLabel", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				Counts = 0;
				return null;
			}
        }
		#endregion
	}
}
