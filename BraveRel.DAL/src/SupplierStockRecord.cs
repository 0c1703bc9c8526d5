/*
 * Reads and writes rows of the SupplierStockRecord table through the query helpers inherited from
 * BaseDal. Every public method builds a SQL string, binds values where it uses parameters, and
 * passes the text to Exists, ExecuteSqlTran, Query or GetListByPager. Each overload without a
 * transaction argument forwards null to its transactional twin. Any exception goes to the shared
 * ExceptionHandler and comes back as false, 0 or null, so callers see failure only through the
 * return value. GetModel maps its first row through DataRowToModel, while the list methods return
 * raw DataTables.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SupplierStockRecord
	/// </summary>
	public class SupplierStockRecord : BaseDal
	{
		/// <summary>
		/// Both constructors forward the database name to BaseDal; the parameterless one forwards
		/// null.
		/// </summary>
		public SupplierStockRecord() : base(null) { }
		public SupplierStockRecord(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows whose Id matches; the transaction, null by default, is handed to the
			// inherited Exists together with the count query.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from SupplierStockRecord");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				// A failed query is reported as not existing, so false can mean either absent or
				// error.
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
				strSql.Append("select count(1) from SupplierStockRecord");
				// An empty or blank condition counts the whole table; a null where throws on Trim
				// and ends up as false through the catch.
				if (where.Trim() != "")
				{
					// The condition is spliced in as raw SQL text, so it must be a complete
					// predicate, for example "ProductId = 5 and Type = 1".
					strSql.Append(" where " + where);
				}
				// Unlike the Id overload, this one calls the Exists helper without a transaction
				// and with null for the parameters.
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
		public virtual bool Add(BraveRel.Model.SupplierStockRecord model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierStockRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into SupplierStockRecord(");
				// Id is left out of the column list because the table generates it; the column
				// order here must match the value list two lines below.
				strSql.Append("[ManufacturersId],[CustomerId],[CreateTime],[ProductId],[StockRoomId],[StockQty],[OldStockQty],[Type],[Remark],[Source],[Creater],[OrderNo],[ProductName],[ProductCode],[ModelNum],[ImgName],[ProductCustomerId],[RoomName]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@CustomerId,@CreateTime,@ProductId,@StockRoomId,@StockQty,@OldStockQty,@Type,@Remark,@Source,@Creater,@OrderNo,@ProductName,@ProductCode,@ModelNum,@ImgName,@ProductCustomerId,@RoomName");
				strSql.Append(") ");
				// The identity select runs in the same batch after the insert, but the method only
				// reports whether ExecuteSqlTran returned a positive number, so the new Id is not
				// handed back to the caller.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@StockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockQty", SqlDbType.Decimal,9),
					new SqlParameter("@OldStockQty", SqlDbType.Decimal,9),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RoomName", SqlDbType.NVarChar)};
				// Values are bound by array position, so each index must line up with the
				// parameter declared at the same position above; the names only tie the values to
				// the SQL text.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				// DateTime.MinValue marks an unset time and is sent as NULL; any other value is
				// stored as given.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[2].Value = model.CreateTime;
				}
				else
				{
					parameters[2].Value = DBNull.Value;
				}
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.StockRoomId;
				parameters[5].Value = model.StockQty;
				parameters[6].Value = model.OldStockQty;
				parameters[7].Value = model.Type;
				parameters[8].Value = model.Remark;
				parameters[9].Value = model.Source;
				parameters[10].Value = model.Creater;
				parameters[11].Value = model.OrderNo;
				parameters[12].Value = model.ProductName;
				parameters[13].Value = model.ProductCode;
				parameters[14].Value = model.ModelNum;
				parameters[15].Value = model.ImgName;
				parameters[16].Value = model.ProductCustomerId;
				parameters[17].Value = model.RoomName;
				// Success means the helper returned a positive result; zero becomes false.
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
		public virtual bool Update(BraveRel.Model.SupplierStockRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierStockRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update never changes the stored
				// creation time, and Id only selects the row to change.
				strSql.Append("update SupplierStockRecord set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [StockRoomId] = @StockRoomId , ");
				strSql.Append(" [StockQty] = @StockQty , ");
				strSql.Append(" [OldStockQty] = @OldStockQty , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Source] = @Source , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [OrderNo] = @OrderNo , ");
				strSql.Append(" [ProductName] = @ProductName , ");
				strSql.Append(" [ProductCode] = @ProductCode , ");
				strSql.Append(" [ModelNum] = @ModelNum , ");
				strSql.Append(" [ImgName] = @ImgName , ");
				strSql.Append(" [ProductCustomerId] = @ProductCustomerId , ");
				strSql.Append(" [RoomName] = @RoomName ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@StockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockQty", SqlDbType.Decimal,9),
					new SqlParameter("@OldStockQty", SqlDbType.Decimal,9),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RoomName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				// These indexes are shifted against Add because CreateTime is absent and Id is
				// appended last as index 17; adding a column means updating the SQL, the
				// declarations and these indexes together.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.StockRoomId;
				parameters[4].Value = model.StockQty;
				parameters[5].Value = model.OldStockQty;
				parameters[6].Value = model.Type;
				parameters[7].Value = model.Remark;
				parameters[8].Value = model.Source;
				parameters[9].Value = model.Creater;
				parameters[10].Value = model.OrderNo;
				parameters[11].Value = model.ProductName;
				parameters[12].Value = model.ProductCode;
				parameters[13].Value = model.ModelNum;
				parameters[14].Value = model.ImgName;
				parameters[15].Value = model.ProductCustomerId;
				parameters[16].Value = model.RoomName;
				parameters[17].Value = model.Id;
				// False when no row has the model's Id, as well as on error.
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
				// Both fragments are placed verbatim into the statement: setAttSql must be a SET
				// list such as "StockQty = 0", and where must be non-empty because WHERE is always
				// emitted.
				string sqlStr = string.Format("UPDATE SupplierStockRecord SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from SupplierStockRecord ");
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
				strSql.Append("delete from SupplierStockRecord ");
				// ids is a comma-separated list pasted inside IN (...), so "3,7,9" gives where Id
				// in (3,7,9); no parameters are used.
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
				strSql.Append("delete from SupplierStockRecord ");
				// WHERE is always written, so where must be a non-empty predicate.
				strSql.Append(string.Format(" where {0} ", where));
				// The helper's count is returned directly, so 0 stands for both no match and
				// failure.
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
		public virtual BraveRel.Model.SupplierStockRecord GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from SupplierStockRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Query runs without a transaction, and only the first returned row is mapped.
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					return DataRowToModel(ds.Tables[0].Rows[0]);
				}
				else
				{
					// No matching row yields null, the same value a failure returns.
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
		public virtual BraveRel.Model.SupplierStockRecord DataRowToModel(DataRow row)
		{
			// A new model is returned even for a null row, with every property left at its
			// default.
			BraveRel.Model.SupplierStockRecord model = new BraveRel.Model.SupplierStockRecord();
			if (row != null)
			{
				// Indexing a column the row lacks throws, and nothing here catches it, so the row
				// must carry every column read below; GetModel's select * supplies them. A NULL
				// column reads as DBNull, whose ToString is empty, so the numeric, Guid and date
				// fields keep their defaults.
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
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["StockRoomId"] != null && row["StockRoomId"].ToString() != "")
				{
					model.StockRoomId = Guid.Parse(row["StockRoomId"].ToString());
				}
				if (row["StockQty"] != null && row["StockQty"].ToString() != "")
				{
					model.StockQty = decimal.Parse(row["StockQty"].ToString());
				}
				if (row["OldStockQty"] != null && row["OldStockQty"].ToString() != "")
				{
					model.OldStockQty = decimal.Parse(row["OldStockQty"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				// Text columns skip the empty-string test, so a NULL becomes "" rather than null.
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["Source"] != null && row["Source"].ToString() != "")
				{
					model.Source = int.Parse(row["Source"].ToString());
				}
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				if (row["OrderNo"] != null)
				{
					model.OrderNo = row["OrderNo"].ToString();
				}
				if (row["ProductName"] != null)
				{
					model.ProductName = row["ProductName"].ToString();
				}
				if (row["ProductCode"] != null)
				{
					model.ProductCode = row["ProductCode"].ToString();
				}
				if (row["ModelNum"] != null)
				{
					model.ModelNum = row["ModelNum"].ToString();
				}
				if (row["ImgName"] != null)
				{
					model.ImgName = row["ImgName"].ToString();
				}
				if (row["ProductCustomerId"] != null && row["ProductCustomerId"].ToString() != "")
				{
					model.ProductCustomerId = Guid.Parse(row["ProductCustomerId"].ToString());
				}
				if (row["RoomName"] != null)
				{
					model.RoomName = row["RoomName"].ToString();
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
				strSql.Append(" FROM SupplierStockRecord ");
				// A blank strWhere returns the whole table; the result is the first table of the
				// DataSet that Query returns.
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
				// A top of 0 or less omits TOP and returns every matching row; for example top 10,
				// fileNames "Id,StockQty", an empty strWhere and orderBy "Id desc" build select
				// top 10 Id,StockQty FROM SupplierStockRecord order by Id desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM SupplierStockRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is always appended, so it must name at least one column.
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
				// Paging, ordering and the total count are left to the inherited GetListByPager;
				// this overload asks for every column.
				return GetListByPager("SupplierStockRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be assigned on the error path too, so it is
				// zeroed before returning null.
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
				// Same as the previous overload, except that the caller chooses the column list.
				return GetListByPager("SupplierStockRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
