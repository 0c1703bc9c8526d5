/*
 * Business-layer wrapper for stock inventory bills. It offers a paged view query plus add, update
 * and void operations, and each forwards unchanged to StockInventoryDal. Adding and updating take
 * the bill together with its detail list, so the header and its lines reach the DAL in one call.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// StockInventoryBll
    /// </summary>
    public class StockInventoryBll : StockInventory
    {

        private readonly BraveRel.DAL.StockInventoryDal dal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public StockInventoryBll()
        {
            dal = new BraveRel.DAL.StockInventoryDal();
        }
        /// <summary>
        /// 构造函数 
        /// </summary>
        public StockInventoryBll(string dbName)
            : base(dbName)
        {
            // The DAL uses the same database name that is passed to the base class.
            dal = new BraveRel.DAL.StockInventoryDal(dbName);
        }

        /// <summary>
        /// 获取分页数据列表--视图
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
		/// 添加盘点单
		/// </summary>
		/// <param name="item">盘点单信息</param>
		/// <param name="mList">盘点单产品信息</param>
		public bool AddBill(BraveRel.Model.StockInventory item, List<BraveRel.Model.StockInventoryDetail> mList)
        {
            return dal.AddBill(item, mList);
        }

        /// <summary>
        /// 修改盘点单
        /// </summary>
        /// <param name="item">盘点单信息</param>
        /// <param name="mList">盘点单产品信息</param>
        public bool UpdateBill(BraveRel.Model.StockInventory item, List<BraveRel.Model.StockInventoryDetail> mList)
        {
            return dal.UpdateBill(item, mList);
        }

        /// <summary>
        /// 作废盘点单
        /// </summary>
        /// <param name="id">盘点单ID</param>
        public bool DeleteBill(Guid id)
        {
            // Returns whatever the DAL reports; no check on the Id is made here.
            return dal.DeleteBill(id);
        }
    }
}
