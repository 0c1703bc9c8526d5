/*
 * Reads and writes rows of the ImageSearchBalance table in the WelleLixDB_Sys database by building
 * SQL text and handing it to a BaseDal instance. Every call goes through NewBaseDal, which makes a
 * new BaseDal each time it is read, so no state is shared between calls. A caller-supplied
 * SqlTransaction is the only thing that ties several calls together. Single-row methods use typed
 * parameters, while the where, set, ids, field-list and order-by overloads place caller text
 * directly into the statement. Each database method catches any exception, passes it to
 * ExceptionHandler.HandleException and returns false, 0 or null, so a failure looks the same as
 * nothing matching.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ImageSearchBalance
	/// </summary>
	public class ImageSearchBalance : BaseDal
	{
		/// <summary>
		/// 默认构造数据库连接
		/// </summary>
		public BaseDal NewBaseDal
		{
			// A new BaseDal bound to the WelleLixDB_Sys name is built on every read of this
			// property, so two uses in one method work with separate objects.
			get { return new BaseDal("WelleLixDB_Sys"); }
		}
		/// <summary>
		/// The base part of this object is bound to the same database name, but the methods below
		/// route their work through NewBaseDal instead.
		/// </summary>
		public ImageSearchBalance() : base("WelleLixDB_Sys") { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// count(1) returns one row holding the number of matches, and BaseDal.Exists turns
				// that count into the bool.
				strSql.Append("select count(1) from ImageSearchBalance");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// tran is passed on as given; the default null means there is no caller
				// transaction.
				return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// A failed query and a missing row both come back as false.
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
				strSql.Append("select count(1) from ImageSearchBalance");
				// A blank or all-space where counts the whole table, so the result is true
				// whenever the table has any row; a null where throws on Trim inside the try and
				// yields false.
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// No parameters are sent, so any values must already be written into the where
				// text.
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
		public virtual bool Add(BraveRel.Model.ImageSearchBalance model)
		{
			// Passes a null transaction, and the two-argument overload does the work.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ImageSearchBalance model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into ImageSearchBalance(");
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[InvoiceRecordId],[TotalQty],[SurplusQty],[Creater],[CreatedDate],[Modifier],[ModifierDate],[Release]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@InvoiceRecordId,@TotalQty,@SurplusQty,@Creater,@CreatedDate,@Modifier,@ModifierDate,@Release");
				strSql.Append(") ");
				// The array order fixes the indices used below: index 0 is @Id and index 10 is
				// @Release, matching the column list.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalQty", SqlDbType.Int,4),
					new SqlParameter("@SurplusQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.InvoiceRecordId;
				parameters[4].Value = model.TotalQty;
				parameters[5].Value = model.SurplusQty;
				parameters[6].Value = model.Creater;
				// DateTime.MinValue is the default for an unset DateTime and lies outside the SQL
				// Server datetime range, so it is stored as NULL instead of being sent as a date.
				if (model.CreatedDate != DateTime.MinValue)
				{
					parameters[7].Value = model.CreatedDate;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				parameters[8].Value = model.Modifier;
				// ModifierDate follows the same rule: an unset value becomes NULL.
				if (model.ModifierDate != DateTime.MinValue)
				{
					parameters[9].Value = model.ModifierDate;
				}
				else
				{
					parameters[9].Value = DBNull.Value;
				}
				parameters[10].Value = model.Release;
				// True only when at least one row was inserted; any exception is caught below and
				// also gives false.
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
		public virtual bool Update(BraveRel.Model.ImageSearchBalance model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ImageSearchBalance model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update ImageSearchBalance set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [InvoiceRecordId] = @InvoiceRecordId , ");
				strSql.Append(" [TotalQty] = @TotalQty , ");
				strSql.Append(" [SurplusQty] = @SurplusQty , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [CreatedDate] = @CreatedDate , ");
				strSql.Append(" [Modifier] = @Modifier , ");
				strSql.Append(" [ModifierDate] = @ModifierDate , ");
				strSql.Append(" [Release] = @Release ");
				strSql.Append(" where Id = @Id ");
				// Here @Id is last because it belongs to the where clause, so the indices shift by
				// one against Add: ManufacturersId is 0 and Id is 10.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalQty", SqlDbType.Int,4),
					new SqlParameter("@SurplusQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.InvoiceRecordId;
				parameters[3].Value = model.TotalQty;
				parameters[4].Value = model.SurplusQty;
				parameters[5].Value = model.Creater;
				// CreatedDate is rewritten on every update, so a model with an unset CreatedDate
				// clears the stored value to NULL.
				if (model.CreatedDate != DateTime.MinValue)
				{
					parameters[6].Value = model.CreatedDate;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				parameters[7].Value = model.Modifier;
				if (model.ModifierDate != DateTime.MinValue)
				{
					parameters[8].Value = model.ModifierDate;
				}
				else
				{
					parameters[8].Value = DBNull.Value;
				}
				parameters[9].Value = model.Release;
				parameters[10].Value = model.Id;
				// False when no row has this Id, since zero rows are affected.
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
				// Both pieces are inserted verbatim; setAttSql "SurplusQty = SurplusQty - 1" with
				// where "TotalQty > 0" gives "UPDATE ImageSearchBalance SET SurplusQty =
				// SurplusQty - 1 WHERE TotalQty > 0". Every matching row is changed, and true
				// means at least one was.
				string sqlStr = string.Format("UPDATE ImageSearchBalance SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from ImageSearchBalance ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// True only when the row with this Id was removed.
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
				strSql.Append("delete from ImageSearchBalance ");
				// ids goes inside IN (...) exactly as written, so each Guid must already be a
				// quoted SQL literal, with the literals separated by commas.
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
				strSql.Append("delete from ImageSearchBalance ");
				// Unlike Exists and GetList, this does not check for a blank where, so the text
				// must hold a real condition.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the number of deleted rows instead of a bool.
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// 0 is returned on failure as well as when nothing matched.
				return 0;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ImageSearchBalance GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from ImageSearchBalance ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				// Only the first row of the first result table is mapped; no row gives null.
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
		public virtual BraveRel.Model.ImageSearchBalance DataRowToModel(DataRow row)
		{
			// A new model is returned even when row is null, holding only its default values, so
			// callers cannot tell that case from an all-NULL row.
			BraveRel.Model.ImageSearchBalance model = new BraveRel.Model.ImageSearchBalance();
			if (row != null)
			{
				// A NULL column reads as DBNull, whose ToString is an empty string, so the check
				// leaves the model's default for that field.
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
				if (row["InvoiceRecordId"] != null && row["InvoiceRecordId"].ToString() != "")
				{
					model.InvoiceRecordId = Guid.Parse(row["InvoiceRecordId"].ToString());
				}
				if (row["TotalQty"] != null && row["TotalQty"].ToString() != "")
				{
					model.TotalQty = int.Parse(row["TotalQty"].ToString());
				}
				if (row["SurplusQty"] != null && row["SurplusQty"].ToString() != "")
				{
					model.SurplusQty = int.Parse(row["SurplusQty"].ToString());
				}
				// Creater has no empty check, so a NULL column becomes an empty string instead of
				// staying at the model default.
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				if (row["CreatedDate"] != null && row["CreatedDate"].ToString() != "")
				{
					model.CreatedDate = DateTime.Parse(row["CreatedDate"].ToString());
				}
				if (row["Modifier"] != null)
				{
					model.Modifier = row["Modifier"].ToString();
				}
				if (row["ModifierDate"] != null && row["ModifierDate"].ToString() != "")
				{
					model.ModifierDate = DateTime.Parse(row["ModifierDate"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// Accepts "1" or any casing of "true"; a bit column read back as bool prints
					// "True", which lowers to "true". Any other text, such as "0" or "False", sets
					// false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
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
				strSql.Append(" FROM ImageSearchBalance ");
				// A null strWhere throws on Trim and is caught, giving null.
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
				// A top of 0 or less returns every row; top 5 turns the statement into "select
				// top 5 <fields> FROM ImageSearchBalance ...".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				// fileNames is the column list, such as "*" or "Id, SurplusQty".
				strSql.Append(" " + fileNames + " FROM ImageSearchBalance ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always added, so orderBy must name at least one column; otherwise
				// the statement is invalid and null comes back.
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
				// Paging is left to BaseDal.GetListByPager over all columns, and pageSize and
				// pageIndex are passed unchanged.
				return NewBaseDal.GetListByPager("ImageSearchBalance", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be assigned on every path, so a failure reports 0.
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
				// Same paging call, with fldName choosing the columns.
				return NewBaseDal.GetListByPager("ImageSearchBalance", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
