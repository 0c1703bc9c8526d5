/*
 * Forwards stock-in detail queries to StockInDetailDal: a paged view, an unpaged view by filter,
 * and a paged list used when adding stock-in lines. The DAL is bound to the database name given to
 * the constructor, or to its own default when none is given.
 */
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// StockInDetailBll
    /// </summary>
    public class StockInDetailBll : StockInDetail
    {

        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        private readonly BraveRel.DAL.StockInDetailDal dal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public StockInDetailBll()
        {
            dal = new BraveRel.DAL.StockInDetailDal();
        }
        /// <summary>
        /// 构造函数 
        /// </summary>
        public StockInDetailBll(string dbName)
            : base(dbName)
        {
            dal = new BraveRel.DAL.StockInDetailDal(dbName);
        }

        /// <summary>
        /// 获取分页数据列表--视图
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取数据列表--视图
        /// </summary>
        public virtual DataTable GetListByView(string strWhere)
        {
            return dal.GetListByView(strWhere);
        }

        /// <summary>
        /// 获取入库列表
        /// </summary>
        public DataTable GetListByViewForAdd(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetListByViewForAdd(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

    }
}
