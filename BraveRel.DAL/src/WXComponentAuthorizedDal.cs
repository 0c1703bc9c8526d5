/*
 * Reads and writes rows of the WXComponentAuthorized table and maps each row to a
 * WXComponentAuthorized model, column by column. Every query runs on a new BaseDal returned by the
 * NewBaseDal property. Write methods come in pairs: the short form passes a null transaction to
 * the long form, which hands the SqlTransaction to ExecuteSqlTran. The write and Exists methods
 * catch any exception, pass it to ExceptionHandler and return false or 0. The GetModel readers
 * have no catch, so their exceptions reach the caller, and they return null when no row matches.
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
    /// Data access for WXComponentAuthorized rows; every method below builds its SQL and runs it on
    /// the BaseDal from NewBaseDal.
    /// </summary>
    public class WXComponentAuthorizedDal : BaseDal
    {
        /// <summary>
        /// Passes null to the BaseDal constructor; the methods here do their database work through
        /// NewBaseDal.
        /// </summary>
        public WXComponentAuthorizedDal() : base(null)
        {
        }

        /// <summary>
        /// Inserts without a caller transaction by passing null as the transaction to the overload
        /// below.
        /// </summary>
        public bool Add(WXComponentAuthorized model)
        {
            return this.Add(model, null);
        }

        /// <summary>
        /// Builds a parameterized INSERT of 17 columns with no Id value supplied. Returns true when
        /// ExecuteSqlTran returns a count above zero, and false when that count is zero or an
        /// exception is caught.
        /// </summary>
        public bool Add(WXComponentAuthorized model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("insert into WXComponentAuthorized(");
                builder.Append("ManufacturersId,Authorizer_appid,Authorizer_access_token,Authorizer_access_token_expires,Authorizer_refresh_token,Func_info,Nick_name,Head_img,Service_type_info,Verify_type_info,User_name,Principal_name,Alias,Business_info,Qrcode_url,Description,UpdateTime");
                builder.Append(") values (");
                builder.Append("@ManufacturersId,@Authorizer_appid,@Authorizer_access_token,@Authorizer_access_token_expires,@Authorizer_refresh_token,@Func_info,@Nick_name,@Head_img,@Service_type_info,@Verify_type_info,@User_name,@Principal_name,@Alias,@Business_info,@Qrcode_url,@Description,@UpdateTime");
                builder.Append(") ");
                // The appended select @@IDENTITY asks for the new row's identity, but this method
                // only compares the integer from ExecuteSqlTran with zero.
                builder.Append(";select @@IDENTITY");
                // Parameter order matches the column and placeholder lists, and the assignments
                // below set values by array index. Adding a column means changing both lists, this
                // array and the index assignments together. Func_info has the widest length, 1000.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier), new SqlParameter("@Authorizer_appid", SqlDbType.VarChar, 50), new SqlParameter("@Authorizer_access_token", SqlDbType.VarChar, 200), new SqlParameter("@Authorizer_access_token_expires", SqlDbType.VarChar, 50), new SqlParameter("@Authorizer_refresh_token", SqlDbType.VarChar, 200), new SqlParameter("@Func_info", SqlDbType.VarChar, 0x3e8), new SqlParameter("@Nick_name", SqlDbType.VarChar, 50), new SqlParameter("@Head_img", SqlDbType.VarChar, 500), new SqlParameter("@Service_type_info", SqlDbType.VarChar, 50), new SqlParameter("@Verify_type_info", SqlDbType.VarChar, 50), new SqlParameter("@User_name", SqlDbType.VarChar, 50), new SqlParameter("@Principal_name", SqlDbType.VarChar, 200), new SqlParameter("@Alias", SqlDbType.VarChar, 50), new SqlParameter("@Business_info", SqlDbType.VarChar, 200), new SqlParameter("@Qrcode_url", SqlDbType.VarChar, 500), new SqlParameter("@Description", SqlDbType.VarChar, 500), new SqlParameter("@UpdateTime", SqlDbType.DateTime) };
                parameters[0].Value = model.ManufacturersId;
                parameters[1].Value = model.Authorizer_appid;
                parameters[2].Value = model.Authorizer_access_token;
                parameters[3].Value = model.Authorizer_access_token_expires;
                parameters[4].Value = model.Authorizer_refresh_token;
                parameters[5].Value = model.Func_info;
                parameters[6].Value = model.Nick_name;
                parameters[7].Value = model.Head_img;
                parameters[8].Value = model.Service_type_info;
                parameters[9].Value = model.Verify_type_info;
                parameters[10].Value = model.User_name;
                parameters[11].Value = model.Principal_name;
                parameters[12].Value = model.Alias;
                parameters[13].Value = model.Business_info;
                parameters[14].Value = model.Qrcode_url;
                parameters[15].Value = model.Description;
                // Index 0x10 is 16, the seventeenth and last parameter, which binds UpdateTime.
                parameters[0x10].Value = model.UpdateTime;
                return (this.NewBaseDal.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0);
            }
            catch (Exception exception)
            {
                // Failures go to ExceptionHandler, and the caller sees only false.
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// Deletes outside any caller transaction by passing null as the transaction.
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return this.Delete(Id, null);
        }

        /// <summary>
        /// Deletes the row whose bigint Id matches. Returns true when ExecuteSqlTran returns a
        /// count above zero, and false when no row matched or an exception was caught.
        /// </summary>
        public bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from WXComponentAuthorized ");
                builder.Append(" where Id=@Id ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
                parameters[0].Value = Id;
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
        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }

        /// <summary>
        /// The caller's text becomes the whole WHERE condition with no parameters. Returns
        /// ExecuteSqlTran's count, or 0 after a caught exception.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from WXComponentAuthorized ");
                // The clause goes through string.Format twice, and the outer call has no
                // arguments. A where containing a literal brace such as '{' therefore throws
                // FormatException, which the catch turns into a return of 0.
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
        /// Counts rows with the given Id using count(1), and BaseDal.Exists turns that query into
        /// the boolean. A caught exception also yields false, so a database failure looks the same
        /// as a missing row.
        /// </summary>
        public virtual bool Exists(long Id)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from WXComponentAuthorized");
                builder.Append(" where ");
                builder.Append(" Id = @Id  ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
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
        /// An empty or whitespace-only where leaves out the WHERE clause, so the result tells
        /// whether the table has any row at all. A null where throws on Trim, and the catch returns
        /// false.
        /// </summary>
        public bool Exists(string where)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from WXComponentAuthorized");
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
        /// Runs the given SQL with no transaction and no catch, so exceptions reach the caller.
        /// </summary>
        public int ExecuteSql(string sql)
        {
            return this.NewBaseDal.ExecuteSql(sql);
        }

        /// <summary>
        /// Selects all columns for one Id and maps the first returned row. Returns null when Query
        /// returns null or no rows. Query and parse errors are not caught here.
        /// </summary>
        public WXComponentAuthorized GetModel(long Id)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select *");
            builder.Append("  from [WXComponentAuthorized] ");
            builder.Append(" where Id=@Id");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
            parameters[0].Value = Id;
            WXComponentAuthorized authorized = new WXComponentAuthorized();
            DataSet set = this.NewBaseDal.Query(builder.ToString(), parameters);
            // Only Tables[0] is read; the set must hold at least one table whenever it is not
            // null.
            if ((set != null) && (set.Tables[0].Rows.Count > 0))
            {
                // A NULL column value turns into an empty string through ToString. These checks
                // therefore leave Id, ManufacturersId and UpdateTime at their model defaults
                // instead of calling Parse or the Guid constructor on empty text.
                if (set.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    authorized.Id = long.Parse(set.Tables[0].Rows[0]["Id"].ToString());
                }
                if (set.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                {
                    authorized.ManufacturersId = new Guid(set.Tables[0].Rows[0]["ManufacturersId"].ToString());
                }
                // String columns are copied through ToString, so a NULL becomes an empty string
                // rather than null.
                authorized.Authorizer_appid = set.Tables[0].Rows[0]["Authorizer_appid"].ToString();
                authorized.Authorizer_access_token = set.Tables[0].Rows[0]["Authorizer_access_token"].ToString();
                authorized.Authorizer_access_token_expires = set.Tables[0].Rows[0]["Authorizer_access_token_expires"].ToString();
                authorized.Authorizer_refresh_token = set.Tables[0].Rows[0]["Authorizer_refresh_token"].ToString();
                authorized.Func_info = set.Tables[0].Rows[0]["Func_info"].ToString();
                authorized.Nick_name = set.Tables[0].Rows[0]["Nick_name"].ToString();
                authorized.Head_img = set.Tables[0].Rows[0]["Head_img"].ToString();
                authorized.Service_type_info = set.Tables[0].Rows[0]["Service_type_info"].ToString();
                authorized.Verify_type_info = set.Tables[0].Rows[0]["Verify_type_info"].ToString();
                authorized.User_name = set.Tables[0].Rows[0]["User_name"].ToString();
                authorized.Principal_name = set.Tables[0].Rows[0]["Principal_name"].ToString();
                authorized.Alias = set.Tables[0].Rows[0]["Alias"].ToString();
                authorized.Business_info = set.Tables[0].Rows[0]["Business_info"].ToString();
                authorized.Qrcode_url = set.Tables[0].Rows[0]["Qrcode_url"].ToString();
                authorized.Description = set.Tables[0].Rows[0]["Description"].ToString();
                if (set.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                {
                    // DateTime.Parse reads the text made by the value's ToString, and both use the
                    // current culture.
                    authorized.UpdateTime = DateTime.Parse(set.Tables[0].Rows[0]["UpdateTime"].ToString());
                }
                return authorized;
            }
            return null;
        }

        /// <summary>
        /// Runs SELECT * with the caller's condition, or with no WHERE when strWhere is null or
        /// empty. Builds one item per result row and returns the list's first element, which is
        /// filled from the first result row. Returns null when there are no rows.
        /// </summary>
        public WXComponentAuthorized GetModel(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select *");
            builder.Append("  from [WXComponentAuthorized] ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                builder.Append(string.Format(" where {0} ", strWhere));
            }
            List<WXComponentAuthorized> list = new List<WXComponentAuthorized>();
            WXComponentAuthorized item = null;
            // Passes null as parameters because the condition is already part of the SQL text.
            DataSet set = this.NewBaseDal.Query(builder.ToString(), null);
            if ((set != null) && (set.Tables[0].Rows.Count > 0))
            {
                foreach (DataRow row in set.Tables[0].Rows)
                {
                    item = new WXComponentAuthorized();
                    if (set.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        item.Id = long.Parse(set.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        item.ManufacturersId = new Guid(set.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    item.Authorizer_appid = set.Tables[0].Rows[0]["Authorizer_appid"].ToString();
                    item.Authorizer_access_token = set.Tables[0].Rows[0]["Authorizer_access_token"].ToString();
                    item.Authorizer_access_token_expires = set.Tables[0].Rows[0]["Authorizer_access_token_expires"].ToString();
                    item.Authorizer_refresh_token = set.Tables[0].Rows[0]["Authorizer_refresh_token"].ToString();
                    item.Func_info = set.Tables[0].Rows[0]["Func_info"].ToString();
                    item.Nick_name = set.Tables[0].Rows[0]["Nick_name"].ToString();
                    item.Head_img = set.Tables[0].Rows[0]["Head_img"].ToString();
                    item.Service_type_info = set.Tables[0].Rows[0]["Service_type_info"].ToString();
                    item.Verify_type_info = set.Tables[0].Rows[0]["Verify_type_info"].ToString();
                    item.User_name = set.Tables[0].Rows[0]["User_name"].ToString();
                    item.Principal_name = set.Tables[0].Rows[0]["Principal_name"].ToString();
                    item.Alias = set.Tables[0].Rows[0]["Alias"].ToString();
                    item.Business_info = set.Tables[0].Rows[0]["Business_info"].ToString();
                    item.Qrcode_url = set.Tables[0].Rows[0]["Qrcode_url"].ToString();
                    item.Description = set.Tables[0].Rows[0]["Description"].ToString();
                    if (set.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        item.UpdateTime = DateTime.Parse(set.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    list.Add(item);
                }
                // One item is added per row and this branch needs at least one row, so list.Count
                // is above zero here.
                return ((list.Count > 0) ? list[0] : null);
            }
            return null;
        }

        /// <summary>
        /// Each access builds a new BaseDal with the same fixed name argument, so each call works
        /// on its own instance.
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
        public bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }

        /// <summary>
        /// Updates outside any caller transaction by passing null as the transaction.
        /// </summary>
        public virtual bool Update(WXComponentAuthorized model)
        {
            return this.Update(model, null);
        }

        public bool Update(WXComponentAuthorized model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("update [WXComponentAuthorized] set ");
                builder.Append(" ManufacturersId = @ManufacturersId , ");
                builder.Append(" Authorizer_appid = @Authorizer_appid , ");
                builder.Append(" Authorizer_access_token = @Authorizer_access_token , ");
                builder.Append(" Authorizer_access_token_expires = @Authorizer_access_token_expires , ");
                builder.Append(" Authorizer_refresh_token = @Authorizer_refresh_token , ");
                builder.Append(" Func_info = @Func_info , ");
                builder.Append(" Nick_name = @Nick_name , ");
                builder.Append(" Head_img = @Head_img , ");
                builder.Append(" Service_type_info = @Service_type_info , ");
                builder.Append(" Verify_type_info = @Verify_type_info , ");
                builder.Append(" User_name = @User_name , ");
                builder.Append(" Principal_name = @Principal_name , ");
                builder.Append(" Alias = @Alias , ");
                builder.Append(" Business_info = @Business_info , ");
                builder.Append(" Qrcode_url = @Qrcode_url , ");
                builder.Append(" Description = @Description , ");
                builder.Append(" UpdateTime = @UpdateTime ");
                builder.Append(" where ");
                builder.Append(" Id = @Id  ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier), new SqlParameter("@Authorizer_appid", SqlDbType.VarChar, 50), new SqlParameter("@Authorizer_access_token", SqlDbType.VarChar, 200), new SqlParameter("@Authorizer_access_token_expires", SqlDbType.VarChar, 50), new SqlParameter("@Authorizer_refresh_token", SqlDbType.VarChar, 200), new SqlParameter("@Func_info", SqlDbType.VarChar, 0x3e8), new SqlParameter("@Nick_name", SqlDbType.VarChar, 50), new SqlParameter("@Head_img", SqlDbType.VarChar, 500), new SqlParameter("@Service_type_info", SqlDbType.VarChar, 50), new SqlParameter("@Verify_type_info", SqlDbType.VarChar, 50), new SqlParameter("@User_name", SqlDbType.VarChar, 50), new SqlParameter("@Principal_name", SqlDbType.VarChar, 200), new SqlParameter("@Alias", SqlDbType.VarChar, 50), new SqlParameter("@Business_info", SqlDbType.VarChar, 200), new SqlParameter("@Qrcode_url", SqlDbType.VarChar, 500), new SqlParameter("@Description", SqlDbType.VarChar, 500), new SqlParameter("@UpdateTime", SqlDbType.DateTime), new SqlParameter("@Id", SqlDbType.BigInt, 8) };
                parameters[0].Value = model.ManufacturersId;
                parameters[1].Value = model.Authorizer_appid;
                parameters[2].Value = model.Authorizer_access_token;
                parameters[3].Value = model.Authorizer_access_token_expires;
                parameters[4].Value = model.Authorizer_refresh_token;
                parameters[5].Value = model.Func_info;
                parameters[6].Value = model.Nick_name;
                parameters[7].Value = model.Head_img;
                parameters[8].Value = model.Service_type_info;
                parameters[9].Value = model.Verify_type_info;
                parameters[10].Value = model.User_name;
                parameters[11].Value = model.Principal_name;
                parameters[12].Value = model.Alias;
                parameters[13].Value = model.Business_info;
                parameters[14].Value = model.Qrcode_url;
                parameters[15].Value = model.Description;
                // 0x10 and 0x11 are indexes 16 and 17: UpdateTime, then the Id used by the WHERE
                // clause.
                parameters[0x10].Value = model.UpdateTime;
                parameters[0x11].Value = model.Id;
                return (this.NewBaseDal.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// Puts the caller's text into both clauses, so setAttSql "Nick_name='a'" and where "Id=5"
        /// give UPDATE WXComponentAuthorized  SET Nick_name='a' WHERE Id=5. An empty where leaves a
        /// bare WHERE, the statement fails, and the catch returns false.
        /// </summary>
        public bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string cmdText = $"UPDATE WXComponentAuthorized  SET {setAttSql} WHERE {where}";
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
