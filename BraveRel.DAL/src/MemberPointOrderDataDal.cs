/*
 * Data access for member point exchange orders: a paged read from the View_PointOrderList view,
 * plus create, cancel and physical delete. Each write method opens its own connection and
 * transaction from the inherited ConnectionString, and passes that transaction to the inherited
 * Add, Update and Delete methods and to helper DALs built with the same database key. Every step
 * returns a bool. The first false result or any exception rolls everything back and returns false.
 * Commit happens only after every step has succeeded. Each write method builds fresh helper
 * instances before use, so nothing carries over from an earlier call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    /// Inherits the paging, Add, Update, Delete and ConnectionString members used below from
    /// MemberPointOrderData.
    /// </summary>
    public class MemberPointOrderDataDal : MemberPointOrderData
    {
        /// <summary>
        /// Holds the database key given to the constructor, so each helper DAL created later
        /// targets the same key as this instance.
        /// </summary>
        private string _dbName;
        private MemberPointOrderDetail pointOrderDetail;
        private MemberPointCustomerLogDal pointLogDal;
        private BillNoFormulateDal bllNoFormulateDal;
        private BillOperationLogDal billOperationDal;
        private ProductDataDal productDal; //产品


        /// <summary>
        /// Stores an empty key and calls the base parameterless constructor instead of passing a
        /// key to it.
        /// </summary>
        public MemberPointOrderDataDal()
        {
            this._dbName = "";
        }
        public MemberPointOrderDataDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
        }

        /// <summary>
        /// 查询订单列表数据 视图
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">记录数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="Counts">输出记录总数</param>
        /// <returns>数据集合</returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The caller's condition is run through the keyword filter before it reaches the
                // pager, which also fills Counts through its out parameter.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return this.GetListByPager("View_PointOrderList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On any exception the caller gets a null table and a count of 0, so a null result
                // must be checked before use.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 创建订单
        /// </summary>
        /// <param name="orderItem">订单对象</param>
        /// <param name="detailList">订单子表List</param>
        /// <returns></returns>
        public bool AddOrder(Model.MemberPointOrderData orderItem, List<Model.MemberPointOrderDetail> detailList)
        {
            pointOrderDetail = new MemberPointOrderDetail(_dbName);
            pointLogDal = new MemberPointCustomerLogDal(_dbName);
            bllNoFormulateDal = new BillNoFormulateDal(_dbName);
            billOperationDal = new BillOperationLogDal(_dbName);
            productDal = new ProductDataDal(_dbName);
            using (SqlConnection connection = new SqlConnection(this.ConnectionString))
            {
                connection.Open();
                using (SqlTransaction tran = connection.BeginTransaction())
                {
                    try
                    {
                        // When OrderNo is blank after trimming, a new bill number is drawn inside
                        // the same transaction, so a later rollback also undoes the number update;
                        // a null OrderNo throws here and ends in the catch below.
                        if (string.IsNullOrEmpty(orderItem.OrderNo.Trim()))
                        {
                            orderItem.OrderNo = bllNoFormulateDal.GetBillNoAndUpdate(orderItem.ManufacturersId, Model.Enum.BillType.MemberPointOrderData, tran);
                        }

                        // The order header is inserted before its details and before the point
                        // deduction.
                        if (!Add(orderItem, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                        // For each detail row, the detail is inserted and then point stock is
                        // lowered; with OrderCount 3 the update sets PointStockQty=PointStockQty-3
                        // only for that product Id when IsPointProduct=1. An empty list skips
                        // straight to the point deduction.
                        foreach (Model.MemberPointOrderDetail item in detailList)
                        {
                            //写入积分兑换明细
                            if (!pointOrderDetail.Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                            //减库存
                            if (!productDal.Update(string.Format("PointStockQty=PointStockQty-{0}", item.OrderCount), string.Format("Id={0} AND IsPointProduct=1", item.ProductId), tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        //积分抵扣
                        if (!pointLogDal.ReducePointExchange(orderItem, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                        // The log entry records orderItem.Id as it stands after Add, with
                        // CustomerId filled from ManufacturersId.
                        Model.BillOperationLog operationModel = new Model.BillOperationLog
                        {
                            Id = Guid.NewGuid(),
                            ManufacturersId = orderItem.ManufacturersId,
                            CustomerId = orderItem.ManufacturersId,
                            OrderId = orderItem.Id,
                            Position = "",   //操作位置
                            ActionName = "",
                            ControllersName = "",
                            BillType = (int)Model.Enum.BillType.MemberPointOrderData,
                            OpType = (int)Model.Enum.BillOpType.AddAction,
                            OpTypeName = Model.Enum.BillOpTypeName.ToName(Model.Enum.BillOpType.AddAction),
                            Message = "创建订单",
                            CreateTime = DateTime.Now,
                            Creater = orderItem.Creater
                        };
                        if (!billOperationDal.Add(operationModel, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        // Commit is the only path to the true result below; each failure path has
                        // already returned false.
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the steps above, including bill numbering, is
                        // reported, then the whole transaction is rolled back.
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 取消积分订单
        /// </summary>
        /// <param name="pointOrder"></param>
        /// <returns></returns>
        public bool CancelOrder(Model.MemberPointOrderData pointOrder)
        {
            pointLogDal = new MemberPointCustomerLogDal(_dbName);
            productDal = new ProductDataDal(_dbName);
            pointOrderDetail = new MemberPointOrderDetail(_dbName);
            using (SqlConnection connection = new SqlConnection(this.ConnectionString))
            {
                connection.Open();
                using (SqlTransaction tran = connection.BeginTransaction())
                {
                    try
                    {
                        // The order's detail rows are loaded by OrderId first, so the loop below
                        // knows how much stock to give back.
                        IList<Model.MemberPointOrderDetail> detailList = DataTableHelper.DataTableToList<Model.MemberPointOrderDetail>(pointOrderDetail.GetList(string.Format("OrderId={0}", pointOrder.Id)));
                        //更改订单为已取消
                        if (!this.Update(string.Format("[OrderState]={0}", (int)OrderState.AlreadyCanceled), string.Format("[Id]={0}", pointOrder.Id), tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                        foreach (Model.MemberPointOrderDetail item in detailList)
                        {
                            //更改库存
                            Model.ProductData product = productDal.GetModel(item.ProductId) ?? new Model.ProductData();
                            pointOrder.Remark = product.Name;
                            // Mirrors the deduction in AddOrder: with OrderCount 3 it sets
                            // PointStockQty=PointStockQty+3 for that point product.
                            if (!productDal.Update(string.Format("PointStockQty=PointStockQty+{0}", item.OrderCount), string.Format("Id={0} AND IsPointProduct=1", item.ProductId), tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        //返还积分
                        if (!pointLogDal.AddPointCancelExchange(pointOrder, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 物理删除积分兑换单（不常用）
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public bool DeleteOrder(long orderId)
        {
            // Physical removal touches only the order header and its detail rows; stock and points
            // are left as they are.
            pointOrderDetail = new MemberPointOrderDetail(_dbName);
            using (SqlConnection connection = new SqlConnection(this.ConnectionString))
            {
                connection.Open();
                using (SqlTransaction tran = connection.BeginTransaction())
                {
                    try
                    {
                        // The header row is deleted first, then its details by OrderId.
                        if (!this.Delete(orderId, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                        // Zero deleted detail rows counts as failure, so an order with no details
                        // rolls back and stays in place.
                        if (pointOrderDetail.DeleteByWhere(string.Format("OrderId={0}", orderId), tran) == 0)
                        {
                            tran.Rollback();
                            return false;
                        }
                        // Both deletes become permanent together here, or neither does.
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
