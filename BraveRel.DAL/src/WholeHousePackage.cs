/*
 * Reads and writes rows of the WholeHousePackage table. Each row holds a ProductAreaId, a name, an
 * order index, three bit flags, product text in ProductStr, a creation time and two prices. SQL
 * text is built per call and run through helpers inherited from BaseDal, and plain overloads pass
 * a null transaction to the overloads that take one. Single-row inserts, updates, deletes and
 * lookups bind typed parameters, while the filter, SET and id-list overloads insert caller text
 * directly. GetModel maps a row back into a model through DataRowToModel, and the methods that run
 * SQL catch every exception, pass it to ExceptionHandler.HandleException and return false, 0 or
 * null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WholeHousePackage
	/// </summary>
	public class WholeHousePackage : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the overload below passes a name chosen by
		/// the caller.
		/// </summary>
		public WholeHousePackage() : base(null) { }
		public WholeHousePackage(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The count query runs through the inherited Exists helper, inside the given
			// transaction if there is one. An exception gives false, which cannot be told apart
			// from a missing row.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WholeHousePackage");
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
				strSql.Append("select count(1) from WholeHousePackage");
				// A blank filter counts the whole table. A null filter throws in Trim, and the
				// catch returns false.
				if (where.Trim() != "")
				{
					// The filter must be a complete SQL condition such as "ProductAreaId = 2 and
					// IsNew = 1", because it is appended without parameters.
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
		public virtual bool Add(BraveRel.Model.WholeHousePackage model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WholeHousePackage model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into WholeHousePackage(");
				// The column list, the value list, the parameter array and the index assignments
				// must stay aligned. Add a new column in all four places, or values shift into the
				// wrong columns.
				strSql.Append("[ProductAreaId],[Name],[OrderIndex],[IsShowOriginalPrice],[ProductStr],[CreateTime],[IsUnEnable],[OldPackagePrice],[PackagePrice],[IsNew]");
				strSql.Append(") values (");
				strSql.Append("@ProductAreaId,@Name,@OrderIndex,@IsShowOriginalPrice,@ProductStr,@CreateTime,@IsUnEnable,@OldPackagePrice,@PackagePrice,@IsNew");
				strSql.Append(") ");
				// Although the new identity is selected, Add reports only whether ExecuteSqlTran's
				// result exceeds zero, and the new Id is not set on the model.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ProductAreaId", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsShowOriginalPrice", SqlDbType.Bit,1),
					new SqlParameter("@ProductStr", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@IsUnEnable", SqlDbType.Bit,1),
					new SqlParameter("@OldPackagePrice", SqlDbType.Decimal,9),
					new SqlParameter("@PackagePrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsNew", SqlDbType.Bit,1)};
				// Values are matched to parameters by array index, so slot 5 must stay @CreateTime
				// for the MinValue check below to reach the right parameter.
				parameters[0].Value = model.ProductAreaId;
				parameters[1].Value = model.Name;
				parameters[2].Value = model.OrderIndex;
				parameters[3].Value = model.IsShowOriginalPrice;
				parameters[4].Value = model.ProductStr;
				// DateTime.MinValue is what an unset DateTime holds, and it lies below the SQL
				// Server datetime range, so it is stored as NULL.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[5].Value = model.CreateTime;
				}
				else
				{
					parameters[5].Value = DBNull.Value;
				}
				// The flags and prices bind straight to their Bit and Decimal parameters with no
				// check like the one on CreateTime, so whatever the model holds is written.
				parameters[6].Value = model.IsUnEnable;
				parameters[7].Value = model.OldPackagePrice;
				parameters[8].Value = model.PackagePrice;
				parameters[9].Value = model.IsNew;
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
		public virtual bool Update(BraveRel.Model.WholeHousePackage model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WholeHousePackage model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so the creation time survives updates. Every
				// other column, including the flags and both prices, is overwritten from the
				// model.
				strSql.Append("update WholeHousePackage set ");
				strSql.Append(" [ProductAreaId] = @ProductAreaId , ");
				strSql.Append(" [Name] = @Name , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [IsShowOriginalPrice] = @IsShowOriginalPrice , ");
				strSql.Append(" [ProductStr] = @ProductStr , ");
				strSql.Append(" [IsUnEnable] = @IsUnEnable , ");
				strSql.Append(" [OldPackagePrice] = @OldPackagePrice , ");
				strSql.Append(" [PackagePrice] = @PackagePrice , ");
				strSql.Append(" [IsNew] = @IsNew ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ProductAreaId", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsShowOriginalPrice", SqlDbType.Bit,1),
					new SqlParameter("@ProductStr", SqlDbType.NVarChar),
					new SqlParameter("@IsUnEnable", SqlDbType.Bit,1),
					new SqlParameter("@OldPackagePrice", SqlDbType.Decimal,9),
					new SqlParameter("@PackagePrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsNew", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ProductAreaId;
				parameters[1].Value = model.Name;
				parameters[2].Value = model.OrderIndex;
				parameters[3].Value = model.IsShowOriginalPrice;
				parameters[4].Value = model.ProductStr;
				parameters[5].Value = model.IsUnEnable;
				parameters[6].Value = model.OldPackagePrice;
				parameters[7].Value = model.PackagePrice;
				parameters[8].Value = model.IsNew;
				// Id is the last slot and only feeds the WHERE clause. If no row has this Id, the
				// update returns false.
				parameters[9].Value = model.Id;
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
				// The text is formatted in unchanged, so "IsUnEnable = 1" with "ProductAreaId = 4"
				// gives "UPDATE WholeHousePackage SET IsUnEnable = 1 WHERE ProductAreaId = 4".
				// WHERE is always written, so an empty where fails and false is returned.
				string sqlStr = string.Format("UPDATE WholeHousePackage SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from WholeHousePackage ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// A missing Id and a failed delete both produce false.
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
				strSql.Append("delete from WholeHousePackage ");
				// ids is a comma-separated list, so "2,5" gives "where Id in (2,5)". An empty list
				// leaves "in ()", which fails and returns false.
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
				strSql.Append("delete from WholeHousePackage ");
				// There is no blank check here. An empty where leaves a bare WHERE, the statement
				// fails, and 0 is returned, the same value as a delete that matched nothing.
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
		public virtual BraveRel.Model.WholeHousePackage GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from WholeHousePackage ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only the first row of the first table is mapped. No row, or an exception, gives
				// null.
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
		public virtual BraveRel.Model.WholeHousePackage DataRowToModel(DataRow row)
		{
			// Starts from a new model and copies only the non-NULL columns, since DBNull.ToString
			// is "". A null row returns that empty model.
			BraveRel.Model.WholeHousePackage model = new BraveRel.Model.WholeHousePackage();
			if (row != null)
			{
				// All eleven columns are indexed by name without a catch. A row lacking any of
				// them, such as one from GetList with a short column list, throws to the caller.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ProductAreaId"] != null && row["ProductAreaId"].ToString() != "")
				{
					model.ProductAreaId = long.Parse(row["ProductAreaId"].ToString());
				}
				// Text columns skip the empty check, so a NULL Name or ProductStr becomes ""
				// instead of null.
				if (row["Name"] != null)
				{
					model.Name = row["Name"].ToString();
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				if (row["IsShowOriginalPrice"] != null && row["IsShowOriginalPrice"].ToString() != "")
				{
					// Bit columns read as "True" or "False". "1" or any casing of "true" sets the
					// flag, and any other text clears it. IsUnEnable and IsNew below follow the
					// same rule.
					if ((row["IsShowOriginalPrice"].ToString() == "1") || (row["IsShowOriginalPrice"].ToString().ToLower() == "true"))
					{
						model.IsShowOriginalPrice = true;
					}
					else
					{
						model.IsShowOriginalPrice = false;
					}
				}
				if (row["ProductStr"] != null)
				{
					model.ProductStr = row["ProductStr"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// The value round-trips through its text form and is parsed with the current
					// culture, as are both decimal prices.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["IsUnEnable"] != null && row["IsUnEnable"].ToString() != "")
				{
					if ((row["IsUnEnable"].ToString() == "1") || (row["IsUnEnable"].ToString().ToLower() == "true"))
					{
						model.IsUnEnable = true;
					}
					else
					{
						model.IsUnEnable = false;
					}
				}
				if (row["OldPackagePrice"] != null && row["OldPackagePrice"].ToString() != "")
				{
					model.OldPackagePrice = decimal.Parse(row["OldPackagePrice"].ToString());
				}
				if (row["PackagePrice"] != null && row["PackagePrice"].ToString() != "")
				{
					model.PackagePrice = decimal.Parse(row["PackagePrice"].ToString());
				}
				if (row["IsNew"] != null && row["IsNew"].ToString() != "")
				{
					if ((row["IsNew"].ToString() == "1") || (row["IsNew"].ToString().ToLower() == "true"))
					{
						model.IsNew = true;
					}
					else
					{
						model.IsNew = false;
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
				strSql.Append(" FROM WholeHousePackage ");
				// A blank filter returns every row, as the first table of the DataSet from Query.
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
				// A top of 0 or less drops TOP. With top 3, fileNames "Id,Name,PackagePrice", an
				// empty filter and orderBy "OrderIndex", the text becomes "select  top 3
				// Id,Name,PackagePrice FROM WholeHousePackage  order by OrderIndex".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM WholeHousePackage ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always added, so an empty orderBy makes the query fail and null is
				// returned.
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
				// Paging and the total row count come from the inherited GetListByPager over all
				// columns. The catch sets Counts to 0, so the out parameter is assigned either
				// way.
				return GetListByPager("WholeHousePackage", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
				// Follows the same paging path, with the column list taken from fldName.
				return GetListByPager("WholeHousePackage", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
