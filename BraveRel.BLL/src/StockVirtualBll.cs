/*
 * Business object for virtual stock whose one extension reads paged rows from a named view through
 * StockDal.
 */
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// Stock
    /// </summary>
    public class StockVirtualBll : StockVirtual
    {
        /// <summary>
        /// The DAL is StockDal, built with the database name when one is given.
        /// </summary>
        private readonly BraveRel.DAL.StockDal dal;
        public StockVirtualBll()
            : base()
        {
            dal = new BraveRel.DAL.StockDal();
        }

        public StockVirtualBll(string dbName)
            : base(dbName)
        {
            dal = new BraveRel.DAL.StockDal(dbName);
        }

        #region 扩展

        /// <summary>
        /// 自定义视图获得分页数据集
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">满足条件的总行数</param>
        /// <returns>数据集</returns>
        public DataTable GetListByView(string viewName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // viewName selects the view, and Counts is set by the DAL to the number of matching
            // rows.
            return dal.GetListByView(viewName, strWhere, orderBy, pageSize, pageIndex,out Counts);
        }
        #endregion
    }
}
