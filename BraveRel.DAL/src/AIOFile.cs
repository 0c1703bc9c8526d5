/*
 * Reads and writes rows of the AIOFile table for a data-access class built on BaseDal, and maps
 * them to and from Model.AIOFile. Each writer has a short overload that passes a null transaction
 * on to a form taking SqlTransaction. That form builds the SQL and hands it, with the transaction,
 * to ExecuteSqlTran. Single-row methods bind their values through SqlParameter, but where, set,
 * order-by, id-list and field-list arguments are pasted into the SQL text as given. Caught errors
 * go to ExceptionHandler.HandleException and come back as false, 0 or null. RunExecuteSql and
 * DataTableToAIOList have no catch, so their errors reach the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// Several members are declared new, which hides rather than overrides same-named members
    /// inherited from BaseDal, so a call made through a BaseDal-typed reference does not run them.
    /// </summary>
    public class AIOFile : BaseDal
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AIOFile() : base(null) { }
        /// <summary>
        /// 构造函数
        /// </summary>
        public AIOFile(string dbname) : base(dbname) { }
        #region  BasicMethod 方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public new virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Any caught exception is handed to ExceptionHandler and returned as false, the same
            // value as an Id with no row. tran defaults to null and is passed unchanged to the
            // base Exists.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AIOFile");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public new virtual bool Exists(string where)
        {
            // where is appended after " where " as raw SQL text: "Type=1" gives select count(1)
            // from AIOFile where Type=1, while an all-blank string counts every row. A null where
            // throws at Trim, is caught and gives false. Unlike the Id overload, this one takes no
            // transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AIOFile");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }


                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual new bool Add(Model.AIOFile model)
        {
            return Add(model, null);
        }
        public virtual bool Add(Model.AIOFile model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AIOFile(");
                strSql.Append("Release,CreateTime,SortNumber,Type,ManufacturersId,CustomerId,ModuleCode,FileName,LinkUrl,ImgPath,IsFirstImgPath,Remark,IsUpdate");
                strSql.Append(") values (");
                strSql.Append("@Release,@CreateTime,@SortNumber,@Type,@ManufacturersId,@CustomerId,@ModuleCode,@FileName,@LinkUrl,@ImgPath,@IsFirstImgPath,@Remark,@IsUpdate");
                strSql.Append(") ");
                strSql.Append(";select @@IDENTITY");
                SqlParameter[] parameters = {
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ModuleCode", SqlDbType.VarChar,50),
					new SqlParameter("@FileName", SqlDbType.VarChar,50),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,500),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,500),
					new SqlParameter("@IsFirstImgPath", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@IsUpdate", SqlDbType.Bit,1)};
                parameters[0].Value = model.Release;
                // DateTime.MinValue, the default of a DateTime that was never set, is written as
                // SQL NULL instead of a date.
                if (model.CreateTime != DateTime.MinValue)
                {
                    parameters[1].Value = model.CreateTime;

                }
                else
                {
                    parameters[1].Value = DBNull.Value;
                }
                parameters[2].Value = model.SortNumber;
                parameters[3].Value = model.Type;
                parameters[4].Value = model.ManufacturersId;
                parameters[5].Value = model.CustomerId;
                parameters[6].Value = model.ModuleCode;
                parameters[7].Value = model.FileName;
                parameters[8].Value = model.LinkUrl;
                parameters[9].Value = model.ImgPath;
                parameters[10].Value = model.IsFirstImgPath;
                parameters[11].Value = model.Remark;
                parameters[12].Value = model.IsUpdate;
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public virtual bool RunExecuteSql(string sql)
        {
            // This method has no try/catch, so a failing statement throws to the caller. It
            // returns true only when ExecuteSqlTran reports more than 0.
            if (this.ExecuteSql(sql.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual new bool Update(Model.AIOFile model)
        {
            return Update(model, null);
        }
        public virtual bool Update(Model.AIOFile model, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update AIOFile set ");

                strSql.Append(" Release = @Release , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" ModuleCode = @ModuleCode , ");
                strSql.Append(" FileName = @FileName , ");
                strSql.Append(" LinkUrl = @LinkUrl , ");
                strSql.Append(" ImgPath = @ImgPath , ");
                strSql.Append(" IsFirstImgPath = @IsFirstImgPath , ");
                strSql.Append(" Remark = @Remark,  ");
                strSql.Append(" IsUpdate = @IsUpdate  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
				    new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ModuleCode", SqlDbType.VarChar,50),
					new SqlParameter("@FileName", SqlDbType.VarChar,50),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,500),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,500),
					new SqlParameter("@IsFirstImgPath", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@IsUpdate", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Release;
                parameters[2].Value = model.SortNumber;
                parameters[3].Value = model.Type;
                parameters[4].Value = model.ManufacturersId;
                parameters[5].Value = model.CustomerId;
                parameters[6].Value = model.ModuleCode;
                parameters[7].Value = model.FileName;
                parameters[8].Value = model.LinkUrl;
                parameters[9].Value = model.ImgPath;
                parameters[10].Value = model.IsFirstImgPath;
                parameters[11].Value = model.Remark;
                parameters[12].Value = model.IsUpdate;
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        ///更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// Both strings go into the statement without parameters: setAttSql "Release=1" and where
        /// "Id=3" give UPDATE AIOFile  SET Release=1 WHERE Id=3. An empty argument makes the
        /// statement malformed, and the caught error returns false. A where that matches nothing
        /// also gives false.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {

            try
            {
                string sqlStr = string.Format("UPDATE AIOFile  SET {0} WHERE {1}", setAttSql, where);

                if (this.ExecuteSqlTran(tran, sqlStr) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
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
        /// false covers both an Id with no row and a caught error.
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOFile ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除多条记录
        /// </summary>
        public virtual new bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
        /// <summary>
        /// ids is a comma-separated list placed inside IN (...): "3,5,8" gives where ID in (3,5,8).
        /// An empty string yields IN (), which fails, and the caught error returns false.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOFile ");
                strSql.Append(" where ID in (" + ids + ")  ");
                if (this.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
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
        /// Returns the ExecuteSqlTran result as is, not a bool, and 0 after a caught error, so 0
        /// can mean either that nothing matched or that the statement failed.
        /// </summary>
        public virtual new int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOFile ");

                strSql.Append(string.Format(" where {0} ", where));
                return this.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 将DataTable转换为对象列表
        /// </summary>
        public virtual List<Model.AIOFile> DataTableToAIOList(DataTable dt)
        {
            // A null table gives an empty list, not null. Each row must carry all fourteen columns
            // read below, because reading a missing column throws. A table from GetList(top,
            // fileNames, ...) with a narrower field list therefore fails here. Parse errors from
            // long, int, Guid and DateTime are not caught and reach the caller.
            List<Model.AIOFile> modelList = new List<Model.AIOFile>();
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.AIOFile model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.AIOFile();
                    // A DBNull cell becomes an empty string through ToString, so the empty test
                    // leaves the model's default value in place for a NULL column.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A bit column arrives as "True" or "False". "1" or any casing of "true"
                        // sets true, and any other non-empty text sets false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text back under the current culture, the same
                        // culture ToString used to produce it.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
                    }

                    // String columns are copied without a check, so NULL becomes an empty string
                    // rather than null.
                    model.ModuleCode = dt.Rows[n]["ModuleCode"].ToString();
                    model.FileName = dt.Rows[n]["FileName"].ToString();
                    model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                    model.ImgPath = dt.Rows[n]["ImgPath"].ToString();
                    if (dt.Rows[n]["IsFirstImgPath"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsFirstImgPath"].ToString() == "1") || (dt.Rows[n]["IsFirstImgPath"].ToString().ToLower() == "true"))
                        {
                            model.IsFirstImgPath = true;
                        }
                        else
                        {
                            model.IsFirstImgPath = false;
                        }
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["IsUpdate"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUpdate"].ToString() == "1") || (dt.Rows[n]["IsUpdate"].ToString().ToLower() == "true"))
                        {
                            model.IsUpdate = true;
                        }
                        else
                        {
                            model.IsUpdate = false;
                        }
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual new Model.AIOFile GetModel(long Id)
        {

            try
            {
                // The columns are named explicitly, the same fourteen that DataTableToAIOList
                // reads, and only the first row is converted with the same rules as that method.
                // No matching row gives null, and so does any caught error, including a failed
                // parse.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Release, CreateTime, SortNumber, Type, ManufacturersId, CustomerId, ModuleCode, FileName, LinkUrl, ImgPath, IsFirstImgPath, Remark,IsUpdate  ");

                strSql.Append("  from AIOFile ");
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                Model.AIOFile model = new BraveRel.Model.AIOFile();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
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
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }

                    model.ModuleCode = ds.Tables[0].Rows[0]["ModuleCode"].ToString();
                    model.FileName = ds.Tables[0].Rows[0]["FileName"].ToString();
                    model.LinkUrl = ds.Tables[0].Rows[0]["LinkUrl"].ToString();
                    model.ImgPath = ds.Tables[0].Rows[0]["ImgPath"].ToString();
                    if (ds.Tables[0].Rows[0]["IsFirstImgPath"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsFirstImgPath"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsFirstImgPath"].ToString().ToLower() == "true"))
                        {
                            model.IsFirstImgPath = true;
                        }
                        else
                        {
                            model.IsFirstImgPath = false;
                        }
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["IsUpdate"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsUpdate"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsUpdate"].ToString().ToLower() == "true"))
                        {
                            model.IsUpdate = true;
                        }
                        else
                        {
                            model.IsUpdate = false;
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
                Comm.ExceptionHandler.HandleException(ex);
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
                // An all-blank strWhere returns the whole table. A null strWhere throws at Trim,
                // is caught and gives null. Only the first table of Query's DataSet is returned.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM AIOFile ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        ///  获取列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                // A top of 0 or less leaves out TOP. orderBy is always appended, so it must be
                // non-empty. For example, top 5, fileNames "Id,FileName", strWhere "Release=1" and
                // orderBy "SortNumber" give select  top 5 Id,FileName FROM  AIOFile  where
                // Release=1 order by SortNumber.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  AIOFile ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取分页列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count are left to the base GetListByPager, given the table
                // name and * for all columns. After a caught error, Counts is 0 and the table is
                // null.
                return GetListByPager("AIOFile", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取分页列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that the field list fldName is passed through
                // in place of *, so the returned table has only those columns.
                return GetListByPager("AIOFile", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  ExtensionMethod
    }
}
