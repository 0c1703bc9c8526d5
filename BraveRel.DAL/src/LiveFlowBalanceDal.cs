/*
 * Looks up the flow balance row for one manufacturer and customer pair and returns it as a
 * LiveFlowBalance model. It returns null when no row matches or the list conversion yields
 * nothing.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Redis;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class LiveFlowBalanceDal : LiveFlowBalance
    {
        private BaseDal baseDal = new BaseDal("WelleLixDB_Sys");

        public LiveFlowBalanceDal()
        { }

        /// <summary>
        /// 根据厂家id与分销商id获取流量余额
        /// </summary>
        /// <param name="manufacturersId">厂商id</param>
        /// <param name="affidataId">分销商id</param>
        /// <returns></returns>
        public Model.LiveFlowBalance GetModelByWhere(Guid manufacturersId,Guid affidataId)
        {
            // Both Guids are quoted into the filter. When several rows match, only the first item
            // of the converted list is returned.
            IList<Model.LiveFlowBalance> items = DataTableHelper.DataTableToList<Model.LiveFlowBalance>(GetList(string.Format("ManufacturersId='{0}' and CustomerId='{1}'", manufacturersId, affidataId)));
            if (items == null || items.Count <= 0)
            {
                return null;
            }
            return items[0];
        }
    }
}
