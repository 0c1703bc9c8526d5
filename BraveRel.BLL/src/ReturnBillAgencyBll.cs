/*
 * Agency return-bill queries and detail calls. Each method creates a ReturnBillDal on the stored
 * database name per call. Results come back as the DAL's DataTable, except
 * GetOrderReturnProductList, which converts the same query's table into ReturnBill models.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 经销商退货业务处理类
    /// </summary>
    public class ReturnBillAgencyBll
    {
        private string _dbName;
        ReturnBillDal returnbillDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReturnBillAgencyBll()
        {
            _dbName = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReturnBillAgencyBll(string dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 根据订单编号列表获取该订单下的所有退货 经销商业务
        /// </summary>
        public DataTable ReturnBillOrderProductSummary(Guid quarazoDataId, Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            returnbillDal = new ReturnBillDal(_dbName);
            // Filter, ordering and paging pass through untouched, and Counts is filled by the DAL.
            return returnbillDal.ReturnBillOrderProductSummary(quarazoDataId, customerId, wheres, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取可退货的商品--过滤掉失败订单、支付中订单
        /// </summary>
        /// <param name="orderIdList">订单编号列表</param>
        public DataTable GetOrderReturnProductDataTable(IList<long> orderIdList, bool isNoInvalid, bool isNoDelete)
        {
            returnbillDal = new ReturnBillDal(_dbName);
            // Runs the same DAL query as GetOrderReturnProductList but returns the raw table.
            return returnbillDal.GetOrderReturnProductList(orderIdList, isNoInvalid, isNoDelete);
        }

        /// <summary>
        /// 获取可退货的商品--过滤掉失败订单、支付中订单
        /// </summary>
        /// <param name="orderIdList">订单编号列表</param>
        public IList<Model.ReturnBill> GetOrderReturnProductList(IList<long> orderIdList, bool isNoInvalid, bool isNoDelete)
        {
            returnbillDal = new ReturnBillDal(_dbName);
            // Same DAL call and flags as GetOrderReturnProductDataTable, converted to ReturnBill
            // objects with DataTableHelper.
            return DataTableHelper.DataTableToList<Model.ReturnBill>(returnbillDal.GetOrderReturnProductList(orderIdList, isNoInvalid, isNoDelete));
        }

        /// <summary>
        /// 根据退货单号列表获取退货单信息
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetSelectReturnBillList(IList<long> orderIdList)
        {
            returnbillDal = new ReturnBillDal(_dbName);
            return returnbillDal.GetSelectReturnBillList(orderIdList);
        }

        /// <summary>
        ///添加退货明细信息 经销商业务
        /// </summary>
        public DataTable AgencyOrderReturnBillDetail(Model.ReturnBill returnbill)
        {
            returnbillDal = new ReturnBillDal(_dbName);
            // Returns the DataTable the DAL produces for this return bill.
            return returnbillDal.AgencyOrderReturnBillDetail(returnbill, null);
        }
    }
}
