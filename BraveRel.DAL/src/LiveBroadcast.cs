/*
 * Reads and writes rows of the LiveBroadcast table for the rest of the program, mapping each row
 * to and from BraveRel.Model.LiveBroadcast and its 39 columns. Statements are built here and run
 * through helpers inherited from BaseDal: Exists for counts, ExecuteSqlTran for writes, Query for
 * reads and GetListByPager for paging. Each write operation comes as a pair: one overload takes a
 * SqlTransaction the caller owns, and the other forwards with null. Keyed operations bind Id as a
 * BigInt parameter, while the string-condition overloads place the caller's text into the SQL as
 * written. Errors are caught, handed to ExceptionHandler.HandleException and reported as false, 0
 * or null.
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
	/// 数据访问类:LiveBroadcast
	/// </summary>
	public class LiveBroadcast:BaseDal
	{
        /// <summary>
        /// Passes null to BaseDal in place of a database name.
        /// </summary>
        public LiveBroadcast() : base(null) { }
        /// <summary>
        /// Passes dbname to BaseDal unchanged; this class never reads it itself.
        /// </summary>
        public LiveBroadcast(string dbname) : base(dbname) { }
        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
		    // A failure is caught and reported as false, the same value as a missing row, so
		    // callers cannot tell the two apart from the result.
		    try
		    {
		        StringBuilder strSql=new StringBuilder();
		        strSql.Append("select count(1) from LiveBroadcast");
		        strSql.Append(" where ");
		        strSql.Append(" Id = @Id  ");
		        // Id is sent as a bound BigInt to match the long key.
		        SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		        parameters[0].Value = Id;

		        // Resolves to the inherited Exists(tran, sql, parameters) helper, because no
		        // overload declared here takes a transaction first; tran may be null.
		        return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // A null where throws on Trim and the catch returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LiveBroadcast");
                // A blank or whitespace-only where drops the clause, so the count covers the whole
                // table.
                if (where.Trim() != "")
                {
                    // The condition is raw SQL, e.g. "State=1" gives select count(1) from
                    // LiveBroadcast where State=1.
                    strSql.Append(" where " + where);
                }

                // Sent without SQL parameters, so every value must be written into the where text.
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
        public virtual bool Add(BraveRel.Model.LiveBroadcast model)
		{
		    // Forwards with a null transaction.
		    return Add(model, null);
        }


        /// <summary>
        /// 增加一条数据(事物)
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveBroadcast model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LiveBroadcast(");
                // These 39 names must line up one-to-one with the @names on the values line, with
                // parameter indexes 0 to 38 and with the Value assignments; adding a column means
                // changing all four.
                strSql.Append("Id,ManufacturersId,Title,ShortTile,IsMainAccountLive,StaffId,BeginDate,EndDate,CoverImg,SharePosterImg,IsComment,IsCoupon,State,FictitiousNumber,FabulousNumber,CreateTime,Release,LiveLengthTime,StopLengthTime,LastStopDate,LiveFlow,LastStartDate,LastPushFlowDate,IsExpiredShow,LivingType,IsCusOpen,LevelIds,AttributionAreaIds,IsAgencyOpen,LiveAgencyIds,IsDiversionLive,IsNoGuestCustomer,IsNoDistributionCustomer,BackGroupImg,ViewMode,Password,WxRoomId,WxRoomName,LivingStyle");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Title,@ShortTile,@IsMainAccountLive,@StaffId,@BeginDate,@EndDate,@CoverImg,@SharePosterImg,@IsComment,@IsCoupon,@State,@FictitiousNumber,@FabulousNumber,@CreateTime,@Release,@LiveLengthTime,@StopLengthTime,@LastStopDate,@LiveFlow,@LastStartDate,@LastPushFlowDate,@IsExpiredShow,@LivingType,@IsCusOpen,@LevelIds,@AttributionAreaIds,@IsAgencyOpen,@LiveAgencyIds,@IsDiversionLive,@IsNoGuestCustomer,@IsNoDistributionCustomer,@BackGroupImg,@ViewMode,@Password,@WxRoomId,@WxRoomName,@LivingStyle");
                strSql.Append(") ");

                // The declared types fix what is sent: Guid ids as UniqueIdentifier, flags as Bit,
                // counters and modes as Int, dates as DateTime, image paths as VarChar 500, and
                // the three id lists as NVarChar with size -1, which ADO.NET uses for
                // nvarchar(max).
                SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@Title", SqlDbType.NVarChar,100),
                    new SqlParameter("@ShortTile", SqlDbType.NVarChar,100),
                    new SqlParameter("@IsMainAccountLive", SqlDbType.Bit,1),
                    new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@BeginDate", SqlDbType.DateTime),
                    new SqlParameter("@EndDate", SqlDbType.DateTime),
                    new SqlParameter("@CoverImg", SqlDbType.VarChar,500),
                    new SqlParameter("@SharePosterImg", SqlDbType.VarChar,500),
                    new SqlParameter("@IsComment", SqlDbType.Bit,1),
                    new SqlParameter("@IsCoupon", SqlDbType.Bit,1),
                    new SqlParameter("@State", SqlDbType.Int,4),
                    new SqlParameter("@FictitiousNumber", SqlDbType.Int,4),
                    new SqlParameter("@FabulousNumber", SqlDbType.Int,4),
                    new SqlParameter("@CreateTime", SqlDbType.DateTime),
                    new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@LiveLengthTime", SqlDbType.Int,4),
                    new SqlParameter("@StopLengthTime", SqlDbType.Int,4),
                    new SqlParameter("@LastStopDate", SqlDbType.DateTime),
                    new SqlParameter("@LiveFlow", SqlDbType.Int,4),
                    new SqlParameter("@LastStartDate", SqlDbType.DateTime),
                    new SqlParameter("@LastPushFlowDate", SqlDbType.DateTime),
                    new SqlParameter("@IsExpiredShow", SqlDbType.Bit,1),
                    new SqlParameter("@LivingType", SqlDbType.Int,4),
                    new SqlParameter("@IsCusOpen", SqlDbType.Bit,1),
                    new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
                    new SqlParameter("@AttributionAreaIds", SqlDbType.NVarChar,-1),
                    new SqlParameter("@IsAgencyOpen", SqlDbType.Int,4),
                    new SqlParameter("@LiveAgencyIds", SqlDbType.NVarChar,-1),
                    new SqlParameter("@IsDiversionLive", SqlDbType.Bit,1),
                    new SqlParameter("@IsNoGuestCustomer", SqlDbType.Bit,1),
                    new SqlParameter("@IsNoDistributionCustomer", SqlDbType.Bit,1),
                    new SqlParameter("@BackGroupImg", SqlDbType.VarChar,500),
                    new SqlParameter("@ViewMode", SqlDbType.Int,4),
                    new SqlParameter("@Password", SqlDbType.NVarChar,30),
                    new SqlParameter("@WxRoomId", SqlDbType.NVarChar,100),
                    new SqlParameter("@WxRoomName", SqlDbType.NVarChar,100),
                    new SqlParameter("@LivingStyle", SqlDbType.Int,4)};
                // Id and CreateTime are both taken from the model, so the caller supplies the key
                // and the creation time; nothing here fills them in.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Title;
                parameters[3].Value = model.ShortTile;
                parameters[4].Value = model.IsMainAccountLive;
                parameters[5].Value = model.StaffId;
                // DateTime values must fall inside the range of the SQL Server datetime type,
                // which is narrower than the range of .NET DateTime.
                parameters[6].Value = model.BeginDate;
                parameters[7].Value = model.EndDate;
                parameters[8].Value = model.CoverImg;
                parameters[9].Value = model.SharePosterImg;
                parameters[10].Value = model.IsComment;
                parameters[11].Value = model.IsCoupon;
                parameters[12].Value = model.State;
                parameters[13].Value = model.FictitiousNumber;
                parameters[14].Value = model.FabulousNumber;
                parameters[15].Value = model.CreateTime;
                parameters[16].Value = model.Release;
                parameters[17].Value = model.LiveLengthTime;
                parameters[18].Value = model.StopLengthTime;
                parameters[19].Value = model.LastStopDate;
                parameters[20].Value = model.LiveFlow;
                parameters[21].Value = model.LastStartDate;
                parameters[22].Value = model.LastPushFlowDate;
                parameters[23].Value = model.IsExpiredShow;
                parameters[24].Value = model.LivingType;
                parameters[25].Value = model.IsCusOpen;
                parameters[26].Value = model.LevelIds;
                parameters[27].Value = model.AttributionAreaIds;
                // IsAgencyOpen is bound as an Int, not a Bit, so it can carry values other than 0
                // and 1.
                parameters[28].Value = model.IsAgencyOpen;
                parameters[29].Value = model.LiveAgencyIds;
                parameters[30].Value = model.IsDiversionLive;
                parameters[31].Value = model.IsNoGuestCustomer;
                parameters[32].Value = model.IsNoDistributionCustomer;
                parameters[33].Value = model.BackGroupImg;
                parameters[34].Value = model.ViewMode;
                parameters[35].Value = model.Password;
                parameters[36].Value = model.WxRoomId;
                parameters[37].Value = model.WxRoomName;
                parameters[38].Value = model.LivingStyle;

                // A positive result from ExecuteSqlTran means the row went in; zero or a caught
                // exception gives false.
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
        public virtual bool Update(BraveRel.Model.LiveBroadcast model)
		{
		    // Forwards with a null transaction.
		    return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据(事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveBroadcast model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LiveBroadcast set ");
                // Id is set to @Id and matched on @Id, so the key stays the same, and every other
                // listed column is overwritten with the model's value.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Title = @Title , ");
                strSql.Append(" ShortTile = @ShortTile , ");
                strSql.Append(" IsMainAccountLive = @IsMainAccountLive , ");
                strSql.Append(" StaffId = @StaffId , ");
                strSql.Append(" BeginDate = @BeginDate , ");
                strSql.Append(" EndDate = @EndDate , ");
                strSql.Append(" CoverImg = @CoverImg , ");
                strSql.Append(" SharePosterImg = @SharePosterImg , ");
                strSql.Append(" IsComment = @IsComment , ");
                strSql.Append(" IsCoupon = @IsCoupon , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" FictitiousNumber = @FictitiousNumber , ");
                strSql.Append(" FabulousNumber = @FabulousNumber , ");
                // CreateTime is not in this SET list, so an update leaves the stored creation time
                // as it was.
                strSql.Append(" Release = @Release , ");
                strSql.Append(" LiveLengthTime = @LiveLengthTime , ");
                strSql.Append(" StopLengthTime = @StopLengthTime , ");
                strSql.Append(" LastStopDate = @LastStopDate , ");
                strSql.Append(" LiveFlow = @LiveFlow , ");
                strSql.Append(" LastStartDate = @LastStartDate , ");
                strSql.Append(" LastPushFlowDate = @LastPushFlowDate , ");
                strSql.Append(" IsExpiredShow = @IsExpiredShow , ");
                strSql.Append(" LivingType = @LivingType , ");
                strSql.Append(" IsCusOpen = @IsCusOpen , ");
                strSql.Append(" LevelIds = @LevelIds , ");
                strSql.Append(" AttributionAreaIds = @AttributionAreaIds , ");
                strSql.Append(" IsAgencyOpen = @IsAgencyOpen , ");
                strSql.Append(" LiveAgencyIds = @LiveAgencyIds , ");
                strSql.Append(" IsDiversionLive = @IsDiversionLive , ");
                strSql.Append(" IsNoGuestCustomer = @IsNoGuestCustomer , ");
                strSql.Append(" IsNoDistributionCustomer = @IsNoDistributionCustomer , ");
                strSql.Append(" BackGroupImg = @BackGroupImg , ");
                strSql.Append(" ViewMode = @ViewMode , ");
                strSql.Append(" Password = @Password , ");
                strSql.Append(" WxRoomId = @WxRoomId , ");
                strSql.Append(" WxRoomName = @WxRoomName , ");
                strSql.Append(" LivingStyle = @LivingStyle  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array mirrors the one in Add without CreateTime, so from Release onward
                // each index is one lower than in Add: Release is 15 here and 16 there.
                SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@Title", SqlDbType.NVarChar,100),
                    new SqlParameter("@ShortTile", SqlDbType.NVarChar,100),
                    new SqlParameter("@IsMainAccountLive", SqlDbType.Bit,1),
                    new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@BeginDate", SqlDbType.DateTime),
                    new SqlParameter("@EndDate", SqlDbType.DateTime),
                    new SqlParameter("@CoverImg", SqlDbType.VarChar,500),
                    new SqlParameter("@SharePosterImg", SqlDbType.VarChar,500),
                    new SqlParameter("@IsComment", SqlDbType.Bit,1),
                    new SqlParameter("@IsCoupon", SqlDbType.Bit,1),
                    new SqlParameter("@State", SqlDbType.Int,4),
                    new SqlParameter("@FictitiousNumber", SqlDbType.Int,4),
                    new SqlParameter("@FabulousNumber", SqlDbType.Int,4),
                    new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@LiveLengthTime", SqlDbType.Int,4),
                    new SqlParameter("@StopLengthTime", SqlDbType.Int,4),
                    new SqlParameter("@LastStopDate", SqlDbType.DateTime),
                    new SqlParameter("@LiveFlow", SqlDbType.Int,4),
                    new SqlParameter("@LastStartDate", SqlDbType.DateTime),
                    new SqlParameter("@LastPushFlowDate", SqlDbType.DateTime),
                    new SqlParameter("@IsExpiredShow", SqlDbType.Bit,1),
                    new SqlParameter("@LivingType", SqlDbType.Int,4),
                    new SqlParameter("@IsCusOpen", SqlDbType.Bit,1),
                    new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
                    new SqlParameter("@AttributionAreaIds", SqlDbType.NVarChar,-1),
                    new SqlParameter("@IsAgencyOpen", SqlDbType.Int,4),
                    new SqlParameter("@LiveAgencyIds", SqlDbType.NVarChar,-1),
                    new SqlParameter("@IsDiversionLive", SqlDbType.Bit,1),
                    new SqlParameter("@IsNoGuestCustomer", SqlDbType.Bit,1),
                    new SqlParameter("@IsNoDistributionCustomer", SqlDbType.Bit,1),
                    new SqlParameter("@BackGroupImg", SqlDbType.VarChar,500),
                    new SqlParameter("@ViewMode", SqlDbType.Int,4),
                    new SqlParameter("@Password", SqlDbType.NVarChar,30),
                    new SqlParameter("@WxRoomId", SqlDbType.NVarChar,100),
                    new SqlParameter("@WxRoomName", SqlDbType.NVarChar,100),
                    new SqlParameter("@LivingStyle", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Title;
                parameters[3].Value = model.ShortTile;
                parameters[4].Value = model.IsMainAccountLive;
                parameters[5].Value = model.StaffId;
                parameters[6].Value = model.BeginDate;
                parameters[7].Value = model.EndDate;
                parameters[8].Value = model.CoverImg;
                parameters[9].Value = model.SharePosterImg;
                parameters[10].Value = model.IsComment;
                parameters[11].Value = model.IsCoupon;
                parameters[12].Value = model.State;
                parameters[13].Value = model.FictitiousNumber;
                parameters[14].Value = model.FabulousNumber;
                // Index 15 holds Release here because CreateTime was left out; assignment lines
                // copied from Add without shifting them would bind every later value to the wrong
                // column.
                parameters[15].Value = model.Release;
                parameters[16].Value = model.LiveLengthTime;
                parameters[17].Value = model.StopLengthTime;
                parameters[18].Value = model.LastStopDate;
                parameters[19].Value = model.LiveFlow;
                parameters[20].Value = model.LastStartDate;
                parameters[21].Value = model.LastPushFlowDate;
                parameters[22].Value = model.IsExpiredShow;
                parameters[23].Value = model.LivingType;
                parameters[24].Value = model.IsCusOpen;
                parameters[25].Value = model.LevelIds;
                parameters[26].Value = model.AttributionAreaIds;
                parameters[27].Value = model.IsAgencyOpen;
                parameters[28].Value = model.LiveAgencyIds;
                parameters[29].Value = model.IsDiversionLive;
                parameters[30].Value = model.IsNoGuestCustomer;
                parameters[31].Value = model.IsNoDistributionCustomer;
                parameters[32].Value = model.BackGroupImg;
                parameters[33].Value = model.ViewMode;
                parameters[34].Value = model.Password;
                parameters[35].Value = model.WxRoomId;
                parameters[36].Value = model.WxRoomName;
                parameters[37].Value = model.LivingStyle;

                // false covers both an Id that matches no row and a caught exception.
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
        /// 更新表中的某些字段
        /// </summary>
        /// <param name="setAttSql"> 要更新SET的字符串格式,如Name='admin＇,Pass='123456' </param>
        /// <param name="where">条件字符串格式,如ID=105</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);
        }


        /// <summary>
        /// 更新表中的某些字段
        /// </summary>
        /// <param name="setAttSql"> 要更新SET的字符串格式,如Name='admin＇,Pass='123456' </param>
        /// <param name="where">条件字符串格式,如ID=105</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where are placed into the statement exactly as given, e.g.
                // "State=2" and "Id=105" give UPDATE LiveBroadcast  SET State=2 WHERE Id=105; no
                // parameters are bound, so text values must carry their own quotes.
                string strSql =
                    $"UPDATE LiveBroadcast  SET {setAttSql} WHERE {where}";
                // true once at least one row is reported changed; a broad condition updates every
                // row it matches.
                if (ExecuteSqlTran(tran, strSql) > 0)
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
		    // Forwards with a null transaction.
		    return Delete(Id, null);
        }



        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveBroadcast ");
                strSql.Append(" where Id=@Id ");
                // The key is bound as BigInt; an Id with no row deletes nothing and returns false.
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
			// Forwards with a null transaction.
			return DeleteList(ids, null);
        }


        /// <summary>
        /// 批量删除数据(事务)
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveBroadcast ");
                // ids goes inside IN (...) as written, e.g. "1,2,3" gives delete from
                // LiveBroadcast  where ID in (1,2,3); an empty string produces IN (), which SQL
                // Server rejects as a syntax error.
                strSql.Append(" where ID in (" + ids + ")  ");
                // true only says some row was deleted, not that every listed id existed.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }


        /// <summary>
        /// 批量删除(事物)
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveBroadcast ");
                // The condition is always appended with no blank check, so where must hold a real
                // predicate; an empty one leaves a bare where keyword.
                strSql.Append(string.Format($" where {where} "));
                // The count is returned straight from ExecuteSqlTran; 0 is also what the catch
                // returns on failure.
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
        public virtual BraveRel.Model.LiveBroadcast GetModel(long Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The select list names all 39 columns so each can be read by name from the row
                // below.
                strSql.Append("select Id, ManufacturersId, Title, ShortTile, IsMainAccountLive, StaffId, BeginDate, EndDate, CoverImg, SharePosterImg, IsComment, IsCoupon, State, FictitiousNumber, FabulousNumber, CreateTime, Release, LiveLengthTime, StopLengthTime, LastStopDate, LiveFlow, LastStartDate, LastPushFlowDate, IsExpiredShow, LivingType, IsCusOpen, LevelIds, AttributionAreaIds, IsAgencyOpen, LiveAgencyIds, IsDiversionLive, IsNoGuestCustomer, IsNoDistributionCustomer, BackGroupImg, ViewMode, Password, WxRoomId, WxRoomName, LivingStyle  ");
                strSql.Append("  from LiveBroadcast ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is only returned if a row comes back; no row returns null.
                BraveRel.Model.LiveBroadcast model = new BraveRel.Model.LiveBroadcast();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read; the query matches a single Id.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Nullable columns are tested through ToString: a NULL arrives as DBNull with
                    // empty text, so the assignment is skipped and the model keeps its default
                    // value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse turns the uniqueidentifier text back into a Guid; badly
                        // formed text throws, and the catch returns null.
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied without a check; a NULL becomes an empty string, not
                    // null.
                    model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                    model.ShortTile = ds.Tables[0].Rows[0]["ShortTile"].ToString();
                    if (ds.Tables[0].Rows[0]["IsMainAccountLive"].ToString() != "")
                    {
                        // A bit column comes back as a bool whose text is "True"; lower-cased it
                        // equals "true" and sets the flag. Text "1" is also accepted, and any
                        // other non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["IsMainAccountLive"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsMainAccountLive"].ToString().ToLower() == "true"))
                        {
                            model.IsMainAccountLive = true;
                        }
                        else
                        {
                            model.IsMainAccountLive = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["StaffId"].ToString() != "")
                    {
                        model.StaffId = Guid.Parse(ds.Tables[0].Rows[0]["StaffId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BeginDate"].ToString() != "")
                    {
                        // The date passes through ToString and DateTime.Parse, both under the
                        // current culture; the default text form has whole seconds, so any
                        // fraction of a second is dropped on the way.
                        model.BeginDate = DateTime.Parse(ds.Tables[0].Rows[0]["BeginDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EndDate"].ToString() != "")
                    {
                        model.EndDate = DateTime.Parse(ds.Tables[0].Rows[0]["EndDate"].ToString());
                    }
                    model.CoverImg = ds.Tables[0].Rows[0]["CoverImg"].ToString();
                    model.SharePosterImg = ds.Tables[0].Rows[0]["SharePosterImg"].ToString();
                    if (ds.Tables[0].Rows[0]["IsComment"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsComment"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsComment"].ToString().ToLower() == "true"))
                        {
                            model.IsComment = true;
                        }
                        else
                        {
                            model.IsComment = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsCoupon"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsCoupon"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsCoupon"].ToString().ToLower() == "true"))
                        {
                            model.IsCoupon = true;
                        }
                        else
                        {
                            model.IsCoupon = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        // Integer columns use int.Parse on the text, e.g. a State of 2 reads back
                        // as "2" and then 2.
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FictitiousNumber"].ToString() != "")
                    {
                        model.FictitiousNumber = int.Parse(ds.Tables[0].Rows[0]["FictitiousNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FabulousNumber"].ToString() != "")
                    {
                        model.FabulousNumber = int.Parse(ds.Tables[0].Rows[0]["FabulousNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // CreateTime is read back here even though the model Update never writes
                        // it.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // LiveLengthTime and StopLengthTime are plain ints read the same way; a NULL
                    // leaves the model default.
                    if (ds.Tables[0].Rows[0]["LiveLengthTime"].ToString() != "")
                    {
                        model.LiveLengthTime = int.Parse(ds.Tables[0].Rows[0]["LiveLengthTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["StopLengthTime"].ToString() != "")
                    {
                        model.StopLengthTime = int.Parse(ds.Tables[0].Rows[0]["StopLengthTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LastStopDate"].ToString() != "")
                    {
                        model.LastStopDate = DateTime.Parse(ds.Tables[0].Rows[0]["LastStopDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LiveFlow"].ToString() != "")
                    {
                        model.LiveFlow = int.Parse(ds.Tables[0].Rows[0]["LiveFlow"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LastStartDate"].ToString() != "")
                    {
                        model.LastStartDate = DateTime.Parse(ds.Tables[0].Rows[0]["LastStartDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LastPushFlowDate"].ToString() != "")
                    {
                        model.LastPushFlowDate = DateTime.Parse(ds.Tables[0].Rows[0]["LastPushFlowDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsExpiredShow"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsExpiredShow"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsExpiredShow"].ToString().ToLower() == "true"))
                        {
                            model.IsExpiredShow = true;
                        }
                        else
                        {
                            model.IsExpiredShow = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["LivingType"].ToString() != "")
                    {
                        model.LivingType = int.Parse(ds.Tables[0].Rows[0]["LivingType"].ToString());
                    }
                    // IsCusOpen follows the same rule as the other flags: "1" or "true" in any
                    // case gives true.
                    if (ds.Tables[0].Rows[0]["IsCusOpen"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsCusOpen"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsCusOpen"].ToString().ToLower() == "true"))
                        {
                            model.IsCusOpen = true;
                        }
                        else
                        {
                            model.IsCusOpen = false;
                        }
                    }
                    // The three id lists are kept as their stored text; nothing here splits them.
                    model.LevelIds = ds.Tables[0].Rows[0]["LevelIds"].ToString();
                    model.AttributionAreaIds = ds.Tables[0].Rows[0]["AttributionAreaIds"].ToString();
                    // IsAgencyOpen is read as an int, matching the Int parameter used when
                    // writing, not as a flag.
                    if (ds.Tables[0].Rows[0]["IsAgencyOpen"].ToString() != "")
                    {
                        model.IsAgencyOpen = int.Parse(ds.Tables[0].Rows[0]["IsAgencyOpen"].ToString());
                    }
                    model.LiveAgencyIds = ds.Tables[0].Rows[0]["LiveAgencyIds"].ToString();
                    if (ds.Tables[0].Rows[0]["IsDiversionLive"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsDiversionLive"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsDiversionLive"].ToString().ToLower() == "true"))
                        {
                            model.IsDiversionLive = true;
                        }
                        else
                        {
                            model.IsDiversionLive = false;
                        }
                    }
                    // IsNoGuestCustomer and IsNoDistributionCustomer use the same bool test; a
                    // NULL leaves the model default.
                    if (ds.Tables[0].Rows[0]["IsNoGuestCustomer"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsNoGuestCustomer"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsNoGuestCustomer"].ToString().ToLower() == "true"))
                        {
                            model.IsNoGuestCustomer = true;
                        }
                        else
                        {
                            model.IsNoGuestCustomer = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsNoDistributionCustomer"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsNoDistributionCustomer"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsNoDistributionCustomer"].ToString().ToLower() == "true"))
                        {
                            model.IsNoDistributionCustomer = true;
                        }
                        else
                        {
                            model.IsNoDistributionCustomer = false;
                        }
                    }
                    model.BackGroupImg = ds.Tables[0].Rows[0]["BackGroupImg"].ToString();
                    if (ds.Tables[0].Rows[0]["ViewMode"].ToString() != "")
                    {
                        model.ViewMode = int.Parse(ds.Tables[0].Rows[0]["ViewMode"].ToString());
                    }
                    model.Password = ds.Tables[0].Rows[0]["Password"].ToString();
                    model.WxRoomId = ds.Tables[0].Rows[0]["WxRoomId"].ToString();
                    model.WxRoomName = ds.Tables[0].Rows[0]["WxRoomName"].ToString();
                    if (ds.Tables[0].Rows[0]["LivingStyle"].ToString() != "")
                    {
                        model.LivingStyle = int.Parse(ds.Tables[0].Rows[0]["LivingStyle"].ToString());
                    }

                    // Every column in the select has now been copied; a column added to the select
                    // needs its own read here.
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
		    try
		    {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM LiveBroadcast ");
                // A blank strWhere returns the whole table; a null one throws on Trim and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet is handed back.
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
		    // Any error, including a null strWhere on Trim, ends in the catch and returns null.
		    try {
		        StringBuilder strSql =new StringBuilder();
		        strSql.Append("select ");
		        // A top of zero or less omits TOP, so all matching rows come back.
		        if (top > 0){
		            strSql.Append(" top "+top);
		        }
		        // fileNames is the raw select list, e.g. top 10, fileNames "Id,Title", strWhere
		        // "Release=1" and orderBy "CreateTime desc" give select  top 10 Id,Title FROM
		        // LiveBroadcast  where Release=1 order by CreateTime desc.
		        strSql.Append(" "+fileNames+" FROM  LiveBroadcast ");
		        if(strWhere.Trim()!=""){
		            strSql.Append(" where "+strWhere);
		        }
		        // order by is added unconditionally, so orderBy must not be empty.
		        strSql.Append(" order by " + orderBy);
		        return Query(strSql.ToString()).Tables[0];
		    }
		    catch (Exception ex) {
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
				// Paging and the total count are left to the inherited GetListByPager with all
				// columns; Counts takes the total it reports.
				return GetListByPager("LiveBroadcast", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // C# requires an out parameter to be set on every path, so the failure path sets
                // Counts to 0 along with the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but with a column list chosen by the caller instead
                // of *.
                return GetListByPager("LiveBroadcast", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
