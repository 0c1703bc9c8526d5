/*
 * Reads and writes the ShopProduct table as BraveRel.Model.ShopProduct objects, with one built SQL
 * statement per method. Every database call goes through NewBaseDal, which constructs a fresh
 * BaseDal for "SupplyDB" on each access, rather than through this object's inherited helpers.
 * Write operations come in pairs whose short form forwards a null transaction. Exceptions are
 * passed to ExceptionHandler.HandleException and turned into false, 0 or null, except that
 * DeleteByWhere rethrows when a transaction was supplied. DeleteList checks its id list before any
 * SQL is built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// Inherits BaseDal, yet its data methods call NewBaseDal instead of the inherited Exists,
    /// ExecuteSqlTran, Query and GetListByPager. The instance created by base(null) is therefore
    /// not the one that runs these statements.
    /// </summary>
    public class ShopProduct:BaseDal
    {
         public  BaseDal NewBaseDal
        { 
                 get
                 {
                     // Nothing is cached: each read of the property constructs a new
                     // BaseDal("SupplyDB"), so every method call works with its own instance.
                     return new BaseDal("SupplyDB");
                 }
        }

        public ShopProduct() : base(null)
        {
        }

        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(System.Int64 Id, SqlTransaction tran = null)
        {
            // The optional transaction is passed to the SupplyDB helper together with the
            // parameterised query. Any failure is reported as false, the same as a missing row.
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select count(1) from ShopProduct");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return NewBaseDal.Exists(tran, strSql.ToString(),parameters);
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
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select count(1) from ShopProduct");
                // A blank where counts the whole table. A null where throws inside the try and
                // returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where "+where);
                }

                return NewBaseDal.Exists(strSql.ToString(), null);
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
        public virtual   bool Add(BraveRel.Model.ShopProduct model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据 带事务
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShopProduct model, SqlTransaction tran)
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("insert into ShopProduct(");
                // CreateTime is written here from the model. The column list, the placeholders and
                // the parameter array share one order, so parameters[5] is CreateTime and
                // parameters[6] is Release.
                strSql.Append("Id,ShopId,ManufacturersId,ProductId,OrderIndex,CreateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ShopId,@ManufacturersId,@ProductId,@OrderIndex,@CreateTime,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ShopId;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.OrderIndex;
                parameters[5].Value = model.CreateTime;
                parameters[6].Value = model.Release;
                
                    // True only when ExecuteSqlTran reports more than zero. Any exception gives
                    // false.
                    if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShopProduct model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据 带事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShopProduct model, SqlTransaction tran)
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("update ShopProduct set ");
                // CreateTime is absent from the set list, so an update keeps the stored creation
                // time whatever the model holds, and Release moves to parameters[5]. Id is set to
                // its own value because the where clause matches the same @Id.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ShopId = @ShopId , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ShopId;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.OrderIndex;
                parameters[5].Value = model.Release;
                
                    if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where   )
        {
            return Update(setAttSql, where,null);
        }

        /// <summary>
        /// 更新一条数据 带事务
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where go into the text as given. For example, "OrderIndex=2" and
                // "ShopId=10" give "UPDATE ShopProduct  SET OrderIndex=2 WHERE ShopId=10". True
                // means at least one row changed.
                var sql = string.Format("UPDATE ShopProduct  SET {0} WHERE {1}", setAttSql, where);
            
                if (NewBaseDal.ExecuteSqlTran(tran,sql) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Int64 Id)
        {
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据 带事务
        /// </summary>
        public virtual bool Delete(System.Int64 Id, SqlTransaction tran)
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("delete from ShopProduct ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                
                    // False covers both a missing Id and a caught exception.
                    if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
        /// 批量删除数据 带事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // The list must be one or more integers, each optionally negative, separated by
                // commas with optional whitespace. "1, 2,-3" passes, while "", "1,2," and "1;2"
                // fail. A null ids is treated as "" and fails, so false is returned without a
                // database call.
                if (!Regex.IsMatch(ids ?? "", @"^\s*-?\d+(\s*,\s*-?\d+)*\s*$"))
                {
                    return false;
                }
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("delete from ShopProduct ");
                // After the check, ids holds only digits, minus signs, commas and whitespace. For
                // example, "4,5" gives "where ID in (4,5)".
                strSql.Append(" where ID in ("+ids+")  ");

                if (NewBaseDal.ExecuteSqlTran(tran,strSql.ToString()) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据条件自定义删除数据
        /// </summary>
        public virtual int DeleteByWhere( string where )
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件自定义删除数据 带事务
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran )
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("delete from ShopProduct ");
                // There is no blank check here as in GetList, so where must hold a condition.
                strSql.Append(string.Format(@" where {0} ",where));
                
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // With a transaction, the exception is rethrown after being handled, so the caller
                // holding the transaction receives it. Without one, 0 is returned, the same value
                // as when no row matched.
                if (tran != null)
                {
                    throw;
                }
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ShopProduct GetModel(System.Int64 Id)
        {
            
            // The SQL and parameters are built before the try, and the model is created even when
            // no row is found. Only the query and the mapping are guarded.
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select Id, ShopId, ManufacturersId, ProductId, OrderIndex, CreateTime, Release  ");
            strSql.Append("  from ShopProduct ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
            parameters[0].Value = Id;

            BraveRel.Model.ShopProduct model=new BraveRel.Model.ShopProduct();
            try
            {
                // Only the first row of the first table is mapped.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull becomes an empty string through ToString, so a NULL column leaves the
                    // model's default for that property.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ShopId"].ToString() != "")
                    {
                        model.ShopId = long.Parse(ds.Tables[0].Rows[0]["ShopId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws on text it cannot read, and the catch turns that into
                        // a null result.
                        model.ManufacturersId =Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The date is turned into text and back with DateTime.Parse, both under
                        // the current culture. A parse failure is caught and the method returns
                        // null.
                        model.CreateTime =DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release is true for "1" or for "true" in any letter case, such as the
                        // "True" a bit value gives through ToString. Any other text gives false.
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
                    // null is returned both for a missing row and for a caught exception.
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
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ShopProduct ");
                // A null strWhere throws on Trim and the method returns null. Blank text returns
                // the whole table.
                if(strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
        {
            try
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select ");
                // No top clause is added when top is 0 or negative. For top 10, fileNames
                // "ProductId", strWhere "ShopId=3" and orderBy "OrderIndex desc", the SQL is
                // "select  top 10 ProductId FROM  ShopProduct  where ShopId=3 order by OrderIndex
                // desc".
                if(top>0)
                {
                    strSql.Append(" top "+top.ToString());
                }
                strSql.Append(" "+ fileNames + " FROM  ShopProduct ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so an empty orderBy leaves an incomplete statement
                // and the method returns null.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count come from GetListByPager on a fresh SupplyDB
                // instance, selecting all columns.
                return NewBaseDal.GetListByPager("ShopProduct", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be assigned on this path as well before
                // null is returned.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but with the caller's column list instead of "*".
                return NewBaseDal.GetListByPager("ShopProduct", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod
    }
}
