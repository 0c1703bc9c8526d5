/*
 * Looks up ProductAllPushCustomer records for a QuarazoDataId. GetFastPushModel first asks
 * GetPushingModel for a record in PushState 2. Failing that, it takes the most recent record of
 * any state by CreateTime; null means the id has no records at all.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using System.Collections.Generic;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ProductAllPushCustomer
    /// </summary>
    public class ProductAllPushCustomerDal : ProductAllPushCustomer
    {
        private string _dbName;
        public ProductAllPushCustomerDal()
        {
            _dbName = "";
        }

        public ProductAllPushCustomerDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取最近推送记录
        /// </summary>
        public IList<BraveRel.Model.ProductAllPushCustomer> GetModelList(string strWhere)
        {
            return DataTableHelper.DataTableToList<BraveRel.Model.ProductAllPushCustomer>(this.GetList(strWhere));
        }

        /// <summary>
        /// 获取正在推送记录
        /// </summary>
        public BraveRel.Model.ProductAllPushCustomer GetPushingModel(Guid quarazoDataId)
        {
            // When several records are in state 2, the first one in whatever order GetList yields
            // is returned.
            var model = GetModelList(string.Format("QuarazoDataId='{0}' and PushState=2", quarazoDataId));
            if (model != null && model.Count > 0)
            {
                return model[0];
            }
            return null;
        }

        /// <summary>
        /// 快速推送model
        /// </summary>
        public BraveRel.Model.ProductAllPushCustomer GetFastPushModel(Guid quarazoDataId)
        {
            BraveRel.Model.ProductAllPushCustomer model = GetPushingModel(quarazoDataId);
            // A model with a negative Id is treated like no result, so the fallback query runs.
            if (model == null || model.Id < 0)
            {
                // Uses the inherited GetList overload with count 1, all columns, the id filter and
                // CreateTime descending ordering.
                IList<BraveRel.Model.ProductAllPushCustomer> list = DataTableHelper.DataTableToList<BraveRel.Model.ProductAllPushCustomer>
                (this.GetList(1, "*", string.Format("QuarazoDataId='{0}'", quarazoDataId), "CreateTime desc"));
                model = (list == null || list.Count <= 0) ? null : list[0];
            }
            return model;
        }
    }
}
