/*
 * Handles the ProductPriceParentChange table, whose rows pair a customer and product with an old
 * and new price, an IsUpdate flag, a creation time and a creator name. Records are written from,
 * and read into, BraveRel.Model.ProductPriceParentChange, while the raw-string overloads let
 * callers supply their own WHERE, SET, column and ORDER BY text. Non-transactional overloads pass
 * null down to their transactional versions, and SQL runs only through BaseDal's Exists,
 * ExecuteSqlTran, Query and GetListByPager. Errors are caught, reported to
 * ExceptionHandler.HandleException and replaced by false, 0 or null, except in DataRowToModel,
 * which has no handler.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductPriceParentChange
	/// </summary>
	public class ProductPriceParentChange : BaseDal
	{
		public ProductPriceParentChange() : base(null) { }
		/// <summary>
		/// Passes dbname through to BaseDal, and the parameterless overload passes null in its
		/// place.
		/// </summary>
		public ProductPriceParentChange(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Checks for a row with this Id, inside the given transaction when one is supplied.
			// Any exception results in false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ProductPriceParentChange");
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
				strSql.Append("select count(1) from ProductPriceParentChange");
				// Whitespace-only input removes the filter entirely, while null input throws in
				// Trim and yields false.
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
		public virtual bool Add(BraveRel.Model.ProductPriceParentChange model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductPriceParentChange model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into ProductPriceParentChange(");
				strSql.Append("[Id],[CustomerId],[ProductId],[Type],[OldPrice],[NewPrice],[IsUpdate],[CreateTime],[Creater]");
				strSql.Append(") values (");
				strSql.Append("@Id,@CustomerId,@ProductId,@Type,@OldPrice,@NewPrice,@IsUpdate,@CreateTime,@Creater");
				strSql.Append(") ");
				// Each index assigned below must match its position in this array. CreateTime at
				// index 7 is the one value that can be sent as NULL.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OldPrice", SqlDbType.Decimal,9),
					new SqlParameter("@NewPrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsUpdate", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.Type;
				parameters[4].Value = model.OldPrice;
				parameters[5].Value = model.NewPrice;
				parameters[6].Value = model.IsUpdate;
				// SQL Server's datetime cannot hold year 0001. The unset default DateTime.MinValue
				// is therefore stored as NULL, and any other time is stored as given.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[7].Value = model.CreateTime;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				// Creater is NVarChar with no size, so SqlClient sizes it from the string.
				parameters[8].Value = model.Creater;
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
		public virtual bool Update(BraveRel.Model.ProductPriceParentChange model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductPriceParentChange model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update keeps the time written by Add,
				// while Creater is overwritten.
				strSql.Append("update ProductPriceParentChange set ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [OldPrice] = @OldPrice , ");
				strSql.Append(" [NewPrice] = @NewPrice , ");
				strSql.Append(" [IsUpdate] = @IsUpdate , ");
				strSql.Append(" [Creater] = @Creater ");
				strSql.Append(" where Id = @Id ");
				// @Id is placed last, matching parameters[7] below. Zero rows matching that Id
				// makes the method return false.
				SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OldPrice", SqlDbType.Decimal,9),
					new SqlParameter("@NewPrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsUpdate", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.CustomerId;
				parameters[1].Value = model.ProductId;
				parameters[2].Value = model.Type;
				parameters[3].Value = model.OldPrice;
				parameters[4].Value = model.NewPrice;
				parameters[5].Value = model.IsUpdate;
				parameters[6].Value = model.Creater;
				parameters[7].Value = model.Id;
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
				// Both strings go in unchanged. For example, setAttSql "IsUpdate = 1" and where
				// "ProductId = 8" give UPDATE ProductPriceParentChange SET IsUpdate = 1 WHERE
				// ProductId = 8.
				string sqlStr = string.Format("UPDATE ProductPriceParentChange SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from ProductPriceParentChange ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Compares the affected count with zero, so a missing Id and a caught exception
				// both give false.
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
				strSql.Append("delete from ProductPriceParentChange ");
				// ids must already be a SQL list of quoted Guid values separated by commas,
				// because it is concatenated into IN ( ) as is.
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
				strSql.Append("delete from ProductPriceParentChange ");
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the raw affected-row count, so callers can see how many rows went. 0
				// also results from a handled exception.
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
		public virtual BraveRel.Model.ProductPriceParentChange GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from ProductPriceParentChange ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Runs outside any transaction and maps only the first row. An absent Id and a
				// failure both produce null.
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
		public virtual BraveRel.Model.ProductPriceParentChange DataRowToModel(DataRow row)
		{
			// Exceptions from Guid, long, decimal or DateTime parsing, or from a missing column,
			// reach the caller, since nothing here catches them.
			BraveRel.Model.ProductPriceParentChange model = new BraveRel.Model.ProductPriceParentChange();
			if (row != null)
			{
				// NULL columns come back as DBNull, whose ToString is "", so they are skipped and
				// the model field keeps its default.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["OldPrice"] != null && row["OldPrice"].ToString() != "")
				{
					model.OldPrice = decimal.Parse(row["OldPrice"].ToString());
				}
				if (row["NewPrice"] != null && row["NewPrice"].ToString() != "")
				{
					model.NewPrice = decimal.Parse(row["NewPrice"].ToString());
				}
				if (row["IsUpdate"] != null && row["IsUpdate"].ToString() != "")
				{
					// A bit value prints as "True", which lower-cases to "true", and "1" covers
					// numeric input. Anything else non-empty sets IsUpdate to false.
					if ((row["IsUpdate"].ToString() == "1") || (row["IsUpdate"].ToString().ToLower() == "true"))
					{
						model.IsUpdate = true;
					}
					else
					{
						model.IsUpdate = false;
					}
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// A CreateTime stored as NULL skips this branch and stays DateTime.MinValue,
					// matching what Add converted to NULL.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				// Only a null reference is rejected here, so a NULL Creater becomes "" rather than
				// null.
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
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
				strSql.Append(" FROM ProductPriceParentChange ");
				// An empty or whitespace filter returns every row of the table.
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
				// Only a positive top adds TOP. For example, top 3 with fileNames "*", where "Type
				// = 1" and orderBy "CreateTime desc" reads select  top 3 * FROM
				// ProductPriceParentChange  where Type = 1 order by CreateTime desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM ProductPriceParentChange ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is added every time, so orderBy cannot be empty.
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
				// Delegates paging and the total count to GetListByPager with all columns. The
				// catch sets Counts to 0 so the out value is always assigned.
				return GetListByPager("ProductPriceParentChange", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				// Same paging path, but fldName limits the columns returned.
				return GetListByPager("ProductPriceParentChange", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
