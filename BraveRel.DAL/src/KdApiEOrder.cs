/*
 * Reads rows from the KdApiURL and KdApiEorder tables of the WelleLixDB_Sys database and maps each
 * row to a model object. Both list methods follow the same path. They build a SELECT with the
 * caller's condition and run it through SQLQuery. Then they copy each non-empty column into a new
 * model, trimming text values. The account reader also replaces empty or placeholder values with
 * fixed defaults, so those fields are never left null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Data;
using BraveRel.Model;


namespace BraveRel.DAL
{
    public partial class KdApiEOrder:BaseDal
    {
        /// <summary>
        /// Passes null to the BaseDal constructor; SQLQuery uses the ConnectionString inherited
        /// from the base class.
        /// </summary>
        public KdApiEOrder()
            : base(null)
        {

        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.KdApiURL> GetKdApiList(String strWhere)
        {

            // Stays empty when no row matches, so callers receive an empty list rather than null.
            List<BraveRel.Model.KdApiURL> model = new List<KdApiURL>();
            BraveRel.Model.KdApiURL temModel;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select Id,ApiType,EBusinessID,AppKey,ReqURL,IsEnable ");
            // The table is named with its database and schema, so the query reaches it whatever
            // the connection's default database is.
            strSql.Append(" from [WelleLixDB_Sys].[dbo].[KdApiURL] ");
            // Only an exact empty string becomes 1=1. The WHERE keyword is always written, and
            // this keeps it valid while matching every row.
            if (strWhere == "")
            {
                strWhere = "1=1";
            }
            // The condition is inserted into the SQL text as given.
            strSql.Append(string.Format(" where {0} ", strWhere));



            DataSet ds = SQLQuery(strSql.ToString());

            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    temModel = new BraveRel.Model.KdApiURL();

                    // A column is copied only when its trimmed text is non-empty, so NULL columns
                    // (which give "") leave the model's default value.
                    if (row["Id"].ToString().Trim() != "")
                    {
                        // int.Parse throws on non-numeric text, and that exception propagates out
                        // of the method.
                        temModel.Id = int.Parse(row["Id"].ToString().Trim());
                    }

                    if (row["ApiType"].ToString().Trim() != "")
                    {
                        temModel.ApiType = row["ApiType"].ToString().Trim();
                    }

                    if (row["EBusinessID"].ToString().Trim() != "")
                    {
                        temModel.EBusinessID = row["EBusinessID"].ToString().Trim();
                    }

                    if (row["AppKey"].ToString().Trim() != "")
                    {
                        temModel.AppKey = row["AppKey"].ToString().Trim();
                    }

                    if (row["ReqURL"].ToString().Trim() != "")
                    {
                        temModel.ReqURL = row["ReqURL"].ToString().Trim();
                    }

                    if (row["IsEnable"].ToString().Trim() != "")
                    {
                        temModel.IsEnable = row["IsEnable"].ToString().Trim();
                    }
                    model.Add(temModel);

                }
            }

            return model;

        }



        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.KdApiEorderAccount> GetKdEorderList(String strWhere)
        {

            List<BraveRel.Model.KdApiEorderAccount> model = new List<BraveRel.Model.KdApiEorderAccount>();
            BraveRel.Model.KdApiEorderAccount temModel;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select Id,ManufacturersId,Account,Name,CompanyName,CompanyCode,CustomerName,CustomerPwd,MonthCode,SendSite,ExpType,PayType ");
            // Same pattern as the URL query: empty conditions become 1=1 and the condition text is
            // inserted as given.
            strSql.Append(" from [WelleLixDB_Sys].[dbo].[KdApiEorder] ");
            if (strWhere == "")
            {
                strWhere = "1=1";
            }
            strSql.Append(string.Format(" where {0} ", strWhere));


            DataSet ds = SQLQuery(strSql.ToString());

            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    temModel = new BraveRel.Model.KdApiEorderAccount();

                    // Emptiness is tested on the untrimmed text and trimming happens afterwards. A
                    // value of "  " passes the test and is stored as "".
                    if (row["Id"].ToString() != "")
                    {
                        temModel.Id = int.Parse(row["Id"].ToString().Trim());
                    }

                    if (row["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws on a malformed value, ending the whole read.
                        temModel.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString().Trim());
                    }
                    if (row["Account"].ToString() != "")
                    {
                        temModel.Account = row["Account"].ToString().Trim();
                    }
                    if (row["Name"].ToString() != "")
                    {
                        temModel.Name = row["Name"].ToString().Trim();
                    }

                    if (row["CompanyName"].ToString() != "")
                    {
                        temModel.CompanyName = row["CompanyName"].ToString().Trim();
                    }
                    else
                    {
                        // CompanyName and CompanyCode default to "" rather than null when the
                        // column is empty.
                        temModel.CompanyName = "";
                    }
                    if (row["CompanyCode"].ToString() != "")
                    {
                        temModel.CompanyCode = row["CompanyCode"].ToString().Trim();
                    }
                    else
                    {
                        temModel.CompanyCode = "";
                    }
                    // The literal "— —" is handled like an empty value and stored as "". The
                    // comparison uses untrimmed text, so a padded " — —" is kept after trimming.
                    if (row["CustomerName"].ToString() != "" && row["CustomerName"].ToString() != "— —")
                    {
                        temModel.CustomerName = row["CustomerName"].ToString().Trim();
                    }
                    else
                    {
                        temModel.CustomerName = "";
                    }
                    if (row["CustomerPwd"].ToString() != "" && row["CustomerPwd"].ToString() != "— —")
                    {
                        temModel.CustomerPwd = row["CustomerPwd"].ToString().Trim();
                    }
                    else
                    {
                        temModel.CustomerPwd = "";
                    }
                    if (row["MonthCode"].ToString() != "" && row["MonthCode"].ToString() != "— —")
                    {
                        temModel.MonthCode = row["MonthCode"].ToString().Trim();
                    }
                    else
                    {
                        temModel.MonthCode = "";
                    }
                    if (row["SendSite"].ToString() != "" && row["SendSite"].ToString() != "— —")
                    {
                        temModel.SendSite = row["SendSite"].ToString().Trim();
                    }
                    else
                    {
                        temModel.SendSite = "";
                    }
                    if (row["ExpType"].ToString() != "")
                    {
                        temModel.ExpType = row["ExpType"].ToString().Trim();
                    }
                    else
                    {
                        // An empty ExpType defaults to "1"; PayType below follows the same rule.
                        temModel.ExpType = "1";                  
                    }

                    if (row["PayType"].ToString() != "")
                    {
                        temModel.PayType = row["PayType"].ToString().Trim();
                    }
                    else
                    {
                        temModel.PayType = "1";
                    }

                    model.Add(temModel);
                }
            }

            return model;


        }


        #region  ExtensionMethod

        /// <summary>
        /// 执行SQL查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">SQL查询语句</param>
        /// <returns>DataSet</returns>
        public virtual DataSet SQLQuery(string SQLString)
        {
            // Opens a new connection per call and fills one DataSet whose first table callers read
            // as Tables[0]; the using block closes the connection.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                DataSet ds = new DataSet();
                try
                {
                    connection.Open();
                    SqlDataAdapter command = new SqlDataAdapter(SQLString, connection);
                    command.Fill(ds, "ds");
                }
                catch (SqlException ex)
                {
                    // A SqlException is rethrown as a plain Exception that carries only the
                    // message, so the SQL error number and original stack are not kept.
                    throw new Exception(ex.Message);
                }
                return ds;
            }
        }



        #endregion
    }
}
