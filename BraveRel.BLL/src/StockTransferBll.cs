/*
 * Business layer for stock transfer bills. Voiding, checking and saving are passed to
 * StockTransferDal. The header and list readers call the base class's GetList and turn the
 * returned DataTable into models. GeSaveDesctionByValue turns a status number into its enum
 * description.
 */
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// 库存调拨
    /// </summary>
    public class StockTransferBll : StockTransfer
    {
        private string _dbName = string.Empty;
        private readonly BraveRel.DAL.StockTransferDal _dal;

        public StockTransferBll()
            : base()
        {
            _dbName = string.Empty;
            _dal = new BraveRel.DAL.StockTransferDal();
        }

        public StockTransferBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new BraveRel.DAL.StockTransferDal(dbName);
        }

        #region 扩展方法

        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="stockTransferModel"></param>
        /// <returns></returns>
        public int InvalidStockTransfer(BraveRel.Model.StockTransfer stockTransferModel)
        {
            // Returns the DAL's int result unchanged; the method does no checks of its own.
            return _dal.InvalidStockTransfer(stockTransferModel);
        }

        /// <summary>
        /// 核对库存
        /// </summary>
        /// <param name="stockTransferModel"></param>
        /// <returns></returns>
        public int StockTransferCheck(BraveRel.Model.StockTransfer stockTransferModel)
        {
            // Passes the bill to the DAL check and returns its int result unchanged.
            return _dal.StockTransferCheck(stockTransferModel);
        }

        /// <summary>
        /// 保存 调拨单(add)
        /// </summary>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        public int SaveAddStockTransfer(BraveRel.Model.StockTransfer masterModel, List<BraveRel.Model.StockTransferDetail> listDetail)
        {
            // The add save returns an int from the DAL, while the update save below returns a
            // bool.
            return _dal.SaveAddStockTransfer(masterModel, listDetail);
        }

        /// <summary>
        /// 保存 调拨单(update)
        /// </summary>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        public bool SaveUpdateStockTransfer(BraveRel.Model.StockTransfer masterModel, List<BraveRel.Model.StockTransferDetail> listDetail)
        {
            return _dal.SaveUpdateStockTransfer(masterModel, listDetail);
        }

        /// <summary>
        /// 获得调拨单主档
        /// </summary>
        /// <param name="top"></param>
        /// <param name="fileNames"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public BraveRel.Model.StockTransfer GetMasterInfo(int top, string fileNames, string strWhere, string orderBy)
        {
            // Reads through the base class and keeps only the first row that matches.
            DataTable result = base.GetList(top, fileNames, strWhere, orderBy);
            if (result != null && result.Rows.Count > 0)
            {
                return DataTableHelper.DataRowToModel<BraveRel.Model.StockTransfer>(result.Rows[0]);
            }
            // Never returns null. With no matching row the caller gets a new empty StockTransfer,
            // so callers must inspect its fields rather than test for null.
            return new BraveRel.Model.StockTransfer();
        }

        /// <summary>
        /// 获得调拨单列表数据
        /// </summary>
        /// <param name="fldName"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.StockTransfer> GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the base query, and the page table is converted straight to
            // models.
            return DataTableHelper.DataTableToList<BraveRel.Model.StockTransfer>(base.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 获得状态描述
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="iVal"></param>
        /// <returns></returns>
        public string GeSaveDesctionByValue<T>(int iVal)
        {
            // Walks the list from EnumData.EnumToList for T in order and returns the Desction of
            // the first entry whose EnumValue equals iVal. A value with no entry, such as 99 when
            // T defines only 1 to 3, gives an empty string.
            var enList = EnumData.EnumToList<T>();
            foreach (var item in enList)
            {
                if (item.EnumValue == iVal)
                {
                    return item.Desction;
                }
            }
            return string.Empty;
        }
        
        #endregion
    }
}
