/*
 * Maps the VisitShopRecord table of the SupplyDB database to BraveRel.Model.VisitShopRecord
 * objects, covering existence checks, insert, update, delete and list reads. Each statement is
 * built as SQL text. Ids and model fields go in as typed SqlParameters, while caller fragments for
 * where, set, column and order clauses are inserted verbatim. Each statement then runs through a
 * BaseDal that NewBaseDal creates fresh on every access. Overloads without a SqlTransaction
 * forward null to the transactional ones. Each method with a try block hands any exception to
 * ExceptionHandler.HandleException and returns false, 0 or null, the same values an empty result
 * gives.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:VisitShopRecord
	/// </summary>
	public class VisitShopRecord : BaseDal
	{
		/// <summary>
		/// 默认构造数据库连接
		/// </summary>
		public BaseDal NewBaseDal
		{
			// Each read constructs a new BaseDal for SupplyDB, so the methods share no BaseDal
			// instance; statements are tied together only by the SqlTransaction passed in.
			get { return new BaseDal("SupplyDB"); }
		}
		/// <summary>
		/// The inherited members are set up for SupplyDB too, but the methods below work through
		/// NewBaseDal instead.
		/// </summary>
		public VisitShopRecord() : base("SupplyDB") { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from VisitShopRecord");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// tran may be null, the default, to count outside any transaction.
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
				strSql.Append("select count(1) from VisitShopRecord");
				// A blank or whitespace-only condition counts the whole table; a null where throws
				// on Trim and the catch returns false. For example, where "ShopId = 12" gives
				// select count(1) from VisitShopRecord where ShopId = 12.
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
		public virtual bool Add(BraveRel.Model.VisitShopRecord model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitShopRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into VisitShopRecord(");
				// Id is not inserted, so the database assigns it; the columns, the placeholders
				// and the parameters array must stay in one order because values are set by index.
				strSql.Append("[ShopId],[VisitorId],[Linkman],[LinkPhone],[LogoName],[Source],[Remark],[CreateTime],[Release],[VisitSKUQty]");
				strSql.Append(") values (");
				strSql.Append("@ShopId,@VisitorId,@Linkman,@LinkPhone,@LogoName,@Source,@Remark,@CreateTime,@Release,@VisitSKUQty");
				strSql.Append(") ");
				// The batch selects @@IDENTITY, but this method only tests ExecuteSqlTran's result
				// against zero and does not copy the new id into model.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@VisitorId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Linkman", SqlDbType.NVarChar),
					new SqlParameter("@LinkPhone", SqlDbType.NVarChar),
					new SqlParameter("@LogoName", SqlDbType.NVarChar),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@VisitSKUQty", SqlDbType.Int,4)};
				parameters[0].Value = model.ShopId;
				parameters[1].Value = model.VisitorId;
				parameters[2].Value = model.Linkman;
				parameters[3].Value = model.LinkPhone;
				parameters[4].Value = model.LogoName;
				parameters[5].Value = model.Source;
				parameters[6].Value = model.Remark;
				// An unset DateTime equals DateTime.MinValue, which lies below the SQL Server
				// datetime range starting in 1753, so it is stored as NULL instead.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[7].Value = model.CreateTime;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				parameters[8].Value = model.Release;
				parameters[9].Value = model.VisitSKUQty;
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
		public virtual bool Update(BraveRel.Model.VisitShopRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitShopRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update keeps the stored creation time
				// while every other column is overwritten from model.
				strSql.Append("update VisitShopRecord set ");
				strSql.Append(" [ShopId] = @ShopId , ");
				strSql.Append(" [VisitorId] = @VisitorId , ");
				strSql.Append(" [Linkman] = @Linkman , ");
				strSql.Append(" [LinkPhone] = @LinkPhone , ");
				strSql.Append(" [LogoName] = @LogoName , ");
				strSql.Append(" [Source] = @Source , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [VisitSKUQty] = @VisitSKUQty ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@VisitorId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Linkman", SqlDbType.NVarChar),
					new SqlParameter("@LinkPhone", SqlDbType.NVarChar),
					new SqlParameter("@LogoName", SqlDbType.NVarChar),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@VisitSKUQty", SqlDbType.Int,4),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ShopId;
				parameters[1].Value = model.VisitorId;
				parameters[2].Value = model.Linkman;
				parameters[3].Value = model.LinkPhone;
				parameters[4].Value = model.LogoName;
				parameters[5].Value = model.Source;
				parameters[6].Value = model.Remark;
				parameters[7].Value = model.Release;
				parameters[8].Value = model.VisitSKUQty;
				// Id is last, at index 9, matching the @Id entry that ends the array.
				parameters[9].Value = model.Id;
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
				// Both fragments enter the text as given and no parameters are sent. For example,
				// setAttSql "[Release] = 1" with where "Id = 5" gives UPDATE VisitShopRecord SET
				// [Release] = 1 WHERE Id = 5. An empty where leaves a bare WHERE, which fails and
				// returns false.
				string sqlStr = string.Format("UPDATE VisitShopRecord SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from VisitShopRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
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
				strSql.Append("delete from VisitShopRecord ");
				// ids is a comma-separated list used verbatim: "3,7,9" gives Id in (3,7,9), while
				// an empty string gives in (), which fails and returns false.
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
				strSql.Append("delete from VisitShopRecord ");
				// There is no blank check here, so an empty where leaves a bare WHERE, which fails
				// and returns 0; 0 also means nothing matched.
				strSql.Append(string.Format(" where {0} ", where));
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
		public virtual BraveRel.Model.VisitShopRecord GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from VisitShopRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				// Only the first row is read; no row gives null, as does any exception, including
				// one from DataRowToModel.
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
		public virtual BraveRel.Model.VisitShopRecord DataRowToModel(DataRow row)
		{
			BraveRel.Model.VisitShopRecord model = new BraveRel.Model.VisitShopRecord();
			// A null row yields a model with every property at its default.
			if (row != null)
			{
				// A NULL column arrives as DBNull, whose ToString is empty, so it is skipped and
				// the default stays. Indexing a column absent from the row's table throws, and
				// this method does not catch it, so rows from the column-list GetList may not map.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ShopId"] != null && row["ShopId"].ToString() != "")
				{
					model.ShopId = long.Parse(row["ShopId"].ToString());
				}
				if (row["VisitorId"] != null && row["VisitorId"].ToString() != "")
				{
					model.VisitorId = Guid.Parse(row["VisitorId"].ToString());
				}
				// Text columns test only for null, so a NULL text value becomes an empty string.
				if (row["Linkman"] != null)
				{
					model.Linkman = row["Linkman"].ToString();
				}
				if (row["LinkPhone"] != null)
				{
					model.LinkPhone = row["LinkPhone"].ToString();
				}
				if (row["LogoName"] != null)
				{
					model.LogoName = row["LogoName"].ToString();
				}
				if (row["Source"] != null && row["Source"].ToString() != "")
				{
					model.Source = int.Parse(row["Source"].ToString());
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// 1 or true in any case gives true; a bit column converts to "True", which
					// ToLower matches. Other text gives false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["VisitSKUQty"] != null && row["VisitSKUQty"].ToString() != "")
				{
					model.VisitSKUQty = int.Parse(row["VisitSKUQty"].ToString());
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
				strSql.Append(" FROM VisitShopRecord ");
				// A blank strWhere returns every row; a null one throws on Trim and null is
				// returned.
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
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				// With top 10, fileNames "Id,ShopId", strWhere "Release = 1" and orderBy "Id
				// desc", the text is select top 10 Id,ShopId FROM VisitShopRecord where Release =
				// 1 order by Id desc; a top of 0 or less omits TOP.
				strSql.Append(" " + fileNames + " FROM VisitShopRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so an empty orderBy leaves it dangling and the
				// query returns null.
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
				// GetListByPager does the paging over all columns and sets Counts.
				return NewBaseDal.GetListByPager("VisitShopRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so failure sets Counts to 0
				// alongside the null table.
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
				// Same as the overload above, with the column list taken from fldName.
				return NewBaseDal.GetListByPager("VisitShopRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
