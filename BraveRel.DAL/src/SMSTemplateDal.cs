/*
 * Reads single values through the base class's Query: a setting's Name by its Code, and an account
 * row mapped onto a LoginData. Both methods catch every exception, log it through ExceptionHandler
 * and return a fallback value (an empty string, or null) instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SMSTemplateDal : SMSTemplate
    {
        /// <summary>
        /// 获得缓存分区
        /// </summary>
        /// <param name="Desc_Code">缓存标识</param>
        public virtual string GetTypeDesc(string Desc_Code)
        {
            try
            {
                // A null code throws on Trim, and the catch turns that into an empty string; a
                // blank code skips the query.
                if (Desc_Code.Trim() != "")
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select DISTINCT Code, Name ");
                    strSql.Append(" FROM SystemSetting ");
                    // Quotes are doubled so the code stays inside its literal; reading only row
                    // zero means the first matching Name wins when several exist.
                    strSql.Append(string.Format(" where Code='{0}' ", Desc_Code.Replace("'", "''")));
                    DataTable dt = Query(strSql.ToString()).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // A database NULL arrives as DBNull rather than null, so it passes this
                        // test and ToString then gives an empty string.
                        if (dt.Rows[0]["Name"] != null)
                        {
                            return dt.Rows[0]["Name"].ToString();
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return "";
            }
        }
        /// <summary>
        /// 获取数据行
        /// </summary>
        /// <param name="Id">用户ID</param>
        /// <returns></returns>
        public LoginData GetUserInfo(Guid id)
        {
            try
            {
                LoginData model = new LoginData();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT * ");
                strSql.Append(" FROM [WelleLixDB_Sys].[dbo].[AccountManager] ");
                // The table is named with its database and schema, so the account is looked up in
                // WelleLixDB_Sys; the Guid is written in its standard hyphenated form.
                strSql.Append(string.Format(" WHERE Id='{0}'", id));
                DataTable dt = Query(strSql.ToString()).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Each row overwrites the model, so with several rows the last one wins; with
                    // no rows an empty LoginData is returned, not null.
                    foreach (DataRow row in dt.Rows)
                    {
                        model.Id = (Guid)row["Id"];
                        model.ManufacturersId = (Guid)row["ManufacturersId"];
                        model.Account = row["Account"].ToString();
                        model.Password = row["Password"].ToString();
                        model.Type = (int)row["Type"];
                        model.IsBan = (Boolean)row["IsBan"];
                        model.ParentId = (Guid)row["ParentId"];
                        model.IsMultiLevel = (Boolean)row["IsMultiLevel"];
                        model.MaxAccountCount = (int)row["MaxAccountCount"];
                        model.MaxLevel = (int)row["MaxLevel"];
                    }
                }
                return model;
            }
            catch (Exception ex)
            {
                // Null comes only from here, for example when a NULL column fails one of the casts
                // above.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
