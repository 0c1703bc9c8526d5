/*
 * Reads and writes rows of the StaffData table for the BraveRel.Model.StaffData entity, whose key
 * is a Guid the caller supplies. The methods build SQL and run it through the inherited BaseDal
 * helpers Exists, ExecuteSqlTran, Query and GetListByPager. Most writes have a plain overload that
 * passes a null transaction to an overload taking a SqlTransaction. GetModel maps the fetched row
 * to a model inline, and tests whether the later columns are present before reading them. Every
 * data method catches all exceptions, hands them to ExceptionHandler.HandleException and returns
 * false, 0 or null instead.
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
	/// 数据访问类:StaffData
	/// </summary>
    public class StaffData : BaseDal
	{
        /// <summary>
        /// The parameterless constructor passes a null database name to BaseDal; the other forwards
        /// the given name unchanged.
        /// </summary>
        public StaffData() : base(null) { }
        public StaffData(string dbname) : base(dbname) { }

        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id)
		{
             try {
                  // Counts rows with this Guid key through a UniqueIdentifier parameter; unlike
                  // the other key-based methods, it takes no transaction.
                  StringBuilder strSql=new StringBuilder();
                  strSql.Append("select count(1) from StaffData");
                  strSql.Append(" where ");
                                       strSql.Append(" Id = @Id  ");
                                      SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			                parameters[0].Value = Id;
			
		        return Exists(strSql.ToString(),parameters);
                } catch (System.Exception Ex) {
                     ExceptionHandler.HandleException(Ex);
                     return false;
                }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public virtual bool Exists(string where)
		{
             try {
                  StringBuilder strSql=new StringBuilder();
                  strSql.Append("select count(1) from StaffData");
                      // A blank condition counts the whole table; a null where throws at Trim and
                      // is returned as false by the catch.
                      if (where.Trim()!="")
                      {
                      strSql.Append(" where "+where);
                      }
		        return Exists(strSql.ToString(), null);
                } catch (System.Exception Ex) {
                     ExceptionHandler.HandleException(Ex);
                     return false;
                }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.StaffData model)
		{
			// Forwards a null transaction so the insert runs on its own.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.StaffData model, SqlTransaction tran)
		{
             try {
                  StringBuilder strSql=new StringBuilder();
                  strSql.Append("insert into StaffData(");
			// Id is in the column list, so the caller must set model.Id to a new Guid first; no
			// generated key is read back.
			strSql.Append("Id,QQ,Isban,CreateTime,CustomerIds,Release,ParentId,Parent,AccountType,LevelNum,ManufacturersId,DepartmentIds,LevelIds,Account,Password,Name,DepartmentId,Position,Phone,Email,HeadImg,IsCustomerService,CustomerServiceName,WxCardQR,KFUrl");
			strSql.Append(") values (");
			strSql.Append("@Id,@QQ,@Isban,@CreateTime,@CustomerIds,@Release,@ParentId,@Parent,@AccountType,@LevelNum,@ManufacturersId,@DepartmentIds,@LevelIds,@Account,@Password,@Name,@DepartmentId,@Position,@Phone,@Email,@HeadImg,@IsCustomerService,@CustomerServiceName,@WxCardQR,@KFUrl");
			strSql.Append(") ");

			// A size of -1 on the NVarChar parameters maps to NVARCHAR(MAX), so those three list
			// columns have no length limit on the client side.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QQ", SqlDbType.NVarChar,50),
					new SqlParameter("@Isban", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@CustomerIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@AccountType", SqlDbType.Int,4),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DepartmentIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@Account", SqlDbType.NVarChar,50),
					new SqlParameter("@Password", SqlDbType.NVarChar,50),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@DepartmentId", SqlDbType.BigInt,8),
					new SqlParameter("@Position", SqlDbType.NVarChar,50),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,100),					
					new SqlParameter("@HeadImg", SqlDbType.NVarChar,500),
					new SqlParameter("@IsCustomerService", SqlDbType.Bit,1),
                                          new SqlParameter("@CustomerServiceName", SqlDbType.NVarChar,50),
					new SqlParameter("@WxCardQR", SqlDbType.NVarChar,200),
					new SqlParameter("@KFUrl",SqlDbType.NVarChar,200)};
			// Each Value index must line up with its position in the parameter array; the 25
			// entries follow the column list order exactly.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.QQ;
			parameters[2].Value = model.Isban;
			parameters[3].Value = model.CreateTime;
			parameters[4].Value = model.CustomerIds;
			parameters[5].Value = model.Release;
			parameters[6].Value = model.ParentId;
			parameters[7].Value = model.Parent;
			parameters[8].Value = model.AccountType;
			parameters[9].Value = model.LevelNum;
			parameters[10].Value = model.ManufacturersId;
			parameters[11].Value = model.DepartmentIds;
			parameters[12].Value = model.LevelIds;
			parameters[13].Value = model.Account;
			parameters[14].Value = model.Password;
			parameters[15].Value = model.Name;
			parameters[16].Value = model.DepartmentId;
			parameters[17].Value = model.Position;
			parameters[18].Value = model.Phone;
			parameters[19].Value = model.Email;
			parameters[20].Value = model.HeadImg;
                             parameters[21].Value = model.IsCustomerService;
                             parameters[22].Value = model.CustomerServiceName;
			parameters[23].Value = model.WxCardQR;
			parameters[24].Value = model.KFUrl;

			// True only when the call reports more than zero rows; any exception is turned into
			// false below.
			int rows=ExecuteSqlTran(tran, strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
			} catch (Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return false;
             }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.StaffData model)
		{
			// Forwards a null transaction so the update runs alone.
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.StaffData model, SqlTransaction tran)
		{
             try {
                  StringBuilder strSql=new StringBuilder();
                  // Rewrites every column except CreateTime, so the creation time of an existing
                  // row is kept whatever model.CreateTime holds.
                  strSql.Append("update StaffData set ");
                                       // Id is set to @Id while also matched by @Id, so the key
                                       // value itself never changes.
                                       strSql.Append(" Id = @Id , ");
                                       strSql.Append(" QQ = @QQ , ");
                                       strSql.Append(" Isban = @Isban , ");
                                       strSql.Append(" CustomerIds = @CustomerIds , ");
                                       strSql.Append(" Release = @Release , ");
                                       strSql.Append(" ParentId = @ParentId , ");
                                       strSql.Append(" Parent = @Parent , ");
                                       strSql.Append(" AccountType = @AccountType , ");
                                       strSql.Append(" LevelNum = @LevelNum , ");
                                       strSql.Append(" ManufacturersId = @ManufacturersId , ");
                                       strSql.Append(" DepartmentIds = @DepartmentIds , ");
                                       strSql.Append(" LevelIds = @LevelIds , ");
                                       strSql.Append(" Account = @Account , ");
                                       strSql.Append(" Password = @Password , ");
                                       strSql.Append(" Name = @Name , ");
                                       strSql.Append(" DepartmentId = @DepartmentId , ");
                                       strSql.Append(" Position = @Position , ");
                                       strSql.Append(" Phone = @Phone , ");
                                       strSql.Append(" Email = @Email,  ");
                                       strSql.Append(" HeadImg = @HeadImg, ");
                                       strSql.Append(" IsCustomerService = @IsCustomerService, ");
                                       strSql.Append(" CustomerServiceName = @CustomerServiceName, ");
                                       strSql.Append(" WxCardQR = @WxCardQR, ");
                                       strSql.Append(" KFUrl = @KFUrl ");
			strSql.Append(" where ");
                                       strSql.Append(" Id = @Id  ");
                                      // This array has 24 entries and no CreateTime, so from Isban
                                      // onward the indexes are one lower than in Add; a column
                                      // added to one method needs its own index in the other.
                                      SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QQ", SqlDbType.NVarChar,50),
					new SqlParameter("@Isban", SqlDbType.Bit,1),
					new SqlParameter("@CustomerIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@AccountType", SqlDbType.Int,4),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DepartmentIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@Account", SqlDbType.NVarChar,50),
					new SqlParameter("@Password", SqlDbType.NVarChar,50),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@DepartmentId", SqlDbType.BigInt,8),
					new SqlParameter("@Position", SqlDbType.NVarChar,50),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,100),
					new SqlParameter("@HeadImg", SqlDbType.NVarChar,500),
					new SqlParameter("@IsCustomerService", SqlDbType.Bit,1),
                                          new SqlParameter("@CustomerServiceName", SqlDbType.NVarChar,50),
					new SqlParameter("@WxCardQR", SqlDbType.NVarChar,200),
					new SqlParameter("@KFUrl",SqlDbType.NVarChar,200)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.QQ;
			parameters[2].Value = model.Isban;
			parameters[3].Value = model.CustomerIds;
			parameters[4].Value = model.Release;
			parameters[5].Value = model.ParentId;
			parameters[6].Value = model.Parent;
			parameters[7].Value = model.AccountType;
			parameters[8].Value = model.LevelNum;
			parameters[9].Value = model.ManufacturersId;
			parameters[10].Value = model.DepartmentIds;
			parameters[11].Value = model.LevelIds;
			parameters[12].Value = model.Account;
			parameters[13].Value = model.Password;
			parameters[14].Value = model.Name;
			parameters[15].Value = model.DepartmentId;
			parameters[16].Value = model.Position;
			parameters[17].Value = model.Phone;
			parameters[18].Value = model.Email;
			parameters[19].Value = model.HeadImg;
                            parameters[20].Value = model.IsCustomerService;
                            parameters[21].Value = model.CustomerServiceName;
			parameters[22].Value = model.WxCardQR;
			parameters[23].Value = model.KFUrl;

			// False means no row had model.Id, or the statement failed.
			int rows=ExecuteSqlTran(tran ,strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
			} catch (Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return false;
             }
		}
          /// <summary>
		/// 更新某一列的数据
		/// </summary>
        public virtual bool Update(string setAttSql, string where)
		{
			// Forwards a null transaction.
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 更新某一列的数据
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
             try {
                  // Example: setAttSql "Isban = 1" and where "Id = 'x'" give "UPDATE StaffData
                  // SET Isban = 1 WHERE Id = 'x'"; both strings go into the SQL text as written.
                  string strSql=string.Format("UPDATE StaffData  SET {0} WHERE {1}",setAttSql,where) ;
			// An empty parameter array is passed because the whole statement is already literal
			// text.
			int rows=ExecuteSqlTran(tran,strSql,new SqlParameter[0]);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
             } catch (System.Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return false;
             }
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			// Forwards a null transaction.
			return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
             try {
                  StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from StaffData ");
			strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			// Returns false both when no row has this Guid and on failure.
			int rows=ExecuteSqlTran(tran, strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
             } catch (System.Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return false;
             }
		}
        /// <summary>
        /// Forwards a null transaction to the batch delete.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from StaffData ");
			// ids is placed inside IN as given; because the keys are Guids, each item must be a
			// quoted literal, e.g. "'a…','b…'", and an empty string leaves "in ()", which fails
			// and gives false.
			strSql.Append(" where ID in ("+ids+")  ");
			
			int rows=ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
             } catch (System.Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return false;
             }
		}
		
           /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction and returns the affected row count.
            return DeleteByWhere(where,null);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from StaffData ");
			// The condition text is used as a format string a second time by AppendFormat, so
			// where must not contain braces; a stray brace throws FormatException and the method
			// returns 0.
			strSql.AppendFormat(string.Format(" where {0} ",where));
                int rows = ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            
			// Returns the raw row count from ExecuteSqlTran, or 0 after any failure.
			return rows;
             } catch (System.Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return 0;
             }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StaffData GetModel(Guid Id)
        {

            try { 
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *");
			strSql.Append("  from StaffData ");
			strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

            // The model is created before the query, but it is only returned when a row is found;
            // otherwise the result is null.
            BraveRel.Model.StaffData model = new BraveRel.Model.StaffData();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
			    	// Guid-, date- and number-typed columns are parsed only when their text is
			    	// non-empty, so a NULL value leaves the model's default in place.
			    	if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
				{
				model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
					// String columns are read with ToString and no test, so a NULL value becomes
					// an empty string rather than null.
					model.QQ=ds.Tables[0].Rows[0]["QQ"].ToString();
				if(ds.Tables[0].Rows[0]["Isban"].ToString()!="")
				{
					// A bit value loaded as bool prints "True"; lowering it gives "true", and "1"
					// is also accepted. Any other non-empty text sets false.
					if((ds.Tables[0].Rows[0]["Isban"].ToString()=="1")||(ds.Tables[0].Rows[0]["Isban"].ToString().ToLower()=="true"))
					{
					model.Isban=true;
					}
					else
					{
						model.Isban=false;
					}
				}
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					// DateTime.Parse reads the value as text formatted with the current culture,
					// so parsing follows the culture the thread is running under.
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
					model.CustomerIds=ds.Tables[0].Rows[0]["CustomerIds"].ToString();
				if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
			    	if (ds.Tables[0].Rows[0]["ParentId"].ToString() != "")
				{
				model.ParentId= Guid.Parse(ds.Tables[0].Rows[0]["ParentId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Parent"].ToString()!="")
				{
					model.Parent=long.Parse(ds.Tables[0].Rows[0]["Parent"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AccountType"].ToString()!="")
				{
					model.AccountType=int.Parse(ds.Tables[0].Rows[0]["AccountType"].ToString());
				}
				if(ds.Tables[0].Rows[0]["LevelNum"].ToString()!="")
				{
					model.LevelNum=int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
				}
			    	if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
				{
				model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
					model.DepartmentIds=ds.Tables[0].Rows[0]["DepartmentIds"].ToString();
					model.LevelIds=ds.Tables[0].Rows[0]["LevelIds"].ToString();
					model.Account=ds.Tables[0].Rows[0]["Account"].ToString();
					model.Password=ds.Tables[0].Rows[0]["Password"].ToString();
					model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				if(ds.Tables[0].Rows[0]["DepartmentId"].ToString()!="")
				{
					model.DepartmentId=long.Parse(ds.Tables[0].Rows[0]["DepartmentId"].ToString());
				}
					model.Position=ds.Tables[0].Rows[0]["Position"].ToString();
					model.Phone=ds.Tables[0].Rows[0]["Phone"].ToString();
					model.Email=ds.Tables[0].Rows[0]["Email"].ToString();
                // The last five columns are read only when the result actually has them, so a
                // table without them still maps, and those properties keep their defaults.
                if (ds.Tables[0].Columns.Contains("HeadImg"))
                    model.HeadImg = ds.Tables[0].Rows[0]["HeadImg"].ToString();

                // A present but NULL IsCustomerService column gives empty text and is skipped,
                // leaving the default; otherwise the same "1"/"true" rule as the other bits
                // applies.
                if (ds.Tables[0].Columns.Contains("IsCustomerService") && ds.Tables[0].Rows[0]["IsCustomerService"].ToString() != "")
                    if (ds.Tables[0].Rows[0]["IsCustomerService"].ToString() == "1" || ds.Tables[0].Rows[0]["IsCustomerService"].ToString().ToLower() == "true")
                        model.IsCustomerService = true;
                    else
                        model.IsCustomerService = false;
                if (ds.Tables[0].Columns.Contains("CustomerServiceName"))
                    model.CustomerServiceName = ds.Tables[0].Rows[0]["CustomerServiceName"].ToString();
                if (ds.Tables[0].Columns.Contains("WxCardQR"))
                    model.WxCardQR = ds.Tables[0].Rows[0]["WxCardQR"].ToString();
                if (ds.Tables[0].Columns.Contains("KFUrl"))
                    model.KFUrl = ds.Tables[0].Rows[0]["KFUrl"].ToString();
                // Only the first row is mapped; a lookup by key should match at most one.
                return model;
			}
			else
			{
				return null;
			}
            } catch (System.Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return null;
             }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
             try {
                  StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM StaffData ");
			// A blank strWhere returns every row; a null one throws at Trim and the catch returns
			// null.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];
             } catch (Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return null;
            }
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
			try {
                   StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less leaves out TOP, e.g. top 0 returns every matching row and top
			// 5 gives "select  top 5 ...".
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  StaffData ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// orderBy is always appended, so an empty value leaves a bare "order by", the query
			// fails, and the method returns null.
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
          } catch (System.Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   return null;
            }
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
              try {
                    // Only this paging overload passes strWhere through
                    // SQLHelper.whereSQLFilterKeyWord before paging; the fldName overload below
                    // sends its condition unchanged.
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
			return GetListByPager("StaffData", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
             } catch (System.Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   // Counts is an out parameter and must be assigned on every path, so a failure
                   // reports zero as well as returning null.
                   Counts = 0;
                   return null;
            }
	     }

	     /// <summary>
         /// 分页获取数据列表
	     /// </summary>
         public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	    {
             try {
			   // Same paging as the overload above, but with a caller-chosen select list and no
			   // keyword filter on strWhere.
			   return GetListByPager("StaffData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
             } catch (System.Exception Ex) {
                   ExceptionHandler.HandleException(Ex);
                   Counts = 0;
                   return null;
            }
	     }
		#endregion  BasicMethod
	}
}
