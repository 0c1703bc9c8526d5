/*
 * Reads and writes rows of the ChangeOrderExpand table using helpers inherited from BaseDal:
 * Exists, ExecuteSqlTran, Query and GetListByPager. Methods keyed by OrderId bind it as a BigInt
 * parameter. The string overloads (where, setAttSql, ids, fileNames, orderBy) insert caller text
 * into the statement unchanged. Most methods come in pairs, and the shorter one forwards a null
 * SqlTransaction, so a caller can join several calls in one transaction or run each alone. Each
 * method that builds a statement catches exceptions, hands them to
 * ExceptionHandler.HandleException and then returns false, 0 or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ChangeOrderExpand
    /// </summary>
    public class ChangeOrderExpand : BaseDal
    {

        #region  构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChangeOrderExpand()
            : base(null)
        { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname">调用连接数据库名称</param>
        public ChangeOrderExpand(string dbname)
            : base(dbname)
        { }
        #endregion

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long OrderId, SqlTransaction tran = null)
        {
            // Builds a count query filtered on OrderId and passes it to the base Exists overload
            // that takes the transaction first. Because tran defaults to null, the same check can
            // run inside a caller's transaction or on its own.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ChangeOrderExpand");
                strSql.Append(" where ");
                strSql.Append(" OrderId = @OrderId  ");
                SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8)			};
                // The id is bound as a BigInt value rather than written into the SQL text, so the
                // statement string stays the same for every OrderId.
                parameters[0].Value = OrderId;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A failed query ends here, and the method then returns false, so false does not
                // tell "no such row" apart from "query failed".
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 是否存在记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text is appended as is after " where ", so it must be a complete
            // predicate. For example "ShopId = 'S01'" gives "select count(1) from
            // ChangeOrderExpand where ShopId = 'S01'". A blank or whitespace-only string counts
            // the whole table, and a null string throws on Trim and ends in the catch.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ChangeOrderExpand");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Null is passed for the parameters because any values must already be literals
                // inside the where text.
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
        public virtual bool Add(BraveRel.Model.ChangeOrderExpand model)
        {
            // Forwards a null transaction, so the insert below runs on its own through
            // ExecuteSqlTran.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ChangeOrderExpand model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ChangeOrderExpand(");
                // Every column is listed, including OrderId and CreateTime, so the key and
                // creation time are both taken from the model as supplied. Nothing is generated
                // here.
                strSql.Append("OrderId,OrderCustomerId,OrderReceiveAddressId,ShopId,ShopName,ShopAddress,ShopPrincipal,PrincipalPhone,ShopGuideId,ShopGuideName,CreateTime,Creater,UpdateTime,Modifier");
                strSql.Append(") values (");
                strSql.Append("@OrderId,@OrderCustomerId,@OrderReceiveAddressId,@ShopId,@ShopName,@ShopAddress,@ShopPrincipal,@PrincipalPhone,@ShopGuideId,@ShopGuideName,@CreateTime,@Creater,@UpdateTime,@Modifier");
                strSql.Append(") ");
                // The declared sizes follow the column types: 200 for ShopAddress, 20 for
                // PrincipalPhone and 50 for most other text fields. OrderCustomerId is a
                // UniqueIdentifier, so model.OrderCustomerId has to hold a Guid.
                SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderCustomerId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@OrderReceiveAddressId", SqlDbType.BigInt,8),
					new SqlParameter("@ShopId", SqlDbType.NVarChar,50),
					new SqlParameter("@ShopName", SqlDbType.NVarChar,50),
					new SqlParameter("@ShopAddress", SqlDbType.NVarChar,200),
					new SqlParameter("@ShopPrincipal", SqlDbType.NVarChar,50),
					new SqlParameter("@PrincipalPhone", SqlDbType.NVarChar,20),
					new SqlParameter("@ShopGuideId", SqlDbType.NVarChar,50),
					new SqlParameter("@ShopGuideName", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar,50)};
                // Each index must match the position in the array above, from 0 for @OrderId to 13
                // for @Modifier. Inserting a new parameter in the middle means renumbering every
                // later assignment.
                parameters[0].Value = model.OrderId;
                parameters[1].Value = model.OrderCustomerId;
                parameters[2].Value = model.OrderReceiveAddressId;
                parameters[3].Value = model.ShopId;
                parameters[4].Value = model.ShopName;
                parameters[5].Value = model.ShopAddress;
                parameters[6].Value = model.ShopPrincipal;
                parameters[7].Value = model.PrincipalPhone;
                parameters[8].Value = model.ShopGuideId;
                parameters[9].Value = model.ShopGuideName;
                parameters[10].Value = model.CreateTime;
                parameters[11].Value = model.Creater;
                parameters[12].Value = model.UpdateTime;
                parameters[13].Value = model.Modifier;

                // Only a positive result from ExecuteSqlTran counts as success; zero makes the
                // method return false.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ChangeOrderExpand model)
        {
            // Forwards a null transaction to the overload below.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ChangeOrderExpand model, SqlTransaction tran)
        {
            // Writes every column except CreateTime, matching the row by OrderId. CreateTime keeps
            // whatever value the insert stored.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ChangeOrderExpand set ");
                // OrderId is set to the same value the WHERE clause matches on, so this method
                // never changes a row's key.
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" OrderCustomerId = @OrderCustomerId , ");
                strSql.Append(" OrderReceiveAddressId = @OrderReceiveAddressId , ");
                strSql.Append(" ShopId = @ShopId , ");
                strSql.Append(" ShopName = @ShopName , ");
                strSql.Append(" ShopAddress = @ShopAddress , ");
                strSql.Append(" ShopPrincipal = @ShopPrincipal , ");
                strSql.Append(" PrincipalPhone = @PrincipalPhone , ");
                strSql.Append(" ShopGuideId = @ShopGuideId , ");
                strSql.Append(" ShopGuideName = @ShopGuideName , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" Modifier = @Modifier  ");
                strSql.Append(" where ");
                strSql.Append(" OrderId = @OrderId  ");
                // This array has 13 entries, one fewer than in Add, because @CreateTime is absent.
                // From index 10 on, the positions differ from Add: @Creater is index 11 in Add but
                // index 10 here, and @Modifier moves from 13 to 12.
                SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderCustomerId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@OrderReceiveAddressId", SqlDbType.BigInt,8),
					new SqlParameter("@ShopId", SqlDbType.NVarChar,50),
					new SqlParameter("@ShopName", SqlDbType.NVarChar,50),
					new SqlParameter("@ShopAddress", SqlDbType.NVarChar,200),
					new SqlParameter("@ShopPrincipal", SqlDbType.NVarChar,50),
					new SqlParameter("@PrincipalPhone", SqlDbType.NVarChar,20),
					new SqlParameter("@ShopGuideId", SqlDbType.NVarChar,50),
					new SqlParameter("@ShopGuideName", SqlDbType.NVarChar,50),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar,50)};
                parameters[0].Value = model.OrderId;
                parameters[1].Value = model.OrderCustomerId;
                parameters[2].Value = model.OrderReceiveAddressId;
                parameters[3].Value = model.ShopId;
                parameters[4].Value = model.ShopName;
                parameters[5].Value = model.ShopAddress;
                parameters[6].Value = model.ShopPrincipal;
                parameters[7].Value = model.PrincipalPhone;
                parameters[8].Value = model.ShopGuideId;
                parameters[9].Value = model.ShopGuideName;
                parameters[10].Value = model.Creater;
                parameters[11].Value = model.UpdateTime;
                parameters[12].Value = model.Modifier;

                // Only a positive result from ExecuteSqlTran counts as success; any other value
                // makes the method return false.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新符合条件数据
        /// </summary>
        /// <param name="setAttSql">更新SQL</param>
        /// <param name="where">更新条件</param>
        /// <returns>bool</returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards a null transaction to the overload below.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新符合条件数据
        /// </summary>
        /// <param name="setAttSql">更新SQL</param>
        /// <param name="where">更新条件</param>
        /// <returns>bool</returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {

            // Both strings are placed into the statement unchanged. For example, setAttSql
            // "ShopName = N'A'" with where "OrderId = 5" gives "UPDATE ChangeOrderExpand  SET
            // ShopName = N'A' WHERE OrderId = 5". WHERE is always emitted, so where must contain a
            // predicate.
            try
            {
                var strSql = string.Format("UPDATE ChangeOrderExpand  SET {0} WHERE {1}", setAttSql, where);
                // No parameter array is passed, so every value must be written as a literal inside
                // setAttSql or where.
                if (ExecuteSqlTran(tran, strSql) > 0)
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
        public virtual bool Delete(long OrderId)
        {
            // Forwards a null transaction to the overload below.
            return Delete(OrderId, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long OrderId, SqlTransaction tran)
        {
            // Deletes the rows whose OrderId equals the argument, with the id bound as a BigInt
            // parameter.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ChangeOrderExpand ");
                strSql.Append(" where OrderId=@OrderId ");
                SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8)			};
                parameters[0].Value = OrderId;

                // Only a positive result from ExecuteSqlTran counts as success; zero makes the
                // method return false.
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
            // ids is a comma-separated list placed inside IN ( ). For example "3,5,8" gives "where
            // OrderId in (3,5,8)". Each entry must be valid SQL for a BigInt value, because no
            // parameters are used.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ChangeOrderExpand ");
                strSql.Append(" where OrderId in (" + ids + ")  ");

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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string @where)
        {
            // Forwards a null transaction. The @ in @where is C#'s verbatim-identifier prefix and
            // does not change the value.
            return DeleteByWhere(@where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            // Unlike the other deletes, this returns ExecuteSqlTran's result directly and 0 on
            // failure. A caller therefore sees 0 both when the predicate matched nothing and when
            // the statement failed.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ChangeOrderExpand ");
                // The predicate is wrapped as " where {predicate} ", and there is no blank-string
                // check as in GetList. An empty where therefore produces a statement with a bare
                // WHERE.
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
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
        public virtual BraveRel.Model.ChangeOrderExpand GetModel(long OrderId)
        {
            // Selects the fourteen mapped columns for one OrderId and fills a new model from the
            // first returned row. An empty result gives null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select OrderId, OrderCustomerId, OrderReceiveAddressId, ShopId, ShopName, ShopAddress, ShopPrincipal, PrincipalPhone, ShopGuideId, ShopGuideName, CreateTime, Creater, UpdateTime, Modifier  ");
                strSql.Append("  from ChangeOrderExpand ");
                strSql.Append(" where OrderId=@OrderId ");
                SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.BigInt,8)			};
                parameters[0].Value = OrderId;

                BraveRel.Model.ChangeOrderExpand model = new BraveRel.Model.ChangeOrderExpand();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only Tables[0].Rows[0] is read; any further rows in the result are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is "". Each non-string
                    // column is therefore parsed only when its text is non-empty; otherwise the
                    // model keeps that property's default value.
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderCustomerId"].ToString() != "")
                    {
                        // new Guid(string) parses the text that ToString produces for a
                        // uniqueidentifier value.
                        model.OrderCustomerId = new Guid(ds.Tables[0].Rows[0]["OrderCustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderReceiveAddressId"].ToString() != "")
                    {
                        model.OrderReceiveAddressId = long.Parse(ds.Tables[0].Rows[0]["OrderReceiveAddressId"].ToString());
                    }
                    // Text columns are copied through ToString, so a NULL in the database becomes
                    // an empty string in the model rather than null.
                    model.ShopId = ds.Tables[0].Rows[0]["ShopId"].ToString();
                    model.ShopName = ds.Tables[0].Rows[0]["ShopName"].ToString();
                    model.ShopAddress = ds.Tables[0].Rows[0]["ShopAddress"].ToString();
                    model.ShopPrincipal = ds.Tables[0].Rows[0]["ShopPrincipal"].ToString();
                    model.PrincipalPhone = ds.Tables[0].Rows[0]["PrincipalPhone"].ToString();
                    model.ShopGuideId = ds.Tables[0].Rows[0]["ShopGuideId"].ToString();
                    model.ShopGuideName = ds.Tables[0].Rows[0]["ShopGuideName"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text that ToString wrote. Both use the current
                        // culture, so the two steps agree on one machine.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // A failed query also returns null, just like an id that matches no row.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Returns all columns of ChangeOrderExpand. The filter is applied only when strWhere
            // is non-blank, so "" returns every row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ChangeOrderExpand ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet returned by Query is handed back.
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
            // Builds "select [top n] fileNames FROM ChangeOrderExpand [where ...] order by
            // orderBy". For example top 10, fileNames "OrderId,ShopName", strWhere "" and orderBy
            // "CreateTime desc" give "select  top 10 OrderId,ShopName FROM  ChangeOrderExpand
            // order by CreateTime desc".
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less leaves out TOP, so every matching row is returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ChangeOrderExpand ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must hold at least one sort expression.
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
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            // Delegates paging to GetListByPager with this table's name and "*" as the column
            // list. pageSize, pageIndex and the filter pass through unchanged.
            try
            {

                const string fldName = "*";
                return GetListByPager("ChangeOrderExpand", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // Counts is an out parameter and must be assigned on every path. It is set to 0
                // here, together with a null table, when paging fails.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            try
            {
                // Same as the overload above, except the caller chooses the column list through
                // fldName.
                return GetListByPager("ChangeOrderExpand", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
