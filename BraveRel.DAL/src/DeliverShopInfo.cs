/*
 * Maps rows of the DeliverShopInfo table to BraveRel.Model.DeliverShopInfo objects and back,
 * building SQL as text and running it through helpers inherited from BaseDal (Exists,
 * ExecuteSqlTran, Query, GetListByPager). Each write comes in a pair: the short overload passes a
 * null transaction to the long one, so each insert, update or delete has a single body. Reads
 * either map one row through DataRowToModel or return raw DataTables for filtered, top-N or paged
 * lists. Each database method catches every exception, hands it to
 * ExceptionHandler.HandleException and returns false, 0 or null, so a failure looks the same as
 * "nothing found".
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DeliverShopInfo
	/// </summary>
	public class DeliverShopInfo : BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null as the database name to BaseDal, and the other
		/// forwards dbname unchanged, so the base class decides which connection a null name
		/// selects.
		/// </summary>
		public DeliverShopInfo() : base(null) { }
		public DeliverShopInfo(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows whose Id equals the argument through a typed BigInt parameter, and the
			// base Exists overload that takes the transaction turns that count into the answer.
			// tran defaults to null, so callers outside a transaction can leave it out, and an
			// exception gives false, the same as no match.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DeliverShopInfo");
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
			// where is raw SQL text placed after " where ". Blank or whitespace-only text counts
			// the whole table, so the result becomes "the table has any row". A null where throws
			// inside Trim, which is caught, so the method returns false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from DeliverShopInfo");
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
		public virtual bool Add(BraveRel.Model.DeliverShopInfo model)
		{
			// Passes a null transaction so that a plain insert runs through the same body as the
			// transactional overload.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DeliverShopInfo model, SqlTransaction tran)
		{
			// Id is not in the column list, so the database supplies it. The 25 bracketed columns,
			// the 25 @names in VALUES and the 25 parameters below must stay in the same order,
			// because values are assigned by array index rather than by name.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into DeliverShopInfo(");
				strSql.Append("[ManufacturersId],[QuarazoDataId],[QuarazoType],[ShopName],[ShopLogo],[Province],[City],[Area],[Address],[ShopLabelId],[ShopCategoryId],[ShopDescription],[OtherInfo],[ConcernQty],[VirtualQty],[IsChange],[Remark],[CreateTime],[Release],[SlideImgKey],[QuaImgKey],[SupShopId],[AuditState],[AuditRemark],[ProductQty]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@QuarazoDataId,@QuarazoType,@ShopName,@ShopLogo,@Province,@City,@Area,@Address,@ShopLabelId,@ShopCategoryId,@ShopDescription,@OtherInfo,@ConcernQty,@VirtualQty,@IsChange,@Remark,@CreateTime,@Release,@SlideImgKey,@QuaImgKey,@SupShopId,@AuditState,@AuditRemark,@ProductQty");
				strSql.Append(") ");
				// The trailing select @@IDENTITY runs as a second statement in the same batch. The
				// method's result depends only on ExecuteSqlTran being above zero, and model.Id is
				// not assigned here.
				strSql.Append(";select @@IDENTITY");
				// Indexes 0 to 24 follow the column order above. For example, index 17 is
				// @CreateTime and index 24 is @ProductQty. Adding a column in the middle means
				// shifting every later index in the assignments below.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoType", SqlDbType.Int,4),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@ShopLogo", SqlDbType.NVarChar),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@ShopLabelId", SqlDbType.NVarChar),
					new SqlParameter("@ShopCategoryId", SqlDbType.NVarChar),
					new SqlParameter("@ShopDescription", SqlDbType.NVarChar),
					new SqlParameter("@OtherInfo", SqlDbType.NVarChar),
					new SqlParameter("@ConcernQty", SqlDbType.Int,4),
					new SqlParameter("@VirtualQty", SqlDbType.Int,4),
					new SqlParameter("@IsChange", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SlideImgKey", SqlDbType.NVarChar),
					new SqlParameter("@QuaImgKey", SqlDbType.NVarChar),
					new SqlParameter("@SupShopId", SqlDbType.BigInt,8),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditRemark", SqlDbType.NVarChar),
					new SqlParameter("@ProductQty", SqlDbType.Int,4)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.QuarazoType;
				parameters[3].Value = model.ShopName;
				parameters[4].Value = model.ShopLogo;
				parameters[5].Value = model.Province;
				parameters[6].Value = model.City;
				parameters[7].Value = model.Area;
				parameters[8].Value = model.Address;
				parameters[9].Value = model.ShopLabelId;
				parameters[10].Value = model.ShopCategoryId;
				parameters[11].Value = model.ShopDescription;
				parameters[12].Value = model.OtherInfo;
				parameters[13].Value = model.ConcernQty;
				parameters[14].Value = model.VirtualQty;
				parameters[15].Value = model.IsChange;
				parameters[16].Value = model.Remark;
				// A CreateTime still at DateTime.MinValue, the value of an unset DateTime, is
				// stored as SQL NULL. Year 1 is also below the 1753 lower bound of
				// SqlDbType.DateTime, so sending it as-is would make the insert fail.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[17].Value = model.CreateTime;
				}
				else
				{
					parameters[17].Value = DBNull.Value;
				}
				parameters[18].Value = model.Release;
				parameters[19].Value = model.SlideImgKey;
				parameters[20].Value = model.QuaImgKey;
				parameters[21].Value = model.SupShopId;
				parameters[22].Value = model.AuditState;
				parameters[23].Value = model.AuditRemark;
				parameters[24].Value = model.ProductQty;
				// Returns true only when ExecuteSqlTran reports a value above zero. An exception
				// from the insert, for example a missing non-nullable value, is caught below and
				// gives false.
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
		public virtual bool Update(BraveRel.Model.DeliverShopInfo model)
		{
			// Passes a null transaction so the plain update shares the transactional body.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DeliverShopInfo model, SqlTransaction tran)
		{
			// Overwrites every column except Id and CreateTime on the row whose Id equals
			// model.Id. The stored creation time is never changed here, while any model field left
			// at its default replaces the stored value. Returns false when no row has that Id or
			// on any exception.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update DeliverShopInfo set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [QuarazoType] = @QuarazoType , ");
				strSql.Append(" [ShopName] = @ShopName , ");
				strSql.Append(" [ShopLogo] = @ShopLogo , ");
				strSql.Append(" [Province] = @Province , ");
				strSql.Append(" [City] = @City , ");
				strSql.Append(" [Area] = @Area , ");
				strSql.Append(" [Address] = @Address , ");
				strSql.Append(" [ShopLabelId] = @ShopLabelId , ");
				strSql.Append(" [ShopCategoryId] = @ShopCategoryId , ");
				strSql.Append(" [ShopDescription] = @ShopDescription , ");
				strSql.Append(" [OtherInfo] = @OtherInfo , ");
				strSql.Append(" [ConcernQty] = @ConcernQty , ");
				strSql.Append(" [VirtualQty] = @VirtualQty , ");
				strSql.Append(" [IsChange] = @IsChange , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [SlideImgKey] = @SlideImgKey , ");
				strSql.Append(" [QuaImgKey] = @QuaImgKey , ");
				strSql.Append(" [SupShopId] = @SupShopId , ");
				strSql.Append(" [AuditState] = @AuditState , ");
				strSql.Append(" [AuditRemark] = @AuditRemark , ");
				strSql.Append(" [ProductQty] = @ProductQty ");
				strSql.Append(" where Id = @Id ");
				// The order matches the SET list, with @Id appended last at index 24. Because
				// CreateTime is absent, positions from Release onward are one lower than in Add:
				// Release is index 18 there and index 17 here.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoType", SqlDbType.Int,4),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@ShopLogo", SqlDbType.NVarChar),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@ShopLabelId", SqlDbType.NVarChar),
					new SqlParameter("@ShopCategoryId", SqlDbType.NVarChar),
					new SqlParameter("@ShopDescription", SqlDbType.NVarChar),
					new SqlParameter("@OtherInfo", SqlDbType.NVarChar),
					new SqlParameter("@ConcernQty", SqlDbType.Int,4),
					new SqlParameter("@VirtualQty", SqlDbType.Int,4),
					new SqlParameter("@IsChange", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SlideImgKey", SqlDbType.NVarChar),
					new SqlParameter("@QuaImgKey", SqlDbType.NVarChar),
					new SqlParameter("@SupShopId", SqlDbType.BigInt,8),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditRemark", SqlDbType.NVarChar),
					new SqlParameter("@ProductQty", SqlDbType.Int,4),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.QuarazoType;
				parameters[3].Value = model.ShopName;
				parameters[4].Value = model.ShopLogo;
				parameters[5].Value = model.Province;
				parameters[6].Value = model.City;
				parameters[7].Value = model.Area;
				parameters[8].Value = model.Address;
				parameters[9].Value = model.ShopLabelId;
				parameters[10].Value = model.ShopCategoryId;
				parameters[11].Value = model.ShopDescription;
				parameters[12].Value = model.OtherInfo;
				parameters[13].Value = model.ConcernQty;
				parameters[14].Value = model.VirtualQty;
				parameters[15].Value = model.IsChange;
				parameters[16].Value = model.Remark;
				parameters[17].Value = model.Release;
				parameters[18].Value = model.SlideImgKey;
				parameters[19].Value = model.QuaImgKey;
				parameters[20].Value = model.SupShopId;
				parameters[21].Value = model.AuditState;
				parameters[22].Value = model.AuditRemark;
				parameters[23].Value = model.ProductQty;
				parameters[24].Value = model.Id;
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
			// Passes a null transaction so the free-form update shares the transactional body.
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			// Both arguments are spliced in verbatim. For example, setAttSql "AuditState = 1" and
			// where "Id = 7" give "UPDATE DeliverShopInfo SET AuditState = 1 WHERE Id = 7". An
			// empty where leaves a bare WHERE that the server rejects, so the method returns
			// false.
			try
			{
				string sqlStr = string.Format("UPDATE DeliverShopInfo SET {0} WHERE {1}", setAttSql, where);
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
			// Passes a null transaction so a single delete shares the transactional body.
			return Delete(Id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			// Deletes the rows whose Id equals the argument. The result is false both when nothing
			// matched, such as an Id that was already deleted, and on error.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DeliverShopInfo ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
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
			// Passes a null transaction so the batch delete shares the transactional body.
			return DeleteList(ids, null);
		}
		/// <summary>
		/// 带事务的批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			// ids is a comma-separated list inserted as text. For example, "3,5,9" becomes "where
			// Id in (3,5,9)". An empty ids gives "in ()", which the server rejects, so the result
			// is false. The result is true if at least one row was removed.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DeliverShopInfo ");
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
			// Passes a null transaction so the conditional delete shares the transactional body.
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 带事务的根据条件删除
		/// </summary>
		/// <returns>返回受影响的行数</returns>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			// Unlike the other deletes, this returns ExecuteSqlTran's count itself. 0 means either
			// that nothing matched or that an exception was caught, and the two cases cannot be
			// told apart.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from DeliverShopInfo ");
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
		public virtual BraveRel.Model.DeliverShopInfo GetModel(long Id)
		{
			// Only the first returned row is mapped. The result is null when no row matches and
			// also when the query throws, including a mapping failure inside DataRowToModel.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from DeliverShopInfo ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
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
		public virtual BraveRel.Model.DeliverShopInfo DataRowToModel(DataRow row)
		{
			// There is no try block here, so a parse failure propagates to the caller. A null row
			// returns a model with every property at its default, not null.
			BraveRel.Model.DeliverShopInfo model = new BraveRel.Model.DeliverShopInfo();
			if (row != null)
			{
				// A database NULL arrives as DBNull, whose ToString is "". Such value-type columns
				// are therefore skipped and keep their defaults (0, Guid.Empty,
				// DateTime.MinValue). A column missing from the row makes the indexer throw.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				if (row["QuarazoType"] != null && row["QuarazoType"].ToString() != "")
				{
					model.QuarazoType = int.Parse(row["QuarazoType"].ToString());
				}
				// Text columns have no empty-string check, so a database NULL becomes "" on the
				// model rather than null.
				if (row["ShopName"] != null)
				{
					model.ShopName = row["ShopName"].ToString();
				}
				if (row["ShopLogo"] != null)
				{
					model.ShopLogo = row["ShopLogo"].ToString();
				}
				if (row["Province"] != null && row["Province"].ToString() != "")
				{
					model.Province = int.Parse(row["Province"].ToString());
				}
				if (row["City"] != null && row["City"].ToString() != "")
				{
					model.City = int.Parse(row["City"].ToString());
				}
				if (row["Area"] != null && row["Area"].ToString() != "")
				{
					model.Area = int.Parse(row["Area"].ToString());
				}
				if (row["Address"] != null)
				{
					model.Address = row["Address"].ToString();
				}
				if (row["ShopLabelId"] != null)
				{
					model.ShopLabelId = row["ShopLabelId"].ToString();
				}
				if (row["ShopCategoryId"] != null)
				{
					model.ShopCategoryId = row["ShopCategoryId"].ToString();
				}
				if (row["ShopDescription"] != null)
				{
					model.ShopDescription = row["ShopDescription"].ToString();
				}
				if (row["OtherInfo"] != null)
				{
					model.OtherInfo = row["OtherInfo"].ToString();
				}
				if (row["ConcernQty"] != null && row["ConcernQty"].ToString() != "")
				{
					model.ConcernQty = int.Parse(row["ConcernQty"].ToString());
				}
				if (row["VirtualQty"] != null && row["VirtualQty"].ToString() != "")
				{
					model.VirtualQty = int.Parse(row["VirtualQty"].ToString());
				}
				if (row["IsChange"] != null && row["IsChange"].ToString() != "")
				{
					// A bit column usually arrives as a bool whose ToString is "True" or "False",
					// so the lowercase comparison matches it. "1" covers numeric text. Any other
					// text, such as "False" or "0", yields false.
					if ((row["IsChange"].ToString() == "1") || (row["IsChange"].ToString().ToLower() == "true"))
					{
						model.IsChange = true;
					}
					else
					{
						model.IsChange = false;
					}
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// The value is round-tripped through text, so DateTime.Parse reads it using
					// the current culture, the same culture that ToString used to produce it.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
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
				if (row["SlideImgKey"] != null)
				{
					model.SlideImgKey = row["SlideImgKey"].ToString();
				}
				if (row["QuaImgKey"] != null)
				{
					model.QuaImgKey = row["QuaImgKey"].ToString();
				}
				if (row["SupShopId"] != null && row["SupShopId"].ToString() != "")
				{
					model.SupShopId = long.Parse(row["SupShopId"].ToString());
				}
				if (row["AuditState"] != null && row["AuditState"].ToString() != "")
				{
					model.AuditState = int.Parse(row["AuditState"].ToString());
				}
				if (row["AuditRemark"] != null)
				{
					model.AuditRemark = row["AuditRemark"].ToString();
				}
				if (row["ProductQty"] != null && row["ProductQty"].ToString() != "")
				{
					model.ProductQty = int.Parse(row["ProductQty"].ToString());
				}
			}
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			// Selects every column. A blank strWhere returns the whole table, and a null strWhere
			// throws in Trim, so the method returns null.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM DeliverShopInfo ");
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
			// top at 0 or below omits TOP. For example, top 5, fileNames "Id,ShopName", empty
			// strWhere and orderBy "Id desc" give "select  top 5 Id,ShopName FROM DeliverShopInfo
			// order by Id desc".
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM DeliverShopInfo ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// " order by " is always appended, so an empty orderBy produces SQL the server
				// rejects, and the method returns null.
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
				// Selects every column through the shared pager. Counts receives the total
				// matching rows, not the page size.
				return GetListByPager("DeliverShopInfo", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				// fldName is the column list passed to the pager in place of "*". It is inserted
				// as text, so it must be valid SQL for this table.
				return GetListByPager("DeliverShopInfo", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
