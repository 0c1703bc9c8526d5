/*
 * Records change notifications: business events such as price changes, product permission changes,
 * orders, return bills, notices, scenes and catalogue items each become one or more
 * SupplierDataUpdate rows, written through the base class's Add. Each public entry point decides
 * whether the event applies and sets a Category and an OperationType, and some also set an agency
 * and an item id. The entry point then calls one of two Insert overloads. The single-record Insert
 * expands AgencyIdList and ItemIdList into separate rows, and the list Insert stamps each row's Id
 * and CreateTime and writes it, inside the caller's transaction when one is given. Most entry
 * points return true when the event does not apply, and return false after passing any exception
 * to ExceptionHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using System.Data.SqlClient;
using System.Data;

namespace BraveRel.DAL
{
    ///<summary>
    /// 数据变更通知数据访问类。
    ///</summary>
    public class SupplierDataUpdateDal : SupplierDataUpdate
    {
        //构造函数
        public SupplierDataUpdateDal()
            : base()
        {
            // The parameterless constructor leaves the key empty, and every helper DAL created
            // later in this class is built with that same value.
            this._dbName = "";
        }

        //构造函数
        public SupplierDataUpdateDal(string dbkey)
            : base(dbkey)
        {
            // The same key goes to the base class and is kept here, so the helper DALs created
            // inside methods target the same database as this instance.
            this._dbName = dbkey;
        }

        /// <summary>
        /// Passed to the constructor of each helper DAL this class creates, such as
        /// AgencyCustomerDal, OrderDataDal, ReturnBillDal and SceneDal.
        /// </summary>
        private string _dbName;


        /// <summary>
        /// Each of these helper fields is replaced by a new instance inside the method that uses
        /// it, so it only ever holds the helper from the most recent call.
        /// </summary>
        AgencyCustomerDal agencycusDal;
        OrderAgencyDal orderagencyDal;
        OrderDataDal orderDal;
        ReturnBillDal returnbillDal;
        SceneDal sceneDal;

        #region 数据变更通知（新增方法）

        ///<summary>
        ///新增【数据变更通知,支持多个经销商】
        ///</summary>
        public bool Insert(Model.SupplierDataUpdate supplierdu, SqlTransaction trans)
        {
            // Stays false only when an exception is caught; otherwise the result of the list
            // Insert is returned.
            bool result = false;
            try
            {
                // Collects the expanded rows; if supplierdu is null this list stays empty, and the
                // list Insert then writes nothing and returns true.
                List<Model.SupplierDataUpdate> supplierduList = new List<Model.SupplierDataUpdate>();

                if (supplierdu != null)
                {
                    // When neither list has entries, one row is written and it keeps the source's
                    // own AgencyId and ItemId, because the copy is given Guid.Empty and an empty
                    // item id.
                    if ((supplierdu.AgencyIdList == null || supplierdu.AgencyIdList.Count <= 0) && (supplierdu.ItemIdList == null || supplierdu.ItemIdList.Count <= 0))
                    {
                        //供应商修改,全部经销商的数据
                        supplierduList.Add(copySupplierDataUpdate(supplierdu, Guid.Empty, ""));
                    }
                    else if ((supplierdu.AgencyIdList != null && supplierdu.AgencyIdList.Count > 0) && (supplierdu.ItemIdList != null && supplierdu.ItemIdList.Count > 0))
                    {
                        //供应商修改,指定经销商的数据
                        foreach (Guid agencyId in supplierdu.AgencyIdList)
                        {
                            // Both lists are present, so the rows form a cross product; for
                            // example, 2 agencies and 3 items give 2 × 3 = 6 rows, one for each
                            // agency-item pair.
                            foreach (string itemId in supplierdu.ItemIdList)
                            {
                                supplierduList.Add(copySupplierDataUpdate(supplierdu, agencyId, itemId));
                            }

                        }
                    }
                    else if (supplierdu.AgencyIdList != null && supplierdu.AgencyIdList.Count > 0)
                    {
                        // Only agencies are listed: one row per agency, and each row keeps the
                        // source's ItemId.
                        foreach (Guid agencyId in supplierdu.AgencyIdList)
                        {
                            supplierduList.Add(copySupplierDataUpdate(supplierdu, agencyId, ""));
                        }
                    }
                    else if (supplierdu.ItemIdList != null && supplierdu.ItemIdList.Count > 0)
                    {
                        foreach (string itemId in supplierdu.ItemIdList)
                        {
                            // Only items are listed: one row per item, and each row keeps the
                            // source's AgencyId.
                            supplierduList.Add(copySupplierDataUpdate(supplierdu, Guid.Empty, itemId));
                        }
                    }
                }
                // Every branch above ends here, so the list Insert assigns the Id and CreateTime
                // values; the copies never carry them.
                result = Insert(supplierduList, trans);
            }
            catch (Exception ex)
            {
                //处理异常
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        #endregion

        #region 供货产品、供货价格、产品信息、折扣促销活动上新、产品权限分配 回收删除    增量主动推送
        public bool Insert(IList<Model.SupplierDataUpdate> supplierduList, SqlTransaction trans)
        {
            // Starts as true, so an empty list is reported as success without any write.
            bool result = true;
            try
            {
                // Read once, so every row in the batch that has no CreateTime of its own gets the
                // same timestamp.
                DateTime nowTime = DateTime.Now;
                foreach (Model.SupplierDataUpdate du in supplierduList)
                {
                    // Any Id already set on the incoming object is overwritten by a newly
                    // generated one.
                    du.Id = GetRandomId.CreateModelId();//ID生成
                    // A CreateTime set by the caller is kept; ProductPermissionInsert relies on
                    // this to give its delete and add rows different times.
                    if (du.CreateTime == DateTime.MinValue)
                    {
                        du.CreateTime = nowTime;
                    }
                    if (trans != null)
                    {
                        // Inside a transaction, the first failed Add stops the loop and returns
                        // false; rows added before it remain in the caller's transaction, and the
                        // caller must decide whether to commit or roll back.
                        if (!base.Add(du, trans)) return false;
                    }
                    else
                    {
                        // Without a transaction, the result of Add is not checked, so this path
                        // returns true unless an exception is thrown.
                        base.Add(du);
                    }
                }
            }
            catch (Exception ex)
            {
                //处理异常
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Also reached when the list itself is null, because the foreach then throws and
                // the exception is caught here.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 产品价格变更记录增量
        /// </summary>
        /// <param name="pricerecordList"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ProductPriceRecordInsert(IList<Model.ProductPriceRecord> pricerecordList, SqlTransaction tran)
        {
            // A null or empty list does nothing and falls through to return true.
            if (pricerecordList != null && pricerecordList.Count > 0)
            {
                try
                {
                    IList<Model.SupplierDataUpdate> sduList = new List<Model.SupplierDataUpdate>();
                    foreach (Model.ProductPriceRecord price in pricerecordList)
                    {
                        // Only price records whose ManufacturersId equals their CustomerId produce
                        // notifications; all other records are skipped.
                        if (price.ManufacturersId == price.CustomerId)
                        {
                            // Of the price plan types, only AgencyPrice and CustomerPrice count.
                            // AgencyPrice maps to SupProdPrice with SupProdPriceUpdate, and
                            // CustomerPrice maps to SupProd with SupProdUpdate. No AgencyId is
                            // set, so each row is written once with no agency.
                            if (price.Type == (int)Model.Enum.ProfitPricePlanTypeEnum.AgencyPrice
                                || price.Type == (int)Model.Enum.ProfitPricePlanTypeEnum.CustomerPrice)
                            {
                                sduList.Add(new Model.SupplierDataUpdate()
                                {
                                    ManufacturersId = price.ManufacturersId,
                                    ItemId = price.ProductIdStr,
                                    Category = price.Type == (int)Model.Enum.ProfitPricePlanTypeEnum.AgencyPrice ? (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupProdPrice : (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupProd,
                                    OperationType = price.Type == (int)Model.Enum.ProfitPricePlanTypeEnum.AgencyPrice ? (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.SupProdPriceUpdate : (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.SupProdUpdate
                                });
                            }
                        }
                    }
                    // If no record qualified, nothing is written and the method reaches the final
                    // return true.
                    if (sduList != null && sduList.Count > 0)
                    {
                        return Insert(sduList, tran);
                    }
                }
                catch (Exception ex)
                {
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 产品权限更新增量
        /// </summary>
        /// <param name="delPermList"></param>
        /// <param name="addPermList"></param>
        /// <returns></returns>
        public bool ProductPermissionInsert(IList<Model.ProductPermission> delPermList, IList<Model.ProductPermission> addPermList)
        {
            // When both lists are null or empty, the method skips all work and returns false at
            // the end.
            if ((delPermList != null && delPermList.Count > 0) || (addPermList != null && addPermList.Count > 0))
            {
                try
                {

                    agencycusDal = new AgencyCustomerDal(_dbName);
                    // The agency customer list is loaded only when Exists reports rows; otherwise
                    // an empty list is used, and the method then returns false without writing.
                    IList<Model.CustomerData> agencyCustomerList = agencycusDal.Exists("") ? agencycusDal.GetAgencyCustomer("", null) : new List<Model.CustomerData>();
                    IList<Model.SupplierDataUpdate> sduList = new List<Model.SupplierDataUpdate>();
                    DateTime nowTime = DateTime.Now;
                    // Add rows are stamped one second after delete rows, so for the same product
                    // and agency every add row in this call has a later CreateTime than every
                    // delete row.
                    DateTime addPermTime = nowTime.AddSeconds(1);
                    // One row is produced for each pair of permission and matching customer; a
                    // customer who matches several permissions gets several rows.
                    if (agencyCustomerList != null && agencyCustomerList.Count > 0)
                    {
                        if (delPermList != null && delPermList.Count > 0)
                        {
                            foreach (Model.ProductPermission perm in delPermList)
                            {
                                // A customer matches by level when Type is 1, by area when Type is
                                // 2, or by its own Id when Type is 3; permissions with any other
                                // Type match no one.
                                foreach (Model.CustomerData agencyCus in agencyCustomerList)
                                {
                                    //等级权限
                                    if ((perm.Type == 1 && agencyCus.LevelId == perm.LevelId)
                                        //区域权限
                                        || (perm.Type == 2 && agencyCus.AttributionAreaId == perm.AreaId)
                                        //指定经销商
                                        || (perm.Type == 3 && agencyCus.Id == perm.CustomerId))
                                    {
                                        sduList.Add(new Model.SupplierDataUpdate()
                                        {
                                            ManufacturersId = perm.ManufacturersId,
                                            AgencyId = agencyCus.Id,
                                            ItemId = perm.ProductIdStr,
                                            Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupProd,
                                            OperationType = (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.ProdPermsBrandUpdate,
                                            CreateTime = nowTime
                                        });
                                    }
                                }
                            }
                        }
                        // Additions use the same matching rules as deletions but get the
                        // ProdPermsBrandAdd operation type and the later timestamp.
                        if (addPermList != null && addPermList.Count > 0)
                        {
                            foreach (Model.ProductPermission perm in addPermList)
                            {
                                foreach (Model.CustomerData agencyCus in agencyCustomerList)
                                {
                                    //等级权限
                                    if ((perm.Type == 1 && agencyCus.LevelId == perm.LevelId)
                                        //区域权限
                                        || (perm.Type == 2 && agencyCus.AttributionAreaId == perm.AreaId)
                                        //指定经销商
                                        || (perm.Type == 3 && agencyCus.Id == perm.CustomerId))
                                    {
                                        sduList.Add(new Model.SupplierDataUpdate()
                                        {
                                            ManufacturersId = perm.ManufacturersId,
                                            AgencyId = agencyCus.Id,
                                            ItemId = perm.ProductIdStr,
                                            Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupProd,
                                            OperationType = (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.ProdPermsBrandAdd,
                                            CreateTime = addPermTime
                                        });
                                    }
                                }
                            }
                        }
                        // Written without a transaction. If customers exist but none matched, the
                        // list is empty and this returns true.
                        return Insert(sduList, null);
                    }
                }
                catch (Exception ex)
                {
                    //处理异常
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                    return false;
                }

            }
            // Reached when both input lists are empty or when no agency customers were found.
            return false;
        }

        /// <summary>
        /// 采购单信息更新增量
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="isInsert"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool OrderInfoInsert(Model.OrderData orderItem, bool isInsert, SqlTransaction tran)
        {
            // Only agency orders with a positive Id are recorded; any other order, including null,
            // returns true without writing.
            if (orderItem != null && orderItem.Id > 0 && orderItem.IsAgencyOrder == true)
            {
                try
                {
                    orderagencyDal = new OrderAgencyDal(_dbName);
                    if (true)
                    {
                        // The order's IdStr becomes the ItemId, and isInsert chooses between
                        // SupOrderTransInsert and SupOrderTransUpdate.
                        return Insert(new Model.SupplierDataUpdate()
                        {
                            ManufacturersId = orderItem.ManufacturersId,
                            AgencyId = orderItem.CustomerId,
                            ItemId = orderItem.IdStr,
                            Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupOrderTrans,
                            OperationType = (int)(isInsert ? Model.Enum.SupplierDataUpdateOperationTypeEnum.SupOrderTransInsert : Model.Enum.SupplierDataUpdateOperationTypeEnum.SupOrderTransUpdate)
                        }, tran);
                    }
                }
                catch (Exception ex)
                {
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 采购单状态更新到经销商增量
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool OrderStateInsert(long orderId, SqlTransaction tran)
        {
            orderDal = new OrderDataDal(_dbName);
            // The order is loaded by Id within the same transaction; if nothing is found the model
            // is null and the overload below returns true.
            return OrderStateInsert(orderDal.GetModel(string.Format("Id={0}", orderId), tran), tran);
        }

        /// <summary>
        /// 采购单状态更新到经销商增量
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool OrderStateInsert(Model.OrderData orderItem, SqlTransaction tran)
        {
            // Same filter as OrderInfoInsert: only agency orders with a positive Id go further.
            if (orderItem != null && orderItem.Id > 0 && orderItem.IsAgencyOrder == true)
            {
                try
                {
                    orderagencyDal = new OrderAgencyDal(_dbName);
                    // The state is first pushed to the agency directly; a row is written only when
                    // that push returns false.
                    if (orderagencyDal.PushOrderStateAgency(orderItem, tran) == false)//经销商采购单状态实时推送
                    {
                        BraveRel.Comm.ExceptionHandler.HandleException("经销商采购单状态实时推送失败转任务处理【订单Id:" + orderItem.Id.ToString() + "】");
                        // The failure is logged, and then a SupOrderTransPushState row records the
                        // order so its state can be pushed later.
                        return Insert(new Model.SupplierDataUpdate()
                        {
                            ManufacturersId = orderItem.ManufacturersId,
                            AgencyId = orderItem.CustomerId,
                            ItemId = orderItem.IdStr,
                            Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupOrderTrans,
                            OperationType = (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.SupOrderTransPushState,
                        }, tran);
                    }
                }
                catch (Exception ex)
                {
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            // Also returned after a successful push, since nothing needs to be recorded then.
            return true;
        }

        /// <summary>
        /// 采购单其他增量
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="otherId">附件ID</param>
        /// <param name="operationType">操作类型</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool OrderOtherInsert(long orderId, string otherId, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            orderDal = new OrderDataDal(_dbName);
            // Loads the order inside the transaction and delegates; a missing order leads to true
            // with no row written.
            return OrderOtherInsert(orderDal.GetModel(string.Format("Id={0}", orderId), tran), otherId, operationType, tran);
        }

        /// <summary>
        /// 采购单其他增量
        /// </summary>
        /// <param name="orderItem">订单Model</param>
        /// <param name="otherId">附件ID</param>
        /// <param name="operationType">操作类型</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool OrderOtherInsert(Model.OrderData orderItem, string otherId, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            // Only agency orders with a positive Id are recorded; otherwise true is returned.
            if (orderItem != null && orderItem.Id > 0 && orderItem.IsAgencyOrder == true)
            {
                try
                {

                    // ItemId holds the caller's otherId rather than the order's own id; the order
                    // supplies only the manufacturer and the agency.
                    return Insert(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = orderItem.ManufacturersId,
                        AgencyId = orderItem.CustomerId,
                        ItemId = otherId,
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupOrderTrans,
                        OperationType = (int)operationType
                    }, tran);

                }
                catch (Exception ex)
                {
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 折扣促销活动上新（不对应任何客户，全增量）
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="itemId"></param>
        /// <param name="promotionactivityoperation"></param>
        /// <returns></returns>
        public bool PromotionActivityInsert(Guid quarazoDataId, string itemId, Model.Enum.SupplierDataUpdateOperationTypeEnum promotionactivityoperation)
        {
            // Goes through the single-record Insert with no agency or item lists, so exactly one
            // row is written, with no AgencyId and with no transaction.
            return Insert(new Model.SupplierDataUpdate()
            {
                ManufacturersId = quarazoDataId,
                ItemId = itemId,
                Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupPromotion,
                OperationType = (int)promotionactivityoperation
            }, null);
        }

        /// <summary>
        /// 公告信息上新增量
        /// </summary>
        /// <returns></returns>
        public bool NoticeInsert(Guid quarazoDataId, List<Guid> agencyIdList, Guid noticeId, string noticeTitle)
        {
            // The notice title travels in Remark, which copySupplierDataUpdate copies to every
            // expanded row.
            Model.SupplierDataUpdate supDataUpdate = new Model.SupplierDataUpdate()
            {
                ManufacturersId = quarazoDataId,
                ItemId = noticeId.ToString(),
                Remark = noticeTitle,
                Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SupNotice,
                OperationType = (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.NoticeInsert
            };
            // With agencies given, the single-record Insert writes one row per agency, and each
            // row keeps the notice id as its ItemId; with none, it writes one row with no agency.
            if (agencyIdList != null && agencyIdList.Count > 0)
            {
                supDataUpdate.AgencyIdList = agencyIdList;
                agencycusDal = new AgencyCustomerDal(_dbName);
            }
            // Not run in a transaction, so each row is committed through the non-transactional
            // Add.
            return Insert(supDataUpdate, null);
        }


        /// <summary>
        /// 客户等级增量
        /// </summary>
        /// <param name="level"></param>
        /// <param name="operation"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool CustomerLevelInsert(Model.LevelData level, int operation, SqlTransaction tran)
        {
            // A null level is reported as failure, unlike the other entry points, which return
            // true when they ignore an event.
            if (level == null) return false;
            try
            {
                // Operation 1 maps to insert, 2 to update and 3 to delete; any other value writes
                // nothing and returns true.
                if (operation == 1
                    || operation == 2
                    || operation == 3)
                {
                    return Insert(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = level.ManufacturersId,
                        ItemId = level.IdStr,
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.CustomerLevel,
                        OperationType = (operation == 1 ? (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.CustomerLevelInsert :
                                        (operation == 2 ? (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.CustomerLevelUpdate : (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.CustomerLevelDel))
                    }
                    , tran);
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 库存点库存信息上新
        /// </summary>
        /// <returns></returns>
        public bool StockInfoInsert(Model.SupplierDataUpdate supplierdu, SqlTransaction tran)
        {
            // A null argument is reported as failure.
            if (supplierdu == null) return false;
            try
            {
                // Only ManufacturersId and ItemId are taken from the argument; its AgencyId,
                // Category and OperationType are ignored and replaced with StockInfo and
                // StockUpdate.
                return Insert(new Model.SupplierDataUpdate()
                {
                    ManufacturersId = supplierdu.ManufacturersId,
                    ItemId = supplierdu.ItemId,
                    Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.StockInfo,
                    OperationType = (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.StockUpdate,
                }
                , tran);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 产品退货单发货增量
        /// </summary>
        /// <param name="returnbill"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ReturnBillCargoSend(Model.ReturnBill returnbill, SqlTransaction tran)
        {
            if (returnbill == null) return false;
            try
            {
                returnbillDal = new ReturnBillDal(_dbName);
                // The return bill's details are queried inside the transaction; a row is written
                // only when this query returns at least one row.
                DataTable sumdt = returnbillDal.AgencyOrderReturnBillDetail(returnbill, tran);
                // When the query finds nothing, the method returns false and no row is written, so
                // the caller sees failure rather than a skipped event.
                if (sumdt != null && sumdt.Rows != null && sumdt.Rows.Count > 0)
                {
                    return Insert(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = returnbill.ManufacturersId,
                        ItemId = returnbill.Id.ToString(),
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.ReturnBillTrans,
                        OperationType = (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.ReturnBillCargoSend,
                    }
                     , tran);

                }
                else return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 产品退货单发货撤销增量
        /// </summary>
        /// <param name="returnbill"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ReturnBillCancelCargoSend(Model.ReturnBill returnbill, SqlTransaction tran)
        {
            if (returnbill == null) return false;
            try
            {
                returnbillDal = new ReturnBillDal(_dbName);
                // Same check as the cargo-send notification: the row is written only when the
                // detail query returns rows; otherwise the method returns false.
                DataTable sumdt = returnbillDal.AgencyOrderReturnBillDetail(returnbill, tran);
                if (sumdt != null && sumdt.Rows != null && sumdt.Rows.Count > 0)
                {
                    return Insert(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = returnbill.ManufacturersId,
                        ItemId = returnbill.Id.ToString(),
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.ReturnBillTrans,
                        OperationType = (int)Model.Enum.SupplierDataUpdateOperationTypeEnum.ReturnBillCancelCargoSend,
                    }
                     , tran);

                }
                else return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 系统配置更新增量
        /// </summary>
        /// <returns></returns>
        public bool SystemSettingInsert(Guid quarazoDataId, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType)
        {
            // Writes one row for the manufacturer with no ItemId and no AgencyId, outside any
            // transaction.
            return Insert(new Model.SupplierDataUpdate()
            {
                ManufacturersId = quarazoDataId,
                Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SystemSetting,
                OperationType = (int)operationType,
            }, null);
        }

        /// <summary>
        /// 场景产品增量
        /// </summary>
        /// <param name="sceneId"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool SceneCategoryInsert(Guid sceneId, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            sceneDal = new SceneDal(_dbName);
            // Loads the scene in the transaction and delegates; if no scene is found, the overload
            // below returns true.
            return SceneCategoryInsert(sceneDal.GetModel(sceneId, tran), operationType, tran);
        }


        /// <summary>
        /// 场景产品增量
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool SceneCategoryInsert(Model.Scene scene, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            // A row is written only when the scene's ManufacturersId equals its AffiliationId;
            // other scenes are skipped and report true.
            if (scene != null && scene.ManufacturersId == scene.AffiliationId)
            {
                return Insert(new Model.SupplierDataUpdate()
                {
                    ManufacturersId = scene.AffiliationId,
                    ItemId = scene.Id.ToString(),
                    Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SceneCategory,
                    OperationType = (int)operationType
                }, tran);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 场景图片产品增量
        /// </summary>
        /// <param name="sceneId"></param>
        /// <param name="attpicList"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool SceneCategoryPicInsert(Guid sceneId, List<Model.AttachmentOtherData> attpicList, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            sceneDal = new SceneDal(_dbName);
            // Loads the scene in the transaction and delegates together with the attachment list.
            return SceneCategoryPicInsert(sceneDal.GetModel(sceneId, tran), attpicList, operationType, tran);
        }


        /// <summary>
        /// 场景图片产品增量
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="attpicList"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool SceneCategoryPicInsert(Model.Scene scene, List<Model.AttachmentOtherData> attpicList, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            // Requires the same ownership match as SceneCategoryInsert plus a non-empty attachment
            // list; otherwise nothing is written and true is returned.
            if (scene != null && scene.ManufacturersId == scene.AffiliationId && attpicList != null && attpicList.Count > 0)
            {
                IList<Model.SupplierDataUpdate> sceneCateList = new List<Model.SupplierDataUpdate>();
                // One row per attachment, with the attachment's Id as ItemId; for example, 4
                // pictures produce 4 rows, written together in one list Insert.
                foreach (Model.AttachmentOtherData att in attpicList)
                {
                    sceneCateList.Add(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = scene.AffiliationId,
                        ItemId = att.Id.ToString(),
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SceneCategory,
                        OperationType = (int)operationType
                    });
                }
                return Insert(sceneCateList, tran);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 场景图片经销商增量
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="userId"></param>
        /// <param name="attPicId"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool SceneCateogryCusPicInsert(Guid quarazoDataId, Guid userId, long attPicId, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            agencycusDal = new AgencyCustomerDal(_dbName);
            // A row is written only when an agency customer record exists for userId; this check
            // runs outside the caller's transaction.
            if (agencycusDal.Exists(string.Format("CustomerId='{0}'", userId)))
            {
                return Insert(new Model.SupplierDataUpdate()
                {
                    ManufacturersId = quarazoDataId,
                    AgencyId = userId,
                    ItemId = attPicId.ToString(),
                    Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.SceneCategory,
                    OperationType = (int)operationType
                }, tran);
            }
            // Reached when the user is not an agency customer; this is reported as success with no
            // row written.
            return true;
        }

        /// <summary>
        /// 产品分类同步
        /// </summary>
        /// <param name="category"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ProductCategoryInsert(Model.ProductCategoryData category, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if (category != null)
            {
                // A row is written only when the category's CustomerId equals its ManufacturersId
                // or is Guid.Empty; other categories are skipped, and a null category also returns
                // true.
                if (category.ManufacturersId == category.CustomerId || category.CustomerId == Guid.Empty)
                {
                    return Insert(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = category.ManufacturersId,
                        ItemId = category.Id.ToString(),
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.ProductCategory,
                        OperationType = (int)operationType
                    }, tran);
                }
            }
            return true;
        }

        /// <summary>
        /// 产品单位同步
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ProductUnitInsert(Model.UnitData unit, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if (unit != null)
            {
                // Same ownership rule as ProductCategoryInsert: a unit whose CustomerId differs
                // from its ManufacturersId and is not Guid.Empty is skipped with true.
                if (unit.ManufacturersId == unit.CustomerId || unit.CustomerId == Guid.Empty)
                {
                    return Insert(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = unit.ManufacturersId,
                        ItemId = unit.Id.ToString(),
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.ProductUnit,
                        OperationType = (int)operationType
                    }, tran);
                }
            }
            return true;
        }

        /// <summary>
        /// 产品品牌同步
        /// </summary>
        /// <param name="brand"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ProductBrandInsert(Model.BrandData brand, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if (brand != null)
            {
                // Same ownership rule as the category and unit notifications, applied to brands.
                if (brand.ManufacturersId == brand.CustomerId || brand.CustomerId == Guid.Empty)
                {
                    return Insert(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = brand.ManufacturersId,
                        ItemId = brand.Id.ToString(),
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.ProductBrand,
                        OperationType = (int)operationType
                    }, tran);
                }
            }
            return true;
        }

        /// <summary>
        /// 产品标签同步
        /// </summary>
        /// <param name="label"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ProductLableInsert(Model.ProductLabelData label, Model.Enum.SupplierDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if (label != null)
            {
                // Same ownership rule again, applied to product labels.
                if (label.ManufacturersId == label.CustomerId || label.CustomerId == Guid.Empty)
                {
                    return Insert(new Model.SupplierDataUpdate()
                    {
                        ManufacturersId = label.ManufacturersId,
                        ItemId = label.Id.ToString(),
                        Category = (int)Model.Enum.SupplierDataUpdateCategotyEnum.ProductLable,
                        OperationType = (int)operationType
                    }, tran);
                }
            }
            return true;
        }

        /// <summary>
        /// 根据传进来的参数生成一个增量对象
        /// </summary>
        /// <param name="supplierdu"></param>
        /// <param name="agencyId"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private Model.SupplierDataUpdate copySupplierDataUpdate(Model.SupplierDataUpdate supplierdu, Guid agencyId, string itemId)
        {
            // Copies only six fields. Id and CreateTime stay at their defaults, so the list Insert
            // assigns them, and the source's AgencyIdList and ItemIdList are not carried over.
            // Guid.Empty for agencyId, or a null or empty itemId, falls back to the source's own
            // value.
            return new Model.SupplierDataUpdate()
            {
                ManufacturersId = supplierdu.ManufacturersId,
                AgencyId = agencyId == Guid.Empty ? supplierdu.AgencyId : agencyId,
                ItemId = string.IsNullOrEmpty(itemId) ? supplierdu.ItemId : itemId,
                Category = supplierdu.Category,
                OperationType = supplierdu.OperationType,
                Remark = supplierdu.Remark
            };
        }
        #endregion
    }
}
