/*
 * Reads and writes rows of the PurchaseOrdersRecord table, keyed by a Guid Id, where each row
 * stores OldQty/NewQty, OldPrice/NewPrice and OldUnitName/NewUnitName pairs for an OrderId and
 * ProductId. Every method builds a SQL string, either with typed SqlParameter values or by
 * inserting caller-supplied clauses as text, and hands it to the inherited Exists, ExecuteSqlTran,
 * Query or GetListByPager helpers. Overloads without a transaction forward to the ones that take
 * one, passing null. Each try block passes any exception to ExceptionHandler.HandleException and
 * returns false, 0 or null, so those values mean both "nothing matched" and "a caught error".
 * GetModel reads one row and turns it into a model through DataRowToModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:PurchaseOrdersRecord
	/// </summary>
	public class PurchaseOrdersRecord : BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null as the database name to BaseDal, and the
		/// second one passes the caller's name through.
		/// </summary>
		public PurchaseOrdersRecord() : base(null) { }
		public PurchaseOrdersRecord(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Counts rows whose Id equals the given Guid, sent as a typed UniqueIdentifier
			// parameter, and returns what the inherited Exists reports for that count. The tran
			// argument is optional and defaults to null.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from PurchaseOrdersRecord");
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
				strSql.Append("select count(1) from PurchaseOrdersRecord");
				// A blank where counts the whole table. A null where throws on Trim, and the catch
				// turns that into false. Any other text is appended verbatim after "where", so it
				// must be a complete SQL condition such as "OrderId = 42".
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// This calls the inherited two-argument Exists, with no transaction and no
				// parameters.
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
		public virtual bool Add(BraveRel.Model.PurchaseOrdersRecord model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.PurchaseOrdersRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into PurchaseOrdersRecord(");
				// The column list and the value list must stay in the same order, and every @name
				// here needs a matching SqlParameter below. SqlClient binds by name, so the array
				// order matters only for the index assignments that follow.
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[OrderId],[ProductId],[UpdateState],[OldQty],[NewQty],[OldPrice],[NewPrice],[OldUnitName],[NewUnitName],[Modifier],[ModifierDate],[Remark]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@OrderId,@ProductId,@UpdateState,@OldQty,@NewQty,@OldPrice,@NewPrice,@OldUnitName,@NewUnitName,@Modifier,@ModifierDate,@Remark");
				strSql.Append(") ");
				// The assignments below use indexes 0 to 14 in exactly this order. Adding or
				// reordering a parameter means renumbering every later assignment.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UpdateState", SqlDbType.Int,4),
					new SqlParameter("@OldQty", SqlDbType.Decimal,9),
					new SqlParameter("@NewQty", SqlDbType.Decimal,9),
					new SqlParameter("@OldPrice", SqlDbType.Decimal,9),
					new SqlParameter("@NewPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OldUnitName", SqlDbType.NVarChar),
					new SqlParameter("@NewUnitName", SqlDbType.NVarChar),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.OrderId;
				parameters[4].Value = model.ProductId;
				parameters[5].Value = model.UpdateState;
				parameters[6].Value = model.OldQty;
				parameters[7].Value = model.NewQty;
				parameters[8].Value = model.OldPrice;
				parameters[9].Value = model.NewPrice;
				parameters[10].Value = model.OldUnitName;
				parameters[11].Value = model.NewUnitName;
				parameters[12].Value = model.Modifier;
				// DateTime.MinValue is also default(DateTime), the value of a ModifierDate that
				// was never set, and it is written as SQL NULL. Any other value is stored as
				// given. For example, a new model with only Id filled gets a NULL ModifierDate.
				if (model.ModifierDate != DateTime.MinValue)
				{
					parameters[13].Value = model.ModifierDate;
				}
				else
				{
					parameters[13].Value = DBNull.Value;
				}
				parameters[14].Value = model.Remark;
				// Returns true only if the insert reports at least one affected row. Any exception
				// thrown by the helper lands in the catch and gives false.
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
		public virtual bool Update(BraveRel.Model.PurchaseOrdersRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PurchaseOrdersRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Every column except Id is overwritten from the model. A caller should load the
				// full record first, for example through GetModel, or the stored values are
				// replaced by whatever the model holds.
				strSql.Append("update PurchaseOrdersRecord set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [OrderId] = @OrderId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [UpdateState] = @UpdateState , ");
				strSql.Append(" [OldQty] = @OldQty , ");
				strSql.Append(" [NewQty] = @NewQty , ");
				strSql.Append(" [OldPrice] = @OldPrice , ");
				strSql.Append(" [NewPrice] = @NewPrice , ");
				strSql.Append(" [OldUnitName] = @OldUnitName , ");
				strSql.Append(" [NewUnitName] = @NewUnitName , ");
				strSql.Append(" [Modifier] = @Modifier , ");
				strSql.Append(" [ModifierDate] = @ModifierDate , ");
				strSql.Append(" [Remark] = @Remark ");
				strSql.Append(" where Id = @Id ");
				// Here @Id comes last, matching its use in the WHERE clause, so the indexes are
				// shifted compared with Add: ModifierDate is 12 and Id is 14.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UpdateState", SqlDbType.Int,4),
					new SqlParameter("@OldQty", SqlDbType.Decimal,9),
					new SqlParameter("@NewQty", SqlDbType.Decimal,9),
					new SqlParameter("@OldPrice", SqlDbType.Decimal,9),
					new SqlParameter("@NewPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OldUnitName", SqlDbType.NVarChar),
					new SqlParameter("@NewUnitName", SqlDbType.NVarChar),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.OrderId;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.UpdateState;
				parameters[5].Value = model.OldQty;
				parameters[6].Value = model.NewQty;
				parameters[7].Value = model.OldPrice;
				parameters[8].Value = model.NewPrice;
				parameters[9].Value = model.OldUnitName;
				parameters[10].Value = model.NewUnitName;
				parameters[11].Value = model.Modifier;
				// This follows the same MinValue-to-NULL rule as Add, so an update with an unset
				// ModifierDate clears the stored date.
				if (model.ModifierDate != DateTime.MinValue)
				{
					parameters[12].Value = model.ModifierDate;
				}
				else
				{
					parameters[12].Value = DBNull.Value;
				}
				parameters[13].Value = model.Remark;
				parameters[14].Value = model.Id;
				// Returns false when no row has this Id, because then no rows are affected.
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
				// Both arguments are inserted as raw SQL text. For example, setAttSql "UpdateState
				// = 1" and where "OrderId = 42" produce "UPDATE PurchaseOrdersRecord SET
				// UpdateState = 1 WHERE OrderId = 42". An empty where leaves a bare WHERE that SQL
				// Server rejects, and the catch returns false.
				string sqlStr = string.Format("UPDATE PurchaseOrdersRecord SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from PurchaseOrdersRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Returns true only when a row with this Id was removed.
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
				strSql.Append("delete from PurchaseOrdersRecord ");
				// ids is placed into the IN list exactly as written. Id is a uniqueidentifier
				// column, so each entry must be a quoted Guid literal, separated by commas. An
				// empty ids produces "in ()", which fails, and the method returns false.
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
				strSql.Append("delete from PurchaseOrdersRecord ");
				// Unlike Exists and GetList, this method does not skip an empty where. It then
				// yields " where  ", which fails to parse, and the catch returns 0. The result is
				// the affected-row count, so 0 also means nothing matched.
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
		public virtual BraveRel.Model.PurchaseOrdersRecord GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// select * keeps every column in the result, which DataRowToModel needs because it
				// indexes each column by name.
				strSql.Append("select * from PurchaseOrdersRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// If several rows share the Id, only the first one is mapped.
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
		public virtual BraveRel.Model.PurchaseOrdersRecord DataRowToModel(DataRow row)
		{
			// Starts from a new model, so any NULL column keeps the model's default, and a null
			// row returns that empty model rather than null. Indexing a column the row lacks
			// throws ArgumentException, which is not caught here. Rows from a narrowed field list,
			// such as GetList with fileNames, therefore cannot be passed in.
			BraveRel.Model.PurchaseOrdersRecord model = new BraveRel.Model.PurchaseOrdersRecord();
			if (row != null)
			{
				// A NULL column comes back as DBNull, whose ToString is "", so the empty-string
				// test is what skips NULLs. Other values are parsed back from their text; for
				// example, a stored OldQty of 12.50 becomes the decimal 12.50.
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
				if (row["OrderId"] != null && row["OrderId"].ToString() != "")
				{
					model.OrderId = long.Parse(row["OrderId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["UpdateState"] != null && row["UpdateState"].ToString() != "")
				{
					model.UpdateState = int.Parse(row["UpdateState"].ToString());
				}
				if (row["OldQty"] != null && row["OldQty"].ToString() != "")
				{
					model.OldQty = decimal.Parse(row["OldQty"].ToString());
				}
				if (row["NewQty"] != null && row["NewQty"].ToString() != "")
				{
					model.NewQty = decimal.Parse(row["NewQty"].ToString());
				}
				if (row["OldPrice"] != null && row["OldPrice"].ToString() != "")
				{
					model.OldPrice = decimal.Parse(row["OldPrice"].ToString());
				}
				if (row["NewPrice"] != null && row["NewPrice"].ToString() != "")
				{
					model.NewPrice = decimal.Parse(row["NewPrice"].ToString());
				}
				// String columns skip the empty test, so a NULL OldUnitName becomes "" rather than
				// null.
				if (row["OldUnitName"] != null)
				{
					model.OldUnitName = row["OldUnitName"].ToString();
				}
				if (row["NewUnitName"] != null)
				{
					model.NewUnitName = row["NewUnitName"].ToString();
				}
				if (row["Modifier"] != null)
				{
					model.Modifier = row["Modifier"].ToString();
				}
				if (row["ModifierDate"] != null && row["ModifierDate"].ToString() != "")
				{
					// A NULL date leaves ModifierDate at DateTime.MinValue, the same value that
					// Add and Update turn back into NULL, so a read-then-write round trip keeps
					// the NULL.
					model.ModifierDate = DateTime.Parse(row["ModifierDate"].ToString());
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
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
				strSql.Append(" FROM PurchaseOrdersRecord ");
				// A blank strWhere returns every row. A null strWhere throws on Trim, and the
				// catch returns null. Only the first table of the DataSet is returned.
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
				// A top of 0 or less leaves out TOP, so all matching rows come back. For example,
				// top 5, fileNames "Id,Remark", an empty strWhere and orderBy "ModifierDate desc"
				// build "select  top 5 Id,Remark FROM PurchaseOrdersRecord  order by ModifierDate
				// desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM PurchaseOrdersRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended. An empty orderBy leaves a dangling "order by" that
				// fails, and the catch returns null.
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
				// The inherited GetListByPager does the paging and row counting with every column
				// selected, and Counts receives the total it reports.
				return GetListByPager("PurchaseOrdersRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// C# requires an out parameter to be assigned on every path, so the catch sets
				// Counts to 0 before returning null.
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
				// Works like the overload above, except that fldName chooses the returned columns
				// instead of "*".
				return GetListByPager("PurchaseOrdersRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
