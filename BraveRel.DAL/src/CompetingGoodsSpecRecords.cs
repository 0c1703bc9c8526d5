/*
 * Stores and reads CompetingGoodsSpecRecords rows, each holding a RecordId Guid plus a ParentId
 * and a SpecId, through helpers inherited from BaseDal. It provides existence checks, insert,
 * deletion by id, by id list or by condition, single-row loading and list queries. Overloads
 * without a transaction forward null, and exceptions are handled and turned into false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:CompetingGoodsSpecRecords
	/// </summary>
	public class CompetingGoodsSpecRecords : BaseDal
	{
		/// <summary>
		/// A null database name goes to BaseDal from the parameterless form; the other form passes
		/// dbname through.
		/// </summary>
		public CompetingGoodsSpecRecords() : base(null) { }
		public CompetingGoodsSpecRecords(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows matching Id, optionally inside tran. false means either no row or a
			// handled exception.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from CompetingGoodsSpecRecords");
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
				strSql.Append("select count(1) from CompetingGoodsSpecRecords");
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// No parameters accompany the filter, so its values must be part of the where
				// text.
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
		public virtual bool Add(BraveRel.Model.CompetingGoodsSpecRecords model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompetingGoodsSpecRecords model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into CompetingGoodsSpecRecords(");
				strSql.Append("[RecordId],[ParentId],[SpecId]");
				strSql.Append(") values (");
				strSql.Append("@RecordId,@ParentId,@SpecId");
				strSql.Append(") ");
				// @@IDENTITY is also selected, but only the sign of ExecuteSqlTran's result
				// decides the bool.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@RecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ParentId", SqlDbType.BigInt,8),
					new SqlParameter("@SpecId", SqlDbType.BigInt,8)};
				// The indexes follow the array order RecordId, ParentId, SpecId and must change
				// with it.
				parameters[0].Value = model.RecordId;
				parameters[1].Value = model.ParentId;
				parameters[2].Value = model.SpecId;
				// true when ExecuteSqlTran returns a positive value; false otherwise or after a
				// handled exception.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
				strSql.Append("delete from CompetingGoodsSpecRecords ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Targets the single row with this bound Id.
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
				strSql.Append("delete from CompetingGoodsSpecRecords ");
				// ids is used as written: "2,8" gives "where Id in (2,8)", so it must be a
				// comma-separated list of numbers.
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
				strSql.Append("delete from CompetingGoodsSpecRecords ");
				// "where" is always emitted, so an empty condition fails, and the failure is
				// reported as 0.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the affected-row count directly instead of a bool.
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
		public virtual BraveRel.Model.CompetingGoodsSpecRecords GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from CompetingGoodsSpecRecords ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only the first row is mapped; no match and a handled error both give null.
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
		public virtual BraveRel.Model.CompetingGoodsSpecRecords DataRowToModel(DataRow row)
		{
			// Unlike the calls around it, this mapping is not wrapped in try/catch, so a missing
			// column or a bad value throws to the caller.
			BraveRel.Model.CompetingGoodsSpecRecords model = new BraveRel.Model.CompetingGoodsSpecRecords();
			if (row != null)
			{
				// DBNull's ToString is empty, so NULL columns are skipped and keep their defaults.
				// A null row returns a bare model.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				// RecordId must hold text that Guid.Parse accepts; anything else throws here.
				if (row["RecordId"] != null && row["RecordId"].ToString() != "")
				{
					model.RecordId = Guid.Parse(row["RecordId"].ToString());
				}
				if (row["ParentId"] != null && row["ParentId"].ToString() != "")
				{
					model.ParentId = long.Parse(row["ParentId"].ToString());
				}
				if (row["SpecId"] != null && row["SpecId"].ToString() != "")
				{
					model.SpecId = long.Parse(row["SpecId"].ToString());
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
				strSql.Append(" FROM CompetingGoodsSpecRecords ");
				// A null strWhere fails on Trim, and null is returned once the handler runs.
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
				// top of zero or less returns all matching rows. top 3 gives "select  top 3 ...".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM CompetingGoodsSpecRecords ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is always appended and must not be empty.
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
				// Paging and the total count come from GetListByPager, which is given this table
				// and all columns.
				return GetListByPager("CompetingGoodsSpecRecords", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be assigned here; 0 with null signals
				// failure.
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
				return GetListByPager("CompetingGoodsSpecRecords", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
