/*
 * Maps the DistributionOrderProduct table to BraveRel.Model.DistributionOrderProduct objects
 * through BaseDal's Exists, ExecuteSqlTran, Query and GetListByPager. Id is left out of the insert
 * and serves as the key for single-row reads, updates and deletes, while the string-based methods
 * splice caller text into SQL for bulk work. A read goes from Query to the first DataRow and then
 * to DataRowToModel, which is public and can also map rows returned by GetList. Overloads without
 * a transaction forward null. Database errors are caught, passed to
 * ExceptionHandler.HandleException and returned as false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DistributionOrderProduct
	/// </summary>
	public class DistributionOrderProduct : BaseDal
	{
		/// <summary>
		/// base(null) passes no database name; the second constructor passes dbname through.
		/// </summary>
		public DistributionOrderProduct() : base(null) { }
		public DistributionOrderProduct(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows with this Id through the base Exists, on tran when one is given. A
			// caught exception gives false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionOrderProduct");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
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
			// A blank where drops the WHERE clause and checks the whole table; a null where throws
			// on Trim and gives false. No transaction is used by this overload.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionOrderProduct");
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
		public virtual bool Add(BraveRel.Model.DistributionOrderProduct model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionOrderProduct model, SqlTransaction tran)
		{
			// Id is not in the column list, so the table supplies it. The appended "select
			// @@IDENTITY" runs in the same batch, but this method returns only whether
			// ExecuteSqlTran's result was above zero and leaves model.Id as it was.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into DistributionOrderProduct(");
				strSql.Append("[QuarazoDataId],[OrderId],[OpmId],[ProductId],[DistributionMemberId],[DistributionLevelId],[IsAssign],[Type],[Discount],[DistributionAmount],[Remark]");
				strSql.Append(") values (");
				strSql.Append("@QuarazoDataId,@OrderId,@OpmId,@ProductId,@DistributionMemberId,@DistributionLevelId,@IsAssign,@Type,@Discount,@DistributionAmount,@Remark");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				// Eleven parameters, one per listed column and in the same order, so each index
				// below matches its column. @Remark has no size, so its length follows the value
				// that is set.
				SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OpmId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributionMemberId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributionLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@IsAssign", SqlDbType.Bit,1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Discount", SqlDbType.Decimal,9),
					new SqlParameter("@DistributionAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar)};
				parameters[0].Value = model.QuarazoDataId;
				parameters[1].Value = model.OrderId;
				parameters[2].Value = model.OpmId;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.DistributionMemberId;
				parameters[5].Value = model.DistributionLevelId;
				parameters[6].Value = model.IsAssign;
				parameters[7].Value = model.Type;
				parameters[8].Value = model.Discount;
				parameters[9].Value = model.DistributionAmount;
				parameters[10].Value = model.Remark;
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
		public virtual bool Update(BraveRel.Model.DistributionOrderProduct model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionOrderProduct model, SqlTransaction tran)
		{
			// Writes all eleven data columns of the row whose Id equals model.Id; Id itself
			// appears only in WHERE. @Id is last in the array, so it takes index 11, while the
			// other indexes match Add.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update DistributionOrderProduct set ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [OrderId] = @OrderId , ");
				strSql.Append(" [OpmId] = @OpmId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [DistributionMemberId] = @DistributionMemberId , ");
				strSql.Append(" [DistributionLevelId] = @DistributionLevelId , ");
				strSql.Append(" [IsAssign] = @IsAssign , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [Discount] = @Discount , ");
				strSql.Append(" [DistributionAmount] = @DistributionAmount , ");
				strSql.Append(" [Remark] = @Remark ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OpmId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributionMemberId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributionLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@IsAssign", SqlDbType.Bit,1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Discount", SqlDbType.Decimal,9),
					new SqlParameter("@DistributionAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.QuarazoDataId;
				parameters[1].Value = model.OrderId;
				parameters[2].Value = model.OpmId;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.DistributionMemberId;
				parameters[5].Value = model.DistributionLevelId;
				parameters[6].Value = model.IsAssign;
				parameters[7].Value = model.Type;
				parameters[8].Value = model.Discount;
				parameters[9].Value = model.DistributionAmount;
				parameters[10].Value = model.Remark;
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
			// Both fragments are inserted unchecked: "IsAssign = 1" and "OrderId = 42" give
			// "UPDATE DistributionOrderProduct SET IsAssign = 1 WHERE OrderId = 42". Any positive
			// count from the base call yields true.
			try
			{
				string sqlStr = string.Format("UPDATE DistributionOrderProduct SET {0} WHERE {1}", setAttSql, where);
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
			// Deletes by key. A result of 0 or a caught exception gives false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionOrderProduct ");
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
			// ids must be a comma-separated Id list: "7,8" gives "where Id in (7,8)". True follows
			// from any positive result, not from every listed Id having existed.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionOrderProduct ");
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
			// Returns the base count directly, and 0 after a caught exception, so 0 also means a
			// failure. where is always emitted after "where", so a blank one leaves no condition.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionOrderProduct ");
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
		public virtual BraveRel.Model.DistributionOrderProduct GetModel(long Id)
		{
			// Selects all columns so that DataRowToModel finds every name it reads. Only the first
			// row is mapped; no row, or a caught exception, gives null.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from DistributionOrderProduct ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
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
		public virtual BraveRel.Model.DistributionOrderProduct DataRowToModel(DataRow row)
		{
			// Starts from a new model, so a null row, or a NULL in any column, leaves that
			// property at its default. A cell is parsed only when its text is non-empty: a
			// database NULL comes back as DBNull, whose ToString is "", so the Parse calls never
			// see it. A column missing from the row's table makes the indexer throw, and this
			// method has no catch, so rows from a narrowed select list pass that exception to the
			// caller.
			BraveRel.Model.DistributionOrderProduct model = new BraveRel.Model.DistributionOrderProduct();
			if (row != null)
			{
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				if (row["OrderId"] != null && row["OrderId"].ToString() != "")
				{
					model.OrderId = long.Parse(row["OrderId"].ToString());
				}
				if (row["OpmId"] != null && row["OpmId"].ToString() != "")
				{
					model.OpmId = long.Parse(row["OpmId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["DistributionMemberId"] != null && row["DistributionMemberId"].ToString() != "")
				{
					model.DistributionMemberId = long.Parse(row["DistributionMemberId"].ToString());
				}
				if (row["DistributionLevelId"] != null && row["DistributionLevelId"].ToString() != "")
				{
					model.DistributionLevelId = long.Parse(row["DistributionLevelId"].ToString());
				}
				if (row["IsAssign"] != null && row["IsAssign"].ToString() != "")
				{
					// Accepts "1" or any casing of "true". A bit column converts to "True", which
					// lower-cases to "true"; any other non-empty text, such as "0" or "False",
					// sets false.
					if ((row["IsAssign"].ToString() == "1") || (row["IsAssign"].ToString().ToLower() == "true"))
					{
						model.IsAssign = true;
					}
					else
					{
						model.IsAssign = false;
					}
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["Discount"] != null && row["Discount"].ToString() != "")
				{
					// decimal.Parse reads the text that ToString made under the same current
					// culture, so the two agree within one process.
					model.Discount = decimal.Parse(row["Discount"].ToString());
				}
				if (row["DistributionAmount"] != null && row["DistributionAmount"].ToString() != "")
				{
					model.DistributionAmount = decimal.Parse(row["DistributionAmount"].ToString());
				}
				// Remark is copied whenever the cell exists, so a NULL becomes "" rather than
				// null.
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
			// Returns all columns of the matching rows; a blank strWhere returns the whole table.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM DistributionOrderProduct ");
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
			// With top 5, fileNames "Id, OrderId", where "IsAssign = 0" and orderBy "Id desc", the
			// SQL is "select  top 5 Id, OrderId FROM DistributionOrderProduct  where IsAssign = 0
			// order by Id desc". A top of 0 or less omits TOP, and orderBy must not be blank
			// because it is always appended.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM DistributionOrderProduct ");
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
			// The base GetListByPager pages over all columns and fills Counts. The catch sets
			// Counts to 0 because an out parameter must be assigned on every path.
			try
			{
				return GetListByPager("DistributionOrderProduct", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
			// Same paging, with fldName as the select list.
			try
			{
				return GetListByPager("DistributionOrderProduct", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
