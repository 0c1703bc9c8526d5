/*
 * Reads and writes the WarehouseData table for BraveRel.Model.WarehouseData. SQL text is assembled
 * here and executed through the inherited BaseDal members Exists, ExecuteSqlTran, Query and
 * GetListByPager. Keyed operations bind id and field values as typed parameters, while where, set
 * and id-list arguments are spliced into the SQL as raw text. Row-to-object conversion lives in
 * the public DataRowToModel, which GetModel calls and which can also be applied to rows returned
 * by the GetList overloads. Each method that builds SQL catches any exception, reports it to
 * ExceptionHandler.HandleException and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WarehouseData
	/// </summary>
	public class WarehouseData : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the next constructor forwards a name chosen
		/// by the caller.
		/// </summary>
		public WarehouseData() : base(null) { }
		public WarehouseData(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long id, SqlTransaction tran = null)
		{
			try
			{
				// id is bound as BigInt, and the optional tran is passed through to the base
				// Exists. An exception yields false, the same as a missing row.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WarehouseData");
				strSql.Append(" where id = @id ");
				SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8) };
				parameters[0].Value = id;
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
				strSql.Append("select count(1) from WarehouseData");
				// A blank condition counts all rows. A null condition throws at Trim and is turned
				// into false by the catch.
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
		public virtual bool Add(BraveRel.Model.WarehouseData model)
		{
			// Forwards a null transaction to the overload below.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WarehouseData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into WarehouseData(");
				strSql.Append("[manufacturersId],[name],[warehouseNo],[address],[isDefault],[release]");
				strSql.Append(") values (");
				strSql.Append("@manufacturersId,@name,@warehouseNo,@address,@isDefault,@release");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				// The NVarChar parameters have no size, so SqlClient derives one from each value.
				// manufacturersId is a BigInt here, unlike the Guid used for the template table.
				SqlParameter[] parameters = {
					new SqlParameter("@manufacturersId", SqlDbType.BigInt,8),
					new SqlParameter("@name", SqlDbType.NVarChar),
					new SqlParameter("@warehouseNo", SqlDbType.NVarChar),
					new SqlParameter("@address", SqlDbType.NVarChar),
					new SqlParameter("@isDefault", SqlDbType.Bit,1),
					new SqlParameter("@release", SqlDbType.Bit,1)};
				parameters[0].Value = model.manufacturersId;
				parameters[1].Value = model.name;
				parameters[2].Value = model.warehouseNo;
				parameters[3].Value = model.address;
				parameters[4].Value = model.isDefault;
				parameters[5].Value = model.release;
				// True only when the count returned by ExecuteSqlTran is above zero.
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
		public virtual bool Update(BraveRel.Model.WarehouseData model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WarehouseData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// All six fields are overwritten from the model, so an unchanged field must still
				// carry its stored value.
				strSql.Append("update WarehouseData set ");
				strSql.Append(" [manufacturersId] = @manufacturersId , ");
				strSql.Append(" [name] = @name , ");
				strSql.Append(" [warehouseNo] = @warehouseNo , ");
				strSql.Append(" [address] = @address , ");
				strSql.Append(" [isDefault] = @isDefault , ");
				strSql.Append(" [release] = @release ");
				strSql.Append(" where id = @id ");
				SqlParameter[] parameters = {
					new SqlParameter("@manufacturersId", SqlDbType.BigInt,8),
					new SqlParameter("@name", SqlDbType.NVarChar),
					new SqlParameter("@warehouseNo", SqlDbType.NVarChar),
					new SqlParameter("@address", SqlDbType.NVarChar),
					new SqlParameter("@isDefault", SqlDbType.Bit,1),
					new SqlParameter("@release", SqlDbType.Bit,1),
					new SqlParameter("@id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.manufacturersId;
				parameters[1].Value = model.name;
				parameters[2].Value = model.warehouseNo;
				parameters[3].Value = model.address;
				parameters[4].Value = model.isDefault;
				parameters[5].Value = model.release;
				// @id is added last, which is fine because SqlClient binds by parameter name
				// rather than position.
				parameters[6].Value = model.id;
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
				// For example, setAttSql "isDefault=0" with where "manufacturersId=12" clears the
				// default flag on all of that owner's rows. Both strings are raw SQL, and an empty
				// where makes the statement fail and return false.
				string sqlStr = string.Format("UPDATE WarehouseData SET {0} WHERE {1}", setAttSql, where);
				// Uses the ExecuteSqlTran overload without a parameter array, since no values are
				// bound.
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
		public virtual bool Delete(long id)
		{
			return Delete(id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(long id, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from WarehouseData ");
				strSql.Append(" where id = @id ");
				SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8) };
				parameters[0].Value = id;
				// False when no row has this id, as well as on error.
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
				strSql.Append("delete from WarehouseData ");
				// ids is a comma-separated list, e.g. "4,9" gives where id in (4,9). An empty list
				// yields in (), which fails and returns false.
				strSql.Append(" where id in (" + ids + ")  ");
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
				strSql.Append("delete from WarehouseData ");
				// The condition is required, because where is always emitted. The count from
				// ExecuteSqlTran is returned, or 0 on error.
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
		public virtual BraveRel.Model.WarehouseData GetModel(long id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from WarehouseData ");
				strSql.Append(" where id = @id ");
				SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8) };
				parameters[0].Value = id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// An empty result gives null, the same as an exception.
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
		public virtual BraveRel.Model.WarehouseData DataRowToModel(DataRow row)
		{
			// A null row returns a model holding only defaults rather than null.
			BraveRel.Model.WarehouseData model = new BraveRel.Model.WarehouseData();
			if (row != null)
			{
				// A NULL column comes back as DBNull, which passes the != null test but has empty
				// ToString. The empty-text check is what skips the parse.
				if (row["id"] != null && row["id"].ToString() != "")
				{
					// long.Parse throws on non-numeric text, and this method has no catch, so the
					// exception reaches the caller; GetModel catches it there.
					model.id = long.Parse(row["id"].ToString());
				}
				if (row["manufacturersId"] != null && row["manufacturersId"].ToString() != "")
				{
					model.manufacturersId = long.Parse(row["manufacturersId"].ToString());
				}
				// String columns are copied whenever present, so a NULL becomes an empty string.
				if (row["name"] != null)
				{
					model.name = row["name"].ToString();
				}
				if (row["warehouseNo"] != null)
				{
					model.warehouseNo = row["warehouseNo"].ToString();
				}
				if (row["address"] != null)
				{
					model.address = row["address"].ToString();
				}
				if (row["isDefault"] != null && row["isDefault"].ToString() != "")
				{
					// A bit column reads as a bool whose ToString is "True" or "False", so the
					// lower-case compare maps True to true. Text "1" also counts as true, and any
					// other non-empty value, such as "0", gives false.
					if ((row["isDefault"].ToString() == "1") || (row["isDefault"].ToString().ToLower() == "true"))
					{
						model.isDefault = true;
					}
					else
					{
						model.isDefault = false;
					}
				}
				// An empty or NULL release leaves the model's default value.
				if (row["release"] != null && row["release"].ToString() != "")
				{
					if ((row["release"].ToString() == "1") || (row["release"].ToString().ToLower() == "true"))
					{
						model.release = true;
					}
					else
					{
						model.release = false;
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
				strSql.Append(" FROM WarehouseData ");
				// A blank strWhere returns the whole table; null is returned on failure.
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
				// A top of zero or less omits TOP, so every matching row is returned.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM WarehouseData ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is always appended and must not be empty, or the query fails and null is
				// returned.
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
				// Paging and the total count come from GetListByPager over all columns.
				return GetListByPager("WarehouseData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be assigned before returning, so Counts becomes 0 on
				// failure.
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
				// Like the overload above, but selects the columns named in fldName instead of *.
				return GetListByPager("WarehouseData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
