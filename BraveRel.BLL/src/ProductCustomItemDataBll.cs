/*
 * Business-layer class that extends the ProductCustomItemData model and hands its bulk replace of
 * a product's custom items to a data-access object created in each constructor.
 */
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    public class ProductCustomItemDataBll : ProductCustomItemData
    {
        private ProductCustomItemDataDal dal;
        public ProductCustomItemDataBll() {   
            dal = new ProductCustomItemDataDal();
        }
        /// <summary>
        /// The given database name goes both to the base constructor and to the data-access object.
        /// </summary>
        public ProductCustomItemDataBll(string dbName) : base(dbName) { 
            dal = new ProductCustomItemDataDal(dbName);
        }
        /// <summary>
        /// 清空，然后再新增
        /// </summary>
        /// <param name="list"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool DeleteAndAdd(List<Model.ProductCustomItemData> list, long productId)
        {
            // The list and product id are passed on unchecked, and the result comes straight from
            // the data-access layer.
            return dal.DeleteAndAdd(list, productId);
        }
    }
}
