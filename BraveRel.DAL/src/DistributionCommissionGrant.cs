/*
 * Moves rows of the DistributionCommissionGrant table to and from
 * Model.DistributionCommissionGrant objects, and runs existence checks, inserts, updates, deletes,
 * single-row loads and list queries against that table. Each method builds a T-SQL string and
 * binds typed SqlParameters where a key or a model is involved. It then hands the text to the
 * inherited helpers Exists, ExecuteSqlTran, Query or GetListByPager. Each write method comes in a
 * pair, where the short overload passes a null transaction to the long one, so callers can enlist
 * several writes in one SqlTransaction. Each method either catches exceptions itself, passing them
 * to Comm.ExceptionHandler.HandleException and returning false, 0 or null, or forwards to an
 * overload that does, so callers must check return values. Where, set, order, column and id
 * arguments are spliced into the statement text unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 分销-商品佣金发放
    /// </summary>
    public class DistributionCommissionGrant : BaseDal
    {
        /// <summary>
        /// The parameterless form hands null to the base constructor, where the other form passes
        /// the caller's database name; what that name selects is left to BaseDal.
        /// </summary>
        public DistributionCommissionGrant() : base(null) { }
        public DistributionCommissionGrant(string DBName) : base(DBName) { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // Any exception is handed to ExceptionHandler and reported as false, so false means
            // either that no matching row was found or that an error occurred.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The statement yields a row count, which goes to the inherited Exists helper
                // together with the optional transaction.
                strSql.Append("select count(1) from DistributionCommissionGrant");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is bound as a BigInt parameter rather than written into the text, so its
                // value cannot change the shape of the statement.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        //是否存在记录
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionCommissionGrant");
                // where.Trim() throws on a null argument, and the catch below turns that into
                // false. A blank or whitespace-only string drops the WHERE clause, so the check
                // then asks about the whole table.
                if (where.Trim() != "")
                {
                    // The condition is appended verbatim. For example, "OrderId = 12 and IsCheck =
                    // 1" gives "select count(1) from DistributionCommissionGrant where OrderId =
                    // 12 and IsCheck = 1", so it must use this table's column names and literal
                    // values.
                    strSql.Append(" where " + where);
                }
                // Unlike the Id overload, no transaction argument is given here, and the parameter
                // array is null because the condition is plain text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.DistributionCommissionGrant model)
        {
            // Forwards with a null transaction to the two-argument overload, which does the work
            // and the error handling.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.DistributionCommissionGrant model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DistributionCommissionGrant(");
                // Id is written explicitly from model.Id, so the caller must supply the key, and
                // the insert reads nothing back. The column list, the value list, the parameter
                // array and the index assignments below all name the same 28 fields in the same
                // order, so adding or removing a column means changing all four together.
                strSql.Append("Id,CheckDays,IsTimingType,TimingDays,SalesOneId,SalesOneAmount,SalesTwoId,SalesTwoAmount,SettlementTime,UpdateTime,SettlementRemark,ManufacturersId,RuleDetail,RuleDescription,IsChange,Release,CreateTime,CustomerId,OrderId,OrderAmount,SettlementStatus,GrantType,IsOneself,IsCheck,SelfType,SalesOneIncome,SalesTwoIncome,FinishProfitState");
                strSql.Append(") values (");
                strSql.Append("@Id,@CheckDays,@IsTimingType,@TimingDays,@SalesOneId,@SalesOneAmount,@SalesTwoId,@SalesTwoAmount,@SettlementTime,@UpdateTime,@SettlementRemark,@ManufacturersId,@RuleDetail,@RuleDescription,@IsChange,@Release,@CreateTime,@CustomerId,@OrderId,@OrderAmount,@SettlementStatus,@GrantType,@IsOneself,@IsCheck,@SelfType,@SalesOneIncome,@SalesTwoIncome,@FinishProfitState");
                strSql.Append(") ");
                // SqlClient binds these by name, so the array order matters only for the
                // parameters[n] assignments below, where each index must land on the parameter of
                // the same name. Sizes follow the column types, for example VarChar 500 for the
                // remark and the rule description, and Money for the two income fields.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CheckDays", SqlDbType.Int,4),
					new SqlParameter("@IsTimingType", SqlDbType.SmallInt,2),
					new SqlParameter("@TimingDays", SqlDbType.Int,4),
					new SqlParameter("@SalesOneId", SqlDbType.BigInt,8),
					new SqlParameter("@SalesOneAmount", SqlDbType.Decimal,9),
					new SqlParameter("@SalesTwoId", SqlDbType.BigInt,8),
					new SqlParameter("@SalesTwoAmount", SqlDbType.Decimal,9),
					new SqlParameter("@SettlementTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@SettlementRemark", SqlDbType.VarChar,500),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RuleDetail", SqlDbType.VarChar,100),
					new SqlParameter("@RuleDescription", SqlDbType.VarChar,500),
					new SqlParameter("@IsChange", SqlDbType.Bit,1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderAmount", SqlDbType.Decimal,9),
					new SqlParameter("@SettlementStatus", SqlDbType.Int,4),
					new SqlParameter("@GrantType", SqlDbType.Int,4),
					new SqlParameter("@IsOneself", SqlDbType.Bit,1),
					new SqlParameter("@IsCheck", SqlDbType.Bit,1),
					new SqlParameter("@SelfType",SqlDbType.Int,4),
					new SqlParameter("@SalesOneIncome",SqlDbType.Money ,8),
					new SqlParameter("@SalesTwoIncome",SqlDbType.Money ,8),
                    new  SqlParameter("@FinishProfitState",SqlDbType.Int,4)  };
                // Indexes run from 0 for Id to 27 for FinishProfitState, matching the array above
                // one for one. CreateTime sits at 16 here, but it is absent from Update, so the
                // two methods' indexes differ from that point on.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CheckDays;
                parameters[2].Value = model.IsTimingType;
                parameters[3].Value = model.TimingDays;
                parameters[4].Value = model.SalesOneId;
                parameters[5].Value = model.SalesOneAmount;
                parameters[6].Value = model.SalesTwoId;
                parameters[7].Value = model.SalesTwoAmount;
                parameters[8].Value = model.SettlementTime;
                parameters[9].Value = model.UpdateTime;
                parameters[10].Value = model.SettlementRemark;
                parameters[11].Value = model.ManufacturersId;
                parameters[12].Value = model.RuleDetail;
                parameters[13].Value = model.RuleDescription;
                parameters[14].Value = model.IsChange;
                parameters[15].Value = model.Release;
                parameters[16].Value = model.CreateTime;
                parameters[17].Value = model.CustomerId;
                parameters[18].Value = model.OrderId;
                parameters[19].Value = model.OrderAmount;
                parameters[20].Value = model.SettlementStatus;
                parameters[21].Value = model.GrantType;
                parameters[22].Value = model.IsOneself;
                parameters[23].Value = model.IsCheck;
                parameters[24].Value = model.SelfType;
                parameters[25].Value = model.SalesOneIncome;
                parameters[26].Value = model.SalesTwoIncome;
                parameters[27].Value = model.FinishProfitState;

                // Only a positive result from ExecuteSqlTran counts as success. Zero gives false,
                // and an exception also gives false through the catch.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.DistributionCommissionGrant model)
        {
            // Forwards with a null transaction to the two-argument overload.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.DistributionCommissionGrant model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column except CreateTime is overwritten from the model, so the stored
                // creation time is kept. Every other column takes whatever the model holds, even
                // if the caller meant to change only one field; the string overload below allows
                // partial updates.
                strSql.Append("update DistributionCommissionGrant set ");
                // Id is both set and used in the WHERE clause, so it is rewritten with its own
                // value, and this statement cannot move a row to a new key.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" CheckDays = @CheckDays , ");
                strSql.Append(" IsTimingType = @IsTimingType , ");
                strSql.Append(" TimingDays = @TimingDays , ");
                strSql.Append(" SalesOneId = @SalesOneId , ");
                strSql.Append(" SalesOneAmount = @SalesOneAmount , ");
                strSql.Append(" SalesTwoId = @SalesTwoId , ");
                strSql.Append(" SalesTwoAmount = @SalesTwoAmount , ");
                strSql.Append(" SettlementTime = @SettlementTime , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" SettlementRemark = @SettlementRemark , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" RuleDetail = @RuleDetail , ");
                strSql.Append(" RuleDescription = @RuleDescription , ");
                strSql.Append(" IsChange = @IsChange , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" OrderAmount = @OrderAmount , ");
                strSql.Append(" SettlementStatus = @SettlementStatus , ");
                strSql.Append(" GrantType = @GrantType , ");
                strSql.Append(" IsOneself = @IsOneself , ");
                strSql.Append(" IsCheck = @IsCheck , ");
                strSql.Append(" SalesOneIncome = @SalesOneIncome , ");
                strSql.Append(" SalesTwoIncome = @SalesTwoIncome , ");
                strSql.Append(" SelfType = @SelfType, ");
                strSql.Append(" FinishProfitState = @FinishProfitState ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array holds 27 parameters, not 28, and its tail order differs from Add's.
                // SalesOneIncome, SalesTwoIncome, SelfType and FinishProfitState sit at 23 to 26,
                // so indexes must not be copied from Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CheckDays", SqlDbType.Int,4),
					new SqlParameter("@IsTimingType", SqlDbType.SmallInt,2),
					new SqlParameter("@TimingDays", SqlDbType.Int,4),
					new SqlParameter("@SalesOneId", SqlDbType.BigInt,8),
					new SqlParameter("@SalesOneAmount", SqlDbType.Decimal,9),
					new SqlParameter("@SalesTwoId", SqlDbType.BigInt,8),
					new SqlParameter("@SalesTwoAmount", SqlDbType.Decimal,9),
					new SqlParameter("@SettlementTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@SettlementRemark", SqlDbType.VarChar,500),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RuleDetail", SqlDbType.VarChar,100),
					new SqlParameter("@RuleDescription", SqlDbType.VarChar,500),
					new SqlParameter("@IsChange", SqlDbType.Bit,1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderAmount", SqlDbType.Decimal,9),
					new SqlParameter("@SettlementStatus", SqlDbType.Int,4),
					new SqlParameter("@GrantType", SqlDbType.Int,4),
					new SqlParameter("@IsOneself", SqlDbType.Bit,1),
					new SqlParameter("@IsCheck", SqlDbType.Bit,1),
					new  SqlParameter("@SalesOneIncome",SqlDbType.Money,8),
					new  SqlParameter("@SalesTwoIncome",SqlDbType.Money,8) ,
					new  SqlParameter("@SelfType",SqlDbType.Int,4) ,
                    new  SqlParameter("@FinishProfitState",SqlDbType.Int,4)  };
                // Because CreateTime is missing, every field from CustomerId onward sits one index
                // lower than in Add. For example, OrderId is 18 in Add and 17 here, and CustomerId
                // is 17 in Add and 16 here.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CheckDays;
                parameters[2].Value = model.IsTimingType;
                parameters[3].Value = model.TimingDays;
                parameters[4].Value = model.SalesOneId;
                parameters[5].Value = model.SalesOneAmount;
                parameters[6].Value = model.SalesTwoId;
                parameters[7].Value = model.SalesTwoAmount;
                parameters[8].Value = model.SettlementTime;
                parameters[9].Value = model.UpdateTime;
                parameters[10].Value = model.SettlementRemark;
                parameters[11].Value = model.ManufacturersId;
                parameters[12].Value = model.RuleDetail;
                parameters[13].Value = model.RuleDescription;
                parameters[14].Value = model.IsChange;
                parameters[15].Value = model.Release;
                parameters[16].Value = model.CustomerId;
                parameters[17].Value = model.OrderId;
                parameters[18].Value = model.OrderAmount;
                parameters[19].Value = model.SettlementStatus;
                parameters[20].Value = model.GrantType;
                parameters[21].Value = model.IsOneself;
                parameters[22].Value = model.IsCheck;
                parameters[23].Value = model.SalesOneIncome;
                parameters[24].Value = model.SalesTwoIncome;
                parameters[25].Value = model.SelfType;
                parameters[26].Value = model.FinishProfitState;

                // Only a positive result from ExecuteSqlTran counts as success; anything else, or
                // an exception, gives false.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        //更新一条数据
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction to the three-argument overload.
            return Update(setAttSql, where, null);
        }
        //更新一条数据
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {

            try
            {
                // For example, setAttSql "SettlementStatus = 1" with where "OrderId = 12" produces
                // "UPDATE DistributionCommissionGrant  SET SettlementStatus = 1 WHERE OrderId =
                // 12". Neither string is checked. An empty where leaves "WHERE " with nothing
                // after it, which SQL Server rejects, and the catch turns that into false.
                var sql = string.Format("UPDATE {0}  SET {1} WHERE {2}", "DistributionCommissionGrant", setAttSql, where);//tableName
                // No parameters are passed, so every value must already be literal text in
                // setAttSql and where. The result is true on any positive count, which may cover
                // more than one row if where matches several.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            // Forwards with a null transaction to the two-argument overload.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionCommissionGrant ");
                // Only rows whose Id equals the argument are targeted, and the key is bound as a
                // BigInt parameter.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Only a positive result from ExecuteSqlTran counts as success; zero or an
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards with a null transaction to the two-argument overload.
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
                strSql.Append("delete from DistributionCommissionGrant ");
                // ids is a comma-separated list written straight into IN (...), so "3,8,15" gives
                // "where ID in (3,8,15)". An empty string yields "in ()", a syntax error that the
                // catch reports as false. A null ids concatenates as empty and ends the same way.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True on any positive result, which by itself does not show that every listed id
                // had a row.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction to the two-argument overload.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionCommissionGrant ");
                // The condition is formatted in verbatim. A null where formats as empty and
                // produces " where  ", which the server rejects, so the method returns 0.
                strSql.Append(string.Format(@" where {0} ", where));
                // Unlike the other deletes, this passes on ExecuteSqlTran's integer result itself.
                // The catch below also returns 0, so a 0 can mean either that nothing matched or
                // that an error was handled.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.DistributionCommissionGrant GetModel(Int64 Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The select lists the same 28 columns that Add writes. Each one is then read by
                // name from the first row, so the order here does not matter, but a name missing
                // here makes the matching read below throw.
                strSql.Append("select Id, CheckDays, IsTimingType, TimingDays, SalesOneId, SalesOneAmount, SalesTwoId, SalesTwoAmount, SettlementTime, UpdateTime, SettlementRemark, ManufacturersId, RuleDetail, RuleDescription, IsChange, Release, CreateTime, CustomerId, OrderId, OrderAmount, SettlementStatus, GrantType, IsOneself, IsCheck ,SelfType, SalesOneIncome, SalesTwoIncome, FinishProfitState ");
                strSql.Append("  from DistributionCommissionGrant ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query, but it is returned only when a row is
                // found.
                Model.DistributionCommissionGrant model = new Model.DistributionCommissionGrant();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read. With no row the method returns null rather than an
                // empty model, and null is also returned on any error.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each column is read through ToString(). DBNull becomes "", so the empty
                    // check skips NULL columns and leaves the model's own default in that
                    // property. Numbers, dates and Guids are then parsed back from that text.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CheckDays"].ToString() != "")
                    {
                        model.CheckDays = int.Parse(ds.Tables[0].Rows[0]["CheckDays"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsTimingType"].ToString() != "")
                    {
                        // IsTimingType is bound as SmallInt in Add and Update but read back with
                        // int.Parse. Text such as "2" parses the same either way.
                        model.IsTimingType = int.Parse(ds.Tables[0].Rows[0]["IsTimingType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TimingDays"].ToString() != "")
                    {
                        model.TimingDays = int.Parse(ds.Tables[0].Rows[0]["TimingDays"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SalesOneId"].ToString() != "")
                    {
                        model.SalesOneId = long.Parse(ds.Tables[0].Rows[0]["SalesOneId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SalesOneAmount"].ToString() != "")
                    {
                        model.SalesOneAmount = decimal.Parse(ds.Tables[0].Rows[0]["SalesOneAmount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SalesTwoId"].ToString() != "")
                    {
                        model.SalesTwoId = long.Parse(ds.Tables[0].Rows[0]["SalesTwoId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SalesTwoAmount"].ToString() != "")
                    {
                        model.SalesTwoAmount = decimal.Parse(ds.Tables[0].Rows[0]["SalesTwoAmount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SettlementTime"].ToString() != "")
                    {
                        // DateTime and decimal values are turned into text and parsed back, both
                        // under the current culture, so on one thread the round trip returns the
                        // same value. A parse failure throws, and the catch then returns null for
                        // the whole record.
                        model.SettlementTime = DateTime.Parse(ds.Tables[0].Rows[0]["SettlementTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    // String columns are assigned without a check, so a NULL SettlementRemark
                    // becomes "" rather than null; the same holds for RuleDetail and
                    // RuleDescription below.
                    model.SettlementRemark = ds.Tables[0].Rows[0]["SettlementRemark"].ToString();
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // The uniqueidentifier arrives as its text form and is rebuilt with the
                        // Guid string constructor.
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    model.RuleDetail = ds.Tables[0].Rows[0]["RuleDetail"].ToString();
                    model.RuleDescription = ds.Tables[0].Rows[0]["RuleDescription"].ToString();
                    if (ds.Tables[0].Rows[0]["IsChange"].ToString() != "")
                    {
                        // A bit column's text is "True" or "False", so the lower-case "true" test
                        // is the one that matches bit values, and "1" covers a numeric form. Any
                        // other non-empty text sets false. For example, bit 1 gives "True", which
                        // lowercases to "true", so IsChange becomes true.
                        if ((ds.Tables[0].Rows[0]["IsChange"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsChange"].ToString().ToLower() == "true"))
                        {
                            model.IsChange = true;
                        }
                        else
                        {
                            model.IsChange = false;
                        }
                    }
                    // Release follows the same rule: "1" or any casing of "true" gives true, other
                    // non-empty text gives false, and NULL leaves the default.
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
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderAmount"].ToString() != "")
                    {
                        model.OrderAmount = decimal.Parse(ds.Tables[0].Rows[0]["OrderAmount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SettlementStatus"].ToString() != "")
                    {
                        model.SettlementStatus = int.Parse(ds.Tables[0].Rows[0]["SettlementStatus"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["GrantType"].ToString() != "")
                    {
                        model.GrantType = int.Parse(ds.Tables[0].Rows[0]["GrantType"].ToString());
                    }
                    // IsOneself is decoded the same way as IsChange and Release.
                    if (ds.Tables[0].Rows[0]["IsOneself"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsOneself"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOneself"].ToString().ToLower() == "true"))
                        {
                            model.IsOneself = true;
                        }
                        else
                        {
                            model.IsOneself = false;
                        }
                    }
                    // IsCheck is decoded the same way; a NULL column leaves the model's default
                    // untouched.
                    if (ds.Tables[0].Rows[0]["IsCheck"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsCheck"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsCheck"].ToString().ToLower() == "true"))
                        {
                            model.IsCheck = true;
                        }
                        else
                        {
                            model.IsCheck = false;
                        }
                    }
                    // SelfType and FinishProfitState are Int columns, so int.Parse covers their
                    // full range.
                    if (ds.Tables[0].Rows[0]["SelfType"].ToString() != "")
                    {
                        model.SelfType = int.Parse(ds.Tables[0].Rows[0]["SelfType"].ToString());
                    }
                    // The two income columns are Money in SQL and are parsed into decimal from
                    // their text.
                    if (ds.Tables[0].Rows[0]["SalesOneIncome"].ToString() != "")
                    {
                        model.SalesOneIncome = decimal.Parse(ds.Tables[0].Rows[0]["SalesOneIncome"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SalesTwoIncome"].ToString() != "")
                    {
                        model.SalesTwoIncome = decimal.Parse(ds.Tables[0].Rows[0]["SalesTwoIncome"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FinishProfitState"].ToString() != "")
                    {
                        model.FinishProfitState = int.Parse(ds.Tables[0].Rows[0]["FinishProfitState"].ToString());
                    }
                    // The model is returned with every non-NULL column copied in.
                    return model;
                }
                else
                {
                    // No row for this Id gives null, so callers must test for null before use.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Errors also give null, so a null result does not distinguish a missing row from
                // a failed query.
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM DistributionCommissionGrant ");
                // A null strWhere makes Trim throw, and the method returns null. A blank string
                // drops the WHERE clause and returns every row and every column.
                if (strWhere.Trim() != "")
                {
                    // The condition is appended verbatim. For example, "SettlementStatus = 0"
                    // gives "select *  FROM DistributionCommissionGrant  where SettlementStatus =
                    // 0".
                    strSql.Append(" where " + strWhere);
                }
                // Only the first result set of the returned DataSet is used.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // A top of 0 or less omits TOP, so all matching rows are returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list, for example "Id, OrderId", or "*". An empty value
                // leaves the select with no columns and fails.
                strSql.Append(" " + fileNames + " FROM  DistributionCommissionGrant ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended unconditionally, so orderBy must be a non-empty clause. For
                // example, top 5, fileNames "Id", where "IsCheck = 1" and orderBy "Id desc" give
                // "select  top 5 Id FROM  DistributionCommissionGrant  where IsCheck = 1 order by
                // Id desc". An empty orderBy fails, and the method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // Paging and the total count are delegated to GetListByPager with this table's
                // name and every column. Counts receives the value that the helper reports.
                return GetListByPager("DistributionCommissionGrant", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts must be assigned on every path because it is an out parameter, so the
                // error path sets it to 0 alongside the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取指定列数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that fldName chooses the columns instead of
                // "*".
                return GetListByPager("DistributionCommissionGrant", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // The error path again sets Counts to 0 and returns null, so callers should check
                // the table for null rather than rely on Counts alone.
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod
    }
}
