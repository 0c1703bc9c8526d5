/*
 * Maps rows of the ProductPriceRecord table to and from BraveRel.Model.ProductPriceRecord objects,
 * running every statement through the query and execution helpers inherited from BaseDal.
 * Single-record operations key on a Guid Id that the caller supplies and bind their values as
 * SqlParameters. The string overloads place caller-written SQL fragments verbatim into the
 * statement text. Every method that reaches the database catches any exception, passes it to
 * BraveRel.Comm.ExceptionHandler and returns false, 0 or null, so callers learn of a failure only
 * through the return value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductPriceRecord
	/// </summary>
	public class ProductPriceRecord : BaseDal
	{
		/// <summary>
		/// Both constructors hand the database name straight to BaseDal; this one passes null for
		/// it.
		/// </summary>
		public ProductPriceRecord() : base(null) { }
		public ProductPriceRecord(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// A failing query is reported to the handler and then returns false, so an error looks
			// the same to the caller as a missing row.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ProductPriceRecord");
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
				strSql.Append("select count(1) from ProductPriceRecord");
				// A null where makes Trim throw, which is caught and gives false; an empty or
				// all-blank where adds no clause, so the count covers the whole table.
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
		public virtual bool Add(BraveRel.Model.ProductPriceRecord model)
		{
			// Passes a null transaction to the transactional overload; the Update, Delete,
			// DeleteList and DeleteByWhere wrappers below work the same way.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductPriceRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into ProductPriceRecord(");
				// The column list, the values list and the parameter array must stay in the same
				// order, because values are assigned by array index. Id is included, so the caller
				// must set model.Id before inserting.
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[ProductId],[Type],[OperationType],[UpdateType],[PriceLevelId],[PriceCustomerId],[OldPrice],[NewPrice],[CreateTime],[Creater],[Source],[IsRead],[EffectTime],[EffectState],[TypeName],[OperationTypeName],[UpdateTypeName],[ProductName],[ProductCode],[ProductImg],[PriceLevelName],[PriceCustomerName],[CreateTimeStr],[ProductCustomerId],[IsFromSupply],[SupplierId],[SupplierName]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@ProductId,@Type,@OperationType,@UpdateType,@PriceLevelId,@PriceCustomerId,@OldPrice,@NewPrice,@CreateTime,@Creater,@Source,@IsRead,@EffectTime,@EffectState,@TypeName,@OperationTypeName,@UpdateTypeName,@ProductName,@ProductCode,@ProductImg,@PriceLevelName,@PriceCustomerName,@CreateTimeStr,@ProductCustomerId,@IsFromSupply,@SupplierId,@SupplierName");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OperationType", SqlDbType.Int,4),
					new SqlParameter("@UpdateType", SqlDbType.Int,4),
					new SqlParameter("@PriceLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@PriceCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OldPrice", SqlDbType.Decimal,9),
					new SqlParameter("@NewPrice", SqlDbType.Decimal,9),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@EffectTime", SqlDbType.DateTime),
					new SqlParameter("@EffectState", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.NVarChar),
					new SqlParameter("@OperationTypeName", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTypeName", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@ProductImg", SqlDbType.NVarChar),
					new SqlParameter("@PriceLevelName", SqlDbType.NVarChar),
					new SqlParameter("@PriceCustomerName", SqlDbType.NVarChar),
					new SqlParameter("@CreateTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierName", SqlDbType.NVarChar)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.Type;
				parameters[5].Value = model.OperationType;
				parameters[6].Value = model.UpdateType;
				parameters[7].Value = model.PriceLevelId;
				parameters[8].Value = model.PriceCustomerId;
				parameters[9].Value = model.OldPrice;
				parameters[10].Value = model.NewPrice;
				// DateTime cannot be null, so DateTime.MinValue stands for "not set" and is stored
				// as NULL. It also lies outside SQL Server's datetime range, which starts in 1753,
				// so sending it would fail.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[11].Value = model.CreateTime;
				}
				else
				{
					parameters[11].Value = DBNull.Value;
				}
				// String properties are assigned as they are; unlike the two dates, they are not
				// turned into DBNull here.
				parameters[12].Value = model.Creater;
				parameters[13].Value = model.Source;
				parameters[14].Value = model.IsRead;
				if (model.EffectTime != DateTime.MinValue)
				{
					parameters[15].Value = model.EffectTime;
				}
				else
				{
					parameters[15].Value = DBNull.Value;
				}
				parameters[16].Value = model.EffectState;
				parameters[17].Value = model.TypeName;
				parameters[18].Value = model.OperationTypeName;
				parameters[19].Value = model.UpdateTypeName;
				parameters[20].Value = model.ProductName;
				parameters[21].Value = model.ProductCode;
				parameters[22].Value = model.ProductImg;
				parameters[23].Value = model.PriceLevelName;
				parameters[24].Value = model.PriceCustomerName;
				parameters[25].Value = model.CreateTimeStr;
				parameters[26].Value = model.ProductCustomerId;
				parameters[27].Value = model.IsFromSupply;
				parameters[28].Value = model.SupplierId;
				parameters[29].Value = model.SupplierName;
				// Reports true when at least one row was inserted; an exception gives false.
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
		public virtual bool Update(BraveRel.Model.ProductPriceRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductPriceRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so the value written by Add is kept. In this
				// array, @Id is the last parameter (index 28) rather than the first.
				strSql.Append("update ProductPriceRecord set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [OperationType] = @OperationType , ");
				strSql.Append(" [UpdateType] = @UpdateType , ");
				strSql.Append(" [PriceLevelId] = @PriceLevelId , ");
				strSql.Append(" [PriceCustomerId] = @PriceCustomerId , ");
				strSql.Append(" [OldPrice] = @OldPrice , ");
				strSql.Append(" [NewPrice] = @NewPrice , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [Source] = @Source , ");
				strSql.Append(" [IsRead] = @IsRead , ");
				strSql.Append(" [EffectTime] = @EffectTime , ");
				strSql.Append(" [EffectState] = @EffectState , ");
				strSql.Append(" [TypeName] = @TypeName , ");
				strSql.Append(" [OperationTypeName] = @OperationTypeName , ");
				strSql.Append(" [UpdateTypeName] = @UpdateTypeName , ");
				strSql.Append(" [ProductName] = @ProductName , ");
				strSql.Append(" [ProductCode] = @ProductCode , ");
				strSql.Append(" [ProductImg] = @ProductImg , ");
				strSql.Append(" [PriceLevelName] = @PriceLevelName , ");
				strSql.Append(" [PriceCustomerName] = @PriceCustomerName , ");
				strSql.Append(" [CreateTimeStr] = @CreateTimeStr , ");
				strSql.Append(" [ProductCustomerId] = @ProductCustomerId , ");
				strSql.Append(" [IsFromSupply] = @IsFromSupply , ");
				strSql.Append(" [SupplierId] = @SupplierId , ");
				strSql.Append(" [SupplierName] = @SupplierName ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OperationType", SqlDbType.Int,4),
					new SqlParameter("@UpdateType", SqlDbType.Int,4),
					new SqlParameter("@PriceLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@PriceCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OldPrice", SqlDbType.Decimal,9),
					new SqlParameter("@NewPrice", SqlDbType.Decimal,9),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@EffectTime", SqlDbType.DateTime),
					new SqlParameter("@EffectState", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.NVarChar),
					new SqlParameter("@OperationTypeName", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTypeName", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@ProductImg", SqlDbType.NVarChar),
					new SqlParameter("@PriceLevelName", SqlDbType.NVarChar),
					new SqlParameter("@PriceCustomerName", SqlDbType.NVarChar),
					new SqlParameter("@CreateTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.Type;
				parameters[4].Value = model.OperationType;
				parameters[5].Value = model.UpdateType;
				parameters[6].Value = model.PriceLevelId;
				parameters[7].Value = model.PriceCustomerId;
				parameters[8].Value = model.OldPrice;
				parameters[9].Value = model.NewPrice;
				parameters[10].Value = model.Creater;
				parameters[11].Value = model.Source;
				parameters[12].Value = model.IsRead;
				// Setting EffectTime to DateTime.MinValue on the model clears the stored
				// EffectTime to NULL.
				if (model.EffectTime != DateTime.MinValue)
				{
					parameters[13].Value = model.EffectTime;
				}
				else
				{
					parameters[13].Value = DBNull.Value;
				}
				parameters[14].Value = model.EffectState;
				parameters[15].Value = model.TypeName;
				parameters[16].Value = model.OperationTypeName;
				parameters[17].Value = model.UpdateTypeName;
				parameters[18].Value = model.ProductName;
				parameters[19].Value = model.ProductCode;
				parameters[20].Value = model.ProductImg;
				parameters[21].Value = model.PriceLevelName;
				parameters[22].Value = model.PriceCustomerName;
				parameters[23].Value = model.CreateTimeStr;
				parameters[24].Value = model.ProductCustomerId;
				parameters[25].Value = model.IsFromSupply;
				parameters[26].Value = model.SupplierId;
				parameters[27].Value = model.SupplierName;
				parameters[28].Value = model.Id;
				// Returns false both when no row has this Id and when the statement throws.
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
				// Both fragments go into the SQL unchanged. For example, setAttSql "IsRead = 1"
				// and where "Source = 2" give "UPDATE ProductPriceRecord SET IsRead = 1 WHERE
				// Source = 2". Nothing is bound, so each fragment must already be valid T-SQL with
				// its literals quoted.
				string sqlStr = string.Format("UPDATE ProductPriceRecord SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from ProductPriceRecord ");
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
				strSql.Append("delete from ProductPriceRecord ");
				// ids is inserted verbatim into the IN list. Because Id is a uniqueidentifier,
				// every entry must be a quoted literal separated by commas. For example, ids
				// "'a','b'" produces "where Id in ('a','b')".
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
				strSql.Append("delete from ProductPriceRecord ");
				// Unlike GetList, there is no check for a blank where. An empty string leaves a
				// bare "where", which fails, and the caught error returns 0. On success the result
				// is the affected-row count rather than a bool.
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
		public virtual BraveRel.Model.ProductPriceRecord GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from ProductPriceRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Only the first returned row is mapped. A null result means either that no row
				// has this Id or that the query threw.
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
		public virtual BraveRel.Model.ProductPriceRecord DataRowToModel(DataRow row)
		{
			// There is no try/catch here, so errors reach the caller. A null row gives a model
			// with all default values. Reading a column that the row lacks throws, so rows from
			// GetList calls that pick only some fields cannot be passed in.
			BraveRel.Model.ProductPriceRecord model = new BraveRel.Model.ProductPriceRecord();
			if (row != null)
			{
				// The DataRow indexer returns DBNull.Value, not null, for a SQL NULL. DBNull's
				// ToString is empty, so it is the empty-string test that skips NULL columns and
				// leaves the model's defaults in place.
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
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["OperationType"] != null && row["OperationType"].ToString() != "")
				{
					model.OperationType = int.Parse(row["OperationType"].ToString());
				}
				if (row["UpdateType"] != null && row["UpdateType"].ToString() != "")
				{
					model.UpdateType = int.Parse(row["UpdateType"].ToString());
				}
				if (row["PriceLevelId"] != null && row["PriceLevelId"].ToString() != "")
				{
					model.PriceLevelId = long.Parse(row["PriceLevelId"].ToString());
				}
				if (row["PriceCustomerId"] != null && row["PriceCustomerId"].ToString() != "")
				{
					model.PriceCustomerId = Guid.Parse(row["PriceCustomerId"].ToString());
				}
				if (row["OldPrice"] != null && row["OldPrice"].ToString() != "")
				{
					model.OldPrice = decimal.Parse(row["OldPrice"].ToString());
				}
				if (row["NewPrice"] != null && row["NewPrice"].ToString() != "")
				{
					model.NewPrice = decimal.Parse(row["NewPrice"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				// Text columns are checked only against null. A NULL column therefore becomes an
				// empty string rather than null.
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				if (row["Source"] != null && row["Source"].ToString() != "")
				{
					model.Source = int.Parse(row["Source"].ToString());
				}
				if (row["IsRead"] != null && row["IsRead"].ToString() != "")
				{
					// A bit column's boolean converts to "True" or "False", so the lower-cased
					// comparison catches true; "1" covers a column that arrives as a number. Any
					// other non-empty value gives false.
					if ((row["IsRead"].ToString() == "1") || (row["IsRead"].ToString().ToLower() == "true"))
					{
						model.IsRead = true;
					}
					else
					{
						model.IsRead = false;
					}
				}
				if (row["EffectTime"] != null && row["EffectTime"].ToString() != "")
				{
					model.EffectTime = DateTime.Parse(row["EffectTime"].ToString());
				}
				if (row["EffectState"] != null && row["EffectState"].ToString() != "")
				{
					model.EffectState = int.Parse(row["EffectState"].ToString());
				}
				if (row["TypeName"] != null)
				{
					model.TypeName = row["TypeName"].ToString();
				}
				if (row["OperationTypeName"] != null)
				{
					model.OperationTypeName = row["OperationTypeName"].ToString();
				}
				if (row["UpdateTypeName"] != null)
				{
					model.UpdateTypeName = row["UpdateTypeName"].ToString();
				}
				if (row["ProductName"] != null)
				{
					model.ProductName = row["ProductName"].ToString();
				}
				if (row["ProductCode"] != null)
				{
					model.ProductCode = row["ProductCode"].ToString();
				}
				if (row["ProductImg"] != null)
				{
					model.ProductImg = row["ProductImg"].ToString();
				}
				if (row["PriceLevelName"] != null)
				{
					model.PriceLevelName = row["PriceLevelName"].ToString();
				}
				if (row["PriceCustomerName"] != null)
				{
					model.PriceCustomerName = row["PriceCustomerName"].ToString();
				}
				if (row["CreateTimeStr"] != null)
				{
					model.CreateTimeStr = row["CreateTimeStr"].ToString();
				}
				if (row["ProductCustomerId"] != null && row["ProductCustomerId"].ToString() != "")
				{
					model.ProductCustomerId = Guid.Parse(row["ProductCustomerId"].ToString());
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
				if (row["SupplierId"] != null && row["SupplierId"].ToString() != "")
				{
					model.SupplierId = Guid.Parse(row["SupplierId"].ToString());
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
				strSql.Append(" FROM ProductPriceRecord ");
				// A null strWhere throws and returns null; a blank one selects every row.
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
				// If top is 0 or negative, no TOP clause is added. For example, top 10, fileNames
				// "Id,NewPrice", an empty strWhere and orderBy "CreateTime desc" give "select  top
				// 10 Id,NewPrice FROM ProductPriceRecord  order by CreateTime desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM ProductPriceRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// The order-by clause is always added, so an empty orderBy leaves a bare "order
				// by", which fails and returns null.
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
				// Table name, field list and paging values go straight to BaseDal.GetListByPager,
				// which also fills Counts. In the catch, Counts is set to 0 because an out
				// parameter must be assigned before the method returns.
				return GetListByPager("ProductPriceRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				// Same as the overload above, except that fldName picks the columns. Rows holding
				// only some columns cannot be passed to DataRowToModel.
				return GetListByPager("ProductPriceRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
