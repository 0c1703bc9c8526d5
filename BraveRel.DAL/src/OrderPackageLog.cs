/*
 * Stores and reads OrderPackageLog rows, which hold an OrderId, a ConnectOrderId, integer bill,
 * operation and creator types, text fields and a creation time. Values from a model or an Id are
 * bound as typed SqlParameters, while caller-supplied conditions, Id lists, column lists and
 * orderings are appended to the SQL text as given. Overloads without a SqlTransaction forward
 * null, so one code path serves both kinds of call. GetModel fetches the row and hands it to
 * DataRowToModel, which callers can also use on rows from GetList. Every method catches all
 * exceptions, reports them through ExceptionHandler.HandleException and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:OrderPackageLog
	/// </summary>
	public class OrderPackageLog : BaseDal
	{
		/// <summary>
		/// The parameterless form passes null and leaves the choice of database to BaseDal; the
		/// other forwards dbname.
		/// </summary>
		public OrderPackageLog() : base(null) { }
		public OrderPackageLog(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// If a transaction is passed, it goes to the base Exists with the parameterized count;
			// omitting it sends null.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from OrderPackageLog");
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
				strSql.Append("select count(1) from OrderPackageLog");
				// A blank or whitespace-only condition counts every row. A null one throws on Trim
				// and yields false. Other text is appended verbatim as the condition.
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
		public virtual bool Add(BraveRel.Model.OrderPackageLog model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.OrderPackageLog model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into OrderPackageLog(");
				// Id is not inserted, so its value comes from the table rather than from model.Id.
				strSql.Append("[OrderId],[ConnectOrderId],[BillType],[OpType],[OpTypeName],[Message],[CreateTime],[CreaterType],[Creater]");
				strSql.Append(") values (");
				strSql.Append("@OrderId,@ConnectOrderId,@BillType,@OpType,@OpTypeName,@Message,@CreateTime,@CreaterType,@Creater");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ConnectOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@BillType", SqlDbType.Int,4),
					new SqlParameter("@OpType", SqlDbType.Int,4),
					new SqlParameter("@OpTypeName", SqlDbType.NVarChar),
					new SqlParameter("@Message", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@CreaterType", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar)};
				parameters[0].Value = model.OrderId;
				parameters[1].Value = model.ConnectOrderId;
				parameters[2].Value = model.BillType;
				parameters[3].Value = model.OpType;
				parameters[4].Value = model.OpTypeName;
				parameters[5].Value = model.Message;
				// An unset CreateTime equals DateTime.MinValue and is stored as NULL. A model
				// created without a time therefore inserts NULL, while one holding a real time
				// inserts that time.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.CreateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				parameters[7].Value = model.CreaterType;
				parameters[8].Value = model.Creater;
				// The insert succeeds only if the helper returns a positive count; any exception
				// yields false.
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
		public virtual bool Update(BraveRel.Model.OrderPackageLog model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.OrderPackageLog model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update keeps the stored creation time.
				// The row is matched on model.Id, bound as the ninth parameter.
				strSql.Append("update OrderPackageLog set ");
				strSql.Append(" [OrderId] = @OrderId , ");
				strSql.Append(" [ConnectOrderId] = @ConnectOrderId , ");
				strSql.Append(" [BillType] = @BillType , ");
				strSql.Append(" [OpType] = @OpType , ");
				strSql.Append(" [OpTypeName] = @OpTypeName , ");
				strSql.Append(" [Message] = @Message , ");
				strSql.Append(" [CreaterType] = @CreaterType , ");
				strSql.Append(" [Creater] = @Creater ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ConnectOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@BillType", SqlDbType.Int,4),
					new SqlParameter("@OpType", SqlDbType.Int,4),
					new SqlParameter("@OpTypeName", SqlDbType.NVarChar),
					new SqlParameter("@Message", SqlDbType.NVarChar),
					new SqlParameter("@CreaterType", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.OrderId;
				parameters[1].Value = model.ConnectOrderId;
				parameters[2].Value = model.BillType;
				parameters[3].Value = model.OpType;
				parameters[4].Value = model.OpTypeName;
				parameters[5].Value = model.Message;
				parameters[6].Value = model.CreaterType;
				parameters[7].Value = model.Creater;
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
				// Both fragments are spliced in as raw SQL. For example, "[OpType] = 3" and
				// "OrderId = 12" give UPDATE OrderPackageLog SET [OpType] = 3 WHERE OrderId = 12.
				// An empty where leaves a bare WHERE, so the statement fails and false is
				// returned.
				string sqlStr = string.Format("UPDATE OrderPackageLog SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from OrderPackageLog ");
				// The method returns false both when no row has the Id and when the statement
				// fails.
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
				strSql.Append("delete from OrderPackageLog ");
				// Unlike OrderPackage.DeleteList, ids is neither parsed nor bound; it is placed
				// inside IN (...) exactly as written. "4,9" gives where Id in (4,9), and an empty
				// string yields IN (), which fails and returns false.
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
				strSql.Append("delete from OrderPackageLog ");
				// A blank condition is not dropped here. It leaves WHERE with nothing after it, so
				// 0 is returned and nothing is deleted.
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
		public virtual BraveRel.Model.OrderPackageLog GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from OrderPackageLog ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// The first matching row is mapped by DataRowToModel. No row gives null, and so
				// does any exception from the query or from the mapping.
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
		public virtual BraveRel.Model.OrderPackageLog DataRowToModel(DataRow row)
		{
			BraveRel.Model.OrderPackageLog model = new BraveRel.Model.OrderPackageLog();
			// A null row yields a model holding only its defaults.
			if (row != null)
			{
				// A NULL column reads as DBNull.Value, whose text is empty, so the empty-string
				// test is what skips NULLs and leaves the model's default. A column absent from
				// the row makes the indexer throw.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["OrderId"] != null && row["OrderId"].ToString() != "")
				{
					model.OrderId = long.Parse(row["OrderId"].ToString());
				}
				if (row["ConnectOrderId"] != null && row["ConnectOrderId"].ToString() != "")
				{
					model.ConnectOrderId = long.Parse(row["ConnectOrderId"].ToString());
				}
				if (row["BillType"] != null && row["BillType"].ToString() != "")
				{
					model.BillType = int.Parse(row["BillType"].ToString());
				}
				if (row["OpType"] != null && row["OpType"].ToString() != "")
				{
					model.OpType = int.Parse(row["OpType"].ToString());
				}
				// Text columns are copied without an empty check, so a NULL becomes the empty
				// string rather than null.
				if (row["OpTypeName"] != null)
				{
					model.OpTypeName = row["OpTypeName"].ToString();
				}
				if (row["Message"] != null)
				{
					model.Message = row["Message"].ToString();
				}
				// The date is parsed from its own ToString text, so both steps use the current
				// culture's format.
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["CreaterType"] != null && row["CreaterType"].ToString() != "")
				{
					model.CreaterType = int.Parse(row["CreaterType"].ToString());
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
				strSql.Append(" FROM OrderPackageLog ");
				// A whitespace-only condition returns every row. A null one throws on Trim, and
				// the result is null.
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
				// With top at 0 or below, TOP is left out. For example, top 20, fileNames "*",
				// strWhere "OrderId = 12" and orderBy "Id desc" build select  top 20 * FROM
				// OrderPackageLog  where OrderId = 12 order by Id desc. An empty orderBy leaves
				// ORDER BY with nothing after it, and null is returned.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM OrderPackageLog ");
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
				// The base GetListByPager pages over all columns, and Counts receives the total it
				// reports.
				return GetListByPager("OrderPackageLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Because Counts is an out parameter it must be set here as well, so a failure
				// reports 0 alongside a null table.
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
				// The paging is the same as above, but the column list is chosen by the caller and
				// passed on unchanged.
				return GetListByPager("OrderPackageLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
