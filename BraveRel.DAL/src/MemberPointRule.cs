/*
 * Reads and writes rows of the MemberPointRule table, turning them into Model.MemberPointRule
 * objects and back. Every statement is built as SQL text and run through helpers inherited from
 * BaseDal: Exists, ExecuteSqlTran, Query and GetListByPager. Each write method has a short
 * overload that passes a null SqlTransaction and a long overload that takes the caller's
 * transaction. Each data method either catches every exception or forwards to an overload that
 * does. The exception goes to ExceptionHandler.HandleException, and the method returns false, 0 or
 * null, so callers must check results rather than expect exceptions. Lookups and writes keyed by
 * Id or by a model use SqlParameter values, while the methods taking where, set, field or order-by
 * strings place that text into the statement exactly as given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类：MemberPointRule
    /// </summary>
    public class MemberPointRule : BaseDal
    {
        /// <summary> 
        /// 构造函数
        /// </summary>
        public MemberPointRule() : base(null)
        {}
        /// <summary>
        /// Passes the given database name on to BaseDal. The parameterless constructor passes null
        /// in its place.
        /// </summary>
        public MemberPointRule(string dbname) : base(dbname)
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id)
        {
// Everything from building the query to running it sits inside the try, so any failure turns into
// a false result instead of an exception.
try{
            StringBuilder strSql=new StringBuilder();
            // count(1) gives a single number. It is 0 when no row has this Id, and it can only be
            // above 1 if Id is not unique in the table.
            strSql.Append("select count(1) from MemberPointRule");
            strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			// The parameter is typed BigInt with size 8 to match the long Id, and the value is
			// bound rather than written into the SQL text.
			parameters[0].Value = Id;

			// Hands the query and its one parameter to the inherited Exists(string,
			// SqlParameter[]) overload and returns that answer unchanged.
			return Exists(strSql.ToString(),parameters);
            }
            catch (System.Exception ex)
            {
                // Any failure, whether connection or SQL, is reported as "not found" (false), so a
                // false result here does not prove the row is absent.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据条件判断是否存在
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from MemberPointRule");
                // A null where makes Trim throw, which the catch turns into false. A where of only
                // spaces, such as "   ", adds no WHERE clause, so the query counts the whole
                // table.
                if (where.Trim() != "")
                {
                    // The condition text is placed after " where " exactly as given. For example,
                    // "Release = 1" gives "select count(1) from MemberPointRule where Release =
                    // 1".
                    strSql.Append(" where " + where);
                }
                // No parameters are passed, so the condition must carry literal values rather than
                // @names.
                return Exists(strSql.ToString(), null);
            }
            catch (System.Exception ex)
            {
                // Failures are swallowed and reported as false, exactly like the Id-based
                // overload.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.MemberPointRule model)
		{
			// Forwards with a null transaction; how ExecuteSqlTran runs a command when tran is
			// null is decided in BaseDal.
			return Add(model, null);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.MemberPointRule model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into MemberPointRule(");
                // The insert writes Id explicitly, so the caller must set model.Id before calling.
                // The table does not supply it here. There are 29 columns in this list.
                strSql.Append("Id,ManufacturersId,IsRegister,RegisterPoint,IsShopping,ShoppingPoint,IsPullnew,PullnewPoint,IsDeposit,DepositPoint,IsDistribution,DistributionPoint,MaxPointPerDay,FlashSaleThreshold,FlashSaleAgencyTwo,FlashSaleAgencyThree,CrowdfundingThreshold,CrowdfundingTwo,CrowdfundingThree,RuleDescription,Remark,Release,Creater,CreateTime,Modifier,UpdateTime,IsDistributionRecommend,DistributionRecommendPoint,RuleRange");
                strSql.Append(") values (");
                // The value list must keep the same order and count (29) as the column list above.
                // Any column added or removed means editing both lists, the parameter array and
                // the value assignments.
                strSql.Append("@Id,@ManufacturersId,@IsRegister,@RegisterPoint,@IsShopping,@ShoppingPoint,@IsPullnew,@PullnewPoint,@IsDeposit,@DepositPoint,@IsDistribution,@DistributionPoint,@MaxPointPerDay,@FlashSaleThreshold,@FlashSaleAgencyTwo,@FlashSaleAgencyThree,@CrowdfundingThreshold,@CrowdfundingTwo,@CrowdfundingThree,@RuleDescription,@Remark,@Release,@Creater,@CreateTime,@Modifier,@UpdateTime,@IsDistributionRecommend,@DistributionRecommendPoint,@RuleRange");
                strSql.Append(") ");

                // SqlParameter types and sizes mirror the column types. Size -1 on RuleDescription
                // means nvarchar(max). Remark is capped at 100 characters, and Creater and
                // Modifier at 50.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsRegister", SqlDbType.Bit,1),
					new SqlParameter("@RegisterPoint", SqlDbType.Int,4),
					new SqlParameter("@IsShopping", SqlDbType.Bit,1),
					new SqlParameter("@ShoppingPoint", SqlDbType.Int,4),
					new SqlParameter("@IsPullnew", SqlDbType.Bit,1),
					new SqlParameter("@PullnewPoint", SqlDbType.Int,4),
					new SqlParameter("@IsDeposit", SqlDbType.Bit,1),
					new SqlParameter("@DepositPoint", SqlDbType.Int,4),
					new SqlParameter("@IsDistribution", SqlDbType.Bit,1),
					new SqlParameter("@DistributionPoint", SqlDbType.Int,4),
					new SqlParameter("@MaxPointPerDay", SqlDbType.Int,4),
					new SqlParameter("@FlashSaleThreshold", SqlDbType.Int,4),
					new SqlParameter("@FlashSaleAgencyTwo", SqlDbType.Bit,1),
					new SqlParameter("@FlashSaleAgencyThree", SqlDbType.Bit,1),
					new SqlParameter("@CrowdfundingThreshold", SqlDbType.Int,4),
					new SqlParameter("@CrowdfundingTwo", SqlDbType.Bit,1),
					new SqlParameter("@CrowdfundingThree", SqlDbType.Bit,1),
					new SqlParameter("@RuleDescription", SqlDbType.NVarChar,-1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@IsDistributionRecommend", SqlDbType.Bit,1),
					new SqlParameter("@DistributionRecommendPoint", SqlDbType.Int,4),
					new SqlParameter("@RuleRange", SqlDbType.Int,4)};
                // Values are assigned by array index, not by name, so index 0 to 28 here must line
                // up with the order of the parameter array. A swapped index would silently write a
                // value into the wrong column.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.IsRegister;
                parameters[3].Value = model.RegisterPoint;
                parameters[4].Value = model.IsShopping;
                parameters[5].Value = model.ShoppingPoint;
                parameters[6].Value = model.IsPullnew;
                parameters[7].Value = model.PullnewPoint;
                parameters[8].Value = model.IsDeposit;
                parameters[9].Value = model.DepositPoint;
                parameters[10].Value = model.IsDistribution;
                parameters[11].Value = model.DistributionPoint;
                parameters[12].Value = model.MaxPointPerDay;
                parameters[13].Value = model.FlashSaleThreshold;
                parameters[14].Value = model.FlashSaleAgencyTwo;
                parameters[15].Value = model.FlashSaleAgencyThree;
                parameters[16].Value = model.CrowdfundingThreshold;
                parameters[17].Value = model.CrowdfundingTwo;
                parameters[18].Value = model.CrowdfundingThree;
                // RuleDescription and Remark come straight from the model, with no trimming or
                // length check before the insert.
                parameters[19].Value = model.RuleDescription;
                parameters[20].Value = model.Remark;
                parameters[21].Value = model.Release;
                parameters[22].Value = model.Creater;
                // CreateTime and UpdateTime both come from the model. This method does not stamp
                // either time itself.
                parameters[23].Value = model.CreateTime;
                parameters[24].Value = model.Modifier;
                parameters[25].Value = model.UpdateTime;
                parameters[26].Value = model.IsDistributionRecommend;
                parameters[27].Value = model.DistributionRecommendPoint;
                parameters[28].Value = model.RuleRange;

                // ExecuteSqlTran returns a row count. A single-row insert that succeeds gives 1,
                // so the method returns true. Any count of 0 returns false.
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
                // A failed insert, such as a duplicate Id or a value too long for its column, ends
                // here and returns false.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        ///  更新一条数据
        /// </summary>
        public virtual bool Update(Model.MemberPointRule model)
        {
            // Forwards with a null transaction to the overload that does the work.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.MemberPointRule model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The SET list covers every column except CreateTime, so an update keeps the
                // stored creation time whatever model.CreateTime holds. Creater, however, is
                // overwritten.
                strSql.Append("update MemberPointRule set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" IsRegister = @IsRegister , ");
                strSql.Append(" RegisterPoint = @RegisterPoint , ");
                strSql.Append(" IsShopping = @IsShopping , ");
                strSql.Append(" ShoppingPoint = @ShoppingPoint , ");
                strSql.Append(" IsPullnew = @IsPullnew , ");
                strSql.Append(" PullnewPoint = @PullnewPoint , ");
                strSql.Append(" IsDeposit = @IsDeposit , ");
                strSql.Append(" DepositPoint = @DepositPoint , ");
                strSql.Append(" IsDistribution = @IsDistribution , ");
                strSql.Append(" DistributionPoint = @DistributionPoint , ");
                strSql.Append(" MaxPointPerDay = @MaxPointPerDay , ");
                strSql.Append(" FlashSaleThreshold = @FlashSaleThreshold , ");
                strSql.Append(" FlashSaleAgencyTwo = @FlashSaleAgencyTwo , ");
                strSql.Append(" FlashSaleAgencyThree = @FlashSaleAgencyThree , ");
                strSql.Append(" CrowdfundingThreshold = @CrowdfundingThreshold , ");
                strSql.Append(" CrowdfundingTwo = @CrowdfundingTwo , ");
                strSql.Append(" CrowdfundingThree = @CrowdfundingThree , ");
                strSql.Append(" RuleDescription = @RuleDescription , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" IsDistributionRecommend = @IsDistributionRecommend , ");
                strSql.Append(" DistributionRecommendPoint = @DistributionRecommendPoint , ");
                strSql.Append(" RuleRange = @RuleRange  ");
                // The row is matched by Id. Setting Id = @Id above writes back the same value, so
                // it never moves a row to a new key.
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has 28 entries, one fewer than in Add because @CreateTime is absent.
                // Indices from Modifier onward are therefore one lower than in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsRegister", SqlDbType.Bit,1),
					new SqlParameter("@RegisterPoint", SqlDbType.Int,4),
					new SqlParameter("@IsShopping", SqlDbType.Bit,1),
					new SqlParameter("@ShoppingPoint", SqlDbType.Int,4),
					new SqlParameter("@IsPullnew", SqlDbType.Bit,1),
					new SqlParameter("@PullnewPoint", SqlDbType.Int,4),
					new SqlParameter("@IsDeposit", SqlDbType.Bit,1),
					new SqlParameter("@DepositPoint", SqlDbType.Int,4),
					new SqlParameter("@IsDistribution", SqlDbType.Bit,1),
					new SqlParameter("@DistributionPoint", SqlDbType.Int,4),
					new SqlParameter("@MaxPointPerDay", SqlDbType.Int,4),
					new SqlParameter("@FlashSaleThreshold", SqlDbType.Int,4),
					new SqlParameter("@FlashSaleAgencyTwo", SqlDbType.Bit,1),
					new SqlParameter("@FlashSaleAgencyThree", SqlDbType.Bit,1),
					new SqlParameter("@CrowdfundingThreshold", SqlDbType.Int,4),
					new SqlParameter("@CrowdfundingTwo", SqlDbType.Bit,1),
					new SqlParameter("@CrowdfundingThree", SqlDbType.Bit,1),
					new SqlParameter("@RuleDescription", SqlDbType.NVarChar,-1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Modifier", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@IsDistributionRecommend", SqlDbType.Bit,1),
					new SqlParameter("@DistributionRecommendPoint", SqlDbType.Int,4),
					new SqlParameter("@RuleRange", SqlDbType.Int,4)};
                // Index order must follow the array above. For example, Modifier is parameters[23]
                // here but parameters[24] in Add.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.IsRegister;
                parameters[3].Value = model.RegisterPoint;
                parameters[4].Value = model.IsShopping;
                parameters[5].Value = model.ShoppingPoint;
                parameters[6].Value = model.IsPullnew;
                parameters[7].Value = model.PullnewPoint;
                parameters[8].Value = model.IsDeposit;
                parameters[9].Value = model.DepositPoint;
                parameters[10].Value = model.IsDistribution;
                parameters[11].Value = model.DistributionPoint;
                parameters[12].Value = model.MaxPointPerDay;
                parameters[13].Value = model.FlashSaleThreshold;
                parameters[14].Value = model.FlashSaleAgencyTwo;
                parameters[15].Value = model.FlashSaleAgencyThree;
                parameters[16].Value = model.CrowdfundingThreshold;
                parameters[17].Value = model.CrowdfundingTwo;
                parameters[18].Value = model.CrowdfundingThree;
                parameters[19].Value = model.RuleDescription;
                parameters[20].Value = model.Remark;
                parameters[21].Value = model.Release;
                parameters[22].Value = model.Creater;
                // UpdateTime is taken from the model like every other field, so the caller decides
                // what modification time is stored.
                parameters[23].Value = model.Modifier;
                parameters[24].Value = model.UpdateTime;
                parameters[25].Value = model.IsDistributionRecommend;
                parameters[26].Value = model.DistributionRecommendPoint;
                parameters[27].Value = model.RuleRange;

                // Returns false when no row has model.Id, because the statement then affects 0
                // rows and nothing is inserted in its place.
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
                // Errors during the update, such as a string longer than its column, are reported
                // only as false.
                return false;
            }
        }
        /// <summary>
        /// 更新用setAttSql语句
        /// </summary>
        /// <param name="setAttSql">setAttSql语句</param>
        /// <param name="where">where条件语句</param>
        /// <returns>是否成功</returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新用setAttSql语句
        /// </summary>
        /// <param name="setAttSql">setAttSql语句</param>
        /// <param name="where">where条件语句</param>
        /// <param name="tran"></param>
        /// <returns>是否成功</returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the statement as given. With setAttSql "Release = 1" and
                // where "Id = 5", the statement is "UPDATE MemberPointRule  SET Release = 1 WHERE
                // Id = 5". An empty where leaves "WHERE " with nothing after it, which SQL Server
                // rejects, so the catch returns false.
                string strSql = string.Format("UPDATE MemberPointRule  SET {0} WHERE {1}", setAttSql, where);
                // Uses the ExecuteSqlTran overload without parameters, so the values must be
                // literals inside the two fragments. True means at least one row changed, and that
                // may be many rows.
                if (ExecuteSqlTran(tran, strSql) > 0)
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
                // A rejected statement and a where that matches nothing both give false here, so
                // the caller cannot tell them apart.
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
                strSql.Append("delete from MemberPointRule ");
                // Removes every row whose Id equals the parameter. That is at most one row when Id
                // is unique.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True only when a row was actually deleted. An Id that is not in the table
                // returns false without any error.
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

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // ids is a comma-separated list such as "3, 7,9". A null ids throws here, and the
                // catch returns false.
                string[] idParts = ids.Split(',');
                SqlParameter[] parameters = new SqlParameter[idParts.Length];
                StringBuilder idNames = new StringBuilder();
                for (int i = 0; i < idParts.Length; i++)
                {
                    // Each piece is trimmed and parsed as a long. An empty piece from "3,,7" or a
                    // trailing comma, or any text that is not a number, throws a FormatException
                    // before any SQL runs, so nothing is deleted and the result is false.
                    long idValue = long.Parse(idParts[i].Trim());
                    // Each id gets its own parameter, named @Id0, @Id1 and so on, so no id value
                    // is written into the SQL text.
                    parameters[i] = new SqlParameter("@Id" + i, SqlDbType.BigInt, 8);
                    parameters[i].Value = idValue;
                    // A comma goes before every name except the first. For "3, 7,9" this builds
                    // "@Id0,@Id1,@Id2", bound to 3, 7 and 9.
                    if (i > 0)
                    {
                        idNames.Append(",");
                    }
                    idNames.Append("@Id" + i);
                }
                strSql.Append("delete from MemberPointRule ");
                // The IN list is made only of the generated parameter names, so the statement text
                // depends only on how many ids there are.
                strSql.Append(" where ID in (" + idNames.ToString() + ")  ");
                // True when at least one listed row was removed, even if some of the ids did not
                // exist.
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
                // A parse failure or a database error ends here as false. Because the delete is
                // one statement, a database error means none of the listed rows were removed.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 字段属性--根据条件删除一条数据
        /// </summary>
        /// <param name="where">条件</param>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 字段属性--根据条件删除一条数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="tran"></param>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MemberPointRule ");
                // Every row matching the condition is deleted, not only one. The text is used as
                // given, so an empty where produces " where  ", which SQL Server rejects.
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the affected-row count from ExecuteSqlTran directly, so the caller
                // learns how many rows were removed. Zero means no match.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Returns 0 on failure, which is the same value as a valid condition that matched
                // nothing.
                return 0;
            }
        }        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.MemberPointRule GetModel(long Id)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                // The columns are named explicitly and in full, so every field read below is
                // present in the result.
                strSql.Append("select Id, ManufacturersId, IsRegister, RegisterPoint, IsShopping, ShoppingPoint, IsPullnew, PullnewPoint, IsDeposit, DepositPoint, IsDistribution, DistributionPoint, MaxPointPerDay, FlashSaleThreshold, FlashSaleAgencyTwo, FlashSaleAgencyThree, CrowdfundingThreshold, CrowdfundingTwo, CrowdfundingThree, RuleDescription, Remark, Release, Creater, CreateTime, Modifier, UpdateTime, IsDistributionRecommend, DistributionRecommendPoint, RuleRange  ");
                strSql.Append("  from MemberPointRule ");
                strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// The model is created up front. Fields whose column is NULL keep whatever default the
			// model type gives them.
			Model.MemberPointRule model=new Model.MemberPointRule();
			// Query returns a DataSet, and only Tables[0] is read.
			DataSet ds=Query(strSql.ToString(),parameters);
			// When more than one row matches, only the first is mapped.
			if(ds.Tables[0].Rows.Count>0)
			{
                // DBNull.ToString() returns "", so this check skips NULL columns, and the same
                // pattern repeats for every non-string field below. A non-empty value that cannot
                // be parsed throws, and the whole method then returns null.
                if (ds.Tables[0].Rows[0]["Id"].ToString()!="")
                {
                    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                {
                    model.ManufacturersId = System.Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsRegister"].ToString()!="")
                {
                    // A bit column comes back as a bool, whose ToString is "True" or "False". The
                    // lower-cased compare with "true" catches that, and "1" covers a value stored
                    // as text. Any other non-empty value becomes false.
                    if((ds.Tables[0].Rows[0]["IsRegister"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsRegister"].ToString().ToLower()=="true"))
                    {
                        model.IsRegister= true;
                    }
                    else
                    {
                        model.IsRegister= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["RegisterPoint"].ToString()!="")
                {
                    model.RegisterPoint=int.Parse(ds.Tables[0].Rows[0]["RegisterPoint"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsShopping"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["IsShopping"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsShopping"].ToString().ToLower()=="true"))
                    {
                        model.IsShopping= true;
                    }
                    else
                    {
                        model.IsShopping= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["ShoppingPoint"].ToString()!="")
                {
                    model.ShoppingPoint=int.Parse(ds.Tables[0].Rows[0]["ShoppingPoint"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsPullnew"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["IsPullnew"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsPullnew"].ToString().ToLower()=="true"))
                    {
                        model.IsPullnew= true;
                    }
                    else
                    {
                        model.IsPullnew= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["PullnewPoint"].ToString()!="")
                {
                    model.PullnewPoint=int.Parse(ds.Tables[0].Rows[0]["PullnewPoint"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsDeposit"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["IsDeposit"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsDeposit"].ToString().ToLower()=="true"))
                    {
                        model.IsDeposit= true;
                    }
                    else
                    {
                        model.IsDeposit= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["DepositPoint"].ToString()!="")
                {
                    model.DepositPoint=int.Parse(ds.Tables[0].Rows[0]["DepositPoint"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsDistribution"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["IsDistribution"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsDistribution"].ToString().ToLower()=="true"))
                    {
                        model.IsDistribution= true;
                    }
                    else
                    {
                        model.IsDistribution= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["DistributionPoint"].ToString()!="")
                {
                    model.DistributionPoint=int.Parse(ds.Tables[0].Rows[0]["DistributionPoint"].ToString());
                }
                if (ds.Tables[0].Rows[0]["MaxPointPerDay"].ToString()!="")
                {
                    model.MaxPointPerDay=int.Parse(ds.Tables[0].Rows[0]["MaxPointPerDay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["FlashSaleThreshold"].ToString()!="")
                {
                    model.FlashSaleThreshold=int.Parse(ds.Tables[0].Rows[0]["FlashSaleThreshold"].ToString());
                }
                if (ds.Tables[0].Rows[0]["FlashSaleAgencyTwo"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["FlashSaleAgencyTwo"].ToString()=="1")||(ds.Tables[0].Rows[0]["FlashSaleAgencyTwo"].ToString().ToLower()=="true"))
                    {
                        model.FlashSaleAgencyTwo= true;
                    }
                    else
                    {
                        model.FlashSaleAgencyTwo= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["FlashSaleAgencyThree"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["FlashSaleAgencyThree"].ToString()=="1")||(ds.Tables[0].Rows[0]["FlashSaleAgencyThree"].ToString().ToLower()=="true"))
                    {
                        model.FlashSaleAgencyThree= true;
                    }
                    else
                    {
                        model.FlashSaleAgencyThree= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["CrowdfundingThreshold"].ToString()!="")
                {
                    model.CrowdfundingThreshold=int.Parse(ds.Tables[0].Rows[0]["CrowdfundingThreshold"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CrowdfundingTwo"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["CrowdfundingTwo"].ToString()=="1")||(ds.Tables[0].Rows[0]["CrowdfundingTwo"].ToString().ToLower()=="true"))
                    {
                        model.CrowdfundingTwo= true;
                    }
                    else
                    {
                        model.CrowdfundingTwo= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["CrowdfundingThree"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["CrowdfundingThree"].ToString()=="1")||(ds.Tables[0].Rows[0]["CrowdfundingThree"].ToString().ToLower()=="true"))
                    {
                        model.CrowdfundingThree= true;
                    }
                    else
                    {
                        model.CrowdfundingThree= false;
                    }
                }
                // String columns are assigned without a null check, so a NULL RuleDescription or
                // Remark becomes an empty string rather than null.
                model.RuleDescription=ds.Tables[0].Rows[0]["RuleDescription"].ToString();
                model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
                if (ds.Tables[0].Rows[0]["Release"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
                    {
                        model.Release= true;
                    }
                    else
                    {
                        model.Release= false;
                    }
                }
                // Creater and Modifier follow the same rule, so NULL becomes "".
                model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
                if (ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
                {
                    // The date makes a round trip through text and DateTime.Parse, which uses the
                    // current culture both to format and to parse it.
                    model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                }
                model.Modifier=ds.Tables[0].Rows[0]["Modifier"].ToString();
                if (ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
                {
                    model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsDistributionRecommend"].ToString()!="")
                {
                    if((ds.Tables[0].Rows[0]["IsDistributionRecommend"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsDistributionRecommend"].ToString().ToLower()=="true"))
                    {
                        model.IsDistributionRecommend= true;
                    }
                    else
                    {
                        model.IsDistributionRecommend= false;
                    }
                }
                if (ds.Tables[0].Rows[0]["DistributionRecommendPoint"].ToString()!="")
                {
                    model.DistributionRecommendPoint=int.Parse(ds.Tables[0].Rows[0]["DistributionRecommendPoint"].ToString());
                }
                if (ds.Tables[0].Rows[0]["RuleRange"].ToString()!="")
                {
                    model.RuleRange=int.Parse(ds.Tables[0].Rows[0]["RuleRange"].ToString());
                }
				// Returns a filled model only when a row exists.
				return model;
			}
			else
			{
				// No matching row gives null.
				return null;
			}
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Errors also give null, so a null result can mean either a missing row or a
                // failed query.
                return null;
            }
        }
            /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM MemberPointRule ");
            // A null strWhere throws here, and the catch returns null. A blank one returns the
            // whole table with every column.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Returns only the first table of the DataSet built by Query.
            return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Returns null on any failure, so callers must check before reading Rows.
                return null;
            }
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A top of 0 or less adds no TOP clause, so every matching row is returned.
            if (top > 0)
            {
                strSql.Append(" top " + top);
            }
            // fileNames is the select list used as given, such as "Id,RuleRange". It must not be
            // empty, or the statement has no columns.
            strSql.Append(" " + fileNames +" FROM  MemberPointRule ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // order by is always appended, so orderBy must not be blank. With top 5, fileNames
            // "Id,RuleRange", strWhere "Release=1" and orderBy "Id desc", the statement ends "top
            // 5 Id,RuleRange FROM  MemberPointRule  where Release=1 order by Id desc".
            strSql.Append(" order by " + orderBy);
            return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            try{
            // Paging and the total count both come from the inherited GetListByPager, which is
            // given the table name and "*" for all columns. Counts is filled by that call.
            return GetListByPager("MemberPointRule", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // C# requires an out parameter to be assigned before returning, so Counts is set
                // to 0 on the error path.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            try{
            // Same as the overload above, but only the columns named in fldName are selected.
            return GetListByPager("MemberPointRule", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned before the method returns, so failures report 0 and a
                // null table.
                Counts = 0;
                return null;
            }
        }
    }
}
