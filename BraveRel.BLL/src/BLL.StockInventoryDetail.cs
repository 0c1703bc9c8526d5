/*
 * Exposes a paged view query over stock inventory detail rows by forwarding it to
 * StockInventoryDetailDal, which is bound to the given database name or to its own default.
 */
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// StockInventoryDetailBll
    /// </summary>
    public class StockInventoryDetailBll : StockInventoryDetail
    {

        private readonly BraveRel.DAL.StockInventoryDetailDal dal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public StockInventoryDetailBll()
        {
            dal = new BraveRel.DAL.StockInventoryDetailDal();
        }
        /// <summary>
        /// 构造函数 
        /// </summary>
        public StockInventoryDetailBll(string dbName)
            : base(dbName)
        {
            dal = new BraveRel.DAL.StockInventoryDetailDal(dbName);
        }

        /// <summary>
        /// 获取分页数据列表--视图
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL for the caller's paging.
            return dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

    }
}
