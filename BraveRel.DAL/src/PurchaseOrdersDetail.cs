/*
 * Reads and writes rows of the PurchaseOrdersDetail table, keyed by a Guid Id, using SQL built
 * here and run through members inherited from BaseDal. Write methods come in pairs where the
 * transaction-less overload forwards null, so several detail writes can share a caller's
 * SqlTransaction. Typed parameters carry model values for single-row work, while the filter,
 * id-list and paging methods splice caller text into the SQL. Single-row reads go through
 * DataRowToModel, which is public and can equally convert rows returned by GetList. Apart from
 * DataRowToModel, failures in these methods are caught, passed to ExceptionHandler.HandleException
 * and turned into false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:PurchaseOrdersDetail
	/// </summary>
	public class PurchaseOrdersDetail : BaseDal
	{
		public PurchaseOrdersDetail() : base(null) { }
		public PurchaseOrdersDetail(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try
			{
				// Counts rows with the given Guid and lets the inherited Exists overload decide
				// the result; tran is forwarded as given and is null by default.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from PurchaseOrdersDetail");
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
				strSql.Append("select count(1) from PurchaseOrdersDetail");
				// where is appended verbatim; blank text counts every detail row, and a null where
				// makes Trim throw, which ends as false.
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
		public virtual bool Add(BraveRel.Model.PurchaseOrdersDetail model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.PurchaseOrdersDetail model, SqlTransaction tran)
		{
			try
			{
				// No field is converted to NULL here: every model value, including the Guid Id, is
				// bound exactly as it is, so the caller supplies the key.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into PurchaseOrdersDetail(");
				strSql.Append("[Id],[POId],[OrderNo],[ProductId],[Qty],[UnitId],[UnitName],[Price],[CostPrice],[MarketPrice],[MinUnitQty],[MinUnitID],[MinUnitName],[MinUnitPrice],[MultiUnitConversion],[Remark],[PONo]");
				strSql.Append(") values (");
				strSql.Append("@Id,@POId,@OrderNo,@ProductId,@Qty,@UnitId,@UnitName,@Price,@CostPrice,@MarketPrice,@MinUnitQty,@MinUnitID,@MinUnitName,@MinUnitPrice,@MultiUnitConversion,@Remark,@PONo");
				strSql.Append(") ");
				// The NVarChar parameters are created without a size, so ADO.NET takes the length
				// from each assigned value.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@POId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@CostPrice", SqlDbType.Decimal,9),
					new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@MinUnitQty", SqlDbType.Decimal,9),
					new SqlParameter("@MinUnitID", SqlDbType.BigInt,8),
					new SqlParameter("@MinUnitName", SqlDbType.NVarChar),
					new SqlParameter("@MinUnitPrice", SqlDbType.Decimal,9),
					new SqlParameter("@MultiUnitConversion", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@PONo", SqlDbType.NVarChar)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.POId;
				parameters[2].Value = model.OrderNo;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.Qty;
				parameters[5].Value = model.UnitId;
				parameters[6].Value = model.UnitName;
				parameters[7].Value = model.Price;
				parameters[8].Value = model.CostPrice;
				parameters[9].Value = model.MarketPrice;
				parameters[10].Value = model.MinUnitQty;
				parameters[11].Value = model.MinUnitID;
				parameters[12].Value = model.MinUnitName;
				parameters[13].Value = model.MinUnitPrice;
				parameters[14].Value = model.MultiUnitConversion;
				parameters[15].Value = model.Remark;
				parameters[16].Value = model.PONo;
				// True means ExecuteSqlTran reported at least one affected row.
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
		public virtual bool Update(BraveRel.Model.PurchaseOrdersDetail model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PurchaseOrdersDetail model, SqlTransaction tran)
		{
			try
			{
				// Sets every column except Id, which appears only in the WHERE clause, so a row's
				// key cannot change through this method; false means no row had model.Id or a
				// failure was handled.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update PurchaseOrdersDetail set ");
				strSql.Append(" [POId] = @POId , ");
				strSql.Append(" [OrderNo] = @OrderNo , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [Qty] = @Qty , ");
				strSql.Append(" [UnitId] = @UnitId , ");
				strSql.Append(" [UnitName] = @UnitName , ");
				strSql.Append(" [Price] = @Price , ");
				strSql.Append(" [CostPrice] = @CostPrice , ");
				strSql.Append(" [MarketPrice] = @MarketPrice , ");
				strSql.Append(" [MinUnitQty] = @MinUnitQty , ");
				strSql.Append(" [MinUnitID] = @MinUnitID , ");
				strSql.Append(" [MinUnitName] = @MinUnitName , ");
				strSql.Append(" [MinUnitPrice] = @MinUnitPrice , ");
				strSql.Append(" [MultiUnitConversion] = @MultiUnitConversion , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [PONo] = @PONo ");
				strSql.Append(" where Id = @Id ");
				// @Id sits last in the array, so the assignments below follow the SET list in
				// order and index 16 holds the key.
				SqlParameter[] parameters = {
					new SqlParameter("@POId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@CostPrice", SqlDbType.Decimal,9),
					new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@MinUnitQty", SqlDbType.Decimal,9),
					new SqlParameter("@MinUnitID", SqlDbType.BigInt,8),
					new SqlParameter("@MinUnitName", SqlDbType.NVarChar),
					new SqlParameter("@MinUnitPrice", SqlDbType.Decimal,9),
					new SqlParameter("@MultiUnitConversion", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@PONo", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.POId;
				parameters[1].Value = model.OrderNo;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.Qty;
				parameters[4].Value = model.UnitId;
				parameters[5].Value = model.UnitName;
				parameters[6].Value = model.Price;
				parameters[7].Value = model.CostPrice;
				parameters[8].Value = model.MarketPrice;
				parameters[9].Value = model.MinUnitQty;
				parameters[10].Value = model.MinUnitID;
				parameters[11].Value = model.MinUnitName;
				parameters[12].Value = model.MinUnitPrice;
				parameters[13].Value = model.MultiUnitConversion;
				parameters[14].Value = model.Remark;
				parameters[15].Value = model.PONo;
				parameters[16].Value = model.Id;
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
				// Both fragments are placed verbatim, e.g. setAttSql "Qty=5" and where "POId=12"
				// give "UPDATE PurchaseOrdersDetail SET Qty=5 WHERE POId=12", and the result is
				// true if any row changed. This uses the ExecuteSqlTran overload that takes no
				// parameter array.
				string sqlStr = string.Format("UPDATE PurchaseOrdersDetail SET {0} WHERE {1}", setAttSql, where);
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
				// Removes the row with this Guid; false covers both a missing row and a handled
				// failure.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from PurchaseOrdersDetail ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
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
				strSql.Append("delete from PurchaseOrdersDetail ");
				// Id is a uniqueidentifier and ids is pasted into IN (...) unchanged, so each
				// entry must be a quoted Guid literal, with entries separated by commas.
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
				strSql.Append("delete from PurchaseOrdersDetail ");
				// Returns the affected count, e.g. where "POId=12" matching three lines gives 3; 0
				// is also the result of a handled exception.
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
		public virtual BraveRel.Model.PurchaseOrdersDetail GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Selects * and relies on DataRowToModel, so every column it reads must exist in
				// the table, or the lookup throws inside the try and returns null.
				strSql.Append("select * from PurchaseOrdersDetail ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Both a missing row and a handled error give null.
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
		public virtual BraveRel.Model.PurchaseOrdersDetail DataRowToModel(DataRow row)
		{
			// This method has no try/catch, so a missing column or an unparsable value throws to
			// the caller; GetModel catches it, but direct callers must.
			BraveRel.Model.PurchaseOrdersDetail model = new BraveRel.Model.PurchaseOrdersDetail();
			// A null row yields an empty model with default field values rather than null.
			if (row != null)
			{
				// DataRow returns DBNull for a NULL column, never null, so the effective guard is
				// the empty-string test: DBNull's text is empty, and the Guid or numeric field
				// keeps its default.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["POId"] != null && row["POId"].ToString() != "")
				{
					model.POId = long.Parse(row["POId"].ToString());
				}
				if (row["OrderNo"] != null && row["OrderNo"].ToString() != "")
				{
					model.OrderNo = long.Parse(row["OrderNo"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				// Decimals are parsed from their text with the current culture, the same culture
				// ToString used to produce it.
				if (row["Qty"] != null && row["Qty"].ToString() != "")
				{
					model.Qty = decimal.Parse(row["Qty"].ToString());
				}
				if (row["UnitId"] != null && row["UnitId"].ToString() != "")
				{
					model.UnitId = long.Parse(row["UnitId"].ToString());
				}
				// String columns have only the null check, so a NULL UnitName becomes an empty
				// string.
				if (row["UnitName"] != null)
				{
					model.UnitName = row["UnitName"].ToString();
				}
				if (row["Price"] != null && row["Price"].ToString() != "")
				{
					model.Price = decimal.Parse(row["Price"].ToString());
				}
				if (row["CostPrice"] != null && row["CostPrice"].ToString() != "")
				{
					model.CostPrice = decimal.Parse(row["CostPrice"].ToString());
				}
				if (row["MarketPrice"] != null && row["MarketPrice"].ToString() != "")
				{
					model.MarketPrice = decimal.Parse(row["MarketPrice"].ToString());
				}
				if (row["MinUnitQty"] != null && row["MinUnitQty"].ToString() != "")
				{
					model.MinUnitQty = decimal.Parse(row["MinUnitQty"].ToString());
				}
				if (row["MinUnitID"] != null && row["MinUnitID"].ToString() != "")
				{
					model.MinUnitID = long.Parse(row["MinUnitID"].ToString());
				}
				if (row["MinUnitName"] != null)
				{
					model.MinUnitName = row["MinUnitName"].ToString();
				}
				if (row["MinUnitPrice"] != null && row["MinUnitPrice"].ToString() != "")
				{
					model.MinUnitPrice = decimal.Parse(row["MinUnitPrice"].ToString());
				}
				if (row["MultiUnitConversion"] != null && row["MultiUnitConversion"].ToString() != "")
				{
					model.MultiUnitConversion = decimal.Parse(row["MultiUnitConversion"].ToString());
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["PONo"] != null)
				{
					model.PONo = row["PONo"].ToString();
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
				strSql.Append(" FROM PurchaseOrdersDetail ");
				// A blank filter returns every row and column; otherwise strWhere follows WHERE
				// verbatim. Only the first table of the result is returned.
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
				// A top of zero or less leaves out TOP; e.g. top 5, fileNames "ProductId,Qty",
				// strWhere "POId=12", orderBy "OrderNo" builds "select  top 5 ProductId,Qty FROM
				// PurchaseOrdersDetail  where POId=12 order by OrderNo". orderBy is always
				// appended, so it must not be empty.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM PurchaseOrdersDetail ");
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
				// Unlike the PurchaseOrders paging method, strWhere reaches GetListByPager without
				// any keyword filtering, and that call fills Counts.
				return GetListByPager("PurchaseOrdersDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be set on this path too, so a failure
				// reports 0 with a null table.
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
				// fldName replaces "*" as the selected column list, e.g. "Id,Qty".
				return GetListByPager("PurchaseOrdersDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
