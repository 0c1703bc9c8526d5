/*
 * Business layer for an agency's own customers; each call goes to an AgencyCustomerDal bound to
 * the database name given at construction.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 经销商专属会员业务处理类
    /// </summary>
    public class AgencyCustomerBll : AgencyCustomer
    {
        private string _dbName;
        AgencyCustomerDal agencycustomerDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AgencyCustomerBll()
        {
            _dbName = "";
            agencycustomerDal = new AgencyCustomerDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AgencyCustomerBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            agencycustomerDal = new AgencyCustomerDal(dbName);
        }

        /// <summary>
        /// 添加经销商版经销商用户
        /// </summary>
        public ReturnData Insert(Guid manufacturersId, Guid customerId)
        {
            ReturnData returnData = new ReturnData { Result = false, Message = "添加经销商版注册的经销商信息失败，刷新重试" };

            ReturnData rd = agencycustomerDal.Insert(manufacturersId, customerId);

            // Only Result is copied from the DAL reply, so the message stays the fixed failure
            // text even when the insert succeeds, and the DAL's own message is not passed on.
            returnData.Result = rd.Result;

            return returnData;
        }

        /// <summary>
        /// 获取经销商专属客户列表
        /// </summary>
        public IList<Model.CustomerData> GetAgencyCustomer(string strWhere)
        {
            // The filter text reaches the DAL unchanged.
            return agencycustomerDal.GetAgencyCustomer(strWhere, null);
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public bool Exists(Guid supplierId, Guid agencyId)
        {
            return agencycustomerDal.Exists(supplierId, agencyId, null);
        }
    }
}
