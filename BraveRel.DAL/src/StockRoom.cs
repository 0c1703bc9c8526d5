/*
 * Reads and writes rows of the StockRoom table through the helpers inherited from BaseDal, and
 * maps each row to and from BraveRel.Model.StockRoom. Key-based operations bind the Guid Id as a
 * UniqueIdentifier parameter. The where, set, id-list, field and order arguments of the string
 * overloads are pasted into the SQL text as given, so callers must pass valid SQL fragments. Each
 * overload without a SqlTransaction forwards null to its transactional version, which lets callers
 * group several writes in a transaction they own. The methods that run SQL hand exceptions to
 * ExceptionHandler.HandleException and return false, 0 or null instead of rethrowing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:StockRoom
	/// </summary>
	public class StockRoom : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the overload below passes a caller-chosen
		/// name instead.
		/// </summary>
		public StockRoom() : base(null) { }
		public StockRoom(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Counts the rows whose Id matches and hands the count query to the inherited Exists
			// helper, inside tran when one is given. A failure is handled and reported as false,
			// so false means either no such row or an error.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from StockRoom");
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
			// A blank where counts the whole table, so the result then says whether StockRoom has
			// any rows at all. A null where makes Trim throw, and the catch turns that into false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from StockRoom");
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
		public virtual bool Add(BraveRel.Model.StockRoom model)
		{
			// Runs the insert with a null transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.StockRoom model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into StockRoom(");
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[RoomNo],[RoomName],[RoomSize],[AreaId],[Address],[StoreManager],[Remark],[Release],[IsDefault]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@RoomNo,@RoomName,@RoomSize,@AreaId,@Address,@StoreManager,@Remark,@Release,@IsDefault");
				strSql.Append(") ");
				// The column list, the placeholder list and this array line up by position, and
				// the index assignments below follow the array order. Adding a column means
				// editing all four in step.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RoomNo", SqlDbType.NVarChar),
					new SqlParameter("@RoomName", SqlDbType.NVarChar),
					new SqlParameter("@RoomSize", SqlDbType.Int,4),
					new SqlParameter("@AreaId", SqlDbType.BigInt,8),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@StoreManager", SqlDbType.NVarChar),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.RoomNo;
				parameters[4].Value = model.RoomName;
				parameters[5].Value = model.RoomSize;
				parameters[6].Value = model.AreaId;
				parameters[7].Value = model.Address;
				parameters[8].Value = model.StoreManager;
				parameters[9].Value = model.Remark;
				parameters[10].Value = model.Release;
				parameters[11].Value = model.IsDefault;
				// One inserted row gives an affected count of 1 and therefore true.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				// Any exception raised while building or running the insert is handled and
				// reported as false rather than rethrown.
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.StockRoom model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.StockRoom model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Id is not in the SET list; it only selects the row, so this update never changes
				// a room's key.
				strSql.Append("update StockRoom set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [RoomNo] = @RoomNo , ");
				strSql.Append(" [RoomName] = @RoomName , ");
				strSql.Append(" [RoomSize] = @RoomSize , ");
				strSql.Append(" [AreaId] = @AreaId , ");
				strSql.Append(" [Address] = @Address , ");
				strSql.Append(" [StoreManager] = @StoreManager , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [IsDefault] = @IsDefault ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RoomNo", SqlDbType.NVarChar),
					new SqlParameter("@RoomName", SqlDbType.NVarChar),
					new SqlParameter("@RoomSize", SqlDbType.Int,4),
					new SqlParameter("@AreaId", SqlDbType.BigInt,8),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@StoreManager", SqlDbType.NVarChar),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				// @Id sits last in the array, so it is index 11 here while it is index 0 in Add.
				// The indexes follow this array, not the order of the names in the SQL text.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.RoomNo;
				parameters[3].Value = model.RoomName;
				parameters[4].Value = model.RoomSize;
				parameters[5].Value = model.AreaId;
				parameters[6].Value = model.Address;
				parameters[7].Value = model.StoreManager;
				parameters[8].Value = model.Remark;
				parameters[9].Value = model.Release;
				parameters[10].Value = model.IsDefault;
				parameters[11].Value = model.Id;
				// Returns false when no row has model.Id, because zero rows are affected.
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
				// Both arguments are inserted verbatim: setAttSql "IsDefault = 0" with where
				// "Release = 1" gives UPDATE StockRoom SET IsDefault = 0 WHERE Release = 1. An
				// empty where leaves the text ending in WHERE, which SQL Server rejects, and the
				// resulting exception becomes false.
				string sqlStr = string.Format("UPDATE StockRoom SET {0} WHERE {1}", setAttSql, where);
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
				// Deletes by key; false covers both no matching Id and a failed delete.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from StockRoom ");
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
				strSql.Append("delete from StockRoom ");
				// ids goes inside IN (...) unchanged, so it must already be a comma-separated list
				// of SQL literals, such as quoted GUID strings. An empty string produces IN (),
				// which is a syntax error and yields false.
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
				strSql.Append("delete from StockRoom ");
				// Unlike the other deletes, this one returns the affected-row count, so a where
				// matching three rows returns 3. A failure also returns 0, the same as matching
				// nothing, and an empty where leaves a bare where keyword that fails.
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
		public virtual BraveRel.Model.StockRoom GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from StockRoom ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Only the first row of the first table is mapped. No row gives null, which is the
				// same value returned when the query fails.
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
		public virtual BraveRel.Model.StockRoom DataRowToModel(DataRow row)
		{
			// Starts from a new model, so a null row or an empty cell leaves that property at the
			// model's default. A DBNull cell is not null, but its ToString() is empty, and the
			// empty checks on typed columns skip it. Text columns have no empty check, so DBNull
			// becomes an empty string rather than null. This method does not catch exceptions, so
			// a missing column or an unparsable value throws to the caller; inside GetModel, that
			// throw is caught there.
			BraveRel.Model.StockRoom model = new BraveRel.Model.StockRoom();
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
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["RoomNo"] != null)
				{
					model.RoomNo = row["RoomNo"].ToString();
				}
				if (row["RoomName"] != null)
				{
					model.RoomName = row["RoomName"].ToString();
				}
				if (row["RoomSize"] != null && row["RoomSize"].ToString() != "")
				{
					model.RoomSize = int.Parse(row["RoomSize"].ToString());
				}
				if (row["AreaId"] != null && row["AreaId"].ToString() != "")
				{
					model.AreaId = long.Parse(row["AreaId"].ToString());
				}
				if (row["Address"] != null)
				{
					model.Address = row["Address"].ToString();
				}
				if (row["StoreManager"] != null)
				{
					model.StoreManager = row["StoreManager"].ToString();
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit column renders as "True" or "False", so the lowercase test matches
					// true. "1" is also accepted, and any other non-empty text gives false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["IsDefault"] != null && row["IsDefault"].ToString() != "")
				{
					if ((row["IsDefault"].ToString() == "1") || (row["IsDefault"].ToString().ToLower() == "true"))
					{
						model.IsDefault = true;
					}
					else
					{
						model.IsDefault = false;
					}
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
				strSql.Append(" FROM StockRoom ");
				// A blank strWhere returns every row. A null strWhere throws at Trim, and the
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
				// A top of zero or less omits TOP and returns all matching rows. For example, top
				// 5, fileNames "Id,RoomName", strWhere "Release = 1" and orderBy "RoomNo" build
				// select  top 5 Id,RoomName FROM StockRoom  where Release = 1 order by RoomNo.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM StockRoom ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so orderBy must be non-empty; an empty value leaves
				// a dangling order by and the method returns null.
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
				// Paging and the total count are delegated to the inherited GetListByPager with
				// every column selected; Counts receives the total that helper reports.
				return GetListByPager("StockRoom", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be set on this path too; a failure reports
				// zero rows and a null table.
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
				// Same as the overload above, except that fldName chooses the selected columns
				// instead of *.
				return GetListByPager("StockRoom", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
