/*
 * Reads and writes rows of the MaterialPoster table: an Id key, an AffidataId Guid, Type and
 * UseState integers, an image name, the IsOnlyQRCode and Release bit flags, an order index and
 * creation time and creator. It follows the pattern of MaterialLibraryDetail: short overloads
 * forward a null SqlTransaction, key-based statements bind typed SqlParameters, and string-based
 * overloads splice caller-supplied WHERE, SET, column and ORDER BY text into SQL. Results come
 * from the inherited Exists, ExecuteSqlTran, Query and GetListByPager. Exceptions are caught, sent
 * to ExceptionHandler and mapped to false, 0 or null, and CreateTime is written on insert but
 * never by the full-model update.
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
    /// 数据访问类:物料
    /// </summary>
    public class MaterialPoster : BaseDal
    {
        /// <summary>
        /// Both constructors only choose the connection handed to BaseDal; null leaves that choice
        /// to the base class.
        /// </summary>
        public MaterialPoster() : base(null) { }
        public MaterialPoster(string dbname):base(dbname) { }

        #region  BasicMethod



        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows with this Id and takes the answer from the inherited Exists overload
            // that receives the caller's transaction, null when omitted.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from MaterialPoster");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A failure is reported and answered with false, so false can mean "not found" or
                // "query failed".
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
                strSql.Append("select count(1) from MaterialPoster");
                // A blank condition counts the whole table; a null condition throws here and the
                // catch returns false.
                if (@where.Trim() != "")
                    strSql.Append(" where " + @where);
                // Uses the overload without a transaction, so this check runs outside any
                // transaction the caller holds.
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
        public virtual bool Add(BraveRel.Model.MaterialPoster model)
        {
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MaterialPoster model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into MaterialPoster(");
                // All ten columns are written, including Id and CreateTime, so both come from the
                // model rather than being generated here.
                strSql.Append("Id,AffidataId,Type,ImgName,UseState,IsOnlyQRCode,OrderIndex,CreateTime,Creater,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@AffidataId,@Type,@ImgName,@UseState,@IsOnlyQRCode,@OrderIndex,@CreateTime,@Creater,@Release");
                strSql.Append(") ");

                // AffidataId is bound as UniqueIdentifier and the two flags as Bit, so the model
                // supplies a Guid and bool values for them.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@AffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ImgName", SqlDbType.NVarChar,200),
					new SqlParameter("@UseState", SqlDbType.Int,4),
					new SqlParameter("@IsOnlyQRCode", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.AffidataId;
                parameters[2].Value = model.Type;
                parameters[3].Value = model.ImgName;
                parameters[4].Value = model.UseState;
                parameters[5].Value = model.IsOnlyQRCode;
                parameters[6].Value = model.OrderIndex;
                parameters[7].Value = model.CreateTime;
                parameters[8].Value = model.Creater;
                parameters[9].Value = model.Release;


                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);

                // True only when the insert reports at least one affected row.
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
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MaterialPoster model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MaterialPoster model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update MaterialPoster set ");
                // Id is assigned to itself and matched in the WHERE, so the key of the row stays
                // the same.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" AffidataId = @AffidataId , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" ImgName = @ImgName , ");
                strSql.Append(" UseState = @UseState , ");
                strSql.Append(" IsOnlyQRCode = @IsOnlyQRCode , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                // CreateTime is not in the SET list, so a full-model update keeps the creation
                // time stored by Add.
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has nine entries, not ten: with CreateTime left out, Creater and
                // Release sit at indexes 7 and 8, so the assignments below must shift whenever a
                // column is added or removed.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@AffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ImgName", SqlDbType.NVarChar,200),
					new SqlParameter("@UseState", SqlDbType.Int,4),
					new SqlParameter("@IsOnlyQRCode", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.AffidataId;
                parameters[2].Value = model.Type;
                parameters[3].Value = model.ImgName;
                parameters[4].Value = model.UseState;
                parameters[5].Value = model.IsOnlyQRCode;
                parameters[6].Value = model.OrderIndex;
                parameters[7].Value = model.Creater;
                parameters[8].Value = model.Release;

                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);

                // false when no row has the model's Id, because the affected count is then 0.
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
                // Both fragments are inserted as written, e.g. setAttSql "UseState = 1" and where
                // "Id = 12" give "UPDATE MaterialPoster  SET UseState = 1 WHERE Id = 12".
                string strSql = String.Format("UPDATE MaterialPoster  SET {0} WHERE {1}", setAttSql, where);

                // An empty parameter array is passed because every value must already be in the
                // text.
                int rows = ExecuteSqlTran(tran, strSql, new SqlParameter[0]);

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
                strSql.Append("delete from MaterialPoster ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // false when no row had that Id.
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
        /// Forwards to the transactional overload with a null transaction.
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
                strSql.Append("delete from MaterialPoster ");
                // ids must be a comma-separated list of numeric ids, e.g. "3,7,9" gives "where ID
                // in (3,7,9)".
                strSql.Append(" where ID in (" + ids + ")  ");

                int rows = ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);

                // True once any listed row is deleted, even if some ids had no row.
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
                strSql.Append("delete from MaterialPoster ");
                // There is no blank check on the condition, so callers must always pass one.
                strSql.Append(string.Format($" where {where} "));
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A failure returns 0, the same count as a condition that matched nothing.
                return 0;
            }

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MaterialPoster GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, AffidataId, Type, ImgName, UseState, IsOnlyQRCode, OrderIndex, CreateTime, Creater, Release  ");
                strSql.Append("  from MaterialPoster ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Created before the query but returned only when a row exists.
                BraveRel.Model.MaterialPoster model = new BraveRel.Model.MaterialPoster();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read; each numeric, Guid and date column is parsed only
                // when its text is non-empty, because a NULL reads as an empty string and then
                // keeps the model's default.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["AffidataId"].ToString() != "")
                    {
                        // AffidataId is read back through its string form and parsed into a Guid.
                        model.AffidataId = Guid.Parse(ds.Tables[0].Rows[0]["AffidataId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    model.ImgName = ds.Tables[0].Rows[0]["ImgName"].ToString();
                    if (ds.Tables[0].Rows[0]["UseState"].ToString() != "")
                    {
                        model.UseState = int.Parse(ds.Tables[0].Rows[0]["UseState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsOnlyQRCode"].ToString() != "")
                    {
                        // A bit column converts to "True" or "False", which lowering turns into
                        // "true"; "1" is also accepted, and any other non-empty text gives false.
                        if ((ds.Tables[0].Rows[0]["IsOnlyQRCode"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOnlyQRCode"].ToString().ToLower() == "true"))
                        {
                            model.IsOnlyQRCode = true;
                        }
                        else
                        {
                            model.IsOnlyQRCode = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    // ImgName and Creater are copied straight from ToString, so a NULL becomes an
                    // empty string rather than null.
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    // Release follows the same "1" or "true" rule as IsOnlyQRCode.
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

                    return model;
                }
                else
                {
                    // null means no matching row; the catch also returns null, so a missing row
                    // and a failure look the same to callers.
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
                strSql.Append(" FROM MaterialPoster ");
                // An empty or whitespace condition returns every row; a null strWhere throws and
                // the catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the result set is returned.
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
                // A top of 0 or less omits TOP, so every matching row comes back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // For example, top 3, fileNames "Id,ImgName", strWhere "UseState = 1" and orderBy
                // "OrderIndex" give "select  top 3 Id,ImgName FROM  MaterialPoster  where UseState
                // = 1 order by OrderIndex".
                strSql.Append(" " + fileNames + " FROM  MaterialPoster ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must hold a non-empty sort expression.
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

                // Only delegates to the inherited GetListByPager with every column ("*"); paging
                // rules, such as where pageIndex starts, belong to that method.
                return GetListByPager("MaterialPoster", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so the catch sets
                // it to 0 next to the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Same as the previous overload, but selects only the columns named in fldName.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                return GetListByPager("MaterialPoster", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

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
