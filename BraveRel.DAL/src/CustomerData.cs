/*
 * Inserts, updates, deletes and reads rows of the CustomerData table, a 63-column record, through
 * the helpers inherited from BaseDal and the model class BraveRel.Model.CustomerData. Each write
 * comes as a pair of overloads whose shorter form passes a null transaction, so a caller can group
 * several writes in one SqlTransaction. Most methods log through ExceptionHandler.HandleException
 * and return false, 0 or null. The model-based Add and Update instead log and then rethrow, so
 * callers of those two must handle exceptions themselves. GetModel maps the fetched row itself,
 * reading a few columns only when the result contains them, while the string overloads paste SQL
 * written by the caller into each statement.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Text;
    using System.Data;
    using System.Data.SqlClient;
    using BraveRel.Model;
    using BraveRel.Comm;

	public class CustomerData: BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null to BaseDal, and the other constructor passes
		/// dbname through unchanged.
		/// </summary>
		public CustomerData():base(null)
		{}
		public CustomerData(string dbname):base(dbname)
		{}
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// A false result means either that no row has this Id or that an exception was caught
			// and logged.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from CustomerData");
			strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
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
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from CustomerData");
            // @where is C#'s verbatim-identifier form of the parameter named where, not a SQL
            // parameter. A blank value drops the WHERE and counts the whole table, and a null
            // value throws on Trim, which the catch turns into false.
            if (@where.Trim() != "")
            {
                strSql.Append(" where " + @where);
            }
			// Null is passed as the parameter list because any values must already be written
			// inside the condition.
			return Exists(strSql.ToString(), null);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CustomerData model)
		{
			return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CustomerData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into CustomerData(");
			// The column list, the placeholder list and the parameters array must stay in step. A
			// new column needs a column name, an @placeholder, an array entry and a value at the
			// matching index; there are 63 of each here.
			strSql.Append("Id,CompanyPhone,Fax,SignedBeginTime,SignedEndTime,LinkmanName,Position,LinkmanPhone,Email,Qq,Remark,ManufacturersId,Account,Password,BankAccountName,BankName,BankAccount,InvoiceTitle,TaxpayerCode,CreateTime,Release,IsBan,CustomerName,AttributionAreaId,LevelId,WarehouseId,Deposit,StaffId,StaffCommissionerId,IsMultiLevel,LevelNum,ParentId,Parent,CustomeCode,AccountType,LogisticsCompanys,PaymentMethod,PayMethod,DistributionMemberId,Province,City,Area,Address,Zipcode,HeadImg,OldStaffId,BindStaffTime,IsStaffRead,StaffAccount,BindDisMemberTime,TotalPoint,SurplusPoint,IsReadAgreement,MainBusiness,IsCooperation,Source,PersonalId,HouseId,SubName,CustomerNo,IsConnectSupplier,IsOrderNoAudit,IsProductNoAudit");
			strSql.Append(") values (");
			strSql.Append("@Id,@CompanyPhone,@Fax,@SignedBeginTime,@SignedEndTime,@LinkmanName,@Position,@LinkmanPhone,@Email,@Qq,@Remark,@ManufacturersId,@Account,@Password,@BankAccountName,@BankName,@BankAccount,@InvoiceTitle,@TaxpayerCode,@CreateTime,@Release,@IsBan,@CustomerName,@AttributionAreaId,@LevelId,@WarehouseId,@Deposit,@StaffId,@StaffCommissionerId,@IsMultiLevel,@LevelNum,@ParentId,@Parent,@CustomeCode,@AccountType,@LogisticsCompanys,@PaymentMethod,@PayMethod,@DistributionMemberId,@Province,@City,@Area,@Address,@Zipcode,@HeadImg,@OldStaffId,@BindStaffTime,@IsStaffRead,@StaffAccount,@BindDisMemberTime,@TotalPoint,@SurplusPoint,@IsReadAgreement,@MainBusiness,@IsCooperation,@Source,@PersonalId,@HouseId,@SubName,@CustomerNo,@IsConnectSupplier,@IsOrderNoAudit,@IsProductNoAudit");
			strSql.Append(") ");

			    
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CompanyPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@Fax", SqlDbType.NVarChar,50),
					new SqlParameter("@SignedBeginTime", SqlDbType.DateTime),
					new SqlParameter("@SignedEndTime", SqlDbType.DateTime),
					new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
					new SqlParameter("@Position", SqlDbType.NVarChar,50),
					new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,100),
					new SqlParameter("@Qq", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Account", SqlDbType.NVarChar,50),
					new SqlParameter("@Password", SqlDbType.NVarChar,50),
					new SqlParameter("@BankAccountName", SqlDbType.NVarChar,50),
					new SqlParameter("@BankName", SqlDbType.NVarChar,50),
					new SqlParameter("@BankAccount", SqlDbType.NVarChar,50),
					new SqlParameter("@InvoiceTitle", SqlDbType.NVarChar,200),
					new SqlParameter("@TaxpayerCode", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsBan", SqlDbType.Bit,1),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@AttributionAreaId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@WarehouseId", SqlDbType.BigInt,8),
					new SqlParameter("@Deposit", SqlDbType.Money,8),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StaffCommissionerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsMultiLevel", SqlDbType.Bit,1),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@CustomeCode", SqlDbType.NVarChar,50),
					new SqlParameter("@AccountType", SqlDbType.Int,4),
					new SqlParameter("@LogisticsCompanys", SqlDbType.NVarChar,-1),
					new SqlParameter("@PaymentMethod", SqlDbType.Int,4),
					new SqlParameter("@PayMethod", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DistributionMemberId", SqlDbType.BigInt,8),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar,200),
					new SqlParameter("@Zipcode", SqlDbType.NVarChar,50),
					new SqlParameter("@HeadImg", SqlDbType.NVarChar,50),
					new SqlParameter("@OldStaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BindStaffTime", SqlDbType.DateTime),
					new SqlParameter("@IsStaffRead", SqlDbType.Bit,1),
					new SqlParameter("@StaffAccount", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BindDisMemberTime", SqlDbType.DateTime),
					new SqlParameter("@TotalPoint", SqlDbType.Int,4),
					new SqlParameter("@SurplusPoint", SqlDbType.Int,4),
					new SqlParameter("@IsReadAgreement", SqlDbType.Bit,1),
					new SqlParameter("@MainBusiness", SqlDbType.NVarChar,200),
					new SqlParameter("@IsCooperation", SqlDbType.Bit,1),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@PersonalId", SqlDbType.NVarChar,50),
					new SqlParameter("@HouseId", SqlDbType.NVarChar,50),
					new SqlParameter("@SubName", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerNo", SqlDbType.NVarChar,50),
					new SqlParameter("@IsConnectSupplier", SqlDbType.Bit,1),
					new SqlParameter("@IsOrderNoAudit", SqlDbType.Bit,1),
					new SqlParameter("@IsProductNoAudit", SqlDbType.Bit,1)};
			// Each index refers to a position in the parameters array above. Binding is by @name,
			// so the SQL only needs the names to match, but the values must still line up with the
			// array.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.CompanyPhone;
			parameters[2].Value = model.Fax;
			parameters[3].Value = model.SignedBeginTime;
			parameters[4].Value = model.SignedEndTime;
			parameters[5].Value = model.LinkmanName;
			parameters[6].Value = model.Position;
			parameters[7].Value = model.LinkmanPhone;
			parameters[8].Value = model.Email;
			parameters[9].Value = model.Qq;
			parameters[10].Value = model.Remark;
			parameters[11].Value = model.ManufacturersId;
			parameters[12].Value = model.Account;
			parameters[13].Value = model.Password;
			parameters[14].Value = model.BankAccountName;
			parameters[15].Value = model.BankName;
			parameters[16].Value = model.BankAccount;
			parameters[17].Value = model.InvoiceTitle;
			parameters[18].Value = model.TaxpayerCode;
			// CreateTime, like the other dates here except BindDisMemberTime, is bound exactly as
			// the model holds it, with no mapping to NULL.
			parameters[19].Value = model.CreateTime;
			parameters[20].Value = model.Release;
			parameters[21].Value = model.IsBan;
			parameters[22].Value = model.CustomerName;
			parameters[23].Value = model.AttributionAreaId;
			parameters[24].Value = model.LevelId;
			parameters[25].Value = model.WarehouseId;
			parameters[26].Value = model.Deposit;
			parameters[27].Value = model.StaffId;
			parameters[28].Value = model.StaffCommissionerId;
			parameters[29].Value = model.IsMultiLevel;
			parameters[30].Value = model.LevelNum;
			parameters[31].Value = model.ParentId;
			parameters[32].Value = model.Parent;
			parameters[33].Value = model.CustomeCode;
			parameters[34].Value = model.AccountType;
			parameters[35].Value = model.LogisticsCompanys;
			parameters[36].Value = model.PaymentMethod;
			parameters[37].Value = model.PayMethod;
			parameters[38].Value = model.DistributionMemberId;
			parameters[39].Value = model.Province;
			parameters[40].Value = model.City;
			parameters[41].Value = model.Area;
			parameters[42].Value = model.Address;
			parameters[43].Value = model.Zipcode;
			parameters[44].Value = model.HeadImg;
			parameters[45].Value = model.OldStaffId;
			parameters[46].Value = model.BindStaffTime;
			parameters[47].Value = model.IsStaffRead;
			parameters[48].Value = model.StaffAccount;
			// Any BindDisMemberTime earlier than TimeHelper.SqlMinTime, such as an unassigned
			// DateTime.MinValue, is replaced by TimeHelper.SqlMinTime, so the bound value is never
			// below that bound.
			parameters[49].Value = model.BindDisMemberTime < TimeHelper.SqlMinTime ? TimeHelper.SqlMinTime : model.BindDisMemberTime;
			parameters[50].Value = model.TotalPoint;
			parameters[51].Value = model.SurplusPoint;
			parameters[52].Value = model.IsReadAgreement;
			parameters[53].Value = model.MainBusiness;
			parameters[54].Value = model.IsCooperation;
			parameters[55].Value = model.Source;
			parameters[56].Value = model.PersonalId;
			parameters[57].Value = model.HouseId;
			parameters[58].Value = model.SubName;
			parameters[59].Value = model.CustomerNo;
			parameters[60].Value = model.IsConnectSupplier;
			parameters[61].Value = model.IsOrderNoAudit;
			parameters[62].Value = model.IsProductNoAudit;

			// The insert counts as a success when the helper reports more than zero affected rows.
			if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
			{
			         return true;
			}
			else
			{
				return false;	
			}										
			}
			catch (Exception ex)
			{
				// The exception is logged and then thrown again, so a failed insert reaches the
				// caller as an exception rather than as false; callers must catch it.
				ExceptionHandler.HandleException(ex);
				throw ex;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CustomerData model)
		{
			return Update(model, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CustomerData model, SqlTransaction tran)
		{
			try
			{
					
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update CustomerData set ");
				// Setting Id to @Id changes nothing because the WHERE matches on the same value.
				// CreateTime is not in the list, so the stored creation time survives every
				// update.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" CompanyPhone = @CompanyPhone , ");
				strSql.Append(" Fax = @Fax , ");
				strSql.Append(" SignedBeginTime = @SignedBeginTime , ");
				strSql.Append(" SignedEndTime = @SignedEndTime , ");
				strSql.Append(" LinkmanName = @LinkmanName , ");
				strSql.Append(" Position = @Position , ");
				strSql.Append(" LinkmanPhone = @LinkmanPhone , ");
				strSql.Append(" Email = @Email , ");
				strSql.Append(" Qq = @Qq , ");
				strSql.Append(" Remark = @Remark , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" Account = @Account , ");
				strSql.Append(" Password = @Password , ");
				strSql.Append(" BankAccountName = @BankAccountName , ");
				strSql.Append(" BankName = @BankName , ");
				strSql.Append(" BankAccount = @BankAccount , ");
				strSql.Append(" InvoiceTitle = @InvoiceTitle , ");
				strSql.Append(" TaxpayerCode = @TaxpayerCode , ");
				strSql.Append(" Release = @Release , ");
				strSql.Append(" IsBan = @IsBan , ");
				strSql.Append(" CustomerName = @CustomerName , ");
				strSql.Append(" AttributionAreaId = @AttributionAreaId , ");
				strSql.Append(" LevelId = @LevelId , ");
				strSql.Append(" WarehouseId = @WarehouseId , ");
				strSql.Append(" Deposit = @Deposit , ");
				strSql.Append(" StaffId = @StaffId , ");
				strSql.Append(" StaffCommissionerId = @StaffCommissionerId , ");
				strSql.Append(" IsMultiLevel = @IsMultiLevel , ");
				strSql.Append(" LevelNum = @LevelNum , ");
				strSql.Append(" ParentId = @ParentId , ");
				strSql.Append(" Parent = @Parent , ");
				strSql.Append(" CustomeCode = @CustomeCode , ");
				strSql.Append(" AccountType = @AccountType , ");
				strSql.Append(" LogisticsCompanys = @LogisticsCompanys , ");
				strSql.Append(" PaymentMethod = @PaymentMethod , ");
				strSql.Append(" PayMethod = @PayMethod , ");
				strSql.Append(" DistributionMemberId = @DistributionMemberId , ");
				strSql.Append(" Province = @Province , ");
				strSql.Append(" City = @City , ");
				strSql.Append(" Area = @Area , ");
				strSql.Append(" Address = @Address , ");
                strSql.Append(" Zipcode = @Zipcode ,  ");
                strSql.Append(" HeadImg = @HeadImg, ");
				strSql.Append(" OldStaffId = @OldStaffId , ");
				strSql.Append(" BindStaffTime = @BindStaffTime, ");
				strSql.Append(" BindDisMemberTime = @BindDisMemberTime, ");
				strSql.Append(" IsStaffRead = @IsStaffRead, ");
				strSql.Append(" StaffAccount = @StaffAccount, ");
                strSql.Append(" TotalPoint = @TotalPoint , ");
				strSql.Append(" SurplusPoint = @SurplusPoint , ");
				strSql.Append(" IsReadAgreement = @IsReadAgreement , ");
				strSql.Append(" MainBusiness = @MainBusiness , ");
                strSql.Append(" IsCooperation = @IsCooperation, ");
                strSql.Append(" Source = @Source,  ");
                strSql.Append(" PersonalId = @PersonalId,  ");
                strSql.Append(" HouseId = @HouseId , ");
				strSql.Append(" SubName = @SubName , ");
				strSql.Append(" CustomerNo = @CustomerNo , ");
				strSql.Append(" IsConnectSupplier = @IsConnectSupplier , ");
				strSql.Append(" IsOrderNoAudit = @IsOrderNoAudit , ");
				strSql.Append(" IsProductNoAudit = @IsProductNoAudit  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				
                    // This array has 62 entries because CreateTime has none. It also lists
                    // BindDisMemberTime before IsStaffRead and StaffAccount, unlike Add, so the
                    // values below must follow this array's order and not Add's.
                    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CompanyPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@Fax", SqlDbType.NVarChar,50),
					new SqlParameter("@SignedBeginTime", SqlDbType.DateTime),
					new SqlParameter("@SignedEndTime", SqlDbType.DateTime),
					new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
					new SqlParameter("@Position", SqlDbType.NVarChar,50),
					new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,100),
					new SqlParameter("@Qq", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Account", SqlDbType.NVarChar,50),
					new SqlParameter("@Password", SqlDbType.NVarChar,50),
					new SqlParameter("@BankAccountName", SqlDbType.NVarChar,50),
					new SqlParameter("@BankName", SqlDbType.NVarChar,50),
					new SqlParameter("@BankAccount", SqlDbType.NVarChar,50),
					new SqlParameter("@InvoiceTitle", SqlDbType.NVarChar,200),
					new SqlParameter("@TaxpayerCode", SqlDbType.NVarChar,50),					
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsBan", SqlDbType.Bit,1),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@AttributionAreaId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@WarehouseId", SqlDbType.BigInt,8),
					new SqlParameter("@Deposit", SqlDbType.Money,8),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StaffCommissionerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsMultiLevel", SqlDbType.Bit,1),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@CustomeCode", SqlDbType.NVarChar,50),
					new SqlParameter("@AccountType", SqlDbType.Int,4),
					new SqlParameter("@LogisticsCompanys", SqlDbType.NVarChar,-1),
					new SqlParameter("@PaymentMethod", SqlDbType.Int,4),
					new SqlParameter("@PayMethod", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DistributionMemberId", SqlDbType.BigInt,8),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar,200),
					new SqlParameter("@Zipcode", SqlDbType.NVarChar,50),
					new SqlParameter("@HeadImg", SqlDbType.NVarChar,50),
					new SqlParameter("@OldStaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BindStaffTime", SqlDbType.DateTime),
					new SqlParameter("@BindDisMemberTime", SqlDbType.DateTime),
					new SqlParameter("@IsStaffRead", SqlDbType.Bit,1),
					new SqlParameter("@StaffAccount", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalPoint", SqlDbType.Int,4),
					new SqlParameter("@SurplusPoint", SqlDbType.Int,4),
					new SqlParameter("@IsReadAgreement", SqlDbType.Bit,1),
					new SqlParameter("@MainBusiness", SqlDbType.NVarChar,200),
					new SqlParameter("@IsCooperation", SqlDbType.Bit,1),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@PersonalId", SqlDbType.NVarChar,50),
					new SqlParameter("@HouseId", SqlDbType.NVarChar,50),
					new SqlParameter("@SubName", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerNo", SqlDbType.NVarChar,50),
					new SqlParameter("@IsConnectSupplier", SqlDbType.Bit,1),
					new SqlParameter("@IsOrderNoAudit", SqlDbType.Bit,1),
					new SqlParameter("@IsProductNoAudit", SqlDbType.Bit,1)};
					parameters[0].Value = model.Id;
					parameters[1].Value = model.CompanyPhone;
					parameters[2].Value = model.Fax;
					parameters[3].Value = model.SignedBeginTime;
					parameters[4].Value = model.SignedEndTime;
					parameters[5].Value = model.LinkmanName;
					parameters[6].Value = model.Position;
					parameters[7].Value = model.LinkmanPhone;
					parameters[8].Value = model.Email;
					parameters[9].Value = model.Qq;
					parameters[10].Value = model.Remark;
					parameters[11].Value = model.ManufacturersId;
					parameters[12].Value = model.Account;
					parameters[13].Value = model.Password;
					parameters[14].Value = model.BankAccountName;
					parameters[15].Value = model.BankName;
					parameters[16].Value = model.BankAccount;
					parameters[17].Value = model.InvoiceTitle;
					parameters[18].Value = model.TaxpayerCode;
					// From here the indexes run one lower than in Add because CreateTime has no
					// entry. For example, Release is index 20 in Add and 19 here.
					parameters[19].Value = model.Release;
					parameters[20].Value = model.IsBan;
					parameters[21].Value = model.CustomerName;
					parameters[22].Value = model.AttributionAreaId;
					parameters[23].Value = model.LevelId;
					parameters[24].Value = model.WarehouseId;
					parameters[25].Value = model.Deposit;
					parameters[26].Value = model.StaffId;
					parameters[27].Value = model.StaffCommissionerId;
					parameters[28].Value = model.IsMultiLevel;
					parameters[29].Value = model.LevelNum;
					parameters[30].Value = model.ParentId;
					parameters[31].Value = model.Parent;
					parameters[32].Value = model.CustomeCode;
					parameters[33].Value = model.AccountType;
					parameters[34].Value = model.LogisticsCompanys;
					parameters[35].Value = model.PaymentMethod;
					parameters[36].Value = model.PayMethod;
					parameters[37].Value = model.DistributionMemberId;
					parameters[38].Value = model.Province;
					parameters[39].Value = model.City;
					parameters[40].Value = model.Area;
					parameters[41].Value = model.Address;
					parameters[42].Value = model.Zipcode;
					parameters[43].Value = model.HeadImg;
					parameters[44].Value = model.OldStaffId;
					parameters[45].Value = model.BindStaffTime;
					// BindDisMemberTime gets the same lower bound as in Add: a value earlier than
					// TimeHelper.SqlMinTime is stored as TimeHelper.SqlMinTime.
					parameters[46].Value = model.BindDisMemberTime < TimeHelper.SqlMinTime ? TimeHelper.SqlMinTime : model.BindDisMemberTime;
					parameters[47].Value = model.IsStaffRead;
					parameters[48].Value = model.StaffAccount;
					parameters[49].Value = model.TotalPoint;
					parameters[50].Value = model.SurplusPoint;
					parameters[51].Value = model.IsReadAgreement;
					parameters[52].Value = model.MainBusiness;
					parameters[53].Value = model.IsCooperation;
					parameters[54].Value = model.Source;
					parameters[55].Value = model.PersonalId;
					parameters[56].Value = model.HouseId;
					parameters[57].Value = model.SubName;
					parameters[58].Value = model.CustomerNo;
					parameters[59].Value = model.IsConnectSupplier;
					parameters[60].Value = model.IsOrderNoAudit;
					parameters[61].Value = model.IsProductNoAudit;

					// The result is true only when at least one row with model.Id was changed, so
					// a model whose Id is not in the table gives false.
					if (this.ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
               ExceptionHandler.HandleException(ex);
				// As in Add, the exception is logged and rethrown rather than turned into false.
				throw ex;
            }

		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return Update(setAttSql, where, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
                // Both fragments are inserted as written, so setAttSql must be a complete
                // assignment list and where a real condition. An empty where leaves a bare WHERE,
                // which fails, and this overload then returns false instead of rethrowing.
                string sql = string.Format("UPDATE CustomerData  SET {0} WHERE {1}", setAttSql, where);

                // An empty parameter array is passed because all values must already be written as
                // SQL literals inside the two fragments.
                if (this.ExecuteSqlTran(tran, sql, new SqlParameter[0]) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{                
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return Delete(Id,null);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			try
			{
				
				StringBuilder strSql=new StringBuilder();
								strSql.Append("delete from CustomerData ");
				// Only the row with this Id is removed. The method returns false when no row
				// matched and also when the delete threw.
				strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			if (this.ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
			{
			return true;
			}
			else
			{
				return false;	
			}
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleException(ex);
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CustomerData ");
                // ids is spliced into a literal IN list, so each Guid must be a quoted SQL string
                // separated by commas, for example '<guid1>','<guid2>'. An empty ids gives in (),
                // which fails, and the method returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

                if (this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }

        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CustomerData ");
                // This method has no empty check, so where must be a real condition. An empty
                // condition fails, and the catch returns 0, the same result as when nothing
                // matched.
                strSql.Append(string.Format(@" where {0} ", where));

                // The helper's result is returned unchanged, so callers receive it as the number
                // of rows removed.
                return this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }

        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CustomerData GetModel(Guid Id)
		{
			
			try
			{
				
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select *");			
				strSql.Append("  from CustomerData ");
				strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			
			// The model is built before the query runs but is returned only when a row exists;
			// otherwise the method falls through to return null.
			BraveRel.Model.CustomerData model=new BraveRel.Model.CustomerData();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
												// Only the first row is read. A NULL column has an
												// empty string form, and the != "" tests use that to
												// leave such properties at their defaults instead of
												// parsing empty text.
												if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
																// Text columns are copied without a check, so a NULL
																// value becomes an empty string rather than null.
																model.CompanyPhone=ds.Tables[0].Rows[0]["CompanyPhone"].ToString();
																model.Fax=ds.Tables[0].Rows[0]["Fax"].ToString();
																if(ds.Tables[0].Rows[0]["SignedBeginTime"].ToString()!="")
				{
					model.SignedBeginTime= DateTime.Parse(ds.Tables[0].Rows[0]["SignedBeginTime"].ToString());
				}
																if(ds.Tables[0].Rows[0]["SignedEndTime"].ToString()!="")
				{
					model.SignedEndTime= DateTime.Parse(ds.Tables[0].Rows[0]["SignedEndTime"].ToString());
				}
																model.LinkmanName=ds.Tables[0].Rows[0]["LinkmanName"].ToString();
																model.Position=ds.Tables[0].Rows[0]["Position"].ToString();
																model.LinkmanPhone=ds.Tables[0].Rows[0]["LinkmanPhone"].ToString();
																model.Email=ds.Tables[0].Rows[0]["Email"].ToString();
																model.Qq=ds.Tables[0].Rows[0]["Qq"].ToString();
																model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
																model.Account=ds.Tables[0].Rows[0]["Account"].ToString();
																model.Password=ds.Tables[0].Rows[0]["Password"].ToString();
																model.BankAccountName=ds.Tables[0].Rows[0]["BankAccountName"].ToString();
																model.BankName=ds.Tables[0].Rows[0]["BankName"].ToString();
																model.BankAccount=ds.Tables[0].Rows[0]["BankAccount"].ToString();
																model.InvoiceTitle=ds.Tables[0].Rows[0]["InvoiceTitle"].ToString();
																model.TaxpayerCode=ds.Tables[0].Rows[0]["TaxpayerCode"].ToString();
																if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime= DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
																if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					// Only "1" or a case-insensitive "true" sets true, and any other non-empty
					// text sets false. A bit column reads back as "True" or "False", so it is
					// caught by the ToLower test.
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
																if(ds.Tables[0].Rows[0]["IsBan"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["IsBan"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsBan"].ToString().ToLower()=="true"))
					{
					model.IsBan=true;
					}
					else
					{
						model.IsBan=false;
					}
				}
																model.CustomerName=ds.Tables[0].Rows[0]["CustomerName"].ToString();
																if(ds.Tables[0].Rows[0]["AttributionAreaId"].ToString()!="")
				{
					model.AttributionAreaId= long.Parse(ds.Tables[0].Rows[0]["AttributionAreaId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["LevelId"].ToString()!="")
				{
					model.LevelId= long.Parse(ds.Tables[0].Rows[0]["LevelId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["WarehouseId"].ToString()!="")
				{
					model.WarehouseId= long.Parse(ds.Tables[0].Rows[0]["WarehouseId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["Deposit"].ToString()!="")
				{
					// Deposit is parsed from its string form with decimal.Parse, so the culture
					// that produced the text must also read it back.
					model.Deposit= decimal.Parse(ds.Tables[0].Rows[0]["Deposit"].ToString());
				}
																if(ds.Tables[0].Rows[0]["StaffId"].ToString()!="")
				{
					model.StaffId= Guid.Parse(ds.Tables[0].Rows[0]["StaffId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["StaffCommissionerId"].ToString()!="")
				{
					model.StaffCommissionerId= Guid.Parse(ds.Tables[0].Rows[0]["StaffCommissionerId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["IsMultiLevel"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["IsMultiLevel"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsMultiLevel"].ToString().ToLower()=="true"))
					{
					model.IsMultiLevel=true;
					}
					else
					{
						model.IsMultiLevel=false;
					}
				}
																if(ds.Tables[0].Rows[0]["LevelNum"].ToString()!="")
				{
					model.LevelNum= int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
				}
																if(ds.Tables[0].Rows[0]["ParentId"].ToString()!="")
				{
					model.ParentId= Guid.Parse(ds.Tables[0].Rows[0]["ParentId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["Parent"].ToString()!="")
				{
					model.Parent= long.Parse(ds.Tables[0].Rows[0]["Parent"].ToString());
				}
																model.CustomeCode=ds.Tables[0].Rows[0]["CustomeCode"].ToString();
																if(ds.Tables[0].Rows[0]["AccountType"].ToString()!="")
				{
					model.AccountType= int.Parse(ds.Tables[0].Rows[0]["AccountType"].ToString());
				}
																model.LogisticsCompanys=ds.Tables[0].Rows[0]["LogisticsCompanys"].ToString();
																if(ds.Tables[0].Rows[0]["PaymentMethod"].ToString()!="")
				{
					model.PaymentMethod= int.Parse(ds.Tables[0].Rows[0]["PaymentMethod"].ToString());
				}
																if(ds.Tables[0].Rows[0]["PayMethod"].ToString()!="")
				{
					model.PayMethod= Guid.Parse(ds.Tables[0].Rows[0]["PayMethod"].ToString());
				}
																if(ds.Tables[0].Rows[0]["DistributionMemberId"].ToString()!="")
				{
					model.DistributionMemberId= long.Parse(ds.Tables[0].Rows[0]["DistributionMemberId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["Province"].ToString()!="")
				{
					model.Province= int.Parse(ds.Tables[0].Rows[0]["Province"].ToString());
				}
																if(ds.Tables[0].Rows[0]["City"].ToString()!="")
				{
					model.City= int.Parse(ds.Tables[0].Rows[0]["City"].ToString());
				}
																if(ds.Tables[0].Rows[0]["Area"].ToString()!="")
				{
					model.Area= int.Parse(ds.Tables[0].Rows[0]["Area"].ToString());
				}
																model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
																model.Zipcode=ds.Tables[0].Rows[0]["Zipcode"].ToString();
                // The Columns.Contains checks let these properties load only when the result has
                // the column, and otherwise they keep the model's defaults. Columns read without
                // such a check, like TotalPoint below, make the indexer throw if they are missing;
                // the catch then turns the whole call into null.
                if (ds.Tables[0].Columns.Contains("HeadImg"))
                {
                    model.HeadImg = ds.Tables[0].Rows[0]["HeadImg"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("OldStaffId"))
                {
                    if (ds.Tables[0].Rows[0]["OldStaffId"].ToString() != "")
                    {
                        model.OldStaffId = Guid.Parse(ds.Tables[0].Rows[0]["OldStaffId"].ToString());
                    }
                }
                if (ds.Tables[0].Columns.Contains("BindStaffTime"))
                {
                    if (ds.Tables[0].Rows[0]["BindStaffTime"].ToString() != "")
                    {
                        model.BindStaffTime = DateTime.Parse(ds.Tables[0].Rows[0]["BindStaffTime"].ToString());
                    }
                }
                if (ds.Tables[0].Columns.Contains("BindDisMemberTime"))
                {
                    if (ds.Tables[0].Rows[0]["BindDisMemberTime"].ToString() != "")
                    {
                        model.BindDisMemberTime = DateTime.Parse(ds.Tables[0].Rows[0]["BindDisMemberTime"].ToString());
                    }
                }
                if (ds.Tables[0].Columns.Contains("IsStaffRead"))
                {
                    if (ds.Tables[0].Rows[0]["IsStaffRead"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsStaffRead"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsStaffRead"].ToString().ToLower() == "true"))
                        {
                            model.IsStaffRead = true;
                        }
                        else
                        {
                            model.IsStaffRead = false;
                        }
                    }
                }
                if (ds.Tables[0].Columns.Contains("StaffAccount"))
                {
                    if (ds.Tables[0].Rows[0]["StaffAccount"].ToString() != "")
                    {
                        model.StaffAccount = Guid.Parse(ds.Tables[0].Rows[0]["StaffAccount"].ToString());
                    }
                }
                if (ds.Tables[0].Rows[0]["TotalPoint"].ToString() != "")
                {
                    model.TotalPoint = int.Parse(ds.Tables[0].Rows[0]["TotalPoint"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SurplusPoint"].ToString() != "")
                {
                    model.SurplusPoint = int.Parse(ds.Tables[0].Rows[0]["SurplusPoint"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsReadAgreement"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsReadAgreement"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsReadAgreement"].ToString().ToLower() == "true"))
                    {
                        model.IsReadAgreement = true;
                    }
                    else
                    {
                        model.IsReadAgreement = false;
                    }
                }
                model.MainBusiness = ds.Tables[0].Rows[0]["MainBusiness"].ToString();
                if (ds.Tables[0].Rows[0]["IsCooperation"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsCooperation"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsCooperation"].ToString().ToLower() == "true"))
                    {
                        model.IsCooperation = true;
                    }
                    else
                    {
                        model.IsCooperation = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["Source"].ToString() != "")
                {
                    // Source is converted with Transform.TransInt32, unlike the other int columns,
                    // which use int.Parse.
                    model.Source = Transform.TransInt32(ds.Tables[0].Rows[0]["Source"].ToString());
                }
                // If the PersonalId or HouseId column is absent from the result, the property
                // keeps whatever value the model had on construction.
                if (ds.Tables[0].Columns.Contains("PersonalId"))
                {
                    model.PersonalId = ds.Tables[0].Rows[0]["PersonalId"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("HouseId"))
                {
                    model.HouseId = ds.Tables[0].Rows[0]["HouseId"].ToString();
                }
                model.SubName = ds.Tables[0].Rows[0]["SubName"].ToString();
                model.CustomerNo = ds.Tables[0].Rows[0]["CustomerNo"].ToString();
                if (ds.Tables[0].Rows[0]["IsConnectSupplier"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsConnectSupplier"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsConnectSupplier"].ToString().ToLower() == "true"))
                    {
                        model.IsConnectSupplier = true;
                    }
                    else
                    {
                        model.IsConnectSupplier = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsOrderNoAudit"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsOrderNoAudit"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOrderNoAudit"].ToString().ToLower() == "true"))
                    {
                        model.IsOrderNoAudit = true;
                    }
                    else
                    {
                        model.IsOrderNoAudit = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsProductNoAudit"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsProductNoAudit"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsProductNoAudit"].ToString().ToLower() == "true"))
                    {
                        model.IsProductNoAudit = true;
                    }
                    else
                    {
                        model.IsProductNoAudit = false;
                    }
                }

                return model;

			}
			// This line is reached only when the query returned no row. Because the catch also
			// returns null, callers cannot tell a missing customer from a failed query.
			return null;
			}

			catch (Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return null;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			
			try
			{
				
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM CustomerData ");
				// A blank strWhere returns the whole table, and a null strWhere lands in the
				// catch, which returns null.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return Query(strSql.ToString()).Tables[0];

			}
			catch (Exception ex)
			{
			   ExceptionHandler.HandleException(ex);
			   return null;
            }


		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less means no limit. For example, top 10, fileNames
                // "Id,CustomerName", an empty strWhere and orderBy "CreateTime desc" build: select
                // top 10 Id,CustomerName FROM  CustomerData  order by CreateTime desc.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  CustomerData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
                // ORDER BY is always appended, so an empty orderBy breaks the statement and the
                // method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];

			}
			catch (Exception ex)
			{
			   ExceptionHandler.HandleException(ex);
			   return null;
            }


		}


		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			
			try
            {
                // The inherited GetListByPager pages over all columns. The catch sets Counts to 0
                // because the out parameter must be assigned even when null is returned.
                return GetListByPager("CustomerData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			
			try
            {
                // This overload is the same as the previous one except that fldName limits the
                // selected columns.
                return GetListByPager("CustomerData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


		#endregion  BasicMethod
	}
}
