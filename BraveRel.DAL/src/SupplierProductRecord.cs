/*
 * Reads and writes rows of the SupplierProductRecord table using helpers inherited from BaseDal.
 * Each public method builds SQL text and passes it to Exists, ExecuteSqlTran, Query or
 * GetListByPager, along with an optional SqlTransaction. The SQL either binds typed SqlParameters
 * for keys and model values or splices in SQL fragments supplied by the caller. Overloads without
 * a transaction forward null to the transactional overload. Database calls sit inside try blocks
 * that pass any exception to ExceptionHandler.HandleException and return false, 0 or null instead
 * of throwing, so callers must check results. Rows fetched by key are turned into models by
 * DataRowToModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SupplierProductRecord
	/// </summary>
	public class SupplierProductRecord : BaseDal
	{
		/// <summary>
		/// The parameterless form passes null to BaseDal as the database name; the other form
		/// passes the caller's name through unchanged.
		/// </summary>
		public SupplierProductRecord() : base(null) { }
		public SupplierProductRecord(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Counts rows with this key and hands the query, its parameter and the optional
			// transaction to the base Exists overload.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from SupplierProductRecord");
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
			// A blank or whitespace-only where counts the whole table. A null where throws in Trim
			// inside the try, so the method returns false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from SupplierProductRecord");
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
		public virtual bool Add(BraveRel.Model.SupplierProductRecord model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierProductRecord model, SqlTransaction tran)
		{
			// The column list, the VALUES list and the parameter array must stay in the same
			// order, because values are assigned by array index. Adding a column means editing all
			// three and shifting the later indexes.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into SupplierProductRecord(");
				strSql.Append("[Id],[ManufacturersId],[SupplierId],[ItemId],[Category],[OperationType],[CreateTime],[Remark]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@SupplierId,@ItemId,@Category,@OperationType,@CreateTime,@Remark");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ItemId", SqlDbType.NVarChar),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@OperationType", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.SupplierId;
				parameters[3].Value = model.ItemId;
				parameters[4].Value = model.Category;
				parameters[5].Value = model.OperationType;
				// default(DateTime) is treated as "not set" and sent as NULL. DateTime.MinValue
				// lies in year 1, below the 1753 start of SQL Server's datetime range, so the
				// insert would otherwise fail.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.CreateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				// If Remark or ItemId is a null string, the parameter has no value and SQL Server
				// reports it as not supplied. The exception is caught and Add returns false, so
				// use an empty string for blank text.
				parameters[7].Value = model.Remark;
				// Returns true only when the insert affected at least one row.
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
		public virtual bool Update(BraveRel.Model.SupplierProductRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierProductRecord model, SqlTransaction tran)
		{
			// CreateTime is not in the SET list, so an update keeps the stored creation time
			// whatever the model holds. Id appears only in the WHERE clause, so the key cannot be
			// changed here.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update SupplierProductRecord set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [SupplierId] = @SupplierId , ");
				strSql.Append(" [ItemId] = @ItemId , ");
				strSql.Append(" [Category] = @Category , ");
				strSql.Append(" [OperationType] = @OperationType , ");
				strSql.Append(" [Remark] = @Remark ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ItemId", SqlDbType.NVarChar),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@OperationType", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.SupplierId;
				parameters[2].Value = model.ItemId;
				parameters[3].Value = model.Category;
				parameters[4].Value = model.OperationType;
				parameters[5].Value = model.Remark;
				parameters[6].Value = model.Id;
				// Returns false when no row has this Id, as well as when an exception is handled.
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
				// Both fragments are inserted verbatim. For example, setAttSql "OperationType = 2"
				// with where "Category = 1" gives "UPDATE SupplierProductRecord SET OperationType
				// = 2 WHERE Category = 1". A blank where leaves nothing after WHERE, which SQL
				// Server rejects, so this cannot update every row.
				string sqlStr = string.Format("UPDATE SupplierProductRecord SET {0} WHERE {1}", setAttSql, where);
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
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from SupplierProductRecord ");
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
				// ids is spliced into IN (...) as raw SQL, so each Guid must be quoted, as in
				// "'guid1','guid2'". An empty string produces "in ()", which SQL Server rejects,
				// and the method returns false.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from SupplierProductRecord ");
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
				// Returns the number of rows deleted. A result of 0 can mean either that nothing
				// matched or that an exception was handled.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from SupplierProductRecord ");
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
		public virtual BraveRel.Model.SupplierProductRecord GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// select * feeds DataRowToModel, which reads every mapped column by name, so the
				// table must expose all of them.
				strSql.Append("select * from SupplierProductRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// No matching row yields null, which is also the result after a handled exception.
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
		public virtual BraveRel.Model.SupplierProductRecord DataRowToModel(DataRow row)
		{
			// A null row returns a model holding only default values. This method has no try
			// block, so a column name missing from the row's table throws to the caller.
			BraveRel.Model.SupplierProductRecord model = new BraveRel.Model.SupplierProductRecord();
			if (row != null)
			{
				// SQL NULL arrives as DBNull, whose ToString() is "". The != "" tests therefore
				// skip NULL columns and leave those fields at their defaults; the != null tests
				// never catch DBNull.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["SupplierId"] != null && row["SupplierId"].ToString() != "")
				{
					model.SupplierId = Guid.Parse(row["SupplierId"].ToString());
				}
				// ItemId and Remark have no empty check, so a NULL column becomes an empty string
				// rather than null.
				if (row["ItemId"] != null)
				{
					model.ItemId = row["ItemId"].ToString();
				}
				if (row["Category"] != null && row["Category"].ToString() != "")
				{
					model.Category = int.Parse(row["Category"].ToString());
				}
				if (row["OperationType"] != null && row["OperationType"].ToString() != "")
				{
					model.OperationType = int.Parse(row["OperationType"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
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
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM SupplierProductRecord ");
				// Whitespace-only strWhere returns the whole table. A null strWhere throws in
				// Trim, is caught, and the method returns null.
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
				// A top of 0 or less omits TOP and returns every matching row. For example, top
				// 10, fileNames "Id,ItemId", empty strWhere and orderBy "CreateTime desc" build
				// "select  top 10 Id,ItemId FROM SupplierProductRecord  order by CreateTime desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM SupplierProductRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is required: an empty value leaves a bare "order by", which SQL Server
				// rejects, and the method returns null.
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
				// Paging and the total row count come from BaseDal.GetListByPager, here selecting
				// all columns.
				return GetListByPager("SupplierProductRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned before the method returns, so Counts is set to
				// zero on failure alongside the null table.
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
				// fldName becomes the select list in place of "*", so it must be valid column SQL
				// for this table.
				return GetListByPager("SupplierProductRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
