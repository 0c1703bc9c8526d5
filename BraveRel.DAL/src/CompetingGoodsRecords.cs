/*
 * Reads and writes rows of the CompetingGoodsRecords table in SQL Server for the model class of
 * the same name, building SQL text and handing it to the inherited BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Each write has an overload without a transaction that
 * passes null, so callers can group several writes in one SqlTransaction. Typed methods bind
 * values through SqlParameter, while the string-based overloads splice caller text into the
 * statement as written. The methods that run SQL catch exceptions, report them to
 * ExceptionHandler.HandleException and return false, null or 0 instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:CompetingGoodsRecords
	/// </summary>
	public class CompetingGoodsRecords : BaseDal
	{
		/// <summary>
		/// Keeps the database name given to the constructor, which is also passed on to the base
		/// class; it stays an empty string when the parameterless constructor is used.
		/// </summary>
		public string _dbName = "";
		/// <summary>
		/// Passes null as the database name to BaseDal, leaving the choice of connection to the
		/// base class.
		/// </summary>
		public CompetingGoodsRecords() : base(null) { }
		public CompetingGoodsRecords(string dbname) : base(dbname)
		{
			// Only this constructor fills _dbName, so code reading the field must not assume a
			// non-empty value.
			_dbName = dbname;
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Returns false both when no row has this Id and when the query throws, so a false
			// result alone does not show which case occurred.
			try
			{
				StringBuilder strSql = new StringBuilder();
				// count(1) returns a single number, and the base Exists overload is handed the
				// open transaction, if any, so the check can see rows written earlier in that
				// transaction.
				strSql.Append("select count(1) from CompetingGoodsRecords");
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
			// The where text is used verbatim as a T-SQL condition, for example "State = 1"; a
			// null argument makes where.Trim() throw inside the try, so the method returns false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from CompetingGoodsRecords");
				// A blank or whitespace-only condition leaves the WHERE clause off, so the count
				// covers the whole table and the result is true whenever the table has any row.
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// This overload passes no parameters, so any values must already be written into
				// the condition text.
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
		public virtual bool Add(BraveRel.Model.CompetingGoodsRecords model)
		{
			// Passing a null transaction lets the base class decide how to run the insert on its
			// own.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompetingGoodsRecords model, SqlTransaction tran)
		{
			// Returns true only when the base call reports more than zero affected rows; any
			// exception, such as a duplicate Id, is reported and turned into false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into CompetingGoodsRecords(");
				strSql.Append("[Id],[ManufacturersId],[QuarazoDataId],[CustomerId],[Creater],[CreateTime],[Modifier],[UpdateTime],[Release],[BrandId],[CategoryId],[ShowType],[ProductName],[PurchasePrice],[RetailPrice],[ProductDescript],[ProductSellingPoint],[ProductActivity],[Remark],[VisitRecordId],[VisitCustomerId],[State]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@QuarazoDataId,@CustomerId,@Creater,@CreateTime,@Modifier,@UpdateTime,@Release,@BrandId,@CategoryId,@ShowType,@ProductName,@PurchasePrice,@RetailPrice,@ProductDescript,@ProductSellingPoint,@ProductActivity,@Remark,@VisitRecordId,@VisitCustomerId,@State");
				strSql.Append(") ");
				// The parameter array is filled by index below, so its order must stay in step
				// with the column list and the values list above; adding a column means changing
				// all four places together.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Creater", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@BrandId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@ShowType", SqlDbType.Int,4),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@PurchasePrice", SqlDbType.Decimal,9),
					new SqlParameter("@RetailPrice", SqlDbType.Decimal,9),
					new SqlParameter("@ProductDescript", SqlDbType.NVarChar),
					new SqlParameter("@ProductSellingPoint", SqlDbType.NVarChar),
					new SqlParameter("@ProductActivity", SqlDbType.NVarChar),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@VisitRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@VisitCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@State", SqlDbType.Int,4)};
				// The Id comes from the model, so the caller must set a new Guid before calling; a
				// default model would insert Guid.Empty.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.QuarazoDataId;
				parameters[3].Value = model.CustomerId;
				parameters[4].Value = model.Creater;
				// A DateTime that was never set equals DateTime.MinValue, which SQL Server's
				// datetime type cannot hold, so that value is written as NULL instead.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[5].Value = model.CreateTime;
				}
				else
				{
					parameters[5].Value = DBNull.Value;
				}
				parameters[6].Value = model.Modifier;
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[7].Value = model.UpdateTime;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				// The remaining values, including string fields, are assigned as they are, with no
				// MinValue or empty-value mapping.
				parameters[8].Value = model.Release;
				parameters[9].Value = model.BrandId;
				parameters[10].Value = model.CategoryId;
				parameters[11].Value = model.ShowType;
				parameters[12].Value = model.ProductName;
				parameters[13].Value = model.PurchasePrice;
				parameters[14].Value = model.RetailPrice;
				parameters[15].Value = model.ProductDescript;
				parameters[16].Value = model.ProductSellingPoint;
				parameters[17].Value = model.ProductActivity;
				parameters[18].Value = model.Remark;
				parameters[19].Value = model.VisitRecordId;
				parameters[20].Value = model.VisitCustomerId;
				parameters[21].Value = model.State;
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
		public virtual bool Update(BraveRel.Model.CompetingGoodsRecords model)
		{
			// Delegates with a null transaction, in the same way as the other one-argument write
			// methods.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CompetingGoodsRecords model, SqlTransaction tran)
		{
			// Updates every column except Id and CreateTime, so the row's creation time stays as
			// it was while all other fields are replaced by the model's values.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update CompetingGoodsRecords set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [Modifier] = @Modifier , ");
				strSql.Append(" [UpdateTime] = @UpdateTime , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [BrandId] = @BrandId , ");
				strSql.Append(" [CategoryId] = @CategoryId , ");
				strSql.Append(" [ShowType] = @ShowType , ");
				strSql.Append(" [ProductName] = @ProductName , ");
				strSql.Append(" [PurchasePrice] = @PurchasePrice , ");
				strSql.Append(" [RetailPrice] = @RetailPrice , ");
				strSql.Append(" [ProductDescript] = @ProductDescript , ");
				strSql.Append(" [ProductSellingPoint] = @ProductSellingPoint , ");
				strSql.Append(" [ProductActivity] = @ProductActivity , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [VisitRecordId] = @VisitRecordId , ");
				strSql.Append(" [VisitCustomerId] = @VisitCustomerId , ");
				strSql.Append(" [State] = @State ");
				// The row is chosen by the model's Id, and a model whose Id matches no row makes
				// the update affect zero rows, so the method returns false.
				strSql.Append(" where Id = @Id ");
				// Unlike Add, @Id is the last element here, so index 20 holds the key and the
				// others shift down by one compared with the insert.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Creater", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Modifier", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@BrandId", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@ShowType", SqlDbType.Int,4),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@PurchasePrice", SqlDbType.Decimal,9),
					new SqlParameter("@RetailPrice", SqlDbType.Decimal,9),
					new SqlParameter("@ProductDescript", SqlDbType.NVarChar),
					new SqlParameter("@ProductSellingPoint", SqlDbType.NVarChar),
					new SqlParameter("@ProductActivity", SqlDbType.NVarChar),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@VisitRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@VisitCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.Creater;
				parameters[4].Value = model.Modifier;
				// An unset UpdateTime is written as NULL, clearing any earlier value in that
				// column rather than keeping it.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[5].Value = model.UpdateTime;
				}
				else
				{
					parameters[5].Value = DBNull.Value;
				}
				parameters[6].Value = model.Release;
				parameters[7].Value = model.BrandId;
				parameters[8].Value = model.CategoryId;
				parameters[9].Value = model.ShowType;
				parameters[10].Value = model.ProductName;
				parameters[11].Value = model.PurchasePrice;
				parameters[12].Value = model.RetailPrice;
				parameters[13].Value = model.ProductDescript;
				parameters[14].Value = model.ProductSellingPoint;
				parameters[15].Value = model.ProductActivity;
				parameters[16].Value = model.Remark;
				parameters[17].Value = model.VisitRecordId;
				parameters[18].Value = model.VisitCustomerId;
				parameters[19].Value = model.State;
				parameters[20].Value = model.Id;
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
			// Runs the free-form update without a transaction.
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			// Both strings go into the statement unchanged, for example setAttSql "State = 2" and
			// where "Id = '…'" give "UPDATE CompetingGoodsRecords SET State = 2 WHERE Id = '…'";
			// returns true when at least one row changed.
			try
			{
				// Both arguments must be non-empty, since the WHERE keyword is always written and
				// an empty condition leaves invalid SQL that fails and returns false.
				string sqlStr = string.Format("UPDATE CompetingGoodsRecords SET {0} WHERE {1}", setAttSql, where);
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
			// Delegates to the transaction overload with a null transaction.
			return Delete(Id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			// Returns true only when a row with this Id was removed; deleting a missing Id returns
			// false, the same as a failure.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from CompetingGoodsRecords ");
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
			// Delegates to the transaction overload with a null transaction.
			return DeleteList(ids, null);
		}
		/// <summary>
		/// 带事务的批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			// The ids string becomes the body of an IN list, so Guid keys must be quoted and
			// comma-separated, as in 'guid1','guid2'; an empty string leaves an invalid statement
			// that fails and returns false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from CompetingGoodsRecords ");
				strSql.Append(" where Id in (" + ids + ")  ");
				// Returns true if any of the listed rows were deleted, even if some of the ids
				// matched nothing.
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
			// Delegates to the transaction overload with a null transaction.
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 带事务的根据条件删除
		/// </summary>
		/// <returns>返回受影响的行数</returns>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			// Unlike the other deletes this returns the base call's count itself, so callers see
			// how many rows went; 0 covers both no matching rows and a failure.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from CompetingGoodsRecords ");
				// The condition is always prefixed with WHERE, so an empty string produces invalid
				// SQL and the method returns 0 instead of clearing the table.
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
		public virtual BraveRel.Model.CompetingGoodsRecords GetModel(Guid Id)
		{
			// Reads every column of the row with this Id and returns null both when it is missing
			// and when the query throws.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from CompetingGoodsRecords ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// This Query call takes no transaction, so rows written in a still-open
				// transaction on another connection may not be visible here.
				DataSet ds = Query(strSql.ToString(), parameters);
				// Id is expected to be unique; if several rows ever matched, only the first
				// returned row would be turned into a model.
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
		public virtual BraveRel.Model.CompetingGoodsRecords DataRowToModel(DataRow row)
		{
			// A null row yields a model with only default values rather than null; a row lacking
			// any of the named columns throws, and the exception is not caught here.
			BraveRel.Model.CompetingGoodsRecords model = new BraveRel.Model.CompetingGoodsRecords();
			if (row != null)
			{
				// A NULL column comes back as DBNull, whose text is empty, so the empty-string
				// check is what skips NULLs and leaves the model's default in place.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["Creater"] != null && row["Creater"].ToString() != "")
				{
					model.Creater = Guid.Parse(row["Creater"].ToString());
				}
				// The value is turned into text and parsed back with the current culture's format,
				// so both steps rely on the same culture setting.
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Modifier"] != null && row["Modifier"].ToString() != "")
				{
					model.Modifier = Guid.Parse(row["Modifier"].ToString());
				}
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit column is read as a bool whose text is "True"; lower-casing it matches
					// "true", and "1" is accepted too, so any other text gives false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["BrandId"] != null && row["BrandId"].ToString() != "")
				{
					model.BrandId = long.Parse(row["BrandId"].ToString());
				}
				if (row["CategoryId"] != null && row["CategoryId"].ToString() != "")
				{
					model.CategoryId = long.Parse(row["CategoryId"].ToString());
				}
				if (row["ShowType"] != null && row["ShowType"].ToString() != "")
				{
					model.ShowType = int.Parse(row["ShowType"].ToString());
				}
				// Text columns only check for null, so a NULL value becomes an empty string in the
				// model rather than null.
				if (row["ProductName"] != null)
				{
					model.ProductName = row["ProductName"].ToString();
				}
				// Decimal columns are parsed from their text form; for example a stored 12.50
				// becomes the decimal 12.50 when the current culture uses a dot as the separator.
				if (row["PurchasePrice"] != null && row["PurchasePrice"].ToString() != "")
				{
					model.PurchasePrice = decimal.Parse(row["PurchasePrice"].ToString());
				}
				if (row["RetailPrice"] != null && row["RetailPrice"].ToString() != "")
				{
					model.RetailPrice = decimal.Parse(row["RetailPrice"].ToString());
				}
				if (row["ProductDescript"] != null)
				{
					model.ProductDescript = row["ProductDescript"].ToString();
				}
				if (row["ProductSellingPoint"] != null)
				{
					model.ProductSellingPoint = row["ProductSellingPoint"].ToString();
				}
				if (row["ProductActivity"] != null)
				{
					model.ProductActivity = row["ProductActivity"].ToString();
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["VisitRecordId"] != null && row["VisitRecordId"].ToString() != "")
				{
					model.VisitRecordId = Guid.Parse(row["VisitRecordId"].ToString());
				}
				if (row["VisitCustomerId"] != null && row["VisitCustomerId"].ToString() != "")
				{
					model.VisitCustomerId = Guid.Parse(row["VisitCustomerId"].ToString());
				}
				if (row["State"] != null && row["State"].ToString() != "")
				{
					model.State = int.Parse(row["State"].ToString());
				}
			}
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			// Returns the whole table when strWhere is blank and null when the query throws, so
			// callers must check for null before reading rows.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM CompetingGoodsRecords ");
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
				// A top of zero or less leaves out the TOP clause and returns every matching row;
				// for example top 5 yields "select  top 5 …".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				// fileNames is the column list written as given, such as "Id, ProductName", or "*"
				// for all columns.
				strSql.Append(" " + fileNames + " FROM CompetingGoodsRecords ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always written, so orderBy must not be empty; for example top 5,
				// fileNames "Id", strWhere "State = 1" and orderBy "CreateTime desc" give "select
				// top 5 Id FROM CompetingGoodsRecords  where State = 1 order by CreateTime desc".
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
			// Selects every column through the base paging helper; the out Counts value is filled
			// by that helper on success.
			try
			{
				return GetListByPager("CompetingGoodsRecords", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so the failure branch sets
				// Counts to zero alongside the null table.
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
			// Same as the overload above, but fldName picks the columns that are returned instead
			// of all of them.
			try
			{
				return GetListByPager("CompetingGoodsRecords", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is set to zero so the method can return null without leaving the out
				// parameter unassigned.
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod
	}
}
