/*
 * Reads and writes rows of the MemberPointCustomerLog table by building SQL text and passing it to
 * the BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager. The lookups and single-row
 * writes bind Id and the model's values as typed SqlParameters. The overloads that take SQL
 * fragments (where conditions, SET lists, id lists, column lists, ORDER BY) insert those fragments
 * into the statement exactly as written, so callers must pass valid T-SQL. Each write method has a
 * twin without a transaction that forwards null, so the caller can run several writes inside one
 * SqlTransaction. Every method that runs SQL catches its own exceptions, hands them to
 * ExceptionHandler.HandleException, and returns false, 0 or null instead of throwing.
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
    /// 数据访问类:会员积分记录
    /// </summary>
    public class MemberPointCustomerLog : BaseDal
    {
        /// <summary>
        /// The parameterless constructor passes null as the database name to BaseDal, and the other
        /// constructor forwards the caller's dbname unchanged.
        /// </summary>
        public MemberPointCustomerLog() : base(null) { }
        public MemberPointCustomerLog(string dbname):base(dbname) { }

        #region  BasicMethod



        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from MemberPointCustomerLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Delegates the count to the BaseDal Exists overload that takes a transaction;
                // tran defaults to null when the caller has none.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A database or other error also yields false, so a false result does not by
                // itself prove the row is absent.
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
                strSql.Append("select count(1) from MemberPointCustomerLog");
                // A null where throws on Trim and the catch returns false. An empty or blank where
                // adds no filter, so the result then reflects the whole table.
                if (@where.Trim() != "")
                    strSql.Append(" where " + @where);
                // Passes null for the parameters because any values must already be written into
                // the condition text.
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
        public virtual bool Add(BraveRel.Model.MemberPointCustomerLog model)
        {
            // Runs the same insert as the overload below, with null passed as the transaction.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MemberPointCustomerLog model, SqlTransaction tran)
        {
            try
            {
                // Id is one of the inserted columns and comes from model.Id, so the caller must
                // assign it; nothing here generates it.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into MemberPointCustomerLog(");
                strSql.Append("Id,ManufacturersId,CustomerId,ItemId,Point,Type,IsShow,CreateTime,Release,Remark,CustomerPoint,OrderPrice");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@ItemId,@Point,@Type,@IsShow,@CreateTime,@Release,@Remark,@CustomerPoint,@OrderPrice");
                strSql.Append(") ");

                // Each entry here lines up with the index assignments below and with the column
                // and value lists above. Adding a column means adding it at the same position in
                // all four places.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@Point", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsShow", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@CustomerPoint", SqlDbType.Int,4),
					new SqlParameter("@OrderPrice", SqlDbType.Money,8)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.ItemId;
                parameters[4].Value = model.Point;
                parameters[5].Value = model.Type;
                parameters[6].Value = model.IsShow;
                // CreateTime is written only here; Update leaves it out of its SET list, so the
                // insert time is kept.
                parameters[7].Value = model.CreateTime;
                parameters[8].Value = model.Release;
                parameters[9].Value = model.Remark;
                parameters[10].Value = model.CustomerPoint;
                parameters[11].Value = model.OrderPrice;

                // The returned count is treated as rows affected, and any value above zero counts
                // as success.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);

                if (rows > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                // Any error raised while running the insert is caught here and reported as false,
                // the same result as an insert that affected no rows.
                ExceptionHandler.HandleException(ex);
                return false;
            }

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointCustomerLog model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointCustomerLog model, SqlTransaction tran)
        {
            try
            {
                // Every column except CreateTime is overwritten from the model. Id is set to the
                // same value it is matched on, so the row keeps its Id.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update MemberPointCustomerLog set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" ItemId = @ItemId , ");
                strSql.Append(" Point = @Point , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" IsShow = @IsShow , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" CustomerPoint = @CustomerPoint , ");
                strSql.Append(" OrderPrice = @OrderPrice  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has no CreateTime entry, so from Release onward its indices are one
                // lower than in Add. For example, Release is index 7 here but 8 in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@Point", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsShow", SqlDbType.Bit,1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@CustomerPoint", SqlDbType.Int,4),
					new SqlParameter("@OrderPrice", SqlDbType.Money,8)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.ItemId;
                parameters[4].Value = model.Point;
                parameters[5].Value = model.Type;
                parameters[6].Value = model.IsShow;
                parameters[7].Value = model.Release;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.CustomerPoint;
                parameters[10].Value = model.OrderPrice;

                // Returns false when no row has model.Id, because zero rows are affected.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);

                if (rows > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }

        }

        /// <summary>
        /// 1个实体更新多个表字段 更新多个表字段 
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 1个实体更新多个表字段 更新多个表字段 
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are spliced in as raw SQL. For example, setAttSql "Release = 1"
                // and where "Id = 42" give "UPDATE MemberPointCustomerLog  SET Release = 1 WHERE
                // Id = 42". An empty where leaves a bare WHERE, the statement fails, and the
                // method returns false.
                string strSql = String.Format("UPDATE MemberPointCustomerLog  SET {0} WHERE {1}", setAttSql, where);

                // An empty parameter array is passed because all values are already inside the SQL
                // text.
                int rows = ExecuteSqlTran(tran, strSql, new SqlParameter[0]);

                // Returns true when at least one row matched; a condition that matches many rows
                // updates all of them.
                if (rows > 0)
                    return true;
                else
                    return false;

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
                strSql.Append("delete from MemberPointCustomerLog ");
                // Removes the rows whose Id equals the argument, and returns false when none
                // matched.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);

                if (rows > 0)
                    return true;
                else
                    return false;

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
                strSql.Append("delete from MemberPointCustomerLog ");
                // ids is a comma-separated list placed inside IN as written, so "3,7,9" gives
                // "where ID in (3,7,9)". An empty string yields "in ()", which the server rejects,
                // and the catch then returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

                int rows = ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);

                // Returns true if any listed Id was deleted, even when some of the other Ids did
                // not exist.
                if (rows > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MemberPointCustomerLog ");
                // The interpolated text is then used as a format string, so braces in where are
                // read as format items. A stray { or } throws a FormatException, which the catch
                // turns into 0.
                strSql.Append(string.Format($" where {where} "));
                // Returns the count reported by ExecuteSqlTran instead of a bool, so callers can
                // see how many rows matched.
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Zero is returned both when nothing matched and when the statement failed.
                return 0;
            }

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MemberPointCustomerLog GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                // The columns are named explicitly, so the mapping below depends on these names
                // and not on the table's column order.
                strSql.Append("select Id, ManufacturersId, CustomerId, ItemId, Point, Type, IsShow, CreateTime, Release, Remark, CustomerPoint, OrderPrice  ");
                strSql.Append("  from MemberPointCustomerLog ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.MemberPointCustomerLog model = new BraveRel.Model.MemberPointCustomerLog();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read. With no row the method returns null rather than an
                // empty model.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString is empty. Each empty
                    // check therefore leaves that property at its model default instead of failing
                    // to parse.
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
                    if (ds.Tables[0].Rows[0]["ItemId"].ToString() != "")
                    {
                        model.ItemId = long.Parse(ds.Tables[0].Rows[0]["ItemId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Point"].ToString() != "")
                    {
                        model.Point = int.Parse(ds.Tables[0].Rows[0]["Point"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsShow"].ToString() != "")
                    {
                        // A bit column converts to "True" or "False", and lowercasing turns "True"
                        // into "true". The "1" test accepts a value stored as a number.
                        if ((ds.Tables[0].Rows[0]["IsShow"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsShow"].ToString().ToLower() == "true"))
                        {
                            model.IsShow = true;
                        }
                        else
                        {
                            model.IsShow = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // Parses the text that ToString produced under the current culture, so
                        // both steps use the same date format.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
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
                    // Remark is assigned without an empty check, so a NULL remark becomes an empty
                    // string rather than null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["CustomerPoint"].ToString() != "")
                    {
                        model.CustomerPoint = int.Parse(ds.Tables[0].Rows[0]["CustomerPoint"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderPrice"].ToString() != "")
                    {
                        model.OrderPrice = decimal.Parse(ds.Tables[0].Rows[0]["OrderPrice"].ToString());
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
                // A parse or database error also returns null, which looks the same to callers as
                // a missing row.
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
                strSql.Append(" FROM MemberPointCustomerLog ");
                // A null strWhere throws on Trim and the method returns null. A blank one returns
                // every row with all columns.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet that Query returns is used.
                return Query(strSql.ToString()).Tables[0];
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
                // A top of zero or less omits TOP and returns all matching rows. For example, top
                // 5, fileNames "Id,Point", strWhere "Point > 0" and orderBy "CreateTime desc" give
                // "select  top 5 Id,Point FROM  MemberPointCustomerLog  where Point > 0 order by
                // CreateTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  MemberPointCustomerLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended unconditionally, so orderBy must name at least one column.
                // If it is empty, the statement fails and the method returns null.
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
        /// 获取分页数据
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页显示大小</param>
        /// <param name="pageIndex">当前所在页</param>
        /// <param name="Counts">数据总数量</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                // BaseDal.GetListByPager does the paging with every column selected and writes the
                // total into Counts.
                return GetListByPager("MemberPointCustomerLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // before returning null.
                Counts = 0;
                return null;
            }
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                // Works like the overload above, except that fldName chooses the selected columns
                // instead of *.
                return GetListByPager("MemberPointCustomerLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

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
