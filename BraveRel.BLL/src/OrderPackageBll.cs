/*
 * Reads an order's packages and routes package and logistics state changes to OrderPackageDal,
 * choosing the data-layer call from how the order is linked to other orders. The links come from
 * OrderConnectDataBll.GetConnectOrderList: each entry carries a ConnectOrderId and a QuarazoType
 * of 0, 1 or 2, and the entry whose ConnectOrderId equals the current order gives that order's
 * role. From this role and the requested state, UpdatePackageState picks one of four calls:
 * stock-in, stock-out, sign, or a paired stock-in. The paired stock-in also sets the linked
 * order's package with the same OrderIndex to state 4. The save and edit methods only forward to
 * the data layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System.Transactions;

namespace BraveRel.BLL
{
 	 	 	 	 	 	 	 	/// <summary>
	/// 业务逻辑类OrderPackage 的摘要说明。
	/// </summary>
    public class OrderPackageBll : OrderPackage
    {
        /// <summary>
        /// Passed to OrderConnectDataBll so that linked orders are read from the same database.
        /// </summary>
        private string _dbName;
        private OrderPackageDal _dal;
        /// <summary>
        /// Recreated in each update call; the constructors do not set it.
        /// </summary>
        private OrderConnectDataBll orderConnectBll;
        public OrderPackageBll()
        {
            _dbName = "";
            _dal = new OrderPackageDal();
        }

        public OrderPackageBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new OrderPackageDal(dbName);
        }

        public List<Model.OrderPackage> GetOrderPackList(long orderId)
        {
            // Returns only released packages, sorted by OrderIndex. The ?? turns a null result
            // from GetModelList into an empty list, so callers can iterate it without a null
            // check.
            return GetModelList(string.Format("OrderId={0} AND Release=1 Order By OrderIndex", orderId)) ?? new List<Model.OrderPackage>();
        }

        /// <summary>
        /// Forwarded unchanged to the data layer, like the other save and edit methods below; any
        /// validation or transaction handling happens there.
        /// </summary>
        public bool SaveShipmentSup(long orderId, int qty, List<Model.OrderPackage> list, string accountName)
        {
            return _dal.SaveShipmentSup(orderId, qty, list,accountName);
        }

        public bool EditPackageQtySup(long orderId, int qty, long oldPackKey, List<Model.OrderPackage> list, string accountName)
        {
            return _dal.EditPackageQtySup(orderId, qty, oldPackKey, list, accountName);
        }

        public bool AddPackageQty(long orderId, int qty, bool isAgency, List<Model.OrderPackage> list, string accountName)
        {
            return _dal.AddPackageQty(orderId, qty, isAgency, list, accountName);
        }


        public bool EditPackageQty(long orderId, int qty, long parentOrderId, bool isAgency, List<Model.OrderPackage> addList, List<Model.OrderPackage> updateList, List<Model.OrderPackage> deleteList, string accountName)
        {
            return _dal.EditPackageQty(orderId, qty, parentOrderId, isAgency, addList, updateList, deleteList, accountName);
        }

        /// <summary>
        /// Works out the ids of linked orders from the order's connection list and passes them,
        /// with the new logistic state, to the data layer.
        /// </summary>
        public bool UpdateLogisticState(Model.OrderData orderItem, int logisticState, Guid roomId, bool isAgency, string accountName)
        {
            // Both ids stay 0 when the order has no links or when no entry of the sought type
            // exists, and 0 is then what the data layer receives.
            long supOrderId = 0;
            long agencyOrderId = 0;
            orderConnectBll = new OrderConnectDataBll(_dbName);
            List<Model.OrderConnectData> orderConList = orderConnectBll.GetConnectOrderList(orderItem.Id);
            // A count of 1 means only the order itself is listed, so there is nothing to link.
            if (orderConList.Count > 1)
            {
                // The entry for this order gives its role (QuarazoType), which decides which linked
                // ids are looked up.
                Model.OrderConnectData orderCon = orderConList.FirstOrDefault(t => t.ConnectOrderId == orderItem.Id);
                // For a type-0 order both the type-2 and the type-1 ids are collected. For
                // example, the list {A:0, B:1, C:2} for order A gives supOrderId C and
                // agencyOrderId B.
                if (orderCon.QuarazoType == 0)//代理订单
                {
                    Model.OrderConnectData supCon = orderConList.FirstOrDefault(t => t.QuarazoType == 2);
                    if (supCon != null)
                    {
                        supOrderId = supCon.ConnectOrderId;
                    }
                    Model.OrderConnectData agencyCon = orderConList.FirstOrDefault(t => t.QuarazoType == 1);
                    if (agencyCon != null)
                    {
                        agencyOrderId = agencyCon.ConnectOrderId;
                    }
                }
                else if (orderCon.QuarazoType == 1)
                {
                    Model.OrderConnectData agencyCon = orderConList.FirstOrDefault(t => t.QuarazoType == 0);
                    if (agencyCon != null)
                    {
                        supOrderId = agencyCon.ConnectOrderId;
                    }
                }
            }
            return _dal.UpdateLogisticState(orderItem,logisticState, roomId, supOrderId, agencyOrderId, isAgency, accountName);
        }

        /// <summary>
        /// State 2 is stock-in, 3 is stock-out and 4 is signing. Any other state, or an QuarazoType
        /// with no branch, ends in false. Exceptions go to ExceptionHandler and also return false.
        /// </summary>
        public bool UpdatePackageState(Model.OrderPackage item, int state,int opType,int quarazoType, string accountName)
        { 
            orderConnectBll = new OrderConnectDataBll(_dbName);
            List<Model.OrderConnectData> orderConList;
            try
            {
                // The list includes the current order itself, so a count of 1 means the order
                // stands alone.
                orderConList = orderConnectBll.GetConnectOrderList(item.OrderId);
                if (orderConList.Count == 1)//无关联订单
                {
                    if (state == 2)//入库
                    {
                       // For a standalone order, state 2 maps to StockIn, state 3 to StockOut with
                       // linked id 0, and state 4 to Sign.
                       return _dal.StockIn(item,opType, quarazoType, accountName);
                    }
                    else if (state == 3)//出库
                    {
                        return _dal.StockOut(item, 0,opType,quarazoType, accountName);
                    }
                    else if (state == 4)//签收
                    {
                        return _dal.Sign(item, opType, quarazoType, accountName);
                    }
                }
                else
                {
                    // Whether any type-2 entry exists picks the branch; inside each branch, the
                    // current order's own QuarazoType picks the action.
                    if (orderConList.Exists(t=>t.QuarazoType==2))//有供应商
                    {
                        Model.OrderConnectData currCon = orderConList.FirstOrDefault(t => t.ConnectOrderId == item.OrderId);
                        if (currCon.QuarazoType == 0)//代理
                        {
                            if (state == 2)//入库
                            {
                                Model.OrderConnectData supCon = orderConList.FirstOrDefault(t => t.QuarazoType == 2);
                                // Fetches the linked type-2 order's package with the same
                                // OrderIndex, so that both are updated together. That package is
                                // set to state 4 and stamped with the updater and the time before
                                // going to ManuStockInSupplier.
                                Model.OrderPackage supItem = GetModel(string.Format("OrderId={0} AND OrderIndex={1}", supCon.ConnectOrderId, item.OrderIndex));
                                supItem.State = 4;
                                supItem.Updater = accountName;
                                supItem.UpdateTime = DateTime.Now;
                                return _dal.ManuStockInSupplier(item, supItem, opType, accountName);
                            }
                            else if (state == 3)//出库
                            {
                                // Stock-out from a type-0 order passes the linked type-1 order id
                                // along, or 0 when there is none.
                                long manuOrderId = 0;
                                Model.OrderConnectData manuCon = orderConList.FirstOrDefault(t => t.QuarazoType == 1);
                                if (manuCon != null)
                                {
                                    manuOrderId = manuCon.ConnectOrderId;
                                }
                                return _dal.StockOut(item, manuOrderId,opType, quarazoType, accountName);
                            }
                            else if (state == 4)//签收，
                            {
                                return _dal.Sign(item, opType, quarazoType, accountName);
                            }
                        }
                        else if (currCon.QuarazoType == 1)
                        {
                            if (state == 2)//代理入库，
                            {
                                Model.OrderConnectData agCon = orderConList.FirstOrDefault(t => t.QuarazoType == 0);
                                // Stock-in on a type-1 order loads the type-0 order's package with
                                // the same OrderIndex, sets it to state 4 and stamps UpdateTime
                                // before the paired call.
                                Model.OrderPackage agItem = GetModel(string.Format("OrderId={0} AND OrderIndex={1}", agCon.ConnectOrderId, item.OrderIndex));
                                agItem.State = 4;
                                agItem.UpdateTime = DateTime.Now;
                                return _dal.AgencyStockInManu(item, agItem, opType, accountName);
                            }
                            else if (state == 3)//代理发货
                            {
                                return _dal.StockOut(item, 0,opType,quarazoType, accountName);
                            }
                            else if (state == 4)//签收
                            {
                                return _dal.Sign(item, opType, quarazoType, accountName);
                            }
                        }
                        else
                        {
                            // Any current type other than 0 or 1 is logged here and rejected.
                            ExceptionHandler.HandleException("更新包裹状态，关联订单异常");
                            return false;
                        }
                    }
                    else//无供应商
                    {
                        // Without a type-2 entry the branches match the supplier case, except that
                        // a type-0 stock-in is a plain StockIn.
                        Model.OrderConnectData currCon = orderConList.FirstOrDefault(t => t.ConnectOrderId == item.OrderId);
                        if (currCon.QuarazoType == 0)//代理
                        {
                            if (state == 2)
                            {
                                return _dal.StockIn(item,opType,quarazoType, accountName);
                            }
                            else if (state == 3)//发货
                            {
                                long manuOrderId = 0;
                                Model.OrderConnectData manuCon = orderConList.FirstOrDefault(t => t.QuarazoType == 1);
                                if (manuCon != null)
                                {
                                    manuOrderId = manuCon.ConnectOrderId;
                                }
                                return _dal.StockOut(item, manuOrderId,opType, quarazoType, accountName);
                            }
                            else if (state == 4)
                            {
                                return _dal.Sign(item, opType, quarazoType, accountName);
                            }
                        }
                        else if (currCon.QuarazoType == 1)//生产企业
                        {
                            // The same paired stock-in as in the supplier branch: the type-0
                            // order's package with the same OrderIndex is set to state 4 and
                            // passed along.
                            if (state == 2)//代理入库
                            {
                                Model.OrderConnectData agCon = orderConList.FirstOrDefault(t => t.QuarazoType == 0);
                                Model.OrderPackage agItem=GetModel(string.Format("OrderId={0} AND OrderIndex={1}",agCon.ConnectOrderId,item.OrderIndex));
                                agItem.State = 4;
                                agItem.UpdateTime = DateTime.Now;
                                return _dal.AgencyStockInManu(item, agItem, opType, accountName);
                            }
                            else if (state == 3)//代理发货
                            {
                                return _dal.StockOut(item, 0,opType, quarazoType, accountName);
                            }
                            else if (state == 4)
                            {
                                return _dal.Sign(item, opType, quarazoType, accountName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookups or the data layer is logged, and control falls
                // through to false.
                ExceptionHandler.HandleException(ex);
            }
            // Also reached whenever state is not 2, 3 or 4, in any branch.
            return false;
        }
    }
}
