/*
 * Business logic for supplier stock on the manufacturer side: paged stock and stock room lists, a
 * check for whether a manufacturer and customer pair still needs its stock initialised, and the
 * initialisation itself. Lists and initialisation forward to SupplierStockDal. The check queries
 * SupplierStockRoom, and both objects are built with the connection identifier kept in _dbName.
 */
using System;
using BraveRel.Comm;
using System.Data;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data.SqlClient;
using BraveRel.DAL;
using System.Transactions;

namespace BraveRel.BLL
{
    /// <summary>
    /// 厂家库存业务逻辑SupplierStockBll 的摘要说明。
    /// </summary>
    public class SupplierStockBll : SupplierStock
    {
        /// <summary>
        /// Connection identifier reused when IsNeedInitStock builds its SupplierStockRoom.
        /// </summary>
        string _dbName;
        SupplierStockDal _dal;

        public SupplierStockBll()
        {
            _dbName = "";
            _dal = new SupplierStockDal();
        }

        public SupplierStockBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new SupplierStockDal(_dbName);
        }

        /// <summary>
        /// 根据查询条件查询供应商库存列表
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetStockList(Guid manufacturersId, Guid afiDataId, Guid roomId, string wheres, string orderBy, 
            int pageSize, int pageIndex, out int Counts)
        {
            return _dal.GetStockList(manufacturersId, afiDataId, roomId, wheres, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 根据查询条件查询供应商库存仓库
        /// </summary>
        /// <returns></returns>
        public DataTable GetStockRoom(string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            return _dal.GetStockRoom(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }        

        /// <summary>
        /// 查询是否需要初始化
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsNeedInitStock(Guid manufacturersId, Guid quarazoDataId)
        {
            SupplierStockRoom roomBll = new SupplierStockRoom(_dbName);

            // Returns true when no stock room row exists for this manufacturer and customer, so an
            // existing room is what marks the pair as already initialised.
            return !roomBll.Exists(string.Format("ManufacturersId='{0}' AND CustomerID='{1}'", manufacturersId, quarazoDataId));
        }

        /// <summary>
        /// 初始化库存
        /// </summary>
        public bool InitStock(Guid manufacturersId, Guid quarazoDataId, bool isNewSup)
        {
            // isNewSup goes to the DAL unchanged together with both ids.
            return _dal.InitStock(manufacturersId, quarazoDataId, isNewSup);
        }
    }
}
