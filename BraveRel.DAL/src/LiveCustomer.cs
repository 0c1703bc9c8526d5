/*
 * Keeps per-viewer records of a live session in the LiveCustomer table: the viewer's Guid, an
 * online flag, counters, watch time, profile text and an order total, keyed by a long Id. Each
 * method builds one SQL statement, binds typed parameters and runs it through the inherited
 * BaseDal helpers. The shorter overloads forward a null SqlTransaction. Add and Update map a model
 * onto twenty positional parameters, and DataRowToModel maps a row back while skipping empty
 * values. Every exception goes to ExceptionHandler.HandleException and becomes false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:LiveCustomer
	/// </summary>
	public class LiveCustomer : BaseDal
	{
		/// <summary>
		/// The parameterless form passes null as the database name to BaseDal. The other form
		/// forwards the caller's name.
		/// </summary>
		public LiveCustomer() : base(null) { }
		public LiveCustomer(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Binds Id as a BigInt parameter, then delegates the count query and the transaction
			// to the inherited Exists overload.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from LiveCustomer");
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
				strSql.Append("select count(1) from LiveCustomer");
				// The predicate is appended as written. A blank string counts the whole table, and
				// a null string throws inside the try and returns false.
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
		public virtual bool Add(BraveRel.Model.LiveCustomer model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveCustomer model, SqlTransaction tran)
		{
			try
			{
				// Id is not inserted. The column list, the placeholder list and the parameter
				// array must stay in the same order, because values below are assigned by index 0
				// to 19.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into LiveCustomer(");
				strSql.Append("[LiveId],[CustomerId],[IsOnLine],[FabulousNumber],[LastBeginTime],[WatchLengthTime],[CreateTime],[Index],[CusWXHeadUrl],[CusWXHeadUrl2],[CusHeadImg],[CusWXName],[CusMobile],[OrderSum],[WatchLengthTimeStr],[AffidataId],[AffidataName],[Messages],[AttributionAreaName],[LevelName]");
				strSql.Append(") values (");
				strSql.Append("@LiveId,@CustomerId,@IsOnLine,@FabulousNumber,@LastBeginTime,@WatchLengthTime,@CreateTime,@Index,@CusWXHeadUrl,@CusWXHeadUrl2,@CusHeadImg,@CusWXName,@CusMobile,@OrderSum,@WatchLengthTimeStr,@AffidataId,@AffidataName,@Messages,@AttributionAreaName,@LevelName");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsOnLine", SqlDbType.Bit,1),
					new SqlParameter("@FabulousNumber", SqlDbType.Int,4),
					new SqlParameter("@LastBeginTime", SqlDbType.DateTime),
					new SqlParameter("@WatchLengthTime", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Index", SqlDbType.Int,4),
					new SqlParameter("@CusWXHeadUrl", SqlDbType.NVarChar),
					new SqlParameter("@CusWXHeadUrl2", SqlDbType.NVarChar),
					new SqlParameter("@CusHeadImg", SqlDbType.NVarChar),
					new SqlParameter("@CusWXName", SqlDbType.NVarChar),
					new SqlParameter("@CusMobile", SqlDbType.NVarChar),
					new SqlParameter("@OrderSum", SqlDbType.Decimal,9),
					new SqlParameter("@WatchLengthTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@AffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffidataName", SqlDbType.NVarChar),
					new SqlParameter("@Messages", SqlDbType.NVarChar),
					new SqlParameter("@AttributionAreaName", SqlDbType.NVarChar),
					new SqlParameter("@LevelName", SqlDbType.NVarChar)};
				parameters[0].Value = model.LiveId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.IsOnLine;
				parameters[3].Value = model.FabulousNumber;
				// DateTime.MinValue, the value of an unset DateTime, is stored as NULL rather than
				// sent as a date. CreateTime below gets the same treatment.
				if (model.LastBeginTime != DateTime.MinValue)
				{
					parameters[4].Value = model.LastBeginTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.WatchLengthTime;
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.CreateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				parameters[7].Value = model.Index;
				parameters[8].Value = model.CusWXHeadUrl;
				parameters[9].Value = model.CusWXHeadUrl2;
				parameters[10].Value = model.CusHeadImg;
				parameters[11].Value = model.CusWXName;
				parameters[12].Value = model.CusMobile;
				parameters[13].Value = model.OrderSum;
				parameters[14].Value = model.WatchLengthTimeStr;
				// AffidataId and CustomerId are bound as uniqueidentifier. An unset Guid is sent
				// as Guid.Empty, not as NULL.
				parameters[15].Value = model.AffidataId;
				parameters[16].Value = model.AffidataName;
				parameters[17].Value = model.Messages;
				parameters[18].Value = model.AttributionAreaName;
				parameters[19].Value = model.LevelName;
				// Returns true when ExecuteSqlTran reports a positive value. Zero or a handled
				// exception gives false.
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
		public virtual bool Update(BraveRel.Model.LiveCustomer model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveCustomer model, SqlTransaction tran)
		{
			try
			{
				// CreateTime is not in the SET list, so an update never changes the stored
				// creation time. The array therefore has 20 entries with @Id last. From Index
				// onward, each position is one lower than in Add.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update LiveCustomer set ");
				strSql.Append(" [LiveId] = @LiveId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [IsOnLine] = @IsOnLine , ");
				strSql.Append(" [FabulousNumber] = @FabulousNumber , ");
				strSql.Append(" [LastBeginTime] = @LastBeginTime , ");
				strSql.Append(" [WatchLengthTime] = @WatchLengthTime , ");
				strSql.Append(" [Index] = @Index , ");
				strSql.Append(" [CusWXHeadUrl] = @CusWXHeadUrl , ");
				strSql.Append(" [CusWXHeadUrl2] = @CusWXHeadUrl2 , ");
				strSql.Append(" [CusHeadImg] = @CusHeadImg , ");
				strSql.Append(" [CusWXName] = @CusWXName , ");
				strSql.Append(" [CusMobile] = @CusMobile , ");
				strSql.Append(" [OrderSum] = @OrderSum , ");
				strSql.Append(" [WatchLengthTimeStr] = @WatchLengthTimeStr , ");
				strSql.Append(" [AffidataId] = @AffidataId , ");
				strSql.Append(" [AffidataName] = @AffidataName , ");
				strSql.Append(" [Messages] = @Messages , ");
				strSql.Append(" [AttributionAreaName] = @AttributionAreaName , ");
				strSql.Append(" [LevelName] = @LevelName ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsOnLine", SqlDbType.Bit,1),
					new SqlParameter("@FabulousNumber", SqlDbType.Int,4),
					new SqlParameter("@LastBeginTime", SqlDbType.DateTime),
					new SqlParameter("@WatchLengthTime", SqlDbType.Int,4),
					new SqlParameter("@Index", SqlDbType.Int,4),
					new SqlParameter("@CusWXHeadUrl", SqlDbType.NVarChar),
					new SqlParameter("@CusWXHeadUrl2", SqlDbType.NVarChar),
					new SqlParameter("@CusHeadImg", SqlDbType.NVarChar),
					new SqlParameter("@CusWXName", SqlDbType.NVarChar),
					new SqlParameter("@CusMobile", SqlDbType.NVarChar),
					new SqlParameter("@OrderSum", SqlDbType.Decimal,9),
					new SqlParameter("@WatchLengthTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@AffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffidataName", SqlDbType.NVarChar),
					new SqlParameter("@Messages", SqlDbType.NVarChar),
					new SqlParameter("@AttributionAreaName", SqlDbType.NVarChar),
					new SqlParameter("@LevelName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.LiveId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.IsOnLine;
				parameters[3].Value = model.FabulousNumber;
				// As in Add, a LastBeginTime of DateTime.MinValue is written as NULL.
				if (model.LastBeginTime != DateTime.MinValue)
				{
					parameters[4].Value = model.LastBeginTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.WatchLengthTime;
				parameters[6].Value = model.Index;
				parameters[7].Value = model.CusWXHeadUrl;
				parameters[8].Value = model.CusWXHeadUrl2;
				parameters[9].Value = model.CusHeadImg;
				parameters[10].Value = model.CusWXName;
				parameters[11].Value = model.CusMobile;
				parameters[12].Value = model.OrderSum;
				parameters[13].Value = model.WatchLengthTimeStr;
				parameters[14].Value = model.AffidataId;
				parameters[15].Value = model.AffidataName;
				parameters[16].Value = model.Messages;
				parameters[17].Value = model.AttributionAreaName;
				parameters[18].Value = model.LevelName;
				// Index 19 holds the key that selects the row. If no row has that Id, the method
				// returns false without error.
				parameters[19].Value = model.Id;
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
				// Both fragments are spliced in as written. For example, setAttSql "IsOnLine = 0"
				// and where "LiveId = 12" give "UPDATE LiveCustomer SET IsOnLine = 0 WHERE LiveId
				// = 12". An empty where produces invalid SQL and returns false.
				string sqlStr = string.Format("UPDATE LiveCustomer SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from LiveCustomer ");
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
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from LiveCustomer ");
				// ids must be a comma-separated list of numeric literals: "3,8" gives "where Id in
				// (3,8)". An empty string gives "in ()", which fails and returns false.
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
				// Returns the value from ExecuteSqlTran as it is. It returns 0 both when no row
				// matched and after a handled exception.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from LiveCustomer ");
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
		public virtual BraveRel.Model.LiveCustomer GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from LiveCustomer ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only the first returned row is mapped. An empty result and a handled exception
				// both give null.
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
		public virtual BraveRel.Model.LiveCustomer DataRowToModel(DataRow row)
		{
			// A null row returns a model whose properties are all at their defaults. Parse errors
			// such as FormatException are not caught here.
			BraveRel.Model.LiveCustomer model = new BraveRel.Model.LiveCustomer();
			if (row != null)
			{
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["LiveId"] != null && row["LiveId"].ToString() != "")
				{
					model.LiveId = long.Parse(row["LiveId"].ToString());
				}
				// Guid.Parse throws on a malformed value. A NULL column is skipped, leaving
				// CustomerId at Guid.Empty.
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["IsOnLine"] != null && row["IsOnLine"].ToString() != "")
				{
					// A bit column read into a DataTable prints as "True" or "False", and ToLower
					// turns the first into "true". So "True" and "1" set true, any other non-empty
					// text sets false, and NULL leaves the default false.
					if ((row["IsOnLine"].ToString() == "1") || (row["IsOnLine"].ToString().ToLower() == "true"))
					{
						model.IsOnLine = true;
					}
					else
					{
						model.IsOnLine = false;
					}
				}
				if (row["FabulousNumber"] != null && row["FabulousNumber"].ToString() != "")
				{
					model.FabulousNumber = int.Parse(row["FabulousNumber"].ToString());
				}
				// A NULL LastBeginTime is skipped, so the model keeps DateTime.MinValue. Add and
				// Update in turn write that value back as NULL.
				if (row["LastBeginTime"] != null && row["LastBeginTime"].ToString() != "")
				{
					model.LastBeginTime = DateTime.Parse(row["LastBeginTime"].ToString());
				}
				if (row["WatchLengthTime"] != null && row["WatchLengthTime"].ToString() != "")
				{
					model.WatchLengthTime = int.Parse(row["WatchLengthTime"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Index"] != null && row["Index"].ToString() != "")
				{
					model.Index = int.Parse(row["Index"].ToString());
				}
				// Text columns have no empty-string check, so a NULL value becomes "" instead of
				// null.
				if (row["CusWXHeadUrl"] != null)
				{
					model.CusWXHeadUrl = row["CusWXHeadUrl"].ToString();
				}
				if (row["CusWXHeadUrl2"] != null)
				{
					model.CusWXHeadUrl2 = row["CusWXHeadUrl2"].ToString();
				}
				if (row["CusHeadImg"] != null)
				{
					model.CusHeadImg = row["CusHeadImg"].ToString();
				}
				if (row["CusWXName"] != null)
				{
					model.CusWXName = row["CusWXName"].ToString();
				}
				if (row["CusMobile"] != null)
				{
					model.CusMobile = row["CusMobile"].ToString();
				}
				// A NULL OrderSum is skipped and leaves the property at 0.
				if (row["OrderSum"] != null && row["OrderSum"].ToString() != "")
				{
					model.OrderSum = decimal.Parse(row["OrderSum"].ToString());
				}
				if (row["WatchLengthTimeStr"] != null)
				{
					model.WatchLengthTimeStr = row["WatchLengthTimeStr"].ToString();
				}
				if (row["AffidataId"] != null && row["AffidataId"].ToString() != "")
				{
					model.AffidataId = Guid.Parse(row["AffidataId"].ToString());
				}
				if (row["AffidataName"] != null)
				{
					model.AffidataName = row["AffidataName"].ToString();
				}
				if (row["Messages"] != null)
				{
					model.Messages = row["Messages"].ToString();
				}
				if (row["AttributionAreaName"] != null)
				{
					model.AttributionAreaName = row["AttributionAreaName"].ToString();
				}
				if (row["LevelName"] != null)
				{
					model.LevelName = row["LevelName"].ToString();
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
				strSql.Append(" FROM LiveCustomer ");
				// A null strWhere throws on Trim and the method returns null. A blank one returns
				// the whole table.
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
				// A top of zero or less leaves out TOP. orderBy is always appended and must be a
				// valid ORDER BY list. Example: top 5, fileNames "CustomerId,OrderSum", strWhere
				// "LiveId = 2" and orderBy "OrderSum desc" produce "select  top 5
				// CustomerId,OrderSum FROM LiveCustomer  where LiveId = 2 order by OrderSum desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM LiveCustomer ");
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
			try
			{
				// The inherited GetListByPager does the paging and total count over all columns of
				// LiveCustomer.
				return GetListByPager("LiveCustomer", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be set on every path, so a failure reports 0 rows
				// together with a null table.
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
				// Works like the overload above, but with a column list the caller chooses.
				return GetListByPager("LiveCustomer", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
