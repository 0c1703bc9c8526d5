/*
 * Business-layer wrapper over the DAL class of the same name, covering purchase-order headers
 * combined with their detail lines. Every public method passes its arguments unchanged to the
 * matching DAL method and returns that result, out parameters included. Behaviour on empty or
 * failing input is therefore the DAL's. The class derives from PurchaseOrdersDetail, so the base
 * model methods sit alongside these queries. PurchaseOrdersDetailBll reads in-transit quantities
 * through this class.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
   public class PurchaseOrdersDataTotal : PurchaseOrdersDetail
    {
        /// <summary>
        /// Fully qualified because this BLL class shares its name with the DAL type; written
        /// without the namespace, the name would resolve to this class itself.
        /// </summary>
        private BraveRel.DAL.PurchaseOrdersDataTotal dal;
        public PurchaseOrdersDataTotal()
        {
            dal = new BraveRel.DAL.PurchaseOrdersDataTotal();
        }
        /// <summary>
        /// dbName is given to both the base model and the DAL, so both target the same database.
        /// </summary>
        public PurchaseOrdersDataTotal(string dbName)
            : base(dbName)
        {
            dal = new BraveRel.DAL.PurchaseOrdersDataTotal(dbName);
        }
        /// <summary>
        /// 得到采购单的明细表以及部分主表的数据字段；
        /// </summary>
        /// <param name="strWhere">查询条件比如：ManufacturersId='xxxx'</param>
        /// <param name="sqlOrderBy">排序字段名</param>
        /// <param name="pageSize">每页的数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">返回布局</param>
        /// <returns>返回DataSet对象；默认情况下第一个表是返回没有分页的Counts值，第二个表示分页好的数据集表</returns>
        public DataSet GetPurchaseOrdersTotalData(string strWhere, string sqlOrderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL to the total number of rows before paging, not to the
            // number of rows in the page.
            return dal.GetPurchaseOrdersTotalData(strWhere, sqlOrderBy, pageSize, pageIndex, out Counts);

        }

        /// <summary>
        /// 通过采购明细表以及部分字段主表的DataTable值{GetPurchaseOrdersTotalData的返回第二个表GetPurchaseOrdersListAndDetail} 返回采购列表
        /// </summary>
        /// <param name="dt">采购明细表以及部分字段主表</param>
        /// <returns></returns>
        public virtual List<View_PurchaseOrdersDetail> ProcTotalDataModel(DataTable dt)
        {
            // Expects the paged table produced by GetPurchaseOrdersTotalData, i.e. its second
            // table, not the count table.
            return dal.ProcTotalDataModel(dt);
        }

        /// <summary>
        /// 返回采购明细集合『主表+明细』
        /// </summary>
        /// <param name="dt">采购主表+明细数据表</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.PurchaseOrdersDataTotal> ProcDataTableToList(DataTable dt)
        {
            return dal.ProcDataTableToList(dt);
        }

  /// <summary>
        /// 根据供应商和客户以及产品ID返回该产品的在途组合数量
        /// </summary>
        /// <param name="ManufacturersId">供应商</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="productId">产品IID</param>
        /// <returns>返回采购主表+明细合并表</returns>
        public virtual DataTable GetPurchaseIntransitQty(Guid ManufacturersId, Guid CustomerId, long productId)
        {
            // Callers read column PurchaseIntransitQty from the first row of this table;
            // PurchaseOrdersDetailBll treats a table with no rows as no in-transit quantity.
            return dal.GetPurchaseIntransitQty(ManufacturersId, CustomerId, productId);
        }

/// <summary>
        /// 更新到货产品的成本价信息
        /// </summary>
        /// <param name="ManufacturersId">供应商</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="BillId">采购单ID</param>
        /// <returns></returns>
        public virtual List<PoProductCostData> UpdatePoStockInProduct(Guid ManufacturersId, Guid CustomerId, Guid BillId, out int RunResultState)
        {
            // RunResultState is an out status from the DAL, returned alongside the list of cost
            // records.
            return dal.UpdatePoStockInProduct(ManufacturersId, CustomerId,BillId, out RunResultState);
        }




    }
}
