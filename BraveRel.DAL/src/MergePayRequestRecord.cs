/*
 * Reads and writes rows of the MergePayRequestRecord table as BraveRel.Model.MergePayRequestRecord
 * objects, using SQL assembled in each method and executed through BaseDal helpers. It follows the
 * same pattern as the MergePayRecord data class: paired overloads where the short one passes a
 * null SqlTransaction, parameter binding for key and model values, and direct text splicing for
 * where, set, id-list, column and order-by fragments. Unlike that class, Add writes Id itself, so
 * the caller supplies the key before inserting. Failures in the methods that build SQL go to
 * ExceptionHandler.HandleException and come back as false, 0 or null.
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
    /// Declares no fields of its own; all execution and paging come from BaseDal.
    /// </summary>
    public class MergePayRequestRecord : BaseDal
    {
        /// <summary>
        /// The parameterless constructor hands null to BaseDal instead of a database name.
        /// </summary>
        public MergePayRequestRecord():base(null) { }
        public MergePayRequestRecord(string dbname):base(dbname) { }

        #region  BasicMethod

        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Binds Id as a BigInt parameter and forwards tran unchanged to the base Exists.
            try
            {
              StringBuilder strSql=new StringBuilder();
              strSql.Append("select count(1) from MergePayRequestRecord");
             strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                        SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
            parameters[0].Value = Id;

              return Exists(tran, strSql.ToString(),parameters);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Any exception reads as "not found".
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
                strSql.Append("select count(1) from MergePayRequestRecord");
                // A null where throws inside the try and yields false. A blank where counts every
                // row.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No transaction can be passed here; null fills the second argument.
                return Exists(strSql.ToString(), null);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MergePayRequestRecord model)
        {
            // Delegates with a null transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MergePayRequestRecord model, SqlTransaction tran)
        {
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into MergePayRequestRecord(");			
            // Id is in the insert list and no identity value is selected, so model.Id is written
            // as given and must already hold the intended key.
            strSql.Append("Id,OrderIds,CustomerId,Money,Remarks,CreateTime");
            strSql.Append(") values (");
        strSql.Append("@Id,@OrderIds,@CustomerId,@Money,@Remarks,@CreateTime");            
            strSql.Append(") ");            
            // Index order is Id 0, OrderIds 1, CustomerId 2, Money 3, Remarks 4, CreateTime 5. A
            // size of -1 means nvarchar(max) for OrderIds and Remarks.
            SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.BigInt,8),
			new SqlParameter("@OrderIds", SqlDbType.NVarChar,-1),
			new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@Money", SqlDbType.Money,8),
			new SqlParameter("@Remarks", SqlDbType.NVarChar,-1),
			new SqlParameter("@CreateTime", SqlDbType.DateTime)};
			
            // Values are assigned without DBNull.Value conversion, so null strings such as Remarks
            // leave the parameter unsupplied and the insert fails into the catch.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.OrderIds;
            parameters[2].Value = model.CustomerId;
            parameters[3].Value = model.Money;
            parameters[4].Value = model.Remarks;
            parameters[5].Value = model.CreateTime;
            
                // True only when ExecuteSqlTran returns a positive number.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MergePayRequestRecord model)
        {
            // Delegates with a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MergePayRequestRecord model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Id appears in both SET and WHERE with the same @Id, so it is rewritten with its
                // own value. CreateTime is not in the list and keeps its stored value.
                strSql.Append("update MergePayRequestRecord set ");
                            
                strSql.Append(" Id = @Id , ");								
                            
                strSql.Append(" OrderIds = @OrderIds , ");								
                            
                strSql.Append(" CustomerId = @CustomerId , ");								
                            
                strSql.Append(" Money = @Money , ");								
                            
                strSql.Append(" Remarks = @Remarks  ");								

                strSql.Append(" where ");
                        strSql.Append(" Id = @Id  ");
                            			// This array has no CreateTime entry, matching the SET
                            			// list above; the five indexes must line up with the
                            			// assignments that follow.
                            			SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.BigInt,8),
			new SqlParameter("@OrderIds", SqlDbType.NVarChar,-1),
			new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@Money", SqlDbType.Money,8),
			new SqlParameter("@Remarks", SqlDbType.NVarChar,-1)};
			
            parameters[0].Value = model.Id;
            parameters[1].Value = model.OrderIds;
            parameters[2].Value = model.CustomerId;
            parameters[3].Value = model.Money;
            parameters[4].Value = model.Remarks;
            
                // False when the result is not positive or an exception is caught.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Delegates with a null transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // The fragments go in verbatim. For example, setAttSql "Money = 10" and where "Id
                // = 2" give UPDATE MergePayRequestRecord  SET Money = 10 WHERE Id = 2. An empty
                // where makes invalid SQL and returns false.
                string strSql = string.Format("UPDATE MergePayRequestRecord  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Delegates with a null transaction.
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
                strSql.Append("delete from MergePayRequestRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // A positive result from ExecuteSqlTran means true; anything else, or an
                // exception, means false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            // Delegates with a null transaction.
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
                strSql.Append("delete from MergePayRequestRecord ");
                // ids is pasted inside IN (...). For example, "4,8" gives where ID in (4,8). An
                // empty string yields IN (), which the server rejects, so the result is false.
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
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Delegates with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MergePayRequestRecord ");
                // The where clause is always added, with no blank check, so an empty where leaves
                // a dangling " where " and the call returns 0 through the catch.
                strSql.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                // The integer from ExecuteSqlTran is passed back as it is rather than turned into
                // a bool.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }
        /// <summary>
        ///得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MergePayRequestRecord GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // These six names are the columns read back below; keep both lists in step.
                strSql.Append("select Id, OrderIds, CustomerId, Money, Remarks, CreateTime  ");
                strSql.Append("  from MergePayRequestRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                // Created up front but returned only when the query finds a row.
                BraveRel.Model.MergePayRequestRecord model = new BraveRel.Model.MergePayRequestRecord();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column turns into "" through DBNull's ToString, so these tests leave
                    // the model default in place instead of making Parse fail.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // OrderIds and Remarks are copied without a test, so NULL arrives as "".
                    model.OrderIds = ds.Tables[0].Rows[0]["OrderIds"].ToString();
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Money"].ToString() != "")
                    {
                        model.Money = decimal.Parse(ds.Tables[0].Rows[0]["Money"].ToString());
                    }
                    model.Remarks = ds.Tables[0].Rows[0]["Remarks"].ToString();
                    // CreateTime goes through culture-dependent text and is parsed back with the
                    // same culture.
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }

                    return model;
                }
                else
                {
                    // No matching row gives null, the same value an exception produces.
                    return null;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                strSql.Append(" FROM MergePayRequestRecord ");
                // A null strWhere throws and the method returns null. A blank one selects the
                // whole table.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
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
                if (top > 0)
                {
                    // Only a positive top adds TOP N. For example, top 3 gives "select  top 3
                    // ...", while 0 returns all rows.
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  MergePayRequestRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is always appended and must not be empty, or the statement ends in
                // "order by " and the method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // GetListByPager does the paging over all columns of this table and sets Counts.
                return GetListByPager("MergePayRequestRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                // C# requires the out value on the failure path too; 0 pairs with the null result.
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
                // Like the overload above, but fldName picks the returned columns.
                return GetListByPager("MergePayRequestRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod

    } // End Class
} // End Namespace
