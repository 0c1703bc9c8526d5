/*
 * Reads and writes ShopAuditInfo rows for the BraveRel.Model.ShopAuditInfo entity, with up to five
 * image names, a remark, a creation time and a release flag. All database work goes through
 * NewBaseDal, a property that constructs a new BaseDal bound to "SupplyDB" on every read, rather
 * than through the helpers this instance inherits, although the constructor binds it to "SupplyDB"
 * too. Row-level methods bind parameters; list, bulk-delete and free-form update methods splice
 * caller SQL fragments into the text. An unset CreateTime is stored as NULL on insert, and updates
 * never touch CreateTime. Failures are routed to ExceptionHandler.HandleException and reported as
 * false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ShopAuditInfo
	/// </summary>
	public class ShopAuditInfo : BaseDal
	{
		/// <summary>
		/// 默认构造数据库连接
		/// </summary>
		public BaseDal NewBaseDal
		{
			// Each read constructs a separate BaseDal("SupplyDB"), so every method below works
			// through its own short-lived instance. Any per-instance state in BaseDal is shared
			// neither between calls nor with this object.
			get { return new BaseDal("SupplyDB"); }
		}
		/// <summary>
		/// The only constructor, so the database name is fixed to "SupplyDB" and cannot be chosen
		/// by callers.
		/// </summary>
		public ShopAuditInfo() : base("SupplyDB") { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ShopAuditInfo");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// The optional transaction is handed to the fresh SupplyDB instance together with
				// the count query. An exception gives false.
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
				strSql.Append("select count(1) from ShopAuditInfo");
				// A blank condition counts every row. A null condition throws on Trim and is
				// reported as false by the catch.
				if (where.Trim() != "")
				{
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
		public virtual bool Add(BraveRel.Model.ShopAuditInfo model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopAuditInfo model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into ShopAuditInfo(");
				// Twelve columns are inserted; Id is left out.
				strSql.Append("[ShopId],[ManufacturersId],[Title],[Description],[ImgName1],[ImgName2],[ImgName3],[ImgName4],[ImgName5],[Remark],[CreateTime],[Release]");
				strSql.Append(") values (");
				strSql.Append("@ShopId,@ManufacturersId,@Title,@Description,@ImgName1,@ImgName2,@ImgName3,@ImgName4,@ImgName5,@Remark,@CreateTime,@Release");
				strSql.Append(") ");
				// The identity value this batch selects is not read back into the model; the
				// result is only tested against zero below.
				strSql.Append(";select @@IDENTITY");
				// Index order matters for the assignments below: 0 is ShopId, 10 is CreateTime and
				// 11 is Release.
				SqlParameter[] parameters = {
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@ImgName1", SqlDbType.NVarChar),
					new SqlParameter("@ImgName2", SqlDbType.NVarChar),
					new SqlParameter("@ImgName3", SqlDbType.NVarChar),
					new SqlParameter("@ImgName4", SqlDbType.NVarChar),
					new SqlParameter("@ImgName5", SqlDbType.NVarChar),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.ShopId;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Title;
				parameters[3].Value = model.Description;
				parameters[4].Value = model.ImgName1;
				parameters[5].Value = model.ImgName2;
				parameters[6].Value = model.ImgName3;
				parameters[7].Value = model.ImgName4;
				parameters[8].Value = model.ImgName5;
				parameters[9].Value = model.Remark;
				// DateTime.MinValue is treated as "no time set" and stored as NULL. It also lies
				// below the range the SQL Server datetime type accepts.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[10].Value = model.CreateTime;
				}
				else
				{
					parameters[10].Value = DBNull.Value;
				}
				parameters[11].Value = model.Release;
				// True when ExecuteSqlTran's result is above zero; any exception is logged and
				// returns false.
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
		public virtual bool Update(BraveRel.Model.ShopAuditInfo model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopAuditInfo model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is absent from the SET list, so an update keeps the stored creation
				// time whatever the model holds. The other eleven columns are overwritten from the
				// model.
				strSql.Append("update ShopAuditInfo set ");
				strSql.Append(" [ShopId] = @ShopId , ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [Title] = @Title , ");
				strSql.Append(" [Description] = @Description , ");
				strSql.Append(" [ImgName1] = @ImgName1 , ");
				strSql.Append(" [ImgName2] = @ImgName2 , ");
				strSql.Append(" [ImgName3] = @ImgName3 , ");
				strSql.Append(" [ImgName4] = @ImgName4 , ");
				strSql.Append(" [ImgName5] = @ImgName5 , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Release] = @Release ");
				strSql.Append(" where Id = @Id ");
				// @Id comes last, at index 11, and only locates the row.
				SqlParameter[] parameters = {
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@ImgName1", SqlDbType.NVarChar),
					new SqlParameter("@ImgName2", SqlDbType.NVarChar),
					new SqlParameter("@ImgName3", SqlDbType.NVarChar),
					new SqlParameter("@ImgName4", SqlDbType.NVarChar),
					new SqlParameter("@ImgName5", SqlDbType.NVarChar),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ShopId;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Title;
				parameters[3].Value = model.Description;
				parameters[4].Value = model.ImgName1;
				parameters[5].Value = model.ImgName2;
				parameters[6].Value = model.ImgName3;
				parameters[7].Value = model.ImgName4;
				parameters[8].Value = model.ImgName5;
				parameters[9].Value = model.Remark;
				parameters[10].Value = model.Release;
				parameters[11].Value = model.Id;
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
				// Both fragments go in as raw SQL. setAttSql "Release = 1" with where "ShopId = 7"
				// gives "UPDATE ShopAuditInfo SET Release = 1 WHERE ShopId = 7". An empty where
				// leaves an invalid trailing WHERE.
				string sqlStr = string.Format("UPDATE ShopAuditInfo SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from ShopAuditInfo ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// False means either no row had that Id or the delete threw.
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
				strSql.Append("delete from ShopAuditInfo ");
				// A comma-separated list such as "4,8" becomes "where Id in (4,8)"; an empty list
				// produces invalid "in ()".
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
				strSql.Append("delete from ShopAuditInfo ");
				// WHERE is always written, so an empty condition produces invalid T-SQL rather
				// than deleting everything.
				strSql.Append(string.Format(" where {0} ", where));
				// The affected-row count is returned as is. 0 is also the failure value, so it
				// cannot tell "nothing matched" from "error".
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
		public virtual BraveRel.Model.ShopAuditInfo GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from ShopAuditInfo ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Reads through the SupplyDB instance without a transaction. Only the first row is
				// mapped; no rows or an exception gives null.
				DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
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
		public virtual BraveRel.Model.ShopAuditInfo DataRowToModel(DataRow row)
		{
			// A non-null model comes back even when row is null. This method has no try block, so
			// a missing column or an unparsable value throws to the caller.
			BraveRel.Model.ShopAuditInfo model = new BraveRel.Model.ShopAuditInfo();
			if (row != null)
			{
				// A database NULL is DBNull, whose ToString is "", so the empty test leaves
				// numeric and GUID properties at their defaults.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ShopId"] != null && row["ShopId"].ToString() != "")
				{
					model.ShopId = long.Parse(row["ShopId"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				// Text columns have no empty test, so NULL titles, descriptions, image names and
				// remarks become "" on the model.
				if (row["Title"] != null)
				{
					model.Title = row["Title"].ToString();
				}
				if (row["Description"] != null)
				{
					model.Description = row["Description"].ToString();
				}
				if (row["ImgName1"] != null)
				{
					model.ImgName1 = row["ImgName1"].ToString();
				}
				if (row["ImgName2"] != null)
				{
					model.ImgName2 = row["ImgName2"].ToString();
				}
				if (row["ImgName3"] != null)
				{
					model.ImgName3 = row["ImgName3"].ToString();
				}
				if (row["ImgName4"] != null)
				{
					model.ImgName4 = row["ImgName4"].ToString();
				}
				if (row["ImgName5"] != null)
				{
					model.ImgName5 = row["ImgName5"].ToString();
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				// The value is turned into text and parsed back with DateTime.Parse; a NULL leaves
				// CreateTime at its default.
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit column usually surfaces as a bool whose ToString is "True", which the
					// lower-cased "true" test matches; "1" covers integer-typed values. Any other
					// non-empty text gives false, and NULL leaves the model's default.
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
				strSql.Append(" FROM ShopAuditInfo ");
				// A blank condition returns the whole table; a null one is caught and returns
				// null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// Returns the first table of the query result, or null after an exception.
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
				// A top of 0 or less omits TOP. For example, top 5 with fileNames "Id,Title" gives
				// "select  top 5 Id,Title FROM ShopAuditInfo".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM ShopAuditInfo ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so orderBy must name a sort expression.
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
				// Paging and the total count come from the SupplyDB instance's GetListByPager,
				// selecting all columns.
				return NewBaseDal.GetListByPager("ShopAuditInfo", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts must be assigned before leaving through the catch, so it is set to 0
				// there.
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
				// Like the previous overload, but fldName is passed as the select list.
				return NewBaseDal.GetListByPager("ShopAuditInfo", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
