/*
 * Reads and writes rows of the ReturnOrderData table, keyed by a bigint Id, using the Exists,
 * ExecuteSqlTran, Query and GetListByPager helpers inherited from BaseDal. Model-based insert,
 * update, delete and lookup bind their values as SqlParameters. The overloads that take where,
 * set, ids or column text paste that text into the SQL as is. Write methods come in pairs: the
 * shorter form passes a null SqlTransaction, and the longer form lets the caller group several
 * calls in one transaction. Failures are passed to BraveRel.Comm.ExceptionHandler and turned into
 * false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ReturnOrderData
    /// </summary>
    public class ReturnOrderData : BaseDal
    {
        /// <summary>
        /// Passes no database name to BaseDal.
        /// </summary>
        public ReturnOrderData()
            : base(null)
        { }

        /// <summary>
        /// dbname is handed to BaseDal unchanged.
        /// </summary>
        public ReturnOrderData(string dbname)
            : base(dbname)
        { }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // Any exception is reported to ExceptionHandler and becomes false, so false covers
            // both a missing row and a failed query.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReturnOrderData");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // The Id is bound as an 8-byte BigInt parameter rather than written into the SQL
                // text.
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReturnOrderData");
                // A blank where counts the whole table; otherwise the text follows " where "
                // unchanged, and a null where throws and yields false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }

        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnOrderData model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnOrderData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReturnOrderData(");
                // Writes eight columns, including CreateTime and Release, and the Id comes from
                // the model, so the caller must supply a unique value.
                strSql.Append("Id,OrderId,State,Remark,ReturnInformation,ReturnTime,CreateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@OrderId,@State,@Remark,@ReturnInformation,@ReturnTime,@CreateTime,@Release");
                strSql.Append(") ");
            // A parameter's index in this array is the index used in the assignments below, so the
            // two lists must stay aligned.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@ReturnInformation", SqlDbType.NVarChar,200),
					new SqlParameter("@ReturnTime", SqlDbType.DateTime),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderId;
                parameters[2].Value = model.State;
                parameters[3].Value = model.Remark;
                parameters[4].Value = model.ReturnInformation;
                parameters[5].Value = model.ReturnTime;
                parameters[6].Value = model.CreateTime;
                // The bool Release is bound to a Bit column.
                parameters[7].Value = model.Release;

                // Returns true only when at least one row was inserted.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnOrderData model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnOrderData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is not in the SET list, so an update keeps the stored creation time
                // whatever the model holds, while every other column is overwritten from the
                // model.
                strSql.Append("update ReturnOrderData set ");
                // Id is set to the same @Id value used in WHERE, so the key is unchanged.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" ReturnInformation = @ReturnInformation , ");
                strSql.Append(" ReturnTime = @ReturnTime , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
            // Holds seven parameters, one fewer than Add because CreateTime is left out, so
            // parameters[6] here is Release, not CreateTime.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@ReturnInformation", SqlDbType.NVarChar,200),
					new SqlParameter("@ReturnTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderId;
                parameters[2].Value = model.State;
                parameters[3].Value = model.Remark;
                parameters[4].Value = model.ReturnInformation;
                parameters[5].Value = model.ReturnTime;
                parameters[6].Value = model.Release;

                // Returns false when no row has that Id, as well as on error.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted unchanged with no parameter binding. For example,
                // "State = 2" and "OrderId = 100" give "UPDATE ReturnOrderData  SET State = 2
                // WHERE OrderId = 100". There is no blank check on where.
                string strSql = string.Format("UPDATE ReturnOrderData  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {

            // Passes a null SqlTransaction and leaves the work to the two-argument overload.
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
                strSql.Append("delete from ReturnOrderData ");
                strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns true only when a row with that Id existed and was removed.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnOrderData ");
                // ids is a comma-separated list of bigint values such as "3,7,12", which gives
                // "where ID in (3,7,12)". The result is true when at least one of those rows was
                // deleted.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnOrderData ");
                // The where clause is always appended with no blank check, so the caller must
                // supply a condition.
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the number of deleted rows, and the catch maps any error to 0.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReturnOrderData GetModel(Int64 Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, OrderId, State, Remark, ReturnInformation, ReturnTime, CreateTime, Release  ");
                strSql.Append("  from ReturnOrderData ");
                strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is returned only when a row is found, and the result is null
                // otherwise.
                BraveRel.Model.ReturnOrderData model = new BraveRel.Model.ReturnOrderData();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column reads as DBNull, whose ToString() is empty, so the check
                    // leaves the property at its default instead of parsing.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    // Text columns are copied without the NULL check, so NULL becomes an empty
                    // string.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.ReturnInformation = ds.Tables[0].Rows[0]["ReturnInformation"].ToString();
                    if (ds.Tables[0].Rows[0]["ReturnTime"].ToString() != "")
                    {
                        model.ReturnTime = DateTime.Parse(ds.Tables[0].Rows[0]["ReturnTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // SqlClient reads a bit column into a DataTable as a bool, whose
                        // ToString() is "True" or "False", and lowering it matches "true". The "1"
                        // test also accepts numeric text. Any other non-empty value sets Release
                        // to false, and NULL leaves the default.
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
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM ReturnOrderData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Returns the first table of the DataSet; a blank strWhere returns the whole
                // table.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                // A top of 0 or less leaves out the TOP clause, while top 5, for example, gives
                // "select  top 5".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list placed as is, and "*" selects all columns.
                strSql.Append(" " + fileNames + " FROM  ReturnOrderData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is always appended, so it must name at least one column.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                // Paging, the total row count and the query text come from BaseDal's
                // GetListByPager, with "*" as the column list.
                return GetListByPager("ReturnOrderData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so the failure path sets
                // Counts to 0.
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
                // Works like the previous overload, but with fldName as the column list.
                return GetListByPager("ReturnOrderData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        #endregion ExtensionMethod
    }
}
