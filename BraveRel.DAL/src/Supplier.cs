/*
 * Maps the Supplier table to BraveRel.Model.Supplier objects. Single-row operations bind each
 * column as a SqlParameter and key on a Guid Id. List, count and bulk operations join
 * caller-written SQL fragments into the statement before passing it to the BaseDal helpers. Add
 * writes all 41 columns, including Id and CreateTime, while Update rewrites the other 39 from the
 * model and leaves CreateTime as stored. DataRowToModel turns one result row back into a model for
 * GetModel, while the GetList variants return raw DataTables. Writes take an optional
 * SqlTransaction through paired overloads, and every method that runs SQL catches exceptions,
 * reports them to ExceptionHandler and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Supplier
	/// </summary>
	public class Supplier : BaseDal
	{
		/// <summary>
		/// Both constructors only forward to BaseDal, the parameterless one passing null as dbname.
		/// </summary>
		public Supplier() : base(null) { }
		public Supplier(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id)
		{
			// Unlike the single-row check in the other tables, this overload takes no transaction
			// and calls the two-argument BaseDal.Exists, so the check always runs without a
			// caller-supplied transaction.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from Supplier");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				return Exists(strSql.ToString(), parameters);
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
				strSql.Append("select count(1) from Supplier");
				// where is a raw SQL condition over Supplier columns. For example, "IsBan = 0 and
				// Province = 11" appends " where IsBan = 0 and Province = 11". A blank string asks
				// whether any row exists, and a null string throws on Trim and returns false.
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
		public virtual bool Add(BraveRel.Model.Supplier model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Supplier model, SqlTransaction tran)
		{
			try
			{
				// Id and CreateTime come from the model, so the caller must assign both. The
				// column list, the @name list and the parameter array all follow the same order,
				// so adding a column means extending all three plus a new parameters[n] line.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into Supplier(");
				strSql.Append("[RePassword],[SupplierProductCount],[SupplyProductCount],[ShopName],[ShopCategoryId],[ShopCategoryName],[ShopLabelId],[ShopLabelName],[ShopLogo],[Id],[ManufacturersId],[CustomerId],[SupplierCode],[SupplierName],[Province],[City],[Area],[Address],[Zipcode],[Release],[LinkmanName],[LinkmanPhone],[Mobile],[Email],[Remark],[Account],[Password],[IsBan],[HeadImg],[CustomerServiceName],[IsFromSupply],[BanRemark],[PayMethodName],[IsBanByThird],[CommissionPercent],[ConcernQty],[VirtualQty],[IsProductNoAudit],[IsShopNoAudit],[IsChange],[CreateTime]");
				strSql.Append(") values (");
				strSql.Append("@RePassword,@SupplierProductCount,@SupplyProductCount,@ShopName,@ShopCategoryId,@ShopCategoryName,@ShopLabelId,@ShopLabelName,@ShopLogo,@Id,@ManufacturersId,@CustomerId,@SupplierCode,@SupplierName,@Province,@City,@Area,@Address,@Zipcode,@Release,@LinkmanName,@LinkmanPhone,@Mobile,@Email,@Remark,@Account,@Password,@IsBan,@HeadImg,@CustomerServiceName,@IsFromSupply,@BanRemark,@PayMethodName,@IsBanByThird,@CommissionPercent,@ConcernQty,@VirtualQty,@IsProductNoAudit,@IsShopNoAudit,@IsChange,@CreateTime");
				strSql.Append(") ");
				// Sizes are given only for fixed-width types, so SqlClient sizes the NVarChar
				// parameters from their values. VirtualQty and ConcernQty are bound as Int here,
				// and CommissionPercent as Decimal.
				SqlParameter[] parameters = {
					new SqlParameter("@RePassword", SqlDbType.NVarChar),
					new SqlParameter("@SupplierProductCount", SqlDbType.Int,4),
					new SqlParameter("@SupplyProductCount", SqlDbType.Int,4),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@ShopCategoryId", SqlDbType.NVarChar),
					new SqlParameter("@ShopCategoryName", SqlDbType.NVarChar),
					new SqlParameter("@ShopLabelId", SqlDbType.NVarChar),
					new SqlParameter("@ShopLabelName", SqlDbType.NVarChar),
					new SqlParameter("@ShopLogo", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierCode", SqlDbType.NVarChar),
					new SqlParameter("@SupplierName", SqlDbType.NVarChar),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@Zipcode", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@LinkmanName", SqlDbType.NVarChar),
					new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar),
					new SqlParameter("@Mobile", SqlDbType.NVarChar),
					new SqlParameter("@Email", SqlDbType.NVarChar),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Account", SqlDbType.NVarChar),
					new SqlParameter("@Password", SqlDbType.NVarChar),
					new SqlParameter("@IsBan", SqlDbType.Bit,1),
					new SqlParameter("@HeadImg", SqlDbType.NVarChar),
					new SqlParameter("@CustomerServiceName", SqlDbType.NVarChar),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@BanRemark", SqlDbType.NVarChar),
					new SqlParameter("@PayMethodName", SqlDbType.NVarChar),
					new SqlParameter("@IsBanByThird", SqlDbType.Bit,1),
					new SqlParameter("@CommissionPercent", SqlDbType.Decimal,9),
					new SqlParameter("@ConcernQty", SqlDbType.Int,4),
					new SqlParameter("@VirtualQty", SqlDbType.Int,4),
					new SqlParameter("@IsProductNoAudit", SqlDbType.Bit,1),
					new SqlParameter("@IsShopNoAudit", SqlDbType.Bit,1),
					new SqlParameter("@IsChange", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
				// String properties are assigned as they are. If any is null, that parameter
				// carries no value, SqlClient rejects the command, and the catch makes Add return
				// false.
				parameters[0].Value = model.RePassword;
				parameters[1].Value = model.SupplierProductCount;
				parameters[2].Value = model.SupplyProductCount;
				parameters[3].Value = model.ShopName;
				parameters[4].Value = model.ShopCategoryId;
				parameters[5].Value = model.ShopCategoryName;
				parameters[6].Value = model.ShopLabelId;
				parameters[7].Value = model.ShopLabelName;
				parameters[8].Value = model.ShopLogo;
				// Id is at index 9 in this array because Add lists the shop columns first.
				// Update's array puts Id last instead, so the indices differ between the two
				// methods.
				parameters[9].Value = model.Id;
				parameters[10].Value = model.ManufacturersId;
				parameters[11].Value = model.CustomerId;
				parameters[12].Value = model.SupplierCode;
				parameters[13].Value = model.SupplierName;
				parameters[14].Value = model.Province;
				parameters[15].Value = model.City;
				parameters[16].Value = model.Area;
				parameters[17].Value = model.Address;
				parameters[18].Value = model.Zipcode;
				parameters[19].Value = model.Release;
				parameters[20].Value = model.LinkmanName;
				parameters[21].Value = model.LinkmanPhone;
				parameters[22].Value = model.Mobile;
				parameters[23].Value = model.Email;
				parameters[24].Value = model.Remark;
				parameters[25].Value = model.Account;
				parameters[26].Value = model.Password;
				parameters[27].Value = model.IsBan;
				parameters[28].Value = model.HeadImg;
				parameters[29].Value = model.CustomerServiceName;
				parameters[30].Value = model.IsFromSupply;
				parameters[31].Value = model.BanRemark;
				parameters[32].Value = model.PayMethodName;
				parameters[33].Value = model.IsBanByThird;
				parameters[34].Value = model.CommissionPercent;
				parameters[35].Value = model.ConcernQty;
				parameters[36].Value = model.VirtualQty;
				parameters[37].Value = model.IsProductNoAudit;
				parameters[38].Value = model.IsShopNoAudit;
				parameters[39].Value = model.IsChange;
				// An unset CreateTime is stored as SQL NULL, since the SQL DateTime type cannot
				// hold DateTime.MinValue.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[40].Value = model.CreateTime;
				}
				else
				{
					parameters[40].Value = DBNull.Value;
				}
				// The result is true only when ExecuteSqlTran returns more than zero. Errors,
				// including a null model, are caught and give false.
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
		public virtual bool Update(BraveRel.Model.Supplier model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Supplier model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Every column but Id and CreateTime is rewritten, so a model built from scratch
				// overwrites stored values such as Password and the counters with whatever it
				// holds. Loading the model through GetModel first keeps the fields the caller does
				// not change.
				strSql.Append("update Supplier set ");
				strSql.Append(" [RePassword] = @RePassword , ");
				strSql.Append(" [SupplierProductCount] = @SupplierProductCount , ");
				strSql.Append(" [SupplyProductCount] = @SupplyProductCount , ");
				strSql.Append(" [ShopName] = @ShopName , ");
				strSql.Append(" [ShopCategoryId] = @ShopCategoryId , ");
				strSql.Append(" [ShopCategoryName] = @ShopCategoryName , ");
				strSql.Append(" [ShopLabelId] = @ShopLabelId , ");
				strSql.Append(" [ShopLabelName] = @ShopLabelName , ");
				strSql.Append(" [ShopLogo] = @ShopLogo , ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [SupplierCode] = @SupplierCode , ");
				strSql.Append(" [SupplierName] = @SupplierName , ");
				strSql.Append(" [Province] = @Province , ");
				strSql.Append(" [City] = @City , ");
				strSql.Append(" [Area] = @Area , ");
				strSql.Append(" [Address] = @Address , ");
				strSql.Append(" [Zipcode] = @Zipcode , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [LinkmanName] = @LinkmanName , ");
				strSql.Append(" [LinkmanPhone] = @LinkmanPhone , ");
				strSql.Append(" [Mobile] = @Mobile , ");
				strSql.Append(" [Email] = @Email , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [Account] = @Account , ");
				strSql.Append(" [Password] = @Password , ");
				strSql.Append(" [IsBan] = @IsBan , ");
				strSql.Append(" [HeadImg] = @HeadImg , ");
				strSql.Append(" [CustomerServiceName] = @CustomerServiceName , ");
				strSql.Append(" [IsFromSupply] = @IsFromSupply , ");
				strSql.Append(" [BanRemark] = @BanRemark , ");
				strSql.Append(" [PayMethodName] = @PayMethodName , ");
				strSql.Append(" [IsBanByThird] = @IsBanByThird , ");
				strSql.Append(" [CommissionPercent] = @CommissionPercent , ");
				strSql.Append(" [ConcernQty] = @ConcernQty , ");
				strSql.Append(" [VirtualQty] = @VirtualQty , ");
				strSql.Append(" [IsProductNoAudit] = @IsProductNoAudit , ");
				strSql.Append(" [IsShopNoAudit] = @IsShopNoAudit , ");
				strSql.Append(" [IsChange] = @IsChange ");
				strSql.Append(" where Id = @Id ");
				// The array follows the SET order with @Id appended for the where clause. The
				// parameters[n] lines below must line up with it, so index 9 here is
				// ManufacturersId, not Id as in Add.
				SqlParameter[] parameters = {
					new SqlParameter("@RePassword", SqlDbType.NVarChar),
					new SqlParameter("@SupplierProductCount", SqlDbType.Int,4),
					new SqlParameter("@SupplyProductCount", SqlDbType.Int,4),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@ShopCategoryId", SqlDbType.NVarChar),
					new SqlParameter("@ShopCategoryName", SqlDbType.NVarChar),
					new SqlParameter("@ShopLabelId", SqlDbType.NVarChar),
					new SqlParameter("@ShopLabelName", SqlDbType.NVarChar),
					new SqlParameter("@ShopLogo", SqlDbType.NVarChar),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierCode", SqlDbType.NVarChar),
					new SqlParameter("@SupplierName", SqlDbType.NVarChar),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar),
					new SqlParameter("@Zipcode", SqlDbType.NVarChar),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@LinkmanName", SqlDbType.NVarChar),
					new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar),
					new SqlParameter("@Mobile", SqlDbType.NVarChar),
					new SqlParameter("@Email", SqlDbType.NVarChar),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Account", SqlDbType.NVarChar),
					new SqlParameter("@Password", SqlDbType.NVarChar),
					new SqlParameter("@IsBan", SqlDbType.Bit,1),
					new SqlParameter("@HeadImg", SqlDbType.NVarChar),
					new SqlParameter("@CustomerServiceName", SqlDbType.NVarChar),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@BanRemark", SqlDbType.NVarChar),
					new SqlParameter("@PayMethodName", SqlDbType.NVarChar),
					new SqlParameter("@IsBanByThird", SqlDbType.Bit,1),
					new SqlParameter("@CommissionPercent", SqlDbType.Decimal,9),
					new SqlParameter("@ConcernQty", SqlDbType.Int,4),
					new SqlParameter("@VirtualQty", SqlDbType.Int,4),
					new SqlParameter("@IsProductNoAudit", SqlDbType.Bit,1),
					new SqlParameter("@IsShopNoAudit", SqlDbType.Bit,1),
					new SqlParameter("@IsChange", SqlDbType.Bit,1),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.RePassword;
				parameters[1].Value = model.SupplierProductCount;
				parameters[2].Value = model.SupplyProductCount;
				parameters[3].Value = model.ShopName;
				parameters[4].Value = model.ShopCategoryId;
				parameters[5].Value = model.ShopCategoryName;
				parameters[6].Value = model.ShopLabelId;
				parameters[7].Value = model.ShopLabelName;
				parameters[8].Value = model.ShopLogo;
				parameters[9].Value = model.ManufacturersId;
				parameters[10].Value = model.CustomerId;
				parameters[11].Value = model.SupplierCode;
				parameters[12].Value = model.SupplierName;
				parameters[13].Value = model.Province;
				parameters[14].Value = model.City;
				parameters[15].Value = model.Area;
				parameters[16].Value = model.Address;
				parameters[17].Value = model.Zipcode;
				parameters[18].Value = model.Release;
				parameters[19].Value = model.LinkmanName;
				parameters[20].Value = model.LinkmanPhone;
				parameters[21].Value = model.Mobile;
				parameters[22].Value = model.Email;
				parameters[23].Value = model.Remark;
				parameters[24].Value = model.Account;
				parameters[25].Value = model.Password;
				parameters[26].Value = model.IsBan;
				parameters[27].Value = model.HeadImg;
				parameters[28].Value = model.CustomerServiceName;
				parameters[29].Value = model.IsFromSupply;
				parameters[30].Value = model.BanRemark;
				parameters[31].Value = model.PayMethodName;
				parameters[32].Value = model.IsBanByThird;
				parameters[33].Value = model.CommissionPercent;
				parameters[34].Value = model.ConcernQty;
				parameters[35].Value = model.VirtualQty;
				parameters[36].Value = model.IsProductNoAudit;
				parameters[37].Value = model.IsShopNoAudit;
				parameters[38].Value = model.IsChange;
				parameters[39].Value = model.Id;
				// A zero count, as when no Supplier has this Id, makes the update return false.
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
				// Both fragments are inserted verbatim. For example, "ConcernQty = ConcernQty + 1"
				// with "SupplierCode = 'S01'" gives "UPDATE Supplier SET ConcernQty = ConcernQty +
				// 1 WHERE SupplierCode = 'S01'". There is no blank check, so an empty where yields
				// invalid SQL and false.
				string sqlStr = string.Format("UPDATE Supplier SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from Supplier ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// False covers both a missing Id and a caught error; at most the row with this Id
				// is removed.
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
				strSql.Append("delete from Supplier ");
				// ids goes into IN ( ) untouched, so each Guid must be written as a quoted literal
				// and separated by commas. An empty ids makes "in ()", which is invalid and
				// returns false.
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
				strSql.Append("delete from Supplier ");
				strSql.Append(string.Format(" where {0} ", where));
				// This returns the row count from ExecuteSqlTran. A where that matches nothing and
				// a caught error both return 0.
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
		public virtual BraveRel.Model.Supplier GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from Supplier ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Only the first row is mapped; no match or an exception gives null.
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
		public virtual BraveRel.Model.Supplier DataRowToModel(DataRow row)
		{
			// There is no try/catch here, so a bad value or a column missing from row throws to
			// the caller. GetModel's select * supplies every column, but a DataTable from GetList
			// with a narrower field list does not. A null row returns a model with default values.
			BraveRel.Model.Supplier model = new BraveRel.Model.Supplier();
			if (row != null)
			{
				// Text columns are copied without the empty test. A database NULL reads as DBNull,
				// whose ToString is empty, so NULL text columns become empty strings rather than
				// null.
				if (row["RePassword"] != null)
				{
					model.RePassword = row["RePassword"].ToString();
				}
				// Numeric and Guid columns are parsed from their text only when it is non-empty,
				// so a NULL leaves the model's default. For example, an int 250 becomes "250" and
				// then 250 again.
				if (row["SupplierProductCount"] != null && row["SupplierProductCount"].ToString() != "")
				{
					model.SupplierProductCount = int.Parse(row["SupplierProductCount"].ToString());
				}
				if (row["SupplyProductCount"] != null && row["SupplyProductCount"].ToString() != "")
				{
					model.SupplyProductCount = int.Parse(row["SupplyProductCount"].ToString());
				}
				if (row["ShopName"] != null)
				{
					model.ShopName = row["ShopName"].ToString();
				}
				if (row["ShopCategoryId"] != null)
				{
					model.ShopCategoryId = row["ShopCategoryId"].ToString();
				}
				if (row["ShopCategoryName"] != null)
				{
					model.ShopCategoryName = row["ShopCategoryName"].ToString();
				}
				if (row["ShopLabelId"] != null)
				{
					model.ShopLabelId = row["ShopLabelId"].ToString();
				}
				if (row["ShopLabelName"] != null)
				{
					model.ShopLabelName = row["ShopLabelName"].ToString();
				}
				if (row["ShopLogo"] != null)
				{
					model.ShopLogo = row["ShopLogo"].ToString();
				}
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
				if (row["SupplierCode"] != null)
				{
					model.SupplierCode = row["SupplierCode"].ToString();
				}
				if (row["SupplierName"] != null)
				{
					model.SupplierName = row["SupplierName"].ToString();
				}
				// Province, City and Area are int codes read with int.Parse, matching the Int
				// parameters used when writing.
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
				if (row["Zipcode"] != null)
				{
					model.Zipcode = row["Zipcode"].ToString();
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// "1" or "true" in any casing gives true. A bit column reads as a bool whose
					// text is "True", so stored bits map straight across, and any other non-empty
					// text gives false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["LinkmanName"] != null)
				{
					model.LinkmanName = row["LinkmanName"].ToString();
				}
				if (row["LinkmanPhone"] != null)
				{
					model.LinkmanPhone = row["LinkmanPhone"].ToString();
				}
				if (row["Mobile"] != null)
				{
					model.Mobile = row["Mobile"].ToString();
				}
				if (row["Email"] != null)
				{
					model.Email = row["Email"].ToString();
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["Account"] != null)
				{
					model.Account = row["Account"].ToString();
				}
				if (row["Password"] != null)
				{
					model.Password = row["Password"].ToString();
				}
				// IsBan, IsFromSupply, IsBanByThird, IsProductNoAudit, IsShopNoAudit and IsChange
				// below all use the same rule as Release.
				if (row["IsBan"] != null && row["IsBan"].ToString() != "")
				{
					if ((row["IsBan"].ToString() == "1") || (row["IsBan"].ToString().ToLower() == "true"))
					{
						model.IsBan = true;
					}
					else
					{
						model.IsBan = false;
					}
				}
				if (row["HeadImg"] != null)
				{
					model.HeadImg = row["HeadImg"].ToString();
				}
				if (row["CustomerServiceName"] != null)
				{
					model.CustomerServiceName = row["CustomerServiceName"].ToString();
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
				if (row["BanRemark"] != null)
				{
					model.BanRemark = row["BanRemark"].ToString();
				}
				if (row["PayMethodName"] != null)
				{
					model.PayMethodName = row["PayMethodName"].ToString();
				}
				if (row["IsBanByThird"] != null && row["IsBanByThird"].ToString() != "")
				{
					if ((row["IsBanByThird"].ToString() == "1") || (row["IsBanByThird"].ToString().ToLower() == "true"))
					{
						model.IsBanByThird = true;
					}
					else
					{
						model.IsBanByThird = false;
					}
				}
				// CommissionPercent is read as decimal while ConcernQty and VirtualQty use
				// int.Parse, matching the parameter types that Add and Update bind.
				if (row["CommissionPercent"] != null && row["CommissionPercent"].ToString() != "")
				{
					model.CommissionPercent = decimal.Parse(row["CommissionPercent"].ToString());
				}
				if (row["ConcernQty"] != null && row["ConcernQty"].ToString() != "")
				{
					model.ConcernQty = int.Parse(row["ConcernQty"].ToString());
				}
				if (row["VirtualQty"] != null && row["VirtualQty"].ToString() != "")
				{
					model.VirtualQty = int.Parse(row["VirtualQty"].ToString());
				}
				if (row["IsProductNoAudit"] != null && row["IsProductNoAudit"].ToString() != "")
				{
					if ((row["IsProductNoAudit"].ToString() == "1") || (row["IsProductNoAudit"].ToString().ToLower() == "true"))
					{
						model.IsProductNoAudit = true;
					}
					else
					{
						model.IsProductNoAudit = false;
					}
				}
				if (row["IsShopNoAudit"] != null && row["IsShopNoAudit"].ToString() != "")
				{
					if ((row["IsShopNoAudit"].ToString() == "1") || (row["IsShopNoAudit"].ToString().ToLower() == "true"))
					{
						model.IsShopNoAudit = true;
					}
					else
					{
						model.IsShopNoAudit = false;
					}
				}
				if (row["IsChange"] != null && row["IsChange"].ToString() != "")
				{
					if ((row["IsChange"].ToString() == "1") || (row["IsChange"].ToString().ToLower() == "true"))
					{
						model.IsChange = true;
					}
					else
					{
						model.IsChange = false;
					}
				}
				// CreateTime is read back here even though Update never writes it, so the model
				// shows the value set at insert, or the default when that was NULL.
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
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
				strSql.Append(" FROM Supplier ");
				// A blank strWhere returns every Supplier row with all columns; a null strWhere is
				// caught and returns null.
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
				// TOP appears only when top is above zero. For example, top 20, fileNames
				// "Id,ShopName", strWhere "IsBan = 0" and orderBy "CreateTime desc" give "select
				// top 20 Id,ShopName FROM Supplier  where IsBan = 0 order by CreateTime desc".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM Supplier ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is appended unconditionally, so an empty value leaves a bare "order by"
				// and the method returns null.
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
				// GetListByPager in BaseDal does the paging and fills Counts with the total number
				// of matches; all columns are selected here.
				return GetListByPager("Supplier", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter, so the catch must assign it, and 0 with a null table
				// marks the failure.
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
				// fldName replaces * as the column list. Rows from such a table cannot be passed
				// to DataRowToModel unless they carry every column it indexes by name.
				return GetListByPager("Supplier", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
