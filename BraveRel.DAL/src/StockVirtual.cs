/*
 * Reads and writes StockVirtual rows as BraveRel.Model.StockVirtual objects. The SQL text is built
 * here and passed to the BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager.
 * Single-record methods bind their values as SqlParameters and key on a Guid Id. The string-based
 * methods join caller-written where, set, id-list, field and order fragments into the statement as
 * given. Each write has a paired overload that passes null for the SqlTransaction, so a caller can
 * group writes under its own transaction. Every method that runs SQL catches any exception, passes
 * it to ExceptionHandler.HandleException and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:StockVirtual
	/// </summary>
	public class StockVirtual : BaseDal
	{
		/// <summary>
		/// Both constructors only forward to BaseDal; the parameterless one passes null where the
		/// other passes the caller's dbname.
		/// </summary>
		public StockVirtual() : base(null) { }
		public StockVirtual(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Builds a count query on the Id and lets the base Exists turn it into a bool. The
			// tran argument defaults to null, and any exception also gives false, so a failed
			// check looks the same as a missing row.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from StockVirtual");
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
				strSql.Append("select count(1) from StockVirtual");
				// The where text is appended after " where " as written, so it must be a complete
				// SQL condition, e.g. "ProductId = 42 and Release = 1". A blank string checks
				// whether the table has any row at all, and a null string throws on Trim, which
				// the catch turns into false.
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
		public virtual bool Add(BraveRel.Model.StockVirtual model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.StockVirtual model, SqlTransaction tran)
		{
			try
			{
				// Id is taken from the model rather than generated here, so the caller must assign
				// a Guid before calling.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into StockVirtual(");
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[ProductId],[InventoryQty],[StockRoomId],[CreateTime],[UpdateTime],[Remark],[Creater],[Modifier],[Release],[VirtualQty]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@ProductId,@InventoryQty,@StockRoomId,@CreateTime,@UpdateTime,@Remark,@Creater,@Modifier,@Release,@VirtualQty");
				strSql.Append(") ");
				// SqlClient matches these parameters to the statement by name, so each
				// parameters[n] assignment below must target the parameter declared at position n
				// of this array.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@InventoryQty", SqlDbType.Decimal,9),
					new SqlParameter("@StockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@VirtualQty", SqlDbType.Decimal,9)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.InventoryQty;
				parameters[5].Value = model.StockRoomId;
				// DateTime.MinValue is treated as "not set" and stored as SQL NULL, and the SQL
				// DateTime type cannot hold that value in any case.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.CreateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[7].Value = model.UpdateTime;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				// Remark, Creater and Modifier go in as they are. If one is null, the parameter
				// carries no value, SqlClient rejects the command, and the catch returns false.
				parameters[8].Value = model.Remark;
				parameters[9].Value = model.Creater;
				parameters[10].Value = model.Modifier;
				parameters[11].Value = model.Release;
				parameters[12].Value = model.VirtualQty;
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
		public virtual bool Update(BraveRel.Model.StockVirtual model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.StockVirtual model, SqlTransaction tran)
		{
			try
			{
				// Every column except Id and CreateTime is overwritten from the model, so a partly
				// filled model writes default values into the fields it leaves unset. CreateTime
				// keeps its stored value.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update StockVirtual set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [InventoryQty] = @InventoryQty , ");
				strSql.Append(" [StockRoomId] = @StockRoomId , ");
				strSql.Append(" [UpdateTime] = @UpdateTime , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [Modifier] = @Modifier , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [VirtualQty] = @VirtualQty ");
				strSql.Append(" where Id = @Id ");
				// @Id is declared last because it feeds only the where clause. A count of zero, as
				// when no row has this Id, returns false.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@InventoryQty", SqlDbType.Decimal,9),
					new SqlParameter("@StockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@VirtualQty", SqlDbType.Decimal,9),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.InventoryQty;
				parameters[4].Value = model.StockRoomId;
				// An unset UpdateTime clears the stored value to NULL rather than leaving it
				// unchanged.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[5].Value = model.UpdateTime;
				}
				else
				{
					parameters[5].Value = DBNull.Value;
				}
				parameters[6].Value = model.Remark;
				parameters[7].Value = model.Creater;
				parameters[8].Value = model.Modifier;
				parameters[9].Value = model.Release;
				parameters[10].Value = model.VirtualQty;
				parameters[11].Value = model.Id;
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
				// Both fragments are inserted verbatim. For example, "VirtualQty = VirtualQty + 5"
				// with "ProductId = 42" gives "UPDATE StockVirtual SET VirtualQty = VirtualQty + 5
				// WHERE ProductId = 42". There is no blank check, so an empty where leaves a bare
				// WHERE, and the call returns false.
				string sqlStr = string.Format("UPDATE StockVirtual SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from StockVirtual ");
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
				strSql.Append("delete from StockVirtual ");
				// ids goes inside IN ( ) untouched, and Id is a uniqueidentifier, so each value
				// must be a quoted GUID literal separated by commas. An empty ids gives "in ()",
				// which is invalid and returns false.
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
				strSql.Append("delete from StockVirtual ");
				// The count from ExecuteSqlTran is returned directly, and a caught failure also
				// returns 0. A caller therefore cannot tell an error from a where that matched
				// nothing.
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
		public virtual BraveRel.Model.StockVirtual GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from StockVirtual ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Only the first row of the first table is mapped. Null is returned both when the
				// Id is absent and when the query throws.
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
		public virtual BraveRel.Model.StockVirtual DataRowToModel(DataRow row)
		{
			// A null row yields a model with default values rather than null. This method has no
			// catch, so parse errors or a missing column reach the caller unless it runs inside
			// GetModel.
			BraveRel.Model.StockVirtual model = new BraveRel.Model.StockVirtual();
			if (row != null)
			{
				// A database NULL arrives as DBNull, whose ToString is empty, so the empty-string
				// test leaves such columns at the model's defaults. Indexing by name needs every
				// listed column present in the row.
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
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["InventoryQty"] != null && row["InventoryQty"].ToString() != "")
				{
					model.InventoryQty = decimal.Parse(row["InventoryQty"].ToString());
				}
				if (row["StockRoomId"] != null && row["StockRoomId"].ToString() != "")
				{
					model.StockRoomId = Guid.Parse(row["StockRoomId"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
				}
				// Text columns skip the empty test, so a NULL Remark, Creater or Modifier becomes
				// an empty string, not null.
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				if (row["Modifier"] != null)
				{
					model.Modifier = row["Modifier"].ToString();
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// Accepts "1" or "true" in any casing. A bit column reads back as a bool whose
					// text is "True", which the lowercase comparison matches. Any other non-empty
					// text sets false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["VirtualQty"] != null && row["VirtualQty"].ToString() != "")
				{
					model.VirtualQty = decimal.Parse(row["VirtualQty"].ToString());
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
				strSql.Append(" FROM StockVirtual ");
				// A blank strWhere returns the whole table; a null one throws on Trim and the
				// method returns null.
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
				// TOP is added only when top is above zero. For example, top 5, fileNames
				// "Id,VirtualQty", strWhere "Release = 1" and orderBy "UpdateTime desc" build
				// "select  top 5 Id,VirtualQty FROM StockVirtual  where Release = 1 order by
				// UpdateTime desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM StockVirtual ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// "order by" is always appended, so orderBy must name at least one column. An
				// empty value gives invalid SQL and a null result.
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
				return GetListByPager("StockVirtual", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be set on every path, so the catch assigns 0
				// alongside the null table.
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
				return GetListByPager("StockVirtual", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
