/*
 * Reads and writes rows of the DistributionCommissionGrantLog table through helpers inherited from
 * BaseDal. Single-row insert, update, delete and lookup by Id use typed SqlParameters, while the
 * condition-based methods splice caller-supplied SQL fragments into the statement text. Every
 * method catches its own exceptions, hands them to ExceptionHandler.HandleException and returns
 * false, 0 or null, so callers learn of failure only through the return value. Most writes have an
 * overload taking a SqlTransaction, and the shorter overload passes null.
 * DistributionCommissionGrantLogDal derives from this class and calls Add with its own transaction
 * and the single-argument GetList to total an order's earlier entries.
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
    ///数据访问类:分销商提成发放日志
    /// </summary>
    public class DistributionCommissionGrantLog : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal; the parameterless constructor of
        /// DistributionCommissionGrantLogDal reaches this one implicitly.
        /// </summary>
        public DistributionCommissionGrantLog() : base(null) { }

        /// <summary>
        /// Forwards the given database name to BaseDal unchanged;
        /// DistributionCommissionGrantLogDal(string) calls this constructor.
        /// </summary>
        public DistributionCommissionGrantLog(string dbname) : base(dbname) { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {

            // Counts rows whose Id matches and lets the inherited Exists(tran, sql, parameters)
            // turn the count into a bool. tran defaults to null for a call outside any
            // transaction. An exception is reported and read as not existing, so false does not
            // tell a missing row from a failed query.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionCommissionGrantLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 根据条件是否存在
        /// </summary>
        /// <returns></returns>
        public virtual bool Exists(string @where)
        {

            // An empty or whitespace-only condition leaves out the where clause, so the count
            // covers the whole table and the result is true whenever the table has any row. A null
            // condition throws at Trim, and the catch turns that into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionCommissionGrantLog");
                if (@where.Trim() != "")
                {
                    // The condition is inserted as raw SQL text, for example "OrderId=12 and
                    // State=1", so it must use the table's column names and be complete on its
                    // own.
                    strSql.Append(" where " + @where);
                }
                // Uses the two-argument Exists overload with no parameters and no transaction
                // argument.
                return Exists(strSql.ToString(), null);
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionCommissionGrantLog model)
        {
            // Same as Add(model, null): the insert is given no caller transaction.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据(支持事务)
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionCommissionGrantLog model, SqlTransaction tran)
        {
            // Writes all 19 columns, Id included, so the caller must set model.Id before the call;
            // the value is stored as given. Success means ExecuteSqlTran reported more than zero
            // affected rows, and any exception from the insert is reported and returned as false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DistributionCommissionGrantLog(");
                strSql.Append("Id,ManufacturersId,CustomerId,OrderId,CommissionGrantId,PaymentNo,Money,PaymentType,IsTiming,DistributorId,DistributorLevel,State,IsReceived,Remark,Release,Creater,CreateTime,UpdateTime,PayWay");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@OrderId,@CommissionGrantId,@PaymentNo,@Money,@PaymentType,@IsTiming,@DistributorId,@DistributorLevel,@State,@IsReceived,@Remark,@Release,@Creater,@CreateTime,@UpdateTime,@PayWay");
                strSql.Append(") ");

                // The parameter array is positional: entry i must match both the i-th name in the
                // column list above and the i-th assignment below, so adding a column means
                // changing all three in step.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@CommissionGrantId", SqlDbType.BigInt,8),
					new SqlParameter("@PaymentNo", SqlDbType.NVarChar,50) ,  
					new SqlParameter("@Money", SqlDbType.Money,8),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@IsTiming", SqlDbType.Bit,1),
					new SqlParameter("@DistributorId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributorLevel", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@IsReceived", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200) ,  
					new SqlParameter("@Release", SqlDbType.Bit,1) ,  
					new SqlParameter("@Creater", SqlDbType.NVarChar,50) ,  
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@PayWay", SqlDbType.Int,4)};
                // Values are taken straight from the model, with no null or range checks at this
                // level.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.OrderId;
                parameters[4].Value = model.CommissionGrantId;
                parameters[5].Value = model.PaymentNo;
                parameters[6].Value = model.Money;
                parameters[7].Value = model.PaymentType;
                parameters[8].Value = model.IsTiming;
                parameters[9].Value = model.DistributorId;
                parameters[10].Value = model.DistributorLevel;
                parameters[11].Value = model.State;
                parameters[12].Value = model.IsReceived;
                parameters[13].Value = model.Remark;
                parameters[14].Value = model.Release;
                parameters[15].Value = model.Creater;
                parameters[16].Value = model.CreateTime;
                parameters[17].Value = model.UpdateTime;
                parameters[18].Value = model.PayWay;

                // tran reaches ExecuteSqlTran unchanged; with the transaction from
                // DistributionCommissionGrantLogDal, the row becomes permanent only when that
                // caller commits.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommissionGrantLog model)
        {
            // Same as Update(model, null), without a caller transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据(支持事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommissionGrantLog model, SqlTransaction tran)
        {
            // Rewrites every column except CreateTime for the row whose Id equals model.Id, so the
            // creation time survives updates while UpdateTime takes whatever the model holds.
            // Setting Id to @Id leaves it unchanged because the where clause selects by the same
            // value. If no row has that Id, zero rows are affected and the method returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update DistributionCommissionGrantLog set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" CommissionGrantId = @CommissionGrantId , ");
                strSql.Append(" PaymentNo = @PaymentNo , ");
                strSql.Append(" Money = @Money , ");
                strSql.Append(" PaymentType = @PaymentType , ");
                strSql.Append(" IsTiming = @IsTiming , ");
                strSql.Append(" DistributorId = @DistributorId , ");
                strSql.Append(" DistributorLevel = @DistributorLevel , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" IsReceived = @IsReceived , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" PayWay = @PayWay  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // Eighteen parameters, one fewer than Add because CreateTime is absent, so the
                // last indexes shift by one against Add: UpdateTime is 16 here and 17 there, and
                // PayWay is 17 here and 18 there.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16), 
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@CommissionGrantId", SqlDbType.BigInt,8),
					new SqlParameter("@PaymentNo", SqlDbType.NVarChar,50) ,  
					new SqlParameter("@Money", SqlDbType.Money,8),
					new SqlParameter("@PaymentType", SqlDbType.Int,4),
					new SqlParameter("@IsTiming", SqlDbType.Bit,1),
					new SqlParameter("@DistributorId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributorLevel", SqlDbType.Int,4), 
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@IsReceived", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200) ,  
					new SqlParameter("@Release", SqlDbType.Bit,1) ,  
					new SqlParameter("@Creater", SqlDbType.NVarChar,50) ,  
					new SqlParameter("@UpdateTime", SqlDbType.DateTime), 
					new SqlParameter("@PayWay", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.OrderId;
                parameters[4].Value = model.CommissionGrantId;
                parameters[5].Value = model.PaymentNo;
                parameters[6].Value = model.Money;
                parameters[7].Value = model.PaymentType;
                parameters[8].Value = model.IsTiming;
                parameters[9].Value = model.DistributorId;
                parameters[10].Value = model.DistributorLevel;
                parameters[11].Value = model.State;
                parameters[12].Value = model.IsReceived;
                parameters[13].Value = model.Remark;
                parameters[14].Value = model.Release;
                parameters[15].Value = model.Creater;
                parameters[16].Value = model.UpdateTime;
                parameters[17].Value = model.PayWay;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 根据Where条件更新记录
        /// </summary>
        public virtual bool Update(string setAttSql, string @where)
        {
            // Delegates with no transaction.
            return Update(setAttSql, @where, null);
        }
        /// <summary>
        /// 根据Where条件更新记录(支持事务)
        /// </summary>
        public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
        {
            // Builds UPDATE ... SET {setAttSql} WHERE {where} from the two raw fragments; for
            // example setAttSql "State=2" and where "Id=5" give "UPDATE
            // DistributionCommissionGrantLog  SET State=2 WHERE Id=5". No parameters are used, so
            // values must already be written as SQL literals. Returns true when at least one row
            // changed.
            try
            {
                string strSql = string.Format("UPDATE DistributionCommissionGrantLog  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Delegates with no transaction.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据(支持事务)
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Deletes by Id with a typed parameter, and returns false both when no row had that Id
            // and when the delete throws.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionCommissionGrantLog ");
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
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Delegates with no transaction.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据(支持事务)
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids is pasted into the IN list as text, so it must be a comma-separated list of
            // numbers such as "3,8,15". The result is true if at least one of them was deleted,
            // not only if all were.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionCommissionGrantLog ");
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string @where)
        {
            // Delegates with no transaction.
            return DeleteByWhere(@where, null);
        }
        /// <summary>
        /// 根据条件删除数据(支持事务)
        /// </summary>
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            // Returns the affected row count itself rather than a bool, so 0 covers both no match
            // and a caught exception.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionCommissionGrantLog ");
                // The condition follows " where " with no emptiness check, unlike Exists and
                // GetList, so a blank condition is not treated as match-all.
                strSql.Append(string.Format(string.Format(@" where {0} ", @where)));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionCommissionGrantLog GetModel(long Id)
        {

            // Returns null both when no row has this Id and when the query throws, and a filled
            // model otherwise.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, OrderId, CommissionGrantId, PaymentNo, Money, PaymentType, IsTiming, DistributorId, DistributorLevel, State, IsReceived, Remark, Release, Creater, CreateTime, UpdateTime, PayWay  ");
                strSql.Append("  from DistributionCommissionGrantLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query, so fields whose column is NULL keep
                // whatever values the model's constructor gives them.
                BraveRel.Model.DistributionCommissionGrantLog model = new BraveRel.Model.DistributionCommissionGrantLog();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each nullable column is read through ToString. A database NULL arrives as
                    // DBNull, whose string is empty, so the empty check skips the field. Other
                    // values are parsed back from text; for example a Money of 12.50 reads as
                    // "12.5000" and decimal.Parse returns 12.5000.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CommissionGrantId"].ToString() != "")
                    {
                        model.CommissionGrantId = long.Parse(ds.Tables[0].Rows[0]["CommissionGrantId"].ToString());
                    }
                    // Text columns are assigned without the empty check, so a NULL PaymentNo
                    // becomes an empty string rather than null; Remark and Creater below behave
                    // the same.
                    model.PaymentNo = ds.Tables[0].Rows[0]["PaymentNo"].ToString();
                    if (ds.Tables[0].Rows[0]["Money"].ToString() != "")
                    {
                        model.Money = decimal.Parse(ds.Tables[0].Rows[0]["Money"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PaymentType"].ToString() != "")
                    {
                        model.PaymentType = int.Parse(ds.Tables[0].Rows[0]["PaymentType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsTiming"].ToString() != "")
                    {
                        // Bit columns are accepted as "1" or any casing of "true". A DataRow holds
                        // a bool here, whose ToString is "True", so the lowercase comparison is
                        // the branch normally taken, and any other text sets false.
                        if ((ds.Tables[0].Rows[0]["IsTiming"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsTiming"].ToString().ToLower() == "true"))
                        {
                            model.IsTiming = true;
                        }
                        else
                        {
                            model.IsTiming = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["DistributorId"].ToString() != "")
                    {
                        model.DistributorId = long.Parse(ds.Tables[0].Rows[0]["DistributorId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DistributorLevel"].ToString() != "")
                    {
                        model.DistributorLevel = int.Parse(ds.Tables[0].Rows[0]["DistributorLevel"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsReceived"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsReceived"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsReceived"].ToString().ToLower() == "true"))
                        {
                            model.IsReceived = true;
                        }
                        else
                        {
                            model.IsReceived = false;
                        }
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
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
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads text that ToString produced under the current
                        // culture, so the round trip matches as long as the culture stays the same
                        // between the two calls.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PayWay"].ToString() != "")
                    {
                        model.PayWay = int.Parse(ds.Tables[0].Rows[0]["PayWay"].ToString());
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Selects all columns with the raw condition, and blank input returns every row.
            // DistributionCommissionGrantLogDal calls this with "OrderId=<id> and State!=3" to sum
            // an order's earlier entries. On exception the result is null, so callers check for
            // null before reading Rows, as that caller does.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM DistributionCommissionGrantLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return null;
            }
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Example: top 10, fileNames "Id,Money", strWhere "State=1" and orderBy "Id desc"
            // yield "select  top 10 Id,Money FROM  DistributionCommissionGrantLog  where State=1
            // order by Id desc". A top of zero or less leaves out TOP and returns all matching
            // rows.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  DistributionCommissionGrantLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always appended, so orderBy must be a non-empty column
                // list; unlike strWhere, it has no blank check.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                return null;
            }
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging is left to the inherited GetListByPager with this table and all columns,
                // and Counts comes from it.
                return GetListByPager("DistributionCommissionGrantLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                // C# requires the out parameter to be assigned on every path, so the catch sets it
                // to 0 alongside the null result.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Works like the previous overload, but fldName chooses the columns as text, for example
        /// "Id,Money,State", and is passed to GetListByPager.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("DistributionCommissionGrantLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception E)
            {
                ExceptionHandler.HandleException(E);
                Counts = 0;
                return null;
            }
        }


        #endregion  BasicMethod

    }
}
