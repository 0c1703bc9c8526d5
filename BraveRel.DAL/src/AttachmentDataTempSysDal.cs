/*
 * Reads and writes rows of the AttachmentDataTemp table and maps them to and from
 * AttachmentDataTempSys models. Each public method builds a SQL string and hands it to a BaseDal
 * obtained fresh from NewBaseDal, which is bound to the WelleLixDB_Sys connection name. Exceptions
 * are passed to ExceptionHandler.HandleException and turned into a neutral result (false, 0 or
 * null) rather than thrown. Overloads without a SqlTransaction forward null to their transactional
 * versions, so several writes meant to go together must each receive the same transaction.
 * GetModel fetches one row and DataRowToModel turns it into a model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:AttachmentDataTempSys
	/// </summary>
	public class AttachmentDataTempSysDal : BaseDal
	{
		/// <summary>
		/// 默认构造数据库连接
		/// </summary>
		public BaseDal NewBaseDal
		{
			// Each read of this property constructs a new BaseDal with the WelleLixDB_Sys name.
			// Every method below runs its SQL through this property rather than through the
			// instance set up by the base constructor, so no helper object is reused between
			// calls.
			get { return new BaseDal("WelleLixDB_Sys"); }
		}
		/// <summary>
		/// The inherited base is given the same connection name as NewBaseDal, so both routes name
		/// one database.
		/// </summary>
		public AttachmentDataTempSysDal() : base("WelleLixDB_Sys") { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// An exception from building or running the query is swallowed after HandleException,
			// so a failure and a missing row both come back as false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from AttachmentDataTemp");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				// The Guid is bound as a typed parameter, so the Id needs no quoting in the SQL
				// text.
				parameters[0].Value = Id;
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
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from AttachmentDataTemp");
				// A null where throws here and lands in the catch, giving false. A blank or
				// whitespace-only where drops the filter, so the count runs over the whole table.
				if (where.Trim() != "")
				{
					// The condition is pasted in as written, so the caller supplies complete SQL
					// with its own quoting, for example ItemId = 'abc'.
					strSql.Append(" where " + where);
				}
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
		public virtual bool Add(BraveRel.Model.AttachmentDataTempSys model)
		{
			// Passing null as the transaction selects the non-transactional path of the overload
			// below.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AttachmentDataTempSys model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into AttachmentDataTemp(");
				// Id is listed explicitly, so the caller must put a new Guid in model.Id before
				// calling; the row gets exactly the value held in the model.
				strSql.Append("[Id],[ManufacturersId],[SaveName],[OldName],[Size],[Category],[ItemId],[OrderIndex],[Release]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@SaveName,@OldName,@Size,@Category,@ItemId,@OrderIndex,@Release");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SaveName", SqlDbType.NVarChar),
					new SqlParameter("@OldName", SqlDbType.NVarChar),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.BigInt,8)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.SaveName;
				parameters[3].Value = model.OldName;
				parameters[4].Value = model.Size;
				parameters[5].Value = model.Category;
				parameters[6].Value = model.ItemId;
				parameters[7].Value = model.OrderIndex;
				parameters[8].Value = model.Release;
				// True only when ExecuteSqlTran reports more than zero affected rows; any
				// exception yields false instead of propagating.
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
		public virtual bool Update(BraveRel.Model.AttachmentDataTempSys model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AttachmentDataTempSys model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Every column except Id is overwritten from the model, so fields left at their
				// defaults replace the stored values.
				strSql.Append("update AttachmentDataTemp set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [SaveName] = @SaveName , ");
				strSql.Append(" [OldName] = @OldName , ");
				strSql.Append(" [Size] = @Size , ");
				strSql.Append(" [Category] = @Category , ");
				strSql.Append(" [ItemId] = @ItemId , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [Release] = @Release ");
				// If model.Id matches no row, nothing is updated and the method returns false
				// without an exception.
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SaveName", SqlDbType.NVarChar),
					new SqlParameter("@OldName", SqlDbType.NVarChar),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.BigInt,8),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.SaveName;
				parameters[2].Value = model.OldName;
				parameters[3].Value = model.Size;
				parameters[4].Value = model.Category;
				parameters[5].Value = model.ItemId;
				parameters[6].Value = model.OrderIndex;
				parameters[7].Value = model.Release;
				parameters[8].Value = model.Id;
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
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// Both fragments are inserted verbatim. For example, setAttSql "OrderIndex = 2"
				// and where "ItemId = 'x'" give UPDATE AttachmentDataTemp SET OrderIndex = 2 WHERE
				// ItemId = 'x'. An empty where leaves WHERE with nothing after it, which is
				// incomplete SQL.
				string sqlStr = string.Format("UPDATE AttachmentDataTemp SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from AttachmentDataTemp ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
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
				strSql.Append("delete from AttachmentDataTemp ");
				// ids is the text placed inside IN (...). Because Id holds Guids, each value needs
				// quotes, as in "'guid1','guid2'". An empty ids leaves IN (), which is incomplete
				// SQL.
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
				strSql.Append("delete from AttachmentDataTemp ");
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the affected row count directly. Zero comes back both when no row
				// matched and when an exception was caught, so callers cannot tell the two apart.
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
		public virtual BraveRel.Model.AttachmentDataTempSys GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from AttachmentDataTemp ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				// Only the first row of the first result table is mapped. No rows gives null, the
				// same value returned after an exception.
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
		public virtual BraveRel.Model.AttachmentDataTempSys DataRowToModel(DataRow row)
		{
			// DataRowToModel has no try block, so a missing column or an unparsable value throws
			// to its caller; GetModel catches that, other callers must do so themselves. A null
			// row yields a model holding only default values.
			BraveRel.Model.AttachmentDataTempSys model = new BraveRel.Model.AttachmentDataTempSys();
			if (row != null)
			{
				// A database NULL arrives as DBNull, whose ToString is empty. The empty-string
				// test is what skips NULL cells; the != null test alone would let DBNull through.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				// String columns check only for null, so a database NULL becomes an empty string
				// in the model rather than null.
				if (row["SaveName"] != null)
				{
					model.SaveName = row["SaveName"].ToString();
				}
				if (row["OldName"] != null)
				{
					model.OldName = row["OldName"].ToString();
				}
				if (row["Size"] != null && row["Size"].ToString() != "")
				{
					// long.Parse reads the cell's text form; a stored 1024 reads back as 1024.
					model.Size = long.Parse(row["Size"].ToString());
				}
				if (row["Category"] != null && row["Category"].ToString() != "")
				{
					model.Category = long.Parse(row["Category"].ToString());
				}
				if (row["ItemId"] != null)
				{
					model.ItemId = row["ItemId"].ToString();
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = long.Parse(row["OrderIndex"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					model.Release = long.Parse(row["Release"].ToString());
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
				strSql.Append(" FROM AttachmentDataTemp ");
				// A blank filter returns every row of the table; a null one ends in the catch and
				// returns null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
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
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or less omits TOP and returns every matching row. For example, top 5
				// with fileNames "Id,SaveName" and orderBy "OrderIndex" yields select  top 5
				// Id,SaveName FROM AttachmentDataTemp  order by OrderIndex.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM AttachmentDataTemp ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so an empty orderBy leaves the statement ending in
				// an incomplete clause.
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
				// Paging and the total count come from GetListByPager over all columns; Counts
				// receives the total row count named in the parameter comment.
				return NewBaseDal.GetListByPager("AttachmentDataTemp", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so the catch sets Counts to 0
				// and returns a null table.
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
				// Same as the overload above, but fldName chooses the returned columns instead of
				// *.
				return NewBaseDal.GetListByPager("AttachmentDataTemp", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
