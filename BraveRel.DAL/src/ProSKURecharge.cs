/*
 * Reads and writes rows of the ProSKURecharge table, mapping its 21 columns to the matching model
 * type and keying single-row work on the uniqueidentifier Id. Each method assembles SQL text and
 * runs it through a BaseDal helper that NewBaseDal builds anew on every read. Keyed methods carry
 * model values in typed SqlParameters, while the string-filter overloads place caller text
 * directly in the statement. Overloads without a SqlTransaction pass null to the transactional
 * version, so both share one body. Exceptions go to ExceptionHandler.HandleException and become
 * false, 0 or null, and the paged queries set Counts to 0 on failure.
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
    /// 数据访问类:ProSKURecharge
    /// </summary>
    public class ProSKURecharge : BaseDal
    {
        /// <summary>
        /// Being protected, this property is reachable from derived classes. Each read constructs a
        /// new BaseDal from the same name argument, so nothing carries over between operations.
        /// </summary>
        protected BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }
        /// <summary>
        /// Calls the parameterless BaseDal constructor. The data methods below use NewBaseDal
        /// rather than this base instance.
        /// </summary>
        public ProSKURecharge()
            : base()
        { }


        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // The query, the Guid parameter and the helper call share one try, so any failure
            // returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Counts the rows with the given Guid. tran defaults to null and is passed to the
                // helper unchanged.
                strSql.Append("select count(1) from ProSKURecharge");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The Guid is bound as UniqueIdentifier with size 16, the byte length of a Guid.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;


                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A missing row and a failure both give false, so callers cannot distinguish them.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string @where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ProSKURecharge");
                // @where is the keyword-escaped name of a parameter called where. Blank text skips
                // the WHERE clause and counts the whole table. Null throws at Trim and returns
                // false. For example, "State = 1" gives "select count(1) from ProSKURecharge where
                // State = 1".
                if (@where.Trim() != "")
                {
                    strSql.Append(" where " + @where);
                }

                // This helper call passes only the SQL text, whereas the keyed overload also
                // passes the transaction and parameters. Values must be written into the filter as
                // literals.
                return NewBaseDal.Exists(strSql.ToString());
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
        public virtual bool Add(BraveRel.Model.ProSKURecharge model)
        {
            // Forwards a null transaction, so the insert runs without one.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProSKURecharge model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProSKURecharge(");
                // The column list, the placeholder list and the parameter array each hold 21
                // entries in the same order. The index-based assignments below rely on that order.
                strSql.Append("Id,RechargeBatchId,ManufacturersId,CustomerId,InvoiceRecordId,ProSKUOrderNo,RechargeMoney,RechargeQty,Creater,CreatedDate,State,InvoiceState,Release,PurchaseMethod,EffectiveTimeBegin,EffectiveTimeEnd,Remark,OriginalRechargeId,CustomerName,ManufacturersName,TransactionId");
                strSql.Append(") values (");
                strSql.Append("@Id,@RechargeBatchId,@ManufacturersId,@CustomerId,@InvoiceRecordId,@ProSKUOrderNo,@RechargeMoney,@RechargeQty,@Creater,@CreatedDate,@State,@InvoiceState,@Release,@PurchaseMethod,@EffectiveTimeBegin,@EffectiveTimeEnd,@Remark,@OriginalRechargeId,@CustomerName,@ManufacturersName,@TransactionId");
                strSql.Append(") ");
                // RechargeMoney is typed Decimal with size 9 and no precision or scale set here.
                // The NVarChar widths are 50, except Remark at 500.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RechargeBatchId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProSKUOrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@RechargeMoney", SqlDbType.Decimal,9),
					new SqlParameter("@RechargeQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@InvoiceState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@PurchaseMethod", SqlDbType.Int,4),
					new SqlParameter("@EffectiveTimeBegin", SqlDbType.DateTime),
					new SqlParameter("@EffectiveTimeEnd", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@OriginalRechargeId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersName", SqlDbType.NVarChar,50),
                    new SqlParameter("@TransactionId", SqlDbType.NVarChar,50)};
                // Index 0 maps to Id and index 20 to TransactionId. Adding a column means changing
                // the column text, the placeholder text, the array and these indices together.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.RechargeBatchId;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.InvoiceRecordId;
                parameters[5].Value = model.ProSKUOrderNo;
                parameters[6].Value = model.RechargeMoney;
                parameters[7].Value = model.RechargeQty;
                parameters[8].Value = model.Creater;
                parameters[9].Value = model.CreatedDate;
                parameters[10].Value = model.State;
                parameters[11].Value = model.InvoiceState;
                parameters[12].Value = model.Release;
                parameters[13].Value = model.PurchaseMethod;
                parameters[14].Value = model.EffectiveTimeBegin;
                parameters[15].Value = model.EffectiveTimeEnd;
                parameters[16].Value = model.Remark;
                parameters[17].Value = model.OriginalRechargeId;
                parameters[18].Value = model.CustomerName;
                parameters[19].Value = model.ManufacturersName;
                parameters[20].Value = model.TransactionId;

                // Success means the helper reported at least one affected row. Zero rows and
                // exceptions both give false.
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
        public virtual bool Update(BraveRel.Model.ProSKURecharge model)
        {
            // Forwards a null transaction to the overload below.
            return Update(model, null);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProSKURecharge model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // All 21 columns are rewritten from the model. Any field the caller left unset
                // overwrites the stored value with the model's default.
                strSql.Append("update ProSKURecharge set ");
                // Id is assigned the same value used in the WHERE clause, so this method never
                // changes a row's key.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" RechargeBatchId = @RechargeBatchId , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" InvoiceRecordId = @InvoiceRecordId , ");
                strSql.Append(" ProSKUOrderNo = @ProSKUOrderNo , ");
                strSql.Append(" RechargeMoney = @RechargeMoney , ");
                strSql.Append(" RechargeQty = @RechargeQty , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" CreatedDate = @CreatedDate , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" InvoiceState = @InvoiceState , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" PurchaseMethod = @PurchaseMethod , ");
                strSql.Append(" EffectiveTimeBegin = @EffectiveTimeBegin , ");
                strSql.Append(" EffectiveTimeEnd = @EffectiveTimeEnd , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" OriginalRechargeId = @OriginalRechargeId , ");
                strSql.Append(" CustomerName = @CustomerName , ");
                strSql.Append(" ManufacturersName = @ManufacturersName , ");
                strSql.Append(" TransactionId = @TransactionId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The parameter array repeats the one in Add entry for entry. Keep the two in step
                // when the table changes.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RechargeBatchId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProSKUOrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@RechargeMoney", SqlDbType.Decimal,9),
					new SqlParameter("@RechargeQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@InvoiceState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@PurchaseMethod", SqlDbType.Int,4),
					new SqlParameter("@EffectiveTimeBegin", SqlDbType.DateTime),
					new SqlParameter("@EffectiveTimeEnd", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@OriginalRechargeId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersName", SqlDbType.NVarChar,50),
					new SqlParameter("@TransactionId", SqlDbType.NVarChar,50)};
                // Same index-to-column mapping as in Add, from Id at 0 to TransactionId at 20.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.RechargeBatchId;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.InvoiceRecordId;
                parameters[5].Value = model.ProSKUOrderNo;
                parameters[6].Value = model.RechargeMoney;
                parameters[7].Value = model.RechargeQty;
                parameters[8].Value = model.Creater;
                parameters[9].Value = model.CreatedDate;
                parameters[10].Value = model.State;
                parameters[11].Value = model.InvoiceState;
                parameters[12].Value = model.Release;
                parameters[13].Value = model.PurchaseMethod;
                parameters[14].Value = model.EffectiveTimeBegin;
                parameters[15].Value = model.EffectiveTimeEnd;
                parameters[16].Value = model.Remark;
                parameters[17].Value = model.OriginalRechargeId;
                parameters[18].Value = model.CustomerName;
                parameters[19].Value = model.ManufacturersName;
                parameters[20].Value = model.TransactionId;

                // No row with model.Id means 0 rows and false.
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
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string @where)
        {
            // Forwards a null transaction to the overload below.
            return Update(setAttSql, @where, null);
        }

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
        {
            try
            {
                // For example, setAttSql "State = 2" and @where "InvoiceState = 0" give "UPDATE
                // ProSKURecharge  SET State = 2 WHERE InvoiceState = 0". That statement may change
                // many rows at once.
                string strSql = string.Format("UPDATE ProSKURecharge "
                        + " SET {0}"
                        + " WHERE {1}", setAttSql, @where);
                // No parameter array is passed, unlike in the keyed methods. The result is true
                // only when at least one row changed.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql);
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
        public virtual bool Delete(Guid Id)
        {
            // Forwards a null transaction to the overload below.
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProSKURecharge ");
                // The Guid is matched through a typed parameter, so no quoting is needed here.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // false covers both the case where no row had that Id and the case of an error.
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards a null transaction to the overload below.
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
                strSql.Append("delete from ProSKURecharge ");
                // ids goes into the IN list as-is. The keyed methods bind Id as a
                // uniqueidentifier, so Guid values in this list have to be written as quoted
                // string literals separated by commas.
                strSql.Append(" where ID in (" + ids + ")  ");
                // No parameters accompany the statement. The method returns true if any listed row
                // was removed.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
        /// 删除一条或多条数据
        /// </summary>
        public virtual int DeleteByWhere(string @where)
        {
            // Forwards a null transaction to the overload below.
            return DeleteByWhere(@where, null);
        }

        /// <summary>
        /// 删除一条或多条数据
        /// </summary>
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProSKURecharge ");
                // An empty @where leaves a bare WHERE, which SQL Server rejects, and the catch
                // then returns 0.
                strSql.Append(string.Format(" where {0} ", @where));
                // The raw affected-row count is returned, so 0 stands for either no match or a
                // failure.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
        public virtual BraveRel.Model.ProSKURecharge GetModel(Guid Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, RechargeBatchId, ManufacturersId, CustomerId, InvoiceRecordId, ProSKUOrderNo, RechargeMoney, RechargeQty, Creater, CreatedDate, State, InvoiceState, Release, PurchaseMethod, EffectiveTimeBegin, EffectiveTimeEnd, Remark, OriginalRechargeId, CustomerName, ManufacturersName, TransactionId  ");
                strSql.Append("  from ProSKURecharge ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.ProSKURecharge model = new BraveRel.Model.ProSKURecharge();
                // Only the first row of the first table is mapped; any further rows are ignored.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull converts to an empty string, so the empty checks skip null columns
                    // and leave the model's defaults for those fields.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RechargeBatchId"].ToString() != "")
                    {
                        model.RechargeBatchId = Guid.Parse(ds.Tables[0].Rows[0]["RechargeBatchId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InvoiceRecordId"].ToString() != "")
                    {
                        model.InvoiceRecordId = Guid.Parse(ds.Tables[0].Rows[0]["InvoiceRecordId"].ToString());
                    }
                    // The string columns ProSKUOrderNo, Creater, Remark, CustomerName,
                    // ManufacturersName and TransactionId are copied without a check, so a null in
                    // any of them comes back as an empty string.
                    model.ProSKUOrderNo = ds.Tables[0].Rows[0]["ProSKUOrderNo"].ToString();
                    if (ds.Tables[0].Rows[0]["RechargeMoney"].ToString() != "")
                    {
                        // decimal.Parse reads the column's text form. That text came from ToString
                        // under the same current culture, so the decimal separator matches.
                        model.RechargeMoney = decimal.Parse(ds.Tables[0].Rows[0]["RechargeMoney"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RechargeQty"].ToString() != "")
                    {
                        model.RechargeQty = int.Parse(ds.Tables[0].Rows[0]["RechargeQty"].ToString());
                    }
                    // Creater is copied directly; a null value becomes an empty string.
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreatedDate"].ToString() != "")
                    {
                        model.CreatedDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreatedDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InvoiceState"].ToString() != "")
                    {
                        model.InvoiceState = int.Parse(ds.Tables[0].Rows[0]["InvoiceState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" sets Release. A bit column reads as "True"
                        // and matches after ToLower. Other non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["PurchaseMethod"].ToString() != "")
                    {
                        model.PurchaseMethod = int.Parse(ds.Tables[0].Rows[0]["PurchaseMethod"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EffectiveTimeBegin"].ToString() != "")
                    {
                        // The begin and end times each round-trip through text and DateTime.Parse
                        // under the current culture.
                        model.EffectiveTimeBegin = DateTime.Parse(ds.Tables[0].Rows[0]["EffectiveTimeBegin"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EffectiveTimeEnd"].ToString() != "")
                    {
                        model.EffectiveTimeEnd = DateTime.Parse(ds.Tables[0].Rows[0]["EffectiveTimeEnd"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    // OriginalRechargeId is set only when the column holds a value, so a null
                    // keeps the model's default Guid.
                    if (ds.Tables[0].Rows[0]["OriginalRechargeId"].ToString() != "")
                    {
                        model.OriginalRechargeId = Guid.Parse(ds.Tables[0].Rows[0]["OriginalRechargeId"].ToString());
                    }
                    model.CustomerName = ds.Tables[0].Rows[0]["CustomerName"].ToString();
                    model.ManufacturersName = ds.Tables[0].Rows[0]["ManufacturersName"].ToString();
                    model.TransactionId = ds.Tables[0].Rows[0]["TransactionId"].ToString();
                    return model;
                }
                else
                {
                    // A missing row returns null, as does any exception in the catch below.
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
                strSql.Append(" FROM ProSKURecharge ");
                // A blank filter returns every row with all columns. A null filter throws at Trim
                // and returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the query result is handed back.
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less omits TOP. For example, top 5 with fileNames "Id,State"
                // starts the statement as "select  top 5 Id,State FROM  ProSKURecharge".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ProSKURecharge ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column for the
                // statement to run.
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
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The helper does the paging over all columns and fills Counts.
                return NewBaseDal.GetListByPager("ProSKURecharge", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be set before the catch returns. 0 with a
                // null table signals the failure.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表(获取指定字段)
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging path as the overload above, with the column list taken from fldName
                // instead of "*".
                return NewBaseDal.GetListByPager("ProSKURecharge", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // As above, the out value is forced to 0 so that callers always get a defined
                // count.
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod
    }
}
