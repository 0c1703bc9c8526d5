/*
 * Reads and writes rows of the PurchaseOrders table using SQL text built here and run by members
 * inherited from BaseDal (Exists, ExecuteSqlTran, Query, GetListByPager). Each write method has an
 * overload without a transaction that forwards null, so a statement can run alone or join a
 * SqlTransaction shared with other writes. Single-row operations bind the long Id and the model
 * fields as typed SqlParameters, while the filter-based methods splice caller-supplied SQL
 * fragments straight into the statement. Failures inside the queries are caught, handed to
 * ExceptionHandler.HandleException and turned into false, 0 or null, so callers must check return
 * values instead of catching exceptions.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:PurchaseOrders
    /// </summary>
    public class PurchaseOrders : BaseDal
    {
        public PurchaseOrders()
            : base(null)
        {
        }
        public PurchaseOrders(string dbname)
            : base(dbname)
        {
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Builds a count query keyed on the bigint Id and lets the inherited Exists overload
            // decide the result from it; tran is forwarded unchanged and is null when the caller
            // has none.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from PurchaseOrders");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Any failure, including a connection error, is reported as false, so a false
                // result does not by itself prove that the record is absent.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from PurchaseOrders");
                // where is appended verbatim after WHERE, e.g. "PONo='A1'" gives "select count(1)
                // from PurchaseOrders where PONo='A1'"; an empty or whitespace string counts the
                // whole table, and a null where makes Trim throw, which the catch turns into
                // false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // No parameters are passed because the filter text contains no placeholders to
                // bind.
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
        public virtual bool Add(BraveRel.Model.PurchaseOrders model)
        {
            // Runs the insert outside any transaction.
            return this.Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PurchaseOrders model, SqlTransaction tran)
        {
            try
            {
                // Id is written from model.Id like every other column, so the key value comes from
                // the caller; the insert does not ask the table to produce one.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into PurchaseOrders(");
                strSql.Append("Id,OrderState,DeliveryDate,Creater,CreateTime,Modifier,ModifierDate,ManufacturersId,CustomerId,SupplierId,PONo,PODate,Buyer,Release,Remark,CreaterId");
                strSql.Append(") values (");
                strSql.Append("@Id,@OrderState,@DeliveryDate,@Creater,@CreateTime,@Modifier,@ModifierDate,@ManufacturersId,@CustomerId,@SupplierId,@PONo,@PODate,@Buyer,@Release,@Remark,@CreaterId");
                strSql.Append(") ");

                // Array positions matter because the assignments below address parameters by
                // index: index 4 is CreateTime here but Modifier in Update, which leaves that
                // column out.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@DeliveryDate", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PONo", SqlDbType.NVarChar,50),
					new SqlParameter("@PODate", SqlDbType.DateTime),
					new SqlParameter("@Buyer", SqlDbType.VarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@CreaterId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderState;
                // DateTime.MinValue, the default of a DateTime that was never assigned, is stored
                // as NULL; e.g. a model whose DeliveryDate was never set inserts NULL rather than
                // the year-1 value, which lies below the range of the SQL datetime type.
                if (model.DeliveryDate != DateTime.MinValue)
                {
                    parameters[2].Value = model.DeliveryDate;
                }
                else
                {
                    parameters[2].Value = DBNull.Value;
                }
                parameters[3].Value = model.Creater;
                if (model.CreateTime != DateTime.MinValue)
                {
                    parameters[4].Value = model.CreateTime;
                }
                else
                {
                    parameters[4].Value = DBNull.Value;
                }
                parameters[5].Value = model.Modifier;
                if (model.ModifierDate != DateTime.MinValue)
                {
                    parameters[6].Value = model.ModifierDate;
                }
                else
                {
                    parameters[6].Value = DBNull.Value;
                }
                parameters[7].Value = model.ManufacturersId;
                parameters[8].Value = model.CustomerId;
                parameters[9].Value = model.SupplierId;
                parameters[10].Value = model.PONo;
                if (model.PODate != DateTime.MinValue)
                {
                    parameters[11].Value = model.PODate;
                }
                else
                {
                    parameters[11].Value = DBNull.Value;
                }
                parameters[12].Value = model.Buyer;
                parameters[13].Value = model.Release;
                parameters[14].Value = model.Remark;
                parameters[15].Value = model.CreaterId;

                // The value from ExecuteSqlTran is compared with zero, so any positive count means
                // the row was written.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // Database errors are not rethrown here; the caller only sees false.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.PurchaseOrders model)
        {
            return this.Update(model, null);
        }
        public virtual bool Update(BraveRel.Model.PurchaseOrders model, SqlTransaction tran)
        {
            // Rewrites every column except CreateTime, which keeps its inserted value. Id appears
            // in the SET list but is bound to the same value used in the WHERE clause, so the key
            // never changes; false means no row had that Id or a failure was handled.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update PurchaseOrders set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" OrderState = @OrderState , ");
                strSql.Append(" DeliveryDate = @DeliveryDate , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifierDate = @ModifierDate , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" SupplierId = @SupplierId , ");
                strSql.Append(" PONo = @PONo , ");
                strSql.Append(" PODate = @PODate , ");
                strSql.Append(" Buyer = @Buyer , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Remark = @Remark,  ");
                strSql.Append(" CreaterId = @CreaterId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@DeliveryDate", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PONo", SqlDbType.NVarChar,50),
					new SqlParameter("@PODate", SqlDbType.DateTime),
					new SqlParameter("@Buyer", SqlDbType.VarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@CreaterId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderState;
                // Same MinValue-to-NULL rule as in Add, so updating with an unset date clears the
                // stored one.
                if (model.DeliveryDate != DateTime.MinValue)
                {
                    parameters[2].Value = model.DeliveryDate;
                }
                else
                {
                    parameters[2].Value = DBNull.Value;
                }
                parameters[3].Value = model.Creater;
                parameters[4].Value = model.Modifier;
                if (model.ModifierDate != DateTime.MinValue)
                {
                    parameters[5].Value = model.ModifierDate;
                }
                else
                {
                    parameters[5].Value = DBNull.Value;
                }
                parameters[6].Value = model.ManufacturersId;
                parameters[7].Value = model.CustomerId;
                parameters[8].Value = model.SupplierId;
                parameters[9].Value = model.PONo;
                if (model.PODate != DateTime.MinValue)
                {
                    parameters[10].Value = model.PODate;
                }
                else
                {
                    parameters[10].Value = DBNull.Value;
                }
                parameters[11].Value = model.Buyer;
                parameters[12].Value = model.Release;
                parameters[13].Value = model.Remark;
                parameters[14].Value = model.CreaterId;

                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim; e.g. setAttSql "OrderState=2" and where
                // "Id=5" produce "UPDATE PurchaseOrders  SET OrderState=2 WHERE Id=5". The result
                // is true when at least one row changed, however many did.
                string sql = string.Format("UPDATE PurchaseOrders  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is passed because no placeholders are bound.
                SqlParameter[] parameters = { };
                if (this.ExecuteSqlTran(tran, sql, parameters) > 0)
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
            return this.Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                // Deletes by the bigint key; false covers both a missing row and a handled
                // failure.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PurchaseOrders ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PurchaseOrders ");
                // ids is a comma-separated list placed inside IN (...), e.g. "3,7,9" removes those
                // three orders; an empty string yields "in ()", which SQL Server rejects, so the
                // catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PurchaseOrders ");
                // Unlike the other deletes this returns the affected count, e.g. where
                // "OrderState=0" matching four rows returns 4; 0 is returned both when nothing
                // matched and when an exception was handled.
                strSql.Append(string.Format(" where {0} ", where));
                return this.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
        public virtual BraveRel.Model.PurchaseOrders GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Names the sixteen columns explicitly instead of using *, so the read code below
                // depends only on these.
                strSql.Append("select Id, OrderState, DeliveryDate, Creater, CreateTime, Modifier, ModifierDate, ManufacturersId, CustomerId, SupplierId, PONo, PODate, Buyer, Release, Remark,CreaterId  ");
                strSql.Append("  from PurchaseOrders ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.PurchaseOrders model = new BraveRel.Model.PurchaseOrders();
                DataSet ds = Query(strSql.ToString(), parameters);
                // No matching row gives null, which is also the result of a handled exception, so
                // null alone does not tell the two apart.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column reads back as DBNull, whose ToString is empty, so each typed
                    // field is parsed only when its text is non-empty and otherwise keeps the
                    // model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(ds.Tables[0].Rows[0]["OrderState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DeliveryDate"].ToString() != "")
                    {
                        // The date goes through its string form and DateTime.Parse, and both steps
                        // use the current thread culture.
                        model.DeliveryDate = DateTime.Parse(ds.Tables[0].Rows[0]["DeliveryDate"].ToString());
                    }
                    // String columns skip the empty check, so a NULL Creater becomes an empty
                    // string rather than null.
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
                    if (ds.Tables[0].Rows[0]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(ds.Tables[0].Rows[0]["ModifierDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = new Guid(ds.Tables[0].Rows[0]["SupplierId"].ToString());
                    }
                    model.PONo = ds.Tables[0].Rows[0]["PONo"].ToString();
                    if (ds.Tables[0].Rows[0]["PODate"].ToString() != "")
                    {
                        model.PODate = DateTime.Parse(ds.Tables[0].Rows[0]["PODate"].ToString());
                    }
                    model.Buyer = ds.Tables[0].Rows[0]["Buyer"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose text is "True" or "False";
                        // lower-casing lets it match "true", and "1" is accepted too, so "True"
                        // sets Release to true while "False" or "0" sets it to false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true")) model.Release = true;
                        else model.Release = false;
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["CreaterId"].ToString() != "")
                    {
                        model.CreaterId = new Guid(ds.Tables[0].Rows[0]["CreaterId"].ToString());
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
                strSql.Append("select * ");
                strSql.Append(" FROM PurchaseOrders ");
                // An empty filter returns every row with all columns; otherwise strWhere follows
                // WHERE verbatim. Only the first table of the DataSet is returned, and a null
                // strWhere ends in the catch with null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less omits TOP and returns all matching rows; e.g. top 10,
                // fileNames "Id,PONo", strWhere "Release=1", orderBy "PODate desc" builds "select
                // top 10 Id,PONo FROM  PurchaseOrders  where Release=1 order by PODate desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  PurchaseOrders ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column; an empty
                // one leaves a bare "order by" that the server rejects, and null is returned.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                // The filter passes through SQLHelper.whereSQLFilterKeyWord before paging; the
                // fldName overload below skips this step and uses strWhere as given.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Paging is delegated to GetListByPager with the table name and all columns, and
                // that call fills Counts.
                return GetListByPager("PurchaseOrders", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on this path too, so a failure
                // reports 0 together with a null table.
                Counts = 0;
                return null;
            }
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName is passed where the overload above passes "*", so only the listed
                // columns are returned, e.g. "Id,PONo".
                return GetListByPager("PurchaseOrders", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
