/*
 * Converts rows of the DistributionRuleDescription table to and from
 * BraveRel.Model.DistributionRuleDescription objects, using the Query, Exists, ExecuteSqlTran and
 * GetListByPager helpers inherited from BaseDal. Single-row methods bind typed SqlParameters. The
 * list, count, bulk-update and bulk-delete methods paste caller-supplied SQL fragments into the
 * statement text as given. Each overload without a SqlTransaction forwards null to its
 * transactional twin. Every data method other than DataRowToModel catches any exception, passes it
 * to ExceptionHandler.HandleException and returns false, 0 or null, so those results cannot tell a
 * failure from an empty match.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DistributionRuleDescription
	/// </summary>
	public class DistributionRuleDescription : BaseDal
	{
		/// <summary>
		/// The parameterless form hands null to BaseDal as the database name, and the other form
		/// passes the caller's dbname on. What that name selects is up to BaseDal.
		/// </summary>
		public DistributionRuleDescription() : base(null) { }
		public DistributionRuleDescription(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with the given Id and returns the base Exists(tran, sql, parameters)
			// result unchanged, so the check can run inside the caller's transaction. Any
			// exception becomes false, the same answer as "no such row".
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionRuleDescription");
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
			// The where text follows " where " exactly as given and must be a valid condition on
			// this table. An empty or all-whitespace string counts the whole table. A null
			// argument throws at Trim, and the catch turns that into false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DistributionRuleDescription");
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
		public virtual bool Add(BraveRel.Model.DistributionRuleDescription model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionRuleDescription model, SqlTransaction tran)
		{
			// The column list, the VALUES placeholders, the parameter array and the indices 0 to
			// 10 below all follow the same order, so adding a column means changing all four
			// together. Id is not in the column list. The method reports only whether
			// ExecuteSqlTran's result is above zero.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into DistributionRuleDescription(");
				strSql.Append("[ManufacturersId],[CustomerId],[Title],[ImgSource],[ImgPath],[DescriptionContent],[Release],[Creater],[CreateTime],[Modifier],[UpdateTime]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@CustomerId,@Title,@ImgSource,@ImgPath,@DescriptionContent,@Release,@Creater,@CreateTime,@Modifier,@UpdateTime");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@ImgSource", SqlDbType.Int,4),
					new SqlParameter("@ImgPath", SqlDbType.NVarChar),
					new SqlParameter("@DescriptionContent", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.Title;
				parameters[3].Value = model.ImgSource;
				parameters[4].Value = model.ImgPath;
				parameters[5].Value = model.DescriptionContent;
				parameters[6].Value = model.Release;
				parameters[7].Value = model.Creater;
				// An unset DateTime holds DateTime.MinValue (year 1), which SQL Server's datetime
				// type cannot store because its range starts in 1753. Such a value is therefore
				// sent as NULL. UpdateTime below follows the same rule.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[8].Value = model.CreateTime;
				}
				else
				{
					parameters[8].Value = DBNull.Value;
				}
				parameters[9].Value = model.Modifier;
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[10].Value = model.UpdateTime;
				}
				else
				{
					parameters[10].Value = DBNull.Value;
				}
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
		public virtual bool Update(BraveRel.Model.DistributionRuleDescription model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionRuleDescription model, SqlTransaction tran)
		{
			// Rewrites every column except Id and CreateTime on the row matching model.Id, so the
			// stored creation time survives while Creater is still overwritten from the model. @Id
			// sits last in the array, at index 10. Only an ExecuteSqlTran result above zero counts
			// as success.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update DistributionRuleDescription set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [Title] = @Title , ");
				strSql.Append(" [ImgSource] = @ImgSource , ");
				strSql.Append(" [ImgPath] = @ImgPath , ");
				strSql.Append(" [DescriptionContent] = @DescriptionContent , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [Modifier] = @Modifier , ");
				strSql.Append(" [UpdateTime] = @UpdateTime ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@ImgSource", SqlDbType.Int,4),
					new SqlParameter("@ImgPath", SqlDbType.NVarChar),
					new SqlParameter("@DescriptionContent", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.Title;
				parameters[3].Value = model.ImgSource;
				parameters[4].Value = model.ImgPath;
				parameters[5].Value = model.DescriptionContent;
				parameters[6].Value = model.Release;
				parameters[7].Value = model.Creater;
				parameters[8].Value = model.Modifier;
				// A MinValue UpdateTime sets the stored value to NULL rather than keeping the old
				// one.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[9].Value = model.UpdateTime;
				}
				else
				{
					parameters[9].Value = DBNull.Value;
				}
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
			// Both strings go into the statement verbatim, without parameters or checks. For
			// example, setAttSql "[Release] = 0" and where "Id = 5" give UPDATE
			// DistributionRuleDescription SET [Release] = 0 WHERE Id = 5. An empty where leaves a
			// bare WHERE, which is invalid T-SQL, so the call returns false.
			try
			{
				string sqlStr = string.Format("UPDATE DistributionRuleDescription SET {0} WHERE {1}", setAttSql, where);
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
			// Deletes by primary key through a bound @Id. False covers both a zero result and any
			// exception.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionRuleDescription ");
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
			// ids is inserted as text between the parentheses, so it must be a comma-separated
			// list of numeric Ids. For example, "3,7,9" yields delete ... where Id in (3,7,9). An
			// empty string yields "in ()", which SQL Server rejects, so the method returns false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionRuleDescription ");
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
			// Unlike the other deletes, this returns ExecuteSqlTran's integer result itself, or 0
			// on any exception. " where " is always emitted, so the condition is required.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DistributionRuleDescription ");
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
		public virtual BraveRel.Model.DistributionRuleDescription GetModel(long Id)
		{
			// Converts only the first row of the first result table. Null comes back both when no
			// row matches and when anything throws, including a parse error inside DataRowToModel.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from DistributionRuleDescription ");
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
		public virtual BraveRel.Model.DistributionRuleDescription DataRowToModel(DataRow row)
		{
			// Starts from a new model, so a NULL column keeps the model's default, and a null row
			// returns the default model. There is no try/catch here, so a missing column (the
			// DataRow indexer throws) or unparsable text reaches the caller. A NULL arrives as
			// DBNull, whose ToString() is "", which is why the numeric, Guid and date columns are
			// skipped on "".
			BraveRel.Model.DistributionRuleDescription model = new BraveRel.Model.DistributionRuleDescription();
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
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				// Text columns are checked only against null, so a NULL Title becomes "" rather
				// than null.
				if (row["Title"] != null)
				{
					model.Title = row["Title"].ToString();
				}
				if (row["ImgSource"] != null && row["ImgSource"].ToString() != "")
				{
					model.ImgSource = int.Parse(row["ImgSource"].ToString());
				}
				if (row["ImgPath"] != null)
				{
					model.ImgPath = row["ImgPath"].ToString();
				}
				if (row["DescriptionContent"] != null)
				{
					model.DescriptionContent = row["DescriptionContent"].ToString();
				}
				// A bit column arrives as a bool whose ToString() is "True", which matches "true"
				// once lowered. The "1" test covers a numeric column. Any other non-empty text
				// gives false, and NULL leaves the default.
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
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
					// DateTime.Parse reads back text written by ToString(), and both use the
					// current culture.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Modifier"] != null)
				{
					model.Modifier = row["Modifier"].ToString();
				}
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
				}
			}
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			// An empty or whitespace strWhere returns every row. A null strWhere throws at Trim,
			// and the catch returns null, the same result as a failed query.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM DistributionRuleDescription ");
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
			// A top of zero or less drops the TOP clause. orderBy is always appended, so it must
			// not be empty. For example, top 3, "Id,Title", "Release = 1" and "Id desc" give
			// select  top 3 Id,Title FROM DistributionRuleDescription  where Release = 1 order by
			// Id desc.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM DistributionRuleDescription ");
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
			// Paging and the total count come from BaseDal.GetListByPager with all columns. The
			// catch sets Counts to 0 because an out parameter must be assigned before the method
			// returns.
			try
			{
				return GetListByPager("DistributionRuleDescription", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
			// Same as the previous overload, except that the caller chooses the columns in
			// fldName.
			try
			{
				return GetListByPager("DistributionRuleDescription", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
