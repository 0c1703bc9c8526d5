/*
 * Data access for the DistributionBalance table, covering insert, update, delete, existence checks
 * and reads that return a model or DataTable. Each method builds its SQL and runs it through a
 * BaseDal obtained from the NewBaseDal property, which constructs a new instance on every access
 * instead of going through the base object set up by the constructor. Every write has a form
 * without a transaction that passes null and a form that forwards the caller's SqlTransaction;
 * values keyed by model fields use positional SqlParameters, while where, set, id-list, column and
 * order arguments are spliced in as text. DateTime.MinValue in the model is written as DBNull, and
 * DataRowToModel converts a row back into a model, skipping NULL columns. Exceptions are passed to
 * ExceptionHandler.HandleException and turn into false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DistributionBalance
	/// </summary>
	public class DistributionBalance : BaseDal
	{
		/// <summary>
		/// 默认构造数据库连接
		/// </summary>
		public BaseDal NewBaseDal
		{
			// A fresh BaseDal bound to "WelleLixDB_Sys" is constructed each time this getter is
			// read, so two calls in one method use two separate objects; a transaction passed in
			// is what ties them to one connection.
			get { return new BaseDal("WelleLixDB_Sys"); }
		}
		/// <summary>
		/// The base is given the same database name that NewBaseDal uses.
		/// </summary>
		public DistributionBalance() : base("WelleLixDB_Sys") { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Any exception, including one from the database, is reported through the handler and
			// treated as not existing.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionBalance");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				// Values are set by array index, so the order of the parameters array must stay in
				// step with these assignments.
				parameters[0].Value = Id;
				// The optional transaction, possibly null, is passed to Exists on the new BaseDal.
				return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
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
			// A null where throws on Trim inside the try and is handled, giving false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionBalance");
				// A blank where counts every row in the table.
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// Runs outside any transaction, since this overload takes none.
				return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.DistributionBalance model)
		{
			// Passes a null transaction to the overload below.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionBalance model, SqlTransaction tran)
		{
			// Id is not in the column list, so the insert writes no value for it and model.Id is
			// ignored.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into DistributionBalance(");
				strSql.Append("[ManufacturersId],[CustomerId],[TotalAmount],[SurplusAmount],[Release],[Creater],[CreateTime],[Modifier],[ModifyTime],[WatercourseAmount],[NoArriveAmount],[WaitArriveTime]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@CustomerId,@TotalAmount,@SurplusAmount,@Release,@Creater,@CreateTime,@Modifier,@ModifyTime,@WatercourseAmount,@NoArriveAmount,@WaitArriveTime");
				strSql.Append(") ");
				// The appended identity select runs in the same batch, but the result seen here is
				// only the affected-row count compared with zero.
				strSql.Append(";select @@IDENTITY");
				// Creater and Modifier are NVarChar with no size, and the decimals are declared
				// with size 9.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalAmount", SqlDbType.Decimal,9),
					new SqlParameter("@SurplusAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@WatercourseAmount", SqlDbType.Decimal,9),
					new SqlParameter("@NoArriveAmount", SqlDbType.Decimal,9),
					new SqlParameter("@WaitArriveTime", SqlDbType.DateTime)};
				// Indexes 0 to 11 must follow the array order above; inserting a new parameter
				// shifts every later index.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.TotalAmount;
				parameters[3].Value = model.SurplusAmount;
				parameters[4].Value = model.Release;
				parameters[5].Value = model.Creater;
				// DateTime.MinValue is treated as unset: a model whose CreateTime was never
				// assigned stores NULL instead of year 1, which a SQL datetime column cannot hold.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.CreateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				parameters[7].Value = model.Modifier;
				if (model.ModifyTime != DateTime.MinValue)
				{
					parameters[8].Value = model.ModifyTime;
				}
				else
				{
					parameters[8].Value = DBNull.Value;
				}
				parameters[9].Value = model.WatercourseAmount;
				parameters[10].Value = model.NoArriveAmount;
				if (model.WaitArriveTime != DateTime.MinValue)
				{
					parameters[11].Value = model.WaitArriveTime;
				}
				else
				{
					parameters[11].Value = DBNull.Value;
				}
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
		public virtual bool Update(BraveRel.Model.DistributionBalance model)
		{
			// Passes a null transaction to the overload below.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionBalance model, SqlTransaction tran)
		{
			// The key is used only in WHERE, so the row's Id is never changed by this update.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update DistributionBalance set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [TotalAmount] = @TotalAmount , ");
				strSql.Append(" [SurplusAmount] = @SurplusAmount , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [Creater] = @Creater , ");
				// CreateTime is left out of the SET list, so an update keeps the stored creation
				// time whatever the model holds.
				strSql.Append(" [Modifier] = @Modifier , ");
				strSql.Append(" [ModifyTime] = @ModifyTime , ");
				strSql.Append(" [WatercourseAmount] = @WatercourseAmount , ");
				strSql.Append(" [NoArriveAmount] = @NoArriveAmount , ");
				strSql.Append(" [WaitArriveTime] = @WaitArriveTime ");
				strSql.Append(" where Id = @Id ");
				// @Id is the last entry here, unlike the insert, so index 11 carries the key.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalAmount", SqlDbType.Decimal,9),
					new SqlParameter("@SurplusAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@WatercourseAmount", SqlDbType.Decimal,9),
					new SqlParameter("@NoArriveAmount", SqlDbType.Decimal,9),
					new SqlParameter("@WaitArriveTime", SqlDbType.DateTime),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				// Positional assignment: these indexes must match the array above, which differs
				// from Add's because CreateTime is absent.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.TotalAmount;
				parameters[3].Value = model.SurplusAmount;
				parameters[4].Value = model.Release;
				parameters[5].Value = model.Creater;
				parameters[6].Value = model.Modifier;
				if (model.ModifyTime != DateTime.MinValue)
				{
					parameters[7].Value = model.ModifyTime;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				parameters[8].Value = model.WatercourseAmount;
				parameters[9].Value = model.NoArriveAmount;
				if (model.WaitArriveTime != DateTime.MinValue)
				{
					parameters[10].Value = model.WaitArriveTime;
				}
				else
				{
					parameters[10].Value = DBNull.Value;
				}
				// A model Id with no matching row updates nothing and the method returns false.
				parameters[11].Value = model.Id;
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
			// Passes a null transaction to the overload below.
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// Both arguments are inserted verbatim: setAttSql is the text after SET and where
				// the text after WHERE.
				string sqlStr = string.Format("UPDATE DistributionBalance SET {0} WHERE {1}", setAttSql, where);
				return NewBaseDal.ExecuteSqlTran(tran, sqlStr) > 0;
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
			// Passes a null transaction to the overload below.
			return Delete(Id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			// Returns false both when the Id is absent and after a handled exception.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionBalance ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Result is true when at least one row was removed.
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
			// Passes a null transaction to the overload below.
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
				strSql.Append("delete from DistributionBalance ");
				// ids must already be a comma-separated list such as "4,9"; it is placed inside
				// the IN parentheses unchanged.
				strSql.Append(" where Id in (" + ids + ")  ");
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0;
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
			// Passes a null transaction to the overload below.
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
				strSql.Append("delete from DistributionBalance ");
				// The condition goes after WHERE unchanged.
				strSql.Append(string.Format(" where {0} ", where));
				// The affected-row count is returned as is, and 0 after a handled exception.
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.DistributionBalance GetModel(long Id)
		{
			// Conversion is shared with DataRowToModel, so a parse failure there is caught here
			// and gives null.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from DistributionBalance ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Uses select *, so every column read by DataRowToModel is present in the row.
				DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					// Only the first row is converted; Id is the filter, so it is the one with
					// this key.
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
		public virtual BraveRel.Model.DistributionBalance DataRowToModel(DataRow row)
		{
			// Has no try/catch, so a parse or missing-column error propagates to whoever called it
			// directly.
			BraveRel.Model.DistributionBalance model = new BraveRel.Model.DistributionBalance();
			// A null row returns a new model with all defaults rather than null.
			if (row != null)
			{
				// DBNull converts to an empty string, so a NULL column is skipped and the property
				// keeps its default; the indexer throws if the column is absent from the row.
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
				if (row["TotalAmount"] != null && row["TotalAmount"].ToString() != "")
				{
					model.TotalAmount = decimal.Parse(row["TotalAmount"].ToString());
				}
				if (row["SurplusAmount"] != null && row["SurplusAmount"].ToString() != "")
				{
					model.SurplusAmount = decimal.Parse(row["SurplusAmount"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit value arrives as a bool with text "True", which lower-cases to "true";
					// "1" also counts, and any other text sets false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				// Strings are copied without an empty check, so a NULL Creater becomes an empty
				// string.
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				// Dates round-trip through text, relying on DateTime.Parse reading the text that
				// ToString produced under the same culture.
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Modifier"] != null)
				{
					model.Modifier = row["Modifier"].ToString();
				}
				if (row["ModifyTime"] != null && row["ModifyTime"].ToString() != "")
				{
					model.ModifyTime = DateTime.Parse(row["ModifyTime"].ToString());
				}
				if (row["WatercourseAmount"] != null && row["WatercourseAmount"].ToString() != "")
				{
					model.WatercourseAmount = decimal.Parse(row["WatercourseAmount"].ToString());
				}
				if (row["NoArriveAmount"] != null && row["NoArriveAmount"].ToString() != "")
				{
					model.NoArriveAmount = decimal.Parse(row["NoArriveAmount"].ToString());
				}
				if (row["WaitArriveTime"] != null && row["WaitArriveTime"].ToString() != "")
				{
					model.WaitArriveTime = DateTime.Parse(row["WaitArriveTime"].ToString());
				}
			}
			// Properties whose columns were NULL keep their defaults, so a NULL date comes back as
			// DateTime.MinValue, the same value Add and Update turn back into NULL.
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			// Returns every column as a DataTable, leaving conversion to the caller.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM DistributionBalance ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// Only the first table of the result is returned, read outside any transaction.
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
			// fileNames is the column list after SELECT, for example "Id,TotalAmount".
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				if (top > 0)
				{
					// top 20 yields "select  top 20 ..."; zero or below omits TOP and returns all
					// matching rows.
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM DistributionBalance ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is added unconditionally, so orderBy must be a non-empty sort
				// expression.
				strSql.Append(" order by " + orderBy);
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
				// Paging and the total count come from GetListByPager on a new BaseDal, passing
				// this table name and all columns.
				return NewBaseDal.GetListByPager("DistributionBalance", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be assigned on every path, so a handled failure reports 0
				// rows with a null table.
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
				// Same as above with a caller-chosen column list in fldName.
				return NewBaseDal.GetListByPager("DistributionBalance", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
