/*
 * Reads and writes rows of the LifeDecorate table through the helpers inherited from BaseDal. Each
 * method builds SQL text and binds typed parameters for model values or an id. It then hands the
 * statement to the base class's Exists, ExecuteSqlTran, Query or GetListByPager. Most overloads
 * without a transaction forward null as the tran, so the real work sits in one overload per
 * operation. Every method catches its own exceptions, passes them to ExceptionHandler and returns
 * false, null or 0 instead of throwing. The where, set, id-list and order fragments are spliced
 * into the statement as raw text.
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
    /// LifeDecorate
    /// </summary>
    public class LifeDecorate : BaseDal
    {
        /// <summary>
        /// The parameterless constructor passes null as the database name to BaseDal, and the other
        /// one forwards dbname unchanged, so the base class alone decides which database is used.
        /// </summary>
        public LifeDecorate():base(null)
		{}
        public LifeDecorate(string dbname)
            : base(dbname)
        { }
        #region  ExtensionMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts the rows whose key equals Id and lets the base class's Exists overload turn
            // that count into a bool; the optional tran lets the check run inside a caller's open
            // transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LifeDecorate");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Any failure is handed to ExceptionHandler and reported as false, so a caller
                // cannot tell a missing row from a failed query.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 查询是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LifeDecorate");
                // A blank or whitespace-only where counts the whole table, so the result is true
                // as soon as any row exists; a null where throws on Trim and ends in the catch,
                // returning false. For example "Release=1" gives "select count(1) from
                // LifeDecorate where Release=1".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Unlike the Id overload, this one passes no transaction and no parameters, so
                // every value must already be written into the where text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion  ExtensionMethod
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorate model)
        {
            // Forwards with a null transaction; the two-argument overload holds all the logic.
            return Add(model, null);
        }

        public virtual bool Add(BraveRel.Model.LifeDecorate model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LifeDecorate(");
                // Every column, Id included, is supplied from the model, so the model must carry
                // its key value before Add is called; the column list, the value list and the
                // parameter array must stay in the same order.
                strSql.Append("Id,ManufacturersId,Title,SubTitle,CoverImg,StyleId,SpaceId,VirtualQty,Release,Creater,CreateTime,UpdateTime,Remark,Describe,VRUrl");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Title,@SubTitle,@CoverImg,@StyleId,@SpaceId,@VirtualQty,@Release,@Creater,@CreateTime,@UpdateTime,@Remark,@Describe,@VRUrl");
                strSql.Append(") ");

                // Declared sizes are 50 characters for Title, SubTitle and Creater, 100 for
                // CoverImg and Remark, and 500 for VRUrl. Describe is declared VarChar 1000, the
                // only non-Unicode text parameter here.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar,50),
					new SqlParameter("@SubTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@CoverImg", SqlDbType.NVarChar,100),
					new SqlParameter("@StyleId", SqlDbType.BigInt,8),
					new SqlParameter("@SpaceId", SqlDbType.BigInt,8),
					new SqlParameter("@VirtualQty", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Describe", SqlDbType.VarChar,1000),
					new SqlParameter("@VRUrl", SqlDbType.NVarChar,500)};
                // Values are assigned by array position, from index 0 for @Id to index 14 for
                // @VRUrl, so adding a parameter in the middle means renumbering every assignment
                // after it.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Title;
                parameters[3].Value = model.SubTitle;
                parameters[4].Value = model.CoverImg;
                parameters[5].Value = model.StyleId;
                parameters[6].Value = model.SpaceId;
                parameters[7].Value = model.VirtualQty;
                parameters[8].Value = model.Release;
                parameters[9].Value = model.Creater;
                parameters[10].Value = model.CreateTime;
                parameters[11].Value = model.UpdateTime;
                parameters[12].Value = model.Remark;
                parameters[13].Value = model.Describe;
                parameters[14].Value = model.VRUrl;

                // ExecuteSqlTran gets the caller's transaction or null and returns the affected
                // row count; one inserted row gives true and zero gives false.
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
            catch (Exception ex)
            {
                // Errors raised by the insert are passed to ExceptionHandler and reported as false
                // rather than thrown.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorate model)
        {
            // Forwards with a null transaction to the overload that does the work.
            return Update(model, null);
        }
        
        public virtual bool Update(BraveRel.Model.LifeDecorate model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column except CreateTime is written, so an update keeps the stored
                // creation time whatever the model holds; Id is both set and used as the filter,
                // so it stays at the same value.
                strSql.Append("update LifeDecorate set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Title = @Title , ");
                strSql.Append(" SubTitle = @SubTitle , ");
                strSql.Append(" CoverImg = @CoverImg , ");
                strSql.Append(" StyleId = @StyleId , ");
                strSql.Append(" SpaceId = @SpaceId , ");
                strSql.Append(" VirtualQty = @VirtualQty , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Describe = @Describe , ");
                strSql.Append(" VRUrl = @VRUrl  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has one entry fewer than the insert's because @CreateTime is absent,
                // so positions differ from index 10 on: @UpdateTime is index 10 here but 11 in
                // Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar,50),
					new SqlParameter("@SubTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@CoverImg", SqlDbType.NVarChar,100),
					new SqlParameter("@StyleId", SqlDbType.BigInt,8),
					new SqlParameter("@SpaceId", SqlDbType.BigInt,8),
					new SqlParameter("@VirtualQty", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Describe", SqlDbType.VarChar,1000),
					new SqlParameter("@VRUrl", SqlDbType.NVarChar,500)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Title;
                parameters[3].Value = model.SubTitle;
                parameters[4].Value = model.CoverImg;
                parameters[5].Value = model.StyleId;
                parameters[6].Value = model.SpaceId;
                parameters[7].Value = model.VirtualQty;
                parameters[8].Value = model.Release;
                parameters[9].Value = model.Creater;
                parameters[10].Value = model.UpdateTime;
                parameters[11].Value = model.Remark;
                parameters[12].Value = model.Describe;
                parameters[13].Value = model.VRUrl;

                // True when a row with this Id was changed; an Id that matches nothing updates no
                // row and yields false, not an error.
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
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">需要修改的字段</param>
        /// <param name="where">限制条件</param>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the statement unchanged and nothing is parameterised;
                // setAttSql "Release=1" with where "Id=5" gives "UPDATE LifeDecorate  SET
                // Release=1 WHERE Id=5". Because WHERE is always written, an empty where leaves
                // invalid SQL, which ends in the catch and returns false.
                string strSql = string.Format("UPDATE LifeDecorate  SET {0} WHERE {1}", setAttSql, where);
                int rows = ExecuteSqlTran(tran, strSql, new SqlParameter[0]);
                if (rows > 0)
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
        public virtual bool Delete(long Id)
        {
            return Delete(Id, null);
        }

        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorate ");
                // Removes the row whose key equals Id; a zero count, meaning no such row, returns
                // false.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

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

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorate ");
                // ids is placed inside IN (...) as written, so it must be a comma-separated list
                // such as "3,7,9". The result is true if at least one listed row was deleted, even
                // when others were absent.
                strSql.Append(" where ID in (" + ids + ")  ");
                int rows = ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
                if (rows > 0)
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
        /// 更据where条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeDecorate ");
                // Returns the raw affected-row count so callers can see how many rows went; 0
                // covers both no match and a caught error.
                strSql.Append(string.Format(@" where {0} ", where));
                int rows = ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);

                return rows;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LifeDecorate GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, Title, SubTitle, CoverImg, StyleId, SpaceId, VirtualQty, Release, Creater, CreateTime, UpdateTime, Remark, Describe, VRUrl  ");
                strSql.Append("  from LifeDecorate ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.LifeDecorate model = new BraveRel.Model.LifeDecorate();

                DataSet ds = this.Query(strSql.ToString(), parameters);
                // Only the first returned row is read; when no row matches, the method returns
                // null, which callers must test for.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL arrives as DBNull, whose ToString() is empty, so each
                    // non-text column is parsed only when non-empty; otherwise the model keeps its
                    // default value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // Text columns skip the empty check, so a NULL Title becomes an empty string,
                    // not null.
                    model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                    model.SubTitle = ds.Tables[0].Rows[0]["SubTitle"].ToString();
                    model.CoverImg = ds.Tables[0].Rows[0]["CoverImg"].ToString();
                    if (ds.Tables[0].Rows[0]["StyleId"].ToString() != "")
                    {
                        model.StyleId = long.Parse(ds.Tables[0].Rows[0]["StyleId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SpaceId"].ToString() != "")
                    {
                        model.SpaceId = long.Parse(ds.Tables[0].Rows[0]["SpaceId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["VirtualQty"].ToString() != "")
                    {
                        model.VirtualQty = int.Parse(ds.Tables[0].Rows[0]["VirtualQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose ToString() is "True"; comparing
                        // with "1" or the lower-cased "true" accepts either form, and any other
                        // value, such as "False", sets false.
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
                        // The timestamps are rebuilt by DateTime.Parse from the DateTime's string
                        // form, which depends on the current culture formatting and parsing the
                        // text the same way.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.Describe = ds.Tables[0].Rows[0]["Describe"].ToString();
                    model.VRUrl = ds.Tables[0].Rows[0]["VRUrl"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // A parse or query failure also yields null, so null means either not found or
                // failed.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM LifeDecorate ");
                // An empty or whitespace-only strWhere returns the whole table with all columns
                // from select *.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is used; on error the method
                // returns null instead of an empty table.
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less drops the TOP clause and returns every match. For example,
                // top 5, fileNames "Id,Title", an empty strWhere and orderBy "Id desc" build
                // "select  top 5 Id,Title FROM  LifeDecorate  order by Id desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  LifeDecorate ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must be a non-empty sort expression or
                // the statement fails and null is returned.
                strSql.Append(" order by " + orderBy);
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        #endregion  ExtensionMethod

        #region  MethodEx

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count come from GetListByPager in the base class; this
                // overload always selects all columns.
                return GetListByPager("LifeDecorate", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // alongside the null table.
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
                // Same as the overload above, but fldName picks the selected columns, such as
                // "Id,Title".
                return GetListByPager("LifeDecorate", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  MethodEx
    }
}
