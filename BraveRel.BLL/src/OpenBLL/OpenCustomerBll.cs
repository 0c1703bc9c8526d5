/*
 * Returns the deposits of multi-level customers that sit directly under a manufacturer, wrapped in
 * a ReturnData. The manufacturer id string is converted to a Guid and mapped to a database name,
 * and an empty name ends the call early with an invalid-parameter message. A parameterised SELECT
 * filters on that manufacturer as both owner and parent, optionally narrowed by customer code.
 * Each row becomes a CustomerData holding only the name, code and deposit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.OpenModel;

namespace BraveRel.BLL.OpenBLL
{
    public class OpenCustomerBll
    {
        public ReturnData GetCustomerDepositList(string manufacturersId, string customerCode)
        {
            // Message starts as the failure text and Result stays false unless the query path
            // completes; an exception replaces the message with the exception text and leaves
            // Result false.
            ReturnData result = new ReturnData
            {
                Message = "调用失败"
            };
            AccountBll manuAccountBll = new AccountBll();
            CustomerDataDal customerDal = null;
            List<Model.CustomerData> customerList = new List<Model.CustomerData>();
            try
            {
                Guid mId = Transform.TransGuid(manufacturersId);
                string _dbName = manuAccountBll.GetDbName(mId);
                if (string.IsNullOrEmpty(_dbName))
                {
                    result.Message = "无效参数manufacturersId";
                    return result;
                }
                customerDal = new CustomerDataDal(_dbName);
                StringBuilder strSql = new StringBuilder(@"SELECT * FROM [CustomerData] WHERE IsMultiLevel=1 ");
                strSql.Append(@" AND [ManufacturersId]=@manufacturersId ");
                // The same @manufacturersId value is used twice, so a row must both belong to the
                // manufacturer and have it as its parent.
                strSql.Append(@" AND [ParentId]=@manufacturersId ");

                if (!string.IsNullOrEmpty(customerCode))
                {
                    strSql.Append(" AND [CustomeCode]=@customeCode ");
                }

                SqlParameter[] sqlParas = new[]
                {
                    new SqlParameter("@manufacturersId",SqlDbType.UniqueIdentifier),
                    new SqlParameter("@customeCode",SqlDbType.NVarChar)
                };
                sqlParas[0].Value = mId;
                sqlParas[1].Value = customerCode;

                DataSet sqlResult = customerDal.Query(strSql.ToString(), sqlParas);
                // A result with no tables still counts as success and returns an empty list.
                if (sqlResult != null && sqlResult.Tables.Count > 0)
                {
                    foreach (DataRow dr in sqlResult.Tables[0].Rows)
                    {
                        Model.CustomerData customer = new Model.CustomerData()
                        {
                            CustomerName = dr["CustomerName"].ToString(),
                            CustomeCode = dr["CustomeCode"].ToString(),
                            Deposit = Transform.TransDecimal(dr["Deposit"])
                        };
                        customerList.Add(customer);
                    }
                }
                result.Result = true;
                result.Message = "调用成功";
                result.ReturnObj = customerList;
            }
            catch (Exception ex)
            {
                result.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
    }
}
