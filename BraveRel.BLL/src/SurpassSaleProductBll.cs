/*
 * Wraps the surpass-sale-product data-access object and turns its paged DataTable results into
 * typed View_SurpassSaleProduct lists. Each query method passes the filter, page size, page index
 * and ordering to the matching DAL call and receives the total row count through the out
 * parameter. Rows are converted with Utility.ConvertTo only when the table has rows. The DAL
 * instance is created in the constructor, with or without a database name, and is shared by all
 * three queries.
 */
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类SurpassSaleProductBll 的摘要说明
    /// </summary>
    public class SurpassSaleProductBll : SurpassSaleProduct
    {
        private BraveRel.DAL.SurpassSaleProductDal surpasssaleproductDal;
        public SurpassSaleProductBll()
        {
            surpasssaleproductDal = new SurpassSaleProductDal();
        }
        /// <summary>
        /// The same database name goes to the base model class and to the DAL, so both work against
        /// one database.
        /// </summary>
        public SurpassSaleProductBll(string dbName)
            : base(dbName)
        {
            surpasssaleproductDal = new SurpassSaleProductDal(dbName);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<View_SurpassSaleProduct> GetViewSurpassSaleProduct(string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            count = 0;
            // Starting from an empty list means a null or row-less table yields an empty list
            // rather than null, so callers can enumerate the result without a null check.
            IList<View_SurpassSaleProduct> list = new List<View_SurpassSaleProduct>();
            DataTable dt = surpasssaleproductDal.GetViewSurpassSaleProduct(strWhere, pageSize, pageIndex, orderByFields, out count);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = Utility.ConvertTo<View_SurpassSaleProduct>(dt);
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表多级通用统一查询(非第二个级别，而且带有实际存储过程参数中存在第二个级别的情况)
        /// </summary>
        public IList<View_SurpassSaleProduct> GetViewSurpassSaleProduct_MultiLevel(string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            count = 0;
            IList<View_SurpassSaleProduct> list = new List<View_SurpassSaleProduct>();
            // Same shape as the plain query, but it calls the DAL's multi-level query; the filter,
            // paging and ordering are passed on unchanged.
            DataTable dt = surpasssaleproductDal.GetViewSurpassSaleProduct_MultiLevel(strWhere, pageSize, pageIndex, orderByFields, out count);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = Utility.ConvertTo<View_SurpassSaleProduct>(dt);
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<View_SurpassSaleProduct> GetViewSurpassSaleProduct(string viewName, string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            count = 0;
            IList<View_SurpassSaleProduct> list = new List<View_SurpassSaleProduct>();
            // viewName tells the DAL which view to read; whichever view is used, its rows are
            // still mapped onto View_SurpassSaleProduct.
            DataTable dt = surpasssaleproductDal.GetViewSurpassSaleProduct(viewName, strWhere, pageSize, pageIndex, orderByFields, out count);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = Utility.ConvertTo<View_SurpassSaleProduct>(dt);
            }
            return list;
        }

        #region  ExtensionMethod
        #endregion
    }
}
