/*
 * Reads and writes rows of the WholeHouseImage table, where each row holds a WId, a saved name and
 * an original file name, an order index, a creation time and an image URL. SQL text is built per
 * call and run by helpers inherited from BaseDal, and each plain overload passes a null
 * transaction to an overload that takes one. Single-row operations bind typed parameters, while
 * the filter, SET and id-list overloads splice caller text into the statement. The methods that
 * run SQL catch every exception, hand it to ExceptionHandler.HandleException and return false, 0
 * or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WholeHouseImage
	/// </summary>
	public class WholeHouseImage : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the next constructor passes on a name given
		/// by the caller.
		/// </summary>
		public WholeHouseImage() : base(null) { }
		public WholeHouseImage(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with this Id through the inherited Exists helper, inside the transaction
			// if one is given. An exception yields false, the same result as a miss.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WholeHouseImage");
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
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WholeHouseImage");
				// A blank filter counts the whole table. A null filter throws in Trim, and the
				// catch returns false.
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
		public virtual bool Add(BraveRel.Model.WholeHouseImage model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WholeHouseImage model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into WholeHouseImage(");
				// The columns, the values, the parameter array and the index assignments must keep
				// the same order, so a new column needs all four edited together.
				strSql.Append("[WId],[SaveName],[OldName],[OrderIndex],[CreateTime],[ImgUrl]");
				strSql.Append(") values (");
				strSql.Append("@WId,@SaveName,@OldName,@OrderIndex,@CreateTime,@ImgUrl");
				strSql.Append(") ");
				// The identity selected here is not returned. Add reports only whether
				// ExecuteSqlTran's result exceeds zero, and model.Id stays unchanged.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@WId", SqlDbType.BigInt,8),
					new SqlParameter("@SaveName", SqlDbType.NVarChar),
					new SqlParameter("@OldName", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ImgUrl", SqlDbType.NVarChar)};
				parameters[0].Value = model.WId;
				parameters[1].Value = model.SaveName;
				parameters[2].Value = model.OldName;
				parameters[3].Value = model.OrderIndex;
				// DateTime.MinValue, the default of an unset DateTime, lies below the SQL Server
				// datetime range, so it is stored as NULL.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[4].Value = model.CreateTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.ImgUrl;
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
		public virtual bool Update(BraveRel.Model.WholeHouseImage model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WholeHouseImage model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update keeps the stored creation time
				// while the other five columns are overwritten from the model.
				strSql.Append("update WholeHouseImage set ");
				strSql.Append(" [WId] = @WId , ");
				strSql.Append(" [SaveName] = @SaveName , ");
				strSql.Append(" [OldName] = @OldName , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [ImgUrl] = @ImgUrl ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@WId", SqlDbType.BigInt,8),
					new SqlParameter("@SaveName", SqlDbType.NVarChar),
					new SqlParameter("@OldName", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.WId;
				parameters[1].Value = model.SaveName;
				parameters[2].Value = model.OldName;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.ImgUrl;
				// Id binds only to the WHERE clause. If no row matches, nothing is updated and
				// false is returned.
				parameters[5].Value = model.Id;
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
				// Caller text is formatted in unchanged, so "OrderIndex = 0" and "WId = 12" give
				// "UPDATE WholeHouseImage SET OrderIndex = 0 WHERE WId = 12". An empty where
				// leaves a bare WHERE that fails, and the method returns false.
				string sqlStr = string.Format("UPDATE WholeHouseImage SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from WholeHouseImage ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// A missing Id and a failed delete both return false.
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
				strSql.Append("delete from WholeHouseImage ");
				// ids must be a comma-separated list such as "3,8", which gives "where Id in
				// (3,8)". An empty list leaves "in ()", which fails and returns false.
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
				strSql.Append("delete from WholeHouseImage ");
				// There is no blank check here, so an empty where leaves a bare WHERE that fails,
				// and 0 is returned.
				strSql.Append(string.Format(" where {0} ", where));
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
		public virtual BraveRel.Model.WholeHouseImage GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from WholeHouseImage ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only the first row of the first table is mapped. No row, or an exception, gives
				// null.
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
		public virtual BraveRel.Model.WholeHouseImage DataRowToModel(DataRow row)
		{
			// Fills only the fields whose column is not NULL, since DBNull.ToString is "". A null
			// row yields an empty model rather than null.
			BraveRel.Model.WholeHouseImage model = new BraveRel.Model.WholeHouseImage();
			if (row != null)
			{
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				// Every column named here must be present in the row. A table from GetList with a
				// reduced column list makes this method throw, and it has no catch of its own.
				if (row["WId"] != null && row["WId"].ToString() != "")
				{
					model.WId = long.Parse(row["WId"].ToString());
				}
				// Text columns have no empty check, so a NULL value becomes "" rather than null.
				if (row["SaveName"] != null)
				{
					model.SaveName = row["SaveName"].ToString();
				}
				if (row["OldName"] != null)
				{
					model.OldName = row["OldName"].ToString();
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// The time is parsed back from its text form using the current culture.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["ImgUrl"] != null)
				{
					model.ImgUrl = row["ImgUrl"].ToString();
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
				strSql.Append(" FROM WholeHouseImage ");
				// A blank filter returns all rows. The result is the first table of the DataSet
				// from Query.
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
				// A top of 0 or less omits TOP. For example, top 10, fileNames "ImgUrl", filter
				// "WId = 12" and orderBy "OrderIndex" give "select  top 10 ImgUrl FROM
				// WholeHouseImage  where WId = 12 order by OrderIndex". orderBy is always
				// appended, so it must not be empty.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM WholeHouseImage ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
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
				// Paging and the total count come from the inherited GetListByPager over all
				// columns. The catch sets Counts to 0, so the out parameter is always assigned.
				return GetListByPager("WholeHouseImage", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
				// Follows the same paging path, with the selected columns given by fldName.
				return GetListByPager("WholeHouseImage", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
