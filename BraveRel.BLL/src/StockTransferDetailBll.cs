/*
 * Business layer for transfer bill detail lines, read as a model list.
 */
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 库存调拨
    /// </summary>
    public class StockTransferDetailBll : StockTransferDetail
    {
        private string _dbName = string.Empty;
        private readonly BraveRel.DAL.StockTransferDetailDal _dal;

        public StockTransferDetailBll()
            : base()
        {
            _dbName = string.Empty;
            _dal = new BraveRel.DAL.StockTransferDetailDal();
        }

        public StockTransferDetailBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new BraveRel.DAL.StockTransferDetailDal(dbName);
        }
        #region 扩展方法

        /// <summary>
        /// 获得调拨单明细
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.StockTransferDetail> GetDetailList(string strWhere)
        {
            // The where text goes to the DAL unchanged, and the returned table is converted to
            // StockTransferDetail models.
            return DataTableHelper.DataTableToList<BraveRel.Model.StockTransferDetail>(_dal.GetDetailList(strWhere));
        }

        #endregion
    }
}
