/*
 * Reads and writes rows of the WXSmallComponentAuthorized table and maps them to and from
 * Model.WXSmallComponentAuthorized. Every method builds a SQL string, hands it to a fresh BaseDal
 * obtained through the NewBaseDal property, and interprets the count, affected-row number or
 * DataSet that comes back. Overloads that accept a SqlTransaction pass it straight through, so
 * several calls can share one transaction the caller owns; the shorter overloads pass null. Apart
 * from ExecuteSql, each operation catches its exceptions, reports them to
 * ExceptionHandler.HandleException and returns false, 0 or null, so a failure looks the same as a
 * missing row or an unchanged table.
 */
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:WXSmallComponentAuthorized
    /// </summary>
    public class WXSmallComponentAuthorizedDal : BaseDal
    {
        /// <summary>
        /// 平台管理库操作用BaseDal
        /// </summary>
        private DAL.BaseDal NewBaseDal
        {
            // Each read of this property constructs a new BaseDal from the "WelleLixDB_Sys"
            // argument, and nothing is cached, so no state carries from one call to the next
            // except what a passed SqlTransaction carries.
            get
            {
                return new DAL.BaseDal("WelleLixDB_Sys");
            }
        }
        /// <summary>
        /// 平台管理库执行Sql操作
        /// </summary>
        public int ExecuteSql(string sql)
        {
            // Returns whatever count the new BaseDal reports for the given SQL. Unlike the other
            // methods here it has no try/catch, so errors reach the caller.
            return NewBaseDal.ExecuteSql(sql);
        }
        /// <summary>
        /// The base BaseDal is built with null, and no method in this class calls it; all database
        /// work goes through NewBaseDal instead.
        /// </summary>
        public WXSmallComponentAuthorizedDal()
            : base(null)
        {
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long id, SqlTransaction tran = null)
        {
            // Counts rows with a matching id through a typed BigInt parameter, and BaseDal.Exists
            // turns that count into true or false. An exception also yields false, so false does
            // not prove the row is absent.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WXSmallComponentAuthorized");
                strSql.Append(" where ");
                strSql.Append(" id = @id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8)			};
                parameters[0].Value = id;

                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Counts rows that match a condition the caller writes, inserted verbatim after "where".
        /// An empty or whitespace-only string counts the whole table, and a null string throws
        /// inside Trim, which the catch turns into false. No transaction or parameters are passed,
        /// so every value must already be written into the condition text.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WXSmallComponentAuthorized");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return NewBaseDal.Exists(strSql.ToString(), null);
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
        public virtual bool Add(Model.WXSmallComponentAuthorized model)
        {
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.WXSmallComponentAuthorized model, SqlTransaction tran)
        {
            // Inserts one row from the model. The id column is not in the column list, and this
            // method neither sends the model's id nor writes a new one back to it.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WXSmallComponentAuthorized(");
                strSql.Append("ManufacturersId,Component_appid,Status,Msg,Name,Code,Legal_persona_name,Legal_persona_wechat,Authorizer_appid,Authorizer_access_token,Authorizer_access_token_expires,Authorizer_refresh_token,CreateTime,Auth_code,AuthXMLData,UpdateTime)");
                strSql.Append(" values (");
                strSql.Append("@ManufacturersId,@Component_appid,@Status,@Msg,@Name,@Code,@Legal_persona_name,@Legal_persona_wechat,@Authorizer_appid,@Authorizer_access_token,@Authorizer_access_token_expires,@Authorizer_refresh_token,@CreateTime,@Auth_code,@AuthXMLData,@UpdateTime)");
                // The trailing select @@IDENTITY returns the new identity value as a result set,
                // but success here is judged only by the integer that ExecuteSqlTran returns.
                strSql.Append(";select @@IDENTITY");
                // The sixteen parameters follow the column-list order, and the index assignments
                // below use that same order. Adding or removing a column means changing the column
                // list, the values list, this array and the assignments together, and also the
                // Update mapping and both GetModel mappings. Size -1 on AuthXMLData sends it as
                // nvarchar(max).
                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Component_appid", SqlDbType.NVarChar,50),
					new SqlParameter("@Status", SqlDbType.NVarChar,50),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500),
					new SqlParameter("@Name", SqlDbType.NVarChar,100),
					new SqlParameter("@Code", SqlDbType.NVarChar,50),
					new SqlParameter("@Legal_persona_name", SqlDbType.NChar,50),
					new SqlParameter("@Legal_persona_wechat", SqlDbType.NChar,50),
					new SqlParameter("@Authorizer_appid", SqlDbType.NVarChar,50),
					new SqlParameter("@Authorizer_access_token", SqlDbType.NChar,200),
					new SqlParameter("@Authorizer_access_token_expires", SqlDbType.NChar,50),
					new SqlParameter("@Authorizer_refresh_token", SqlDbType.NChar,200),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Auth_code", SqlDbType.NVarChar,200),
					new SqlParameter("@AuthXMLData", SqlDbType.NVarChar,-1),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                // A property left as C# null, rather than DBNull.Value, is treated by ADO.NET as
                // an unsupplied parameter. The statement then fails and Add returns false.
                parameters[0].Value = model.ManufacturersId;
                parameters[1].Value = model.Component_appid;
                parameters[2].Value = model.Status;
                parameters[3].Value = model.Msg;
                parameters[4].Value = model.Name;
                parameters[5].Value = model.Code;
                parameters[6].Value = model.Legal_persona_name;
                parameters[7].Value = model.Legal_persona_wechat;
                parameters[8].Value = model.Authorizer_appid;
                parameters[9].Value = model.Authorizer_access_token;
                parameters[10].Value = model.Authorizer_access_token_expires;
                parameters[11].Value = model.Authorizer_refresh_token;
                // The model-based Update leaves CreateTime out, so the value written here survives
                // later model updates.
                parameters[12].Value = model.CreateTime;
                parameters[13].Value = model.Auth_code;
                parameters[14].Value = model.AuthXMLData;
                parameters[15].Value = model.UpdateTime;

                // Any positive count from ExecuteSqlTran counts as success; zero or a negative
                // value gives false.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // A null model throws NullReferenceException when its properties are read, and
                // that ends here as false, as do constraint violations and parameter errors.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.WXSmallComponentAuthorized model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.WXSmallComponentAuthorized model, SqlTransaction tran)
        {
            try
            {
                // Overwrites every column except id and CreateTime in the row whose id equals
                // model.id. The model must hold a complete row, because empty strings replace
                // stored text instead of being skipped.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update WXSmallComponentAuthorized set ");
                strSql.Append("ManufacturersId = @ManufacturersId , ");
                strSql.Append("Component_appid = @Component_appid , ");
                strSql.Append("Status = @Status , ");
                strSql.Append("Msg = @Msg , ");
                strSql.Append("Name = @Name , ");
                strSql.Append("Code = @Code , ");
                strSql.Append("Legal_persona_name = @Legal_persona_name , ");
                strSql.Append("Legal_persona_wechat = @Legal_persona_wechat , ");
                strSql.Append("Authorizer_appid = @Authorizer_appid , ");
                strSql.Append("Authorizer_access_token = @Authorizer_access_token , ");
                strSql.Append("Authorizer_access_token_expires = @Authorizer_access_token_expires , ");
                strSql.Append("Authorizer_refresh_token = @Authorizer_refresh_token , ");
                strSql.Append("Auth_code = @Auth_code , ");
                strSql.Append("AuthXMLData = @AuthXMLData , ");
                strSql.Append("UpdateTime = @UpdateTime  ");
                strSql.Append(" where ");
                strSql.Append(" id = @id  ");
                // Index 0 is @id here. That makes ManufacturersId through Authorizer_refresh_token
                // one index higher than in Add, while Auth_code, AuthXMLData and UpdateTime keep
                // indices 13 to 15 because CreateTime is absent. Copying assignments between the
                // two methods needs care.
                SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Component_appid", SqlDbType.NVarChar,50),
					new SqlParameter("@Status", SqlDbType.NVarChar,50),
					new SqlParameter("@Msg", SqlDbType.NVarChar,500),
					new SqlParameter("@Name", SqlDbType.NVarChar,100),
					new SqlParameter("@Code", SqlDbType.NVarChar,50),
					new SqlParameter("@Legal_persona_name", SqlDbType.NChar,50),
					new SqlParameter("@Legal_persona_wechat", SqlDbType.NChar,50),
					new SqlParameter("@Authorizer_appid", SqlDbType.NVarChar,50),
					new SqlParameter("@Authorizer_access_token", SqlDbType.NChar,200),
					new SqlParameter("@Authorizer_access_token_expires", SqlDbType.NChar,50),
					new SqlParameter("@Authorizer_refresh_token", SqlDbType.NChar,200),
					new SqlParameter("@Auth_code", SqlDbType.NVarChar,200),
					new SqlParameter("@AuthXMLData", SqlDbType.NVarChar,-1),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Component_appid;
                parameters[3].Value = model.Status;
                parameters[4].Value = model.Msg;
                parameters[5].Value = model.Name;
                parameters[6].Value = model.Code;
                parameters[7].Value = model.Legal_persona_name;
                parameters[8].Value = model.Legal_persona_wechat;
                parameters[9].Value = model.Authorizer_appid;
                parameters[10].Value = model.Authorizer_access_token;
                parameters[11].Value = model.Authorizer_access_token_expires;
                parameters[12].Value = model.Authorizer_refresh_token;
                parameters[13].Value = model.Auth_code;
                parameters[14].Value = model.AuthXMLData;
                parameters[15].Value = model.UpdateTime;

                // A positive count means the id matched a row. An id with no row updates nothing
                // and returns false, just as a failed statement does.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go in as raw SQL text with no parameters. For example, setAttSql
                // "Status = N'ok'" with where "id = 5" builds "UPDATE WXSmallComponentAuthorized
                // SET Status = N'ok' WHERE id = 5". An empty or null where leaves "WHERE " with
                // nothing after it, which the server rejects, so this overload cannot update the
                // whole table; the error is caught and yields false.
                string strSql = string.Format("UPDATE WXSmallComponentAuthorized  SET {0} WHERE {1}", setAttSql, where);
                // Returns true when at least one row changed, whatever the number.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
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
        public virtual bool Delete(long id)
        {
            return Delete(id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WXSmallComponentAuthorized ");
                strSql.Append(" where id=@id ");
                SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8)			};
                parameters[0].Value = id;

                // False both when no row had that id and when the statement failed.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                strSql.Append("delete from WXSmallComponentAuthorized ");
                // The ids string is spliced into the IN list as text, not as parameters. For
                // example, "3,7,9" becomes "where ID in (3,7,9)". An empty string gives "in ()",
                // which fails and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True if any listed id was deleted, even when others had no row, so the result
                // does not confirm that every id existed.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                strSql.Append("delete from WXSmallComponentAuthorized ");
                // The condition is required. An empty string produces " where  " with no
                // expression and fails, returning 0, the same value as a condition that matched
                // nothing.
                strSql.Append(string.Format(" where {0} ", where));

                // Unlike the other delete methods, this returns the affected-row count itself
                // rather than a bool.
                return this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.WXSmallComponentAuthorized GetModel(long id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Reads with select *, so every column named in the mapping below must exist in
                // the result; indexing a DataRow by a missing name throws, and the method then
                // returns null.
                strSql.Append("select  *  ");
                strSql.Append("  from WXSmallComponentAuthorized ");
                strSql.Append(" where id=@id ");
                SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8)			};
                parameters[0].Value = id;

                // The model is created before the query but returned only when a row is found.
                // With no row the method returns null, not an empty model.
                BraveRel.Model.WXSmallComponentAuthorized model = new Model.WXSmallComponentAuthorized();
                DataSet ds = this.NewBaseDal.Query(strSql.ToString(), parameters);
                // Only the first row is mapped; any further rows with the same id are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // SQL NULL arrives as DBNull, whose ToString is an empty string, so this test
                    // skips NULL values and leaves the model's default in place.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = long.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Transform.TransGuid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied without that test, so a NULL column becomes an empty
                    // string in the model rather than null.
                    model.Component_appid = ds.Tables[0].Rows[0]["Component_appid"].ToString();
                    model.Status = ds.Tables[0].Rows[0]["Status"].ToString();
                    model.Msg = ds.Tables[0].Rows[0]["Msg"].ToString();
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.Code = ds.Tables[0].Rows[0]["Code"].ToString();
                    model.Legal_persona_name = ds.Tables[0].Rows[0]["Legal_persona_name"].ToString();
                    model.Legal_persona_wechat = ds.Tables[0].Rows[0]["Legal_persona_wechat"].ToString();
                    model.Authorizer_appid = ds.Tables[0].Rows[0]["Authorizer_appid"].ToString();
                    model.Authorizer_access_token = ds.Tables[0].Rows[0]["Authorizer_access_token"].ToString();
                    model.Authorizer_access_token_expires = ds.Tables[0].Rows[0]["Authorizer_access_token_expires"].ToString();
                    model.Authorizer_refresh_token = ds.Tables[0].Rows[0]["Authorizer_refresh_token"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The DateTime is turned into current-culture text and parsed back. The
                        // default DateTime.ToString format has no fractional seconds, so those are
                        // dropped.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Auth_code = ds.Tables[0].Rows[0]["Auth_code"].ToString();
                    model.AuthXMLData = ds.Tables[0].Rows[0]["AuthXMLData"].ToString();
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    return model;
                }
                else
                {
                    // Both "no row" and an exception return null, so the return value alone cannot
                    // tell them apart.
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
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.WXSmallComponentAuthorized GetModel(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append("  from WXSmallComponentAuthorized ");
                // A null or empty condition is accepted here: IsNullOrEmpty skips the where clause
                // and reads the first row of the whole table. A whitespace-only condition is not
                // skipped; it builds an invalid where clause and ends in null.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(string.Format(" where {0} ", strWhere));
                }

                Model.WXSmallComponentAuthorized model = new Model.WXSmallComponentAuthorized();
                DataSet ds = this.NewBaseDal.Query(strSql.ToString());
                // When several rows match there is no order by, so the server decides which row
                // comes first.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // This is the same mapping as GetModel(long), so a column change must be made
                    // in both copies.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = long.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Transform.TransGuid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    model.Component_appid = ds.Tables[0].Rows[0]["Component_appid"].ToString();
                    model.Status = ds.Tables[0].Rows[0]["Status"].ToString();
                    model.Msg = ds.Tables[0].Rows[0]["Msg"].ToString();
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.Code = ds.Tables[0].Rows[0]["Code"].ToString();
                    model.Legal_persona_name = ds.Tables[0].Rows[0]["Legal_persona_name"].ToString();
                    model.Legal_persona_wechat = ds.Tables[0].Rows[0]["Legal_persona_wechat"].ToString();
                    model.Authorizer_appid = ds.Tables[0].Rows[0]["Authorizer_appid"].ToString();
                    model.Authorizer_access_token = ds.Tables[0].Rows[0]["Authorizer_access_token"].ToString();
                    model.Authorizer_access_token_expires = ds.Tables[0].Rows[0]["Authorizer_access_token_expires"].ToString();
                    model.Authorizer_refresh_token = ds.Tables[0].Rows[0]["Authorizer_refresh_token"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Auth_code = ds.Tables[0].Rows[0]["Auth_code"].ToString();
                    model.AuthXMLData = ds.Tables[0].Rows[0]["AuthXMLData"].ToString();
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM WXSmallComponentAuthorized ");
                // Trim on a null strWhere throws, so null gives a null table through the catch.
                // Pass an empty string to list the whole table.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet is returned, and it holds every column
                // because of select *.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
                // A top of zero or less omits the TOP clause and returns all matching rows. For
                // example, top 5, fileNames "id,Name", strWhere "Status = N'ok'" and orderBy
                // "CreateTime desc" build "select  top 5 id,Name FROM  WXSmallComponentAuthorized
                // where Status = N'ok' order by CreateTime desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is inserted as the select list, so it must name real columns or be
                // "*"; an empty value leaves no select list and the query fails.
                strSql.Append(" " + fileNames + " FROM  WXSmallComponentAuthorized ");
                // A null strWhere throws in Trim here too and gives a null result.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always appended, so orderBy must be a non-empty column
                // list. An empty value leaves "order by " dangling and the call returns null.
                strSql.Append(" order by " + orderBy);
                return this.NewBaseDal.Query(strSql.ToString()).Tables[0];
            }

            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据分页列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging, counting and the meaning of pageIndex are handled by
                // BaseDal.GetListByPager, which receives the table name and "*" as the field list
                // and fills Counts.
                return this.NewBaseDal.GetListByPager("WXSmallComponentAuthorized", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned before the method returns, so the error path
                // sets Counts to 0 alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获得数据分页列表
        /// </summary>
        /// <param name="fldName">显示的字段串</param>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works like the previous overload, except the caller picks the columns through
                // fldName, which is passed unchanged to GetListByPager.
                return this.NewBaseDal.GetListByPager("WXSmallComponentAuthorized", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is set to 0 on failure for the same out-parameter reason, and the table
                // is null.
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod
    }
}
