/*
 * Converts rows of the DistributionUpgrade table to and from BraveRel.Model.DistributionUpgrade
 * objects, using the SQL helpers inherited from BaseDal. Insert, update, single delete and lookup
 * by Id bind typed parameters, including two decimals, Amount and DistributionLevelDiscount. The
 * count, list, bulk-update and bulk-delete methods splice caller text into the statement
 * unchanged. Overloads without a SqlTransaction pass null to their transactional twins. Every data
 * method other than DataRowToModel catches exceptions, reports them through
 * ExceptionHandler.HandleException and returns false, 0 or null, so those results cover both
 * failure and an empty match.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DistributionUpgrade
	/// </summary>
	public class DistributionUpgrade : BaseDal
	{
		/// <summary>
		/// The parameterless form passes null to BaseDal as the database name, and the other form
		/// forwards the caller's dbname.
		/// </summary>
		public DistributionUpgrade() : base(null) { }
		public DistributionUpgrade(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with the given Id through the base Exists(tran, sql, parameters), so the
			// check can join the caller's transaction. Exceptions turn into false,
			// indistinguishable from "no row".
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionUpgrade");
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
			// The where text is used verbatim after " where ". An empty or whitespace value tests
			// the whole table, and null throws at Trim and returns false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionUpgrade");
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
		public virtual bool Add(BraveRel.Model.DistributionUpgrade model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionUpgrade model, SqlTransaction tran)
		{
			// Eleven columns, their placeholders, the parameter array and the indices 0 to 10
			// share one order, so changing a column means editing all four in step. Id is not in
			// the column list. Only an ExecuteSqlTran result above zero counts as success.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into DistributionUpgrade(");
				strSql.Append("[ManufacturersId],[QuarazoDataId],[LevelId],[Type],[Amount],[OrderIndex],[Remark],[Release],[Creater],[CreateTime],[DistributionLevelDiscount]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@QuarazoDataId,@LevelId,@Type,@Amount,@OrderIndex,@Remark,@Release,@Creater,@CreateTime,@DistributionLevelDiscount");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Amount", SqlDbType.Decimal,9),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@DistributionLevelDiscount", SqlDbType.Decimal,9)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.LevelId;
				parameters[3].Value = model.Type;
				parameters[4].Value = model.Amount;
				parameters[5].Value = model.OrderIndex;
				parameters[6].Value = model.Remark;
				parameters[7].Value = model.Release;
				parameters[8].Value = model.Creater;
				// An unset CreateTime is DateTime.MinValue, which is below the 1753 start of SQL
				// Server's datetime range, so it is stored as NULL.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[9].Value = model.CreateTime;
				}
				else
				{
					parameters[9].Value = DBNull.Value;
				}
				parameters[10].Value = model.DistributionLevelDiscount;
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
		public virtual bool Update(BraveRel.Model.DistributionUpgrade model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionUpgrade model, SqlTransaction tran)
		{
			// Updates every column except Id and CreateTime on the row matching model.Id, so the
			// original creation time is kept while Creater is overwritten. @Id is last in the
			// array, at index 10. The two decimal parameters at indices 4 and 9 take model.Amount
			// and model.DistributionLevelDiscount.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update DistributionUpgrade set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [LevelId] = @LevelId , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [Amount] = @Amount , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [DistributionLevelDiscount] = @DistributionLevelDiscount ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Amount", SqlDbType.Decimal,9),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@DistributionLevelDiscount", SqlDbType.Decimal,9),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.LevelId;
				parameters[3].Value = model.Type;
				parameters[4].Value = model.Amount;
				parameters[5].Value = model.OrderIndex;
				parameters[6].Value = model.Remark;
				parameters[7].Value = model.Release;
				parameters[8].Value = model.Creater;
				parameters[9].Value = model.DistributionLevelDiscount;
				parameters[10].Value = model.Id;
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
				// Both arguments are pasted in without checks. For example, "[Release] = 1" with
				// "LevelId = 4" gives UPDATE DistributionUpgrade SET [Release] = 1 WHERE LevelId =
				// 4. An empty where leaves a bare WHERE, the statement fails, and the call returns
				// false.
				string sqlStr = string.Format("UPDATE DistributionUpgrade SET {0} WHERE {1}", setAttSql, where);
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
			// Deletes one row by a bound @Id. False stands for either a zero result or an
			// exception.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionUpgrade ");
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
			// ids is inserted as raw text inside "in ( )", so it must be comma-separated numeric
			// Ids. For example, "2,8" yields where Id in (2,8). An empty string yields "in ()",
			// which SQL Server rejects, giving false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionUpgrade ");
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
			// Hands back ExecuteSqlTran's integer result instead of a bool, or 0 after an
			// exception. A condition is required because " where " is always emitted.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionUpgrade ");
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
		public virtual BraveRel.Model.DistributionUpgrade GetModel(long Id)
		{
			// Converts the first row returned for the bound @Id. Null is returned when nothing
			// matches and also when any step throws, including parsing in DataRowToModel.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from DistributionUpgrade ");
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
		public virtual BraveRel.Model.DistributionUpgrade DataRowToModel(DataRow row)
		{
			// Begins with a new model, so NULL columns keep their defaults, and a null row returns
			// the default model. A NULL arrives as DBNull, whose ToString() is "", so the non-text
			// columns are parsed only on non-empty text. Nothing is caught here, so a missing
			// column or bad value throws to the caller.
			BraveRel.Model.DistributionUpgrade model = new BraveRel.Model.DistributionUpgrade();
			if (row != null)
			{
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				if (row["LevelId"] != null && row["LevelId"].ToString() != "")
				{
					model.LevelId = long.Parse(row["LevelId"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				// decimal.Parse reads back the text produced by ToString(), both in the current
				// culture. For example, a stored 12.50 comes back as 12.50.
				// DistributionLevelDiscount is read the same way below.
				if (row["Amount"] != null && row["Amount"].ToString() != "")
				{
					model.Amount = decimal.Parse(row["Amount"].ToString());
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				// Remark and Creater are checked only against null, so a NULL becomes "" rather
				// than null.
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit column arrives as a bool printing "True", which lowers to "true". "1"
					// covers a numeric column. Other non-empty text gives false, and NULL leaves
					// the default.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["DistributionLevelDiscount"] != null && row["DistributionLevelDiscount"].ToString() != "")
				{
					model.DistributionLevelDiscount = decimal.Parse(row["DistributionLevelDiscount"].ToString());
				}
			}
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			// An empty or whitespace strWhere lists every row. Otherwise the condition is appended
			// unchanged. A null strWhere throws at Trim, and the catch returns null.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM DistributionUpgrade ");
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
			// A top of zero or less removes TOP. orderBy is always appended and must not be empty.
			// For example, top 0, "Id,Amount", "LevelId = 4" and "OrderIndex" give select
			// Id,Amount FROM DistributionUpgrade  where LevelId = 4 order by OrderIndex.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM DistributionUpgrade ");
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
			// Paging over all columns and the total count are handled by BaseDal.GetListByPager.
			// The catch sets Counts to 0 so the out parameter is assigned on the failure path too.
			try
			{
				return GetListByPager("DistributionUpgrade", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
			// Same as the previous overload, except that the caller names the columns in fldName.
			try
			{
				return GetListByPager("DistributionUpgrade", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
