/*
 * Provides data access for the DistributionRecharge table: existence checks, insert, delete,
 * update, loading one record, and list queries. Most of these have an overload that takes an
 * optional SqlTransaction. Each query method builds a SQL string and hands it to a BaseDal
 * instance obtained from NewBaseDal. It then turns the result into a bool, an int, a model or a
 * DataTable. Keyed operations bind values through SqlParameter arrays, while the where, set,
 * field-list and id-list overloads place caller text straight into the statement. Each query
 * method catches any exception, passes it to ExceptionHandler.HandleException, and returns false,
 * 0 or null instead of throwing.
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
    /// 数据访问类:DistributionRecharge
    /// </summary>
    public class DistributionRecharge : BaseDal
    {
        /// <summary>
        /// The base part of this object is built with null; every query in this class goes through
        /// NewBaseDal instead of the base instance.
        /// </summary>
        public DistributionRecharge()
            : base(null)
        {
        }

        /// <summary>
        /// Each read builds a new BaseDal from the fixed name "WelleLixDB_Sys", so no BaseDal
        /// instance is shared between calls; each method reads this property once, at the point
        /// where it runs its SQL.
        /// </summary>
        protected BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }

        #region 是否存在
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows whose Id matches, with Id bound as a BigInt parameter. The tran argument
            // is passed through so the check can run inside a caller's transaction. A false result
            // covers both "no such row" and a caught exception.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionRecharge");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 根据条件判断是否存在记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // Counts rows matching a caller-written SQL condition placed after " where ". For
            // example, where "State = 1" gives "select count(1) from DistributionRecharge where
            // State = 1". Blank or whitespace-only text drops the clause and counts the whole
            // table. A null where throws at Trim and lands in the catch, which returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionRecharge");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // This overload runs outside any transaction and passes null for the parameter
                // list, since the condition is already inline text.
                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        #endregion

        #region 新增
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionRecharge model)
        {
            // Passing null for the transaction keeps the single implementation in the two-argument
            // overload.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionRecharge model, SqlTransaction tran)
        {
            try
            {
                // Id is inserted explicitly from the model, so the caller must supply the key
                // before calling. The column list, the value list and the parameter array below
                // must stay in the same order.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DistributionRecharge(");
                strSql.Append("Id,Remark,AttachmentNum,PaymentRemark,Release,Creater,CreateTime,ManufacturersId,CustomerId,PaymentNo,RechargeMoney,Channel,PaymentType,PaymentTime,State)");
                strSql.Append(" values (");
                strSql.Append("@Id,@Remark,@AttachmentNum,@PaymentRemark,@Release,@Creater,@CreateTime,@ManufacturersId,@CustomerId,@PaymentNo,@RechargeMoney,@Channel,@PaymentType,@PaymentTime,@State)");

                SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8),
                    new SqlParameter("@Remark", SqlDbType.VarChar,200),
                    new SqlParameter("@AttachmentNum", SqlDbType.Int,4),
                    new SqlParameter("@PaymentRemark", SqlDbType.VarChar,200),
                    new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@Creater", SqlDbType.VarChar,50),
                    new SqlParameter("@CreateTime", SqlDbType.DateTime),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@PaymentNo", SqlDbType.VarChar,50),
                    new SqlParameter("@RechargeMoney", SqlDbType.Money,8),
                    new SqlParameter("@Channel", SqlDbType.Int,4),
                    new SqlParameter("@PaymentType", SqlDbType.Int,4),
                    new SqlParameter("@PaymentTime", SqlDbType.DateTime),
                    new SqlParameter("@State", SqlDbType.Int,4) };
                // Each index matches the array above one for one. Adding a column means shifting
                // every later index. Update uses a different layout, because it has no CreateTime.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Remark;
                parameters[2].Value = model.AttachmentNum;
                parameters[3].Value = model.PaymentRemark;
                parameters[4].Value = model.Release;
                parameters[5].Value = model.Creater;
                parameters[6].Value = model.CreateTime;
                parameters[7].Value = model.ManufacturersId;
                parameters[8].Value = model.CustomerId;
                parameters[9].Value = model.PaymentNo;
                parameters[10].Value = model.RechargeMoney;
                parameters[11].Value = model.Channel;
                parameters[12].Value = model.PaymentType;
                parameters[13].Value = model.PaymentTime;
                parameters[14].Value = model.State;

                // tran is passed through as given; through the one-argument overload it is null.
                var CounteRowsAffected = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                // A successful single-row insert affects one row, so true means the row was
                // written. Zero rows and a caught exception both give false.
                if (CounteRowsAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                // Removes the row with the given Id. The result is true only if a row was actually
                // deleted, so deleting an Id that is already gone returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionRecharge ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                var CounteRowsAffected = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (CounteRowsAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // ids is placed unchanged between the parentheses, so it must be a comma-separated
                // list of numeric ids. For example, "3,7,9" becomes "where ID in (3,7,9)". No
                // values are bound, so an empty parameter array is passed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionRecharge ");
                strSql.Append(" where ID in (" + ids + ")  ");

                var CounteRowsAffected = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
                // True when at least one row was deleted, even if some of the listed ids were not
                // found.
                if (CounteRowsAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Unlike GetList and Exists, there is no blank check here: the condition is always
                // formatted after " where ", so it must be a non-empty SQL predicate.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionRecharge ");
                strSql.Append(string.Format(@" where {0} ", where));

                // The affected-row count is returned as is; 0 means either that nothing matched or
                // that an exception was caught.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }
        #endregion

        #region 修改数据
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionRecharge model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionRecharge model, SqlTransaction tran)
        {
            try
            {
                // Rewrites every column except CreateTime, so the original creation time survives
                // updates. Id appears both in the SET list and in the where clause, so it only
                // rewrites the same value and cannot change the key.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update DistributionRecharge set ");
                strSql.Append("Id=@Id,");
                strSql.Append("Remark=@Remark,");
                strSql.Append("AttachmentNum=@AttachmentNum,");
                strSql.Append("PaymentRemark=@PaymentRemark,");
                strSql.Append("Release=@Release,");
                strSql.Append("Creater=@Creater,");
                strSql.Append("ManufacturersId=@ManufacturersId,");
                strSql.Append("CustomerId=@CustomerId,");
                strSql.Append("PaymentNo=@PaymentNo,");
                strSql.Append("RechargeMoney=@RechargeMoney,");
                strSql.Append("Channel=@Channel,");
                strSql.Append("PaymentType=@PaymentType,");
                strSql.Append("PaymentTime=@PaymentTime,");
                strSql.Append("State=@State");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8),
                    new SqlParameter("@Remark", SqlDbType.VarChar,200),
                    new SqlParameter("@AttachmentNum", SqlDbType.Int,4),
                    new SqlParameter("@PaymentRemark", SqlDbType.VarChar,200),
                    new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@Creater", SqlDbType.VarChar,50),
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@PaymentNo", SqlDbType.VarChar,50),
                    new SqlParameter("@RechargeMoney", SqlDbType.Money,8),
                    new SqlParameter("@Channel", SqlDbType.Int,4),
                    new SqlParameter("@PaymentType", SqlDbType.Int,4),
                    new SqlParameter("@PaymentTime", SqlDbType.DateTime),
                    new SqlParameter("@State", SqlDbType.Int,4)};
                // The index layout differs from Add from position 6 onward, because CreateTime is
                // absent: ManufacturersId is at 6 here but at 7 in Add.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Remark;
                parameters[2].Value = model.AttachmentNum;
                parameters[3].Value = model.PaymentRemark;
                parameters[4].Value = model.Release;
                parameters[5].Value = model.Creater;
                parameters[6].Value = model.ManufacturersId;
                parameters[7].Value = model.CustomerId;
                parameters[8].Value = model.PaymentNo;
                parameters[9].Value = model.RechargeMoney;
                parameters[10].Value = model.Channel;
                parameters[11].Value = model.PaymentType;
                parameters[12].Value = model.PaymentTime;
                parameters[13].Value = model.State;

                var CounteRowsAffected = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                // True when the Id matched a row; an Id that is not in the table gives false
                // without an error.
                if (CounteRowsAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are placed into the statement word for word. For example,
                // setAttSql "State=2, Release=1" with where "Id=5" gives "UPDATE
                // DistributionRecharge  SET State=2, Release=1 WHERE Id=5". The result is true
                // when any row changed, and a condition that matches many rows updates them all.
                var sql = string.Format("UPDATE DistributionRecharge  SET {0} WHERE {1}", setAttSql, where);
                int cmdresult = NewBaseDal.ExecuteSqlTran(tran, sql, new SqlParameter[0]);
                if (cmdresult > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        #endregion

        #region 得到一个对象实体
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionRecharge GetModel(long Id)
        {
            try
            {
                // Loads one row by Id, outside any transaction. A null result means either no such
                // row or a caught exception, so callers must check for null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Remark, AttachmentNum, PaymentRemark, Release, Creater, CreateTime, ManufacturersId, CustomerId, PaymentNo, RechargeMoney, Channel, PaymentType, PaymentTime, State  ");
                strSql.Append("  from DistributionRecharge ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query, so any field not filled below keeps its
                // default value.
                BraveRel.Model.DistributionRecharge model = new BraveRel.Model.DistributionRecharge();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                // Only the first row is read; Id is the lookup key, so at most one row is
                // expected.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each non-string column is converted through its text form and parsed only
                    // when that text is not empty. A database NULL becomes an empty string through
                    // ToString, so a null column leaves the model default instead of failing to
                    // parse.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // String columns are copied straight across; a NULL becomes an empty string,
                    // not null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["AttachmentNum"].ToString() != "")
                    {
                        model.AttachmentNum = int.Parse(ds.Tables[0].Rows[0]["AttachmentNum"].ToString());
                    }
                    model.PaymentRemark = ds.Tables[0].Rows[0]["PaymentRemark"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose text is "True" or "False", and the
                        // lowercase comparison catches that. The "1" check covers the value coming
                        // back as a number; any other non-empty text sets false.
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
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    model.PaymentNo = ds.Tables[0].Rows[0]["PaymentNo"].ToString();
                    if (ds.Tables[0].Rows[0]["RechargeMoney"].ToString() != "")
                    {
                        model.RechargeMoney = decimal.Parse(ds.Tables[0].Rows[0]["RechargeMoney"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Channel"].ToString() != "")
                    {
                        model.Channel = int.Parse(ds.Tables[0].Rows[0]["Channel"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PaymentType"].ToString() != "")
                    {
                        model.PaymentType = int.Parse(ds.Tables[0].Rows[0]["PaymentType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PaymentTime"].ToString() != "")
                    {
                        model.PaymentTime = DateTime.Parse(ds.Tables[0].Rows[0]["PaymentTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }
        #endregion

        #region  获取数据列表
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                // Returns all columns of every row that matches strWhere, and a blank strWhere
                // returns the whole table. The caller gets the first table of the result DataSet.
                // The result is null if anything throws, including a null strWhere at Trim.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM DistributionRecharge ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // A top of 0 or less leaves out TOP and returns every matching row. For example,
                // top 10, fileNames "Id,State", strWhere "State=1" and orderBy "Id desc" give
                // "select  top 10 Id,State FROM  DistributionRecharge  where State=1 order by Id
                // desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list as written, such as "*" or a set of comma-separated
                // column names.
                strSql.Append(" " + fileNames + " FROM  DistributionRecharge ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order clause is appended unconditionally, so orderBy must hold at least one
                // sort expression.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// 分页获取列表, * 
        /// </summary>
        /// <returns></returns>
        public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Hands the table name, "*" as the field list, the condition, the ordering and the
                // page settings to GetListByPager. That call fills Counts and returns the page.
                return NewBaseDal.GetListByPager("DistributionRecharge", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取列表 自定义字段
        /// </summary>
        /// <returns></returns>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works the same as the overload above, except that the caller chooses the
                // returned columns through fldName.
                return NewBaseDal.GetListByPager("DistributionRecharge", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }
        #endregion
    }
}
