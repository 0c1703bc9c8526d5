/*
 * Provides insert, update, delete, single-row lookup and listing for the ProductEditRecord table,
 * whose rows hold a product and manufacturer reference, a Type code, old and new content, a
 * remark, a creation time, a creator and a Release flag. The class calls its own inherited BaseDal
 * members (Exists, ExecuteSqlTran, Query, GetListByPager), so every query runs against whatever
 * database name the instance was constructed with. Keyed operations bind the bigint Id as a typed
 * parameter, while where clauses, id lists, field lists and ordering are spliced into the SQL text
 * unchanged. Every exception goes to ExceptionHandler.HandleException and becomes a false, 0 or
 * null result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ProductEditRecord
    /// </summary>
    public class ProductEditRecord:BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal. Which connection that selects is decided
        /// inside BaseDal.
        /// </summary>
        public ProductEditRecord()
            : base(null)
        { }
        /// <summary>
        /// Lets the caller choose the database by name. Every method of this instance then queries
        /// that database.
        /// </summary>
        public ProductEditRecord(string dbname):base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Counts the rows with the given Id. The count, the bound parameter and the
                // possibly null transaction all go to the inherited Exists.
                strSql.Append("select count(1) from ProductEditRecord");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                // False here means the query threw, which looks the same to callers as a missing
                // row.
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
                strSql.Append("select count(1) from ProductEditRecord");
                // A null where throws on Trim and returns false. A blank where drops the clause,
                // so the count then spans the whole table.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // The second argument is the parameter array, passed as null because the where
                // text carries its values inline.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductEditRecord model)
        {
            return Add(model, null);

        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductEditRecord model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductEditRecord(");
                strSql.Append("Id,ManufacturersId,ProductId,Type,OldContent,NewContent,Remark,CreateTime,Creater,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@ProductId,@Type,@OldContent,@NewContent,@Remark,@CreateTime,@Creater,@Release");
                strSql.Append(") ");

                // A size of -1 on NVarChar denotes an nvarchar(max) parameter for the two content
                // fields. CreateTime is given no size because DateTime has a fixed width. Array
                // positions 0 to 9 match the column order in the SQL above.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OldContent", SqlDbType.NVarChar,-1),
					new SqlParameter("@NewContent", SqlDbType.NVarChar,-1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Every value, including Id and CreateTime, is copied from the model. Nothing is
                // generated or time-stamped in this method.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.Type;
                parameters[4].Value = model.OldContent;
                parameters[5].Value = model.NewContent;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.CreateTime;
                parameters[8].Value = model.Creater;
                parameters[9].Value = model.Release;

                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                // True only when the insert reports at least one affected row. A caught failure
                // also yields false.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductEditRecord model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductEditRecord model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProductEditRecord set ");
                // Id is assigned to @Id and the row is also located by @Id, so a row's key cannot
                // be changed through this overload.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" OldContent = @OldContent , ");
                strSql.Append(" NewContent = @NewContent , ");
                strSql.Append(" Remark = @Remark , ");
                // CreateTime is absent from the SET list, so an update keeps the stored creation
                // time regardless of what the model holds.
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // This array has nine entries, one fewer than in Add, because CreateTime is left
                // out. Index 7 is therefore Creater and index 8 is Release, and the assignments
                // below must follow this order rather than the order used in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OldContent", SqlDbType.NVarChar,-1),
					new SqlParameter("@NewContent", SqlDbType.NVarChar,-1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.Type;
                parameters[4].Value = model.OldContent;
                parameters[5].Value = model.NewContent;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.Creater;
                parameters[8].Value = model.Release;

                // False when no row has model.Id, as well as when the statement fails.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where,null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // The SET list and the condition are inserted as written. For example, setAttSql
                // "Remark = N'x'" with where "ProductId = 5" updates the Remark of every record
                // for that product. An empty where leaves a bare WHERE, the statement fails, and
                // the method returns false.
                string sql=string.Format("UPDATE ProductEditRecord  SET {0} WHERE {1}",setAttSql,where);

                int rows = ExecuteSqlTran(tran, sql);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {

            // Delegates with a null transaction. How that is handled is decided by ExecuteSqlTran.
            return Delete(Id,null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id,SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductEditRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns true when at least one row with this Id was deleted, and false when none
                // matched.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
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
                strSql.Append("delete from ProductEditRecord ");
                // ids must be a ready-made comma-separated list. "4,8" becomes where ID in (4,8),
                // while an empty string gives in (), which fails and returns false. True does not
                // mean every listed id was present.
                strSql.Append(" where ID in (" + ids + ")  ");
                int rows = ExecuteSqlTran(tran, strSql.ToString());
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null); 
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductEditRecord ");
                // The outer string.Format re-parses the already formatted text, so braces inside
                // where are treated as format items. An unmatched brace throws FormatException,
                // which the catch reports as 0 deleted rows.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                // Returns the number of rows removed, so 0 covers both no match and a caught
                // failure.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductEditRecord GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, ProductId, Type, OldContent, NewContent, Remark, CreateTime, Creater, Release  ");
                strSql.Append("  from ProductEditRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.ProductEditRecord model = new BraveRel.Model.ProductEditRecord();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is mapped. An empty result returns null without touching the
                // new model.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // ToString on a DBNull gives an empty string, so numeric, GUID and date
                    // columns that are NULL are skipped and keep the model's defaults.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        // Type is parsed as an int. Its meaning is not defined in this class.
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    // The three text columns are copied through ToString with no empty check, so a
                    // NULL there becomes an empty string rather than null.
                    model.OldContent = ds.Tables[0].Rows[0]["OldContent"].ToString();
                    model.NewContent = ds.Tables[0].Rows[0]["NewContent"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The DataTable value is turned into text and parsed back with
                        // DateTime.Parse. Both steps use the current culture, so the round trip
                        // depends on that culture being the same for both.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column's text is True or False, matched case-insensitively after
                        // ToLower. A text value of 1 also counts as true, and any other non-empty
                        // value becomes false.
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
                    // Null means no row carries this Id. The catch below returns null for a failed
                    // query as well.
                    return null;
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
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
                strSql.Append(" FROM ProductEditRecord ");
                // A null strWhere throws on Trim and yields null. A blank one returns the whole
                // table with all columns.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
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
                    // For example, top 5, fileNames "Id,CreateTime", strWhere "ProductId=9" and
                    // orderBy "CreateTime desc" give select top 5 Id,CreateTime FROM
                    // ProductEditRecord where ProductId=9 order by CreateTime desc.
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ProductEditRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is appended unconditionally, so orderBy must name at least
                // one column. Otherwise the query fails and null is returned.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return null;
            }
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            try
            {
                // Table name and "*" are fixed here, and filtering, ordering and page arithmetic
                // are all left to the inherited GetListByPager. Counts is filled by that call.
                return GetListByPager("ProductEditRecord", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                // The out parameter must be set before leaving through the catch. Zero accompanies
                // the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy,int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName replaces "*" as the column list. It is passed through unchanged along
                // with the paging arguments.
                return GetListByPager("ProductEditRecord", fldName, strWhere, orderBy, pageSize,  pageIndex, out Counts);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod


    }
}
