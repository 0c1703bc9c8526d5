/*
 * Handles the DistributionUpgradeLog table: it checks whether rows exist, inserts, updates,
 * deletes and lists rows. Each method builds a SQL string and passes it to helpers inherited from
 * BaseDal. Each overload without a transaction calls the overload that takes a SqlTransaction,
 * passing null, so both paths run the same SQL. Key lookups bind their values through SqlParameter
 * objects. The where, set, id-list, column-list and order arguments are copied into the SQL text
 * as given, so callers must pass complete SQL fragments. Apart from DataRowToModel, every path
 * ends in a catch that reports the error to ExceptionHandler and returns false, 0 or null.
 * GetModel uses DataRowToModel to turn a result row into a model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DistributionUpgradeLog
	/// </summary>
	public class DistributionUpgradeLog : BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null as the database name to BaseDal, and the other
		/// constructor forwards the name it is given.
		/// </summary>
		public DistributionUpgradeLog() : base(null) { }
		public DistributionUpgradeLog(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows whose Id matches, using a bound BigInt parameter. tran defaults to
			// null so callers outside a transaction can leave it out, and the inherited Exists
			// helper turns the count into a bool.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionUpgradeLog");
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
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionUpgradeLog");
				// A blank or whitespace-only condition leaves out the WHERE clause, so the whole
				// table is counted. A null condition throws on Trim, and the catch turns that into
				// false.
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
		public virtual bool Add(BraveRel.Model.DistributionUpgradeLog model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionUpgradeLog model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into DistributionUpgradeLog(");
				// Id is not in the column list. The batch ends with select @@IDENTITY, which
				// yields the identity value made by this insert, but this method only checks the
				// helper's result and does not return the new Id.
				strSql.Append("[QuarazoDataId],[DistributionId],[Type],[OldLevelId],[NewLevelId],[PaymentType],[UpgradeAmount],[Remark],[CreateTime],[Creater]");
				strSql.Append(") values (");
				strSql.Append("@QuarazoDataId,@DistributionId,@Type,@OldLevelId,@NewLevelId,@PaymentType,@UpgradeAmount,@Remark,@CreateTime,@Creater");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				// The order of this array fixes the indexes assigned below: index 8 is CreateTime
				// and index 9 is Creater. Adding a parameter in the middle means shifting every
				// later index.
				SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DistributionId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OldLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@NewLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@UpgradeAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar)};
				parameters[0].Value = model.QuarazoDataId;
				parameters[1].Value = model.DistributionId;
				parameters[2].Value = model.Type;
				parameters[3].Value = model.OldLevelId;
				parameters[4].Value = model.NewLevelId;
				parameters[5].Value = model.PaymentType;
				parameters[6].Value = model.UpgradeAmount;
				parameters[7].Value = model.Remark;
				// DateTime.MinValue, the default of an unset DateTime, is stored as NULL rather
				// than as a date. For example, a model created with new and no CreateTime sends
				// DBNull.Value.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[8].Value = model.CreateTime;
				}
				else
				{
					parameters[8].Value = DBNull.Value;
				}
				parameters[9].Value = model.Creater;
				// The insert counts as successful only when the inherited ExecuteSqlTran returns a
				// positive number.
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
		public virtual bool Update(BraveRel.Model.DistributionUpgradeLog model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionUpgradeLog model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update keeps the stored creation time
				// whatever the model holds. Id appears only in the WHERE clause, so the key never
				// changes.
				strSql.Append("update DistributionUpgradeLog set ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [DistributionId] = @DistributionId , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [OldLevelId] = @OldLevelId , ");
				strSql.Append(" [NewLevelId] = @NewLevelId , ");
				strSql.Append(" [PaymentType] = @PaymentType , ");
				strSql.Append(" [UpgradeAmount] = @UpgradeAmount , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Creater] = @Creater ");
				strSql.Append(" where Id = @Id ");
				// In this array index 8 is Creater and index 9 is Id, unlike the insert array,
				// because CreateTime is left out.
				SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DistributionId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OldLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@NewLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@UpgradeAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.QuarazoDataId;
				parameters[1].Value = model.DistributionId;
				parameters[2].Value = model.Type;
				parameters[3].Value = model.OldLevelId;
				parameters[4].Value = model.NewLevelId;
				parameters[5].Value = model.PaymentType;
				parameters[6].Value = model.UpgradeAmount;
				parameters[7].Value = model.Remark;
				parameters[8].Value = model.Creater;
				parameters[9].Value = model.Id;
				// Returns false when the helper reports zero, for example when no row has the
				// model's Id.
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
				// setAttSql must be a complete assignment list such as "Remark = 'x'", and where
				// must be a complete condition. Both go into the statement word for word. An empty
				// where leaves a bare WHERE, which fails in the catch and gives false.
				string sqlStr = string.Format("UPDATE DistributionUpgradeLog SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from DistributionUpgradeLog ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Returns false unless the helper reports a positive count, so deleting an Id that
				// is not present gives false.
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
				strSql.Append("delete from DistributionUpgradeLog ");
				// ids is a comma-separated list of numbers: "3,7,9" produces where Id in (3,7,9).
				// An empty string produces in (), and the resulting error is caught and gives
				// false.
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
				strSql.Append("delete from DistributionUpgradeLog ");
				strSql.Append(string.Format(" where {0} ", where));
				// Unlike DeleteList, this returns the helper's count itself, so callers can see
				// how many rows were removed. An exception gives 0, the same as when nothing
				// matched.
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
		public virtual BraveRel.Model.DistributionUpgradeLog GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from DistributionUpgradeLog ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only the first row is converted; Id is the lookup key, so one row is expected.
				// An empty result gives null, and so does any exception, so null does not tell a
				// missing row apart from a failed query.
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
		public virtual BraveRel.Model.DistributionUpgradeLog DataRowToModel(DataRow row)
		{
			// The model is created before the null check, so a null row gives a model with every
			// property at its default rather than null.
			BraveRel.Model.DistributionUpgradeLog model = new BraveRel.Model.DistributionUpgradeLog();
			if (row != null)
			{
				// DBNull.ToString() is an empty string, so a NULL column is skipped and the
				// property keeps its default. A column missing from the row makes the indexer
				// throw, and because this method has no catch, that exception reaches the caller.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					// A NULL QuarazoDataId leaves the property at Guid.Empty; otherwise Guid.Parse
					// reads the text form of the stored value.
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				if (row["DistributionId"] != null && row["DistributionId"].ToString() != "")
				{
					model.DistributionId = long.Parse(row["DistributionId"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["OldLevelId"] != null && row["OldLevelId"].ToString() != "")
				{
					model.OldLevelId = long.Parse(row["OldLevelId"].ToString());
				}
				if (row["NewLevelId"] != null && row["NewLevelId"].ToString() != "")
				{
					model.NewLevelId = long.Parse(row["NewLevelId"].ToString());
				}
				if (row["PaymentType"] != null && row["PaymentType"].ToString() != "")
				{
					model.PaymentType = int.Parse(row["PaymentType"].ToString());
				}
				if (row["UpgradeAmount"] != null && row["UpgradeAmount"].ToString() != "")
				{
					// The value goes through ToString and decimal.Parse, both of which use the
					// current culture, so the text is formatted and read back with the same
					// settings.
					model.UpgradeAmount = decimal.Parse(row["UpgradeAmount"].ToString());
				}
				// Remark and Creater have no empty-string test, so a NULL column becomes "" rather
				// than staying null.
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// A NULL CreateTime leaves DateTime.MinValue, the same value that Add turns
					// back into NULL.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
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
				strSql.Append(" FROM DistributionUpgradeLog ");
				// A blank filter returns every row. A null filter throws on Trim, and the catch
				// returns null, as it does for any failed Query, so callers must check for null
				// before using Rows.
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
				// A top of zero or less adds no TOP clause, so every matching row is returned. A
				// top of 5 produces "select  top 5 ...".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				// fileNames is the column list, copied in as given, such as "*" or "Id,Remark". An
				// empty list leaves no columns, so the query fails and the method returns null.
				strSql.Append(" " + fileNames + " FROM DistributionUpgradeLog ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always added, so orderBy must hold a sort expression such as
				// "CreateTime desc".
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
				// The inherited GetListByPager handles paging, the total count and the meaning of
				// pageIndex. This overload always selects every column.
				return GetListByPager("DistributionUpgradeLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be set on every path, so the failure path
				// sets it to 0 and returns a null table.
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
				// Works like the previous overload, but the caller picks the columns through
				// fldName.
				return GetListByPager("DistributionUpgradeLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
