/*
 * Handles detail lines of return purchase orders, mostly by passing queries to
 * ReturnPurchaseOrdersDal and returning its results unchanged. UpdateList replaces a return's
 * detail lines by deleting them through the inherited DeleteByWhere and adding the new ones
 * through the inherited Add. AddList only adds new lines. Both insert lines in OrderNo order and
 * report failure as false instead of throwing. The other methods run product, stock-out quantity
 * and stock-out list lookups for a manufacturer, customer and return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 退货采购单明细表
    /// </summary>
    public class ReturnPurchaseOrdersBll : ReturnPurchaseOrdersDetail
    {
        /// <summary>
        /// Set once in either constructor; every query method below goes through it.
        /// </summary>
        readonly ReturnPurchaseOrdersDal dal;

        public ReturnPurchaseOrdersBll()
        {
            dal = new ReturnPurchaseOrdersDal();
        }

        public ReturnPurchaseOrdersBll(string dbName)
        {
            dal = new ReturnPurchaseOrdersDal(dbName);
        }

        /// <summary>
        /// 按条件查询详细列表（退货）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual List<View_ReturnPurchaseOrdersDetail> GetTempList(string strWhere)
        {
            return this.dal.GetModelList(strWhere);
        }
        /// <summary>
        /// 按条件查询详细列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual List<View_ReturnPurchaseOrdersDetail> GetExportModelList(string strWhere)
        {
            return this.dal.GetExportModelList(strWhere);
        }

        /// <summary>
        /// 按条件按页查询数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public virtual List<View_ReturnPurchaseOrdersDetail> GetPageModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            // The total record count comes back through Counts. This method takes pageSize before
            // pageIndex, the reverse of GetReturnPoProductModelList.
            return this.dal.GetPageModelList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 更新列表(退货)
        /// </summary>
        /// <param name="RetPoList"></param>
        /// <returns></returns>
        public virtual bool UpdateList(long ReturnId, List<Model.ReturnPurchaseOrdersDetail> RetPoList)
        {
            Boolean returnValue = false;
            try
            {
                if (RetPoList != null && RetPoList.Count > 0)
                {
                    // ReturnId is formatted into a quoted condition, so ReturnId 42 gives "
                    // ReturnId='42' ".
                    string strWhere = string.Format(" ReturnId='{0}' ", ReturnId);
                    // New lines are added only when the delete removed at least one row. For a
                    // return with no existing detail lines this method adds nothing and returns
                    // false, so such a return has to be filled through AddList.
                    if (DeleteByWhere(strWhere) > 0)
                    {
                        returnValue = true;
                        // Sorting by OrderNo inserts lines in ascending order: input OrderNo 3, 1,
                        // 2 is added as 1, 2, 3.
                        RetPoList = RetPoList.OrderBy(p => p.OrderNo).ToList();
                        // Each Add overwrites returnValue, so the result reflects only the last
                        // line added. In the example above it is the Add result for OrderNo 3.
                        foreach (Model.ReturnPurchaseOrdersDetail m_PoM in RetPoList)
                        {
                            //添加退货信息
                            returnValue = Add(m_PoM);
                        }
                    }

                }
            }
            catch (Exception)
            {
                // Any exception from the delete, the sort or an Add ends up here and is reported
                // as false. Rows already deleted or added before the exception are left as they
                // are.
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// 添加列表(退货)
        /// </summary>
        /// <param name="RetPoList"></param>
        /// <returns></returns>
        public virtual bool AddList(List<Model.ReturnPurchaseOrdersDetail> RetPoList)
        {
            Boolean returnValue = false;
            try
            {
                // A null or empty list skips the loop, so returnValue stays false.
                if (RetPoList != null && RetPoList.Count > 0)
                {
                    // As in UpdateList, lines are inserted in ascending OrderNo, and only the last
                    // Add decides the returned value.
                    RetPoList = RetPoList.OrderBy(p => p.OrderNo).ToList();
                    foreach (Model.ReturnPurchaseOrdersDetail m_PoM in RetPoList)
                    {
                        //添加退货信息
                        returnValue = Add(m_PoM);
                    }

                }
            }
            catch (Exception)
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// 获取退货采购单产品列表
        /// </summary>
        /// <param name="ManufacturersId">厂商Id</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="SupplierId">供应商Id</param>
        /// <param name="Search">搜索匹配关键词</param>
        /// <param name="sqlOrderBy">排序规则</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">分页行数</param>
        /// <param name="Counts">记录总行数</param>
        /// <returns></returns>
        public List<ReturnPoProductList> GetReturnPoProductModelList(Guid ManufacturersId, Guid CustomerId, Guid SupplierId,
            string Search, string sqlOrderBy, int pageIndex, int pageSize, out int Counts)
        {
            // Paging arguments go to the DAL as pageIndex then pageSize, and the total row count
            // comes back through Counts.
            return dal.GetReturnPoProductModelList(ManufacturersId, CustomerId, SupplierId, Search, sqlOrderBy, pageIndex, pageSize,
                out Counts);
        }

        /// <summary>
        /// 获取退货采购出库数量
        /// </summary>
        /// <param name="ManufacturersId">厂商Id</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="ReturnId">退货单Id</param>
        /// <param name="ProductId">产品Id</param>
        /// <param name="FunNum">转换数量</param>
        public decimal GetReturnPoProductStockOutQty(Guid ManufacturersId,Guid CustomerId, long ReturnId, long ProductId, int FunNum)
        {
            // The stock-out quantity for one product of a return comes directly from the DAL,
            // which also receives the conversion number FunNum.
            return dal.GetReturnPoProductStockOutQty(ManufacturersId,CustomerId, ReturnId, ProductId, FunNum);
        }

        /// <summary>
        /// 获取退货返销仓单列表
        /// </summary>
        /// <param name="ManufacturersId">厂商Id</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="ReturnId">退货单Id</param>
        /// <returns>仓单列表</returns>
        public List<StockOutList> GetReturnPoProductStockOutList(Guid ManufacturersId, Guid CustomerId, long ReturnId)
        {
            // This three-argument overload returns StockOutList rows for the whole return. The
            // five-argument overload below returns ReturnPoProductStockOutModel rows for a single
            // product.
            return dal.GetReturnPoProductStockOutList(ManufacturersId,CustomerId,ReturnId);
        }

        /// <summary>
        /// 判断退货采购单明细所包含产品批次是否已全部完成出库操作
        /// </summary>
        /// <param name="ManufacturersId">厂商Id</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="ReturnId">退货单Id</param>
        /// <param name="ProductId">产品Id</param>
        /// <param name="FunNum">转换数量</param>
        public int GetReturnPoToStockOut(Guid ManufacturersId, Guid CustomerId, long ReturnId, long ProductId, int FunNum)
        {
            // The DAL's integer result is returned unchanged, with no interpretation here.
            return dal.GetReturnPoToStockOut(ManufacturersId,CustomerId,ReturnId,ProductId,FunNum);
        }

        /// <summary>
        /// 获取待出库仓单列表
        /// </summary>
        /// <param name="ManufacturersId">厂商Id</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="ReturnId">退货单Id</param>
        /// <param name="ProductId">产品Id</param>
        /// <param name="FunNum">转换数量</param>
        public List<ReturnPoProductStockOutModel> GetReturnPoProductStockOutList(Guid ManufacturersId, Guid CustomerId, long ReturnId,
            long ProductId, int FunNum)
        {
            // This narrows the lookup to one product and its FunNum, and returns a different model
            // type from the three-argument overload.
            return dal.GetReturnPoProductStockOutList(ManufacturersId,CustomerId,ReturnId,ProductId,FunNum);
        }
    }
}
