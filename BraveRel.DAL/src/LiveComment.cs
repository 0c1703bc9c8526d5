/*
 * Maps rows of the LiveComment table to and from BraveRel.Model.LiveComment objects, with
 * existence checks, inserts, updates, deletes and list or paged queries. Every SQL string is built
 * here and handed to helpers inherited from BaseDal, such as Exists, ExecuteSqlTran, Query and
 * GetListByPager. Most write methods have a pair of overloads: the short one passes a null
 * SqlTransaction to the longer one, which does the work. Each method catches any exception, passes
 * it to BraveRel.Comm.ExceptionHandler.HandleException, and returns false, 0 or null. Single-row
 * reads go through DataRowToModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:LiveComment
	/// </summary>
	public class LiveComment : BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes a null dbname to the base constructor, which gets
		/// the same argument the string overload would pass on.
		/// </summary>
		public LiveComment() : base(null) { }
		public LiveComment(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Binds Id as a typed BigInt parameter and lets the base Exists overload run the count
			// query, inside tran when one is given.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from LiveComment");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// An empty or whitespace-only where counts the whole table. A null where throws on
			// Trim, is caught, and yields false. The clause text goes into the SQL as written, so
			// it must be a valid SQL condition.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from LiveComment");
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				return Exists(strSql.ToString(), null);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveComment model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveComment model, SqlTransaction tran)
		{
			// Unlike Update, this statement writes CreateTime. Id is left for the database to
			// assign.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into LiveComment(");
				strSql.Append("[LiveId],[CustomerId],[Content],[CreateTime],[CusWXHeadUrl],[CusHeadImg],[CusWXName],[CusMobile],[OrderSum],[IsCurCustComment]");
				strSql.Append(") values (");
				strSql.Append("@LiveId,@CustomerId,@Content,@CreateTime,@CusWXHeadUrl,@CusHeadImg,@CusWXName,@CusMobile,@OrderSum,@IsCurCustComment");
				strSql.Append(") ");
				// The batch ends by selecting @@IDENTITY. Success is judged only by whether
				// ExecuteSqlTran returns more than zero.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@CusWXHeadUrl", SqlDbType.NVarChar),
					new SqlParameter("@CusHeadImg", SqlDbType.NVarChar),
					new SqlParameter("@CusWXName", SqlDbType.NVarChar),
					new SqlParameter("@CusMobile", SqlDbType.NVarChar),
					new SqlParameter("@OrderSum", SqlDbType.Decimal,9),
					new SqlParameter("@IsCurCustComment", SqlDbType.Bit,1)};
				parameters[0].Value = model.LiveId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.Content;
				// A model whose CreateTime was never set holds default(DateTime), which equals
				// DateTime.MinValue, so that column is sent as NULL instead of the year-1 date.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[3].Value = model.CreateTime;
				}
				else
				{
					parameters[3].Value = DBNull.Value;
				}
				parameters[4].Value = model.CusWXHeadUrl;
				parameters[5].Value = model.CusHeadImg;
				parameters[6].Value = model.CusWXName;
				parameters[7].Value = model.CusMobile;
				parameters[8].Value = model.OrderSum;
				parameters[9].Value = model.IsCurCustComment;
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveComment model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveComment model, SqlTransaction tran)
		{
			// CreateTime is not in the SET list, so this update never changes it. The parameter
			// array is ordered to match the SET list, with @Id last at index 9.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update LiveComment set ");
				strSql.Append(" [LiveId] = @LiveId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [Content] = @Content , ");
				strSql.Append(" [CusWXHeadUrl] = @CusWXHeadUrl , ");
				strSql.Append(" [CusHeadImg] = @CusHeadImg , ");
				strSql.Append(" [CusWXName] = @CusWXName , ");
				strSql.Append(" [CusMobile] = @CusMobile , ");
				strSql.Append(" [OrderSum] = @OrderSum , ");
				strSql.Append(" [IsCurCustComment] = @IsCurCustComment ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@CusWXHeadUrl", SqlDbType.NVarChar),
					new SqlParameter("@CusHeadImg", SqlDbType.NVarChar),
					new SqlParameter("@CusWXName", SqlDbType.NVarChar),
					new SqlParameter("@CusMobile", SqlDbType.NVarChar),
					new SqlParameter("@OrderSum", SqlDbType.Decimal,9),
					new SqlParameter("@IsCurCustComment", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.LiveId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.Content;
				parameters[3].Value = model.CusWXHeadUrl;
				parameters[4].Value = model.CusHeadImg;
				parameters[5].Value = model.CusWXName;
				parameters[6].Value = model.CusMobile;
				parameters[7].Value = model.OrderSum;
				parameters[8].Value = model.IsCurCustComment;
				parameters[9].Value = model.Id;
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// The WHERE keyword is always written, so where must not be empty. For example,
				// setAttSql "Content = N'x'" and where "Id = 5" give "UPDATE LiveComment SET
				// Content = N'x' WHERE Id = 5".
				string sqlStr = string.Format("UPDATE LiveComment SET {0} WHERE {1}", setAttSql, where);
				return ExecuteSqlTran(tran, sqlStr) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from LiveComment ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
		/// 带事务的批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from LiveComment ");
				// ids is pasted into the IN list as written. For example, "1,2,3" becomes "where
				// Id in (1,2,3)", so it must be a comma-separated list of numeric ids.
				strSql.Append(" where Id in (" + ids + ")  ");
				return ExecuteSqlTran(tran, strSql.ToString()) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 根据条件删除
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 带事务的根据条件删除
		/// </summary>
		/// <returns>返回受影响的行数</returns>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from LiveComment ");
				strSql.Append(string.Format(" where {0} ", where));
				// Unlike the bool methods, this returns the raw result of ExecuteSqlTran. After an
				// exception it returns 0, which looks the same as a condition that matched
				// nothing.
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return 0;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LiveComment GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from LiveComment ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only the first returned row is used. The method returns null when no row matches
				// or the query fails.
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					return DataRowToModel(ds.Tables[0].Rows[0]);
				}
				else
				{
					return null;
				}
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LiveComment DataRowToModel(DataRow row)
		{
			// A null row returns a new model with every property at its default value.
			BraveRel.Model.LiveComment model = new BraveRel.Model.LiveComment();
			if (row != null)
			{
				// DataRow values are DBNull rather than null for SQL NULLs. DBNull.ToString() is
				// empty, so the empty-string test skips parsing and the property keeps its
				// default.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["LiveId"] != null && row["LiveId"].ToString() != "")
				{
					model.LiveId = long.Parse(row["LiveId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				// Text columns have no empty-string test, so a NULL Content becomes "" rather than
				// staying null.
				if (row["Content"] != null)
				{
					model.Content = row["Content"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["CusWXHeadUrl"] != null)
				{
					model.CusWXHeadUrl = row["CusWXHeadUrl"].ToString();
				}
				if (row["CusHeadImg"] != null)
				{
					model.CusHeadImg = row["CusHeadImg"].ToString();
				}
				if (row["CusWXName"] != null)
				{
					model.CusWXName = row["CusWXName"].ToString();
				}
				if (row["CusMobile"] != null)
				{
					model.CusMobile = row["CusMobile"].ToString();
				}
				if (row["OrderSum"] != null && row["OrderSum"].ToString() != "")
				{
					model.OrderSum = decimal.Parse(row["OrderSum"].ToString());
				}
				if (row["IsCurCustComment"] != null && row["IsCurCustComment"].ToString() != "")
				{
					// The column may arrive as "1" or as "True", depending on how it was read. "1"
					// or any casing of "true" gives true. Any other non-empty text, such as "0" or
					// "False", gives false.
					if ((row["IsCurCustComment"].ToString() == "1") || (row["IsCurCustComment"].ToString().ToLower() == "true"))
					{
						model.IsCurCustComment = true;
					}
					else
					{
						model.IsCurCustComment = false;
					}
				}
			}
			return model;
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
				strSql.Append(" FROM LiveComment ");
				// An empty or whitespace-only strWhere returns every row. A null strWhere throws,
				// is caught, and returns null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
				// top of 0 or less leaves out TOP and returns all matching rows. For example, top
				// 10, fileNames "Id,Content", strWhere "LiveId = 3" and orderBy "Id desc" give
				// "select  top 10 Id,Content FROM LiveComment  where LiveId = 3 order by Id desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM LiveComment ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so orderBy must hold a valid sort expression.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Paging and the total count come entirely from GetListByPager, called with the
				// table name and all columns.
				return GetListByPager("LiveComment", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts must be assigned before returning because it is an out parameter. A
				// failed query reports zero rows and a null table.
				Counts = 0;
				return null;
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Same as the overload above, except that fldName chooses the returned columns
				// instead of "*".
				return GetListByPager("LiveComment", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod
	}
}
