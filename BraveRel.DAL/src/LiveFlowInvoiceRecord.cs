/*
 * Reads and writes rows of the LiveFlowInvoiceRecord table through a BaseDal helper created with
 * the name "WelleLixDB_Sys". Each method that runs SQL builds the statement text, passes it and
 * any parameters to a fresh BaseDal from NewBaseDal, and turns the outcome into a bool, a row
 * count, a model or a DataTable. Each of these methods catches any exception, hands it to
 * ExceptionHandler.HandleException and returns false, 0 or null, so callers learn of failure only
 * through the return value. Overloads without a SqlTransaction forward null to the transaction
 * overload. Several methods take raw SQL fragments that are concatenated straight into the
 * statement.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:LiveFlowInvoiceRecord
    /// </summary>
    public class LiveFlowInvoiceRecord
    {
        public LiveFlowInvoiceRecord()
        { }

        /// <summary>
        /// Builds a new BaseDal on every access, so no connection or state is kept on this class
        /// between calls.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get { return new BaseDal("WelleLixDB_Sys"); }
        }

        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Runs a count(1) keyed on Id and lets BaseDal.Exists turn that result into the bool.
            // The transaction defaults to null, so it can be called with or without one. A failed
            // query also returns false, which callers cannot tell apart from a missing row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LiveFlowInvoiceRecord");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LiveFlowInvoiceRecord");
                // A null where throws on Trim; the exception is caught and false is returned. An
                // empty or all-space where drops the clause, so the count covers the whole table.
                if (where.Trim() != "")
                {
                    // The caller passes the condition without the keyword. For example, "State =
                    // 1" becomes "select count(1) from LiveFlowInvoiceRecord where State = 1".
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
        public virtual bool Add(BraveRel.Model.LiveFlowInvoiceRecord model)
        {
            // Forwards with a null transaction to the overload below.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据,事务
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowInvoiceRecord model, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LiveFlowInvoiceRecord(");
                // The column list, the value list, the parameter array and the index assignments
                // below all follow the same order, so adding or removing a column means changing
                // all four together.
                strSql.Append("Id,ManufacturersId,CustomerId,OrderNo,LiveFlowRechargeId,Title,TaxesNo,InvoiceContent,InvoiceAmount,Recipients,Mobile,Province,City,Area,Adress,State,Release,Remark,Creater,CreateTime,Modifier,ModifierDate");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@OrderNo,@LiveFlowRechargeId,@Title,@TaxesNo,@InvoiceContent,@InvoiceAmount,@Recipients,@Mobile,@Province,@City,@Area,@Adress,@State,@Release,@Remark,@Creater,@CreateTime,@Modifier,@ModifierDate");
                strSql.Append(") ");
                // Twenty-two parameters, one per column. OrderNo uses size -1, the max length for
                // NVarChar; the others carry the sizes shown.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,-1),
					new SqlParameter("@LiveFlowRechargeId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.VarChar,50),
					new SqlParameter("@TaxesNo", SqlDbType.VarChar,50),
					new SqlParameter("@InvoiceContent", SqlDbType.VarChar,100),
					new SqlParameter("@InvoiceAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Recipients", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,50),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Adress", SqlDbType.VarChar,100),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime)};
                // Values are matched to parameters by array position. Here CreateTime is index 19,
                // Modifier 20 and ModifierDate 21.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.OrderNo;
                parameters[4].Value = model.LiveFlowRechargeId;
                parameters[5].Value = model.Title;
                parameters[6].Value = model.TaxesNo;
                parameters[7].Value = model.InvoiceContent;
                parameters[8].Value = model.InvoiceAmount;
                parameters[9].Value = model.Recipients;
                parameters[10].Value = model.Mobile;
                parameters[11].Value = model.Province;
                parameters[12].Value = model.City;
                parameters[13].Value = model.Area;
                parameters[14].Value = model.Adress;
                parameters[15].Value = model.State;
                parameters[16].Value = model.Release;
                parameters[17].Value = model.Remark;
                parameters[18].Value = model.Creater;
                parameters[19].Value = model.CreateTime;
                parameters[20].Value = model.Modifier;
                parameters[21].Value = model.ModifierDate;

                // Returns true only when ExecuteSqlTran reports at least one affected row.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.LiveFlowInvoiceRecord model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据,事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowInvoiceRecord model, SqlTransaction tran)
        {
            try
            {
                // Writes every column except CreateTime, so the stored creation time survives an
                // update. Id is set to the same value it is matched on.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LiveFlowInvoiceRecord set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" OrderNo = @OrderNo , ");
                strSql.Append(" LiveFlowRechargeId = @LiveFlowRechargeId , ");
                strSql.Append(" Title = @Title , ");
                strSql.Append(" TaxesNo = @TaxesNo , ");
                strSql.Append(" InvoiceContent = @InvoiceContent , ");
                strSql.Append(" InvoiceAmount = @InvoiceAmount , ");
                strSql.Append(" Recipients = @Recipients , ");
                strSql.Append(" Mobile = @Mobile , ");
                strSql.Append(" Province = @Province , ");
                strSql.Append(" City = @City , ");
                strSql.Append(" Area = @Area , ");
                strSql.Append(" Adress = @Adress , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifierDate = @ModifierDate  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has twenty-one entries because CreateTime is left out. Modifier and
                // ModifierDate therefore sit at indexes 19 and 20, one lower than in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,-1),
					new SqlParameter("@LiveFlowRechargeId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.VarChar,50),
					new SqlParameter("@TaxesNo", SqlDbType.VarChar,50),
					new SqlParameter("@InvoiceContent", SqlDbType.VarChar,100),
					new SqlParameter("@InvoiceAmount", SqlDbType.Decimal,9),
					new SqlParameter("@Recipients", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,50),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Adress", SqlDbType.VarChar,100),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.OrderNo;
                parameters[4].Value = model.LiveFlowRechargeId;
                parameters[5].Value = model.Title;
                parameters[6].Value = model.TaxesNo;
                parameters[7].Value = model.InvoiceContent;
                parameters[8].Value = model.InvoiceAmount;
                parameters[9].Value = model.Recipients;
                parameters[10].Value = model.Mobile;
                parameters[11].Value = model.Province;
                parameters[12].Value = model.City;
                parameters[13].Value = model.Area;
                parameters[14].Value = model.Adress;
                parameters[15].Value = model.State;
                parameters[16].Value = model.Release;
                parameters[17].Value = model.Remark;
                parameters[18].Value = model.Creater;
                parameters[19].Value = model.Modifier;
                parameters[20].Value = model.ModifierDate;

                // An Id that matches no row affects zero rows and yields false, just as a failure
                // does.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);

        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim. For example, setAttSql "State = 2" with
                // where "State = 1" gives "UPDATE LiveFlowInvoiceRecord  SET State = 2 WHERE State
                // = 1". Unlike Exists and GetList, the WHERE keyword is always emitted, even when
                // where is empty.
                string sql = string.Format("UPDATE LiveFlowInvoiceRecord "
                                    + " SET {0} WHERE {1}", setAttSql, where);
                if (NewBaseDal.ExecuteSqlTran(tran, sql) > 0)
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
            }
            // Reached only after an exception has been handled, since both branches of the try
            // return.
            return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            // Forwards with a null transaction.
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
                strSql.Append("delete from LiveFlowInvoiceRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // Deleting an Id that has no row affects zero rows and returns false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveFlowInvoiceRecord ");
                // ids goes inside IN (...) exactly as given, so the caller supplies a
                // comma-separated list already written as SQL literals. An empty string gives "in
                // ()", which SQL Server rejects; that exception is caught and false is returned.
                strSql.Append(" where ID in (" + ids + ")  ");

                // True means at least one row was deleted, not that every listed id was found.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        /// 按条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveFlowInvoiceRecord ");
                // WHERE is always added, so an empty where produces an incomplete statement rather
                // than a delete of every row.
                strSql.Append(String.Format(" where {0} ", where));
                // Returns the affected-row count. A result of 0 can mean either that nothing
                // matched or that an exception was caught.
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
        public virtual BraveRel.Model.LiveFlowInvoiceRecord GetModel(Guid Id)
        {
            // Selects the named columns for one Id and copies the first returned row into a new
            // model. Returns null when no row matches or the query fails.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, OrderNo, LiveFlowRechargeId, Title, TaxesNo, InvoiceContent, InvoiceAmount, Recipients, Mobile, Province, City, Area, Adress, State, Release, Remark, Creater, CreateTime, Modifier, ModifierDate  ");
                strSql.Append("  from LiveFlowInvoiceRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.LiveFlowInvoiceRecord model = new BraveRel.Model.LiveFlowInvoiceRecord();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column's value is DBNull, whose ToString is the empty string. The
                    // empty checks therefore skip NULLs and leave the model's own default for that
                    // property, while string columns assigned without a check receive "" for NULL.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    model.OrderNo = ds.Tables[0].Rows[0]["OrderNo"].ToString();
                    if (ds.Tables[0].Rows[0]["LiveFlowRechargeId"].ToString() != "")
                    {
                        model.LiveFlowRechargeId = Guid.Parse(ds.Tables[0].Rows[0]["LiveFlowRechargeId"].ToString());
                    }
                    model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                    model.TaxesNo = ds.Tables[0].Rows[0]["TaxesNo"].ToString();
                    model.InvoiceContent = ds.Tables[0].Rows[0]["InvoiceContent"].ToString();
                    if (ds.Tables[0].Rows[0]["InvoiceAmount"].ToString() != "")
                    {
                        // The amount is turned into text and parsed back, both with the current
                        // culture.
                        model.InvoiceAmount = decimal.Parse(ds.Tables[0].Rows[0]["InvoiceAmount"].ToString());
                    }
                    model.Recipients = ds.Tables[0].Rows[0]["Recipients"].ToString();
                    model.Mobile = ds.Tables[0].Rows[0]["Mobile"].ToString();
                    if (ds.Tables[0].Rows[0]["Province"].ToString() != "")
                    {
                        model.Province = int.Parse(ds.Tables[0].Rows[0]["Province"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["City"].ToString() != "")
                    {
                        model.City = int.Parse(ds.Tables[0].Rows[0]["City"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Area"].ToString() != "")
                    {
                        model.Area = int.Parse(ds.Tables[0].Rows[0]["Area"].ToString());
                    }
                    model.Adress = ds.Tables[0].Rows[0]["Adress"].ToString();
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    // When Release is not NULL it is true for "1" or, ignoring case, "true". A bit
                    // column's ToString gives "True" or "False", so it maps as expected, and any
                    // other non-empty text gives false.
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
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The date is converted to text and back with DateTime.Parse, both with
                        // the current culture.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
                    if (ds.Tables[0].Rows[0]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(ds.Tables[0].Rows[0]["ModifierDate"].ToString());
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
                // Returns every column of the matching rows as the first table of the query
                // result. Where handling is the same as in Exists(string): empty drops the clause,
                // and null leads to a caught exception and a null result.
                strSql.Append("select * ");
                strSql.Append(" FROM LiveFlowInvoiceRecord ");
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // TOP is added only for a positive count, so 0 or a negative value returns all
                // matching rows. For example, top 10, fileNames "Id, Title", an empty strWhere and
                // orderBy "CreateTime desc" give "select  top 10 Id, Title FROM
                // LiveFlowInvoiceRecord  order by CreateTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list inserted as written, for example "*" or a
                // comma-separated list of columns.
                strSql.Append(" " + fileNames + " FROM  LiveFlowInvoiceRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so an empty orderBy leaves a bare "order by". SQL
                // Server rejects that, and the caught exception yields null.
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
        /// 获取数据和总记录数
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count come from BaseDal.GetListByPager, which also assigns
                // Counts. This overload always selects every column.
                return NewBaseDal.GetListByPager("LiveFlowInvoiceRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the failure path sets Counts
                // to 0 alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取数据和总记录数
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but with a caller-chosen column list passed to the
                // pager in place of "*".
                return NewBaseDal.GetListByPager("LiveFlowInvoiceRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Assigned for the same reason as in the overload above: the out parameter needs a
                // value when the pager call throws.
                Counts = 0;
                return null;
            }
        }


        #endregion  BasicMethod
    }
}
