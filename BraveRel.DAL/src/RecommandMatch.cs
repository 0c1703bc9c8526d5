/*
 * Maps rows of the RecommandMatch table to and from BraveRel.Model.RecommandMatch objects, running
 * every statement through helpers inherited from BaseDal: Exists for counts, ExecuteSqlTran for
 * writes, and Query or GetListByPager for reads. Keyed operations bind the bigint Id as a
 * parameter. The where, set, id-list, field-list and order-by arguments are spliced into the
 * statement text exactly as given. Each write has a short overload that forwards a null
 * transaction and a transactional overload that does the work, so several writes can share one
 * SqlTransaction. Every method catches exceptions, passes them to ExceptionHandler.HandleException
 * and returns false, 0 or null instead, so a failure looks the same as a missing row or no change.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:RecommandMatch
	/// </summary>
	public class RecommandMatch : BaseDal
	{
		/// <summary>
		/// Passes null to BaseDal where the second constructor passes a database name; what null
		/// selects is decided inside BaseDal.
		/// </summary>
		public RecommandMatch() : base(null) { }
		public RecommandMatch(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from RecommandMatch");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Hands the count query to the transactional Exists helper; tran defaults to null,
				// so callers outside a transaction can omit it.
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// A caught failure, such as a lost connection, also yields false, so false does
				// not prove the row is absent.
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
				strSql.Append("select count(1) from RecommandMatch");
				// A blank condition counts the whole table, while a null one throws on Trim and
				// the catch returns false. Example: where "ProductId = 5" builds "select count(1)
				// from RecommandMatch where ProductId = 5".
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// No parameters are passed, so any values must already be literal text inside the
				// condition.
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
		public virtual bool Add(BraveRel.Model.RecommandMatch model)
		{
			// Forwards a null transaction, so the insert runs on its own.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.RecommandMatch model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into RecommandMatch(");
				// Id is not in this column list, so the database supplies it; the trailing select
				// @@IDENTITY reads the last identity value the session generated. The 23 columns
				// here must stay in the same order as the 23 value placeholders.
				strSql.Append("[ManufacturersId],[ProductId],[RecommandProductId],[UnitId],[OrderIndex],[Release],[Remark],[ProductName],[ModelNum],[ImgName],[SpecName],[ProductManufacturersId],[ProductCustomerId],[OrderPrice],[ProductImgUrl],[IsAllUnit],[UnitName],[Conversion],[IsSalesPresell],[PromotionName],[IsAllowPriceName],[PresellEndTime],[SoldPercent]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@ProductId,@RecommandProductId,@UnitId,@OrderIndex,@Release,@Remark,@ProductName,@ModelNum,@ImgName,@SpecName,@ProductManufacturersId,@ProductCustomerId,@OrderPrice,@ProductImgUrl,@IsAllUnit,@UnitName,@Conversion,@IsSalesPresell,@PromotionName,@IsAllowPriceName,@PresellEndTime,@SoldPercent");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				// Parameters bind by name, but the index assignments below rely on this array
				// order, so inserting a parameter means renumbering every later index.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@RecommandProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@SpecName", SqlDbType.NVarChar),
					new SqlParameter("@ProductManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@ProductImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@IsAllUnit", SqlDbType.Bit,1),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@IsSalesPresell", SqlDbType.Bit,1),
					new SqlParameter("@PromotionName", SqlDbType.NVarChar),
					new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@PresellEndTime", SqlDbType.DateTime),
					new SqlParameter("@SoldPercent", SqlDbType.Decimal,9)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.ProductId;
				parameters[2].Value = model.RecommandProductId;
				parameters[3].Value = model.UnitId;
				parameters[4].Value = model.OrderIndex;
				parameters[5].Value = model.Release;
				parameters[6].Value = model.Remark;
				parameters[7].Value = model.ProductName;
				parameters[8].Value = model.ModelNum;
				parameters[9].Value = model.ImgName;
				parameters[10].Value = model.SpecName;
				parameters[11].Value = model.ProductManufacturersId;
				parameters[12].Value = model.ProductCustomerId;
				parameters[13].Value = model.OrderPrice;
				parameters[14].Value = model.ProductImgUrl;
				parameters[15].Value = model.IsAllUnit;
				parameters[16].Value = model.UnitName;
				parameters[17].Value = model.Conversion;
				parameters[18].Value = model.IsSalesPresell;
				parameters[19].Value = model.PromotionName;
				parameters[20].Value = model.IsAllowPriceName;
				// DateTime.MinValue stands for "no presell end time" and is written as NULL. SQL
				// Server's datetime type starts in 1753, so year 1 could not be stored anyway.
				if (model.PresellEndTime != DateTime.MinValue)
				{
					parameters[21].Value = model.PresellEndTime;
				}
				else
				{
					parameters[21].Value = DBNull.Value;
				}
				parameters[22].Value = model.SoldPercent;
				// Success means ExecuteSqlTran returned a positive count; any exception is
				// swallowed below and also gives false.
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
		public virtual bool Update(BraveRel.Model.RecommandMatch model)
		{
			// Forwards a null transaction.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.RecommandMatch model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Every column except Id is overwritten from the model, so properties left at
				// their defaults replace the stored values. The row is chosen by model.Id.
				strSql.Append("update RecommandMatch set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [RecommandProductId] = @RecommandProductId , ");
				strSql.Append(" [UnitId] = @UnitId , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [ProductName] = @ProductName , ");
				strSql.Append(" [ModelNum] = @ModelNum , ");
				strSql.Append(" [ImgName] = @ImgName , ");
				strSql.Append(" [SpecName] = @SpecName , ");
				strSql.Append(" [ProductManufacturersId] = @ProductManufacturersId , ");
				strSql.Append(" [ProductCustomerId] = @ProductCustomerId , ");
				strSql.Append(" [OrderPrice] = @OrderPrice , ");
				strSql.Append(" [ProductImgUrl] = @ProductImgUrl , ");
				strSql.Append(" [IsAllUnit] = @IsAllUnit , ");
				strSql.Append(" [UnitName] = @UnitName , ");
				strSql.Append(" [Conversion] = @Conversion , ");
				strSql.Append(" [IsSalesPresell] = @IsSalesPresell , ");
				strSql.Append(" [PromotionName] = @PromotionName , ");
				strSql.Append(" [IsAllowPriceName] = @IsAllowPriceName , ");
				strSql.Append(" [PresellEndTime] = @PresellEndTime , ");
				strSql.Append(" [SoldPercent] = @SoldPercent ");
				strSql.Append(" where Id = @Id ");
				// Holds the same 23 parameters as Add, plus @Id at index 23 for the where clause.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@RecommandProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@SpecName", SqlDbType.NVarChar),
					new SqlParameter("@ProductManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@ProductImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@IsAllUnit", SqlDbType.Bit,1),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@IsSalesPresell", SqlDbType.Bit,1),
					new SqlParameter("@PromotionName", SqlDbType.NVarChar),
					new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@PresellEndTime", SqlDbType.DateTime),
					new SqlParameter("@SoldPercent", SqlDbType.Decimal,9),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.ProductId;
				parameters[2].Value = model.RecommandProductId;
				parameters[3].Value = model.UnitId;
				parameters[4].Value = model.OrderIndex;
				parameters[5].Value = model.Release;
				parameters[6].Value = model.Remark;
				parameters[7].Value = model.ProductName;
				parameters[8].Value = model.ModelNum;
				parameters[9].Value = model.ImgName;
				parameters[10].Value = model.SpecName;
				parameters[11].Value = model.ProductManufacturersId;
				parameters[12].Value = model.ProductCustomerId;
				parameters[13].Value = model.OrderPrice;
				parameters[14].Value = model.ProductImgUrl;
				parameters[15].Value = model.IsAllUnit;
				parameters[16].Value = model.UnitName;
				parameters[17].Value = model.Conversion;
				parameters[18].Value = model.IsSalesPresell;
				parameters[19].Value = model.PromotionName;
				parameters[20].Value = model.IsAllowPriceName;
				// Maps an unset presell end time to NULL, as Add does.
				if (model.PresellEndTime != DateTime.MinValue)
				{
					parameters[21].Value = model.PresellEndTime;
				}
				else
				{
					parameters[21].Value = DBNull.Value;
				}
				parameters[22].Value = model.SoldPercent;
				parameters[23].Value = model.Id;
				// False covers both "no row had this Id" and a caught failure.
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
			// Forwards a null transaction.
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// Both strings go into the statement as written, and WHERE is always emitted, so a
				// condition is required. Example: setAttSql "Release = 0" with where "ProductId =
				// 7" builds "UPDATE RecommandMatch SET Release = 0 WHERE ProductId = 7".
				string sqlStr = string.Format("UPDATE RecommandMatch SET {0} WHERE {1}", setAttSql, where);
				// No parameters are supplied, so values must be literals inside the two strings.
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
			// Forwards a null transaction.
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
				strSql.Append("delete from RecommandMatch ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// True when at least one row with this Id was removed.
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
			// Forwards a null transaction.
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
				strSql.Append("delete from RecommandMatch ");
				// ids is placed inside IN ( ) unchanged, so it must be a non-empty,
				// comma-separated list of Id values. Example: "3,8,15" gives "where Id in
				// (3,8,15)".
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
			// Forwards a null transaction.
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
				strSql.Append("delete from RecommandMatch ");
				// The condition is always written after where; unlike Exists and GetList, there is
				// no check for a blank string.
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the affected row count rather than a bool, so callers can see how many
				// rows were deleted.
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// 0 is returned both on failure and when nothing matched.
				return 0;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.RecommandMatch GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from RecommandMatch ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Only the first returned row is converted; any further rows are ignored.
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					return DataRowToModel(ds.Tables[0].Rows[0]);
				}
				else
				{
					// A missing row gives null, the same value a caught failure returns.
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
		public virtual BraveRel.Model.RecommandMatch DataRowToModel(DataRow row)
		{
			// A new model is returned even when row is null, with every property left at its
			// default.
			BraveRel.Model.RecommandMatch model = new BraveRel.Model.RecommandMatch();
			if (row != null)
			{
				// row[...] throws when the table lacks a column, and nothing here catches it, so
				// the row must carry every column named below, as rows from GetModel's select *
				// do. A NULL cell is DBNull.Value, whose ToString is empty, so the != "" checks
				// keep the model default for NULLs.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["RecommandProductId"] != null && row["RecommandProductId"].ToString() != "")
				{
					model.RecommandProductId = long.Parse(row["RecommandProductId"].ToString());
				}
				if (row["UnitId"] != null && row["UnitId"].ToString() != "")
				{
					model.UnitId = long.Parse(row["UnitId"].ToString());
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// Accepts "1" or "true" in any casing; a bit column read as Boolean prints
					// "True", which lowercases to "true". Any other non-empty text, such as "0" or
					// "False", gives false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				// Text columns skip the empty check, so a NULL value becomes an empty string
				// rather than null.
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["ProductName"] != null)
				{
					model.ProductName = row["ProductName"].ToString();
				}
				if (row["ModelNum"] != null)
				{
					model.ModelNum = row["ModelNum"].ToString();
				}
				if (row["ImgName"] != null)
				{
					model.ImgName = row["ImgName"].ToString();
				}
				if (row["SpecName"] != null)
				{
					model.SpecName = row["SpecName"].ToString();
				}
				// Guid.Parse throws on text that is not a GUID. DataRowToModel has no catch, so
				// the exception reaches the caller, or GetModel's handler.
				if (row["ProductManufacturersId"] != null && row["ProductManufacturersId"].ToString() != "")
				{
					model.ProductManufacturersId = Guid.Parse(row["ProductManufacturersId"].ToString());
				}
				if (row["ProductCustomerId"] != null && row["ProductCustomerId"].ToString() != "")
				{
					model.ProductCustomerId = Guid.Parse(row["ProductCustomerId"].ToString());
				}
				if (row["OrderPrice"] != null && row["OrderPrice"].ToString() != "")
				{
					model.OrderPrice = decimal.Parse(row["OrderPrice"].ToString());
				}
				if (row["ProductImgUrl"] != null)
				{
					model.ProductImgUrl = row["ProductImgUrl"].ToString();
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
				if (row["IsSalesPresell"] != null && row["IsSalesPresell"].ToString() != "")
				{
					if ((row["IsSalesPresell"].ToString() == "1") || (row["IsSalesPresell"].ToString().ToLower() == "true"))
					{
						model.IsSalesPresell = true;
					}
					else
					{
						model.IsSalesPresell = false;
					}
				}
				if (row["PromotionName"] != null)
				{
					model.PromotionName = row["PromotionName"].ToString();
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
				// A NULL end time keeps the model default; for a non-nullable DateTime that is
				// DateTime.MinValue, which Add and Update write back as NULL.
				if (row["PresellEndTime"] != null && row["PresellEndTime"].ToString() != "")
				{
					model.PresellEndTime = DateTime.Parse(row["PresellEndTime"].ToString());
				}
				if (row["SoldPercent"] != null && row["SoldPercent"].ToString() != "")
				{
					model.SoldPercent = decimal.Parse(row["SoldPercent"].ToString());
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
				strSql.Append(" FROM RecommandMatch ");
				// A blank strWhere returns every row; a null one throws on Trim and the catch
				// returns null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// Only the first table of the result set is returned.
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
				// A top of 0 or less drops the TOP clause. Example: top 5, fileNames
				// "Id,ProductName", strWhere "Release = 1" and orderBy "OrderIndex" build "select
				// top 5 Id,ProductName FROM RecommandMatch  where Release = 1 order by
				// OrderIndex".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM RecommandMatch ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always written, so orderBy must name at least one column.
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
				// Paging and the total row count come from BaseDal.GetListByPager, with all
				// columns selected.
				return GetListByPager("RecommandMatch", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so the catch sets Counts to 0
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
				// Works like the overload above, but with the caller's column list in place of *.
				return GetListByPager("RecommandMatch", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
