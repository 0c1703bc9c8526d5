/*
 * Reads and writes rows of the Scene table and maps them to and from BraveRel.Model.Scene. Its
 * keys are Guids supplied by the caller, and it maps bit columns such as IsSystem, IsDefault,
 * IsTop and IsHide. Each method builds a SQL string, binds UniqueIdentifier, Bit, Int, NVarChar or
 * DateTime parameters, and runs it through BaseDal's Exists, ExecuteSqlTran, Query or
 * GetListByPager. Methods without a SqlTransaction forward with null, and the catch blocks route
 * errors to ExceptionHandler.HandleException and return false, 0 or null. One extra GetList
 * overload always limits rows to one manufacturer through a bound parameter before adding any
 * caller-written condition.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Scene
	/// </summary>
	public class Scene : BaseDal
	{
		public Scene() : base(null) { }
		public Scene(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// The key is a UniqueIdentifier, so the Guid is bound directly; false covers both a
			// missing row and a caught exception.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from Scene");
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
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from Scene");
				// Whitespace-only where counts every row. A null where throws at Trim and ends as
				// false.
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
		public virtual bool Add(BraveRel.Model.Scene model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Scene model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into Scene(");
				// Unlike SalesRecord, Id is part of the insert list, so the caller must set
				// model.Id before calling Add. No identity value is selected afterwards.
				strSql.Append("[Id],[ManufacturersId],[AffiliationId],[IsSystem],[IsDefault],[Name],[Parent],[OrderIndex],[LevelNum],[CreaTime],[IsTop],[IsHide]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@AffiliationId,@IsSystem,@IsDefault,@Name,@Parent,@OrderIndex,@LevelNum,@CreaTime,@IsTop,@IsHide");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffiliationId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsSystem", SqlDbType.Bit,1),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@Parent", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@CreaTime", SqlDbType.DateTime),
					new SqlParameter("@IsTop", SqlDbType.Bit,1),
					new SqlParameter("@IsHide", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.AffiliationId;
				parameters[3].Value = model.IsSystem;
				parameters[4].Value = model.IsDefault;
				// Name is declared NVarChar without a size, so the length comes from the value
				// assigned here.
				parameters[5].Value = model.Name;
				parameters[6].Value = model.Parent;
				parameters[7].Value = model.OrderIndex;
				parameters[8].Value = model.LevelNum;
				// An unset CreaTime, which equals DateTime.MinValue, is stored as NULL because the
				// SQL DateTime range cannot hold that value.
				if (model.CreaTime != DateTime.MinValue)
				{
					parameters[9].Value = model.CreaTime;
				}
				else
				{
					parameters[9].Value = DBNull.Value;
				}
				parameters[10].Value = model.IsTop;
				parameters[11].Value = model.IsHide;
				// True only when ExecuteSqlTran returns more than zero; an exception is handled
				// and reported as false.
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
		public virtual bool Update(BraveRel.Model.Scene model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Scene model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update Scene set ");
				// All eleven non-key columns are replaced from the model, including Parent,
				// LevelNum and OrderIndex. Nothing here recomputes LevelNum when Parent changes.
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [AffiliationId] = @AffiliationId , ");
				strSql.Append(" [IsSystem] = @IsSystem , ");
				strSql.Append(" [IsDefault] = @IsDefault , ");
				strSql.Append(" [Name] = @Name , ");
				strSql.Append(" [Parent] = @Parent , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [LevelNum] = @LevelNum , ");
				strSql.Append(" [CreaTime] = @CreaTime , ");
				strSql.Append(" [IsTop] = @IsTop , ");
				strSql.Append(" [IsHide] = @IsHide ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffiliationId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsSystem", SqlDbType.Bit,1),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@Parent", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@CreaTime", SqlDbType.DateTime),
					new SqlParameter("@IsTop", SqlDbType.Bit,1),
					new SqlParameter("@IsHide", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				// Indexes are one lower than in Add because Id moves to the end of this array.
				// Each index must still match the position declared above.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.AffiliationId;
				parameters[2].Value = model.IsSystem;
				parameters[3].Value = model.IsDefault;
				parameters[4].Value = model.Name;
				parameters[5].Value = model.Parent;
				parameters[6].Value = model.OrderIndex;
				parameters[7].Value = model.LevelNum;
				if (model.CreaTime != DateTime.MinValue)
				{
					parameters[8].Value = model.CreaTime;
				}
				else
				{
					parameters[8].Value = DBNull.Value;
				}
				parameters[9].Value = model.IsTop;
				parameters[10].Value = model.IsHide;
				// @Id only locates the row; the key itself is never updated.
				parameters[11].Value = model.Id;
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
				// Both pieces go into the statement verbatim, and WHERE is always present, so
				// where must not be empty. For example, "IsHide = 1" and "LevelNum > 2" give
				// "UPDATE Scene SET IsHide = 1 WHERE LevelNum > 2".
				string sqlStr = string.Format("UPDATE Scene SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from Scene ");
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
				strSql.Append("delete from Scene ");
				// Id is a uniqueidentifier, so each entry in ids has to be a quoted string literal
				// separated by commas. Bare unquoted Guid text would not parse inside IN (...).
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
				strSql.Append("delete from Scene ");
				// The affected count is returned as is. A caught exception returns 0, which a
				// caller cannot tell apart from no match.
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
		public virtual BraveRel.Model.Scene GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from Scene ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Only the first returned row is mapped. An empty result and a caught exception
				// both produce null.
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
		public virtual BraveRel.Model.Scene DataRowToModel(DataRow row)
		{
			// A null row gives a model with default values. Exceptions from missing columns or
			// unparsable values are not caught here and reach the caller.
			BraveRel.Model.Scene model = new BraveRel.Model.Scene();
			if (row != null)
			{
				// NULL columns are skipped because DBNull.ToString is "", so those properties keep
				// their defaults.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["AffiliationId"] != null && row["AffiliationId"].ToString() != "")
				{
					model.AffiliationId = Guid.Parse(row["AffiliationId"].ToString());
				}
				if (row["IsSystem"] != null && row["IsSystem"].ToString() != "")
				{
					// A bit column reads back as "True" or "False", and text "1" also counts, so
					// lowercasing makes "True" match. Any other non-empty value sets false.
					if ((row["IsSystem"].ToString() == "1") || (row["IsSystem"].ToString().ToLower() == "true"))
					{
						model.IsSystem = true;
					}
					else
					{
						model.IsSystem = false;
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
				// Only null is tested here, so a NULL Name becomes "" through DBNull's ToString
				// instead of staying null.
				if (row["Name"] != null)
				{
					model.Name = row["Name"].ToString();
				}
				if (row["Parent"] != null && row["Parent"].ToString() != "")
				{
					model.Parent = Guid.Parse(row["Parent"].ToString());
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				if (row["LevelNum"] != null && row["LevelNum"].ToString() != "")
				{
					model.LevelNum = int.Parse(row["LevelNum"].ToString());
				}
				if (row["CreaTime"] != null && row["CreaTime"].ToString() != "")
				{
					// DateTime.Parse reads the column's ToString text with the current culture.
					model.CreaTime = DateTime.Parse(row["CreaTime"].ToString());
				}
				if (row["IsTop"] != null && row["IsTop"].ToString() != "")
				{
					if ((row["IsTop"].ToString() == "1") || (row["IsTop"].ToString().ToLower() == "true"))
					{
						model.IsTop = true;
					}
					else
					{
						model.IsTop = false;
					}
				}
				if (row["IsHide"] != null && row["IsHide"].ToString() != "")
				{
					if ((row["IsHide"].ToString() == "1") || (row["IsHide"].ToString().ToLower() == "true"))
					{
						model.IsHide = true;
					}
					else
					{
						model.IsHide = false;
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
				strSql.Append(" FROM Scene ");
				// A null strWhere throws at Trim and yields null.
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
				// A positive top adds "top n", e.g. 5 gives "select  top 5 ..."; zero or less
				// returns every matching row.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM Scene ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is always appended, so an empty value produces an incomplete statement
				// that ends in null.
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
				// GetListByPager does the paging and counting over all columns; this method only
				// supplies the table name.
				return GetListByPager("Scene", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be set before returning, hence Counts = 0 on failure.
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
				// Same paging path, with fldName choosing the columns.
				return GetListByPager("Scene", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod
		/// <summary>
		/// 获得厂家 mid 的数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, Guid mid)
		{
			// The manufacturer filter is always applied through a bound UniqueIdentifier
			// parameter, and strWhere only narrows the result further.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * FROM Scene where ManufacturersId=@ManufacturersId");
				// The extra text is joined with "and" and no parentheses. A condition such as
				// "IsTop = 1 or IsHide = 0" binds as (ManufacturersId = @ManufacturersId and IsTop
				// = 1) or IsHide = 0, so callers must wrap OR conditions themselves.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" and " + strWhere);
				}
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = mid;
				// A null strWhere throws at Trim before this point, and the catch then returns
				// null.
				return Query(strSql.ToString(), parameters).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
	}
}
