/*
 * Reads and writes rows of the ImageSearchRecharge table for the model class of the same name.
 * Each method builds its SQL statement as text and hands it to a BaseDal created for the
 * "WelleLixDB_Sys" connection name. Every write operation comes in a pair: the short form passes a
 * null transaction to the long form, so callers that need several writes to commit together must
 * supply their own SqlTransaction. Keyed operations bind the Guid Id as a typed parameter, while
 * the string-taking overloads paste the caller's fragments straight into the statement. Failures
 * are passed to ExceptionHandler.HandleException and then become false, 0 or null, except in Add,
 * which rethrows.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    using BraveRel.Comm;
    using BraveRel.Model;

    public class ImageSearchRecharge
    {
        public ImageSearchRecharge()
        {
        }

        /// <summary>
        /// Each read constructs a new BaseDal for the "WelleLixDB_Sys" connection name, so no
        /// BaseDal instance is kept between calls or shared across methods.
        /// </summary>
        BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }
        
        /// <summary>
        /// Counts rows whose Id equals the given Guid and lets BaseDal.Exists judge that count. The
        /// tran parameter defaults to null, so the query can run either outside a transaction or
        /// inside the caller's. The catch also returns false, so a false result can mean either no
        /// such row or a failure that has been logged.
        /// </summary>
        public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select count(1) from ImageSearchRecharge");
                sb.Append(" where ");
                                sb.Append(" Id = @Id  ");
                SqlParameter[] pars = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                pars[0].Value = Id;

                return NewBaseDal.Exists(tran, sb.ToString(), pars);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// Counts over the raw condition text in where. A blank or whitespace-only string drops the
        /// WHERE clause, so the count covers the whole table. A null where throws on Trim inside
        /// the try and therefore comes back as false. Unlike the Guid overload, this one takes no
        /// transaction.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select count(1) from ImageSearchRecharge");
                if (where.Trim() != "")
                {
                    sb.Append(" where " + where);
                }
                return NewBaseDal.Exists(sb.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        public virtual bool Add(BraveRel.Model.ImageSearchRecharge model)
        {
            return Add(model, null);
        }
        
        /// <summary>
        /// Inserts one row with all eleven columns bound as typed parameters. Values are assigned
        /// by array index, so the column list, the value list, the parameter array and the index
        /// assignments must all change together. Returns true when at least one row was affected.
        /// Unlike every other method here, a failure is logged and then rethrown rather than turned
        /// into a return value.
        /// </summary>
        public virtual bool Add(BraveRel.Model.ImageSearchRecharge model, SqlTransaction tran)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into ImageSearchRecharge(");
                sb.Append("Id,ManufacturersId,CustomerId,OrderNo,RechargeMoney,RechargeQty,Creater,CreatedDate,State,InvoiceState,Release");
                sb.Append(") values (");
                sb.Append("@Id,@ManufacturersId,@CustomerId,@OrderNo,@RechargeMoney,@RechargeQty,@Creater,@CreatedDate,@State,@InvoiceState,@Release");
                sb.Append(") ");
                SqlParameter[] pars = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@RechargeMoney", SqlDbType.Decimal,9),
					new SqlParameter("@RechargeQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@InvoiceState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Values are taken from the model unchanged. No default is mapped to NULL here,
                // unlike the date handling in InvoiceRecord.Add.
                pars[0].Value = model.Id;
                pars[1].Value = model.ManufacturersId;
                pars[2].Value = model.CustomerId;
                pars[3].Value = model.OrderNo;
                pars[4].Value = model.RechargeMoney;
                pars[5].Value = model.RechargeQty;
                pars[6].Value = model.Creater;
                pars[7].Value = model.CreatedDate;
                pars[8].Value = model.State;
                pars[9].Value = model.InvoiceState;
                pars[10].Value = model.Release;

                if (NewBaseDal.ExecuteSqlTran(tran, sb.ToString(), pars) > 0)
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
                throw ex;
            }
        }
        public virtual bool Update(BraveRel.Model.ImageSearchRecharge model)
        {
            return Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.ImageSearchRecharge model, SqlTransaction tran)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("update ImageSearchRecharge set ");
                sb.Append(" Id = @Id , ");
                sb.Append(" ManufacturersId = @ManufacturersId , ");
                sb.Append(" CustomerId = @CustomerId , ");
                sb.Append(" OrderNo = @OrderNo , ");
                sb.Append(" RechargeMoney = @RechargeMoney , ");
                sb.Append(" RechargeQty = @RechargeQty , ");
                sb.Append(" Creater = @Creater , ");
                sb.Append(" CreatedDate = @CreatedDate , ");
                sb.Append(" State = @State , ");
                sb.Append(" InvoiceState = @InvoiceState , ");
                sb.Append(" Release = @Release  ");
                sb.Append(" where ");
                                sb.Append(" Id = @Id  ");
                SqlParameter[] pars = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@RechargeMoney", SqlDbType.Decimal,9),
					new SqlParameter("@RechargeQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@InvoiceState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                pars[0].Value = model.Id;
                pars[1].Value = model.ManufacturersId;
                pars[2].Value = model.CustomerId;
                pars[3].Value = model.OrderNo;
                pars[4].Value = model.RechargeMoney;
                pars[5].Value = model.RechargeQty;
                pars[6].Value = model.Creater;
                pars[7].Value = model.CreatedDate;
                pars[8].Value = model.State;
                pars[9].Value = model.InvoiceState;
                pars[10].Value = model.Release;

                if (NewBaseDal.ExecuteSqlTran(tran, sb.ToString(), pars) > 0)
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
            return Update(setAttSql, where, null);
        }


        /// <summary>
        /// Places setAttSql after SET and where after WHERE with no checks. For example, "State=2"
        /// and "OrderNo='A1'" give "UPDATE ImageSearchRecharge  SET State=2 WHERE OrderNo='A1'".
        /// There is no blank-where branch as there is in Exists, so both fragments must be complete
        /// SQL. Because an empty parameter array is passed, any values must appear as literals in
        /// the text.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string sql = string.Format("UPDATE ImageSearchRecharge  SET {0} WHERE {1}", setAttSql, where);
                if (NewBaseDal.ExecuteSqlTran(tran, sql, new SqlParameter[0]) > 0)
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


        public virtual bool Delete(System.Guid Id)
        {
            return Delete(Id, null);
        }

        /// <summary>
        /// Deletes by key with Id bound as a parameter. The result is true only when a row was
        /// actually removed, so an Id that is not present yields false, the same as a failure.
        /// </summary>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("delete from ImageSearchRecharge ");
                sb.Append(" where Id=@Id ");
                SqlParameter[] pars = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                pars[0].Value = Id;

                if (NewBaseDal.ExecuteSqlTran(tran, sb.ToString(), pars) > 0)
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
            return DeleteList(ids, null);
        }

        /// <summary>
        /// Inserts ids verbatim inside IN ( ), so it must be a comma-separated list of SQL literals
        /// the ID column can compare against, such as quoted Guid strings. An empty string produces
        /// "in ()", which fails and returns false. Returns true when at least one listed row was
        /// removed.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("delete from ImageSearchRecharge ");
                sb.Append(" where ID in (" + ids + ")  ");
                if (NewBaseDal.ExecuteSqlTran(tran, sb.ToString(), new SqlParameter[0]) > 0)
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

        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// Deletes every row matching the raw where text and returns the affected-row count. A
        /// result of 0 means either that nothing matched or that the statement failed and was
        /// logged.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("delete from ImageSearchRecharge ");
                sb.Append(string.Format(string.Format(" where {0} ", where)));
                return NewBaseDal.ExecuteSqlTran(tran, sb.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


        /// <summary>
        /// Selects the eleven columns by name for the given Id and copies the first row into a new
        /// model. Returns null when no row matches or when any step fails.
        /// </summary>
        public virtual BraveRel.Model.ImageSearchRecharge GetModel(System.Guid Id)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select Id, ManufacturersId, CustomerId, OrderNo, RechargeMoney, RechargeQty, Creater, CreatedDate, State, InvoiceState, Release  ");
                sb.Append("  from ImageSearchRecharge ");
                sb.Append(" where Id=@Id ");
                SqlParameter[] pars = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                pars[0].Value = Id;

                BraveRel.Model.ImageSearchRecharge model = new BraveRel.Model.ImageSearchRecharge();
                DataSet ds = NewBaseDal.Query(sb.ToString(), pars);
                if (ds.Tables[0].Rows.Count > 0)
                {
                                        // Every column is read through ToString, and a database
                                        // NULL arrives as DBNull, whose text is empty. The
                                        // empty-text guard therefore skips the assignment, leaving
                                        // the model's default, and keeps Guid.Parse,
                                        // decimal.Parse, int.Parse and DateTime.Parse from
                                        // throwing on NULL columns.
                                        if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = System.Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = System.Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = System.Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    // String columns are assigned without a guard, so a NULL column comes through
                    // as an empty string rather than null.
                    model.OrderNo = ds.Tables[0].Rows[0]["OrderNo"].ToString();
                    if (ds.Tables[0].Rows[0]["RechargeMoney"].ToString() != "")
                    {
                        model.RechargeMoney = decimal.Parse(ds.Tables[0].Rows[0]["RechargeMoney"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RechargeQty"].ToString() != "")
                    {
                        model.RechargeQty = int.Parse(ds.Tables[0].Rows[0]["RechargeQty"].ToString());
                    }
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
                    // A bit column converts to "True" or "False", which the lowercase comparison
                    // matches, and "1" covers a numeric form. Any other non-empty text sets false.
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

                    return model;
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns all columns of every row matching the raw condition, and a blank strWhere
        /// returns the whole table. A null strWhere or a failed query yields null rather than an
        /// empty table, so callers must check for null.
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select * ");
                sb.Append(" FROM ImageSearchRecharge ");
                if (strWhere.Trim() != "")
                {
                    sb.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(sb.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        /// <summary>
        /// Example: top 10, fileNames "Id,OrderNo", strWhere "State=1" and orderBy "CreatedDate
        /// desc" build "select  top 10 Id,OrderNo FROM  ImageSearchRecharge  where State=1 order by
        /// CreatedDate desc". A top of zero or less omits TOP and returns every match. ORDER BY is
        /// always appended, so an empty orderBy makes the query fail and return null.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select ");
                if (top > 0)
                {
                    sb.Append(" top " + top);
                }
                sb.Append(" " + fileNames + " FROM  ImageSearchRecharge ");
                if (strWhere.Trim() != "")
                {
                    sb.Append(" where " + strWhere);
                }
                sb.Append(" order by " + orderBy);
                return NewBaseDal.Query(sb.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Delegates paging to BaseDal.GetListByPager with the table name and all columns, and
        /// Counts comes from that call. The catch sets Counts to 0 because C# requires an out
        /// parameter to be assigned on every path.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return NewBaseDal.GetListByPager("ImageSearchRecharge", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// Works like the overload above, except that fldName chooses the columns passed to
        /// GetListByPager in place of "*".
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return NewBaseDal.GetListByPager("ImageSearchRecharge", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        
    }
}
