/*
 * Reads and writes rows of the Stock table, a record keyed by a Guid Id that the caller supplies,
 * by converting BraveRel.Model.Stock objects to and from SQL sent through the BaseDal helpers
 * Exists, ExecuteSqlTran, Query and GetListByPager. Write methods come in pairs: the overload
 * without a SqlTransaction passes null to the one that takes one, so several writes can share a
 * caller's transaction. Add and Update bind every field as a parameter, with unset dates turned
 * into NULL, and DataRowToModel reverses the mapping by reading each column as text and parsing it
 * back. The string-condition methods splice their arguments into SQL unchanged. Each method that
 * builds SQL reports exceptions to ExceptionHandler.HandleException and returns false, 0 or null
 * in their place.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Stock
	/// </summary>
	public class Stock : BaseDal
	{
		public Stock() : base(null) { }
		public Stock(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// The Guid key is bound as a UniqueIdentifier parameter; any error while counting is
			// reported and returns false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from Stock");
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
				strSql.Append("select count(1) from Stock");
				// A null where throws and returns false; a blank one counts the whole table. Any
				// other text is added as a raw SQL condition.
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
		public virtual bool Add(BraveRel.Model.Stock model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Stock model, SqlTransaction tran)
		{
			try
			{
				// Id is in the column list, so the caller must set model.Id to the new row's Guid
				// before calling; if the database rejects the row, the exception is caught and
				// false is returned.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into Stock(");
				strSql.Append("[RoomName],[StockInDetailId],[CustomContent],[Id],[ManufacturersId],[CustomerId],[RoomId],[ProductId],[StockQty],[FactQty],[SafeQty],[HighQty],[LowQty],[InTransitQty],[Price],[State],[Remark],[UpdateTime],[CreateTime],[Release],[CustomSafeQty]");
				strSql.Append(") values (");
				strSql.Append("@RoomName,@StockInDetailId,@CustomContent,@Id,@ManufacturersId,@CustomerId,@RoomId,@ProductId,@StockQty,@FactQty,@SafeQty,@HighQty,@LowQty,@InTransitQty,@Price,@State,@Remark,@UpdateTime,@CreateTime,@Release,@CustomSafeQty");
				strSql.Append(") ");
				// Values are assigned by array index below, so each index must match this order;
				// adding a column means inserting its parameter here and shifting every later
				// index in the assignments.
				SqlParameter[] parameters = {
					new SqlParameter("@RoomName", SqlDbType.NVarChar),
					new SqlParameter("@StockInDetailId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomContent", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@StockQty", SqlDbType.Decimal,9),
					new SqlParameter("@FactQty", SqlDbType.Decimal,9),
					new SqlParameter("@SafeQty", SqlDbType.Decimal,9),
					new SqlParameter("@HighQty", SqlDbType.Decimal,9),
					new SqlParameter("@LowQty", SqlDbType.Decimal,9),
					new SqlParameter("@InTransitQty", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CustomSafeQty", SqlDbType.Decimal,9)};
				parameters[0].Value = model.RoomName;
				parameters[1].Value = model.StockInDetailId;
				parameters[2].Value = model.CustomContent;
				parameters[3].Value = model.Id;
				parameters[4].Value = model.ManufacturersId;
				parameters[5].Value = model.CustomerId;
				parameters[6].Value = model.RoomId;
				parameters[7].Value = model.ProductId;
				parameters[8].Value = model.StockQty;
				parameters[9].Value = model.FactQty;
				parameters[10].Value = model.SafeQty;
				parameters[11].Value = model.HighQty;
				parameters[12].Value = model.LowQty;
				parameters[13].Value = model.InTransitQty;
				parameters[14].Value = model.Price;
				parameters[15].Value = model.State;
				parameters[16].Value = model.Remark;
				// An unset DateTime holds DateTime.MinValue, which lies below the lower bound of
				// SQL Server's datetime type, so it is sent as NULL rather than as a date that
				// would make the insert fail.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[17].Value = model.UpdateTime;
				}
				else
				{
					parameters[17].Value = DBNull.Value;
				}
				// CreateTime follows the same rule: MinValue is stored as NULL.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[18].Value = model.CreateTime;
				}
				else
				{
					parameters[18].Value = DBNull.Value;
				}
				parameters[19].Value = model.Release;
				parameters[20].Value = model.CustomSafeQty;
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
		public virtual bool Update(BraveRel.Model.Stock model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Stock model, SqlTransaction tran)
		{
			try
			{
				// Every column except Id and CreateTime is overwritten, so a row's creation time
				// survives updates; Id serves only to select the row, and if no row matches, the
				// result is false.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update Stock set ");
				strSql.Append(" [RoomName] = @RoomName , ");
				strSql.Append(" [StockInDetailId] = @StockInDetailId , ");
				strSql.Append(" [CustomContent] = @CustomContent , ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [RoomId] = @RoomId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [StockQty] = @StockQty , ");
				strSql.Append(" [FactQty] = @FactQty , ");
				strSql.Append(" [SafeQty] = @SafeQty , ");
				strSql.Append(" [HighQty] = @HighQty , ");
				strSql.Append(" [LowQty] = @LowQty , ");
				strSql.Append(" [InTransitQty] = @InTransitQty , ");
				strSql.Append(" [Price] = @Price , ");
				strSql.Append(" [State] = @State , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [UpdateTime] = @UpdateTime , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [CustomSafeQty] = @CustomSafeQty ");
				strSql.Append(" where Id = @Id ");
				// This array has no CreateTime and ends with Id at index 19, so the same field
				// sits at a different index here than in Add; for example StockQty is index 8 in
				// Add but 7 here.
				SqlParameter[] parameters = {
					new SqlParameter("@RoomName", SqlDbType.NVarChar),
					new SqlParameter("@StockInDetailId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomContent", SqlDbType.NVarChar),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@StockQty", SqlDbType.Decimal,9),
					new SqlParameter("@FactQty", SqlDbType.Decimal,9),
					new SqlParameter("@SafeQty", SqlDbType.Decimal,9),
					new SqlParameter("@HighQty", SqlDbType.Decimal,9),
					new SqlParameter("@LowQty", SqlDbType.Decimal,9),
					new SqlParameter("@InTransitQty", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CustomSafeQty", SqlDbType.Decimal,9),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.RoomName;
				parameters[1].Value = model.StockInDetailId;
				parameters[2].Value = model.CustomContent;
				parameters[3].Value = model.ManufacturersId;
				parameters[4].Value = model.CustomerId;
				parameters[5].Value = model.RoomId;
				parameters[6].Value = model.ProductId;
				parameters[7].Value = model.StockQty;
				parameters[8].Value = model.FactQty;
				parameters[9].Value = model.SafeQty;
				parameters[10].Value = model.HighQty;
				parameters[11].Value = model.LowQty;
				parameters[12].Value = model.InTransitQty;
				parameters[13].Value = model.Price;
				parameters[14].Value = model.State;
				parameters[15].Value = model.Remark;
				// An unset UpdateTime writes NULL over whatever the row held, rather than leaving
				// the old value in place.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[16].Value = model.UpdateTime;
				}
				else
				{
					parameters[16].Value = DBNull.Value;
				}
				parameters[17].Value = model.Release;
				parameters[18].Value = model.CustomSafeQty;
				parameters[19].Value = model.Id;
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
				// Both strings are inserted as written; for example setAttSql "[StockQty] =
				// [StockQty] - 1" and where "State = 0" give "UPDATE Stock SET [StockQty] =
				// [StockQty] - 1 WHERE State = 0", and the result is true if any row changed.
				string sqlStr = string.Format("UPDATE Stock SET {0} WHERE {1}", setAttSql, where);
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
				// Deletes by the Guid key; false when no row matches or the delete fails.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from Stock ");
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
				strSql.Append("delete from Stock ");
				// Because Id is a Guid, each value in ids must be a quoted string literal
				// separated by commas; unquoted Guid text is not valid SQL there, so the delete
				// fails and returns false.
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
				strSql.Append("delete from Stock ");
				// A blank where gives a bare WHERE and fails; the return value is a row count,
				// with 0 for both no match and failure.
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
		public virtual BraveRel.Model.Stock GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from Stock ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Maps only the first row; no match or any error gives null.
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
		public virtual BraveRel.Model.Stock DataRowToModel(DataRow row)
		{
			// Every column is read by name, so a row from a query that selected only some columns,
			// such as the fldName overloads of GetList, throws on the first missing column;
			// nothing in this method catches that.
			BraveRel.Model.Stock model = new BraveRel.Model.Stock();
			if (row != null)
			{
				// Text columns are checked only for null, and a NULL column arrives as DBNull,
				// whose ToString is "", so a NULL RoomName, CustomContent or Remark becomes an
				// empty string.
				if (row["RoomName"] != null)
				{
					model.RoomName = row["RoomName"].ToString();
				}
				// Guid and number columns are skipped when NULL (their text is ""), leaving the
				// model's defaults.
				if (row["StockInDetailId"] != null && row["StockInDetailId"].ToString() != "")
				{
					model.StockInDetailId = Guid.Parse(row["StockInDetailId"].ToString());
				}
				if (row["CustomContent"] != null)
				{
					model.CustomContent = row["CustomContent"].ToString();
				}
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
				if (row["RoomId"] != null && row["RoomId"].ToString() != "")
				{
					model.RoomId = Guid.Parse(row["RoomId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["StockQty"] != null && row["StockQty"].ToString() != "")
				{
					// Decimals are converted to text and parsed back; both steps use the current
					// culture, so a value such as 12.50 becomes "12.50" and then 12.50m again.
					model.StockQty = decimal.Parse(row["StockQty"].ToString());
				}
				if (row["FactQty"] != null && row["FactQty"].ToString() != "")
				{
					model.FactQty = decimal.Parse(row["FactQty"].ToString());
				}
				if (row["SafeQty"] != null && row["SafeQty"].ToString() != "")
				{
					model.SafeQty = decimal.Parse(row["SafeQty"].ToString());
				}
				if (row["HighQty"] != null && row["HighQty"].ToString() != "")
				{
					model.HighQty = decimal.Parse(row["HighQty"].ToString());
				}
				if (row["LowQty"] != null && row["LowQty"].ToString() != "")
				{
					model.LowQty = decimal.Parse(row["LowQty"].ToString());
				}
				if (row["InTransitQty"] != null && row["InTransitQty"].ToString() != "")
				{
					model.InTransitQty = decimal.Parse(row["InTransitQty"].ToString());
				}
				if (row["Price"] != null && row["Price"].ToString() != "")
				{
					model.Price = decimal.Parse(row["Price"].ToString());
				}
				if (row["State"] != null && row["State"].ToString() != "")
				{
					model.State = int.Parse(row["State"].ToString());
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				// A NULL date leaves DateTime.MinValue in the model, which Add and Update turn
				// back into NULL, so an unset date keeps the same value through a read and a
				// write.
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// "1" or any casing of "true" means true; a bool column's text "True" matches
					// after lowercasing, and any other non-empty text gives false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				// CustomSafeQty is read last, so a row missing only this column still throws after
				// the fields before it have been filled.
				if (row["CustomSafeQty"] != null && row["CustomSafeQty"].ToString() != "")
				{
					model.CustomSafeQty = decimal.Parse(row["CustomSafeQty"].ToString());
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
				strSql.Append(" FROM Stock ");
				// A null strWhere throws and returns null; a blank one returns the whole table.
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
				// A positive top adds TOP; for example top 5, fileNames "Id,StockQty", strWhere
				// "State = 1" and orderBy "UpdateTime desc" give "select  top 5 Id,StockQty FROM
				// Stock  where State = 1 order by UpdateTime desc". Zero or less returns every
				// matching row.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM Stock ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is always appended and must not be blank, or the query fails and null is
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
				// Pages through all columns of Stock; on error Counts is set to 0, because an out
				// parameter must be assigned, and null is returned.
				return GetListByPager("Stock", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				// Pages through only the columns named in fldName; rows from it may lack columns
				// that DataRowToModel reads.
				return GetListByPager("Stock", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
