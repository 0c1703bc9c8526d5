/*
 * Reads and writes rows of the UnitData table, keyed by a bigint Id, using the query helpers
 * inherited from BaseDal (Exists, ExecuteSqlTran, Query, GetListByPager). Most operations come in
 * pairs: a short overload passes a null transaction to a twin that takes a SqlTransaction, so a
 * caller can group several writes in one transaction. Typed methods bind model properties to
 * SqlParameters by array position. The string overloads splice caller-written SQL fragments
 * (where, set, order by, id lists) straight into the statement. Every database call hands
 * exceptions to ExceptionHandler.HandleException and returns false, 0 or null instead of throwing,
 * and DataRowToModel turns result rows back into models.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:UnitData
	/// </summary>
	public class UnitData : BaseDal
	{
		/// <summary>
		/// The parameterless form passes null as the database name to BaseDal; the other forwards
		/// dbname to BaseDal unchanged.
		/// </summary>
		public UnitData() : base(null) { }
		public UnitData(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with the given Id and passes tran, null by default, through to the base
			// Exists together with the SQL.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from UnitData");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				// Any failure, such as a connection error, goes to HandleException and reaches the
				// caller as false, the same answer as a missing row.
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
				strSql.Append("select count(1) from UnitData");
				// Only the trimmed text is tested, so an empty or blank where counts the whole
				// table, and a null where throws inside the try and comes back as false. Otherwise
				// the fragment is raw SQL: where "ProductId = 'P1'" gives "select count(1) from
				// UnitData where ProductId = 'P1'".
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
		public virtual bool Add(BraveRel.Model.UnitData model)
		{
			// Delegates with a null transaction; every short write overload in this class follows
			// this pattern.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.UnitData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into UnitData(");
				// Id is not in the column list, so its value comes from the database. The order of
				// this column list must match both the values list and the parameters array below.
				strSql.Append("[ManufacturersId],[Name],[OrderIndex],[Release],[CustomerId],[IsAgency],[IsFromSupply],[ProductId],[IsEnableUnit],[ConversionUnitName],[Conversion],[IsMinUnitName],[MinUnitName],[Markprice],[Price],[CusPrice],[LoadingFee],[SharePrice],[MinOrderCount],[MaxOrderCount],[QuarazoDataId],[SupplierName]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@Name,@OrderIndex,@Release,@CustomerId,@IsAgency,@IsFromSupply,@ProductId,@IsEnableUnit,@ConversionUnitName,@Conversion,@IsMinUnitName,@MinUnitName,@Markprice,@Price,@CusPrice,@LoadingFee,@SharePrice,@MinOrderCount,@MaxOrderCount,@QuarazoDataId,@SupplierName");
				strSql.Append(") ");
				// The batch ends with select @@IDENTITY, but this method returns only whether
				// ExecuteSqlTran's result is above zero.
				strSql.Append(";select @@IDENTITY");
				// Values are assigned to these parameters by index below. Adding or reordering a
				// column means shifting every later index in both places. NVarChar parameters
				// carry no size, and the decimal ones carry a size of 9.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsAgency", SqlDbType.Bit,1),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@ProductId", SqlDbType.NVarChar),
					new SqlParameter("@IsEnableUnit", SqlDbType.Bit,1),
					new SqlParameter("@ConversionUnitName", SqlDbType.NVarChar),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@IsMinUnitName", SqlDbType.Bit,1),
					new SqlParameter("@MinUnitName", SqlDbType.NVarChar),
					new SqlParameter("@Markprice", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@CusPrice", SqlDbType.Decimal,9),
					new SqlParameter("@LoadingFee", SqlDbType.Decimal,9),
					new SqlParameter("@SharePrice", SqlDbType.Decimal,9),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierName", SqlDbType.NVarChar)};
				// Indices 0 to 21 follow the declaration order above. A value placed at the wrong
				// index lands in the wrong column without any error whenever the types are
				// compatible.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.Name;
				parameters[2].Value = model.OrderIndex;
				parameters[3].Value = model.Release;
				parameters[4].Value = model.CustomerId;
				parameters[5].Value = model.IsAgency;
				parameters[6].Value = model.IsFromSupply;
				parameters[7].Value = model.ProductId;
				parameters[8].Value = model.IsEnableUnit;
				parameters[9].Value = model.ConversionUnitName;
				parameters[10].Value = model.Conversion;
				parameters[11].Value = model.IsMinUnitName;
				parameters[12].Value = model.MinUnitName;
				parameters[13].Value = model.Markprice;
				parameters[14].Value = model.Price;
				parameters[15].Value = model.CusPrice;
				parameters[16].Value = model.LoadingFee;
				parameters[17].Value = model.SharePrice;
				parameters[18].Value = model.MinOrderCount;
				parameters[19].Value = model.MaxOrderCount;
				parameters[20].Value = model.QuarazoDataId;
				parameters[21].Value = model.SupplierName;
				// Success means ExecuteSqlTran returned a value above zero. Errors take the catch
				// path and come back as false.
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
		public virtual bool Update(BraveRel.Model.UnitData model)
		{
			// Runs the full-row update outside any caller transaction.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.UnitData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Every column except Id is written from the model, so the caller should start
				// from a complete model, such as one from GetModel, rather than one with only the
				// changed fields set.
				strSql.Append("update UnitData set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [Name] = @Name , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [IsAgency] = @IsAgency , ");
				strSql.Append(" [IsFromSupply] = @IsFromSupply , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [IsEnableUnit] = @IsEnableUnit , ");
				strSql.Append(" [ConversionUnitName] = @ConversionUnitName , ");
				strSql.Append(" [Conversion] = @Conversion , ");
				strSql.Append(" [IsMinUnitName] = @IsMinUnitName , ");
				strSql.Append(" [MinUnitName] = @MinUnitName , ");
				strSql.Append(" [Markprice] = @Markprice , ");
				strSql.Append(" [Price] = @Price , ");
				strSql.Append(" [CusPrice] = @CusPrice , ");
				strSql.Append(" [LoadingFee] = @LoadingFee , ");
				strSql.Append(" [SharePrice] = @SharePrice , ");
				strSql.Append(" [MinOrderCount] = @MinOrderCount , ");
				strSql.Append(" [MaxOrderCount] = @MaxOrderCount , ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [SupplierName] = @SupplierName ");
				// Id only selects the row; it is the 23rd parameter, at index 22.
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsAgency", SqlDbType.Bit,1),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@ProductId", SqlDbType.NVarChar),
					new SqlParameter("@IsEnableUnit", SqlDbType.Bit,1),
					new SqlParameter("@ConversionUnitName", SqlDbType.NVarChar),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@IsMinUnitName", SqlDbType.Bit,1),
					new SqlParameter("@MinUnitName", SqlDbType.NVarChar),
					new SqlParameter("@Markprice", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@CusPrice", SqlDbType.Decimal,9),
					new SqlParameter("@LoadingFee", SqlDbType.Decimal,9),
					new SqlParameter("@SharePrice", SqlDbType.Decimal,9),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.Name;
				parameters[2].Value = model.OrderIndex;
				parameters[3].Value = model.Release;
				parameters[4].Value = model.CustomerId;
				parameters[5].Value = model.IsAgency;
				parameters[6].Value = model.IsFromSupply;
				parameters[7].Value = model.ProductId;
				parameters[8].Value = model.IsEnableUnit;
				parameters[9].Value = model.ConversionUnitName;
				parameters[10].Value = model.Conversion;
				parameters[11].Value = model.IsMinUnitName;
				parameters[12].Value = model.MinUnitName;
				parameters[13].Value = model.Markprice;
				parameters[14].Value = model.Price;
				parameters[15].Value = model.CusPrice;
				parameters[16].Value = model.LoadingFee;
				parameters[17].Value = model.SharePrice;
				parameters[18].Value = model.MinOrderCount;
				parameters[19].Value = model.MaxOrderCount;
				parameters[20].Value = model.QuarazoDataId;
				parameters[21].Value = model.SupplierName;
				parameters[22].Value = model.Id;
				// False both when no row has that Id and when the statement fails.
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
				// Both fragments are raw SQL: setAttSql "Release = 1" with where "Id = 5" gives
				// "UPDATE UnitData SET Release = 1 WHERE Id = 5". There is no blank-where branch
				// here, so an empty where leaves nothing after WHERE and the statement fails,
				// returning false.
				string sqlStr = string.Format("UPDATE UnitData SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from UnitData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// True only if the row with this Id was removed.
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
				strSql.Append("delete from UnitData ");
				// ids is a comma-separated list pasted inside IN, so "3,7,9" gives "where Id in
				// (3,7,9)". The result is true if any of the listed rows was deleted, not only if
				// all were.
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
				strSql.Append("delete from UnitData ");
				// Unlike Exists and GetList, where is not checked for blank text here.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the affected-row count from ExecuteSqlTran. An error also yields 0, so a
				// caller cannot tell a failure from a where that matched nothing.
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
		public virtual BraveRel.Model.UnitData GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from UnitData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// select * returns every column, which DataRowToModel then reads by name.
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only the first row is used. No match gives null, and so does an error.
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
		public virtual BraveRel.Model.UnitData DataRowToModel(DataRow row)
		{
			// A null row still yields a new, empty model rather than null. This method has no try
			// block, so parse errors reach the caller; from GetModel they are caught there.
			BraveRel.Model.UnitData model = new BraveRel.Model.UnitData();
			if (row != null)
			{
				// A DBNull cell prints as an empty string, so this test skips SQL NULLs and leaves
				// the model's default for that property. The indexer throws if the column is
				// absent, which matters for rows from a GetList that selected only some fields.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				// Text columns have no empty-string test, so a NULL Name comes back as an empty
				// string, not null.
				if (row["Name"] != null)
				{
					model.Name = row["Name"].ToString();
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit column arrives as a bool whose text is "True" or "False", which the
					// lowercase compare matches. "1" covers integer values, and any other text,
					// such as "0", sets false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["IsAgency"] != null && row["IsAgency"].ToString() != "")
				{
					if ((row["IsAgency"].ToString() == "1") || (row["IsAgency"].ToString().ToLower() == "true"))
					{
						model.IsAgency = true;
					}
					else
					{
						model.IsAgency = false;
					}
				}
				if (row["IsFromSupply"] != null && row["IsFromSupply"].ToString() != "")
				{
					if ((row["IsFromSupply"].ToString() == "1") || (row["IsFromSupply"].ToString().ToLower() == "true"))
					{
						model.IsFromSupply = true;
					}
					else
					{
						model.IsFromSupply = false;
					}
				}
				if (row["ProductId"] != null)
				{
					model.ProductId = row["ProductId"].ToString();
				}
				if (row["IsEnableUnit"] != null && row["IsEnableUnit"].ToString() != "")
				{
					if ((row["IsEnableUnit"].ToString() == "1") || (row["IsEnableUnit"].ToString().ToLower() == "true"))
					{
						model.IsEnableUnit = true;
					}
					else
					{
						model.IsEnableUnit = false;
					}
				}
				if (row["ConversionUnitName"] != null)
				{
					model.ConversionUnitName = row["ConversionUnitName"].ToString();
				}
				if (row["Conversion"] != null && row["Conversion"].ToString() != "")
				{
					// Parsing uses the current culture, the same one ToString just used, so a
					// value like 12.50 round-trips through "12.50".
					model.Conversion = decimal.Parse(row["Conversion"].ToString());
				}
				if (row["IsMinUnitName"] != null && row["IsMinUnitName"].ToString() != "")
				{
					if ((row["IsMinUnitName"].ToString() == "1") || (row["IsMinUnitName"].ToString().ToLower() == "true"))
					{
						model.IsMinUnitName = true;
					}
					else
					{
						model.IsMinUnitName = false;
					}
				}
				if (row["MinUnitName"] != null)
				{
					model.MinUnitName = row["MinUnitName"].ToString();
				}
				if (row["Markprice"] != null && row["Markprice"].ToString() != "")
				{
					model.Markprice = decimal.Parse(row["Markprice"].ToString());
				}
				if (row["Price"] != null && row["Price"].ToString() != "")
				{
					model.Price = decimal.Parse(row["Price"].ToString());
				}
				if (row["CusPrice"] != null && row["CusPrice"].ToString() != "")
				{
					model.CusPrice = decimal.Parse(row["CusPrice"].ToString());
				}
				if (row["LoadingFee"] != null && row["LoadingFee"].ToString() != "")
				{
					model.LoadingFee = decimal.Parse(row["LoadingFee"].ToString());
				}
				if (row["SharePrice"] != null && row["SharePrice"].ToString() != "")
				{
					model.SharePrice = decimal.Parse(row["SharePrice"].ToString());
				}
				if (row["MinOrderCount"] != null && row["MinOrderCount"].ToString() != "")
				{
					model.MinOrderCount = decimal.Parse(row["MinOrderCount"].ToString());
				}
				if (row["MaxOrderCount"] != null && row["MaxOrderCount"].ToString() != "")
				{
					model.MaxOrderCount = decimal.Parse(row["MaxOrderCount"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				if (row["SupplierName"] != null)
				{
					model.SupplierName = row["SupplierName"].ToString();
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
				strSql.Append(" FROM UnitData ");
				// A blank strWhere returns the whole table. The result is the first table of the
				// DataSet, or null on any error.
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
				// A top of zero or less leaves out TOP and returns all matches. For example, top
				// 5, fileNames "Id,Name", strWhere "" and orderBy "OrderIndex" give "select  top 5
				// Id,Name FROM UnitData  order by OrderIndex".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM UnitData ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// order by is appended unconditionally, so orderBy must name at least one column,
				// or the query fails and null is returned.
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
				// Paging and counting are left to GetListByPager, given the table name and all
				// columns. Counts receives the total row count described above.
				return GetListByPager("UnitData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so the catch sets Counts to 0
				// before returning null.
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
				// Same paging as above, but only the columns named in fldName are returned.
				return GetListByPager("UnitData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
