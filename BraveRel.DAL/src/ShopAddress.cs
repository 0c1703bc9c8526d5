/*
 * Reads and writes rows of the ShopAddress table for the BraveRel.Model.ShopAddress entity. It
 * builds T-SQL text and hands it to helpers inherited from BaseDal: Exists, ExecuteSqlTran, Query
 * and GetListByPager. Single-row operations bind their values as SqlParameter objects, while the
 * list, bulk-delete and free-form update methods place caller-supplied SQL fragments straight into
 * the statement text. Each overload without a SqlTransaction forwards null for it. Each method
 * that builds a statement catches exceptions, passes them to
 * BraveRel.Comm.ExceptionHandler.HandleException and returns false, 0 or null, so callers see
 * failures only through those return values.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ShopAddress
	/// </summary>
	public class ShopAddress : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; how that becomes a connection is decided
		/// inside BaseDal.
		/// </summary>
		public ShopAddress() : base(null) { }
		/// <summary>
		/// Hands the caller's database name to BaseDal, so the inherited helpers run against that
		/// database.
		/// </summary>
		public ShopAddress(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				// The Id is bound as a BigInt parameter, and the inherited Exists helper's answer
				// is returned unchanged. Any exception yields false, so false can mean either "no
				// such row" or "the query failed".
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ShopAddress");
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
				strSql.Append("select count(1) from ShopAddress");
				// A blank or whitespace-only condition drops the WHERE clause, so the whole table
				// is counted. A null condition throws on Trim, which the catch turns into false.
				// The fragment is appended verbatim: "ShopName = N'A'" becomes "select count(1)
				// from ShopAddress where ShopName = N'A'".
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
		public virtual bool Add(BraveRel.Model.ShopAddress model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopAddress model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into ShopAddress(");
				strSql.Append("[ManufacturersId],[CustomerId],[ShopName],[Address],[Longitude],[Latitude],[Description]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@CustomerId,@ShopName,@Address,@Longitude,@Latitude,@Description");
				strSql.Append(") ");
				// The batch ends with select @@IDENTITY, but only ExecuteSqlTran's numeric result
				// is compared with zero. The new Id is never written back to the model, so a
				// caller that needs it must query for it.
				strSql.Append(";select @@IDENTITY");
				// Positions are fixed: 0 is ManufacturersId and 6 is Description. The indexes used
				// in the assignments below must follow this order, and each name must match a
				// placeholder in the INSERT text.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@Longitude", SqlDbType.NVarChar),
					new SqlParameter("@Latitude", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ShopName;
				parameters[3].Value = model.Address;
				parameters[4].Value = model.Longitude;
				parameters[5].Value = model.Latitude;
				parameters[6].Value = model.Description;
				// True only when ExecuteSqlTran's result is greater than zero. An exception is
				// logged and reported as false.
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
		public virtual bool Update(BraveRel.Model.ShopAddress model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopAddress model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Every column except Id is overwritten from the model, so properties the caller
				// never set replace the stored values with whatever the model holds.
				strSql.Append("update ShopAddress set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ShopName] = @ShopName , ");
				strSql.Append(" [Address] = @Address , ");
				strSql.Append(" [Longitude] = @Longitude , ");
				strSql.Append(" [Latitude] = @Latitude , ");
				strSql.Append(" [Description] = @Description ");
				strSql.Append(" where Id = @Id ");
				// @Id sits last, at index 7, and only selects the row to change.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@Longitude", SqlDbType.NVarChar),
					new SqlParameter("@Latitude", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ShopName;
				parameters[3].Value = model.Address;
				parameters[4].Value = model.Longitude;
				parameters[5].Value = model.Latitude;
				parameters[6].Value = model.Description;
				parameters[7].Value = model.Id;
				// False covers both "no row with this Id" and "the statement failed".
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
				// Both arguments are inserted as raw SQL. setAttSql "ShopName = N'x'" with where
				// "Id = 5" gives "UPDATE ShopAddress SET ShopName = N'x' WHERE Id = 5". An empty
				// where leaves a dangling WHERE, which is not valid T-SQL.
				string sqlStr = string.Format("UPDATE ShopAddress SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from ShopAddress ");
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
				strSql.Append("delete from ShopAddress ");
				// ids is a comma-separated list placed inside IN (...): "3,5,9" produces "delete
				// from ShopAddress  where Id in (3,5,9)". An empty string yields "in ()", which is
				// not valid T-SQL.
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
				strSql.Append("delete from ShopAddress ");
				// Unlike Exists and GetList, this always emits WHERE, so the caller must supply a
				// condition.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns ExecuteSqlTran's result directly as the affected-row count. The catch
				// also returns 0, so 0 means either nothing matched or the delete failed.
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
		public virtual BraveRel.Model.ShopAddress GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from ShopAddress ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only the first returned row is mapped. An empty result gives null, and so does
				// an exception.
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
		public virtual BraveRel.Model.ShopAddress DataRowToModel(DataRow row)
		{
			// A new model is returned even for a null row, with every property at its default.
			// There is no try block here, so a column missing from the row's table, or a value
			// that does not parse, throws to the caller.
			BraveRel.Model.ShopAddress model = new BraveRel.Model.ShopAddress();
			if (row != null)
			{
				// A database NULL arrives as DBNull, whose ToString is "". The empty-string test
				// therefore skips parsing and leaves the model's default for NULL numeric and GUID
				// columns.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				// String columns have no empty-string test, so a NULL becomes "" on the model
				// rather than null.
				if (row["ShopName"] != null)
				{
					model.ShopName = row["ShopName"].ToString();
				}
				if (row["Address"] != null)
				{
					model.Address = row["Address"].ToString();
				}
				if (row["Longitude"] != null)
				{
					model.Longitude = row["Longitude"].ToString();
				}
				if (row["Latitude"] != null)
				{
					model.Latitude = row["Latitude"].ToString();
				}
				if (row["Description"] != null)
				{
					model.Description = row["Description"].ToString();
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
				strSql.Append(" FROM ShopAddress ");
				// Applies the same blank-condition rule as Exists(string); a null strWhere is
				// caught and returns null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// Returns the first table of the DataSet from Query, or null after an exception.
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
				// A top of 0 or less omits TOP, so every matching row comes back. With top 10,
				// fileNames "Id,ShopName", an empty strWhere and orderBy "Id desc", the text is
				// "select  top 10 Id,ShopName FROM ShopAddress  order by Id desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM ShopAddress ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is appended unconditionally, so orderBy must be a non-empty sort
				// expression.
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
				// Paging and the total count come from GetListByPager, using "*" as the field
				// list.
				return GetListByPager("ShopAddress", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so the failure path sets Counts
				// to 0 alongside the null table.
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
				// Same as the previous overload, except the caller chooses the field list passed
				// to the pager.
				return GetListByPager("ShopAddress", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
