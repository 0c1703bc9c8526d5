/*
 * Reads and writes rows of the SupplierStockOutDetail table as
 * BraveRel.Model.SupplierStockOutDetail objects, through the same BaseDal helpers that
 * SupplierStockOut uses. Every overload without a transaction argument forwards a null
 * SqlTransaction to its transactional twin, so a caller can group detail writes with other writes
 * only by passing the transaction. Row-to-object conversion lives in DataRowToModel, which
 * GetModel applies to the first matching row and which callers can also apply to rows returned by
 * GetList. Every database path catches exceptions, reports them to BraveRel.Comm.ExceptionHandler
 * and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SupplierStockOutDetail
	/// </summary>
	public class SupplierStockOutDetail : BaseDal
	{
		public SupplierStockOutDetail() : base(null) { }
		public SupplierStockOutDetail(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from SupplierStockOutDetail");
				// The lookup uses a typed @Id parameter, and the optional transaction is handed to
				// the base Exists helper together with the count query.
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
				strSql.Append("select count(1) from SupplierStockOutDetail");
				// A blank condition drops the WHERE clause and counts the whole table. A null
				// condition throws at Trim, and the catch returns false.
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
		public virtual bool Add(BraveRel.Model.SupplierStockOutDetail model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierStockOutDetail model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into SupplierStockOutDetail(");
				// The 11 bracketed columns pair by position with the 11 values below, so both
				// lists must change together.
				strSql.Append("[Id],[BillId],[RowNo],[RoomId],[OrderId],[ProductId],[SpectId],[Qty],[Price],[Remark],[StockInDetailId]");
				strSql.Append(") values (");
				strSql.Append("@Id,@BillId,@RowNo,@RoomId,@OrderId,@ProductId,@SpectId,@Qty,@Price,@Remark,@StockInDetailId");
				strSql.Append(") ");
				// @Remark is NVarChar with no size given, so SqlClient sizes it from the value.
				// Every other parameter carries the column's type and a size, and the Value
				// assignments below fill them by array index.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RowNo", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@SpectId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@StockInDetailId", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.BillId;
				parameters[2].Value = model.RowNo;
				parameters[3].Value = model.RoomId;
				parameters[4].Value = model.OrderId;
				parameters[5].Value = model.ProductId;
				parameters[6].Value = model.SpectId;
				parameters[7].Value = model.Qty;
				parameters[8].Value = model.Price;
				parameters[9].Value = model.Remark;
				parameters[10].Value = model.StockInDetailId;
				// The result is true only when at least one row is inserted; an exception gives
				// false as well.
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
		public virtual bool Update(BraveRel.Model.SupplierStockOutDetail model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierStockOutDetail model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Every column except Id is rewritten from the model, and Id appears only in the
				// WHERE clause, so the key never changes.
				strSql.Append("update SupplierStockOutDetail set ");
				strSql.Append(" [BillId] = @BillId , ");
				strSql.Append(" [RowNo] = @RowNo , ");
				strSql.Append(" [RoomId] = @RoomId , ");
				strSql.Append(" [OrderId] = @OrderId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [SpectId] = @SpectId , ");
				strSql.Append(" [Qty] = @Qty , ");
				strSql.Append(" [Price] = @Price , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [StockInDetailId] = @StockInDetailId ");
				strSql.Append(" where Id = @Id ");
				// @Id is declared last here, whereas Add declares it first, so the index-based
				// assignments below end with model.Id at index 10.
				SqlParameter[] parameters = {
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RowNo", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@SpectId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@StockInDetailId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.BillId;
				parameters[1].Value = model.RowNo;
				parameters[2].Value = model.RoomId;
				parameters[3].Value = model.OrderId;
				parameters[4].Value = model.ProductId;
				parameters[5].Value = model.SpectId;
				parameters[6].Value = model.Qty;
				parameters[7].Value = model.Price;
				parameters[8].Value = model.Remark;
				parameters[9].Value = model.StockInDetailId;
				parameters[10].Value = model.Id;
				// False means either that no row has this Id or that an exception was handled.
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
				// For example, setAttSql "Remark = 'x'" and where "RowNo = 3" give "UPDATE
				// SupplierStockOutDetail SET Remark = 'x' WHERE RowNo = 3". Every matching row is
				// changed, and literals must already be quoted.
				string sqlStr = string.Format("UPDATE SupplierStockOutDetail SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from SupplierStockOutDetail ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Deletes only the row whose Id matches, and reports true when one was removed.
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
				strSql.Append("delete from SupplierStockOutDetail ");
				// The ids text goes inside IN ( ) as written, so it must be a comma-separated list
				// of quoted GUID literals. An empty string produces IN (), which the server
				// rejects, and the method returns false.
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
				strSql.Append("delete from SupplierStockOutDetail ");
				// An empty condition leaves a bare WHERE that the server rejects, so the method
				// returns 0 through the catch.
				strSql.Append(string.Format(" where {0} ", where));
				// The affected row count is returned as is, so 0 covers both no match and a
				// handled error.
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
		public virtual BraveRel.Model.SupplierStockOutDetail GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// select * fetches every column that DataRowToModel reads by name. If any of those
				// columns were absent, the indexer would throw and the method would return null
				// through the catch.
				strSql.Append("select * from SupplierStockOutDetail ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					// Only the first returned row is converted, and any further rows are ignored.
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
		public virtual BraveRel.Model.SupplierStockOutDetail DataRowToModel(DataRow row)
		{
			// A null row yields a model that holds only default values rather than null, so a
			// caller cannot tell a missing row from this result alone.
			BraveRel.Model.SupplierStockOutDetail model = new BraveRel.Model.SupplierStockOutDetail();
			if (row != null)
			{
				// For a NULL column the indexer returns DBNull, not null, so it is the
				// empty-string test that skips NULL values and leaves the model default in place.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["BillId"] != null && row["BillId"].ToString() != "")
				{
					model.BillId = Guid.Parse(row["BillId"].ToString());
				}
				if (row["RowNo"] != null && row["RowNo"].ToString() != "")
				{
					model.RowNo = int.Parse(row["RowNo"].ToString());
				}
				if (row["RoomId"] != null && row["RoomId"].ToString() != "")
				{
					model.RoomId = Guid.Parse(row["RoomId"].ToString());
				}
				if (row["OrderId"] != null && row["OrderId"].ToString() != "")
				{
					model.OrderId = long.Parse(row["OrderId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["SpectId"] != null && row["SpectId"].ToString() != "")
				{
					model.SpectId = long.Parse(row["SpectId"].ToString());
				}
				if (row["Qty"] != null && row["Qty"].ToString() != "")
				{
					// Decimals are parsed from their text form; for example, a stored 12.50 reads
					// as "12.50" and becomes 12.50m.
					model.Qty = decimal.Parse(row["Qty"].ToString());
				}
				if (row["Price"] != null && row["Price"].ToString() != "")
				{
					model.Price = decimal.Parse(row["Price"].ToString());
				}
				// Remark is copied even when it is NULL, which turns a NULL remark into an empty
				// string.
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["StockInDetailId"] != null && row["StockInDetailId"].ToString() != "")
				{
					model.StockInDetailId = Guid.Parse(row["StockInDetailId"].ToString());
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
				strSql.Append(" FROM SupplierStockOutDetail ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// A blank filter returns every row, and the first table of the returned DataSet is
				// the result.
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
				// A top of 0 or below omits TOP, so every matching row is returned.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM SupplierStockOutDetail ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so an empty orderBy makes the statement invalid,
				// and the method returns null through the catch.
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
				// Paging over all columns is delegated to the base GetListByPager, and Counts
				// receives the total that the helper reports.
				return GetListByPager("SupplierStockOutDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be assigned before returning, so the catch sets Counts to
				// 0.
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
				// Works like the previous overload, except that the caller supplies the column
				// list instead of *.
				return GetListByPager("SupplierStockOutDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
