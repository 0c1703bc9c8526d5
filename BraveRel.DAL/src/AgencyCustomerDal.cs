/*
 * Data access for the AgencyCustomer link table that ties a manufacturer to an agency customer.
 * Links are created only when the pair is absent, and lookups can run inside a caller's
 * SqlTransaction or, for Exists, fall back to the base class query when none is given. Query
 * errors are logged and turned into an empty list or false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class AgencyCustomerDal : AgencyCustomer
    {
        private string _dbName;
        public AgencyCustomerDal()
            :base()
        {
            _dbName = "";
        }
        public AgencyCustomerDal(string dbkey)
            :base(dbkey)
        {
          _dbName = dbkey;
        }

        /// <summary>
        /// 添加经销商版注册的 经销商信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public ReturnData Insert(Guid manufacturersId, Guid customerId)
        {
            // Result starts true, so an existing pair counts as success without inserting; only
            // the Add outcome can make it false. Message is not changed on either path.
            ReturnData res = new ReturnData() { Result = true, Message = "添加经销商版注册的经销商信息失败" };
            if (!Exists(string.Format("ManufacturersId='{0}' and CustomerId='{1}'", manufacturersId, customerId)))
            {
                res.Result = Add(new Model.AgencyCustomer() { Id = GetRandomId.CreateModelId(), ManufacturersId = manufacturersId, CustomerId = customerId, CreateTime = DateTime.Now });
            }
            return res;
        }

        /// <summary>
        /// 获取与经销商建立关系的经销商列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public IList<Model.CustomerData> GetAgencyCustomer(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Left join: a link whose CustomerId has no CustomerData row yields an item with
                // empty fields. strWhere must not be null, since Trim on null throws and the catch
                // returns an empty list.
                strSql.Append("select CustomerData.* from AgencyCustomer left join CustomerData on AgencyCustomer.CustomerId = CustomerData.Id ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return DataTableHelper.DataTableToList<Model.CustomerData>(QueryTran(strSql.ToString(), tran).Tables[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new List<Model.CustomerData>();
            }
        }

        public bool Exists(Guid supplierId, Guid agencyId, SqlTransaction tran)
        {
            // Uses the same ManufacturersId/CustomerId condition as Insert, with supplierId as
            // ManufacturersId.
            return Exists(string.Format("ManufacturersId='{0}' and CustomerId='{1}'", supplierId, agencyId), tran);
        }

        public bool Exists(string strWhere, SqlTransaction tran)
        {
            if (tran == null)
            {
                // Without a transaction the base class Exists runs the check instead.
                return Exists(strWhere);
            }
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id from AgencyCustomer");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                DataTable dt = QueryTran(strSql.ToString(), tran).Tables[0];
                if (dt.Rows != null && dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A failed query reports false, the same as no match.
                return false;
            }
            
        }

    }
}
