/*
 * Wraps brand sorting for one customer: each constructor creates a brand data-access object on the
 * default or the named database, and UpdateSort passes the manufacturer brand id and customer id
 * straight to that object and returns its result.
 */
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System;

namespace BraveRel.BLL
{
    /// <summary>
    /// 品牌
    /// </summary>
    public class MultiLevelBrandBll : MultiLevelBrand
    {
        private readonly MultiLevelBrandDal brandDal;
        public MultiLevelBrandBll() : base()
        {
            this.brandDal = new MultiLevelBrandDal();
        }
        public MultiLevelBrandBll(string dbName) : base(dbName)
        {
            this.brandDal = new MultiLevelBrandDal(dbName);
        }

        /// <summary>
        /// 更新排序值，把新增数据的排序值随临排到最前面
        /// </summary>
        /// <param name="manuBrandId">厂家品牌ID</param>
        /// <returns></returns>
        public bool UpdateSort(long manuBrandId, Guid customerId)
        {
            return brandDal.UpdateSort(manuBrandId, customerId);         
        }
    }
}
