/*
 * Reads and writes rows of the WxSmallPayAuth table, mapping them to and from the
 * BraveRel.Model.WxSmallPayAuth entity. Each method builds a SQL string and passes it, with any
 * parameters, to a BaseDal that NewBaseDal creates for "WelleLixDB_Sys". The result comes back as
 * a bool, a row count, a model or a DataTable. Overloads without a SqlTransaction forward null, so
 * standalone and transactional calls share one code path. Every method catches its exceptions,
 * hands them to ExceptionHandler.HandleException and returns false, 0 or null instead of throwing.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:WxSmallPayAuth
    /// </summary>
    public class WxSmallPayAuth:BaseDal
    {
		/// <summary>
		/// Builds a new BaseDal on every read, so each query below runs through its own instance
		/// bound to the "WelleLixDB_Sys" name.
		/// </summary>
		protected BaseDal NewBaseDal
		{
			get
			{
				return new BaseDal("WelleLixDB_Sys");
			}
		}	

        /// <summary>
        /// Passes null to the base constructor; the data methods below all query through NewBaseDal
        /// rather than through this base instance.
        /// </summary>
        public WxSmallPayAuth() : base(null)
        {
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid ID, SqlTransaction tran = null)
		{
			// Counts the rows whose ID equals the given Guid; @ID is typed UniqueIdentifier with
			// size 16, the byte length of a Guid.
			try{

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WxSmallPayAuth");
                strSql.Append(" where ");
                strSql.Append(" ID = @ID  ");
                SqlParameter[] parameters = {
				        new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16)         
                };
                parameters[0].Value = ID;

                // BaseDal.Exists turns the count into a bool; tran is passed through unchanged and
                // is null when the caller is not in a transaction.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);

            }
            catch (Exception ex)
            {
                // A failed query is logged and reported as false, the same value as "no such row".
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
                // The where text is appended verbatim as SQL, so any values must already be
                // written into it. For example, "State = 1" gives "select count(1) from
                // WxSmallPayAuth where State = 1". A blank or whitespace-only string counts the
                // whole table, and a null string throws at Trim and ends as false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WxSmallPayAuth");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                } 

                return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual bool  Add(BraveRel.Model.WxSmallPayAuth model)
		{
            // Forwards a null transaction so the insert runs on its own.
            return Add(model, null);
		}

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool  Add(BraveRel.Model.WxSmallPayAuth model,SqlTransaction tran)
		{
			try{

                // The column list, the placeholder list and the parameter array below all follow
                // the same order of 16 fields, and values are assigned by array index. Adding or
                // moving a column means changing all four places together.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WxSmallPayAuth(");
                strSql.Append("ID,ManufacturersId,ParentId,StaffId,LevelNum,ShopName,CustomerName,LinkmanName,LinkmanPhone,IsMultiLevel,State,PayChannelState,IsFirstAuth,AuthBeginTime,AuthEndTime,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@ID,@ManufacturersId,@ParentId,@StaffId,@LevelNum,@ShopName,@CustomerName,@LinkmanName,@LinkmanPhone,@IsMultiLevel,@State,@PayChannelState,@IsFirstAuth,@AuthBeginTime,@AuthEndTime,@CreateTime");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@ShopName", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
					new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@IsMultiLevel", SqlDbType.Bit,1),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@PayChannelState", SqlDbType.Int,4),
					new SqlParameter("@IsFirstAuth", SqlDbType.Bit,1),
					new SqlParameter("@AuthBeginTime", SqlDbType.DateTime),
					new SqlParameter("@AuthEndTime", SqlDbType.DateTime),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
		// Index n here must match the nth SqlParameter declared above; a shifted index would send
		// a value to the wrong column or fail on type conversion.
		parameters[0].Value = model.ID;
		parameters[1].Value = model.ManufacturersId;
		parameters[2].Value = model.ParentId;
		parameters[3].Value = model.StaffId;
		parameters[4].Value = model.LevelNum;
		parameters[5].Value = model.ShopName;
		parameters[6].Value = model.CustomerName;
		parameters[7].Value = model.LinkmanName;
		parameters[8].Value = model.LinkmanPhone;
		parameters[9].Value = model.IsMultiLevel;
		parameters[10].Value = model.State;
		parameters[11].Value = model.PayChannelState;
		parameters[12].Value = model.IsFirstAuth;
		parameters[13].Value = model.AuthBeginTime;
		parameters[14].Value = model.AuthEndTime;
		parameters[15].Value = model.CreateTime;

                // An insert of one row reports 1 affected row, so true means the row was written
                // and false means nothing was inserted or an exception was caught.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WxSmallPayAuth model)
		{ 
			// Forwards a null transaction so the update runs on its own.
			return Update(model,null);
		}

        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WxSmallPayAuth model,SqlTransaction tran)
		{ 
			try{

                // Sets every column except CreateTime, so the stored creation time is kept
                // whatever the model holds. ID is also assigned, but from the same @ID used in the
                // where clause, so the key value stays as it was.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update WxSmallPayAuth set ");
strSql.Append(" ID = @ID , ");		
strSql.Append(" ManufacturersId = @ManufacturersId , ");		
strSql.Append(" ParentId = @ParentId , ");		
strSql.Append(" StaffId = @StaffId , ");		
strSql.Append(" LevelNum = @LevelNum , ");		
strSql.Append(" ShopName = @ShopName , ");		
strSql.Append(" CustomerName = @CustomerName , ");		
strSql.Append(" LinkmanName = @LinkmanName , ");		
strSql.Append(" LinkmanPhone = @LinkmanPhone , ");		
strSql.Append(" IsMultiLevel = @IsMultiLevel , ");		
strSql.Append(" State = @State , ");		
strSql.Append(" PayChannelState = @PayChannelState , ");		
strSql.Append(" IsFirstAuth = @IsFirstAuth , ");		
strSql.Append(" AuthBeginTime = @AuthBeginTime , ");		
strSql.Append(" AuthEndTime = @AuthEndTime ");			
		
                strSql.Append(" where ");
                strSql.Append(" ID = @ID  ");
                // Only 15 parameters are declared because CreateTime is not part of this
                // statement; the indices below stop at 14.
                SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@ShopName", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@LinkmanName", SqlDbType.NVarChar,50),
					new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@IsMultiLevel", SqlDbType.Bit,1),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@PayChannelState", SqlDbType.Int,4),
					new SqlParameter("@IsFirstAuth", SqlDbType.Bit,1),
					new SqlParameter("@AuthBeginTime", SqlDbType.DateTime),
					new SqlParameter("@AuthEndTime", SqlDbType.DateTime)};
		parameters[0].Value = model.ID;
		parameters[1].Value = model.ManufacturersId;
		parameters[2].Value = model.ParentId;
		parameters[3].Value = model.StaffId;
		parameters[4].Value = model.LevelNum;
		parameters[5].Value = model.ShopName;
		parameters[6].Value = model.CustomerName;
		parameters[7].Value = model.LinkmanName;
		parameters[8].Value = model.LinkmanPhone;
		parameters[9].Value = model.IsMultiLevel;
		parameters[10].Value = model.State;
		parameters[11].Value = model.PayChannelState;
		parameters[12].Value = model.IsFirstAuth;
		parameters[13].Value = model.AuthBeginTime;
		parameters[14].Value = model.AuthEndTime;


                // Returns false when no row has model.ID, for example when the record has already
                // been deleted.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards a null transaction so the update runs on its own.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                // Both strings are inserted into the statement as given. For example, setAttSql
                // "State = 2" with where "LevelNum = 1" yields "UPDATE WxSmallPayAuth  SET State =
                // 2 WHERE LevelNum = 1", which may change many rows. The result is true if at
                // least one row was affected.
                strSql.AppendFormat("UPDATE WxSmallPayAuth  SET {0} WHERE {1}", setAttSql, where);
                // Empty because every value has to be written inline in setAttSql and where.
                SqlParameter[] parameters = { 
		         };

                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid ID)
        {

            // Forwards a null transaction so the delete runs on its own.
            return Delete(ID, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid ID, SqlTransaction tran)
        {
            try
            {

                // Deletes by key; true only if a row with that ID existed and was removed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayAuth ");
                strSql.Append(" where ID=@ID ");
                SqlParameter[] parameters = {
					        new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = ID;

                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
        /// Forwards a null transaction so the delete runs on its own.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayAuth ");
                // ids goes straight inside IN (...), so it must already be a comma-separated list
                // of SQL literals; Guid values need their own quotes. An empty string produces "in
                // ()", which the database rejects, and the method then returns false.
                strSql.Append(" where ID in (" + ids + ")  ");


                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { });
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
        /// 根据条件删除相应的记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction so the delete runs on its own.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除相应的记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Unlike Delete, this returns the number of rows removed, and 0 stands both for
                // "nothing matched" and for a caught exception. The where text is always used, so
                // an empty string leaves a bare " where " and the statement fails.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WxSmallPayAuth ");
                strSql.Append(string.Format(@" where {0} ", where));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { });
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
        public virtual BraveRel.Model.WxSmallPayAuth GetModel(Guid ID)
        {
            try
            {

                // The select lists all 16 columns explicitly, so the row read below always has
                // each column it indexes by name.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ID, ManufacturersId, ParentId, StaffId, LevelNum, ShopName, CustomerName, LinkmanName, LinkmanPhone, IsMultiLevel, State, PayChannelState, IsFirstAuth, AuthBeginTime, AuthEndTime, CreateTime  ");
                strSql.Append("  from WxSmallPayAuth ");
                strSql.Append(" where ID=@ID ");
                SqlParameter[] parameters = {
					        new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = ID;
                // The model is created before the query but is only returned if a row comes back;
                // otherwise the method returns null.
                BraveRel.Model.WxSmallPayAuth model = new BraveRel.Model.WxSmallPayAuth();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                // Only Rows[0] is read; any further rows in the result are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    
							// A NULL column yields DBNull, whose ToString is "", so these checks
							// skip NULLs and leave the model's default value for that property.
							if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
					{
					model.ID=Guid.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
					}
                    // Guid columns are turned into text by ToString and read back with Guid.Parse.
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
					{
					model.ManufacturersId=Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
																																						if(ds.Tables[0].Rows[0]["ParentId"].ToString()!="")
					{
					model.ParentId=Guid.Parse(ds.Tables[0].Rows[0]["ParentId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["StaffId"].ToString()!="")
					{
					model.StaffId=Guid.Parse(ds.Tables[0].Rows[0]["StaffId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["LevelNum"].ToString()!="")
					{
					// Int columns are turned into text by ToString and read back with int.Parse.
					model.LevelNum=int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
					}
					// String columns are assigned without a check, so a NULL column becomes "" on
					// the model rather than null.
					model.ShopName=ds.Tables[0].Rows[0]["ShopName"].ToString();
					model.CustomerName=ds.Tables[0].Rows[0]["CustomerName"].ToString();
					model.LinkmanName=ds.Tables[0].Rows[0]["LinkmanName"].ToString();
					model.LinkmanPhone=ds.Tables[0].Rows[0]["LinkmanPhone"].ToString();
					if(ds.Tables[0].Rows[0]["IsMultiLevel"].ToString()!="")
					{
						// A bit column arrives as a bool whose ToString is "True" or "False", so
						// the lower-cased "true" test matches. "1" is accepted as well, and any
						// other non-empty text sets false.
						if((ds.Tables[0].Rows[0]["IsMultiLevel"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsMultiLevel"].ToString().ToLower()=="true"))
						{
						model.IsMultiLevel=true;
						}
						else
						{
							model.IsMultiLevel=false;
						}
					}
					if(ds.Tables[0].Rows[0]["State"].ToString()!="")
					{
					model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
					if(ds.Tables[0].Rows[0]["PayChannelState"].ToString()!="")
					{
					model.PayChannelState=int.Parse(ds.Tables[0].Rows[0]["PayChannelState"].ToString());
					}
					if(ds.Tables[0].Rows[0]["IsFirstAuth"].ToString()!="")
					{
						// Uses the same "1" or "true" rule as IsMultiLevel; any other non-empty
						// value sets false.
						if((ds.Tables[0].Rows[0]["IsFirstAuth"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsFirstAuth"].ToString().ToLower()=="true"))
						{
						model.IsFirstAuth=true;
						}
						else
						{
							model.IsFirstAuth=false;
						}
					}
					if(ds.Tables[0].Rows[0]["AuthBeginTime"].ToString()!="")
					{
					// The DateTime goes through ToString and DateTime.Parse, both using the
					// current culture, so the value is read back in the same format it was
					// written.
					model.AuthBeginTime=DateTime.Parse(ds.Tables[0].Rows[0]["AuthBeginTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["AuthEndTime"].ToString()!="")
					{
					model.AuthEndTime=DateTime.Parse(ds.Tables[0].Rows[0]["AuthEndTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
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
                // Any parse or query error ends as null, the same value returned when no row
                // matches.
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
                // Returns every column of the matching rows as the first table of the DataSet. A
                // whitespace-only filter returns the whole table, and a null filter ends in the
                // catch block with null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM WxSmallPayAuth ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(int top, string fileNames,string strWhere, string orderBy)
        {
            try
            {
                // top of zero or less adds no TOP clause. fileNames is the raw column list and
                // orderBy is always appended, so it must not be empty. For example, top 5,
                // fileNames "ID,State", strWhere "" and orderBy "CreateTime desc" give "select
                // top 5 ID,State FROM  WxSmallPayAuth  order by CreateTime desc".
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  WxSmallPayAuth ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            try
            {
                // Paging and the total row count are left to BaseDal.GetListByPager, which fills
                // Counts; this overload asks for every column with "*".
                return NewBaseDal.GetListByPager("WxSmallPayAuth", "*", strWhere,orderBy, pageSize, pageIndex, out Counts);
		    
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and has to be assigned on this path too; 0 here means
                // the call failed, not that the table is empty.
                Counts = 0;
                return null;
            }
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
		public virtual DataTable GetList(string fldName,string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            try
            {
                // Works like the overload above but passes fldName as the column list, so callers
                // can narrow what each page returns.
                return NewBaseDal.GetListByPager("WxSmallPayAuth", fldName,strWhere, orderBy,pageSize, pageIndex, out Counts);
		    
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is set to 0 so the out parameter is assigned even when the call fails.
                Counts = 0;
                return null;
            }
		}
		#endregion  BasicMethod
    }
}
