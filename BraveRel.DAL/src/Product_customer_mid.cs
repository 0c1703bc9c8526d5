/*
 * Reads and writes rows of Product_customer_mid, keyed by a bigint Id. Each row holds a
 * ManufacturersId, ProductId and CustomerId together with an IsOrder flag, an OrderPrice, minimum
 * and maximum order counts, a Release flag and an IsAllowPriceName flag. Each method builds SQL
 * text and runs it through inherited BaseDal helpers. Keyed calls bind values as typed parameters,
 * while where clauses, column lists, ordering and id lists are inserted into the SQL as given.
 * Write methods come in pairs: one hands a SqlTransaction through to ExecuteSqlTran and the other
 * passes null. Apart from executeSql, every data method catches exceptions, reports them to
 * ExceptionHandler and returns false, 0 or null.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using System.Runtime.Serialization.Json;

namespace BraveRel.DAL
{
    /// <summary>
    ///product_customer_mid基类
    /// 
    /// </summary>
    public class Product_customer_mid : BaseDal
    {
        
        /// <summary>
        /// Passes null to the base constructor in place of a database name; the overload below
        /// forwards the caller's dbname.
        /// </summary>
        public Product_customer_mid()
            : base(null)
        {
           
        }
        public Product_customer_mid(string dbname): base(dbname)
        {
            
        }
        
        #region Method


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts rows whose Id matches and lets the transaction-aware base Exists decide
                // the result from that count; tran defaults to null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Product_customer_mid");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // Id is bound as BigInt, the same type used for it by Add, Update, Delete and
                // GetModel.
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        ///是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                // where is appended verbatim after the where keyword; blank or whitespace-only
                // input checks the whole table, and null throws at Trim, which the catch turns
                // into false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Product_customer_mid");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where + "  ");
                }

                // Calls the base Exists overload with no transaction or parameters, since the
                // condition is already part of the text.
                return Exists(strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }

        }
        /// <summary>
        /// Runs arbitrary SQL through the inherited ExecuteSql and returns its result unchanged; it
        /// has no try/catch, so unlike the other methods here an error propagates to the caller.
        /// </summary>
        public virtual int executeSql(string SQLString)
        {
            return  ExecuteSql(SQLString);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_customer_mid model)
        {
            // Delegates with a null transaction to the overload below.
            return Add(model, null);
        }
        /// <summary>
        /// Inserts a row with all ten columns from the model, Id included, so the Id written is the
        /// one already on the model. True only when at least one row was affected.
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_customer_mid model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into Product_customer_mid(");
                strSql.Append("Id,ManufacturersId,ProductId,CustomerId,IsOrder,OrderPrice,MinOrderCount,MaxOrderCount,Release,IsAllowPriceName");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@ProductId,@CustomerId,@IsOrder,@OrderPrice,@MinOrderCount,@MaxOrderCount,@Release,@IsAllowPriceName");
                strSql.Append(") ");

                // Array positions 0 to 9 follow the insert's column list and the index assignments
                // below, so adding a column means extending the SQL text, this array and the
                // assignments together.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsOrder", SqlDbType.Bit,1),
					new SqlParameter("@OrderPrice", SqlDbType.Money,8),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.IsOrder;
                // The model's price and count values map to Money and Decimal parameters, and the
                // three flags to Bit.
                parameters[5].Value = model.OrderPrice;
                parameters[6].Value = model.MinOrderCount;
                parameters[7].Value = model.MaxOrderCount;
                parameters[8].Value = model.Release;
                parameters[9].Value = model.IsAllowPriceName;

                // A non-positive count from ExecuteSqlTran, for example 0 rows inserted, yields
                // false.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.Product_customer_mid model)
        {
            return Update(model, null);
        }
        public virtual bool Update(BraveRel.Model.Product_customer_mid model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update Product_customer_mid set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" IsOrder = @IsOrder , ");
                strSql.Append(" OrderPrice = @OrderPrice , ");
                strSql.Append(" MinOrderCount = @MinOrderCount , ");
                strSql.Append(" MaxOrderCount = @MaxOrderCount , ");
                // The comma after Release is there because IsAllowPriceName is the last
                // assignment; keep the commas in step when columns are added or removed.
                strSql.Append(" Release = @Release,  ");
                strSql.Append(" IsAllowPriceName = @IsAllowPriceName  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsOrder", SqlDbType.Bit,1),
					new SqlParameter("@OrderPrice", SqlDbType.Money,8),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.IsOrder;
                parameters[5].Value = model.OrderPrice;
                parameters[6].Value = model.MinOrderCount;
                parameters[7].Value = model.MaxOrderCount;
                parameters[8].Value = model.Release;
                parameters[9].Value = model.IsAllowPriceName;

                // Returns false when no row has model.Id, since the update then affects 0 rows.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Composes the statement from the two raw fragments; for example setAttSql
                // "Release = 1" and where "ProductId = 42" give UPDATE Product_customer_mid  SET
                // Release = 1 WHERE ProductId = 42, changing every matching row. True when at
                // least one row changed.
                string sql = string.Format("UPDATE Product_customer_mid  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, sql) > 0)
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
        /// 删除数据库表数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return Delete(Id, null);
        }
        public virtual bool Delete(long Id ,SqlTransaction tran)
        {
            try
            {
                // Removes the row with the given bigint Id; false when none matched or the
                // statement failed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Product_customer_mid ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
            return DeleteList(ids, null);
        }
        public virtual bool DeleteList(string  ids, SqlTransaction  tran )
        {
            try
            {
                // Deletes all rows whose Id is in ids, a comma-separated list inserted into in (
                // ... ) as given; since Id is bigint, plain numbers such as "3,7,12" work without
                // quoting. True when at least one row was removed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Product_customer_mid ");
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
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
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Deletes every row matching the raw condition and returns the affected-row count
                // rather than a bool; 0 covers both no match and a caught exception.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Product_customer_mid ");
                // An empty where leaves the statement ending in the where keyword, which is
                // invalid SQL rather than a delete of all rows.
                strSql.Append(string.Format(@" where {0} ", where));
                return ExecuteSqlTran(tran,strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        #endregion  Method

        #region ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Product_customer_mid GetModel(long Id)
        {
            try
            {
                // Loads the row with the given Id into a new model, returning null when no row
                // matches or the query fails; the selected names must match the columns read
                // below.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, ProductId, CustomerId, IsOrder, OrderPrice, MinOrderCount, MaxOrderCount, Release,IsAllowPriceName  ");
                strSql.Append("  from Product_customer_mid ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.Product_customer_mid model = new BraveRel.Model.Product_customer_mid();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is used, Id being the lookup key.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column becomes an empty string through DBNull.ToString, so each field
                    // is parsed only when non-empty and otherwise keeps the model's initial value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // new Guid(string) parses the text of the uniqueidentifier value, as does
                        // the CustomerId conversion below.
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsOrder"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose ToString is "True" or "False".
                        // Lowercasing it lets "true" match, and "1" is accepted as well. So "True"
                        // sets IsOrder to true, while "False" or "0" sets it to false. Release and
                        // IsAllowPriceName below use the same test.
                        if ((ds.Tables[0].Rows[0]["IsOrder"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsOrder = true;
                        }
                        else
                        {
                            model.IsOrder = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["OrderPrice"].ToString() != "")
                    {
                        // decimal.Parse reads the text of the money value; the order counts below
                        // are parsed the same way.
                        model.OrderPrice = decimal.Parse(ds.Tables[0].Rows[0]["OrderPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MinOrderCount"].ToString() != "")
                    {
                        model.MinOrderCount = decimal.Parse(ds.Tables[0].Rows[0]["MinOrderCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MaxOrderCount"].ToString() != "")
                    {
                        model.MaxOrderCount = decimal.Parse(ds.Tables[0].Rows[0]["MaxOrderCount"].ToString());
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
                    if (ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString().ToLower() == "true"))
                        {
                            model.IsAllowPriceName = true;
                        }
                        else
                        {
                            model.IsAllowPriceName = false;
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
                // Returns all columns of rows matching strWhere, or the whole table when it is
                // blank; a null strWhere throws at Trim and ends in null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM Product_customer_mid ");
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

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                // Selects the columns in fileNames, capped at top rows when top is positive. For
                // example top 5, fileNames "Id,OrderPrice", strWhere "IsOrder = 1" and orderBy
                // "OrderPrice desc" give select top 5 Id,OrderPrice FROM Product_customer_mid
                // where IsOrder = 1 order by OrderPrice desc.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  Product_customer_mid ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always appended, so orderBy has to name at least one
                // column.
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
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Hands paging over all columns to the inherited GetListByPager, which also fills
                // Counts.
                return GetListByPager("Product_customer_mid", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so the failure
                // path sets it to 0 along with the null result.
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
                // Same as the paging overload above but with the caller's column list fldName
                // instead of *.
                return GetListByPager("Product_customer_mid", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }

        }


        #endregion  ExtensionMethod


    }
}
