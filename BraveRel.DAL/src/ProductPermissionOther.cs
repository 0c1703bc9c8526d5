/*
 * Persists ProductPermissionOther rows, which tie a manufacturer and customer Guid to area, level
 * and item ids with their display names, and rebuilds BraveRel.Model.ProductPermissionOther
 * objects from query results. Typed SqlParameter arrays carry model values for Add, Update,
 * Delete, Exists and GetModel, whereas the overloads taking strings build SQL by concatenating the
 * caller's text. Methods without a transaction argument delegate with null, and all execution goes
 * through the inherited BaseDal helpers. Exceptions are swallowed after
 * ExceptionHandler.HandleException, with false, 0 or null returned in their place, so
 * DataRowToModel is the only method that lets an error escape.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductPermissionOther
	/// </summary>
	public class ProductPermissionOther : BaseDal
	{
		public ProductPermissionOther() : base(null) { }
		/// <summary>
		/// Passes the caller's dbname to BaseDal, whereas the parameterless constructor passes
		/// null.
		/// </summary>
		public ProductPermissionOther(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// The Guid is bound as a uniqueidentifier parameter, and the transaction, possibly
			// null, goes with it to BaseDal.Exists. Any exception turns into false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ProductPermissionOther");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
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
				strSql.Append("select count(1) from ProductPermissionOther");
				// A whitespace-only where means no filter. A null where throws in Trim and returns
				// false from the catch.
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
		public virtual bool Add(BraveRel.Model.ProductPermissionOther model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductPermissionOther model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into ProductPermissionOther(");
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[AreaId],[LevelId],[ItemId],[Type],[PermissionType],[AreaName],[LevelName],[CustomerName]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@AreaId,@LevelId,@ItemId,@Type,@PermissionType,@AreaName,@LevelName,@CustomerName");
				strSql.Append(") ");
				// The three name columns are NVarChar with no size, so SqlClient takes the length
				// from each value. Indices 8 to 10 below must stay aligned with their slots in
				// this array.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AreaId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@PermissionType", SqlDbType.Int,4),
					new SqlParameter("@AreaName", SqlDbType.NVarChar),
					new SqlParameter("@LevelName", SqlDbType.NVarChar),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.AreaId;
				parameters[4].Value = model.LevelId;
				parameters[5].Value = model.ItemId;
				parameters[6].Value = model.Type;
				parameters[7].Value = model.PermissionType;
				parameters[8].Value = model.AreaName;
				parameters[9].Value = model.LevelName;
				parameters[10].Value = model.CustomerName;
				// Succeeds only when ExecuteSqlTran reports a positive count, and a caught
				// exception gives false.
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
		public virtual bool Update(BraveRel.Model.ProductPermissionOther model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductPermissionOther model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// All ten non-key columns are rewritten from the model. Any field left at its
				// default, such as a zero AreaId, overwrites the stored value.
				strSql.Append("update ProductPermissionOther set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [AreaId] = @AreaId , ");
				strSql.Append(" [LevelId] = @LevelId , ");
				strSql.Append(" [ItemId] = @ItemId , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [PermissionType] = @PermissionType , ");
				strSql.Append(" [AreaName] = @AreaName , ");
				strSql.Append(" [LevelName] = @LevelName , ");
				strSql.Append(" [CustomerName] = @CustomerName ");
				strSql.Append(" where Id = @Id ");
				// The key parameter comes last, at index 10, matching the final assignment below.
				// Binding is by name, so its place in the SQL text does not matter.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AreaId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@PermissionType", SqlDbType.Int,4),
					new SqlParameter("@AreaName", SqlDbType.NVarChar),
					new SqlParameter("@LevelName", SqlDbType.NVarChar),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.AreaId;
				parameters[3].Value = model.LevelId;
				parameters[4].Value = model.ItemId;
				parameters[5].Value = model.Type;
				parameters[6].Value = model.PermissionType;
				parameters[7].Value = model.AreaName;
				parameters[8].Value = model.LevelName;
				parameters[9].Value = model.CustomerName;
				parameters[10].Value = model.Id;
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
				// The SET and WHERE text is spliced in as written. For example, "LevelName = N'x'"
				// and "AreaId = 3" yield UPDATE ProductPermissionOther SET LevelName = N'x' WHERE
				// AreaId = 3. An empty where leaves a bare WHERE.
				string sqlStr = string.Format("UPDATE ProductPermissionOther SET {0} WHERE {1}", setAttSql, where);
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
		public virtual bool Delete(Guid Id)
		{
			return Delete(Id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from ProductPermissionOther ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// False covers both a missing Id and a thrown exception.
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
				strSql.Append("delete from ProductPermissionOther ");
				// The IN list holds exactly what ids contains. Because Id is a uniqueidentifier,
				// each value needs its own single quotes, separated by commas.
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
				strSql.Append("delete from ProductPermissionOther ");
				// Returns the number of rows removed, with 0 also standing for a handled
				// exception.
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
		public virtual BraveRel.Model.ProductPermissionOther GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from ProductPermissionOther ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Query is called without a transaction. Only the first returned row is converted,
				// and null signals either no match or an error.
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
		public virtual BraveRel.Model.ProductPermissionOther DataRowToModel(DataRow row)
		{
			// No exception handling is done here, so a column absent from the row throws
			// ArgumentException to the caller.
			BraveRel.Model.ProductPermissionOther model = new BraveRel.Model.ProductPermissionOther();
			if (row != null)
			{
				// For value-type fields, DBNull.ToString() gives "", so NULL columns are skipped
				// and the field keeps its default.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["AreaId"] != null && row["AreaId"].ToString() != "")
				{
					model.AreaId = long.Parse(row["AreaId"].ToString());
				}
				if (row["LevelId"] != null && row["LevelId"].ToString() != "")
				{
					model.LevelId = long.Parse(row["LevelId"].ToString());
				}
				if (row["ItemId"] != null && row["ItemId"].ToString() != "")
				{
					model.ItemId = long.Parse(row["ItemId"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["PermissionType"] != null && row["PermissionType"].ToString() != "")
				{
					model.PermissionType = int.Parse(row["PermissionType"].ToString());
				}
				// The name columns are checked only against null, so a NULL column turns into an
				// empty string. For example, a NULL AreaName becomes "" on the model rather than
				// null.
				if (row["AreaName"] != null)
				{
					model.AreaName = row["AreaName"].ToString();
				}
				if (row["LevelName"] != null)
				{
					model.LevelName = row["LevelName"].ToString();
				}
				if (row["CustomerName"] != null)
				{
					model.CustomerName = row["CustomerName"].ToString();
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
				strSql.Append(" FROM ProductPermissionOther ");
				// Trimmed only to decide whether to add WHERE, and the text itself is appended
				// untrimmed.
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
				// A positive top adds TOP n, and zero or a negative value returns every matching
				// row. fileNames replaces the column list, so it must be a valid select list such
				// as "*".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM ProductPermissionOther ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// Always emitted, so an empty orderBy leaves the statement ending in a bare order
				// by.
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
				// Selects every column and leaves paging and the total count to
				// BaseDal.GetListByPager. On error, Counts is 0 and the table is null.
				return GetListByPager("ProductPermissionOther", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				// Like the previous overload, but fldName chooses the columns returned.
				return GetListByPager("ProductPermissionOther", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
