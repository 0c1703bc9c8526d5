/*
 * Reads and writes rows of CompetingGoodsSpecData, mapping them to
 * BraveRel.Model.CompetingGoodsSpecData through SQL helpers inherited from BaseDal. Insert and
 * update bind fourteen columns through SqlParameter arrays, including ids and names for two
 * category levels. The where, ids, column and order strings taken by the other operations go into
 * the SQL text unchanged. Overloads without a SqlTransaction pass null to the transactional form.
 * Exceptions are handed to ExceptionHandler.HandleException and turned into false, 0 or null
 * instead of propagating; DataRowToModel is the exception, as it has no catch of its own.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:CompetingGoodsSpecData
	/// </summary>
	public class CompetingGoodsSpecData : BaseDal
	{
		/// <summary>
		/// The parameterless form gives BaseDal a null database name; the other form passes dbname
		/// through.
		/// </summary>
		public CompetingGoodsSpecData() : base(null) { }
		public CompetingGoodsSpecData(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Reports whether a row with this Id exists, optionally inside tran. false also covers
			// any exception that the handler absorbed.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from CompetingGoodsSpecData");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				// The Id travels as a bound BigInt, not as SQL text.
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
				strSql.Append("select count(1) from CompetingGoodsSpecData");
				// A whitespace-only filter counts every row in the table. A null filter fails on
				// Trim, and the method then returns false.
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// No parameters are passed, so any values in the filter must be written into where
				// itself.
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
		public virtual bool Add(BraveRel.Model.CompetingGoodsSpecData model)
		{
			// Runs the insert without a caller transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompetingGoodsSpecData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into CompetingGoodsSpecData(");
				// The column list, the values list and the parameter array are kept in the same
				// sequence. Names bind by @name, but the index assignments below rely on the array
				// order.
				strSql.Append("[CategoryId],[Value],[Code],[OrderIndex],[IsShow],[SpecImg],[Release],[ManufacturersId],[CustomerId],[Parent],[CategoryOneId],[CategoryOneName],[CategoryTwoId],[CategoryTwoName]");
				strSql.Append(") values (");
				strSql.Append("@CategoryId,@Value,@Code,@OrderIndex,@IsShow,@SpecImg,@Release,@ManufacturersId,@CustomerId,@Parent,@CategoryOneId,@CategoryOneName,@CategoryTwoId,@CategoryTwoName");
				strSql.Append(") ");
				// @@IDENTITY is selected after the insert, yet the return value reflects only
				// whether ExecuteSqlTran returned a positive number.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@Value", SqlDbType.NVarChar),
					new SqlParameter("@Code", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsShow", SqlDbType.Bit,1),
					new SqlParameter("@SpecImg", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryOneId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryOneName", SqlDbType.NVarChar),
					new SqlParameter("@CategoryTwoId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryTwoName", SqlDbType.NVarChar)};
				// parameters[i] follows the array order: index 10 is CategoryOneId and index 13 is
				// CategoryTwoName. Adding a column means changing both SQL lists, the array and
				// these indexes together.
				parameters[0].Value = model.CategoryId;
				parameters[1].Value = model.Value;
				parameters[2].Value = model.Code;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.IsShow;
				parameters[5].Value = model.SpecImg;
				parameters[6].Value = model.Release;
				parameters[7].Value = model.ManufacturersId;
				parameters[8].Value = model.CustomerId;
				parameters[9].Value = model.Parent;
				parameters[10].Value = model.CategoryOneId;
				parameters[11].Value = model.CategoryOneName;
				parameters[12].Value = model.CategoryTwoId;
				parameters[13].Value = model.CategoryTwoName;
				// true only for a positive result from ExecuteSqlTran; otherwise, or after a
				// handled exception, false.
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
		public virtual bool Update(BraveRel.Model.CompetingGoodsSpecData model)
		{
			// Delegates with a null transaction.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CompetingGoodsSpecData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// All fourteen columns are overwritten. A caller that changes only Value must
				// still fill the other properties, for example from GetModel, or the stored values
				// are replaced by whatever the model holds.
				strSql.Append("update CompetingGoodsSpecData set ");
				strSql.Append(" [CategoryId] = @CategoryId , ");
				strSql.Append(" [Value] = @Value , ");
				strSql.Append(" [Code] = @Code , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [IsShow] = @IsShow , ");
				strSql.Append(" [SpecImg] = @SpecImg , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [Parent] = @Parent , ");
				strSql.Append(" [CategoryOneId] = @CategoryOneId , ");
				strSql.Append(" [CategoryOneName] = @CategoryOneName , ");
				strSql.Append(" [CategoryTwoId] = @CategoryTwoId , ");
				strSql.Append(" [CategoryTwoName] = @CategoryTwoName ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@Value", SqlDbType.NVarChar),
					new SqlParameter("@Code", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsShow", SqlDbType.Bit,1),
					new SqlParameter("@SpecImg", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryOneId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryOneName", SqlDbType.NVarChar),
					new SqlParameter("@CategoryTwoId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryTwoName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.CategoryId;
				parameters[1].Value = model.Value;
				parameters[2].Value = model.Code;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.IsShow;
				parameters[5].Value = model.SpecImg;
				parameters[6].Value = model.Release;
				parameters[7].Value = model.ManufacturersId;
				parameters[8].Value = model.CustomerId;
				parameters[9].Value = model.Parent;
				parameters[10].Value = model.CategoryOneId;
				parameters[11].Value = model.CategoryOneName;
				parameters[12].Value = model.CategoryTwoId;
				parameters[13].Value = model.CategoryTwoName;
				// Id, at index 14, is used only in the WHERE clause and is never changed.
				parameters[14].Value = model.Id;
				// No row with the given Id means nothing is changed; the result is then decided by
				// the count ExecuteSqlTran returns.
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
				// Both strings are inserted verbatim. ("IsShow = 0", "CategoryId = 12") becomes
				// "UPDATE CompetingGoodsSpecData SET IsShow = 0 WHERE CategoryId = 12", so where
				// must never be empty.
				string sqlStr = string.Format("UPDATE CompetingGoodsSpecData SET {0} WHERE {1}", setAttSql, where);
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
			// Forwards with no transaction.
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
				strSql.Append("delete from CompetingGoodsSpecData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				// Id is bound as a parameter; only that single row is targeted.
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
				strSql.Append("delete from CompetingGoodsSpecData ");
				// ids must be a comma-separated list of numbers: "4,5" yields "where Id in (4,5)".
				// An empty string leaves "in ()", and the resulting exception is handled and
				// reported as false.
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
				strSql.Append("delete from CompetingGoodsSpecData ");
				// The condition is always placed after "where", so an empty where leaves the
				// statement incomplete, and the resulting exception is reported as 0.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the affected-row count. 0 covers both "nothing matched" and a handled
				// failure.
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
		public virtual BraveRel.Model.CompetingGoodsSpecData GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from CompetingGoodsSpecData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only the first row is mapped. A missing row and a handled exception both give
				// null.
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
		public virtual BraveRel.Model.CompetingGoodsSpecData DataRowToModel(DataRow row)
		{
			// This mapping has no catch: an absent column or a bad number or Guid throws to the
			// caller.
			BraveRel.Model.CompetingGoodsSpecData model = new BraveRel.Model.CompetingGoodsSpecData();
			if (row != null)
			{
				// DBNull turns into an empty string through ToString, so NULL numeric, Guid and
				// bit columns are skipped and keep the model's defaults.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["CategoryId"] != null && row["CategoryId"].ToString() != "")
				{
					model.CategoryId = long.Parse(row["CategoryId"].ToString());
				}
				// Value, Code, SpecImg, CategoryOneName and CategoryTwoName check only for null,
				// so a NULL in any of them becomes "".
				if (row["Value"] != null)
				{
					model.Value = row["Value"].ToString();
				}
				if (row["Code"] != null)
				{
					model.Code = row["Code"].ToString();
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				if (row["IsShow"] != null && row["IsShow"].ToString() != "")
				{
					// A Boolean read from a bit column prints as "True" and matches after ToLower.
					// "1" handles numeric input, and every other non-empty text sets false.
					if ((row["IsShow"].ToString() == "1") || (row["IsShow"].ToString().ToLower() == "true"))
					{
						model.IsShow = true;
					}
					else
					{
						model.IsShow = false;
					}
				}
				if (row["SpecImg"] != null)
				{
					model.SpecImg = row["SpecImg"].ToString();
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["Parent"] != null && row["Parent"].ToString() != "")
				{
					model.Parent = long.Parse(row["Parent"].ToString());
				}
				// Both category ids follow the same NULL rule and are parsed as long.
				if (row["CategoryOneId"] != null && row["CategoryOneId"].ToString() != "")
				{
					model.CategoryOneId = long.Parse(row["CategoryOneId"].ToString());
				}
				if (row["CategoryOneName"] != null)
				{
					model.CategoryOneName = row["CategoryOneName"].ToString();
				}
				if (row["CategoryTwoId"] != null && row["CategoryTwoId"].ToString() != "")
				{
					model.CategoryTwoId = long.Parse(row["CategoryTwoId"].ToString());
				}
				if (row["CategoryTwoName"] != null)
				{
					model.CategoryTwoName = row["CategoryTwoName"].ToString();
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
				strSql.Append(" FROM CompetingGoodsSpecData ");
				// A null strWhere throws on Trim; the handler runs and null is returned.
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
				// top of zero or below omits TOP entirely. top 10 gives "select  top 10 ...".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				// fileNames is the column list, inserted as written, such as "Id,Value,Code".
				strSql.Append(" " + fileNames + " FROM CompetingGoodsSpecData ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is always appended and must hold a real ordering such as "OrderIndex".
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
				// Delegates paging to GetListByPager with this table and all columns; Counts comes
				// back from that call.
				return GetListByPager("CompetingGoodsSpecData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be set on every path, so the catch assigns 0 beside the
				// null table.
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
				// Like the previous overload, but fldName picks the columns.
				return GetListByPager("CompetingGoodsSpecData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
