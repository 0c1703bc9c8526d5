/*
 * Wraps sorting of measurement units for one customer: each constructor creates the unit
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
    /// 计量单位
    /// </summary>
    public class MultiLevelUnitBll : MultiLevelUnit
    {
        private readonly MultiLevelUnitDal mlUnitDal;
        public MultiLevelUnitBll() : base()
        {
            this.mlUnitDal = new MultiLevelUnitDal();
        }
        public MultiLevelUnitBll(string dbName) : base(dbName)
        {
            this.mlUnitDal = new MultiLevelUnitDal(dbName);
        }

        /// <summary>
        /// 更新排序值，把新增数据的排序值随临排到最前面
        /// </summary>
        /// <param name="manuUnitId">厂家单位ID</param>
        /// <returns></returns>
        public bool UpdateSort(long manuUnitId, Guid customerId)
        {
            return mlUnitDal.UpdateSort(manuUnitId, customerId);
        }
    }
}
