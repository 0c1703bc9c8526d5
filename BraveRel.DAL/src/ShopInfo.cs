/*
 * Reads and writes rows of the ShopInfo table, a wide shop record with contact, location, display,
 * category and date fields. It builds SQL text and runs it through a BaseDal opened on "SupplyDB".
 * NewBaseDal creates a new BaseDal on each access, so calls share no connection object;
 * transactional overloads pass the caller's SqlTransaction through, and the short overloads pass
 * null. Add and Update bind their columns by array position and write DateTime.MinValue as a
 * database NULL. GetModel reads one row, and DataRowToModel parses each column back from its
 * string form. Failures go to ExceptionHandler.HandleException and come back as false, null or 0.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ShopInfo
	/// </summary>
	public class ShopInfo : BaseDal
	{
		/// <summary>
		/// 默认构造数据库连接
		/// </summary>
		public BaseDal NewBaseDal
		{
			// A fresh BaseDal is returned on every read, so nothing created here is reused across
			// calls.
			get { return new BaseDal("SupplyDB"); }
		}
		/// <summary>
		/// The inherited BaseDal is bound to the same "SupplyDB" name, while the methods below
		/// issue their SQL through NewBaseDal.
		/// </summary>
		public ShopInfo() : base("SupplyDB") { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ShopInfo");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				// Returns false both when no row has this Id and when the query throws, since the
				// catch maps every failure to false.
				parameters[0].Value = Id;
				return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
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
				strSql.Append("select count(1) from ShopInfo");
				// An empty or whitespace-only condition drops the where clause, so the check
				// becomes whether the table holds any row at all; a null condition throws and
				// yields false.
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.ShopInfo model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopInfo model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into ShopInfo(");
				// The column list, the value list and the parameter array below must stay in the
				// same order, with 33 entries each; Id is not listed here.
				strSql.Append("[ManufacturersId],[ShopName],[MainBusiness],[CategoryIds],[StyleIds],[ShopAddress],[Longitude],[Latitude],[Linkman],[LinkPhone],[IsShowPrice],[Module1],[Module2],[Module3],[ImgName],[LogoName],[VideoName],[Description],[ShopCode],[OrderIndex],[CreateTime],[UpdateTime],[Release],[ShipType],[ReturnType],[PackingType],[OperationPeriod],[StaffQtyRange],[Province],[City],[Area],[QYBBeginTime],[QYBEndTime]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@ShopName,@MainBusiness,@CategoryIds,@StyleIds,@ShopAddress,@Longitude,@Latitude,@Linkman,@LinkPhone,@IsShowPrice,@Module1,@Module2,@Module3,@ImgName,@LogoName,@VideoName,@Description,@ShopCode,@OrderIndex,@CreateTime,@UpdateTime,@Release,@ShipType,@ReturnType,@PackingType,@OperationPeriod,@StaffQtyRange,@Province,@City,@Area,@QYBBeginTime,@QYBEndTime");
				strSql.Append(") ");
				// @@IDENTITY is selected in the same batch, yet the method returns only whether
				// ExecuteSqlTran gave a value above zero, so the new Id is not available to the
				// caller from here.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@MainBusiness", SqlDbType.NVarChar),
					new SqlParameter("@CategoryIds", SqlDbType.NVarChar),
					new SqlParameter("@StyleIds", SqlDbType.NVarChar),
					new SqlParameter("@ShopAddress", SqlDbType.NVarChar),
					new SqlParameter("@Longitude", SqlDbType.Decimal,9),
					new SqlParameter("@Latitude", SqlDbType.Decimal,9),
					new SqlParameter("@Linkman", SqlDbType.NVarChar),
					new SqlParameter("@LinkPhone", SqlDbType.NVarChar),
					new SqlParameter("@IsShowPrice", SqlDbType.Bit,1),
					new SqlParameter("@Module1", SqlDbType.NVarChar),
					new SqlParameter("@Module2", SqlDbType.NVarChar),
					new SqlParameter("@Module3", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@LogoName", SqlDbType.NVarChar),
					new SqlParameter("@VideoName", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@ShopCode", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ShipType", SqlDbType.NVarChar),
					new SqlParameter("@ReturnType", SqlDbType.Int,4),
					new SqlParameter("@PackingType", SqlDbType.Int,4),
					new SqlParameter("@OperationPeriod", SqlDbType.NVarChar),
					new SqlParameter("@StaffQtyRange", SqlDbType.Int,4),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@QYBBeginTime", SqlDbType.DateTime),
					new SqlParameter("@QYBEndTime", SqlDbType.DateTime)};
				// Each value lands by index, so parameters[n] must match the nth @name in the
				// array; ManufacturersId is bound as a UniqueIdentifier.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.ShopName;
				parameters[2].Value = model.MainBusiness;
				parameters[3].Value = model.CategoryIds;
				parameters[4].Value = model.StyleIds;
				parameters[5].Value = model.ShopAddress;
				// Longitude and Latitude are bound as Decimal parameters and written exactly as
				// given, with no range check.
				parameters[6].Value = model.Longitude;
				parameters[7].Value = model.Latitude;
				parameters[8].Value = model.Linkman;
				parameters[9].Value = model.LinkPhone;
				parameters[10].Value = model.IsShowPrice;
				parameters[11].Value = model.Module1;
				parameters[12].Value = model.Module2;
				parameters[13].Value = model.Module3;
				parameters[14].Value = model.ImgName;
				parameters[15].Value = model.LogoName;
				parameters[16].Value = model.VideoName;
				parameters[17].Value = model.Description;
				parameters[18].Value = model.ShopCode;
				parameters[19].Value = model.OrderIndex;
				// DateTime.MinValue marks an unset time and is written as DBNull, because year 1
				// lies outside the SQL Server datetime range; an unset CreateTime therefore
				// becomes NULL in the table.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[20].Value = model.CreateTime;
				}
				else
				{
					parameters[20].Value = DBNull.Value;
				}
				// UpdateTime follows the same MinValue-to-NULL rule.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[21].Value = model.UpdateTime;
				}
				else
				{
					parameters[21].Value = DBNull.Value;
				}
				parameters[22].Value = model.Release;
				parameters[23].Value = model.ShipType;
				parameters[24].Value = model.ReturnType;
				parameters[25].Value = model.PackingType;
				parameters[26].Value = model.OperationPeriod;
				parameters[27].Value = model.StaffQtyRange;
				parameters[28].Value = model.Province;
				parameters[29].Value = model.City;
				parameters[30].Value = model.Area;
				// The two QYB times apply this rule independently, so one can be stored while the
				// other stays NULL.
				if (model.QYBBeginTime != DateTime.MinValue)
				{
					parameters[31].Value = model.QYBBeginTime;
				}
				else
				{
					parameters[31].Value = DBNull.Value;
				}
				if (model.QYBEndTime != DateTime.MinValue)
				{
					parameters[32].Value = model.QYBEndTime;
				}
				else
				{
					parameters[32].Value = DBNull.Value;
				}
				// The result is true only when ExecuteSqlTran returns a value above zero; any
				// exception is logged and gives false.
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
		public virtual bool Update(BraveRel.Model.ShopInfo model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopInfo model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the set list, so an update keeps the stored creation time
				// while every other listed column is overwritten from the model.
				strSql.Append("update ShopInfo set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [ShopName] = @ShopName , ");
				strSql.Append(" [MainBusiness] = @MainBusiness , ");
				strSql.Append(" [CategoryIds] = @CategoryIds , ");
				strSql.Append(" [StyleIds] = @StyleIds , ");
				strSql.Append(" [ShopAddress] = @ShopAddress , ");
				strSql.Append(" [Longitude] = @Longitude , ");
				strSql.Append(" [Latitude] = @Latitude , ");
				strSql.Append(" [Linkman] = @Linkman , ");
				strSql.Append(" [LinkPhone] = @LinkPhone , ");
				strSql.Append(" [IsShowPrice] = @IsShowPrice , ");
				strSql.Append(" [Module1] = @Module1 , ");
				strSql.Append(" [Module2] = @Module2 , ");
				strSql.Append(" [Module3] = @Module3 , ");
				strSql.Append(" [ImgName] = @ImgName , ");
				strSql.Append(" [LogoName] = @LogoName , ");
				strSql.Append(" [VideoName] = @VideoName , ");
				strSql.Append(" [Description] = @Description , ");
				strSql.Append(" [ShopCode] = @ShopCode , ");
				strSql.Append(" [OrderIndex] = @OrderIndex , ");
				strSql.Append(" [UpdateTime] = @UpdateTime , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [ShipType] = @ShipType , ");
				strSql.Append(" [ReturnType] = @ReturnType , ");
				strSql.Append(" [PackingType] = @PackingType , ");
				strSql.Append(" [OperationPeriod] = @OperationPeriod , ");
				strSql.Append(" [StaffQtyRange] = @StaffQtyRange , ");
				strSql.Append(" [Province] = @Province , ");
				strSql.Append(" [City] = @City , ");
				strSql.Append(" [Area] = @Area , ");
				strSql.Append(" [QYBBeginTime] = @QYBBeginTime , ");
				strSql.Append(" [QYBEndTime] = @QYBEndTime ");
				strSql.Append(" where Id = @Id ");
				// This array has no CreateTime entry, so from UpdateTime on each index is one
				// lower than in Add, and Id is appended last, at index 32, for the where clause.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@MainBusiness", SqlDbType.NVarChar),
					new SqlParameter("@CategoryIds", SqlDbType.NVarChar),
					new SqlParameter("@StyleIds", SqlDbType.NVarChar),
					new SqlParameter("@ShopAddress", SqlDbType.NVarChar),
					new SqlParameter("@Longitude", SqlDbType.Decimal,9),
					new SqlParameter("@Latitude", SqlDbType.Decimal,9),
					new SqlParameter("@Linkman", SqlDbType.NVarChar),
					new SqlParameter("@LinkPhone", SqlDbType.NVarChar),
					new SqlParameter("@IsShowPrice", SqlDbType.Bit,1),
					new SqlParameter("@Module1", SqlDbType.NVarChar),
					new SqlParameter("@Module2", SqlDbType.NVarChar),
					new SqlParameter("@Module3", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@LogoName", SqlDbType.NVarChar),
					new SqlParameter("@VideoName", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@ShopCode", SqlDbType.NVarChar),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ShipType", SqlDbType.NVarChar),
					new SqlParameter("@ReturnType", SqlDbType.Int,4),
					new SqlParameter("@PackingType", SqlDbType.Int,4),
					new SqlParameter("@OperationPeriod", SqlDbType.NVarChar),
					new SqlParameter("@StaffQtyRange", SqlDbType.Int,4),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@QYBBeginTime", SqlDbType.DateTime),
					new SqlParameter("@QYBEndTime", SqlDbType.DateTime),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.ShopName;
				parameters[2].Value = model.MainBusiness;
				parameters[3].Value = model.CategoryIds;
				parameters[4].Value = model.StyleIds;
				parameters[5].Value = model.ShopAddress;
				parameters[6].Value = model.Longitude;
				parameters[7].Value = model.Latitude;
				parameters[8].Value = model.Linkman;
				parameters[9].Value = model.LinkPhone;
				parameters[10].Value = model.IsShowPrice;
				parameters[11].Value = model.Module1;
				parameters[12].Value = model.Module2;
				parameters[13].Value = model.Module3;
				parameters[14].Value = model.ImgName;
				parameters[15].Value = model.LogoName;
				parameters[16].Value = model.VideoName;
				parameters[17].Value = model.Description;
				parameters[18].Value = model.ShopCode;
				parameters[19].Value = model.OrderIndex;
				// An unset UpdateTime (DateTime.MinValue) writes NULL over the stored value rather
				// than leaving it unchanged.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[20].Value = model.UpdateTime;
				}
				else
				{
					parameters[20].Value = DBNull.Value;
				}
				parameters[21].Value = model.Release;
				parameters[22].Value = model.ShipType;
				parameters[23].Value = model.ReturnType;
				parameters[24].Value = model.PackingType;
				parameters[25].Value = model.OperationPeriod;
				parameters[26].Value = model.StaffQtyRange;
				parameters[27].Value = model.Province;
				parameters[28].Value = model.City;
				parameters[29].Value = model.Area;
				if (model.QYBBeginTime != DateTime.MinValue)
				{
					parameters[30].Value = model.QYBBeginTime;
				}
				else
				{
					parameters[30].Value = DBNull.Value;
				}
				if (model.QYBEndTime != DateTime.MinValue)
				{
					parameters[31].Value = model.QYBEndTime;
				}
				else
				{
					parameters[31].Value = DBNull.Value;
				}
				// Id only selects the row; if no row has this Id nothing changes and the method
				// returns false.
				parameters[32].Value = model.Id;
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
				// The set and where fragments are pasted in as raw SQL text, so "[Release]=0" and
				// "Id=12" give UPDATE ShopInfo SET [Release]=0 WHERE Id=12.
				string sqlStr = string.Format("UPDATE ShopInfo SET {0} WHERE {1}", setAttSql, where);
				return NewBaseDal.ExecuteSqlTran(tran, sqlStr) > 0;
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
				strSql.Append("delete from ShopInfo ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				// Removes at most the one row with this Id; false is returned when no such row
				// exists or the call fails.
				parameters[0].Value = Id;
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
				strSql.Append("delete from ShopInfo ");
				// ids goes straight between the parentheses, so "4,8" makes where Id in (4,8); the
				// result is true when at least one row is deleted.
				strSql.Append(" where Id in (" + ids + ")  ");
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0;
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
				strSql.Append("delete from ShopInfo ");
				// Returns the count reported by ExecuteSqlTran. Unlike the ShopCustomData version,
				// an exception here is logged and turned into 0 even when a transaction is given,
				// so a failure looks the same as no matching rows.
				strSql.Append(string.Format(" where {0} ", where));
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.ShopInfo GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from ShopInfo ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				// Only the first row is used; no match and a failed query both return null.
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
		public virtual BraveRel.Model.ShopInfo DataRowToModel(DataRow row)
		{
			BraveRel.Model.ShopInfo model = new BraveRel.Model.ShopInfo();
			// A null row returns a model with default values. DBNull converts to an empty string,
			// so the != "" checks keep numeric, Guid, date and flag fields at their defaults for
			// NULL columns, while string fields get "" instead.
			if (row != null)
			{
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					// The Guid is parsed from its string form, and a malformed value throws. This
					// method has no catch of its own, so the exception reaches the caller; inside
					// GetModel that means null is returned.
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["ShopName"] != null)
				{
					model.ShopName = row["ShopName"].ToString();
				}
				if (row["MainBusiness"] != null)
				{
					model.MainBusiness = row["MainBusiness"].ToString();
				}
				if (row["CategoryIds"] != null)
				{
					model.CategoryIds = row["CategoryIds"].ToString();
				}
				if (row["StyleIds"] != null)
				{
					model.StyleIds = row["StyleIds"].ToString();
				}
				if (row["ShopAddress"] != null)
				{
					model.ShopAddress = row["ShopAddress"].ToString();
				}
				// Decimal and date values are turned into text with ToString and parsed back with
				// the current culture's formats, so both steps use the same culture.
				if (row["Longitude"] != null && row["Longitude"].ToString() != "")
				{
					model.Longitude = decimal.Parse(row["Longitude"].ToString());
				}
				if (row["Latitude"] != null && row["Latitude"].ToString() != "")
				{
					model.Latitude = decimal.Parse(row["Latitude"].ToString());
				}
				if (row["Linkman"] != null)
				{
					model.Linkman = row["Linkman"].ToString();
				}
				if (row["LinkPhone"] != null)
				{
					model.LinkPhone = row["LinkPhone"].ToString();
				}
				if (row["IsShowPrice"] != null && row["IsShowPrice"].ToString() != "")
				{
					// A bit column reads as "True" or "False", and the lowercase compare matches
					// "true"; "1" is accepted too, while any other non-empty text sets false.
					if ((row["IsShowPrice"].ToString() == "1") || (row["IsShowPrice"].ToString().ToLower() == "true"))
					{
						model.IsShowPrice = true;
					}
					else
					{
						model.IsShowPrice = false;
					}
				}
				if (row["Module1"] != null)
				{
					model.Module1 = row["Module1"].ToString();
				}
				if (row["Module2"] != null)
				{
					model.Module2 = row["Module2"].ToString();
				}
				if (row["Module3"] != null)
				{
					model.Module3 = row["Module3"].ToString();
				}
				if (row["ImgName"] != null)
				{
					model.ImgName = row["ImgName"].ToString();
				}
				if (row["LogoName"] != null)
				{
					model.LogoName = row["LogoName"].ToString();
				}
				if (row["VideoName"] != null)
				{
					model.VideoName = row["VideoName"].ToString();
				}
				if (row["Description"] != null)
				{
					model.Description = row["Description"].ToString();
				}
				if (row["ShopCode"] != null)
				{
					model.ShopCode = row["ShopCode"].ToString();
				}
				if (row["OrderIndex"] != null && row["OrderIndex"].ToString() != "")
				{
					model.OrderIndex = int.Parse(row["OrderIndex"].ToString());
				}
				// A NULL CreateTime leaves the model at DateTime.MinValue, the same value Add
				// writes as NULL, so reading a record and writing it back keeps the time unset.
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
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
				if (row["ShipType"] != null)
				{
					model.ShipType = row["ShipType"].ToString();
				}
				// ReturnType, PackingType, StaffQtyRange and the Province, City and Area fields
				// are parsed as int; a NULL column leaves each one at its default.
				if (row["ReturnType"] != null && row["ReturnType"].ToString() != "")
				{
					model.ReturnType = int.Parse(row["ReturnType"].ToString());
				}
				if (row["PackingType"] != null && row["PackingType"].ToString() != "")
				{
					model.PackingType = int.Parse(row["PackingType"].ToString());
				}
				if (row["OperationPeriod"] != null)
				{
					model.OperationPeriod = row["OperationPeriod"].ToString();
				}
				if (row["StaffQtyRange"] != null && row["StaffQtyRange"].ToString() != "")
				{
					model.StaffQtyRange = int.Parse(row["StaffQtyRange"].ToString());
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
				// The QYB dates follow the same NULL-to-MinValue rule as CreateTime and
				// UpdateTime.
				if (row["QYBBeginTime"] != null && row["QYBBeginTime"].ToString() != "")
				{
					model.QYBBeginTime = DateTime.Parse(row["QYBBeginTime"].ToString());
				}
				if (row["QYBEndTime"] != null && row["QYBEndTime"].ToString() != "")
				{
					model.QYBEndTime = DateTime.Parse(row["QYBEndTime"].ToString());
				}
			}
			// The model is returned even when some columns were NULL, so a caller cannot tell a
			// NULL column from a stored default such as 0 or false.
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
				strSql.Append(" FROM ShopInfo ");
				// An empty condition selects all rows; a null strWhere throws on Trim and the
				// catch returns null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
				// A top of 0 or below adds no TOP clause; for example top 10, fileNames
				// "Id,ShopName", strWhere "Release=1" and orderBy "OrderIndex" give select top 10
				// Id,ShopName FROM ShopInfo where Release=1 order by OrderIndex.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM ShopInfo ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is appended without a check, so it must hold a sort expression for the
				// query to parse.
				strSql.Append(" order by " + orderBy);
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
				// Paging and the total row count come from BaseDal.GetListByPager with every
				// column selected; a failure sets Counts to 0 and returns null.
				return NewBaseDal.GetListByPager("ShopInfo", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				// fldName replaces * as the selected column list; the out count is still set to 0
				// before the null return, as every path must assign it.
				return NewBaseDal.GetListByPager("ShopInfo", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
