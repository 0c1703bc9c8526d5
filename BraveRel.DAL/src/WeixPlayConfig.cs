/*
 * Reads and writes rows of the WeixPlayConfig table, keyed by the WeixPayConfigId GUID, using
 * query helpers inherited from BaseDal. Each write has an overload without a transaction that
 * forwards null to the overload taking a SqlTransaction, so a caller can enlist the write in a
 * wider transaction. The methods that build SQL catch their own exceptions, report them to
 * ExceptionHandler and return false, 0 or null instead of throwing. A failure therefore looks the
 * same as a missing row to the caller. Condition, column and order strings are placed into the SQL
 * text as given.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    ///<summary>
    ///Demo:数据访问类:WeixPlayConfig
    ///</summary>
    public class WeixPlayConfig : BaseDal
    {
        #region 构造函数
        /// <summary>
        /// Passes null as the database name to BaseDal; the other constructor passes an explicit
        /// name.
        /// </summary>
        public WeixPlayConfig()
            : base(null)
        { }
        public WeixPlayConfig(string dbname)
            : base(dbname)
        { }
        #endregion

        #region  极简代码生成

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="WeixPayConfigId"></param>
        /// <returns></returns>
        public virtual bool Exists(System.Guid WeixPayConfigId)
        {
            // Counts rows with the given key and lets the inherited Exists turn the count into a
            // bool. Any exception yields false, the same answer as a missing row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WeixPlayConfig");
                strSql.Append(" where ");
                strSql.Append(" WeixPayConfigId = @WeixPayConfigId  ");
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayConfigId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = WeixPayConfigId;

                return Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WeixPlayConfig");
                // A blank or whitespace condition counts the whole table, so the result says
                // whether any configuration exists at all. A null condition throws at Trim, which
                // is caught and gives false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        #region  成员方法

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Add(BraveRel.Model.WeixPlayConfig model)
        {
            // Forwards with a null transaction; the overload below does the work.
            return Add(model, null);
        }
        /// <summary>
        /// 添加
        /// </summary>
        public virtual bool Add(BraveRel.Model.WeixPlayConfig model, SqlTransaction tran)
        {
            // Inserts all thirteen columns from the model, including WeixPayConfigId, which the
            // caller must set because this method generates no key. Returns true only when the
            // insert affects a row; a duplicate key raises an error that is caught and ends as
            // false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WeixPlayConfig(");
                strSql.Append("WeixPayConfigId,Creater,Iseffective,Sub_mch_id,MchType,ManufacturersId,AppId,MCHID,Wkey,Appsecret,SSLCERT_PATH,SSLCERT_PASSWORD,CreateDate");
                strSql.Append(") values (");
                strSql.Append("@WeixPayConfigId,@Creater,@Iseffective,@Sub_mch_id,@MchType,@ManufacturersId,@AppId,@MCHID,@Wkey,@Appsecret,@SSLCERT_PATH,@SSLCERT_PASSWORD,@CreateDate");
                strSql.Append(") ");
                // The index assignments below must follow this order: index 0 is the key and index
                // 12 is CreateDate. The declared sizes bound each string value, for example
                // Creater at 10 characters.
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayConfigId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Creater", SqlDbType.NChar,10),
					new SqlParameter("@Iseffective", SqlDbType.Int,4),
					new SqlParameter("@Sub_mch_id", SqlDbType.NVarChar,50),
					new SqlParameter("@MchType", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AppId", SqlDbType.NVarChar,100),
					new SqlParameter("@MCHID", SqlDbType.NVarChar,50),
					new SqlParameter("@Wkey", SqlDbType.NVarChar,200),
					new SqlParameter("@Appsecret", SqlDbType.NVarChar,500),
					new SqlParameter("@SSLCERT_PATH", SqlDbType.NVarChar,50),
					new SqlParameter("@SSLCERT_PASSWORD", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateDate", SqlDbType.DateTime)};
                parameters[0].Value = model.WeixPayConfigId;
                parameters[1].Value = model.Creater;
                parameters[2].Value = model.Iseffective;
                parameters[3].Value = model.Sub_mch_id;
                parameters[4].Value = model.MchType;
                parameters[5].Value = model.ManufacturersId;
                parameters[6].Value = model.AppId;
                parameters[7].Value = model.MCHID;
                parameters[8].Value = model.Wkey;
                parameters[9].Value = model.Appsecret;
                parameters[10].Value = model.SSLCERT_PATH;
                parameters[11].Value = model.SSLCERT_PASSWORD;
                parameters[12].Value = model.CreateDate;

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
        /// <param name="model"></param>
        public virtual bool Update(BraveRel.Model.WeixPlayConfig model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WeixPlayConfig model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Overwrites every column of the row matching the model's key. The key also appears in
            // the SET list but receives the same value. Returns false when no row has that key or
            // when any exception occurs.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update WeixPlayConfig set ");
                strSql.Append(" WeixPayConfigId = @WeixPayConfigId , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Iseffective = @Iseffective , ");
                strSql.Append(" Sub_mch_id = @Sub_mch_id , ");
                strSql.Append(" MchType = @MchType , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" AppId = @AppId , ");
                strSql.Append(" MCHID = @MCHID , ");
                strSql.Append(" Wkey = @Wkey , ");
                strSql.Append(" Appsecret = @Appsecret , ");
                strSql.Append(" SSLCERT_PATH = @SSLCERT_PATH , ");
                strSql.Append(" SSLCERT_PASSWORD = @SSLCERT_PASSWORD , ");
                strSql.Append(" CreateDate = @CreateDate  ");
                strSql.Append(" where ");
                strSql.Append(" WeixPayConfigId = @WeixPayConfigId  ");

                // Uses the same thirteen parameters, order and sizes as Add; @WeixPayConfigId
                // serves both the SET list and the WHERE clause.
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayConfigId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Creater", SqlDbType.NChar,10),
					new SqlParameter("@Iseffective", SqlDbType.Int,4),
					new SqlParameter("@Sub_mch_id", SqlDbType.NVarChar,50),
					new SqlParameter("@MchType", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AppId", SqlDbType.NVarChar,100),
					new SqlParameter("@MCHID", SqlDbType.NVarChar,50),
					new SqlParameter("@Wkey", SqlDbType.NVarChar,200),
					new SqlParameter("@Appsecret", SqlDbType.NVarChar,500),
					new SqlParameter("@SSLCERT_PATH", SqlDbType.NVarChar,50),
					new SqlParameter("@SSLCERT_PASSWORD", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateDate", SqlDbType.DateTime)};

                parameters[0].Value = model.WeixPayConfigId;
                parameters[1].Value = model.Creater;
                parameters[2].Value = model.Iseffective;
                parameters[3].Value = model.Sub_mch_id;
                parameters[4].Value = model.MchType;
                parameters[5].Value = model.ManufacturersId;
                parameters[6].Value = model.AppId;
                parameters[7].Value = model.MCHID;
                parameters[8].Value = model.Wkey;
                parameters[9].Value = model.Appsecret;
                parameters[10].Value = model.SSLCERT_PATH;
                parameters[11].Value = model.SSLCERT_PASSWORD;
                parameters[12].Value = model.CreateDate;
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
        /// <param name="setAttSql">设置属性</param>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">设置属性</param>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the statement verbatim: "Iseffective=0" and "MchType=1"
                // give "UPDATE WeixPlayConfig  SET Iseffective=0 WHERE MchType=1". An empty where
                // leaves a bare WHERE, a syntax error that is caught and returns false. Returns
                // true when at least one row changes.
                string strSql = string.Format("UPDATE WeixPlayConfig  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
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
        public virtual bool Delete(System.Guid WeixPayConfigId)
        {
            return Delete(WeixPayConfigId, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid WeixPayConfigId, SqlTransaction tran)
        {
            // Removes the row with the given key; returns false when no row matched or on error.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WeixPlayConfig ");
                strSql.Append(" where WeixPayConfigId=@WeixPayConfigId ");
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayConfigId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = WeixPayConfigId;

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
        /// <param name="ids">多个以","隔开</param>

        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// <param name="ids">多个以","隔开</param>

        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids is placed inside IN (...) exactly as written. Because the key is a GUID, each id
            // must be a quoted GUID literal, with commas between them. Returns true when any row
            // is deleted, even if some ids matched nothing. An empty ids string yields "in ()", a
            // syntax error caught as false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WeixPlayConfig ");
                strSql.Append(" where WeixPayConfigId in (" + ids + ")  ");

                if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
        /// 根据条件删除多条数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike the other writes, this returns the affected row count from the overload
            // below; 0 means either nothing matched or an error occurred.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除多条数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WeixPlayConfig ");
                // The outer string.Format has no arguments but still parses braces in the
                // condition: "{{" becomes "{", and a "{0}" throws FormatException, which is caught
                // and gives 0. An empty condition leaves a bare "where" and also gives 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WeixPlayConfig GetModel(System.Guid WeixPayConfigId)
        {
            // Reads only the first row of the result. No row, or any error, returns null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select WeixPayConfigId, Creater, Iseffective, Sub_mch_id, MchType, ManufacturersId, AppId, MCHID, Wkey, Appsecret, SSLCERT_PATH, SSLCERT_PASSWORD, CreateDate  ");
                strSql.Append("  from WeixPlayConfig ");
                strSql.Append(" where WeixPayConfigId=@WeixPayConfigId ");
                SqlParameter[] parameters = {
					new SqlParameter("@WeixPayConfigId", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = WeixPayConfigId;


                BraveRel.Model.WeixPlayConfig model = new BraveRel.Model.WeixPlayConfig();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // A NULL column converts to an empty string. The guarded fields therefore keep
                    // the model's defaults, while the unguarded string fields receive "".
                    if (ds.Tables[0].Rows[0]["WeixPayConfigId"].ToString() != "")
                    {
                        model.WeixPayConfigId = System.Guid.Parse(ds.Tables[0].Rows[0]["WeixPayConfigId"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["Iseffective"].ToString() != "")
                    {
                        model.Iseffective = int.Parse(ds.Tables[0].Rows[0]["Iseffective"].ToString());
                    }
                    model.Sub_mch_id = ds.Tables[0].Rows[0]["Sub_mch_id"].ToString();
                    if (ds.Tables[0].Rows[0]["MchType"].ToString() != "")
                    {
                        model.MchType = int.Parse(ds.Tables[0].Rows[0]["MchType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = System.Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    model.AppId = ds.Tables[0].Rows[0]["AppId"].ToString();
                    model.MCHID = ds.Tables[0].Rows[0]["MCHID"].ToString();
                    model.Wkey = ds.Tables[0].Rows[0]["Wkey"].ToString();
                    model.Appsecret = ds.Tables[0].Rows[0]["Appsecret"].ToString();
                    model.SSLCERT_PATH = ds.Tables[0].Rows[0]["SSLCERT_PATH"].ToString();
                    model.SSLCERT_PASSWORD = ds.Tables[0].Rows[0]["SSLCERT_PASSWORD"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateDate"].ToString() != "")
                    {
                        // CreateDate is rebuilt by parsing its text form, which is formatted and
                        // parsed with the current culture.
                        model.CreateDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreateDate"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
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
            // Returns every column of the rows matching the raw condition. A blank condition
            // returns the whole table; errors, including a null condition, return null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM WeixPlayConfig ");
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
            // A top of 0 or below omits TOP, so top 5 produces "select  top 5 ..." while 0 returns
            // all matches. fileNames is the column list. orderBy is required: an empty value
            // leaves a bare "order by", which fails and returns null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  WeixPlayConfig ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
                // Paging is delegated to the inherited GetListByPager with all columns. On error,
                // Counts is set to 0 because an out parameter must be assigned before returning
                // null.
                return GetListByPager("WeixPlayConfig", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表 by 存储过程
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging as the overload above, but with the columns chosen by the caller in
                // fldName.
                return GetListByPager("WeixPlayConfig", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion 成员方法

        #endregion
    }
}
