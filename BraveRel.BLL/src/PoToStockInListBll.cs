/*
 * Business wrapper that inherits StockIn behaviour and adds one view query. The filter text is
 * passed straight to PoToStockInListDal, which builds the View_PoToStockInList list itself.
 */
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// PoToStockInList业务逻辑
    /// </summary>
    public class PoToStockInListBll : StockIn
    {
        private PoToStockInListDal dal;

        public PoToStockInListBll() : base() { dal = new PoToStockInListDal(); }

        public PoToStockInListBll(string dbName) : base(dbName)
        {
            dal = new PoToStockInListDal(dbName);
        }

        /// <summary>
        /// 视图信息数据表
        /// </summary>
        public virtual List<View_PoToStockInList> GetViewModelList(string strWhere)
        {
            return dal.GetViewModelList(strWhere);
        }
    }
}
