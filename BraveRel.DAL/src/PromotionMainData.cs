/*
 * Reads and writes rows of the PromotionMainData table through helpers inherited from BaseDal,
 * mapping them to and from BraveRel.Model.PromotionMainData. Each overload without a transaction
 * forwards a null transaction to its transaction-taking twin, and that twin builds the SQL and
 * hands it to the base class's ExecuteSqlTran, Query, Exists or GetListByPager. Keyed operations
 * bind the Guid Id as a parameter, while the where, set, id-list, field and order arguments of the
 * other overloads are pasted into the statement text as given. Every database method catches its
 * own exceptions, passes them to ExceptionHandler.HandleException and returns false, 0 or null
 * instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:PromotionMainData
	/// </summary>
	public class PromotionMainData : BaseDal
	{
		/// <summary>
		/// The parameterless form passes null as the database name to BaseDal, while the other
		/// passes the caller's name through; BaseDal decides what either value selects.
		/// </summary>
		public PromotionMainData() : base(null) { }
		public PromotionMainData(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Counts rows with the given Id through the base class's Exists, joining the caller's
			// transaction when one is passed; any failure is reported to ExceptionHandler and
			// reads as false, the same as no match.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from PromotionMainData");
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
			// A blank or whitespace-only where yields a count over the whole table, so the result
			// is true whenever the table holds any row; a null where throws inside Trim, is
			// caught, and returns false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from PromotionMainData");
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
		public virtual bool Add(BraveRel.Model.PromotionMainData model)
		{
			// Runs outside any transaction by passing null to the overload below.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.PromotionMainData model, SqlTransaction tran)
		{
			// Inserts every column of the model, including the caller-supplied Id and CreateTime,
			// and returns true when the base class reports at least one affected row.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into PromotionMainData(");
				strSql.Append("[Id],[ManufacturersId],[Name],[BeginTime],[EndTime],[State],[CreateTime],[UpdateTime],[Rlease],[TitleImg],[Content],[StateName],[ActivityTimeStr],[BeginTimeStr],[EndTimeStr]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@Name,@BeginTime,@EndTime,@State,@CreateTime,@UpdateTime,@Rlease,@TitleImg,@Content,@StateName,@ActivityTimeStr,@BeginTimeStr,@EndTimeStr");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Rlease", SqlDbType.Bit,1),
					new SqlParameter("@TitleImg", SqlDbType.NVarChar),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@StateName", SqlDbType.NVarChar),
					new SqlParameter("@ActivityTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@BeginTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@EndTimeStr", SqlDbType.NVarChar)};
				// Each index below must follow the order of the parameters array above; adding or
				// removing a column means shifting every later index.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Name;
				// DateTime.MinValue, which is also the value of a DateTime never assigned, is
				// treated as no value and stored as NULL; for example a model built without
				// BeginTime inserts NULL into BeginTime rather than the year-one date.
				if (model.BeginTime != DateTime.MinValue)
				{
					parameters[3].Value = model.BeginTime;
				}
				else
				{
					parameters[3].Value = DBNull.Value;
				}
				if (model.EndTime != DateTime.MinValue)
				{
					parameters[4].Value = model.EndTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.State;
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
				parameters[8].Value = model.Rlease;
				parameters[9].Value = model.TitleImg;
				parameters[10].Value = model.Content;
				parameters[11].Value = model.StateName;
				parameters[12].Value = model.ActivityTimeStr;
				parameters[13].Value = model.BeginTimeStr;
				parameters[14].Value = model.EndTimeStr;
				// A failing statement raises an exception from the base call, which is caught
				// below and gives false.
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
		public virtual bool Update(BraveRel.Model.PromotionMainData model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PromotionMainData model, SqlTransaction tran)
		{
			// Overwrites every column except Id and CreateTime for the row whose Id equals
			// model.Id, so the stored creation time survives an update; false means no row matched
			// or the statement failed.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update PromotionMainData set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [Name] = @Name , ");
				strSql.Append(" [BeginTime] = @BeginTime , ");
				strSql.Append(" [EndTime] = @EndTime , ");
				strSql.Append(" [State] = @State , ");
				strSql.Append(" [UpdateTime] = @UpdateTime , ");
				strSql.Append(" [Rlease] = @Rlease , ");
				strSql.Append(" [TitleImg] = @TitleImg , ");
				strSql.Append(" [Content] = @Content , ");
				strSql.Append(" [StateName] = @StateName , ");
				strSql.Append(" [ActivityTimeStr] = @ActivityTimeStr , ");
				strSql.Append(" [BeginTimeStr] = @BeginTimeStr , ");
				strSql.Append(" [EndTimeStr] = @EndTimeStr ");
				strSql.Append(" where Id = @Id ");
				// @Id comes last in this array because it only feeds the where clause; the index
				// assignments below rely on this order, ending with index 13 for model.Id.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Rlease", SqlDbType.Bit,1),
					new SqlParameter("@TitleImg", SqlDbType.NVarChar),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@StateName", SqlDbType.NVarChar),
					new SqlParameter("@ActivityTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@BeginTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@EndTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.Name;
				// As in Add, a MinValue date or update time is written as NULL, so a model whose
				// UpdateTime was left unset clears the stored value.
				if (model.BeginTime != DateTime.MinValue)
				{
					parameters[2].Value = model.BeginTime;
				}
				else
				{
					parameters[2].Value = DBNull.Value;
				}
				if (model.EndTime != DateTime.MinValue)
				{
					parameters[3].Value = model.EndTime;
				}
				else
				{
					parameters[3].Value = DBNull.Value;
				}
				parameters[4].Value = model.State;
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[5].Value = model.UpdateTime;
				}
				else
				{
					parameters[5].Value = DBNull.Value;
				}
				parameters[6].Value = model.Rlease;
				parameters[7].Value = model.TitleImg;
				parameters[8].Value = model.Content;
				parameters[9].Value = model.StateName;
				parameters[10].Value = model.ActivityTimeStr;
				parameters[11].Value = model.BeginTimeStr;
				parameters[12].Value = model.EndTimeStr;
				parameters[13].Value = model.Id;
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
				// Both fragments are inserted verbatim, so the caller supplies complete SQL:
				// setAttSql "[State] = 1" with where "[Rlease] = 0" produces UPDATE
				// PromotionMainData SET [State] = 1 WHERE [Rlease] = 0. An empty where leaves a
				// bare WHERE, which fails and returns false.
				string sqlStr = string.Format("UPDATE PromotionMainData SET {0} WHERE {1}", setAttSql, where);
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
				// Deletes by the parameterised Guid Id; false covers both a missing row and a
				// failed statement.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from PromotionMainData ");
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
				strSql.Append("delete from PromotionMainData ");
				// ids is placed inside IN (...) unchanged, so it must already be a comma-separated
				// list of literals the Id column accepts, such as quoted GUID strings; true means
				// at least one row was removed.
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
				// Returns the number of rows the base call reports as deleted; because a failure
				// also returns 0, a caller cannot tell an error from a where that matched nothing.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from PromotionMainData ");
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
		public virtual BraveRel.Model.PromotionMainData GetModel(Guid Id)
		{
			try
			{
				// select * returns every column DataRowToModel reads; only the first row is
				// mapped, and null is returned when no row has the Id or the query fails.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from PromotionMainData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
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
		public virtual BraveRel.Model.PromotionMainData DataRowToModel(DataRow row)
		{
			// Columns holding DBNull give an empty string from ToString and are skipped, leaving
			// the model's default, while text columns are set to that empty string. A null row
			// yields a fresh default model, not null, and a missing column or unparsable value
			// throws to the caller, since this method has no try block.
			BraveRel.Model.PromotionMainData model = new BraveRel.Model.PromotionMainData();
			if (row != null)
			{
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["Name"] != null)
				{
					model.Name = row["Name"].ToString();
				}
				if (row["BeginTime"] != null && row["BeginTime"].ToString() != "")
				{
					model.BeginTime = DateTime.Parse(row["BeginTime"].ToString());
				}
				if (row["EndTime"] != null && row["EndTime"].ToString() != "")
				{
					model.EndTime = DateTime.Parse(row["EndTime"].ToString());
				}
				if (row["State"] != null && row["State"].ToString() != "")
				{
					model.State = int.Parse(row["State"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
				}
				if (row["Rlease"] != null && row["Rlease"].ToString() != "")
				{
					// A bit column comes back as a bool whose ToString is "True" or "False", so
					// the lower-cased comparison matches it; a stored 1 also counts as true, and
					// any other text gives false.
					if ((row["Rlease"].ToString() == "1") || (row["Rlease"].ToString().ToLower() == "true"))
					{
						model.Rlease = true;
					}
					else
					{
						model.Rlease = false;
					}
				}
				if (row["TitleImg"] != null)
				{
					model.TitleImg = row["TitleImg"].ToString();
				}
				if (row["Content"] != null)
				{
					model.Content = row["Content"].ToString();
				}
				if (row["StateName"] != null)
				{
					model.StateName = row["StateName"].ToString();
				}
				if (row["ActivityTimeStr"] != null)
				{
					model.ActivityTimeStr = row["ActivityTimeStr"].ToString();
				}
				if (row["BeginTimeStr"] != null)
				{
					model.BeginTimeStr = row["BeginTimeStr"].ToString();
				}
				if (row["EndTimeStr"] != null)
				{
					model.EndTimeStr = row["EndTimeStr"].ToString();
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
				strSql.Append(" FROM PromotionMainData ");
				// An empty or whitespace where selects the whole table; the result is the first
				// table of the base Query result, or null after a failure.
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
				// A top of zero or below omits the TOP clause. For top 5, fileNames "Id,Name",
				// empty strWhere and orderBy "CreateTime desc" the text becomes select  top 5
				// Id,Name FROM PromotionMainData  order by CreateTime desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM PromotionMainData ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// order by is always appended, so an empty orderBy produces invalid SQL and the
				// method returns null.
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
				// Paging and the total count come from the base GetListByPager, run on this table
				// with all columns.
				return GetListByPager("PromotionMainData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be assigned before leaving, so a failure
				// reports zero rows alongside the null table.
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
				// Same as the overload above, but only the columns listed in fldName are returned
				// instead of *.
				return GetListByPager("PromotionMainData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
