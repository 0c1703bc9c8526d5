/*
 * Business-layer wrapper for product SKU spec values that passes each call straight to a
 * ProductSpecValueDal created in the constructor. The parameterless constructor uses the DAL's
 * default database. The dbName constructor gives that name to both the base class and the DAL, so
 * inherited members and the batch methods here work on one database.
 */
using System.Collections.Generic;

namespace BraveRel.BLL
{
    /// <summary>
    /// 商品sku属性值, insert，update和delete方法请谨慎调用，请通过插件api的v的特定方法调用，以免数据混乱
    /// </summary>
    public class ProductSpecValueBll : ProductSpecValue
    {
        private BraveRel.DAL.ProductSpecValueDal specValueDal;
        public ProductSpecValueBll()
        {
            specValueDal = new DAL.ProductSpecValueDal();
        }

        public ProductSpecValueBll(string dbName) :
            base(dbName)
        {
            specValueDal = new DAL.ProductSpecValueDal(dbName);
        }

        /// <summary>
        /// 得到最大值
        /// </summary>
        /// <returns></returns>
        public int GetValueOrderIndexMax(string where)
        {
            return specValueDal.GetValueOrderIndexMax(where);
        }

        /// <summary>
        /// 通过List添加
        /// </summary>
        /// <param name="specValueList"></param>
        /// <returns></returns>
        public bool AddByList(List<BraveRel.Model.ProductSpecValue> specValueList)
        {
            // The DAL's boolean result is returned as is, and nothing is checked here, so how an
            // empty or null list is treated rests with the DAL.
            return specValueDal.AddByList(specValueList);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public bool DeleteByList(List<long> idList)
        {
            // Same pass-through as AddByList: the id list reaches the DAL unchanged and its
            // boolean result is returned directly.
            return specValueDal.DeleteByList(idList);
        }
    }
}
