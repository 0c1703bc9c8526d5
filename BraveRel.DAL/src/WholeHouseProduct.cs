/*
 * Maps rows of the WholeHouseProduct table to and from BraveRel.Model.WholeHouseProduct objects.
 * Each method builds its SQL text and runs it through BaseDal helpers (Exists, ExecuteSqlTran,
 * Query, GetListByPager). Writes copy model properties into positional SqlParameter arrays. Reads
 * hand a DataRow to DataRowToModel, which GetModel uses for its single row. Add, Update, Delete,
 * DeleteList and DeleteByWhere each have a shorter overload that forwards a null transaction, so
 * both paths share one body. The methods that build SQL catch every exception, pass it to
 * ExceptionHandler.HandleException and return false, 0 or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WholeHouseProduct
	/// </summary>
	public class WholeHouseProduct : BaseDal
	{
		/// <summary>
		/// The parameterless constructor gives BaseDal a null database name; the second passes the
		/// caller's name through unchanged.
		/// </summary>
		public WholeHouseProduct() : base(null) { }
		public WholeHouseProduct(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WholeHouseProduct");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// The Id is bound as a BigInt parameter, and the optional transaction lets the
				// check run inside a caller's open transaction. A failure here is caught below and
				// reported as false, the same value a missing row gives.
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
				strSql.Append("select count(1) from WholeHouseProduct");
				// A null where throws on Trim inside the try and comes back as false through the
				// catch. A blank where drops the WHERE clause, so the whole table is counted. Any
				// other text is appended verbatim and must be a valid condition on this table,
				// e.g. "WId = 12".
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
		public virtual bool Add(BraveRel.Model.WholeHouseProduct model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WholeHouseProduct model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into WholeHouseProduct(");
				// Each column appears four times: in this list, in the VALUES list, as a named
				// SqlParameter and as an index assignment below. The assignments address the array
				// by position, 0 to 29, so a column inserted anywhere but the end shifts every
				// later index. Id is not listed; the batch instead ends by selecting @@IDENTITY.
				strSql.Append("[WId],[ProductId],[UnitId],[OrderIndex],[CreateTime],[Creater],[IsOther],[ProductName],[ProductCode],[MarketPrice],[OldOrderPrice],[OrderPrice],[ModelNum],[SpecNameValue],[SpecCount],[OrderCount],[IsAllUnit],[UnitName],[Conversion],[LoadingFee],[IsOrder],[IsAllowPriceName],[CustomType],[IsPutaway],[PriceName],[CustomerId],[ImgName],[IsCanBuy],[SupplierId],[IsFromSupply]");
				strSql.Append(") values (");
				strSql.Append("@WId,@ProductId,@UnitId,@OrderIndex,@CreateTime,@Creater,@IsOther,@ProductName,@ProductCode,@MarketPrice,@OldOrderPrice,@OrderPrice,@ModelNum,@SpecNameValue,@SpecCount,@OrderCount,@IsAllUnit,@UnitName,@Conversion,@LoadingFee,@IsOrder,@IsAllowPriceName,@CustomType,@IsPutaway,@PriceName,@CustomerId,@ImgName,@IsCanBuy,@SupplierId,@IsFromSupply");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@WId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@IsOther", SqlDbType.Bit,1),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OldOrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@SpecNameValue", SqlDbType.NVarChar),
					new SqlParameter("@SpecCount", SqlDbType.Decimal,9),
					new SqlParameter("@OrderCount", SqlDbType.Int,4),
					new SqlParameter("@IsAllUnit", SqlDbType.Bit,1),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@LoadingFee", SqlDbType.Decimal,9),
					new SqlParameter("@IsOrder", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@CustomType", SqlDbType.Int,4),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1),
					new SqlParameter("@PriceName", SqlDbType.NVarChar),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@IsCanBuy", SqlDbType.Bit,1),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1)};
				parameters[0].Value = model.WId;
				parameters[1].Value = model.ProductId;
				parameters[2].Value = model.UnitId;
				parameters[3].Value = model.OrderIndex;
				// default(DateTime) equals DateTime.MinValue, so a model whose CreateTime was
				// never set stores NULL. SQL Server's datetime range starts in 1753 and could not
				// hold year 1.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[4].Value = model.CreateTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.Creater;
				parameters[6].Value = model.IsOther;
				parameters[7].Value = model.ProductName;
				parameters[8].Value = model.ProductCode;
				parameters[9].Value = model.MarketPrice;
				parameters[10].Value = model.OldOrderPrice;
				parameters[11].Value = model.OrderPrice;
				parameters[12].Value = model.ModelNum;
				parameters[13].Value = model.SpecNameValue;
				parameters[14].Value = model.SpecCount;
				parameters[15].Value = model.OrderCount;
				parameters[16].Value = model.IsAllUnit;
				parameters[17].Value = model.UnitName;
				parameters[18].Value = model.Conversion;
				parameters[19].Value = model.LoadingFee;
				parameters[20].Value = model.IsOrder;
				parameters[21].Value = model.IsAllowPriceName;
				parameters[22].Value = model.CustomType;
				parameters[23].Value = model.IsPutaway;
				parameters[24].Value = model.PriceName;
				parameters[25].Value = model.CustomerId;
				parameters[26].Value = model.ImgName;
				parameters[27].Value = model.IsCanBuy;
				parameters[28].Value = model.SupplierId;
				parameters[29].Value = model.IsFromSupply;
				// Success is any positive result from ExecuteSqlTran, which receives the caller's
				// transaction or null.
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
		public virtual bool Update(BraveRel.Model.WholeHouseProduct model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WholeHouseProduct model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update keeps the stored creation time
				// whatever the model holds. Id appears only in the WHERE clause, where it picks
				// the row.
				strSql.Append("update WholeHouseProduct set ");
				strSql.Append(" [WId] = @WId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [UnitId] = @UnitId , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [IsOther] = @IsOther , ");
				strSql.Append(" [ProductName] = @ProductName , ");
				strSql.Append(" [ProductCode] = @ProductCode , ");
				strSql.Append(" [MarketPrice] = @MarketPrice , ");
				strSql.Append(" [OldOrderPrice] = @OldOrderPrice , ");
				strSql.Append(" [OrderPrice] = @OrderPrice , ");
				strSql.Append(" [ModelNum] = @ModelNum , ");
				strSql.Append(" [SpecNameValue] = @SpecNameValue , ");
				strSql.Append(" [SpecCount] = @SpecCount , ");
				strSql.Append(" [OrderCount] = @OrderCount , ");
				strSql.Append(" [IsAllUnit] = @IsAllUnit , ");
				strSql.Append(" [UnitName] = @UnitName , ");
				strSql.Append(" [Conversion] = @Conversion , ");
				strSql.Append(" [LoadingFee] = @LoadingFee , ");
				strSql.Append(" [IsOrder] = @IsOrder , ");
				strSql.Append(" [IsAllowPriceName] = @IsAllowPriceName , ");
				strSql.Append(" [CustomType] = @CustomType , ");
				strSql.Append(" [IsPutaway] = @IsPutaway , ");
				strSql.Append(" [PriceName] = @PriceName , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ImgName] = @ImgName , ");
				strSql.Append(" [IsCanBuy] = @IsCanBuy , ");
				strSql.Append(" [SupplierId] = @SupplierId , ");
				strSql.Append(" [IsFromSupply] = @IsFromSupply ");
				strSql.Append(" where Id = @Id ");
				// Because CreateTime is absent, the indexes differ from Add: Creater is index 4
				// here but 5 there, and @Id comes last at index 29. Keep this array, the SET list
				// and the assignments aligned when editing either method.
				SqlParameter[] parameters = {
					new SqlParameter("@WId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@IsOther", SqlDbType.Bit,1),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OldOrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@SpecNameValue", SqlDbType.NVarChar),
					new SqlParameter("@SpecCount", SqlDbType.Decimal,9),
					new SqlParameter("@OrderCount", SqlDbType.Int,4),
					new SqlParameter("@IsAllUnit", SqlDbType.Bit,1),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@LoadingFee", SqlDbType.Decimal,9),
					new SqlParameter("@IsOrder", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@CustomType", SqlDbType.Int,4),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1),
					new SqlParameter("@PriceName", SqlDbType.NVarChar),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@IsCanBuy", SqlDbType.Bit,1),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.WId;
				parameters[1].Value = model.ProductId;
				parameters[2].Value = model.UnitId;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.Creater;
				parameters[5].Value = model.IsOther;
				parameters[6].Value = model.ProductName;
				parameters[7].Value = model.ProductCode;
				parameters[8].Value = model.MarketPrice;
				parameters[9].Value = model.OldOrderPrice;
				parameters[10].Value = model.OrderPrice;
				parameters[11].Value = model.ModelNum;
				parameters[12].Value = model.SpecNameValue;
				parameters[13].Value = model.SpecCount;
				parameters[14].Value = model.OrderCount;
				parameters[15].Value = model.IsAllUnit;
				parameters[16].Value = model.UnitName;
				parameters[17].Value = model.Conversion;
				parameters[18].Value = model.LoadingFee;
				parameters[19].Value = model.IsOrder;
				parameters[20].Value = model.IsAllowPriceName;
				parameters[21].Value = model.CustomType;
				parameters[22].Value = model.IsPutaway;
				parameters[23].Value = model.PriceName;
				parameters[24].Value = model.CustomerId;
				parameters[25].Value = model.ImgName;
				parameters[26].Value = model.IsCanBuy;
				parameters[27].Value = model.SupplierId;
				parameters[28].Value = model.IsFromSupply;
				parameters[29].Value = model.Id;
				// False covers both "no row with this Id" and a caught exception.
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
				// Both fragments are spliced in verbatim. For example, setAttSql "[IsPutaway] = 0"
				// with where "WId = 12" gives UPDATE WholeHouseProduct SET [IsPutaway] = 0 WHERE
				// WId = 12. Unlike Exists, an empty where is not dropped; the incomplete statement
				// fails and the method returns false.
				string sqlStr = string.Format("UPDATE WholeHouseProduct SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from WholeHouseProduct ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// False means either no row had this Id or the delete was caught failing.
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
				strSql.Append("delete from WholeHouseProduct ");
				// ids is a comma-separated list placed inside the IN clause, e.g. "3,7,9" gives
				// where Id in (3,7,9). An empty string yields in (), which SQL Server rejects, so
				// the method returns false. True only needs ExecuteSqlTran to return a positive
				// number.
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
				strSql.Append("delete from WholeHouseProduct ");
				// The where text is required and spliced in as is. Failures also return 0, so a
				// caller cannot tell a caught error from a condition that matched no rows.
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
		public virtual BraveRel.Model.WholeHouseProduct GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from WholeHouseProduct ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only the first row of the first table is mapped. No match returns null, and so
				// does any caught exception.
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
		public virtual BraveRel.Model.WholeHouseProduct DataRowToModel(DataRow row)
		{
			// This method has no try, so parse errors reach the caller. Every column named below
			// must exist in row's table, because the DataRow indexer throws for an unknown name;
			// GetModel meets this by selecting *. A null row yields a model holding only its
			// default values.
			BraveRel.Model.WholeHouseProduct model = new BraveRel.Model.WholeHouseProduct();
			if (row != null)
			{
				// A database NULL reads as DBNull.Value, whose ToString is empty, so the
				// empty-string test skips it and the property keeps its default. Values round-trip
				// through ToString and Parse under the current culture.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["WId"] != null && row["WId"].ToString() != "")
				{
					model.WId = long.Parse(row["WId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["UnitId"] != null && row["UnitId"].ToString() != "")
				{
					model.UnitId = long.Parse(row["UnitId"].ToString());
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				// Text columns are checked only against null, so a database NULL becomes the empty
				// string rather than null.
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				if (row["IsOther"] != null && row["IsOther"].ToString() != "")
				{
					// A bit column reads back as a bool whose ToString is "True", and ToLower
					// turns it into "true". The "1" test covers numeric values. Any other
					// non-empty value sets false. The same rule is repeated for every flag below.
					if ((row["IsOther"].ToString() == "1") || (row["IsOther"].ToString().ToLower() == "true"))
					{
						model.IsOther = true;
					}
					else
					{
						model.IsOther = false;
					}
				}
				if (row["ProductName"] != null)
				{
					model.ProductName = row["ProductName"].ToString();
				}
				if (row["ProductCode"] != null)
				{
					model.ProductCode = row["ProductCode"].ToString();
				}
				if (row["MarketPrice"] != null && row["MarketPrice"].ToString() != "")
				{
					model.MarketPrice = decimal.Parse(row["MarketPrice"].ToString());
				}
				if (row["OldOrderPrice"] != null && row["OldOrderPrice"].ToString() != "")
				{
					model.OldOrderPrice = decimal.Parse(row["OldOrderPrice"].ToString());
				}
				if (row["OrderPrice"] != null && row["OrderPrice"].ToString() != "")
				{
					model.OrderPrice = decimal.Parse(row["OrderPrice"].ToString());
				}
				if (row["ModelNum"] != null)
				{
					model.ModelNum = row["ModelNum"].ToString();
				}
				if (row["SpecNameValue"] != null)
				{
					model.SpecNameValue = row["SpecNameValue"].ToString();
				}
				if (row["SpecCount"] != null && row["SpecCount"].ToString() != "")
				{
					model.SpecCount = decimal.Parse(row["SpecCount"].ToString());
				}
				if (row["OrderCount"] != null && row["OrderCount"].ToString() != "")
				{
					model.OrderCount = int.Parse(row["OrderCount"].ToString());
				}
				if (row["IsAllUnit"] != null && row["IsAllUnit"].ToString() != "")
				{
					if ((row["IsAllUnit"].ToString() == "1") || (row["IsAllUnit"].ToString().ToLower() == "true"))
					{
						model.IsAllUnit = true;
					}
					else
					{
						model.IsAllUnit = false;
					}
				}
				if (row["UnitName"] != null)
				{
					model.UnitName = row["UnitName"].ToString();
				}
				if (row["Conversion"] != null && row["Conversion"].ToString() != "")
				{
					model.Conversion = decimal.Parse(row["Conversion"].ToString());
				}
				if (row["LoadingFee"] != null && row["LoadingFee"].ToString() != "")
				{
					model.LoadingFee = decimal.Parse(row["LoadingFee"].ToString());
				}
				if (row["IsOrder"] != null && row["IsOrder"].ToString() != "")
				{
					if ((row["IsOrder"].ToString() == "1") || (row["IsOrder"].ToString().ToLower() == "true"))
					{
						model.IsOrder = true;
					}
					else
					{
						model.IsOrder = false;
					}
				}
				if (row["IsAllowPriceName"] != null && row["IsAllowPriceName"].ToString() != "")
				{
					if ((row["IsAllowPriceName"].ToString() == "1") || (row["IsAllowPriceName"].ToString().ToLower() == "true"))
					{
						model.IsAllowPriceName = true;
					}
					else
					{
						model.IsAllowPriceName = false;
					}
				}
				if (row["CustomType"] != null && row["CustomType"].ToString() != "")
				{
					model.CustomType = int.Parse(row["CustomType"].ToString());
				}
				if (row["IsPutaway"] != null && row["IsPutaway"].ToString() != "")
				{
					if ((row["IsPutaway"].ToString() == "1") || (row["IsPutaway"].ToString().ToLower() == "true"))
					{
						model.IsPutaway = true;
					}
					else
					{
						model.IsPutaway = false;
					}
				}
				if (row["PriceName"] != null)
				{
					model.PriceName = row["PriceName"].ToString();
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					// A NULL CustomerId leaves the property unset. Otherwise the
					// uniqueidentifier's text form is parsed back into a Guid; SupplierId below
					// works the same way.
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["ImgName"] != null)
				{
					model.ImgName = row["ImgName"].ToString();
				}
				if (row["IsCanBuy"] != null && row["IsCanBuy"].ToString() != "")
				{
					if ((row["IsCanBuy"].ToString() == "1") || (row["IsCanBuy"].ToString().ToLower() == "true"))
					{
						model.IsCanBuy = true;
					}
					else
					{
						model.IsCanBuy = false;
					}
				}
				if (row["SupplierId"] != null && row["SupplierId"].ToString() != "")
				{
					model.SupplierId = Guid.Parse(row["SupplierId"].ToString());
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
				strSql.Append(" FROM WholeHouseProduct ");
				// A null strWhere throws on Trim and returns null through the catch. A blank one
				// selects every row.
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
				// A top of zero or less omits the TOP clause. Example: top 5, fileNames
				// "Id,ProductName", strWhere "WId = 12" and orderBy "OrderIndex" build select  top
				// 5 Id,ProductName FROM WholeHouseProduct  where WId = 12 order by OrderIndex.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM WholeHouseProduct ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is appended without a blank check, so it must always name at least one
				// column.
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
				// The table name and "*" are the only values added here; the rest go straight to
				// GetListByPager, which also fills Counts.
				return GetListByPager("WholeHouseProduct", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every return path, so the catch sets Counts
				// to 0 before returning null.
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
				// Works like the overload above, except that fldName supplies the column list
				// instead of "*".
				return GetListByPager("WholeHouseProduct", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
