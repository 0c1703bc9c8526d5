/*
 * Data access for the DistributionMember table, built on BaseDal. Each method builds a SQL Server
 * statement, either filling SqlParameter values from a BraveRel.Model.DistributionMember entity or
 * splicing in clause text from the caller. It then runs that statement through the inherited
 * Exists, ExecuteSqlTran, Query or GetListByPager. Write methods have a short overload that
 * forwards a null SqlTransaction to a longer one, and a caller who wants several writes in one
 * transaction uses the longer form. Each method that runs SQL catches exceptions, logs them
 * through ExceptionHandler.HandleException and returns false, 0 or null. Add binds 39 columns by
 * position and Update binds 38, while GetModel converts the text of each column of the matched row
 * back into typed entity properties.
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
	/// 数据访问类:DistributionMember
	/// </summary>
	public class DistributionMember:BaseDal
	{
        /// <summary>
        /// Passes null to the BaseDal constructor, whereas the other constructor hands a
        /// caller-supplied database name straight through.
        /// </summary>
        public DistributionMember()
            : base(null)
		{}
        public DistributionMember(string dbname)
            : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with the given Id, passed as a BigInt parameter, and forwards the
			// optional transaction to the base Exists. An exception is logged and reported as
			// false, which is the same answer as a missing row.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from DistributionMember");
				strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
			}
			catch(System.Exception ex)
			{
				ExceptionHandler.HandleException(ex);
			return false;
			}
		}


        /// <summary>
        /// The @ prefix only lets the parameter be spelled where. The condition is raw SQL appended
        /// after WHERE, and a blank one counts the whole table.
        /// </summary>
        public virtual bool Exists(string @where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionMember");

                // A null condition throws on Trim inside the try, so the call returns false
                // instead of raising.
                if (@where.Trim() != "")
                {
                    strSql.Append(" where " + @where);
                }


                // This overload takes no transaction, and the condition text is already embedded
                // in the SQL.
                return Exists(strSql.ToString(), null);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionMember model)
		{
		    // Forwards with a null transaction to the two-argument Add.
		    return Add(model, null);
		}

        /// <summary>
        /// Inserts all 39 columns including Id, so the key comes from the caller's model. The
        /// column list and placeholder list must line up one to one, and each Value assignment
        /// relies on the array index pointing at the parameter of the same name. True is returned
        /// only when the base ExecuteSqlTran reports at least one affected row.
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionMember model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DistributionMember(");
                strSql.Append("Id,ManufacturersId,QuarazoDataId,CustomerId,Name,Nickname,Photo,BirthDate,IdentityNumber,WXOpenId,WXName,WXNumber,PhoneNumber,Email,QQ,Remark,DistributionLevelId,DistributionLevel,AuditState,UseState,Release,InviterId,FirstStaffid,CreateTime,Modifier,UpdateTime,AuthOpenId,Account,PassWord,AccumulationAmount,IsPayUpgrade,IsOpenSelfShopSetting,SelfShopName,SelfShopLogo,SelfShopLinkmanName,SelfShopLinkmanPhone,WXSmallOpenId,WXSmallAppId,IsWxReceiver");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@QuarazoDataId,@CustomerId,@Name,@Nickname,@Photo,@BirthDate,@IdentityNumber,@WXOpenId,@WXName,@WXNumber,@PhoneNumber,@Email,@QQ,@Remark,@DistributionLevelId,@DistributionLevel,@AuditState,@UseState,@Release,@InviterId,@FirstStaffid,@CreateTime,@Modifier,@UpdateTime,@AuthOpenId,@Account,@PassWord,@AccumulationAmount,@IsPayUpgrade,@IsOpenSelfShopSetting,@SelfShopName,@SelfShopLogo,@SelfShopLinkmanName,@SelfShopLinkmanPhone,@WXSmallOpenId,@WXSmallAppId,@IsWxReceiver");
                strSql.Append(") ");
                // Declared types and sizes: Name is NVarChar of 20, PhoneNumber is VarChar of 20
                // and Remark is NVarChar of 500. BirthDate uses the Date type, which holds no time
                // of day, and AccumulationAmount uses Money.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,20),
					new SqlParameter("@Nickname", SqlDbType.NVarChar,30),
					new SqlParameter("@Photo", SqlDbType.VarChar,100),
					new SqlParameter("@BirthDate", SqlDbType.Date,3),
					new SqlParameter("@IdentityNumber", SqlDbType.VarChar,30),
					new SqlParameter("@WXOpenId", SqlDbType.VarChar,200),
					new SqlParameter("@WXName", SqlDbType.NVarChar,30),
					new SqlParameter("@WXNumber", SqlDbType.VarChar,50),
					new SqlParameter("@PhoneNumber", SqlDbType.VarChar,20),
					new SqlParameter("@Email", SqlDbType.VarChar,50),
					new SqlParameter("@QQ", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@DistributionLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributionLevel", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@UseState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@InviterId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FirstStaffid", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@AuthOpenId", SqlDbType.VarChar,200),
					new SqlParameter("@Account", SqlDbType.NVarChar,100),
					new SqlParameter("@PassWord", SqlDbType.NVarChar,100),
					new SqlParameter("@AccumulationAmount", SqlDbType.Money,8),
					new SqlParameter("@IsPayUpgrade", SqlDbType.Bit,1),
					new SqlParameter("@IsOpenSelfShopSetting", SqlDbType.Bit,1),
					new SqlParameter("@SelfShopName", SqlDbType.NVarChar,100),
					new SqlParameter("@SelfShopLogo", SqlDbType.NVarChar,100),
					new SqlParameter("@SelfShopLinkmanName", SqlDbType.NVarChar,100),
					new SqlParameter("@SelfShopLinkmanPhone", SqlDbType.NVarChar,30),
					new SqlParameter("@WXSmallOpenId", SqlDbType.NVarChar,200),
					new SqlParameter("@WXSmallAppId", SqlDbType.NVarChar,50),
					new SqlParameter("@IsWxReceiver", SqlDbType.Bit,1)};
                // Indexes 0 to 38 follow the declaration order. CreateTime sits at 23, between
                // FirstStaffid at 22 and Modifier at 24.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.Name;
                parameters[5].Value = model.Nickname;
                parameters[6].Value = model.Photo;
                parameters[7].Value = model.BirthDate;
                parameters[8].Value = model.IdentityNumber;
                parameters[9].Value = model.WXOpenId;
                parameters[10].Value = model.WXName;
                parameters[11].Value = model.WXNumber;
                parameters[12].Value = model.PhoneNumber;
                parameters[13].Value = model.Email;
                parameters[14].Value = model.QQ;
                parameters[15].Value = model.Remark;
                parameters[16].Value = model.DistributionLevelId;
                parameters[17].Value = model.DistributionLevel;
                parameters[18].Value = model.AuditState;
                parameters[19].Value = model.UseState;
                parameters[20].Value = model.Release;
                parameters[21].Value = model.InviterId;
                parameters[22].Value = model.FirstStaffid;
                parameters[23].Value = model.CreateTime;
                parameters[24].Value = model.Modifier;
                parameters[25].Value = model.UpdateTime;
                parameters[26].Value = model.AuthOpenId;
                parameters[27].Value = model.Account;
                parameters[28].Value = model.PassWord;
                parameters[29].Value = model.AccumulationAmount;
                parameters[30].Value = model.IsPayUpgrade;
                parameters[31].Value = model.IsOpenSelfShopSetting;
                parameters[32].Value = model.SelfShopName;
                parameters[33].Value = model.SelfShopLogo;
                parameters[34].Value = model.SelfShopLinkmanName;
                parameters[35].Value = model.SelfShopLinkmanPhone;
                parameters[36].Value = model.WXSmallOpenId;
                parameters[37].Value = model.WXSmallAppId;
                parameters[38].Value = model.IsWxReceiver;

                // A result of 0 or less becomes false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and becomes false, the same answer as an insert that
                // affected no rows.
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update( BraveRel.Model.DistributionMember model)
		{
		    // Forwards with a null transaction.
		    return Update(model, null);
		}

        public virtual bool Update(BraveRel.Model.DistributionMember model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update DistributionMember set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Nickname = @Nickname , ");
                strSql.Append(" Photo = @Photo , ");
                strSql.Append(" BirthDate = @BirthDate , ");
                strSql.Append(" IdentityNumber = @IdentityNumber , ");
                strSql.Append(" WXOpenId = @WXOpenId , ");
                strSql.Append(" WXName = @WXName , ");
                strSql.Append(" WXNumber = @WXNumber , ");
                strSql.Append(" PhoneNumber = @PhoneNumber , ");
                strSql.Append(" Email = @Email , ");
                strSql.Append(" QQ = @QQ , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" DistributionLevelId = @DistributionLevelId , ");
                strSql.Append(" DistributionLevel = @DistributionLevel , ");
                strSql.Append(" AuditState = @AuditState , ");
                strSql.Append(" UseState = @UseState , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" InviterId = @InviterId , ");
                strSql.Append(" FirstStaffid = @FirstStaffid , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" AuthOpenId = @AuthOpenId , ");
                strSql.Append(" Account = @Account , ");
                strSql.Append(" PassWord = @PassWord , ");
                strSql.Append(" AccumulationAmount = @AccumulationAmount , ");
                strSql.Append(" IsPayUpgrade = @IsPayUpgrade , ");
                strSql.Append(" IsOpenSelfShopSetting = @IsOpenSelfShopSetting , ");
                strSql.Append(" SelfShopName = @SelfShopName , ");
                strSql.Append(" SelfShopLogo = @SelfShopLogo , ");
                strSql.Append(" SelfShopLinkmanName = @SelfShopLinkmanName , ");
                strSql.Append(" SelfShopLinkmanPhone = @SelfShopLinkmanPhone , ");
                strSql.Append(" WXSmallOpenId = @WXSmallOpenId , ");
                strSql.Append(" WXSmallAppId = @WXSmallAppId , ");
                strSql.Append(" IsWxReceiver = @IsWxReceiver ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Without @CreateTime this array holds 38 entries, so from Modifier onward each
                // index is one lower than in Add. For example, Modifier is 23 here and 24 in Add,
                // and IsWxReceiver is 37 here and 38 in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,20),
					new SqlParameter("@Nickname", SqlDbType.NVarChar,30),
					new SqlParameter("@Photo", SqlDbType.VarChar,100),
					new SqlParameter("@BirthDate", SqlDbType.Date,3),
					new SqlParameter("@IdentityNumber", SqlDbType.VarChar,30),
					new SqlParameter("@WXOpenId", SqlDbType.VarChar,200),
					new SqlParameter("@WXName", SqlDbType.NVarChar,30),
					new SqlParameter("@WXNumber", SqlDbType.VarChar,50),
					new SqlParameter("@PhoneNumber", SqlDbType.VarChar,20),
					new SqlParameter("@Email", SqlDbType.VarChar,50),
					new SqlParameter("@QQ", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@DistributionLevelId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributionLevel", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@UseState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@InviterId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FirstStaffid", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@AuthOpenId", SqlDbType.VarChar,200),
					new SqlParameter("@Account", SqlDbType.NVarChar,100),
					new SqlParameter("@PassWord", SqlDbType.NVarChar,100),
					new SqlParameter("@AccumulationAmount", SqlDbType.Money,8),
					new SqlParameter("@IsPayUpgrade", SqlDbType.Bit,1),
					new SqlParameter("@IsOpenSelfShopSetting", SqlDbType.Bit,1),
					new SqlParameter("@SelfShopName", SqlDbType.NVarChar,100),
					new SqlParameter("@SelfShopLogo", SqlDbType.NVarChar,100),
					new SqlParameter("@SelfShopLinkmanName", SqlDbType.NVarChar,100),
					new SqlParameter("@SelfShopLinkmanPhone", SqlDbType.NVarChar,30),
					new SqlParameter("@WXSmallOpenId", SqlDbType.NVarChar,200),
					new SqlParameter("@WXSmallAppId", SqlDbType.NVarChar,50),
					new SqlParameter("@IsWxReceiver", SqlDbType.Bit,1)};
                // Each index must point at the parameter of the same name declared above. A column
                // added to the SET list needs its parameter and value at the same position, or
                // every later value lands in the wrong parameter.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.Name;
                parameters[5].Value = model.Nickname;
                parameters[6].Value = model.Photo;
                parameters[7].Value = model.BirthDate;
                parameters[8].Value = model.IdentityNumber;
                parameters[9].Value = model.WXOpenId;
                parameters[10].Value = model.WXName;
                parameters[11].Value = model.WXNumber;
                parameters[12].Value = model.PhoneNumber;
                parameters[13].Value = model.Email;
                parameters[14].Value = model.QQ;
                parameters[15].Value = model.Remark;
                parameters[16].Value = model.DistributionLevelId;
                parameters[17].Value = model.DistributionLevel;
                parameters[18].Value = model.AuditState;
                parameters[19].Value = model.UseState;
                parameters[20].Value = model.Release;
                parameters[21].Value = model.InviterId;
                parameters[22].Value = model.FirstStaffid;
                parameters[23].Value = model.Modifier;
                parameters[24].Value = model.UpdateTime;
                parameters[25].Value = model.AuthOpenId;
                parameters[26].Value = model.Account;
                parameters[27].Value = model.PassWord;
                parameters[28].Value = model.AccumulationAmount;
                parameters[29].Value = model.IsPayUpgrade;
                parameters[30].Value = model.IsOpenSelfShopSetting;
                parameters[31].Value = model.SelfShopName;
                parameters[32].Value = model.SelfShopLogo;
                parameters[33].Value = model.SelfShopLinkmanName;
                parameters[34].Value = model.SelfShopLinkmanPhone;
                parameters[35].Value = model.WXSmallOpenId;
                parameters[36].Value = model.WXSmallAppId;
                parameters[37].Value = model.IsWxReceiver;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
        {
		    // Forwards with a null transaction.
		    return Update(setAttSql, where,null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Splices setAttSql and where verbatim into the statement. For example, "UseState
                // = 0" and "Id = 12" give UPDATE DistributionMember  SET UseState = 0 WHERE Id =
                // 12. The parameter array is empty, so values must be written as SQL literals.
                string strSql = string.Format("UPDATE DistributionMember  SET {0} WHERE {1}", setAttSql, where);
                SqlParameter[] parameters = { };
                if (ExecuteSqlTran(tran, strSql, parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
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
		    // Forwards with a null transaction.
		    return Delete(Id, null); 
		}

        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            
            // Deletes the row with the given Id. False means either that no row matched or that an
            // exception was logged.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionMember ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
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
            // Forwards with a null transaction.
            return DeleteList(ids, null);

		}

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // ids is placed inside an IN list as SQL text: "12,40" becomes where ID in
                // (12,40). An empty ids leaves in (), and a null one is concatenated as empty
                // text.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionMember ");
                strSql.Append(" where ID in (" + ids + ")  ");
                SqlParameter[] parameters = { };

                // True when at least one listed row was removed, even if other ids matched
                // nothing.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 通过条件删除数据
        /// </summary>
        public virtual  int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Deletes every row matching a raw condition and returns the affected count rather
                // than a bool. A result of 0 stands both for no match and for a logged exception.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionMember ");
                strSql.Append(string.Format(" where {0} ", where));
                SqlParameter[] parameters = { };

                return ExecuteSqlTran(tran, strSql.ToString(), parameters);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionMember GetModel(long Id)
		{
            
			try
			{
				// Loads the row with the given Id into a fresh entity. Returns null when no row
				// matches or when an exception is caught.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, QuarazoDataId, CustomerId, Name, Nickname, Photo, BirthDate, IdentityNumber, WXOpenId, WXName, WXNumber, PhoneNumber, Email, QQ, Remark, DistributionLevelId, DistributionLevel, AuditState, UseState, Release, InviterId, FirstStaffid, CreateTime, Modifier, UpdateTime, AuthOpenId, Account, PassWord, AccumulationAmount, IsPayUpgrade, IsOpenSelfShopSetting, SelfShopName, SelfShopLogo, SelfShopLinkmanName, SelfShopLinkmanPhone, WXSmallOpenId, WXSmallAppId, IsWxReceiver ");
				strSql.Append("  from DistributionMember ");
				strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				BraveRel.Model.DistributionMember model=new BraveRel.Model.DistributionMember();
				// Only Rows[0] of the first table is read; any further rows are ignored.
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// Typed columns are converted only when their text is non-empty. A database
					// NULL becomes an empty string through ToString, so it leaves the property at
					// the new model's default instead of failing in Parse.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
					{
						model.QuarazoDataId= Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					// String columns are copied without a check, so a NULL becomes an empty string
					// rather than null.
					model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
					model.Nickname=ds.Tables[0].Rows[0]["Nickname"].ToString();
					model.Photo=ds.Tables[0].Rows[0]["Photo"].ToString();
					if(ds.Tables[0].Rows[0]["BirthDate"].ToString()!="")
					{
						// BirthDate goes through text and DateTime.Parse, both under the current
						// culture, like the other date columns.
						model.BirthDate= DateTime.Parse(ds.Tables[0].Rows[0]["BirthDate"].ToString());
					}
					model.IdentityNumber=ds.Tables[0].Rows[0]["IdentityNumber"].ToString();
					model.WXOpenId=ds.Tables[0].Rows[0]["WXOpenId"].ToString();
					model.WXName=ds.Tables[0].Rows[0]["WXName"].ToString();
					model.WXNumber=ds.Tables[0].Rows[0]["WXNumber"].ToString();
					model.PhoneNumber=ds.Tables[0].Rows[0]["PhoneNumber"].ToString();
					model.Email=ds.Tables[0].Rows[0]["Email"].ToString();
					model.QQ=ds.Tables[0].Rows[0]["QQ"].ToString();
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					if(ds.Tables[0].Rows[0]["DistributionLevelId"].ToString()!="")
					{
						model.DistributionLevelId=long.Parse(ds.Tables[0].Rows[0]["DistributionLevelId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["DistributionLevel"].ToString()!="")
					{
						model.DistributionLevel=int.Parse(ds.Tables[0].Rows[0]["DistributionLevel"].ToString());
					}
					if(ds.Tables[0].Rows[0]["AuditState"].ToString()!="")
					{
						model.AuditState=int.Parse(ds.Tables[0].Rows[0]["AuditState"].ToString());
					}
					if(ds.Tables[0].Rows[0]["UseState"].ToString()!="")
					{
						model.UseState=int.Parse(ds.Tables[0].Rows[0]["UseState"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// Bit columns are matched as text: "1" or any casing of "true" gives true,
						// and any other non-empty text gives false. A bit read back as a bool
						// prints "True", which the lowercase test matches. IsPayUpgrade,
						// IsOpenSelfShopSetting and IsWxReceiver follow the same rule.
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(ds.Tables[0].Rows[0]["InviterId"].ToString()!="")
					{
						model.InviterId= Guid.Parse(ds.Tables[0].Rows[0]["InviterId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["FirstStaffid"].ToString()!="")
					{
						model.FirstStaffid= Guid.Parse(ds.Tables[0].Rows[0]["FirstStaffid"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						// CreateTime is read here even though Update never writes it, so the value
						// returned is the one stored when the row was added.
						model.CreateTime= DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					model.Modifier=ds.Tables[0].Rows[0]["Modifier"].ToString();
					if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
					{
						model.UpdateTime= DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
					}
					model.AuthOpenId=ds.Tables[0].Rows[0]["AuthOpenId"].ToString();
					model.Account=ds.Tables[0].Rows[0]["Account"].ToString();
					model.PassWord=ds.Tables[0].Rows[0]["PassWord"].ToString();
					if(ds.Tables[0].Rows[0]["AccumulationAmount"].ToString()!="")
					{
						// The money value is turned into text and read back with decimal.Parse,
						// both under the current culture.
						model.AccumulationAmount=decimal.Parse(ds.Tables[0].Rows[0]["AccumulationAmount"].ToString());
					}
					if(ds.Tables[0].Rows[0]["IsPayUpgrade"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsPayUpgrade"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsPayUpgrade"].ToString().ToLower()=="true"))
						{
						model.IsPayUpgrade=true;
						}
						else
						{
							model.IsPayUpgrade=false;
						}
					}
					if(ds.Tables[0].Rows[0]["IsOpenSelfShopSetting"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsOpenSelfShopSetting"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsOpenSelfShopSetting"].ToString().ToLower()=="true"))
						{
						model.IsOpenSelfShopSetting=true;
						}
						else
						{
							model.IsOpenSelfShopSetting=false;
						}
					}
					model.SelfShopName=ds.Tables[0].Rows[0]["SelfShopName"].ToString();
					model.SelfShopLogo=ds.Tables[0].Rows[0]["SelfShopLogo"].ToString();
					model.SelfShopLinkmanName=ds.Tables[0].Rows[0]["SelfShopLinkmanName"].ToString();
					model.SelfShopLinkmanPhone=ds.Tables[0].Rows[0]["SelfShopLinkmanPhone"].ToString();
					model.WXSmallOpenId=ds.Tables[0].Rows[0]["WXSmallOpenId"].ToString();
					model.WXSmallAppId=ds.Tables[0].Rows[0]["WXSmallAppId"].ToString();
					if(ds.Tables[0].Rows[0]["IsWxReceiver"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsWxReceiver"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsWxReceiver"].ToString().ToLower()=="true"))
						{
						model.IsWxReceiver=true;
						}
						else
						{
							model.IsWxReceiver=false;
						}
					}
					// The entity is returned only after every column has been copied. A Parse
					// failure on any column skips this and ends in the catch, which returns null.
					return model;
				}
				else
				{
					return null;
				}
			}
			catch(System.Exception ex)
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
			// Selects all columns of the rows matching a raw condition, or of the whole table when
			// the condition is blank. A null condition throws on Trim, and the call yields null.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM DistributionMember ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The result is the first table of the DataSet from the base Query.
				return Query(strSql.ToString()).Tables[0];
			}
			catch(System.Exception ex)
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
			try
			{
				// Assembles select [top n] fields FROM DistributionMember [where ...] order by
				// .... For example, top 5, fileNames "Id,Name", a blank strWhere and orderBy "Id
				// desc" give select  top 5 Id,Name FROM  DistributionMember  order by Id desc. A
				// top of 0 or less drops TOP and returns all matching rows.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  DistributionMember ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// ORDER BY is appended unconditionally, so orderBy must name at least one column.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch(System.Exception ex)
			{
				ExceptionHandler.HandleException(ex);
			return null;
			}
		}


        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging is left to the base GetListByPager, given this table name and all
                // columns, which fills Counts. Counts is set to 0 in the catch because an out
                // parameter has to be assigned before returning.
                return GetListByPager("DistributionMember", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the previous overload, except fldName picks the returned columns instead
                // of "*".
                return GetListByPager("DistributionMember", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod	
	}
}
