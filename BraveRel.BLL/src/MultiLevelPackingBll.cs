/*
 * Wraps sorting of packing units for the price system: each constructor creates the packing
 * data-access object on the default or named database, and UpdateSort forwards the manufacturer
 * unit id and customer id to it and returns its result.
 */
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System.Data.SqlClient;
using System;

namespace BraveRel.BLL
{
    /// <summary>
    /// 价格体系包装（箱装单位）
    /// </summary>
    public class MultiLevelPackingBll : MultiLevelPacking
    {
        private readonly MultiLevelPackingDal mlDal;
        public MultiLevelPackingBll(): base()
        {
            mlDal = new MultiLevelPackingDal();
        }
        public MultiLevelPackingBll(string dbName) : base(dbName)
        {
            mlDal = new MultiLevelPackingDal(dbName);
        }

        /// <summary>
        /// 更新排序值，把新增数据的排序值随临排到最前面
        /// </summary>
        /// <param name="manuUnitId">厂家单位ID</param>
        /// <returns></returns>
        public bool UpdateSort(long manuUnitId, Guid customerId)
        {
            return mlDal.UpdateSort(manuUnitId, customerId);
        }
    }
}
