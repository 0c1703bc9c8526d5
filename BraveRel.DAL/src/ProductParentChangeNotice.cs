/*
 * Stores and loads rows of the ProductParentChangeNotice table, each holding a product's old and
 * new market and cost prices, and maps them to and from BraveRel.Model.ProductParentChangeNotice.
 * Single-row methods bind values through SqlParameter arrays, while the string-based overloads
 * paste caller-written SQL fragments straight into the statement. Each overload without a
 * SqlTransaction passes null to its transactional twin, and all SQL runs through the BaseDal
 * helpers Exists, ExecuteSqlTran, Query and GetListByPager. Every public method except
 * DataRowToModel catches exceptions, passes them to ExceptionHandler.HandleException and returns
 * false, 0 or null, so a failure looks the same as an empty result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductParentChangeNotice
	/// </summary>
	public class ProductParentChangeNotice : BaseDal
	{
		/// <summary>
		/// The parameterless form hands null to BaseDal in place of a database name, while the
		/// other forwards dbname unchanged.
		/// </summary>
		public ProductParentChangeNotice() : base(null) { }
		public ProductParentChangeNotice(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Sends a count query keyed on the Guid to BaseDal.Exists, together with the optional
			// transaction. If anything throws, the result is false, which cannot be told apart
			// from a missing row.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ProductParentChangeNotice");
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
				strSql.Append("select count(1) from ProductParentChangeNotice");
				// Trim is used only for the emptiness test. A blank string drops the WHERE clause
				// so the count spans the whole table, and a null string throws inside Trim and
				// ends in the catch.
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
		public virtual bool Add(BraveRel.Model.ProductParentChangeNotice model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductParentChangeNotice model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into ProductParentChangeNotice(");
				strSql.Append("[Id],[QuarazoDataId],[Type],[ProductId],[OldMarketPrice],[MarketPrice],[OldCostPrice],[CostPrice],[IsRead],[CreateTime]");
				strSql.Append(") values (");
				strSql.Append("@Id,@QuarazoDataId,@Type,@ProductId,@OldMarketPrice,@MarketPrice,@OldCostPrice,@CostPrice,@IsRead,@CreateTime");
				strSql.Append(") ");
				// SqlClient binds parameters by name, so the array order need not follow the
				// column list. However, each index assigned below must match its slot in this
				// array.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OldMarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OldCostPrice", SqlDbType.Decimal,9),
					new SqlParameter("@CostPrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.Type;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.OldMarketPrice;
				parameters[5].Value = model.MarketPrice;
				parameters[6].Value = model.OldCostPrice;
				parameters[7].Value = model.CostPrice;
				parameters[8].Value = model.IsRead;
				// An unset DateTime equals DateTime.MinValue, year 0001, which lies outside SQL
				// Server's datetime range starting in 1753. It is sent as DBNull so the column
				// gets NULL instead of the insert failing.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[9].Value = model.CreateTime;
				}
				else
				{
					parameters[9].Value = DBNull.Value;
				}
				// True means ExecuteSqlTran reported more than zero affected rows.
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
		public virtual bool Update(BraveRel.Model.ProductParentChangeNotice model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductParentChangeNotice model, SqlTransaction tran)
		{
			try
			{
				// Every column except Id and CreateTime is overwritten from the model. A record's
				// creation time therefore keeps whatever Add stored, including NULL.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update ProductParentChangeNotice set ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [OldMarketPrice] = @OldMarketPrice , ");
				strSql.Append(" [MarketPrice] = @MarketPrice , ");
				strSql.Append(" [OldCostPrice] = @OldCostPrice , ");
				strSql.Append(" [CostPrice] = @CostPrice , ");
				strSql.Append(" [IsRead] = @IsRead ");
				strSql.Append(" where Id = @Id ");
				// @Id sits last here, so index 8 below carries the key. If no row has that Id, the
				// count is 0 and the method returns false.
				SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OldMarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OldCostPrice", SqlDbType.Decimal,9),
					new SqlParameter("@CostPrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.QuarazoDataId;
				parameters[1].Value = model.Type;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.OldMarketPrice;
				parameters[4].Value = model.MarketPrice;
				parameters[5].Value = model.OldCostPrice;
				parameters[6].Value = model.CostPrice;
				parameters[7].Value = model.IsRead;
				parameters[8].Value = model.Id;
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
				// Both fragments are inserted verbatim. For example, setAttSql "IsRead = 1" with
				// where "ProductId = 5" yields UPDATE ProductParentChangeNotice SET IsRead = 1
				// WHERE ProductId = 5. WHERE is always emitted, so where must be non-empty, and
				// literals must be quoted by the caller.
				string sqlStr = string.Format("UPDATE ProductParentChangeNotice SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from ProductParentChangeNotice ");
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
				strSql.Append("delete from ProductParentChangeNotice ");
				// ids becomes the body of the IN list unchanged. Since Id is a uniqueidentifier,
				// it must be comma-separated values, each in single quotes.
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
				strSql.Append("delete from ProductParentChangeNotice ");
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the affected-row count itself rather than a bool, so 0 means either no
				// match or a caught exception.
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
		public virtual BraveRel.Model.ProductParentChangeNotice GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from ProductParentChangeNotice ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Only the first row is mapped. Null comes back both when the Id is absent and
				// when the query throws.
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
		public virtual BraveRel.Model.ProductParentChangeNotice DataRowToModel(DataRow row)
		{
			// With no try block here, a missing column or an unparsable value throws to the
			// caller. A null row yields a model with every field at its default.
			BraveRel.Model.ProductParentChangeNotice model = new BraveRel.Model.ProductParentChangeNotice();
			if (row != null)
			{
				// A NULL column arrives as DBNull.Value, whose ToString is "". That value fails
				// the empty test, so the field keeps its default.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["OldMarketPrice"] != null && row["OldMarketPrice"].ToString() != "")
				{
					model.OldMarketPrice = decimal.Parse(row["OldMarketPrice"].ToString());
				}
				if (row["MarketPrice"] != null && row["MarketPrice"].ToString() != "")
				{
					model.MarketPrice = decimal.Parse(row["MarketPrice"].ToString());
				}
				if (row["OldCostPrice"] != null && row["OldCostPrice"].ToString() != "")
				{
					model.OldCostPrice = decimal.Parse(row["OldCostPrice"].ToString());
				}
				if (row["CostPrice"] != null && row["CostPrice"].ToString() != "")
				{
					model.CostPrice = decimal.Parse(row["CostPrice"].ToString());
				}
				if (row["IsRead"] != null && row["IsRead"].ToString() != "")
				{
					// A bit column reads as a bool whose ToString is "True". Lower-casing matches
					// it, and "1" covers a numeric value, while any other text gives false.
					if ((row["IsRead"].ToString() == "1") || (row["IsRead"].ToString().ToLower() == "true"))
					{
						model.IsRead = true;
					}
					else
					{
						model.IsRead = false;
					}
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// When Add stored NULL for DateTime.MinValue, this branch is skipped, so
					// CreateTime reads back as DateTime.MinValue again.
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
				strSql.Append(" FROM ProductParentChangeNotice ");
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
				// A top of zero or less omits TOP. For example, top 5, fileNames "Id,ProductId",
				// an empty where and orderBy "CreateTime desc" give select  top 5 Id,ProductId
				// FROM ProductParentChangeNotice  order by CreateTime desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM ProductParentChangeNotice ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is appended unconditionally, so orderBy must name at least one column.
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
				// Counts is set to 0 in the catch, because an out parameter must be assigned
				// before the method returns null.
				return GetListByPager("ProductParentChangeNotice", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				return GetListByPager("ProductParentChangeNotice", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
