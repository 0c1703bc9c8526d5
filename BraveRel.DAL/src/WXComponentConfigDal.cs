/*
 * Reads and writes rows of the WXComponentConfig table and maps each row to a WXComponentConfig
 * model. SQL is built in a StringBuilder or an interpolated string and runs on a new BaseDal from
 * NewBaseDal on every call. CreateTime is bound as DateTime and every other stored field as
 * VarChar. Transaction overloads pass their SqlTransaction straight to ExecuteSqlTran, and the
 * short forms pass null. Write and Exists methods send exceptions to ExceptionHandler and return
 * false or 0, while the GetModel readers let exceptions propagate.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using BraveRel.Comm;
    using BraveRel.Model;

    /// <summary>
    /// Has no base class and no fields, so an instance carries no state between calls.
    /// </summary>
    public class WXComponentConfigDal
    {
        /// <summary>
        /// Delegates with a null transaction.
        /// </summary>
        public bool Add(WXComponentConfig model)
        {
            return this.Add(model, null);
        }

        /// <summary>
        /// Inserts nine columns with no Id value supplied. Returns true when ExecuteSqlTran returns
        /// a count above zero, and false on zero or after a caught exception.
        /// </summary>
        public bool Add(WXComponentConfig model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("insert into WXComponentConfig(");
                builder.Append("AppId,AppSecret,Token,EncodingAesKey,ComponentVerifyTicket,ComponentAccessToken,ComponentAccessTokenExpires,Remark,CreateTime");
                builder.Append(") values (");
                builder.Append("@AppId,@AppSecret,@Token,@EncodingAesKey,@ComponentVerifyTicket,@ComponentAccessToken,@ComponentAccessTokenExpires,@Remark,@CreateTime");
                builder.Append(") ");
                builder.Append(";select @@IDENTITY");
                // Lengths follow the column order: ComponentVerifyTicket allows 150 characters,
                // ComponentAccessToken 200, Remark 500, and the other strings 50. The assignments
                // below depend on this order by index.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AppId", SqlDbType.VarChar, 50), new SqlParameter("@AppSecret", SqlDbType.VarChar, 50), new SqlParameter("@Token", SqlDbType.VarChar, 50), new SqlParameter("@EncodingAesKey", SqlDbType.VarChar, 50), new SqlParameter("@ComponentVerifyTicket", SqlDbType.VarChar, 150), new SqlParameter("@ComponentAccessToken", SqlDbType.VarChar, 200), new SqlParameter("@ComponentAccessTokenExpires", SqlDbType.VarChar, 50), new SqlParameter("@Remark", SqlDbType.VarChar, 500), new SqlParameter("@CreateTime", SqlDbType.DateTime) };
                parameters[0].Value = model.AppId;
                parameters[1].Value = model.AppSecret;
                parameters[2].Value = model.Token;
                parameters[3].Value = model.EncodingAesKey;
                parameters[4].Value = model.ComponentVerifyTicket;
                parameters[5].Value = model.ComponentAccessToken;
                parameters[6].Value = model.ComponentAccessTokenExpires;
                parameters[7].Value = model.Remark;
                parameters[8].Value = model.CreateTime;
                return (this.NewBaseDal.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// Delegates with a null transaction.
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return this.Delete(Id, null);
        }

        /// <summary>
        /// Deletes the row whose Id matches. Returns true when ExecuteSqlTran returns a count above
        /// zero, and false when no row matched or an exception was caught.
        /// </summary>
        public bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from WXComponentConfig ");
                builder.Append(" where Id=@Id ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.Int, 4) };
                parameters[0].Value = Id;
                return (this.NewBaseDal.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }

        /// <summary>
        /// Uses the caller's text unchanged as the WHERE condition and returns the count from
        /// ExecuteSqlTran, or 0 after a caught exception.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from WXComponentConfig ");
                // The second string.Format call has no arguments, so a literal brace in where
                // throws FormatException, and the catch returns 0.
                builder.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                return this.NewBaseDal.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return 0;
            }
        }

        /// <summary>
        /// BaseDal.Exists decides the result from a count(1) over matching Ids; a caught exception
        /// also gives false.
        /// </summary>
        public virtual bool Exists(long Id)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from WXComponentConfig");
                builder.Append(" where ");
                builder.Append(" Id = @Id  ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.Int, 4) };
                parameters[0].Value = Id;
                return this.NewBaseDal.Exists(builder.ToString(), parameters);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// An empty or whitespace-only where counts the whole table; a null where throws on Trim,
        /// and the catch returns false.
        /// </summary>
        public bool Exists(string where)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from WXComponentConfig");
                if (where.Trim() != "")
                {
                    builder.Append(" where " + where);
                }
                return this.NewBaseDal.Exists(builder.ToString(), null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// Runs the given SQL with no transaction and no catch.
        /// </summary>
        public int ExecuteSql(string sql)
        {
            return this.NewBaseDal.ExecuteSql(sql);
        }

        /// <summary>
        /// Maps the first row for the given Id, or returns null when Query returns null or no rows.
        /// Exceptions are not caught.
        /// </summary>
        public WXComponentConfig GetModel(long Id)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select *");
            builder.Append("  from [WXComponentConfig] ");
            builder.Append(" where Id=@Id");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.Int, 4) };
            parameters[0].Value = Id;
            WXComponentConfig config = new WXComponentConfig();
            DataSet set = this.NewBaseDal.Query(builder.ToString(), parameters);
            if ((set != null) && (set.Tables[0].Rows.Count > 0))
            {
                // Id is read with int.Parse and CreateTime with DateTime.Parse, and each is parsed
                // only when its text is not empty, which is the case for NULL. Otherwise the model
                // default stays.
                if (set.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    config.Id = int.Parse(set.Tables[0].Rows[0]["Id"].ToString());
                }
                // String columns go through ToString, so NULL values arrive as empty strings.
                config.AppId = set.Tables[0].Rows[0]["AppId"].ToString();
                config.AppSecret = set.Tables[0].Rows[0]["AppSecret"].ToString();
                config.Token = set.Tables[0].Rows[0]["Token"].ToString();
                config.EncodingAesKey = set.Tables[0].Rows[0]["EncodingAesKey"].ToString();
                config.ComponentVerifyTicket = set.Tables[0].Rows[0]["ComponentVerifyTicket"].ToString();
                config.ComponentAccessToken = set.Tables[0].Rows[0]["ComponentAccessToken"].ToString();
                config.ComponentAccessTokenExpires = set.Tables[0].Rows[0]["ComponentAccessTokenExpires"].ToString();
                config.Remark = set.Tables[0].Rows[0]["Remark"].ToString();
                if (set.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                {
                    config.CreateTime = DateTime.Parse(set.Tables[0].Rows[0]["CreateTime"].ToString());
                }
                return config;
            }
            return null;
        }

        /// <summary>
        /// Runs SELECT * with the optional condition and returns the first list element, which is
        /// filled from the first result row. Returns null when there are no rows.
        /// </summary>
        public WXComponentConfig GetModel(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select *");
            builder.Append("  from [WXComponentConfig] ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                builder.Append(string.Format(" where {0} ", strWhere));
            }
            List<WXComponentConfig> list = new List<WXComponentConfig>();
            WXComponentConfig item = null;
            // No parameters are passed because the condition is part of the SQL text.
            DataSet set = this.NewBaseDal.Query(builder.ToString(), null);
            if ((set != null) && (set.Tables[0].Rows.Count > 0))
            {
                foreach (DataRow row in set.Tables[0].Rows)
                {
                    item = new WXComponentConfig();
                    if (set.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        item.Id = int.Parse(set.Tables[0].Rows[0]["Id"].ToString());
                    }
                    item.AppId = set.Tables[0].Rows[0]["AppId"].ToString();
                    item.AppSecret = set.Tables[0].Rows[0]["AppSecret"].ToString();
                    item.Token = set.Tables[0].Rows[0]["Token"].ToString();
                    item.EncodingAesKey = set.Tables[0].Rows[0]["EncodingAesKey"].ToString();
                    item.ComponentVerifyTicket = set.Tables[0].Rows[0]["ComponentVerifyTicket"].ToString();
                    item.ComponentAccessToken = set.Tables[0].Rows[0]["ComponentAccessToken"].ToString();
                    item.ComponentAccessTokenExpires = set.Tables[0].Rows[0]["ComponentAccessTokenExpires"].ToString();
                    item.Remark = set.Tables[0].Rows[0]["Remark"].ToString();
                    if (set.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        item.CreateTime = DateTime.Parse(set.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    list.Add(item);
                }
                return ((list.Count > 0) ? list[0] : null);
            }
            return null;
        }

        /// <summary>
        /// Builds a new BaseDal with a fixed name argument on every access, so each call gets its
        /// own instance.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }

        /// <summary>
        /// Delegates with a null transaction.
        /// </summary>
        public virtual bool Update(WXComponentConfig model)
        {
            return this.Update(model, null);
        }

        /// <summary>
        /// Overwrites all nine data columns of the row whose Id equals model.Id. Returns false when
        /// no row has that Id or an exception is caught.
        /// </summary>
        public bool Update(WXComponentConfig model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("update [WXComponentConfig] set ");
                builder.Append(" AppId = @AppId , ");
                builder.Append(" AppSecret = @AppSecret , ");
                builder.Append(" Token = @Token , ");
                builder.Append(" EncodingAesKey = @EncodingAesKey , ");
                builder.Append(" ComponentVerifyTicket = @ComponentVerifyTicket , ");
                builder.Append(" ComponentAccessToken = @ComponentAccessToken , ");
                builder.Append(" ComponentAccessTokenExpires = @ComponentAccessTokenExpires , ");
                builder.Append(" Remark = @Remark , ");
                builder.Append(" CreateTime = @CreateTime ");
                builder.Append(" where ");
                builder.Append(" Id = @Id  ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AppId", SqlDbType.VarChar, 50), new SqlParameter("@AppSecret", SqlDbType.VarChar, 50), new SqlParameter("@Token", SqlDbType.VarChar, 50), new SqlParameter("@EncodingAesKey", SqlDbType.VarChar, 50), new SqlParameter("@ComponentVerifyTicket", SqlDbType.VarChar, 150), new SqlParameter("@ComponentAccessToken", SqlDbType.VarChar, 200), new SqlParameter("@ComponentAccessTokenExpires", SqlDbType.VarChar, 50), new SqlParameter("@Remark", SqlDbType.VarChar, 500), new SqlParameter("@CreateTime", SqlDbType.DateTime), new SqlParameter("@Id", SqlDbType.Int, 4) };
                parameters[0].Value = model.AppId;
                parameters[1].Value = model.AppSecret;
                parameters[2].Value = model.Token;
                parameters[3].Value = model.EncodingAesKey;
                parameters[4].Value = model.ComponentVerifyTicket;
                parameters[5].Value = model.ComponentAccessToken;
                parameters[6].Value = model.ComponentAccessTokenExpires;
                parameters[7].Value = model.Remark;
                parameters[8].Value = model.CreateTime;
                // Index 9, the last parameter, holds the Id used by the WHERE clause.
                parameters[9].Value = model.Id;
                return (this.NewBaseDal.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// Delegates with a null transaction.
        /// </summary>
        public bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }

        /// <summary>
        /// Puts the caller's text into both clauses, so setAttSql "Remark='x'" and where "Id=2"
        /// give UPDATE WXComponentConfig  SET Remark='x' WHERE Id=2. Returns true only when
        /// ExecuteSqlTran returns a count above zero.
        /// </summary>
        public bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string cmdText = $"UPDATE WXComponentConfig  SET {setAttSql} WHERE {where}";
                if (this.NewBaseDal.ExecuteSqlTran(tran, cmdText, new SqlParameter[0]) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }
    }
}
