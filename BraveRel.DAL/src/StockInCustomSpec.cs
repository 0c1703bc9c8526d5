/*
 * Reads and writes rows of the StockInCustomSpec table in the same way as the StockIn data class.
 * The model-based Add, Update, Delete and GetModel bind typed SqlParameters keyed by the Guid Id,
 * while the where, set, id-list, field-list and order-by overloads splice the caller's SQL
 * fragments into the text, all run through the inherited BaseDal helpers. Reading a row into a
 * model is done by the public DataRowToModel, which GetModel applies to the first row of a select
 * *. The overloads that build SQL catch any exception, pass it to
 * BraveRel.Comm.ExceptionHandler.HandleException and return false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:StockInCustomSpec
	/// </summary>
	public class StockInCustomSpec : BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null as the database name to BaseDal, and the other
		/// forwards the caller's name.
		/// </summary>
		public StockInCustomSpec() : base(null) { }
		public StockInCustomSpec(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from StockInCustomSpec");
				// The Id is bound as a uniqueidentifier parameter, and the optional tran goes with
				// the query to the inherited Exists.
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An exception and a missing row both give false.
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
				strSql.Append("select count(1) from StockInCustomSpec");
				// A null where throws on Trim and ends as false. A blank where checks whether the
				// table has any row.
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
		public virtual bool Add(BraveRel.Model.StockInCustomSpec model)
		{
			// Delegates with a null transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.StockInCustomSpec model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into StockInCustomSpec(");
				// The 31 bracketed column names and the 31 placeholders must keep the same order.
				// The parameter array below is filled by index 0 to 30 in that same order.
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[OpmId],[StockInQty],[StockInState],[RoomId],[Remark],[CreateTime],[Release],[OrderId],[OrderNo],[ProductId],[OrderCount],[UnitCount],[UnitId],[UnitName],[Conversion],[Price],[CustomSpecs],[ProductCode],[ProductName],[ProductCustomerId],[AffiliationId],[ModelNum],[ImgName],[CustomerName],[StockOutState],[StockUnitId],[StockUnitName],[RoomName]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@OpmId,@StockInQty,@StockInState,@RoomId,@Remark,@CreateTime,@Release,@OrderId,@OrderNo,@ProductId,@OrderCount,@UnitCount,@UnitId,@UnitName,@Conversion,@Price,@CustomSpecs,@ProductCode,@ProductName,@ProductCustomerId,@AffiliationId,@ModelNum,@ImgName,@CustomerName,@StockOutState,@StockUnitId,@StockUnitName,@RoomName");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OpmId", SqlDbType.BigInt,8),
					new SqlParameter("@StockInQty", SqlDbType.Decimal,9),
					new SqlParameter("@StockInState", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar),
					new SqlParameter("@StockOutState", SqlDbType.Int,4),
					new SqlParameter("@StockUnitId", SqlDbType.BigInt,8),
					new SqlParameter("@StockUnitName", SqlDbType.NVarChar),
					new SqlParameter("@RoomName", SqlDbType.NVarChar)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.OpmId;
				parameters[4].Value = model.StockInQty;
				parameters[5].Value = model.StockInState;
				parameters[6].Value = model.RoomId;
				parameters[7].Value = model.Remark;
				// DateTime.MinValue, the default value of a DateTime, is sent as DBNull, so an
				// unset creation time is written as NULL instead of as a date.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[8].Value = model.CreateTime;
				}
				else
				{
					parameters[8].Value = DBNull.Value;
				}
				parameters[9].Value = model.Release;
				parameters[10].Value = model.OrderId;
				parameters[11].Value = model.OrderNo;
				parameters[12].Value = model.ProductId;
				parameters[13].Value = model.OrderCount;
				parameters[14].Value = model.UnitCount;
				parameters[15].Value = model.UnitId;
				parameters[16].Value = model.UnitName;
				parameters[17].Value = model.Conversion;
				parameters[18].Value = model.Price;
				parameters[19].Value = model.CustomSpecs;
				parameters[20].Value = model.ProductCode;
				parameters[21].Value = model.ProductName;
				parameters[22].Value = model.ProductCustomerId;
				parameters[23].Value = model.AffiliationId;
				parameters[24].Value = model.ModelNum;
				parameters[25].Value = model.ImgName;
				parameters[26].Value = model.CustomerName;
				parameters[27].Value = model.StockOutState;
				parameters[28].Value = model.StockUnitId;
				parameters[29].Value = model.StockUnitName;
				parameters[30].Value = model.RoomName;
				// True only when ExecuteSqlTran returns a positive count.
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
		public virtual bool Update(BraveRel.Model.StockInCustomSpec model)
		{
			// Delegates with a null transaction.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.StockInCustomSpec model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Rewrites every column except Id and CreateTime, so the stored creation time is
				// kept and the row is found by the model's Id.
				strSql.Append("update StockInCustomSpec set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [OpmId] = @OpmId , ");
				strSql.Append(" [StockInQty] = @StockInQty , ");
				strSql.Append(" [StockInState] = @StockInState , ");
				strSql.Append(" [RoomId] = @RoomId , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [OrderId] = @OrderId , ");
				strSql.Append(" [OrderNo] = @OrderNo , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [OrderCount] = @OrderCount , ");
				strSql.Append(" [UnitCount] = @UnitCount , ");
				strSql.Append(" [UnitId] = @UnitId , ");
				strSql.Append(" [UnitName] = @UnitName , ");
				strSql.Append(" [Conversion] = @Conversion , ");
				strSql.Append(" [Price] = @Price , ");
				strSql.Append(" [CustomSpecs] = @CustomSpecs , ");
				strSql.Append(" [ProductCode] = @ProductCode , ");
				strSql.Append(" [ProductName] = @ProductName , ");
				strSql.Append(" [ProductCustomerId] = @ProductCustomerId , ");
				strSql.Append(" [AffiliationId] = @AffiliationId , ");
				strSql.Append(" [ModelNum] = @ModelNum , ");
				strSql.Append(" [ImgName] = @ImgName , ");
				strSql.Append(" [CustomerName] = @CustomerName , ");
				strSql.Append(" [StockOutState] = @StockOutState , ");
				strSql.Append(" [StockUnitId] = @StockUnitId , ");
				strSql.Append(" [StockUnitName] = @StockUnitName , ");
				strSql.Append(" [RoomName] = @RoomName ");
				strSql.Append(" where Id = @Id ");
				// Here @Id is the last entry, at index 29, whereas Add puts it first. The index
				// assignments below must follow this array's order.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OpmId", SqlDbType.BigInt,8),
					new SqlParameter("@StockInQty", SqlDbType.Decimal,9),
					new SqlParameter("@StockInState", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar),
					new SqlParameter("@StockOutState", SqlDbType.Int,4),
					new SqlParameter("@StockUnitId", SqlDbType.BigInt,8),
					new SqlParameter("@StockUnitName", SqlDbType.NVarChar),
					new SqlParameter("@RoomName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.OpmId;
				parameters[3].Value = model.StockInQty;
				parameters[4].Value = model.StockInState;
				parameters[5].Value = model.RoomId;
				parameters[6].Value = model.Remark;
				parameters[7].Value = model.Release;
				parameters[8].Value = model.OrderId;
				parameters[9].Value = model.OrderNo;
				parameters[10].Value = model.ProductId;
				parameters[11].Value = model.OrderCount;
				parameters[12].Value = model.UnitCount;
				parameters[13].Value = model.UnitId;
				parameters[14].Value = model.UnitName;
				parameters[15].Value = model.Conversion;
				parameters[16].Value = model.Price;
				parameters[17].Value = model.CustomSpecs;
				parameters[18].Value = model.ProductCode;
				parameters[19].Value = model.ProductName;
				parameters[20].Value = model.ProductCustomerId;
				parameters[21].Value = model.AffiliationId;
				parameters[22].Value = model.ModelNum;
				parameters[23].Value = model.ImgName;
				parameters[24].Value = model.CustomerName;
				parameters[25].Value = model.StockOutState;
				parameters[26].Value = model.StockUnitId;
				parameters[27].Value = model.StockUnitName;
				parameters[28].Value = model.RoomName;
				parameters[29].Value = model.Id;
				// An Id with no matching row gives a zero count and false.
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
			// Delegates with a null transaction.
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// Both fragments are inserted as text. For example, setAttSql "StockInState = 1"
				// and where "OrderId = 5" give "UPDATE StockInCustomSpec SET StockInState = 1
				// WHERE OrderId = 5". The result is true only if at least one row was counted.
				string sqlStr = string.Format("UPDATE StockInCustomSpec SET {0} WHERE {1}", setAttSql, where);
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
			// Delegates with a null transaction.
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
				strSql.Append("delete from StockInCustomSpec ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Deleting an Id that is not present returns false.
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
			// Delegates with a null transaction.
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
				strSql.Append("delete from StockInCustomSpec ");
				// ids is spliced into IN ( ... ). Since Id is a uniqueidentifier, each entry must
				// be a quoted GUID literal, separated by commas. An empty ids makes "in ()", which
				// fails and ends as false.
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
			// Delegates with a null transaction.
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
				strSql.Append("delete from StockInCustomSpec ");
				// There is no blank check, so an empty where produces a failing statement and the
				// method returns 0.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the count unchanged. Zero covers both no matching rows and a caught
				// exception.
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
		public virtual BraveRel.Model.StockInCustomSpec GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// select * brings back every table column. DataRowToModel reads each of its 31
				// columns by name, so all of them must exist in the result.
				strSql.Append("select * from StockInCustomSpec ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					// Only the first returned row is mapped.
					return DataRowToModel(ds.Tables[0].Rows[0]);
				}
				else
				{
					// No row with this Id gives null.
					return null;
				}
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// A failed query, or an exception thrown inside DataRowToModel, also gives null.
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.StockInCustomSpec DataRowToModel(DataRow row)
		{
			// The model is created first, so a null row returns an empty model instead of null.
			BraveRel.Model.StockInCustomSpec model = new BraveRel.Model.StockInCustomSpec();
			if (row != null)
			{
				// A NULL column reads as DBNull, which passes the null test; its ToString is "",
				// so the empty-string test is what skips NULL values. A column name missing from
				// the row makes the indexer throw, and DataRowToModel does not catch it.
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
				if (row["OpmId"] != null && row["OpmId"].ToString() != "")
				{
					model.OpmId = long.Parse(row["OpmId"].ToString());
				}
				if (row["StockInQty"] != null && row["StockInQty"].ToString() != "")
				{
					// decimal values go to text and back through decimal.Parse.
					model.StockInQty = decimal.Parse(row["StockInQty"].ToString());
				}
				if (row["StockInState"] != null && row["StockInState"].ToString() != "")
				{
					model.StockInState = int.Parse(row["StockInState"].ToString());
				}
				if (row["RoomId"] != null && row["RoomId"].ToString() != "")
				{
					model.RoomId = Guid.Parse(row["RoomId"].ToString());
				}
				// For string columns only the null test applies, so a NULL Remark becomes "".
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// CreateTime goes through its default text form, which keeps only whole
					// seconds. A NULL, such as one written by Add for DateTime.MinValue, leaves
					// the property unset.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit column's text is "True" or "False". The lowercase comparison maps
					// "True" and "1" to true, and any other non-empty text to false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["OrderId"] != null && row["OrderId"].ToString() != "")
				{
					model.OrderId = long.Parse(row["OrderId"].ToString());
				}
				if (row["OrderNo"] != null)
				{
					model.OrderNo = row["OrderNo"].ToString();
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["OrderCount"] != null && row["OrderCount"].ToString() != "")
				{
					model.OrderCount = decimal.Parse(row["OrderCount"].ToString());
				}
				if (row["UnitCount"] != null && row["UnitCount"].ToString() != "")
				{
					model.UnitCount = decimal.Parse(row["UnitCount"].ToString());
				}
				if (row["UnitId"] != null && row["UnitId"].ToString() != "")
				{
					model.UnitId = long.Parse(row["UnitId"].ToString());
				}
				// Like the other string columns, a NULL UnitName is stored as "".
				if (row["UnitName"] != null)
				{
					model.UnitName = row["UnitName"].ToString();
				}
				if (row["Conversion"] != null && row["Conversion"].ToString() != "")
				{
					model.Conversion = decimal.Parse(row["Conversion"].ToString());
				}
				if (row["Price"] != null && row["Price"].ToString() != "")
				{
					model.Price = decimal.Parse(row["Price"].ToString());
				}
				if (row["CustomSpecs"] != null)
				{
					model.CustomSpecs = row["CustomSpecs"].ToString();
				}
				if (row["ProductCode"] != null)
				{
					model.ProductCode = row["ProductCode"].ToString();
				}
				if (row["ProductName"] != null)
				{
					model.ProductName = row["ProductName"].ToString();
				}
				if (row["ProductCustomerId"] != null && row["ProductCustomerId"].ToString() != "")
				{
					model.ProductCustomerId = Guid.Parse(row["ProductCustomerId"].ToString());
				}
				if (row["AffiliationId"] != null)
				{
					model.AffiliationId = row["AffiliationId"].ToString();
				}
				if (row["ModelNum"] != null)
				{
					model.ModelNum = row["ModelNum"].ToString();
				}
				if (row["ImgName"] != null)
				{
					model.ImgName = row["ImgName"].ToString();
				}
				if (row["CustomerName"] != null)
				{
					model.CustomerName = row["CustomerName"].ToString();
				}
				if (row["StockOutState"] != null && row["StockOutState"].ToString() != "")
				{
					// A NULL StockOutState leaves the property at the model's default instead of
					// setting 0 explicitly.
					model.StockOutState = int.Parse(row["StockOutState"].ToString());
				}
				if (row["StockUnitId"] != null && row["StockUnitId"].ToString() != "")
				{
					model.StockUnitId = long.Parse(row["StockUnitId"].ToString());
				}
				if (row["StockUnitName"] != null)
				{
					model.StockUnitName = row["StockUnitName"].ToString();
				}
				if (row["RoomName"] != null)
				{
					model.RoomName = row["RoomName"].ToString();
				}
			}
			// Returns the filled model, or the empty one when the row was null.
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
				strSql.Append(" FROM StockInCustomSpec ");
				// A null strWhere throws on Trim and returns null. A blank strWhere returns the
				// whole table.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// Returns the first table of the query's DataSet.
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
				// A top of zero or less omits TOP and returns every matching row.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				// fileNames is the raw select list, for example "Id,StockInQty" or "*".
				strSql.Append(" " + fileNames + " FROM StockInCustomSpec ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// The order by clause is always appended, so an empty orderBy produces invalid SQL
				// and the method returns null.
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
				// Paging and the total count are left to GetListByPager with every column
				// selected.
				return GetListByPager("StockInCustomSpec", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be assigned on every return path, so the catch sets it to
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
				// Same as the paged overload above, but with the caller's column list.
				return GetListByPager("StockInCustomSpec", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
