/*
 * Maps the CompanyData table to and from BraveRel.Model.CompanyData using the Exists,
 * ExecuteSqlTran, Query and GetListByPager helpers inherited from BaseDal. The table is a wide
 * record of contact, invoice, branding image, SEO and region fields keyed by a long Id. Methods
 * keyed by Id bind it as a BigInt parameter. Add binds forty-one parameters and Update forty, each
 * at a fixed array position that the Value assignments must mirror. Overloads without a
 * SqlTransaction forward null, so a caller can group several writes in one transaction, and
 * methods that build statements catch exceptions, pass them to ExceptionHandler.HandleException
 * and return false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:CompanyData
	/// </summary>
	public class CompanyData:BaseDal
	{
		/// <summary>
		/// The parameterless constructor calls BaseDal's parameterless constructor. The overload
		/// below passes dbname through to BaseDal.
		/// </summary>
		public CompanyData()
            : base()
        { }
        public CompanyData(string dbname)
            : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
		    // Counts rows with the given Id using a BigInt parameter and the base Exists overload
		    // that takes the transaction first. Because tran defaults to null, the check can run
		    // alone or inside a caller's transaction.
		    try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from CompanyData");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                // A failed query ends here, and the method then returns false, the same result as
                // an Id that is absent.
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
            // The where text is appended unchanged after " where ", so it must be a full
            // predicate. For example "Release = 1" gives "select count(1) from CompanyData where
            // Release = 1". A blank string counts the whole table, and null throws on Trim and
            // ends in the catch.
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from CompanyData");
			    if(where.Trim()!="")
			    {
				    strSql.Append(" where "+where);
			    }
			    
			    // Calls the single-argument base Exists with no parameters, so any values must be
			    // literals in the where text.
			    return Exists(strSql.ToString());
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
		public virtual bool Add(BraveRel.Model.CompanyData model)
		{
            // Forwards a null transaction, so the insert runs on its own.
            return Add(model, null);
		}
        /// <summary>
        /// Writes all forty-one columns, including Id and CreateTime, taking both from the model as
        /// given. The caller is responsible for the key value.
        /// </summary>
        public virtual bool Add(BraveRel.Model.CompanyData model,SqlTransaction tran)
		{
			try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("insert into CompanyData(");
			                strSql.Append("Id,Zipcode,CompanyPhone,Fax,Linkman,Linkphone,CompanyWebsite,CompanyDescription,TaxpayerCode,InvoiceTitle,ServerPhone,ManufacturersId,CreateTime,Qq,Email,Release,PcLogoImg,AppLogoImg,LoginLogoImg,LoginName,LoginBackImg,FocusImg,Name,FocusBackImg,LoginDomain,LogoUrl,WXQRCode,APPQRCode,Longitude,Latitude,Sender,SenderPhone,ShortName,QualificationsUrl,SEOTitle,SEOKeyWords,IndustryType,Province,City,Area,Address");
			                strSql.Append(") values (");
			                strSql.Append("@Id,@Zipcode,@CompanyPhone,@Fax,@Linkman,@Linkphone,@CompanyWebsite,@CompanyDescription,@TaxpayerCode,@InvoiceTitle,@ServerPhone,@ManufacturersId,@CreateTime,@Qq,@Email,@Release,@PcLogoImg,@AppLogoImg,@LoginLogoImg,@LoginName,@LoginBackImg,@FocusImg,@Name,@FocusBackImg,@LoginDomain,@LogoUrl,@WXQRCode,@APPQRCode,@Longitude,@Latitude,@Sender,@SenderPhone,@ShortName,@QualificationsUrl,@SEOTitle,@SEOKeyWords,@IndustryType,@Province,@City,@Area,@Address");
			                strSql.Append(") ");
            // The declared sizes follow the columns: 1000 for CompanyDescription, and 500 for
            // LoginDomain, QualificationsUrl, SEOTitle and SEOKeyWords. ManufacturersId is a
            // UniqueIdentifier needing a Guid, Release is a Bit taking a bool, and Province, City
            // and Area are Int.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Zipcode", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@Fax", SqlDbType.NVarChar,50),
					new SqlParameter("@Linkman", SqlDbType.NVarChar,50),
					new SqlParameter("@Linkphone", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyWebsite", SqlDbType.NVarChar,200),
					new SqlParameter("@CompanyDescription", SqlDbType.NVarChar,1000),
					new SqlParameter("@TaxpayerCode", SqlDbType.NVarChar,50),
					new SqlParameter("@InvoiceTitle", SqlDbType.NVarChar,200),
					new SqlParameter("@ServerPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Qq", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@PcLogoImg", SqlDbType.NVarChar,50),
					new SqlParameter("@AppLogoImg", SqlDbType.NVarChar,50),
					new SqlParameter("@LoginLogoImg", SqlDbType.NVarChar,50),
					new SqlParameter("@LoginName", SqlDbType.NVarChar,50),
					new SqlParameter("@LoginBackImg", SqlDbType.NVarChar,50),
					new SqlParameter("@FocusImg", SqlDbType.NVarChar,50),
                    new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@FocusBackImg", SqlDbType.NVarChar,50),
					new SqlParameter("@LoginDomain", SqlDbType.NVarChar,500),
					new SqlParameter("@LogoUrl", SqlDbType.NVarChar,200),
					new SqlParameter("@WXQRCode", SqlDbType.NVarChar,50),
					new SqlParameter("@APPQRCode", SqlDbType.NVarChar,50),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
                    new SqlParameter("@Sender", SqlDbType.NVarChar,50),
					new SqlParameter("@SenderPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@ShortName", SqlDbType.NVarChar,50),
					new SqlParameter("@QualificationsUrl", SqlDbType.NVarChar,500),
					new SqlParameter("@SEOTitle", SqlDbType.NVarChar,500),
					new SqlParameter("@SEOKeyWords", SqlDbType.NVarChar,500),
					new SqlParameter("@IndustryType", SqlDbType.NVarChar, 50),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar,50)};
			// Each index must match the array above. For example, index 22 is @Name, placed
			// between @FocusImg and @FocusBackImg, so adding a parameter before it means
			// renumbering every later assignment up to index 40 for @Address.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Zipcode;
			parameters[2].Value = model.CompanyPhone;
			parameters[3].Value = model.Fax;
			parameters[4].Value = model.Linkman;
			parameters[5].Value = model.Linkphone;
			parameters[6].Value = model.CompanyWebsite;
			parameters[7].Value = model.CompanyDescription;
			parameters[8].Value = model.TaxpayerCode;
			parameters[9].Value = model.InvoiceTitle;
			parameters[10].Value = model.ServerPhone;
			parameters[11].Value = model.ManufacturersId;
			parameters[12].Value = model.CreateTime;
			parameters[13].Value = model.Qq;
			parameters[14].Value = model.Email;
			parameters[15].Value = model.Release;
            parameters[16].Value = model.PcLogoImg;
			parameters[17].Value = model.AppLogoImg;
			parameters[18].Value = model.LoginLogoImg;
			parameters[19].Value = model.LoginName;
			parameters[20].Value = model.LoginBackImg;
			parameters[21].Value = model.FocusImg;
            parameters[22].Value = model.Name;
			parameters[23].Value = model.FocusBackImg;
			parameters[24].Value = model.LoginDomain;
			parameters[25].Value = model.LogoUrl;
			parameters[26].Value = model.WXQRCode;
			parameters[27].Value = model.APPQRCode;
			parameters[28].Value = model.Longitude;
			parameters[29].Value = model.Latitude;
            parameters[30].Value = model.Sender;
			parameters[31].Value = model.SenderPhone;
			parameters[32].Value = model.ShortName;
			parameters[33].Value = model.QualificationsUrl;
			parameters[34].Value = model.SEOTitle;
			parameters[35].Value = model.SEOKeyWords;
			parameters[36].Value = model.IndustryType;
			parameters[37].Value = model.Province;
			parameters[38].Value = model.City;
			parameters[39].Value = model.Area;
			parameters[40].Value = model.Address;

            // Only a positive result from ExecuteSqlTran counts as success; zero makes the method
            // return false.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CompanyData model)
		{
			// Forwards a null transaction to the overload below.
			return Update(model,null);
		}


        /// <summary>
        /// Overwrites every column except CreateTime, selecting the row by Id. CreateTime keeps the
        /// value written by Add.
        /// </summary>
        public virtual bool Update(BraveRel.Model.CompanyData model, SqlTransaction tran)
		{
			try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("update CompanyData set ");
			                            // Id is set to the same value the WHERE clause matches on,
			                            // so the key never changes through this method.
			                            strSql.Append(" Id = @Id , ");
			                            strSql.Append(" Zipcode = @Zipcode , ");
			                            strSql.Append(" CompanyPhone = @CompanyPhone , ");
			                            strSql.Append(" Fax = @Fax , ");
			                            strSql.Append(" Linkman = @Linkman , ");
			                            strSql.Append(" Linkphone = @Linkphone , ");
			                            strSql.Append(" CompanyWebsite = @CompanyWebsite , ");
			                            strSql.Append(" CompanyDescription = @CompanyDescription , ");
			                            strSql.Append(" TaxpayerCode = @TaxpayerCode , ");
			                            strSql.Append(" InvoiceTitle = @InvoiceTitle , ");
			                            strSql.Append(" ServerPhone = @ServerPhone , ");
			                            strSql.Append(" ManufacturersId = @ManufacturersId , ");
			                            strSql.Append(" Qq = @Qq , ");
			                            strSql.Append(" Email = @Email , ");
			                            strSql.Append(" Release = @Release , ");
                                        strSql.Append(" PcLogoImg = @PcLogoImg , ");
			                            strSql.Append(" AppLogoImg = @AppLogoImg , ");
			                            strSql.Append(" LoginLogoImg = @LoginLogoImg , ");
			                            strSql.Append(" LoginName = @LoginName , ");
			                            strSql.Append(" LoginBackImg = @LoginBackImg , ");
			                            strSql.Append(" FocusImg = @FocusImg , ");
                                        strSql.Append(" Name = @Name , ");
			                            strSql.Append(" FocusBackImg = @FocusBackImg , ");
			                            strSql.Append(" LoginDomain = @LoginDomain , ");
			                            strSql.Append(" LogoUrl = @LogoUrl , ");
			                            strSql.Append(" WXQRCode = @WXQRCode , ");
			                            strSql.Append(" APPQRCode = @APPQRCode , ");
			                            strSql.Append(" Longitude = @Longitude , ");
			                            strSql.Append(" Latitude = @Latitude , ");
                                        strSql.Append(" Sender = @Sender , ");
			                            strSql.Append(" SenderPhone = @SenderPhone , ");
			                            strSql.Append(" ShortName = @ShortName , ");
			                            strSql.Append(" QualificationsUrl = @QualificationsUrl , ");
			                            strSql.Append(" SEOTitle = @SEOTitle , ");
			                            strSql.Append(" SEOKeyWords = @SEOKeyWords , ");
                                        strSql.Append(" IndustryType = @IndustryType , ");
			                            strSql.Append(" Province = @Province , ");
			                            strSql.Append(" City = @City , ");
			                            strSql.Append(" Area = @Area , ");
			                            strSql.Append(" Address = @Address  ");
			                strSql.Append(" where ");
			                strSql.Append(" Id = @Id  ");
            // This array has forty entries because @CreateTime is absent. From @Qq onward, each
            // position is one lower than in Add: @Qq is 13 in Add but 12 here, and @Address is 40
            // in Add but 39 here.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Zipcode", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@Fax", SqlDbType.NVarChar,50),
					new SqlParameter("@Linkman", SqlDbType.NVarChar,50),
					new SqlParameter("@Linkphone", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyWebsite", SqlDbType.NVarChar,200),
					new SqlParameter("@CompanyDescription", SqlDbType.NVarChar,1000),
					new SqlParameter("@TaxpayerCode", SqlDbType.NVarChar,50),
					new SqlParameter("@InvoiceTitle", SqlDbType.NVarChar,200),
					new SqlParameter("@ServerPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Qq", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@PcLogoImg", SqlDbType.NVarChar,50),
					new SqlParameter("@AppLogoImg", SqlDbType.NVarChar,50),
					new SqlParameter("@LoginLogoImg", SqlDbType.NVarChar,50),
					new SqlParameter("@LoginName", SqlDbType.NVarChar,50),
					new SqlParameter("@LoginBackImg", SqlDbType.NVarChar,50),
					new SqlParameter("@FocusImg", SqlDbType.NVarChar,50),
                    new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@FocusBackImg", SqlDbType.NVarChar,50),
					new SqlParameter("@LoginDomain", SqlDbType.NVarChar,500),
					new SqlParameter("@LogoUrl", SqlDbType.NVarChar,200),
					new SqlParameter("@WXQRCode", SqlDbType.NVarChar,50),
					new SqlParameter("@APPQRCode", SqlDbType.NVarChar,50),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Sender", SqlDbType.NVarChar,50),
					new SqlParameter("@SenderPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@ShortName", SqlDbType.NVarChar,50),
					new SqlParameter("@QualificationsUrl", SqlDbType.NVarChar,500),
					new SqlParameter("@SEOTitle", SqlDbType.NVarChar,500),
					new SqlParameter("@SEOKeyWords", SqlDbType.NVarChar,500),
					new SqlParameter("@IndustryType", SqlDbType.NVarChar, 50),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar,50)};
			// These assignments follow the shifted numbering of the array above. Copying the block
			// from Add would put every value from Qq onward into the wrong parameter.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Zipcode;
			parameters[2].Value = model.CompanyPhone;
			parameters[3].Value = model.Fax;
			parameters[4].Value = model.Linkman;
			parameters[5].Value = model.Linkphone;
			parameters[6].Value = model.CompanyWebsite;
			parameters[7].Value = model.CompanyDescription;
			parameters[8].Value = model.TaxpayerCode;
			parameters[9].Value = model.InvoiceTitle;
			parameters[10].Value = model.ServerPhone;
			parameters[11].Value = model.ManufacturersId;
			parameters[12].Value = model.Qq;
			parameters[13].Value = model.Email;
			parameters[14].Value = model.Release;
            parameters[15].Value = model.PcLogoImg;
			parameters[16].Value = model.AppLogoImg;
			parameters[17].Value = model.LoginLogoImg;
			parameters[18].Value = model.LoginName;
			parameters[19].Value = model.LoginBackImg;
        parameters[20].Value = model.FocusImg;
        parameters[21].Value = model.Name;
			parameters[22].Value = model.FocusBackImg;
			parameters[23].Value = model.LoginDomain;
			parameters[24].Value = model.LogoUrl;
			parameters[25].Value = model.WXQRCode;
			parameters[26].Value = model.APPQRCode;
			parameters[27].Value = model.Longitude;
			parameters[28].Value = model.Latitude;
        parameters[29].Value = model.Sender;
			parameters[30].Value = model.SenderPhone;
			parameters[31].Value = model.ShortName;
			parameters[32].Value = model.QualificationsUrl;
			parameters[33].Value = model.SEOTitle;
			parameters[34].Value = model.SEOKeyWords;
			parameters[35].Value = model.IndustryType;
			parameters[36].Value = model.Province;
			parameters[37].Value = model.City;
			parameters[38].Value = model.Area;
			parameters[39].Value = model.Address;

            // Only a positive result from ExecuteSqlTran counts as success; any other value gives
            // false.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}


        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards a null transaction to the overload below.
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted unchanged. For example, setAttSql "Release = 1" with
                // where "Id = 7" gives "UPDATE CompanyData  SET Release = 1 WHERE Id = 7". WHERE
                // is always emitted, so where must contain a predicate.
                string strSql = string.Format("UPDATE CompanyData  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is passed because every value must be a literal inside
                // setAttSql or where.
                if (this.ExecuteSqlTran(tran, strSql, new SqlParameter[] { }) > 0)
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
		public virtual bool Delete(long Id)
		{
			// Forwards a null transaction to the overload below.
			return Delete(Id, null);
		}
        public virtual bool Delete(long Id, SqlTransaction tran)
		{
			// Deletes the rows whose Id equals the argument, with the id bound as a BigInt
			// parameter.
			try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("delete from CompanyData ");
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

            // Only a positive result from ExecuteSqlTran counts as success; zero makes the method
            // return false.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

        public virtual bool DeleteList(string ids)
        {
            // Forwards a null transaction to the overload below.
            return DeleteList(ids, null);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids is a comma-separated list placed inside IN ( ) with no parameters. For example
            // "3,5,8" gives "where ID in (3,5,8)", so each entry must be valid SQL for a BigInt
            // value.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CompanyData ");
                strSql.Append(" where ID in (" + ids + ")  ");
                if (this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { }) > 0)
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
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction to the overload below.
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns ExecuteSqlTran's result directly and 0 on failure, so a caller cannot tell a
            // failed delete from a predicate that matched nothing.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CompanyData ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                return this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { });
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
		public virtual BraveRel.Model.CompanyData GetModel(long Id)
		{
			// Selects the forty-one mapped columns for one Id and fills a new model from the first
			// row only. An empty result gives null.
			try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select Id, Zipcode, CompanyPhone, Fax, Linkman, Linkphone, CompanyWebsite, CompanyDescription, TaxpayerCode, InvoiceTitle, ServerPhone, ManufacturersId, CreateTime, Qq, Email, Release, PcLogoImg, AppLogoImg, LoginLogoImg, LoginName, LoginBackImg, FocusImg, Name, FocusBackImg, LoginDomain, LogoUrl, WXQRCode, APPQRCode, Longitude, Latitude, Sender, SenderPhone, ShortName, QualificationsUrl, SEOTitle, SEOKeyWords, IndustryType, Province, City, Area, Address  ");
			    strSql.Append("  from CompanyData ");
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    BraveRel.Model.CompanyData model=new BraveRel.Model.CompanyData();
			    DataSet ds=Query(strSql.ToString(),parameters);
			    if(ds.Tables[0].Rows.Count>0)
			    {
				        // NULL columns arrive as DBNull, whose ToString is "". Id,
				        // ManufacturersId, CreateTime, Release, Province, City and Area are
				        // therefore parsed only when their text is non-empty; otherwise they keep
				        // the model's defaults.
				        if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				        {
					        model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				        }
				        model.Zipcode=ds.Tables[0].Rows[0]["Zipcode"].ToString();
				        model.CompanyPhone=ds.Tables[0].Rows[0]["CompanyPhone"].ToString();
				        model.Fax=ds.Tables[0].Rows[0]["Fax"].ToString();
				        model.Linkman=ds.Tables[0].Rows[0]["Linkman"].ToString();
				        model.Linkphone=ds.Tables[0].Rows[0]["Linkphone"].ToString();
				        model.CompanyWebsite=ds.Tables[0].Rows[0]["CompanyWebsite"].ToString();
				        model.CompanyDescription=ds.Tables[0].Rows[0]["CompanyDescription"].ToString();
				        model.TaxpayerCode=ds.Tables[0].Rows[0]["TaxpayerCode"].ToString();
				        model.InvoiceTitle=ds.Tables[0].Rows[0]["InvoiceTitle"].ToString();
				        model.ServerPhone=ds.Tables[0].Rows[0]["ServerPhone"].ToString();
				        if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				        {
					        // Guid.Parse reads the text that ToString produces for a
					        // uniqueidentifier value.
					        model.ManufacturersId=Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				        }
				        if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				        {
					        model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				        }
				        model.Qq=ds.Tables[0].Rows[0]["Qq"].ToString();
				        model.Email=ds.Tables[0].Rows[0]["Email"].ToString();
				        // A NULL Release leaves the property at its default; only non-empty text
				        // reaches the checks below.
				        if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				        {
					        // Accepts "1" or any casing of "true". A bit value read into a DataSet
					        // is a bool whose ToString is "True", which ToLower turns into "true";
					        // any other text, such as "False", sets Release to false.
					        if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					        {
						        model.Release=true;
					        }
					        else
					        {
						        model.Release=false;
					        }
				        }
                        // Text columns are copied through ToString, so a NULL in the database
                        // becomes an empty string in the model rather than null.
                        model.PcLogoImg = ds.Tables[0].Rows[0]["PcLogoImg"].ToString();
				        model.AppLogoImg=ds.Tables[0].Rows[0]["AppLogoImg"].ToString();
				        model.LoginLogoImg=ds.Tables[0].Rows[0]["LoginLogoImg"].ToString();
				        model.LoginName=ds.Tables[0].Rows[0]["LoginName"].ToString();
				        model.LoginBackImg=ds.Tables[0].Rows[0]["LoginBackImg"].ToString();
				        model.FocusImg=ds.Tables[0].Rows[0]["FocusImg"].ToString();
                        model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
				        model.FocusBackImg=ds.Tables[0].Rows[0]["FocusBackImg"].ToString();
				        model.LoginDomain=ds.Tables[0].Rows[0]["LoginDomain"].ToString();
				        model.LogoUrl=ds.Tables[0].Rows[0]["LogoUrl"].ToString();
				        model.WXQRCode=ds.Tables[0].Rows[0]["WXQRCode"].ToString();
				        model.APPQRCode=ds.Tables[0].Rows[0]["APPQRCode"].ToString();
				        model.Longitude=ds.Tables[0].Rows[0]["Longitude"].ToString();
				        model.Latitude=ds.Tables[0].Rows[0]["Latitude"].ToString();
                        model.Sender = ds.Tables[0].Rows[0]["Sender"].ToString();
				        model.SenderPhone=ds.Tables[0].Rows[0]["SenderPhone"].ToString();
				        model.ShortName=ds.Tables[0].Rows[0]["ShortName"].ToString();
				        model.QualificationsUrl=ds.Tables[0].Rows[0]["QualificationsUrl"].ToString();
				        model.SEOTitle=ds.Tables[0].Rows[0]["SEOTitle"].ToString();
				        model.SEOKeyWords=ds.Tables[0].Rows[0]["SEOKeyWords"].ToString();
				        model.IndustryType=ds.Tables[0].Rows[0]["IndustryType"].ToString();
				        // Province, City and Area are Int columns, so their non-empty text parses
				        // back with int.Parse; a NULL leaves the model's default.
				        if(ds.Tables[0].Rows[0]["Province"].ToString()!="")
				        {
					        model.Province=int.Parse(ds.Tables[0].Rows[0]["Province"].ToString());
				        }
				        if(ds.Tables[0].Rows[0]["City"].ToString()!="")
				        {
					        model.City=int.Parse(ds.Tables[0].Rows[0]["City"].ToString());
				        }
				        if(ds.Tables[0].Rows[0]["Area"].ToString()!="")
				        {
					        model.Area=int.Parse(ds.Tables[0].Rows[0]["Area"].ToString());
				        }
				        model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
				        return model;
			    }
			    else
			    {
				    return null;
			    }
            }
            catch (Exception ex)
            {
                // A failed query also returns null, just like an Id that matches no row.
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            // Returns all columns of CompanyData. The filter is applied only when strWhere is
            // non-blank, so "" returns every row.
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select * ");
			    strSql.Append(" FROM CompanyData ");
			    if(strWhere.Trim()!="")
			    {
				    strSql.Append(" where "+strWhere);
			    }
			    // Only the first table of the DataSet returned by Query is handed back.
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
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			// Builds "select [top n] fileNames FROM CompanyData [where ...] order by orderBy". For
			// example top 5, fileNames "Id,Name", strWhere "Release = 1" and orderBy "Id desc"
			// give "select  top 5 Id,Name FROM  CompanyData  where Release = 1 order by Id desc".
			try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select ");
                // A top of 0 or less leaves out TOP, so every matching row is returned.
                if (top > 0) strSql.Append(" top " + top);
			    strSql.Append(" " + fileNames + " FROM  CompanyData ");
			    if(strWhere.Trim()!="")
			    {
				    strSql.Append(" where "+strWhere);
			    }
                // ORDER BY is always appended, so orderBy must hold at least one sort expression.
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
		/// 获得分页数据列表
		/// </summary>
		  
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Delegates paging to GetListByPager with this table's name and "*" as the column
			// list, and GetListByPager fills Counts.
			try
            {
                return this.GetListByPager("CompanyData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // Counts is an out parameter and must be assigned on every path. It is set to 0
                // here, together with a null table, when paging fails.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
		}

        /// <summary>
        /// Same paging as the overload above, except the caller chooses the column list through
        /// fldName.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		  {
			try
            {
				return this.GetListByPager("CompanyData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // On failure Counts is set to 0 and the returned table is null, matching the other
                // paged overload.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
		  }
		#endregion  BasicMethod
	}
}
