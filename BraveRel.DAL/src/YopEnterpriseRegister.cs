/*
 * Reads and writes rows of the YopEnterpriseRegister table through the matching model class, and
 * reads one row of the YopConfig table into a YopConfigModel. Each method builds a SQL string and,
 * where its values come from a model or a Guid, fills SqlParameter values. It then passes the text
 * to query or execute helpers inherited from BaseDal. Overloads without a SqlTransaction forward
 * null to the overload that takes one, so both paths run the same statement. Every method catches
 * any exception, hands it to ExceptionHandler.HandleException and then returns false, 0 or null,
 * so callers see a failure and an empty result the same way. Several overloads put caller text
 * (where clauses, set lists, id lists, column names, order by) straight into the statement, so
 * that text must already be valid SQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:YopEnterpriseRegister
	/// </summary>
	public partial class YopEnterpriseRegister:BaseDal
	{
        /// <summary>
        /// The parameterless constructor hands null to BaseDal as the database name, and the other
        /// forwards dbname. Which database each instance works against is decided inside BaseDal.
        /// </summary>
        public YopEnterpriseRegister() : base(null) { }
        public YopEnterpriseRegister(string dbname) : base(dbname) { }
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid YopId)
		{
			// Counts rows whose key equals YopId through a parameterized query and lets the
			// inherited Exists overload turn that statement into the bool. The uniqueidentifier
			// parameter is declared with size 16, the byte length of a Guid. If an exception
			// occurs, the result after HandleException is false, the same as when no row matches.
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from YopEnterpriseRegister");
                strSql.Append(" where ");
                strSql.Append(" YopId = @YopId  ");
                SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = YopId;

                return Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
        /// 是否存在记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The caller's condition is added after " where " only when it is non-blank, so "" or
            // "   " counts the whole table. A null where throws at Trim and ends in the catch with
            // false. For example, where = "RegisterType = 2" gives "select count(1) from
            // YopEnterpriseRegister where RegisterType = 2".
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from YopEnterpriseRegister");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Null is passed for the parameters because the condition is raw text, so it must
                // carry its own literal values and contain no @ placeholders.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.YopEnterpriseRegister model)
		{
			// Forwards a null transaction, so a plain insert runs through the same code as a
			// transactional one.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.YopEnterpriseRegister model, SqlTransaction tran)
		{
			// Inserts all 40 columns in one statement. The column list, the value list, the
			// parameters array and the index-based assignments from 0 to 39 all follow the same
			// order. Adding, removing or moving a column therefore means changing all four places
			// together, or values land in the wrong columns.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into YopEnterpriseRegister(");
				strSql.Append("YopId,ManufacturesId,RequestNo,ParentMerchantNo,MerFullName,MerShortName,MerCertType,MerCertNo,LegalName,LegalIdCard,MerLegalPhone,MerLegalEmail,MerLevel1No,MerLevel2No,MerProvince,MerCity,MerDistrict,MerAddress,MerContactName,MerContactPhone,MerContactEmail,TaxRegistCert,AccountLicense,OrgCode,IsOrgCodeLong,OrgCodeExpiry,MerScope,CardNo,HeadBankCode,BankCode,BankProvince,BankCity,ProductInfo,FileInfo,BusinessFunction,NotifyUrl,MerAuthorizeType,RegisterType,Sf_OneKeyPay,Sf_BankPay)");
				strSql.Append(" values (");
				strSql.Append("@YopId,@ManufacturesId,@RequestNo,@ParentMerchantNo,@MerFullName,@MerShortName,@MerCertType,@MerCertNo,@LegalName,@LegalIdCard,@MerLegalPhone,@MerLegalEmail,@MerLevel1No,@MerLevel2No,@MerProvince,@MerCity,@MerDistrict,@MerAddress,@MerContactName,@MerContactPhone,@MerContactEmail,@TaxRegistCert,@AccountLicense,@OrgCode,@IsOrgCodeLong,@OrgCodeExpiry,@MerScope,@CardNo,@HeadBankCode,@BankCode,@BankProvince,@BankCity,@ProductInfo,@FileInfo,@BusinessFunction,@NotifyUrl,@MerAuthorizeType,@RegisterType,@Sf_OneKeyPay,@Sf_BankPay)");
				strSql.Append(" ");
				// Each SqlParameter fixes the SQL type and size. The NVarChar sizes cap string
				// lengths, for example RequestNo at 64 and FileInfo at 4000. OrgCodeExpiry is a
				// SQL date, so no time of day from the model value is stored. RegisterType is a
				// bigint and the two Sf_ flags are bits.
				SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturesId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RequestNo", SqlDbType.NVarChar,64),
					new SqlParameter("@ParentMerchantNo", SqlDbType.NVarChar,64),
					new SqlParameter("@MerFullName", SqlDbType.NVarChar,256),
					new SqlParameter("@MerShortName", SqlDbType.NVarChar,256),
					new SqlParameter("@MerCertType", SqlDbType.NVarChar,64),
					new SqlParameter("@MerCertNo", SqlDbType.NVarChar,128),
					new SqlParameter("@LegalName", SqlDbType.NVarChar,128),
					new SqlParameter("@LegalIdCard", SqlDbType.NVarChar,128),
					new SqlParameter("@MerLegalPhone", SqlDbType.NVarChar,128),
					new SqlParameter("@MerLegalEmail", SqlDbType.NVarChar,128),
					new SqlParameter("@MerLevel1No", SqlDbType.NVarChar,32),
					new SqlParameter("@MerLevel2No", SqlDbType.NVarChar,32),
					new SqlParameter("@MerProvince", SqlDbType.NVarChar,32),
					new SqlParameter("@MerCity", SqlDbType.NVarChar,32),
					new SqlParameter("@MerDistrict", SqlDbType.NVarChar,32),
					new SqlParameter("@MerAddress", SqlDbType.NVarChar,512),
					new SqlParameter("@MerContactName", SqlDbType.NVarChar,64),
					new SqlParameter("@MerContactPhone", SqlDbType.NVarChar,128),
					new SqlParameter("@MerContactEmail", SqlDbType.NVarChar,128),
					new SqlParameter("@TaxRegistCert", SqlDbType.NVarChar,256),
					new SqlParameter("@AccountLicense", SqlDbType.NVarChar,64),
					new SqlParameter("@OrgCode", SqlDbType.NVarChar,256),
					new SqlParameter("@IsOrgCodeLong", SqlDbType.NVarChar,10),
					new SqlParameter("@OrgCodeExpiry", SqlDbType.Date,3),
					new SqlParameter("@MerScope", SqlDbType.NVarChar,50),
					new SqlParameter("@CardNo", SqlDbType.NVarChar,128),
					new SqlParameter("@HeadBankCode", SqlDbType.NVarChar,256),
					new SqlParameter("@BankCode", SqlDbType.NVarChar,256),
					new SqlParameter("@BankProvince", SqlDbType.NVarChar,32),
					new SqlParameter("@BankCity", SqlDbType.NVarChar,32),
					new SqlParameter("@ProductInfo", SqlDbType.NVarChar,2048),
					new SqlParameter("@FileInfo", SqlDbType.NVarChar, 4000),
					new SqlParameter("@BusinessFunction", SqlDbType.NVarChar, 1000),
					new SqlParameter("@NotifyUrl", SqlDbType.NVarChar,128),
					new SqlParameter("@MerAuthorizeType", SqlDbType.NVarChar,32),
					new SqlParameter("@RegisterType", SqlDbType.BigInt,8),
                    new SqlParameter("@Sf_OneKeyPay", SqlDbType.Bit,1),
                    new SqlParameter("@Sf_BankPay", SqlDbType.Bit,1)};
				parameters[0].Value = model.YopId;
				parameters[1].Value = model.ManufacturesId;
				// String fields that are null are sent as empty strings, so the table receives ''
				// rather than NULL for them. The Guid, date, number and bit fields are assigned as
				// the model holds them.
				parameters[2].Value = model.RequestNo == null ? "" : model.RequestNo;
				parameters[3].Value = model.ParentMerchantNo == null ? "" : model.ParentMerchantNo;
				parameters[4].Value = model.MerFullName == null ? "" : model.MerFullName;
				parameters[5].Value = model.MerShortName == null ? "" : model.MerShortName;
				parameters[6].Value = model.MerCertType == null ? "" : model.MerCertType;
				parameters[7].Value = model.MerCertNo == null ? "" : model.MerCertNo;
				parameters[8].Value = model.LegalName == null ? "" : model.LegalName;
				parameters[9].Value = model.LegalIdCard == null ? "" : model.LegalIdCard;
				parameters[10].Value = model.MerLegalPhone == null ? "" : model.MerLegalPhone;
				parameters[11].Value = model.MerLegalEmail == null ? "" : model.MerLegalEmail;
				parameters[12].Value = model.MerLevel1No == null ? "" : model.MerLevel1No;
				parameters[13].Value = model.MerLevel2No == null ? "" : model.MerLevel2No;
				parameters[14].Value = model.MerProvince == null ? "" : model.MerProvince;
				parameters[15].Value = model.MerCity == null ? "" : model.MerCity;
				parameters[16].Value = model.MerDistrict == null ? "" : model.MerDistrict;
				parameters[17].Value = model.MerAddress == null ? "" : model.MerAddress;
				parameters[18].Value = model.MerContactName == null ? "" : model.MerContactName;
				parameters[19].Value = model.MerContactPhone == null ? "" : model.MerContactPhone;
				parameters[20].Value = model.MerContactEmail == null ? "" : model.MerContactEmail;
				parameters[21].Value = model.TaxRegistCert == null ? "" : model.TaxRegistCert;
				parameters[22].Value = model.AccountLicense == null ? "" : model.AccountLicense;
				parameters[23].Value = model.OrgCode == null ? "" : model.OrgCode;
				// IsOrgCodeLong is stored exactly as given here, while Update lowercases it. So
				// "True" stays "True" on insert but becomes "true" when the same model is later
				// updated.
				parameters[24].Value = model.IsOrgCodeLong == null ? "" : model.IsOrgCodeLong;
				parameters[25].Value = model.OrgCodeExpiry;
				parameters[26].Value = model.MerScope == null ? "" : model.MerScope;
				parameters[27].Value = model.CardNo == null ? "" : model.CardNo;
				parameters[28].Value = model.HeadBankCode == null ? "" : model.HeadBankCode;
				parameters[29].Value = model.BankCode == null ? "" : model.BankCode;
				parameters[30].Value = model.BankProvince == null ? "" : model.BankProvince;
				parameters[31].Value = model.BankCity == null ? "" : model.BankCity;
				// ProductInfo and FileInfo skip the null-to-empty substitution that the
				// surrounding string fields get and are passed exactly as the model holds them.
				parameters[32].Value = model.ProductInfo;
				parameters[33].Value = model.FileInfo;
				parameters[34].Value = model.BusinessFunction == null ? "" : model.BusinessFunction;
				parameters[35].Value = model.NotifyUrl == null ? "" : model.NotifyUrl;
				parameters[36].Value = model.MerAuthorizeType == null ? "" : model.MerAuthorizeType;
				parameters[37].Value = model.RegisterType;
                parameters[38].Value = model.Sf_OneKeyPay;
                parameters[39].Value = model.Sf_BankPay;

                // Success means ExecuteSqlTran returned a value above zero for the insert. Zero,
                // or an exception handled in the catch, yields false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.YopEnterpriseRegister model)
		{
			// Forwards a null transaction to the full Update overload, so both run the same
			// statement.
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.YopEnterpriseRegister model, SqlTransaction tran)
		{
			// Rewrites every column of the row whose YopId matches. YopId is both set and used in
			// the where clause from the same parameter, so the key itself never changes. A model
			// whose YopId matches no row updates nothing and returns false.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update YopEnterpriseRegister set ");
				strSql.Append(" YopId = @YopId , ");
				strSql.Append(" ManufacturesId = @ManufacturesId , ");
				strSql.Append(" RequestNo = @RequestNo , ");
				strSql.Append(" ParentMerchantNo = @ParentMerchantNo , ");
				strSql.Append(" MerFullName = @MerFullName , ");
				strSql.Append(" MerShortName = @MerShortName , ");
				strSql.Append(" MerCertType = @MerCertType , ");
				strSql.Append(" MerCertNo = @MerCertNo , ");
				strSql.Append(" LegalName = @LegalName , ");
				strSql.Append(" LegalIdCard = @LegalIdCard , ");
				strSql.Append(" MerLegalPhone = @MerLegalPhone , ");
				strSql.Append(" MerLegalEmail = @MerLegalEmail , ");
				strSql.Append(" MerLevel1No = @MerLevel1No , ");
				strSql.Append(" MerLevel2No = @MerLevel2No , ");
				strSql.Append(" MerProvince = @MerProvince , ");
				strSql.Append(" MerCity = @MerCity , ");
				strSql.Append(" MerDistrict = @MerDistrict , ");
				strSql.Append(" MerAddress = @MerAddress , ");
				strSql.Append(" MerContactName = @MerContactName , ");
				strSql.Append(" MerContactPhone = @MerContactPhone , ");
				strSql.Append(" MerContactEmail = @MerContactEmail , ");
				strSql.Append(" TaxRegistCert = @TaxRegistCert , ");
				strSql.Append(" AccountLicense = @AccountLicense , ");
				strSql.Append(" OrgCode = @OrgCode , ");
				strSql.Append(" IsOrgCodeLong = @IsOrgCodeLong , ");
				strSql.Append(" OrgCodeExpiry = @OrgCodeExpiry , ");
				strSql.Append(" MerScope = @MerScope , ");
				strSql.Append(" CardNo = @CardNo , ");
				strSql.Append(" HeadBankCode = @HeadBankCode , ");
				strSql.Append(" BankCode = @BankCode , ");
				strSql.Append(" BankProvince = @BankProvince , ");
				strSql.Append(" BankCity = @BankCity , ");
				strSql.Append(" ProductInfo = @ProductInfo , ");
				strSql.Append(" FileInfo = @FileInfo , ");
				strSql.Append(" BusinessFunction = @BusinessFunction , ");
				strSql.Append(" NotifyUrl = @NotifyUrl , ");
				strSql.Append(" MerAuthorizeType = @MerAuthorizeType , ");
				strSql.Append(" RegisterType = @RegisterType,  ");
                strSql.Append(" Sf_OneKeyPay = @Sf_OneKeyPay,  ");
                strSql.Append(" Sf_BankPay = @Sf_BankPay  ");
				strSql.Append(" where ");
                strSql.Append(" YopId = @YopId  ");
                // This array mirrors the one in Add in order, types and sizes. The assignments
                // below fill it by index, so the order here must match the SET list above only by
                // parameter name, but must match the index numbers exactly.
                SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturesId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RequestNo", SqlDbType.NVarChar,64),
					new SqlParameter("@ParentMerchantNo", SqlDbType.NVarChar,64),
					new SqlParameter("@MerFullName", SqlDbType.NVarChar,256),
					new SqlParameter("@MerShortName", SqlDbType.NVarChar,256),
					new SqlParameter("@MerCertType", SqlDbType.NVarChar,64),
					new SqlParameter("@MerCertNo", SqlDbType.NVarChar,128),
					new SqlParameter("@LegalName", SqlDbType.NVarChar,128),
					new SqlParameter("@LegalIdCard", SqlDbType.NVarChar,128),
					new SqlParameter("@MerLegalPhone", SqlDbType.NVarChar,128),
					new SqlParameter("@MerLegalEmail", SqlDbType.NVarChar,128),
					new SqlParameter("@MerLevel1No", SqlDbType.NVarChar,32),
					new SqlParameter("@MerLevel2No", SqlDbType.NVarChar,32),
					new SqlParameter("@MerProvince", SqlDbType.NVarChar,32),
					new SqlParameter("@MerCity", SqlDbType.NVarChar,32),
					new SqlParameter("@MerDistrict", SqlDbType.NVarChar,32),
					new SqlParameter("@MerAddress", SqlDbType.NVarChar,512),
					new SqlParameter("@MerContactName", SqlDbType.NVarChar,64),
					new SqlParameter("@MerContactPhone", SqlDbType.NVarChar,128),
					new SqlParameter("@MerContactEmail", SqlDbType.NVarChar,128),
					new SqlParameter("@TaxRegistCert", SqlDbType.NVarChar,256),
					new SqlParameter("@AccountLicense", SqlDbType.NVarChar,64),
					new SqlParameter("@OrgCode", SqlDbType.NVarChar,256),
					new SqlParameter("@IsOrgCodeLong", SqlDbType.NVarChar,10),
					new SqlParameter("@OrgCodeExpiry", SqlDbType.Date,3),
					new SqlParameter("@MerScope", SqlDbType.NVarChar,50),
					new SqlParameter("@CardNo", SqlDbType.NVarChar,128),
					new SqlParameter("@HeadBankCode", SqlDbType.NVarChar,256),
					new SqlParameter("@BankCode", SqlDbType.NVarChar,256),
					new SqlParameter("@BankProvince", SqlDbType.NVarChar,32),
					new SqlParameter("@BankCity", SqlDbType.NVarChar,32),
					new SqlParameter("@ProductInfo", SqlDbType.NVarChar,2048),
					new SqlParameter("@FileInfo", SqlDbType.NVarChar, 4000),
					new SqlParameter("@BusinessFunction", SqlDbType.NVarChar, 1000),
					new SqlParameter("@NotifyUrl", SqlDbType.NVarChar,128),
					new SqlParameter("@MerAuthorizeType", SqlDbType.NVarChar,32),
					new SqlParameter("@RegisterType", SqlDbType.BigInt,8),
                    new SqlParameter("@Sf_OneKeyPay", SqlDbType.Bit,1),
                    new SqlParameter("@Sf_BankPay", SqlDbType.Bit,1)
                };
				parameters[0].Value = model.YopId;
				parameters[1].Value = model.ManufacturesId;
				parameters[2].Value = model.RequestNo==null ? "" : model.RequestNo;
				parameters[3].Value = model.ParentMerchantNo == null ? "" : model.ParentMerchantNo;
				parameters[4].Value = model.MerFullName == null ? "" : model.MerFullName;
				parameters[5].Value = model.MerShortName == null ? "" : model.MerShortName;
				parameters[6].Value = model.MerCertType == null ? "" : model.MerCertType;
				parameters[7].Value = model.MerCertNo == null ? "" : model.MerCertNo;
				parameters[8].Value = model.LegalName == null ? "" : model.LegalName;
				parameters[9].Value = model.LegalIdCard == null ? "" : model.LegalIdCard;
				parameters[10].Value = model.MerLegalPhone == null ? "" : model.MerLegalPhone;
				parameters[11].Value = model.MerLegalEmail==null ? "" : model.MerLegalEmail;
				parameters[12].Value = model.MerLevel1No == null ? "" : model.MerLevel1No;
				parameters[13].Value = model.MerLevel2No == null ? "" : model.MerLevel2No;
				parameters[14].Value = model.MerProvince == null ? "" : model.MerProvince;
				parameters[15].Value = model.MerCity == null ? "" : model.MerCity;
				parameters[16].Value = model.MerDistrict == null ? "" : model.MerDistrict;
				parameters[17].Value = model.MerAddress == null ? "" : model.MerAddress;
				parameters[18].Value = model.MerContactName == null ? "" : model.MerContactName;
				parameters[19].Value = model.MerContactPhone == null ? "" : model.MerContactPhone;
				parameters[20].Value = model.MerContactEmail == null ? "" : model.MerContactEmail;
				parameters[21].Value = model.TaxRegistCert == null ? "" : model.TaxRegistCert;
				parameters[22].Value = model.AccountLicense == null ? "" : model.AccountLicense;
				parameters[23].Value = model.OrgCode == null ? "" : model.OrgCode;
				// Unlike Add, IsOrgCodeLong is lowercased before saving, so "TRUE" is written as
				// "true". A null value still becomes an empty string.
				parameters[24].Value = model.IsOrgCodeLong == null ? "" : model.IsOrgCodeLong.ToLower();
				parameters[25].Value = model.OrgCodeExpiry;
				parameters[26].Value = model.MerScope == null ? "" : model.MerScope;
				parameters[27].Value = model.CardNo == null ? "" : model.CardNo;
				parameters[28].Value = model.HeadBankCode == null ? "" : model.HeadBankCode;
				parameters[29].Value = model.BankCode == null ? "" : model.BankCode;
				parameters[30].Value = model.BankProvince == null ? "" : model.BankProvince;
				parameters[31].Value = model.BankCity == null ? "" : model.BankCity;
				// As in Add, these two fields go in without the null-to-empty substitution.
				parameters[32].Value = model.ProductInfo;
				parameters[33].Value = model.FileInfo;
				parameters[34].Value = model.BusinessFunction == null ? "" : model.BusinessFunction;
				parameters[35].Value = model.NotifyUrl == null ? "" : model.NotifyUrl;
				parameters[36].Value = model.MerAuthorizeType == null ? "" : model.MerAuthorizeType;
				parameters[37].Value = model.RegisterType;
                parameters[38].Value = model.Sf_OneKeyPay;
                parameters[39].Value = model.Sf_BankPay;

                // Returns true only when ExecuteSqlTran reports more than zero. An update that
                // matches no YopId therefore gives false, the same as a failure caught below.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 更新一条记录（可更新一个或多个字段）
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards a null transaction to the string-based Update below.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条记录事务（可更新一个或多个字段）
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Joins the caller's set list and condition into one statement with no bound
            // parameters, so both strings must be complete SQL with their own literals. For
            // example, setAttSql = "MerScope = N'x'" and where = "RegisterType = 1" give "UPDATE
            // YopEnterpriseRegister  SET MerScope = N'x' WHERE RegisterType = 1". Every row that
            // matches is changed, and true only means more than zero. Unlike Exists and GetList,
            // there is no blank check that drops the WHERE keyword. An empty where yields invalid
            // SQL, lands in the catch and returns false.
            try
            {
                string sql = string.Format("UPDATE YopEnterpriseRegister  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, sql) > 0)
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
		public virtual bool Delete(Guid YopId)
		{
			// Forwards a null transaction to the keyed Delete below.
			return Delete(YopId, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid YopId, SqlTransaction tran)
		{
			// Deletes by key through a bound uniqueidentifier parameter. False covers both a YopId
			// with no row and a failure handled in the catch.
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from YopEnterpriseRegister ");
                strSql.Append(" where YopId=@YopId ");
                SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = YopId;

                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
		/// Forwards a null transaction to the batch delete below.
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
			// ids is placed inside the IN parentheses as is, so it must already be a
			// comma-separated list of SQL literals, and for Guid keys each item must be a quoted
			// Guid string. An empty ids leaves "in ()", which SQL Server rejects, so the call ends
			// in the catch with false. True means at least one row was deleted, not that every
			// listed id existed.
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from YopEnterpriseRegister ");
                strSql.Append(" where YopId in (" + ids + ")  ");
                int rows = ExecuteSqlTran(tran, strSql.ToString());
                if (rows > 0)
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
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction to the condition-based delete below.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Deletes every row matching the caller's condition and returns the count that
            // ExecuteSqlTran gives back, or 0 after an exception. A result of 0 alone does not
            // tell a failure from a condition that matched nothing.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from YopEnterpriseRegister ");
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                return ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.YopEnterpriseRegister GetModel(Guid YopId)
		{
			
			// Selects the row by key and copies each column into a new model. If no row comes
			// back, or anything throws, the result is null, so callers must check for null before
			// using it.
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select YopId, ManufacturesId, RequestNo, ParentMerchantNo, MerFullName, MerShortName, MerCertType, MerCertNo, LegalName, LegalIdCard, MerLegalPhone, MerLegalEmail, MerLevel1No, MerLevel2No, MerProvince, MerCity, MerDistrict, MerAddress, MerContactName, MerContactPhone, MerContactEmail, TaxRegistCert, AccountLicense, OrgCode, IsOrgCodeLong, OrgCodeExpiry, MerScope, CardNo, HeadBankCode, BankCode, BankProvince, BankCity, ProductInfo, FileInfo, BusinessFunction, NotifyUrl, MerAuthorizeType, RegisterType,Sf_OneKeyPay,Sf_BankPay  ");
                strSql.Append("  from YopEnterpriseRegister ");
                strSql.Append(" where YopId=@YopId ");
                SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = YopId;

                BraveRel.Model.YopEnterpriseRegister model = new BraveRel.Model.YopEnterpriseRegister();
                DataSet ds = Query(strSql.ToString(), parameters);
                // The row count alone decides between a filled model and null. An existing row
                // always yields a model, even if most of its columns are NULL.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A SQL NULL reads as DBNull, whose ToString() is an empty string. The guarded
                    // fields (the Guids, OrgCodeExpiry, RegisterType and the two flags) therefore
                    // keep the new model's default values when their column is NULL, instead of
                    // failing in Parse.
                    if (ds.Tables[0].Rows[0]["YopId"].ToString() != "")
                    {
                        model.YopId = Guid.Parse(ds.Tables[0].Rows[0]["YopId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturesId"].ToString() != "")
                    {
                        model.ManufacturesId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturesId"].ToString());
                    }
                    // Plain string columns are copied through ToString(), so a NULL column becomes
                    // an empty string on the model rather than null.
                    model.RequestNo = ds.Tables[0].Rows[0]["RequestNo"].ToString();
                    model.ParentMerchantNo = ds.Tables[0].Rows[0]["ParentMerchantNo"].ToString();
                    model.MerFullName = ds.Tables[0].Rows[0]["MerFullName"].ToString();
                    model.MerShortName = ds.Tables[0].Rows[0]["MerShortName"].ToString();
                    model.MerCertType = ds.Tables[0].Rows[0]["MerCertType"].ToString();
                    model.MerCertNo = ds.Tables[0].Rows[0]["MerCertNo"].ToString();
                    model.LegalName = ds.Tables[0].Rows[0]["LegalName"].ToString();
                    model.LegalIdCard = ds.Tables[0].Rows[0]["LegalIdCard"].ToString();
                    model.MerLegalPhone = ds.Tables[0].Rows[0]["MerLegalPhone"].ToString();
                    model.MerLegalEmail = ds.Tables[0].Rows[0]["MerLegalEmail"].ToString();
                    model.MerLevel1No = ds.Tables[0].Rows[0]["MerLevel1No"].ToString();
                    model.MerLevel2No = ds.Tables[0].Rows[0]["MerLevel2No"].ToString();
                    model.MerProvince = ds.Tables[0].Rows[0]["MerProvince"].ToString();
                    model.MerCity = ds.Tables[0].Rows[0]["MerCity"].ToString();
                    model.MerDistrict = ds.Tables[0].Rows[0]["MerDistrict"].ToString();
                    model.MerAddress = ds.Tables[0].Rows[0]["MerAddress"].ToString();
                    model.MerContactName = ds.Tables[0].Rows[0]["MerContactName"].ToString();
                    model.MerContactPhone = ds.Tables[0].Rows[0]["MerContactPhone"].ToString();
                    model.MerContactEmail = ds.Tables[0].Rows[0]["MerContactEmail"].ToString();
                    model.TaxRegistCert = ds.Tables[0].Rows[0]["TaxRegistCert"].ToString();
                    model.AccountLicense = ds.Tables[0].Rows[0]["AccountLicense"].ToString();
                    model.OrgCode = ds.Tables[0].Rows[0]["OrgCode"].ToString();
                    model.IsOrgCodeLong = ds.Tables[0].Rows[0]["IsOrgCodeLong"].ToString();
                    // The date is turned into text and back with DateTime.Parse, and both steps
                    // use the current culture.
                    if (ds.Tables[0].Rows[0]["OrgCodeExpiry"].ToString() != "")
                    {
                        model.OrgCodeExpiry = DateTime.Parse(ds.Tables[0].Rows[0]["OrgCodeExpiry"].ToString());
                    }
                    model.MerScope = ds.Tables[0].Rows[0]["MerScope"].ToString();
                    model.CardNo = ds.Tables[0].Rows[0]["CardNo"].ToString();
                    model.HeadBankCode = ds.Tables[0].Rows[0]["HeadBankCode"].ToString();
                    model.BankCode = ds.Tables[0].Rows[0]["BankCode"].ToString();
                    model.BankProvince = ds.Tables[0].Rows[0]["BankProvince"].ToString();
                    model.BankCity = ds.Tables[0].Rows[0]["BankCity"].ToString();
                    model.ProductInfo = ds.Tables[0].Rows[0]["ProductInfo"].ToString();
                    model.FileInfo = ds.Tables[0].Rows[0]["FileInfo"].ToString();
                    model.BusinessFunction = ds.Tables[0].Rows[0]["BusinessFunction"].ToString();
                    model.NotifyUrl = ds.Tables[0].Rows[0]["NotifyUrl"].ToString();
                    model.MerAuthorizeType = ds.Tables[0].Rows[0]["MerAuthorizeType"].ToString();
                    if (ds.Tables[0].Rows[0]["RegisterType"].ToString() != "")
                    {
                        model.RegisterType = long.Parse(ds.Tables[0].Rows[0]["RegisterType"].ToString());
                    }
                    // A bit column arrives as a bool whose ToString() is "True" or "False".
                    // Lowercasing matches "true", and the "1" test also accepts a numeric 1. For
                    // example, true becomes "True", then "true", and sets Sf_OneKeyPay to true,
                    // while "False" or "0" sets it to false.
                    if (ds.Tables[0].Rows[0]["Sf_OneKeyPay"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["Sf_OneKeyPay"].ToString() == "1") || (ds.Tables[0].Rows[0]["Sf_OneKeyPay"].ToString().ToLower() == "true"))
                        {

                            model.Sf_OneKeyPay = true;
						}
						else
						{
                            model.Sf_OneKeyPay = false;
						}
                    }
                    // Sf_BankPay uses the same conversion. A NULL column skips both branches and
                    // leaves the model's default.
                    if (ds.Tables[0].Rows[0]["Sf_BankPay"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["Sf_BankPay"].ToString() == "1") || (ds.Tables[0].Rows[0]["Sf_BankPay"].ToString().ToLower() == "true"))
                        {

                            model.Sf_BankPay = true;
						}
						else
						{
                            model.Sf_BankPay = false;
						}
                    }
                    // Only row 0 is read, so any further rows with the same YopId would be
                    // ignored.
                    return model;
                }
                else
                {
                    return null;
                }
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
			
			// Returns every column of the matching rows as the first table of the query result. A
			// blank strWhere returns the whole table. A null strWhere throws at Trim and, after
			// the catch, gives null instead of an empty table.
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM YopEnterpriseRegister ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			
			// Builds a select from four caller pieces. A top above zero adds a TOP clause, while
			// zero or less returns all matching rows. fileNames becomes the column list verbatim,
			// and strWhere is added only when non-blank. orderBy is always appended, so it must
			// name at least one column. For example, top = 10, fileNames = "YopId,MerFullName",
			// strWhere = "" and orderBy = "YopId" give "select  top 10 YopId,MerFullName FROM
			// YopEnterpriseRegister  order by YopId".
			try
			{
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  YopEnterpriseRegister ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
            // Hands paging to the inherited GetListByPager with this table name and all columns,
            // and Counts is the out value that call fills. The catch sets Counts to 0 because C#
            // requires an out parameter to be assigned before the method returns; the table result
            // is then null.
            try
            {
                return GetListByPager("YopEnterpriseRegister", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex); Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Same as the previous overload, except that fldName replaces "*" as the column list
            // passed to GetListByPager, so it must be valid select-list text.
            try
            {
                return GetListByPager("YopEnterpriseRegister", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex); Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.YopConfigModel GetYopConfigModel(Guid ManufacturesId)
        {

            // Reads from the YopConfig table, not YopEnterpriseRegister, and matches on
            // ManufacturesId rather than on YopId. When several rows match, only the first row
            // returned is used. No match, or an exception, yields null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select YopId,ManufacturesId,ParentMerchantNo,Appkey,MerchantNo,Yop_public_key,Private_key,Serviceinterface,Remark,CreateDate,Creater,Iseffective  ");
                strSql.Append("  from YopConfig ");
                strSql.Append(" where ManufacturesId=@ManufacturesId ");
                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturesId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = ManufacturesId;

                BraveRel.Model.YopConfigModel model = new BraveRel.Model.YopConfigModel();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Empty-string checks guard the Guid, date and int parses the same way as in
                    // GetModel, so NULL columns leave the model defaults. The text columns become
                    // empty strings when NULL.
                    if (ds.Tables[0].Rows[0]["YopId"].ToString() != "")
                    {
                        model.YopId = Guid.Parse(ds.Tables[0].Rows[0]["YopId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturesId"].ToString() != "")
                    {
                        model.ManufacturesId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturesId"].ToString());
                    }
                    model.ParentMerchantNo = ds.Tables[0].Rows[0]["ParentMerchantNo"].ToString();
                    model.Appkey = ds.Tables[0].Rows[0]["Appkey"].ToString();
                    model.MerchantNo = ds.Tables[0].Rows[0]["MerchantNo"].ToString();
                    model.Yop_public_key = ds.Tables[0].Rows[0]["Yop_public_key"].ToString();
                    model.Serviceinterface = ds.Tables[0].Rows[0]["Serviceinterface"].ToString();
                    model.Private_key = ds.Tables[0].Rows[0]["Private_key"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateDate"].ToString() != "")
                    {
                        model.CreateDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreateDate"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["Iseffective"].ToString() != "")
                    {
                        // Iseffective is parsed as an int, so a value that is not an integer
                        // string throws, and the whole method returns null through the catch even
                        // though the row was found.
                        model.Iseffective = int.Parse(ds.Tables[0].Rows[0]["Iseffective"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion  ExtensionMethod
	}
}
