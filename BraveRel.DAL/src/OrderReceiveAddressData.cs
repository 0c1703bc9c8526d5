/*
 * Reads and writes rows of the OrderReceiveAddressData table through the inherited BaseDal helpers
 * Exists, ExecuteSqlTran, Query and GetListByPager. Each write method has an overload without a
 * transaction that forwards null as the SqlTransaction to the overload that builds the SQL, so
 * each statement is written only once. Single-row methods bind typed SqlParameter values keyed on
 * the bigint Id, while the filter, batch and list methods splice caller-supplied SQL text into the
 * statement. Each method that builds or runs SQL catches exceptions, passes them to
 * ExceptionHandler.HandleException and returns false, 0 or null instead. GetModel relies on
 * DataRowToModel to turn a result row into a model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:OrderReceiveAddressData
	/// </summary>
	public class OrderReceiveAddressData : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to the BaseDal constructor; the next overload passes
		/// the caller's name through unchanged.
		/// </summary>
		public OrderReceiveAddressData() : base(null) { }
		public OrderReceiveAddressData(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
			// Counts the rows whose bigint Id matches and lets the inherited Exists(sql,
			// parameters) turn that count into the result; any exception is logged through
			// HandleException and reported as false, the same value as "not found".
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from OrderReceiveAddressData");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				return Exists(strSql.ToString(), parameters);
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
				strSql.Append("select count(1) from OrderReceiveAddressData");
				// A null where throws here and ends up as false through the catch; an empty or
				// whitespace-only where drops the filter, so the count covers the whole table.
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
		public virtual bool Add(BraveRel.Model.OrderReceiveAddressData model)
		{
			// Forwards null as the transaction, so the insert text and its parameters live only in
			// the overload below.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.OrderReceiveAddressData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into OrderReceiveAddressData(");
				// Id is not in the column list, so its value is never taken from model.Id.
				strSql.Append("[OrderId],[ReceiveAddressCustomerId],[Name],[Province],[ProvinceName],[City],[CityName],[Area],[AreaName],[Address],[Consignee],[Phone],[Telephone],[CreateTime]");
				strSql.Append(") values (");
				strSql.Append("@OrderId,@ReceiveAddressCustomerId,@Name,@Province,@ProvinceName,@City,@CityName,@Area,@AreaName,@Address,@Consignee,@Phone,@Telephone,@CreateTime");
				strSql.Append(") ");
				// The appended select @@IDENTITY yields the new key, but the method only compares
				// the ExecuteSqlTran result with zero, so the key is neither handed back to the
				// caller nor stored on model.
				strSql.Append(";select @@IDENTITY");
				// Values are assigned by array index below, so this array's order must match those
				// assignments; adding a column means changing the column list, the values list,
				// this array and the index assignments together.
				SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ReceiveAddressCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@ProvinceName", SqlDbType.NVarChar),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@CityName", SqlDbType.NVarChar),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@AreaName", SqlDbType.NVarChar),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@Consignee", SqlDbType.NVarChar),
					new SqlParameter("@Phone", SqlDbType.NVarChar),
					new SqlParameter("@Telephone", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
				parameters[0].Value = model.OrderId;
				parameters[1].Value = model.ReceiveAddressCustomerId;
				parameters[2].Value = model.Name;
				parameters[3].Value = model.Province;
				parameters[4].Value = model.ProvinceName;
				parameters[5].Value = model.City;
				parameters[6].Value = model.CityName;
				parameters[7].Value = model.Area;
				parameters[8].Value = model.AreaName;
				parameters[9].Value = model.Address;
				parameters[10].Value = model.Consignee;
				parameters[11].Value = model.Phone;
				parameters[12].Value = model.Telephone;
				// DateTime.MinValue is read as "not set": a model whose CreateTime was never
				// assigned holds default(DateTime), which equals MinValue, so NULL is written
				// instead of a year-0001 date that the SQL DateTime type, starting in 1753, cannot
				// hold.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[13].Value = model.CreateTime;
				}
				else
				{
					parameters[13].Value = DBNull.Value;
				}
				// A positive result from ExecuteSqlTran counts as success; zero or an exception
				// yields false.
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
		public virtual bool Update(BraveRel.Model.OrderReceiveAddressData model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.OrderReceiveAddressData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update keeps the stored creation time
				// whatever model.CreateTime holds.
				strSql.Append("update OrderReceiveAddressData set ");
				strSql.Append(" [OrderId] = @OrderId , ");
				strSql.Append(" [ReceiveAddressCustomerId] = @ReceiveAddressCustomerId , ");
				strSql.Append(" [Name] = @Name , ");
				strSql.Append(" [Province] = @Province , ");
				strSql.Append(" [ProvinceName] = @ProvinceName , ");
				strSql.Append(" [City] = @City , ");
				strSql.Append(" [CityName] = @CityName , ");
				strSql.Append(" [Area] = @Area , ");
				strSql.Append(" [AreaName] = @AreaName , ");
				strSql.Append(" [Address] = @Address , ");
				strSql.Append(" [Consignee] = @Consignee , ");
				strSql.Append(" [Phone] = @Phone , ");
				strSql.Append(" [Telephone] = @Telephone ");
				strSql.Append(" where Id = @Id ");
				// @Id comes last and only feeds the WHERE clause; its index 13 must stay in step
				// with the assignment of model.Id below.
				SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ReceiveAddressCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@ProvinceName", SqlDbType.NVarChar),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@CityName", SqlDbType.NVarChar),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@AreaName", SqlDbType.NVarChar),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@Consignee", SqlDbType.NVarChar),
					new SqlParameter("@Phone", SqlDbType.NVarChar),
					new SqlParameter("@Telephone", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.OrderId;
				parameters[1].Value = model.ReceiveAddressCustomerId;
				parameters[2].Value = model.Name;
				parameters[3].Value = model.Province;
				parameters[4].Value = model.ProvinceName;
				parameters[5].Value = model.City;
				parameters[6].Value = model.CityName;
				parameters[7].Value = model.Area;
				parameters[8].Value = model.AreaName;
				parameters[9].Value = model.Address;
				parameters[10].Value = model.Consignee;
				parameters[11].Value = model.Phone;
				parameters[12].Value = model.Telephone;
				parameters[13].Value = model.Id;
				// When no row has model.Id the result is zero and the method returns false, the
				// same value a failed statement gives.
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
				// Both fragments are inserted verbatim; for example setAttSql "[Phone] = '123'"
				// with where "Id = 5" gives "UPDATE OrderReceiveAddressData SET [Phone] = '123'
				// WHERE Id = 5". The WHERE keyword is always written, so an empty where makes the
				// statement fail and the method return false.
				string sqlStr = string.Format("UPDATE OrderReceiveAddressData SET {0} WHERE {1}", setAttSql, where);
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
			// Forwards null as the transaction to the overload that holds the DELETE.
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
				strSql.Append("delete from OrderReceiveAddressData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Returns true only when at least one row with this Id was removed.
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
				strSql.Append("delete from OrderReceiveAddressData ");
				// ids is placed into the IN list as written, so it must be a comma-separated list
				// of numbers: "3,7,9" gives "where Id in (3,7,9)"; the result is true if any of
				// them was deleted, even when others did not exist.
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
				strSql.Append("delete from OrderReceiveAddressData ");
				// Unlike the other deletes this returns the raw count from ExecuteSqlTran, so
				// callers can see how many rows went; a failure also returns 0, which looks the
				// same as matching nothing.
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
		public virtual BraveRel.Model.OrderReceiveAddressData GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from OrderReceiveAddressData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only the first row of the first table is mapped; an empty result returns null,
				// as does any exception.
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
		public virtual BraveRel.Model.OrderReceiveAddressData DataRowToModel(DataRow row)
		{
			// A null row yields a model with default field values rather than null; no exception
			// is caught here, so callers must handle parse or column errors themselves.
			BraveRel.Model.OrderReceiveAddressData model = new BraveRel.Model.OrderReceiveAddressData();
			if (row != null)
			{
				// A database NULL arrives as DBNull, whose ToString() is empty, so the
				// empty-string test is what skips NULL numeric and date columns and leaves the
				// model default; a column absent from the row throws, which GetModel's catch turns
				// into null.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					// Values are parsed back from their text form, e.g. a bigint 42 becomes "42"
					// and then 42.
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["OrderId"] != null && row["OrderId"].ToString() != "")
				{
					model.OrderId = long.Parse(row["OrderId"].ToString());
				}
				if (row["ReceiveAddressCustomerId"] != null && row["ReceiveAddressCustomerId"].ToString() != "")
				{
					model.ReceiveAddressCustomerId = Guid.Parse(row["ReceiveAddressCustomerId"].ToString());
				}
				// Text columns have no empty-string test, so a NULL Name becomes "" in the model
				// rather than null.
				if (row["Name"] != null)
				{
					model.Name = row["Name"].ToString();
				}
				if (row["Province"] != null && row["Province"].ToString() != "")
				{
					model.Province = int.Parse(row["Province"].ToString());
				}
				if (row["ProvinceName"] != null)
				{
					model.ProvinceName = row["ProvinceName"].ToString();
				}
				if (row["City"] != null && row["City"].ToString() != "")
				{
					model.City = int.Parse(row["City"].ToString());
				}
				if (row["CityName"] != null)
				{
					model.CityName = row["CityName"].ToString();
				}
				if (row["Area"] != null && row["Area"].ToString() != "")
				{
					model.Area = int.Parse(row["Area"].ToString());
				}
				if (row["AreaName"] != null)
				{
					model.AreaName = row["AreaName"].ToString();
				}
				if (row["Address"] != null)
				{
					model.Address = row["Address"].ToString();
				}
				if (row["Consignee"] != null)
				{
					model.Consignee = row["Consignee"].ToString();
				}
				if (row["Phone"] != null)
				{
					model.Phone = row["Phone"].ToString();
				}
				if (row["Telephone"] != null)
				{
					model.Telephone = row["Telephone"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// The date goes through text and back using the current culture's default
					// format, so both steps see the same culture.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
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
				strSql.Append(" FROM OrderReceiveAddressData ");
				// A null strWhere throws and returns null through the catch; an empty or blank one
				// returns every row.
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
				// A top of zero or less omits TOP and returns every matching row; top 10,
				// fileNames "Id,Name", strWhere "OrderId = 8" and orderBy "Id desc" build "select
				// top 10 Id,Name FROM OrderReceiveAddressData  where OrderId = 8 order by Id
				// desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM OrderReceiveAddressData ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so an empty orderBy makes the statement fail and
				// the method return null.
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
				// Paging and the total count are left to the inherited GetListByPager over all
				// columns; pageSize and pageIndex are passed through unchanged.
				return GetListByPager("OrderReceiveAddressData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				// Same paging as above, except fldName chooses the selected columns instead of *.
				return GetListByPager("OrderReceiveAddressData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
