/*
 * Provides the data-access operations for the OrderTemplate table on top of BaseDal: existence
 * checks, insert, full and partial update, single, list and conditional delete, single-row load
 * and list or paged queries. Each method builds a SQL string, binds typed SqlParameters where the
 * value comes from a key or a model, and hands execution to the inherited Exists, ExecuteSqlTran,
 * Query or GetListByPager. Overloads without a transaction forward to the transactional overload
 * with null, so one code path serves both cases. Every method catches its own exceptions, passes
 * them to ExceptionHandler.HandleException and returns false, 0 or null instead of throwing.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:OrderTemplate
    /// </summary>
    public class OrderTemplate: BaseDal
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public OrderTemplate()
            : base(null) { }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="dbname"></param>
        public OrderTemplate(string dbname)
            : base(dbname) { }
        #region  BaseMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <returns></returns>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // Checks by primary key with a count query; the key is bound as a BigInt parameter and
            // the optional transaction is passed through, so the check can see uncommitted rows
            // written earlier in the same transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OrderTemplate");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return base.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Any failure, including a connection error, is reported through the handler and
                // turns into false, so callers cannot tell "not found" apart from "query failed".
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks against a caller-written condition that is appended to the query text as it
        /// stands, with no parameters; this overload takes no transaction.
        /// </summary>
        public virtual bool Exists(string @where)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OrderTemplate");
                // A null condition makes Trim throw inside the try, so the catch returns false; an
                // empty or whitespace condition counts the whole table.
                if (@where.Trim() != "")
                {
                    strSql.Append(" where " + @where);
                }

                return base.Exists(strSql.ToString(), null);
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
        public virtual bool Add(BraveRel.Model.OrderTemplate model)
        {
            // Runs the insert outside any caller transaction by forwarding null to the
            // transactional overload.
            return this.Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderTemplate model, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                // The column list, the VALUES placeholders and the parameter array below must stay
                // in the same order, because values are assigned by array index; adding a column
                // means inserting it at the same position in all three places.
                strSql.Append("insert into OrderTemplate(");
                strSql.Append("ManufacturersId,AffiliationId,TemplateName,FileName,Category,Size,IsPrintTitleOfPage,SheetSize,SheetDirection,SheetSize_W,SheetSize_H,IsDefault,SortNumber,Creater,CreateTime,Remark");
                strSql.Append(") values (");
                strSql.Append("@ManufacturersId,@AffiliationId,@TemplateName,@FileName,@Category,@Size,@IsPrintTitleOfPage,@SheetSize,@SheetDirection,@SheetSize_W,@SheetSize_H,@IsDefault,@SortNumber,@Creater,@CreateTime,@Remark");
                strSql.Append(") ");
                // The batch also selects the new identity value, but only the integer that
                // ExecuteSqlTran returns is used here, and the model's Id is not set by this
                // method.
                strSql.Append(";select @@IDENTITY");

                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffiliationId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TemplateName", SqlDbType.VarChar,100),
					new SqlParameter("@FileName", SqlDbType.VarChar,200),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@IsPrintTitleOfPage", SqlDbType.Bit,1),
					new SqlParameter("@SheetSize", SqlDbType.VarChar,50),
					new SqlParameter("@SheetDirection", SqlDbType.Int,4),
					new SqlParameter("@SheetSize_W", SqlDbType.Float,8),
					new SqlParameter("@SheetSize_H", SqlDbType.Float,8),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,100)};
                // Index 0 is ManufacturersId because the insert does not list Id; these indexes
                // differ from the Update overload, where Id takes index 0.
                parameters[0].Value = model.ManufacturersId;
                parameters[1].Value = model.AffiliationId;
                parameters[2].Value = model.TemplateName;
                parameters[3].Value = model.FileName;
                parameters[4].Value = model.Category;
                parameters[5].Value = model.Size;
                parameters[6].Value = model.IsPrintTitleOfPage;
                parameters[7].Value = model.SheetSize;
                parameters[8].Value = model.SheetDirection;
                parameters[9].Value = model.SheetSize_W;
                parameters[10].Value = model.SheetSize_H;
                parameters[11].Value = model.IsDefault;
                parameters[12].Value = model.SortNumber;
                parameters[13].Value = model.Creater;
                parameters[14].Value = model.CreateTime;
                parameters[15].Value = model.Remark;

                // Any positive result counts as success; zero or less gives false.
                int result = base.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (result > 0)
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
                // A failure such as a value longer than its VarChar size is reported and becomes
                // false rather than an exception.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderTemplate model)
        {
            // Full update outside a caller transaction; forwards null as the transaction.
            return this.Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderTemplate model, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is not in the SET list, so an update keeps the stored creation time
                // whatever the model holds; every other column, including Creater, is overwritten
                // from the model.
                strSql.Append("update OrderTemplate set ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" AffiliationId = @AffiliationId , ");
                strSql.Append(" TemplateName = @TemplateName , ");
                strSql.Append(" FileName = @FileName , ");
                strSql.Append(" Category = @Category , ");
                strSql.Append(" Size = @Size , ");
                strSql.Append(" IsPrintTitleOfPage = @IsPrintTitleOfPage , ");
                strSql.Append(" SheetSize = @SheetSize , ");
                strSql.Append(" SheetDirection = @SheetDirection , ");
                strSql.Append(" SheetSize_W = @SheetSize_W , ");
                strSql.Append(" SheetSize_H = @SheetSize_H , ");
                strSql.Append(" IsDefault = @IsDefault , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Remark = @Remark  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffiliationId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TemplateName", SqlDbType.VarChar,100),
					new SqlParameter("@FileName", SqlDbType.VarChar,200),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@IsPrintTitleOfPage", SqlDbType.Bit,1),
					new SqlParameter("@SheetSize", SqlDbType.VarChar,50),
					new SqlParameter("@SheetDirection", SqlDbType.Int,4),
					new SqlParameter("@SheetSize_W", SqlDbType.Float,8),
					new SqlParameter("@SheetSize_H", SqlDbType.Float,8),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,100)};
                // Here Id is bound first, so every later index is one higher than in Add; the row
                // is found only by Id, and a model whose Id matches no row returns false.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.AffiliationId;
                parameters[3].Value = model.TemplateName;
                parameters[4].Value = model.FileName;
                parameters[5].Value = model.Category;
                parameters[6].Value = model.Size;
                parameters[7].Value = model.IsPrintTitleOfPage;
                parameters[8].Value = model.SheetSize;
                parameters[9].Value = model.SheetDirection;
                parameters[10].Value = model.SheetSize_W;
                parameters[11].Value = model.SheetSize_H;
                parameters[12].Value = model.IsDefault;
                parameters[13].Value = model.SortNumber;
                parameters[14].Value = model.Creater;
                parameters[15].Value = model.Remark;

                // Success means a positive result from ExecuteSqlTran; an Id with no row gives
                // false.
                int result = base.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (result > 0)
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
        /// <param name="setAttSql">要更新的内容 如:Name='aa',Code='bb'</param>
        /// <param name="where">更新条件如 where ID=1和name='aa'</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string @where)
        {
            // Partial update outside a caller transaction.
            return Update(setAttSql, @where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="tran">事发</param>
        /// <param name="setAttSql">要更新的内容 如:Name='aa',Code='bb'</param>
        /// <param name="where">更新条件如 where ID=1和name='aa'</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the statement as written, with no parameters or escaping;
                // for example setAttSql "IsDefault=0" and where "Category=2" produce UPDATE
                // OrderTemplate SET IsDefault=0 WHERE Category=2, which can touch many rows and
                // still just returns true.
                var strSql = string.Format("UPDATE OrderTemplate  SET {0} WHERE {1}", setAttSql, @where);

                // This ExecuteSqlTran overload gets no parameter array, so any values must already
                // be written into the fragments.
                int result = base.ExecuteSqlTran(tran, strSql);
                if (result > 0)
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
        public virtual bool Delete(Int64 Id)
        {
            // Deletes by key outside a caller transaction.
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
                strSql.Append("delete from OrderTemplate ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                // Returns true only when ExecuteSqlTran reports a positive result, so deleting an
                // Id that is already gone gives false.
                int result = base.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (result > 0)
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
            // Bulk delete outside a caller transaction.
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
                strSql.Append("delete from OrderTemplate ");
                // The ids text is placed inside the IN list unchanged, so it must be a
                // comma-separated list such as "3,7,9"; an empty string gives an empty IN list,
                // the server rejects it, and the catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                int result = base.ExecuteSqlTran(tran, strSql.ToString());
                if (result > 0)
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
        /// Unlike the other deletes this returns the integer from ExecuteSqlTran instead of a bool,
        /// so callers can see how many rows the condition matched.
        /// </summary>
        public virtual int DeleteByWhere(string @where)
        {
            return DeleteByWhere(@where, null);
        }
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OrderTemplate ");
                // The condition is written after WHERE verbatim; there is no check for an empty
                // condition.
                strSql.Append(string.Format(string.Format(" where {0} ", @where)));
                return base.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A failure returns 0, the same value as a condition that matched nothing.
                return 0;
            }
        }

        #endregion  BaseMethod
        #region  ExtensionMethod



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.OrderTemplate GetModel(Int64 Id)
        {

            // Loads one row by key into a new model, or returns null when no row matches or any
            // step throws.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, AffiliationId, TemplateName, FileName, Category, Size, IsPrintTitleOfPage, SheetSize, SheetDirection, SheetSize_W, SheetSize_H, IsDefault, SortNumber, Creater, CreateTime, Remark  ");
                strSql.Append("  from OrderTemplate ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                BraveRel.Model.OrderTemplate model = new BraveRel.Model.OrderTemplate();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row of the first table is read; no row means null instead of an
                // empty model.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL becomes an empty string through ToString, so each guarded
                    // field keeps the model's default value when its column is NULL instead of
                    // failing to parse.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["AffiliationId"].ToString() != "")
                    {
                        model.AffiliationId = new Guid(ds.Tables[0].Rows[0]["AffiliationId"].ToString());
                    }
                    // Text columns are copied without a guard, so a NULL column becomes an empty
                    // string rather than null.
                    model.TemplateName = ds.Tables[0].Rows[0]["TemplateName"].ToString();
                    model.FileName = ds.Tables[0].Rows[0]["FileName"].ToString();
                    if (ds.Tables[0].Rows[0]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Size"].ToString() != "")
                    {
                        model.Size = long.Parse(ds.Tables[0].Rows[0]["Size"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsPrintTitleOfPage"].ToString() != "")
                    {
                        // A bit column converts to "True" or "False"; lowering the case matches
                        // "true", and "1" is also accepted, so any other non-empty text sets
                        // false.
                        if ((ds.Tables[0].Rows[0]["IsPrintTitleOfPage"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPrintTitleOfPage"].ToString().ToLower() == "true"))
                        {
                            model.IsPrintTitleOfPage = true;
                        }
                        else
                        {
                            model.IsPrintTitleOfPage = false;
                        }
                    }
                    model.SheetSize = ds.Tables[0].Rows[0]["SheetSize"].ToString();
                    if (ds.Tables[0].Rows[0]["SheetDirection"].ToString() != "")
                    {
                        model.SheetDirection = int.Parse(ds.Tables[0].Rows[0]["SheetDirection"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SheetSize_W"].ToString() != "")
                    {
                        // The width and height are bound as Float when written but parsed back
                        // here as decimal from their string form, which goes through the current
                        // culture's number format.
                        model.SheetSize_W = decimal.Parse(ds.Tables[0].Rows[0]["SheetSize_W"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SheetSize_H"].ToString() != "")
                    {
                        model.SheetSize_H = decimal.Parse(ds.Tables[0].Rows[0]["SheetSize_H"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsDefault"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsDefault"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The date is rebuilt by parsing its string form, so it depends on the
                        // current culture; a parse failure ends in the catch and returns null for
                        // the whole model.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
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
                // Parse errors and query errors alike give null, the same result as a missing row.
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
                strSql.Append(" FROM OrderTemplate ");
                // A null filter throws on Trim and is caught, returning null; an empty filter
                // returns every row.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Returns the first table of the data set, with all columns because of select *.
                return Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out the TOP clause, so all matching rows come back;
                // for example top 5 gives "select  top 5 ...".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // The field list is inserted as written, so it must be a valid column list such as
                // "Id,TemplateName" or "*".
                strSql.Append(" " + fileNames + " FROM  OrderTemplate ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so callers must pass a non-empty ordering or the
                // statement is incomplete.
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
                // Paging is done by the inherited GetListByPager over all columns; it also fills
                // Counts.
                return GetListByPager("OrderTemplate", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned before returning, so a failure sets Counts to
                // 0 alongside the null table.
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
                // Same paging path, with the caller choosing the column list instead of all
                // columns.
                return GetListByPager("OrderTemplate", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
