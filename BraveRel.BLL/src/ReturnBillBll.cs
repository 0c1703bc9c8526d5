/*
 * Handles return bills at the business level. Most public methods pass their arguments straight to
 * a ReturnBillDal built with the same database name and return its integer result code unchanged.
 * The save methods first read the stored bill and its details and build a readable change note by
 * comparing old and new values. They then call the DAL and, when it returns 1, write an operation
 * log entry. SaveReturnBillFlowHinge drives the workflow: it asks the flow-step configuration for
 * the step after the bill's current FlowState, writes that value into the model, and picks the
 * check, send, receive, refund or completion call from the old and new states. Paths that end in
 * receiving goods first run SetDetailStockInInfo, so each detail carries a stock-in number, one
 * per warehouse, when the DAL gets it; the remaining methods turn DataTable rows into model lists
 * and enum values into descriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using BraveRel.Yilianyun; 

namespace BraveRel.BLL
{
    /// <summary>
    /// 退单表 业务逻辑类ReturnBill
    /// </summary>
    public class ReturnBillBll : ReturnBill
    {
        #region Private Members
        /// <summary>
        /// Database name given to the constructor. It is also passed to the flow-step helper and
        /// the member-point helper that SaveReturnBillFlowHinge creates. The parameterless
        /// constructor leaves it as an empty string.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Data access object used by every forwarding method. It is created once per instance and
        /// is built with the same database name as this object.
        /// </summary>
        private ReturnBillDal _dal;

        #endregion

        #region Constructors

        /// <summary>
        /// In the parameterless form, _dbName stays empty and the DAL uses its own parameterless
        /// constructor, so helpers later built from _dbName receive an empty string.
        /// </summary>
        public ReturnBillBll()
        {
            _dbName = string.Empty;
            _dal = new ReturnBillDal();
        }

        /// <summary>
        /// The same name goes to the base class, to _dal and to the helpers created from _dbName,
        /// so all of them are handed one name.
        /// </summary>
        public ReturnBillBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new ReturnBillDal(dbName);
        }

        #endregion

        #region Interface Implementation


        #region 退单作废

        /// <summary>
        /// 退单作废
        /// </summary>
        /// <param name="returnBillModel">退单model</param>
        /// <param name="recordSource">操作平台</param>
        /// <returns></returns>
        public int InvalidReturnBill(BraveRel.Model.ReturnBill returnBillModel, OrderSource recordSource)
        {
            // Forwarded as is. The integer result code comes from the DAL, and this layer adds no
            // state check and no log entry.
            return _dal.InvalidReturnBill(returnBillModel, recordSource);
        }

        /// <summary>
        /// 退单作废
        /// </summary>
        /// <param name="listModel">退单model</param>
        /// <param name="recordSource">操作平台</param>
        /// <returns></returns>
        public int InvalidReturnBill(List<BraveRel.Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Batch form: the bills and all of their details go to the DAL in one call, and the
            // details are not grouped by bill here.
            return _dal.InvalidReturnBill(listModel, listDetail, recordSource);
        }

        #endregion

        #region 删除退单

        //删除代客退单
        public int DeleteReturnBill(BraveRel.Model.ReturnBill returnBillModel)
        {
            // No state check or log entry happens here before the DAL call; the DAL result is
            // returned unchanged.
            return _dal.DeleteReturnBill(returnBillModel);
        }

        //删除代客退单
        public int DeleteReturnBill(List<BraveRel.Model.ReturnBill> listModel)
        {
            // Batch delete, forwarded unchanged with the whole list in one call.
            return _dal.DeleteReturnBill(listModel);
        }
        #endregion

        #region 退单审核

        /// <summary>
        /// 退单审核
        /// </summary>
        /// <param name="masterModel">退单表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <returns></returns>
        public int ReturnBillCheck(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // When reached from SaveReturnBillFlowHinge, masterModel.FlowState already holds the
            // next step value, because the flow method sets it before choosing this call.
            return _dal.ReturnBillCheck(masterModel, listDetail);
        }

        /// <summary>
        /// 退单审核
        /// </summary>
        /// <param name="masterModel">退单表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <returns></returns>
        public int ReturnBillCheck(List<BraveRel.Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Batch counterpart used by the list overload of SaveReturnBillFlowHinge. By then
            // every bill's FlowState has been set to the shared next step.
            return _dal.ReturnBillCheck(listModel, listDetail);
        }

        #endregion

        #region 退单发货

        /// <summary>
        /// 退单发货
        /// </summary> 
        /// <param name="masterModel">退单表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <returns></returns>
        public int ReturnBillCargoSend(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Reached from SaveReturnBillFlowHinge when a bill leaves CARGOSEND with bType true.
            // With bType false, the flow method calls the DAL's C_ReturnBillCargoSend directly
            // instead.
            return _dal.ReturnBillCargoSend(masterModel, listDetail);
        }

        /// <summary>
        /// 退单发货
        /// </summary> 
        /// <param name="masterModel">退单表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <returns></returns>
        public int ReturnBillCargoSend(List<BraveRel.Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Batch send, forwarded unchanged.
            return _dal.ReturnBillCargoSend(listModel, listDetail);
        }

        #endregion

        #region 退单收货

        /// <summary>
        /// 退单收货      
        /// </summary>        
        /// <returns></returns>
        public int ReturnBillCargoAffirm(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Stock-in numbers are assigned before the DAL call, so each detail already carries
            // its InStockNo when the receipt is written. Without this step, the details would
            // reach the DAL with whatever InStockNo they held before.
            SetDetailStockInInfo(masterModel, listDetail);

            // The DAL code is returned as is. SaveReturnBillFlowHinge treats 1 as success, and
            // only then logs or reduces member points.
            return _dal.ReturnBillCargoAffirm(masterModel, listDetail, recordSource);
        }

        /// <summary>
        /// 退单收货      
        /// </summary>        
        /// <returns></returns>
        public int ReturnBillCargoAffirm(List<BraveRel.Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Unlike the single-bill form, this one assigns no stock-in numbers. The list overload
            // of SaveReturnBillFlowHinge stamps them per bill beforehand; a direct caller has to
            // run SetDetailStockInInfo for each bill first to get the same effect.
            return _dal.ReturnBillCargoAffirm(listModel, listDetail, recordSource);
        }

        #endregion

        #region 退单退款
        /// <summary>
        /// 退单退款    
        /// </summary>        
        /// <returns></returns>
        public int ReturnBillRefundAffirm(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Refund step, forwarded unchanged. The flow method reaches it when a bill leaves
            // REFUNDAFFIRM, whether the next step is DONE or not.
            return _dal.ReturnBillRefundAffirm(masterModel, listDetail);
        }

        /// <summary>
        /// 退单退款        
        /// </summary>        
        /// <returns></returns>
        public int ReturnBillRefundAffirm(List<BraveRel.Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Batch refund, forwarded unchanged.
            return _dal.ReturnBillRefundAffirm(listModel, listDetail);
        }

        #endregion


        #region 退单反审核

        /// <summary>
        /// 退单反审核
        /// </summary>
        /// <param name="returnBillModel">退单Model</param>
        /// <returns>1成功 -1失败  -2主订单未审核  -3子订单未审核 -4有拣货单  -5已发货  -6内库存不足 -7有对应调出单  -8已经退款</returns>
        public int ReturnBillBackCheck(BraveRel.Model.ReturnBill returnBillModel)
        {
            // The DAL codes listed above pass through untouched, so callers can tell the reasons
            // for a refusal apart.
            return _dal.ReturnBillBackCheck(returnBillModel);
        }

        /// <summary>
        /// 退单反发货
        /// </summary>
        /// <param name="returnBillModel">退单Model</param>
        /// <returns>1成功 -1失败  -2主订单未审核  -3子订单未审核 -4有拣货单  -5已发货  -6内库存不足 -7有对应调出单  -8已经退款</returns>
        public int ReturnBillBackCargoSend(BraveRel.Model.ReturnBill returnBillModel, OrderSource recordSource)
        {
            // Stays null for bills that are not agency bills; the DAL then receives a null detail
            // list.
            List<Model.ReturnBillDetail> listDetail = null;
            // Only agency bills load their stored details. For them the DAL also has to remove the
            // stock-in records that match the child orders.
            if (returnBillModel.IsAgency)
            {
                ///代客退单反发货要将子订单对应的退货入库单删除
                var listDetailObj = new ReturnBillDetailBll().GetDetailInfo(0, "*", string.Format("ReturnBillId={0}", returnBillModel.Id), "Sort asc");
                // The "as" cast gives null if the lookup returns some other IList type, so the DAL
                // can receive null on this path too.
                listDetail = listDetailObj as List<Model.ReturnBillDetail>;
            }
            return _dal.ReturnBillBackCargoSend(returnBillModel, listDetail, recordSource);
        }

        #endregion

        #region 退单修改

        /// <summary>
        /// 保存退单表,退单明细(更新操作)
        /// </summary>
        /// <param name="masterModel">退单主表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <returns>1 保存退单表，退单明细操作成功</returns>
        public int SaveReturnBillInfo(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Stored copy of the bill, read before the save so the change note compares against
            // the values in the database.
            BraveRel.Model.ReturnBill oldMasterModel = GetModel("Id=" + masterModel.Id);
            // Stored details in Sort order. The new list is compared with them by position, so the
            // caller's list needs the same order.
            List<Model.ReturnBillDetail> oldListDetail = new ReturnBillDetailBll().GetDetailInfo(0, "*", "ReturnBillId=" + masterModel.Id, "Sort asc") as List<Model.ReturnBillDetail>;
            // -1 is returned when the stored bill or its details are missing, or when the detail
            // counts differ; nothing is saved in those cases.
            int res = -1;
            if (oldMasterModel != null && oldListDetail != null)
            {
                // GetUpdateFieldRecord pairs the two lists by index. This test therefore requires
                // at least one stored detail and the same count on both sides, so a bill with no
                // stored details cannot be saved through this method.
                if (oldListDetail.Count > 0 && oldListDetail.Count == listDetail.Count)
                {
                    // Built from the copies read above, before the DAL overwrites the rows.
                    string updateFieldRecord = GetUpdateFieldRecord(oldMasterModel, oldListDetail, masterModel, listDetail);
                    res = _dal.SaveReturnBillInfo(masterModel, listDetail);
                    //记录修改日志
                    if (res == 1)
                    {
                        // A save that changed none of the tracked fields writes no log entry, yet
                        // the method still returns the DAL's 1.
                        if (!string.IsNullOrEmpty(updateFieldRecord))
                        {
                            // The entry is credited to masterModel.LastUpdateId and
                            // LastUpdateName, so the caller sets those before saving.
                            BraveRel.Model.ReturnBillOperateLog opModel = new BraveRel.Model.ReturnBillOperateLog();
                            opModel.Id = Guid.NewGuid();
                            opModel.ReturnBillId = masterModel.Id;
                            opModel.OperateId = masterModel.LastUpdateId;
                            opModel.OperateName = masterModel.LastUpdateName;
                            opModel.OperateDate = DateTime.Now;
                            opModel.Category = (int)ReturnBillOperateLogCategory.ADDINFO;
                            // The note is the description of the ADDINFO category followed
                            // directly by the change text. For example, a changed logistics number
                            // adds "物流单号:[A1]修改为[B2]；" after the description.
                            opModel.LogNote = new StockTransferBll().GeSaveDesctionByValue<EnumReturnBillCategoryDesc>((int)ReturnBillOperateLogCategory.ADDINFO) + updateFieldRecord;
                            opModel.DataState = 1;
                            // The bool from the log write is ignored, so a failed log write still
                            // leaves res at 1.
                            AddOperationLog(opModel);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 保存退单表(更新操作)
        /// </summary>
        /// <param name="masterModel">退单主表</param>
        /// <returns>1 保存退单表，退单明细操作成功</returns>
        public int C_SaveReturnBillInfo(BraveRel.Model.ReturnBill masterModel)
        {
            // Master-only save. If the stored bill is missing, -1 is returned without saving; no
            // detail list is read or compared.
            BraveRel.Model.ReturnBill oldMasterModel = GetModel("Id=" + masterModel.Id);
            int res = -1;
            if (oldMasterModel != null)
            {
                // Uses the shorter overload, which tracks only the send date, the logistics fields
                // and the return contact fields.
                string updateFieldRecord = GetUpdateFieldRecord(oldMasterModel, masterModel);
                res = _dal.C_SaveReturnBillInfo(masterModel);
                //记录修改日志
                if (res == 1)
                {
                    // Same rule as the full save: a log entry is written only when at least one
                    // tracked field differs.
                    if (!string.IsNullOrEmpty(updateFieldRecord))
                    {
                        BraveRel.Model.ReturnBillOperateLog opModel = new BraveRel.Model.ReturnBillOperateLog();
                        opModel.Id = Guid.NewGuid();
                        opModel.ReturnBillId = masterModel.Id;
                        opModel.OperateId = masterModel.LastUpdateId;
                        opModel.OperateName = masterModel.LastUpdateName;
                        opModel.OperateDate = DateTime.Now;
                        opModel.Category = (int)ReturnBillOperateLogCategory.ADDINFO;
                        // Same ADDINFO description prefix as in SaveReturnBillInfo, followed by
                        // the shorter change text.
                        opModel.LogNote = new StockTransferBll().GeSaveDesctionByValue<EnumReturnBillCategoryDesc>((int)ReturnBillOperateLogCategory.ADDINFO) + updateFieldRecord;
                        opModel.DataState = 1;
                        AddOperationLog(opModel);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 获取退单修改字段的记录（修改了哪些值）
        /// </summary>
        /// <param name="oldMasterModel">原退单主表</param>
        /// <param name="oldListDetail">原退单明细列表</param>
        /// <param name="masterModel">新退单主表</param>
        /// <param name="listDetail">新退单明细列表</param>
        /// <returns></returns>
        public string GetUpdateFieldRecord(BraveRel.Model.ReturnBill oldMasterModel, List<Model.ReturnBillDetail> oldListDetail, BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Appends one entry of the form "label:[old]修改为[new]；" for each tracked master field
            // that differs. Then, unless the new state is REFUNDAFFIRM, it adds one block for each
            // changed detail. An empty result means no tracked value changed.
            StringBuilder sbRecord = new StringBuilder();

            // The "?? """ step makes null and empty text count as equal, so clearing a null field
            // logs nothing. An old null and a new "X" log "经办人员:[]修改为[X]；".
            if ((oldMasterModel.InStockOperName ?? "") != (masterModel.InStockOperName ?? ""))
            {
                sbRecord.Append(string.Format("经办人员:[{0}]", oldMasterModel.InStockOperName));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.InStockOperName));
            }
            if ((oldMasterModel.ExternalNote ?? "") != (masterModel.ExternalNote ?? ""))
            {
                sbRecord.Append(string.Format("退单备注:[{0}]", oldMasterModel.ExternalNote));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.ExternalNote));
            }
            if ((oldMasterModel.InternalNote ?? "") != (masterModel.InternalNote ?? ""))
            {
                sbRecord.Append(string.Format("内部沟通:[{0}]", oldMasterModel.InternalNote));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.InternalNote));
            }
            // Dates are compared only to the minute, through a format with no space between day
            // and hour. On the same day, 10:05:10 and 10:05:50 count as unchanged, while 10:05 and
            // 10:06 are logged.
            if (oldMasterModel.SendCargoDate.ToString("yyyy-MM-ddHH:mm") != masterModel.SendCargoDate.ToString("yyyy-MM-ddHH:mm"))
            {
                // An old date in year 1900 or year 1 is shown as empty brackets. The new date is
                // printed in full even if it falls in such a year.
                sbRecord.Append(string.Format("发货时间:[{0}]", oldMasterModel.SendCargoDate.Year == 1900 || oldMasterModel.SendCargoDate.Year == 1 ? string.Empty : oldMasterModel.SendCargoDate.ToString("yyyy-MM-dd HH:mm")));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.SendCargoDate.ToString("yyyy-MM-dd HH:mm")));
            }
            if ((oldMasterModel.LogisticsCompany ?? "") != (masterModel.LogisticsCompany ?? ""))
            {
                sbRecord.Append(string.Format("物流公司:[{0}]", oldMasterModel.LogisticsCompany));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.LogisticsCompany));
            }
            if ((oldMasterModel.LogisticsNo ?? "") != (masterModel.LogisticsNo ?? ""))
            {
                sbRecord.Append(string.Format("物流单号:[{0}]", oldMasterModel.LogisticsNo));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.LogisticsNo));
            }
            if ((oldMasterModel.ReturnLinkman ?? "") != (masterModel.ReturnLinkman ?? ""))
            {
                sbRecord.Append(string.Format("收货人:[{0}]", oldMasterModel.ReturnLinkman));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.ReturnLinkman));
            }
            if ((oldMasterModel.ReturnPhone ?? "") != (masterModel.ReturnPhone ?? ""))
            {
                sbRecord.Append(string.Format("收货人电话:[{0}]", oldMasterModel.ReturnPhone));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.ReturnPhone));
            }
            if ((oldMasterModel.ReturnAddress ?? "") != (masterModel.ReturnAddress ?? ""))
            {
                sbRecord.Append(string.Format("退货地址:[{0}]", oldMasterModel.ReturnAddress));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.ReturnAddress));
            }

            // The decimals are compared exactly, but "0.##" prints at most two places: 12.50 shows
            // as 12.5 and 12.00 shows as 12.
            if (oldMasterModel.ApprovedPriceTotal != masterModel.ApprovedPriceTotal)
            {
                sbRecord.Append(string.Format("特批退款金额:[{0}]", oldMasterModel.ApprovedPriceTotal.ToString("0.##")));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.ApprovedPriceTotal.ToString("0.##")));
            }

            // When the new state is REFUNDAFFIRM, detail changes are left out of the note and only
            // the master fields above are compared.
            if (masterModel.FlowState != (int)EnumReturnBillFlowState.REFUNDAFFIRM)
            {
                // Rooms are loaded once for name lookup, at most 10000, where customerid equals
                // the bill's QuarazoDataId. "??" turns a null result into an empty list.
                List<BraveRel.Model.StockRoom> listStockRoom = new StockRoom().GetModelList(10000, "*", string.Format("customerid='{0}'", masterModel.QuarazoDataId.ToString()), "isdefault desc,RoomNo") ?? new List<BraveRel.Model.StockRoom>();

                // Details are paired by position: the i-th new detail against the i-th stored one.
                // oldListDetail therefore has to be at least as long as listDetail and in the same
                // order.
                for (int i = 0; i < listDetail.Count; i++)
                {
                    Model.ReturnBillDetail oldDetail = oldListDetail[i];
                    Model.ReturnBillDetail detail = listDetail[i];

                    StringBuilder sbRecordDetail = new StringBuilder();
                    // Qty and ApprovedPrice use the same "0.##" display as the approved total. A
                    // change from 2 to 2.5 shows as "退货数:[2]修改为[2.5]；".
                    if (oldDetail.Qty != detail.Qty)
                    {
                        sbRecordDetail.Append(string.Format("退货数:[{0}]", oldDetail.Qty.ToString("0.##")));
                        sbRecordDetail.Append(string.Format("修改为[{0}]；", detail.Qty.ToString("0.##")));
                    }
                    if (oldDetail.ApprovedPrice != detail.ApprovedPrice)
                    {
                        sbRecordDetail.Append(string.Format("退货价:[{0}]", oldDetail.ApprovedPrice.ToString("0.##")));
                        sbRecordDetail.Append(string.Format("修改为[{0}]；", detail.ApprovedPrice.ToString("0.##")));
                    }
                    // This is a plain string comparison without the "??" step, so for unit name
                    // and description, null against empty counts as a change.
                    if (oldDetail.BaseUnitName != detail.BaseUnitName)
                    {
                        sbRecordDetail.Append(string.Format("退货单位:[{0}]", oldDetail.BaseUnitName));
                        sbRecordDetail.Append(string.Format("修改为[{0}]；", detail.BaseUnitName));
                    }

                    if (oldDetail.Description != detail.Description)
                    {
                        sbRecordDetail.Append(string.Format("退货备注:[{0}]", oldDetail.Description));
                        sbRecordDetail.Append(string.Format("修改为[{0}]；", detail.Description));
                    }

                    // Warehouse changes are shown by name. A Guid that is not in the loaded room
                    // list is shown with the RoomName of a newly constructed StockRoom.
                    if (oldDetail.InStockRoomId != detail.InStockRoomId)
                    {
                        BraveRel.Model.StockRoom oldSR = listStockRoom.FirstOrDefault(n => n.Id == oldDetail.InStockRoomId) ?? new BraveRel.Model.StockRoom();
                        BraveRel.Model.StockRoom newSR = listStockRoom.FirstOrDefault(n => n.Id == detail.InStockRoomId) ?? new BraveRel.Model.StockRoom();
                        sbRecordDetail.Append(string.Format("退入仓库:[{0}]", oldSR.RoomName));
                        sbRecordDetail.Append(string.Format("修改为[{0}]；", newSR.RoomName));
                    }
                    // A detail with changes adds "</br>商品编号[code]", then "(赠品)" if the stored
                    // detail is a gift, then ":" and its entries, for example
                    // "</br>商品编号[P01]:退货数:[2]修改为[3]；". Details without changes add nothing. The
                    // code and the gift flag come from the stored detail.
                    sbRecord.Append(string.IsNullOrEmpty(sbRecordDetail.ToString()) ? string.Empty : "</br>商品编号[" + oldDetail.ProductCode + "]" + (oldDetail.IsGift ? "(赠品)" : string.Empty) + ":" + sbRecordDetail.ToString());
                }
            }
            return sbRecord.ToString();
        }
        /// <summary>
        /// 获取退单修改字段的记录（修改了哪些值）
        /// </summary>
        /// <param name="oldMasterModel">原退单主表</param> 
        /// <param name="masterModel">新退单主表</param> 
        /// <returns></returns>
        public string GetUpdateFieldRecord(BraveRel.Model.ReturnBill oldMasterModel, BraveRel.Model.ReturnBill masterModel)
        {
            // Shorter comparison used by master-only saves: send date, logistics company and
            // number, contact name, phone and address. Notes, handler, approved total and details
            // are not compared.
            StringBuilder sbRecord = new StringBuilder();
            // Same minute-level date rule and the same empty display for year 1900 or year 1 as in
            // the full overload.
            if (oldMasterModel.SendCargoDate.ToString("yyyy-MM-ddHH:mm") != masterModel.SendCargoDate.ToString("yyyy-MM-ddHH:mm"))
            {
                sbRecord.Append(string.Format("发货时间:[{0}]", oldMasterModel.SendCargoDate.Year == 1900 || oldMasterModel.SendCargoDate.Year == 1 ? string.Empty : oldMasterModel.SendCargoDate.ToString("yyyy-MM-dd HH:mm")));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.SendCargoDate.ToString("yyyy-MM-dd HH:mm")));
            }
            if ((oldMasterModel.LogisticsCompany ?? "") != (masterModel.LogisticsCompany ?? ""))
            {
                sbRecord.Append(string.Format("物流公司:[{0}]", oldMasterModel.LogisticsCompany));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.LogisticsCompany));
            }
            if ((oldMasterModel.LogisticsNo ?? "") != (masterModel.LogisticsNo ?? ""))
            {
                sbRecord.Append(string.Format("物流单号:[{0}]", oldMasterModel.LogisticsNo));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.LogisticsNo));
            }
            if ((oldMasterModel.ReturnLinkman ?? "") != (masterModel.ReturnLinkman ?? ""))
            {
                sbRecord.Append(string.Format("收货人:[{0}]", oldMasterModel.ReturnLinkman));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.ReturnLinkman));
            }
            if ((oldMasterModel.ReturnPhone ?? "") != (masterModel.ReturnPhone ?? ""))
            {
                sbRecord.Append(string.Format("收货人电话:[{0}]", oldMasterModel.ReturnPhone));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.ReturnPhone));
            }
            if ((oldMasterModel.ReturnAddress ?? "") != (masterModel.ReturnAddress ?? ""))
            {
                sbRecord.Append(string.Format("退货地址:[{0}]", oldMasterModel.ReturnAddress));
                sbRecord.Append(string.Format("修改为[{0}]；", masterModel.ReturnAddress));
            }
            return sbRecord.ToString();
        }
        #endregion

        #region 退单新增

        /// <summary>
        /// 保存退单表,退单明细
        /// </summary>
        /// <param name="masterModel">退单主表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <returns>1 保存退单操作成功</returns>
        public int SaveAddReturnBill(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // Creates a new bill together with its details. The flow method calls this from the
            // ADD state after FlowState has already been moved to the next step.
            return _dal.SaveAddReturnBill(masterModel, listDetail);
        }

        #endregion

        /// <summary>
        /// 保存退单表,退单明细(进行单据转换)
        /// </summary>
        /// <param name="masterModel">退单主表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <param name="recordSource">操作平台</param>
        /// <returns></returns>
        public int SaveReturnBillFlowHinge(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Sets bType to true, which selects ReturnBillCargoSend and the ReturnBillCargoAffirm
            // route with member-point reduction instead of the C_ DAL calls.
            return SaveReturnBillFlowHinge(masterModel, listDetail, true, recordSource);
        }

        /// <summary>
        /// 保存退单表,退单明细(进行单据转换)
        /// </summary>
        /// <param name="masterModel">退单主表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <param name="bType">切换标识</param>
        /// <param name="recordSource">操作平台</param>
        /// <returns></returns>
        public int SaveReturnBillFlowHinge(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail, bool bType, OrderSource recordSource)
        {
            // Stays -1 when no next step is configured, and also when the bType false completion
            // path finds no stored details.
            int res = -1;
            // The state before the move. The branches below choose their action from it together
            // with the new state.
            int frontFlowState = masterModel.FlowState;//订单原有单据状态
            // This looks up the configured step following frontFlowState in flow "F200" for this
            // QuarazoDataId. When none is found, the bill is left untouched and -1 is returned.
            Model.SysFlowStep currentFlowStep = new SysFlowStepBll(_dbName).GetFrontAndBackFlowStep(masterModel.QuarazoDataId, "F200", frontFlowState, 0);//退单状态set值
            if (currentFlowStep == null)
            {
                return res;
            }
            // Created if absent, because the DONE paths write Id, Category, OperateDate and
            // LogNote onto this object and the note step below appends to it.
            masterModel.ReturnBillOperateLog = masterModel.ReturnBillOperateLog ?? new BraveRel.Model.ReturnBillOperateLog();
            // The stored bill and details only feed the change note. A missing bill is replaced by
            // an empty model, so the Id test below can fail instead of throwing.
            BraveRel.Model.ReturnBill oldReturnBill = GetModel(masterModel.Id);
            oldReturnBill = oldReturnBill ?? new BraveRel.Model.ReturnBill();
            List<Model.ReturnBillDetail> listDetailOld = new ReturnBillDetailBll().GetModelList(string.Format("ReturnBillId={0}", masterModel.Id));
            listDetailOld = listDetailOld ?? new List<Model.ReturnBillDetail>();
            // The note is built only for a stored bill with a positive Id and at least one stored
            // detail.
            if (oldReturnBill.Id > 0 && listDetailOld.Count > 0)
            {
                string updateFieldRecord = GetUpdateFieldRecord(oldReturnBill, listDetailOld, masterModel, listDetail);
                // The change text is appended, with a "；" separator, to whatever the caller put in
                // LogNote. The DONE paths later replace LogNote with the DONE description, so
                // there the change text is not kept.
                masterModel.ReturnBillOperateLog.LogNote += "；" + updateFieldRecord;
            }
            // From here on masterModel carries the new state, and every DAL call below receives it
            // in that form.
            masterModel.FlowState = Convert.ToInt32(currentFlowStep.StepValue);

            // From ADD the bill is first created. If the configured next step is already DONE, the
            // same call also completes it.
            if (frontFlowState == (int)EnumReturnBillFlowState.ADD)//【新增】
            {
                res = SaveAddReturnBill(masterModel, listDetail);
                if (masterModel.FlowState == (int)EnumReturnBillFlowState.DONE)
                {

                    //获取退单对应的明细数据
                    listDetail = new ReturnBillDetailBll().GetDetailInfo(0, "*", string.Format("ReturnBillId={0}", masterModel.Id), "Sort asc") as List<Model.ReturnBillDetail>;
                    // The details were just read back from the stored rows, so completion works on
                    // what was saved rather than on the caller's list. With no stored details, the
                    // method stops and returns the save result, leaving the bill created but not
                    // completed.
                    if (listDetail == null || listDetail.Count <= 0) { return res; }

                    // Stock-in numbers are stamped before SetReturnBillDone, one per warehouse
                    // among the stored details.
                    SetDetailStockInInfo(masterModel, listDetail);
                    res = _dal.SetReturnBillDone(masterModel, listDetail, recordSource);
                    //记录修改日志
                    if (res == 1)
                    {
                        // Only Id, Category, OperateDate and LogNote are set here. The operator
                        // and any other fields come from the log object the caller attached to
                        // masterModel.
                        masterModel.ReturnBillOperateLog.Id = Guid.NewGuid();
                        masterModel.ReturnBillOperateLog.Category = (int)ReturnBillOperateLogCategory.DONE;
                        masterModel.ReturnBillOperateLog.OperateDate = DateTime.Now;
                        masterModel.ReturnBillOperateLog.LogNote = new StockTransferBll().GeSaveDesctionByValue<EnumReturnBillCategoryDesc>((int)ReturnBillOperateLogCategory.DONE);
                        AddOperationLog(masterModel.ReturnBillOperateLog);
                    }
                }
            }
            else if (frontFlowState == (int)EnumReturnBillFlowState.CHECK && masterModel.FlowState != (int)EnumReturnBillFlowState.DONE)//【审核】
            {
                // For each non-ADD source state, the action is the one for the state being left,
                // provided the next step is not DONE; a move to DONE skips these branches and goes
                // to the last one.
                res = ReturnBillCheck(masterModel, listDetail);
            }
            else if (frontFlowState == (int)EnumReturnBillFlowState.CARGOSEND && masterModel.FlowState != (int)EnumReturnBillFlowState.DONE)//【发货】
            {
                // With bType false, the send goes through the DAL's C_ReturnBillCargoSend; with
                // true, it goes through ReturnBillCargoSend. Both receive the same model and list.
                if (bType == false)
                {
                    res = _dal.C_ReturnBillCargoSend(masterModel, listDetail, recordSource);
                }
                else
                {
                    res = ReturnBillCargoSend(masterModel, listDetail);
                }
            }
            else if (frontFlowState == (int)EnumReturnBillFlowState.CARGOAFFIRM && masterModel.FlowState != (int)EnumReturnBillFlowState.DONE)//【收货】 
            {
                // ReturnBillCargoAffirm stamps the stock-in numbers itself before calling the DAL.
                res = ReturnBillCargoAffirm(masterModel, listDetail, recordSource);
            }
            else if (frontFlowState == (int)EnumReturnBillFlowState.REFUNDAFFIRM && masterModel.FlowState != (int)EnumReturnBillFlowState.DONE)//【退款】
            {
                // Leaving REFUNDAFFIRM for a step other than DONE only runs the refund call, with
                // no log entry here.
                res = ReturnBillRefundAffirm(masterModel, listDetail);
            }
            else if (masterModel.FlowState == (int)EnumReturnBillFlowState.DONE)
            {
                // Any source state other than ADD whose next step is DONE ends in this branch.
                // Leaving any state but REFUNDAFFIRM for DONE receives the goods; leaving
                // REFUNDAFFIRM only confirms the refund.
                if (frontFlowState != (int)EnumReturnBillFlowState.REFUNDAFFIRM)
                {
                    // The bType false route re-reads the stored details and ignores the caller's
                    // list. It then stamps stock-in numbers before calling
                    // C_ReturnBillCargoAffirm.
                    if (bType == false)
                    {
                        //获取退单对应的明细数据
                        listDetail = new ReturnBillDetailBll().GetDetailInfo(0, "*", string.Format("ReturnBillId={0}", masterModel.Id), "Sort asc") as List<Model.ReturnBillDetail>;
                        // res is still -1 here, so a bill with no stored details yields -1 and no
                        // log entry.
                        if (listDetail == null || listDetail.Count <= 0) { return res; }
                        SetDetailStockInInfo(masterModel, listDetail);
                        res = _dal.C_ReturnBillCargoAffirm(masterModel, listDetail, recordSource);
                    }
                    else
                    {
                        // The bType true route uses the caller's details, and
                        // ReturnBillCargoAffirm stamps their stock-in numbers.
                        res = ReturnBillCargoAffirm(masterModel, listDetail, recordSource);
                        if (res == 1)
                        {
                            //获取退单对应的明细数据
                            listDetail = new ReturnBillDetailBll().GetDetailInfo(0, "*", string.Format("ReturnBillId={0}", masterModel.Id), "Sort asc") as List<Model.ReturnBillDetail>;
                            // The details were re-read after the receipt, so the order link and
                            // payment state used for the filter below come from the stored rows.
                            // ReturnNo is copied from the stored bill onto the model before it
                            // goes to the point reduction.
                            masterModel.ReturnNo = GetModel(masterModel.Id).ReturnNo;
                            #region 子订单关联会员积分处理
                            MemberPointCustomerLogBll bllMemberPointLog = new MemberPointCustomerLogBll(_dbName);
                            // Only details tied to an order (OrderId above 0) whose PaymentState
                            // is PAYMENTED are passed on for point reduction. If none match, an
                            // empty list is still passed.
                            bllMemberPointLog.ReducePointReturnBill(masterModel, listDetail.Where(t => t.OrderId > 0 && t.PaymentState == (int)(EnumPaymentState.PAYMENTED)).ToList());
                            #endregion
                        }
                    }
                }
                else
                {
                    // REFUNDAFFIRM to DONE runs only the refund call, with no receipt, no stock-in
                    // numbers and no point reduction.
                    res = ReturnBillRefundAffirm(masterModel, listDetail);
                }
                //记录修改日志
                if (res == 1)
                {
                    // A DONE entry is logged only when the completing call returned 1. Its note is
                    // the DONE description alone.
                    masterModel.ReturnBillOperateLog.Id = Guid.NewGuid();
                    masterModel.ReturnBillOperateLog.Category = (int)ReturnBillOperateLogCategory.DONE;
                    masterModel.ReturnBillOperateLog.OperateDate = DateTime.Now;
                    masterModel.ReturnBillOperateLog.LogNote = new StockTransferBll().GeSaveDesctionByValue<EnumReturnBillCategoryDesc>((int)ReturnBillOperateLogCategory.DONE);
                    AddOperationLog(masterModel.ReturnBillOperateLog);
                }
            }
            return res;
        }

        /// <summary>
        /// 保存退单表(进行单据转换)
        /// </summary>
        /// <param name="listModel">退单列表</param>
        /// <param name="listDetail">退单明细列表</param>
        /// <returns></returns>
        public int SaveReturnBillFlowHinge(List<BraveRel.Model.ReturnBill> listModel, List<Model.ReturnBillDetail> listDetail, OrderSource recordSource)
        {
            // Batch form of the flow step. Every bill in listModel is moved to one next state,
            // then a single DAL call handles them all together with the shared detail list.
            int res = -1;
            // -999 marks that no bill has been read yet. With an empty list the loop does nothing,
            // and these values reach the branch tests unchanged.
            int frontFlowState = -999;//订单原有单据状态
            int currentFlow = -999;//单据当前实际状态
            Model.SysFlowStep currentFlowStep = null;
            foreach (var masterModel in listModel)
            {
                // The source state and the next step are read from the first bill only. Every bill
                // in the list is then moved to that same StepValue. The batch therefore assumes
                // all bills share one FlowState and one QuarazoDataId; a bill in another state is
                // moved along with the first regardless.
                if (listModel.IndexOf(masterModel) == 0)
                {
                    frontFlowState = masterModel.FlowState;
                    // The step lookup happens once, for the first bill, with that bill's
                    // QuarazoDataId and FlowState.
                    currentFlowStep = new SysFlowStepBll().GetFrontAndBackFlowStep(masterModel.QuarazoDataId, "F200", frontFlowState, 0);
                }
                // Tested on every pass, but the step is only looked up for the first bill. A
                // missing step therefore stops the method with -1 before any FlowState is changed.
                if (currentFlowStep == null)
                {
                    return res;
                }
                // Each bill's FlowState is overwritten with the shared step value before any DAL
                // call, so an early return after this point cannot happen; the step was already
                // known to be non-null.
                masterModel.FlowState = Convert.ToInt32(currentFlowStep.StepValue);
                currentFlow = masterModel.FlowState;
                // Stock-in numbers are stamped on exactly the paths that end in the list
                // ReturnBillCargoAffirm below: leaving CARGOAFFIRM, or reaching DONE from any
                // state but REFUNDAFFIRM.
                if ((currentFlow == (int)(EnumReturnBillFlowState.DONE) && frontFlowState != (int)(EnumReturnBillFlowState.REFUNDAFFIRM)) || frontFlowState == (int)EnumReturnBillFlowState.CARGOAFFIRM)
                {
                    // Each bill's numbers come only from its own details, selected by
                    // ReturnBillId. Two bills that share a warehouse therefore still get separate
                    // stock-in numbers.
                    SetDetailStockInInfo(masterModel, listDetail.Where(n => n.ReturnBillId == masterModel.Id).ToList());
                }
            }

            // currentFlow holds the last bill's new state, which equals every bill's new state
            // because they all took the same StepValue.
            if (frontFlowState == (int)EnumReturnBillFlowState.CHECK && currentFlow != (int)EnumReturnBillFlowState.DONE)//【审核】
            {
                res = ReturnBillCheck(listModel, listDetail);
            }
            else if (frontFlowState == (int)EnumReturnBillFlowState.CARGOSEND && currentFlow != (int)EnumReturnBillFlowState.DONE)//【发货】
            {
                res = ReturnBillCargoSend(listModel, listDetail);
            }
            else if (frontFlowState == (int)EnumReturnBillFlowState.CARGOAFFIRM && currentFlow != (int)EnumReturnBillFlowState.DONE)//【收货】 
            {
                res = ReturnBillCargoAffirm(listModel, listDetail, recordSource);
            }
            else if (frontFlowState == (int)EnumReturnBillFlowState.REFUNDAFFIRM && currentFlow != (int)EnumReturnBillFlowState.DONE)//【退款】
            {
                res = ReturnBillRefundAffirm(listModel, listDetail);
            }
            else if (currentFlow == (int)EnumReturnBillFlowState.DONE)
            {
                if (frontFlowState != (int)EnumReturnBillFlowState.REFUNDAFFIRM)
                {
                    // Unlike the single-bill form, the batch has no bType choice and no
                    // member-point reduction.
                    res = ReturnBillCargoAffirm(listModel, listDetail, recordSource); ;
                }
                else
                {
                    // Leaving REFUNDAFFIRM for DONE runs only the refund call for the whole batch.
                    res = ReturnBillRefundAffirm(listModel, listDetail);
                }
                //记录修改日志
                if (res == 1)
                {
                    List<BraveRel.Model.ReturnBillOperateLog> listReturnBillOperateLog = new List<BraveRel.Model.ReturnBillOperateLog>();
                    // Each bill gets its own DONE entry, written as soon as it is built and
                    // credited to that bill's LastUpdateId and LastUpdateName. The log results are
                    // not checked.
                    foreach (var returnBillModel in listModel)
                    {
                        BraveRel.Model.ReturnBillOperateLog opModel = new BraveRel.Model.ReturnBillOperateLog();
                        opModel.Id = Guid.NewGuid();
                        opModel.ReturnBillId = returnBillModel.Id;
                        opModel.OperateId = returnBillModel.LastUpdateId;
                        opModel.OperateName = returnBillModel.LastUpdateName;
                        opModel.OperateDate = DateTime.Now;
                        opModel.Category = (int)ReturnBillOperateLogCategory.DONE;
                        opModel.LogNote = new StockTransferBll().GeSaveDesctionByValue<EnumReturnBillCategoryDesc>((int)ReturnBillOperateLogCategory.DONE);
                        opModel.DataState = 1;
                        listReturnBillOperateLog.Add(opModel);
                        AddOperationLog(opModel);
                    }
                }
            }
            return res;
        }
        #endregion 
        /// <summary>
        /// 设置退单对应的退货入库单（分配原则：相同退货入库仓库生成一张退货入库单）
        /// </summary>
        /// <param name="masterModel"></param>
        /// <param name="listDetail"></param>
        public void SetDetailStockInInfo(BraveRel.Model.ReturnBill masterModel, List<Model.ReturnBillDetail> listDetail)
        {
            // An empty list does nothing, so no number is drawn from the numbering sequence.
            if (listDetail.Count > 0)
            {
                BillNoFormulateBll numberBll = new BillNoFormulateBll();
                // Creates one group per distinct InStockRoomId. Details in rooms A, A and B give
                // two groups and therefore two stock-in numbers.
                List<IGrouping<Guid, Model.ReturnBillDetail>> listDetailGroup = listDetail.GroupBy(a => a.InStockRoomId).ToList<IGrouping<Guid, Model.ReturnBillDetail>>();
                Dictionary<Guid, string> dicStockInNo = new Dictionary<Guid, string>();
                foreach (IGrouping<Guid, Model.ReturnBillDetail> detailListByWarehouse in listDetailGroup)
                {
                    // Each group calls GetNoFunc and then UpdateSetting for the ReturnBillIn type
                    // of this QuarazoDataId before the next group asks, so numbers are drawn one
                    // at a time in group order.
                    dicStockInNo.Add(detailListByWarehouse.Key, numberBll.GetNoFunc(masterModel.QuarazoDataId, BillType.ReturnBillIn));
                    numberBll.UpdateSetting(masterModel.QuarazoDataId, BillType.ReturnBillIn);
                }

                // Every detail's room is a key, because the groups came from this same list. With
                // A, A, B, the first two details share the first number and the third gets the
                // second. The caller's detail objects are changed in place.
                foreach (Model.ReturnBillDetail detail in listDetail)
                {
                    if (dicStockInNo.ContainsKey(detail.InStockRoomId))
                    {
                        detail.InStockNo = dicStockInNo[detail.InStockRoomId];
                    }
                }
            }
        }


        #region 退单财务记录 +

        /// <summary>
        /// 退单财务记录新增(退款、退余额)
        /// </summary>
        /// <param name="returnBillRefundRecord">退单退款记录</param>
        /// <param name="proceedsData">预收收款数据</param>
        public int AddReturnBillRecord(Model.ReturnBillRefundRecord returnBillRefundRecord, Model.ProceedsData proceedsData)
        {
            // Uses its own ReturnBillRefundRecordDal, created with the parameterless constructor
            // rather than from _dbName.
            return new ReturnBillRefundRecordDal().AddReturnBillRecord(returnBillRefundRecord, proceedsData);
        }

        #endregion

        #region OperationLog 日志

        /// <summary>
        /// 退单操作日志
        /// </summary>
        /// <param name="returnBillOperateLog">日志Model</param>
        /// <returns></returns>
        public bool AddOperationLog(BraveRel.Model.ReturnBillOperateLog returnBillOperateLog)
        {
            // Returns the bool from Add. No caller in this class looks at it, so a failed log
            // write does not change their result codes.
            return new ReturnBillOperateLog().Add(returnBillOperateLog);
        }
        #endregion

        #region 退单财务记录 -

        /// <summary>
        /// 退单作废 退款退款记录 财务回调
        /// </summary>
        /// <param name="returnBillRefundRecord">退单退款记录</param>
        /// <param name="proceedsData">财务数据</param>
        /// <param name="proInvalidDdeduct">财务收款数据</param>
        public int InvalidReturnBillRecord(Model.ReturnBillRefundRecord returnBillRefundRecord, Model.ProceedsData proceedsData, Model.ProceedsData proInvalidDdeduct)
        {
            // Forwarded unchanged, with the same parameterless ReturnBillRefundRecordDal as for
            // adding a record.
            return new ReturnBillRefundRecordDal().InvalidReturnBillRecord(returnBillRefundRecord, proceedsData, proInvalidDdeduct);
        }

        #endregion

        /// <summary>
        /// 获取操作日志
        /// </summary>
        /// <param name="top">Top</param>
        /// <param name="fileNames">字段</param>
        /// <param name="strWhere">where查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns></returns>
        public IList<BraveRel.Model.ReturnBillOperateLog> GetOperationLog(int top, string fileNames, string strWhere, string orderBy)
        {
            // Rows are mapped to models, and each one gets CategoryName from the
            // EnumReturnBillCategory description of its Category. An unknown Category gives ""
            // through the "??".
            DataTable dt = new ReturnBillOperateLog().GetList(top, fileNames, strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                IList<BraveRel.Model.ReturnBillOperateLog> listLog = DataTableHelper.DataTableToList<BraveRel.Model.ReturnBillOperateLog>(dt);
                StockTransferBll stockTransferBll = new StockTransferBll();
                foreach (var log in listLog)
                {
                    log.CategoryName = stockTransferBll.GeSaveDesctionByValue<EnumReturnBillCategory>(log.Category) ?? "";
                }
                return listLog;
            }
            // A null table or a table with no rows gives an empty list rather than null.
            return new List<BraveRel.Model.ReturnBillOperateLog>();
        }


        #region 退单列表

        /// <summary>
        /// 退单列表
        /// </summary>
        /// <param name="fldName"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.ReturnBill> GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL call. The rows of the requested page are then mapped to
            // models.
            return DataTableHelper.DataTableToList<BraveRel.Model.ReturnBill>(_dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts));
        }
        #endregion

        #region 退单主表数据


        /// <summary>
        /// 退单主表信息   
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public BraveRel.Model.ReturnBill GetMasterInfo(int top, string fileNames, string strWhere, string orderBy)
        {
            // Only the first row is used. With no row, a new empty ReturnBill is returned instead
            // of null, so callers see default field values rather than a missing bill.
            DataTable dt = _dal.GetMasterInfo(top, fileNames, strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataTableHelper.DataRowToModel<BraveRel.Model.ReturnBill>(dt.Rows[0]);
            }
            return new BraveRel.Model.ReturnBill();
        }

        /// <summary>
        /// 退单主表信息   
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.ReturnBill> GetMasterInfo(string fileNames, string strWhere, string orderBy)
        {
            // Passes 0 as top to the DAL and maps every returned row. A null table or no rows
            // gives an empty list.
            DataTable dt = _dal.GetMasterInfo(0, fileNames, strWhere, orderBy);

            if (dt != null && dt.Rows.Count > 0)
            {
                return DataTableHelper.DataTableToList<BraveRel.Model.ReturnBill>(dt);
            }
            return new List<BraveRel.Model.ReturnBill>();

        }

        #endregion

        #region 退单表导出数据

        public IList<ReturnBillExportModel> GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {

            // Export rows are mapped to ReturnBillExportModel; when nothing matches, the result is
            // an empty list.
            DataTable dt = _dal.GetExportDataList(top, fileNames, strWhere, orderBy);

            if (dt != null && dt.Rows.Count > 0)
            {
                return DataTableHelper.DataTableToList<ReturnBillExportModel>(dt);
            }
            return new List<ReturnBillExportModel>();

        }

        #endregion

        #region 退单添加,编辑，明细分页

        /// <summary>
        /// 退单添加数据校验
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public IList<Model.ProductData> GetAddVerifyDataById(string strId)
        {
            // Rows from the DAL are mapped to ProductData; strId is passed on exactly as given.
            return DataTableHelper.DataTableToList<Model.ProductData>(_dal.GetAddVerifyDataById(strId));
        }

        /// <summary>
        /// 退单数据编辑校验
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public IList<Model.ReturnBillDetail> GetUpdateVerifyDataById(long ReturnBillId, string strId)
        {
            // Rows are mapped to ReturnBillDetail; both arguments are passed on exactly as given.
            return DataTableHelper.DataTableToList<Model.ReturnBillDetail>(_dal.GetUpdateVerifyDataById(ReturnBillId, strId));
        }


        /// <summary>
        /// 根据订单ID，客户ID,发货仓库获取对应下的商品
        /// </summary>
        /// <param name="dicParams"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetOrderProductList(Dictionary<string, object> dicParams, out int Counts)
        {
            // Returns null when the row conversion fails, so callers have to handle null as well
            // as an empty list.
            DataTable dt = _dal.GetOrderProductList(dicParams, out Counts);
            return DataTableToListOrder(dt);
        }

        /// <summary>
        /// Builds each ProductData by hand. Required columns are read directly, optional ones only
        /// after a column test, and an empty cell leaves the model's default. Any parse error or
        /// missing required column is caught, handed to ExceptionHandler, and the whole call
        /// returns null.
        /// </summary>
        private List<Model.ProductData> DataTableToListOrder(DataTable dt)
        {
            List<Model.ProductData> listModel = new List<Model.ProductData>();
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    int rowsCount = dt.Rows.Count;

                    for (int n = 0; n < rowsCount; n++)
                    {
                        Model.ProductData model = new Model.ProductData();
                        // Numeric and Guid cells are parsed only when their text is not empty. A
                        // DBNull cell turns into "" and is skipped.
                        if (dt.Rows[n]["Id"].ToString() != "")
                        {
                            model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                        }
                        if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                        {
                            model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                        }
                        model.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                        model.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                        model.Barcode = dt.Rows[n]["Barcode"].ToString();
                        if (dt.Rows[n]["MarketPrice"].ToString() != "")
                        {
                            model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                        }
                        if (dt.Rows[n]["CostPrice"].ToString() != "")
                        {
                            model.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                        }
                        if (dt.Rows[n]["IsPutaway"].ToString() != "")
                        {
                            // A flag is true for "1" or "true" in any casing. Other non-empty text
                            // such as "0" or "False" gives false, and an empty cell leaves the
                            // default.
                            if ((dt.Rows[n]["IsPutaway"].ToString() == "1") || (dt.Rows[n]["IsPutaway"].ToString().ToLower() == "true"))
                            {
                                model.IsPutaway = true;
                            }
                            else
                            {
                                model.IsPutaway = false;
                            }
                        }
                        model.Name = dt.Rows[n]["Name"].ToString();
                        model.ModelNum = dt.Rows[n]["ModelNum"].ToString();
                        if (dt.Rows[n]["CategoryId"].ToString() != "")
                        {
                            model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                        }
                        if (dt.Rows[n]["UnitId"].ToString() != "")
                        {
                            model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                        }

                        if (dt.Rows[n]["BrandId"].ToString() != "")
                        {
                            model.BrandId = long.Parse(dt.Rows[n]["BrandId"].ToString());
                        }

                        if (dt.Rows[n]["LabelId"].ToString() != "")
                        {
                            model.LabelId = long.Parse(dt.Rows[n]["LabelId"].ToString());
                        }

                        model.Keyword = dt.Rows[n]["Keyword"].ToString();
                        if (dt.Rows[n]["OrderIndex"].ToString() != "")
                        {
                            model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                        }
                        model.Description = dt.Rows[n]["Description"].ToString();
                        if (dt.Rows[n]["CreateTime"].ToString() != "")
                        {
                            model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                        }
                        if (dt.Rows[n]["Release"].ToString() != "")
                        {
                            if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                            {
                                model.Release = true;
                            }
                            else
                            {
                                model.Release = false;
                            }
                        }
                        if (dt.Rows[n]["IsHomeShow"].ToString() != "")
                        {
                            if ((dt.Rows[n]["IsHomeShow"].ToString() == "1") || (dt.Rows[n]["IsHomeShow"].ToString().ToLower() == "true"))
                            {
                                model.IsHomeShow = true;
                            }
                            else
                            {
                                model.IsHomeShow = false;
                            }
                        }
                        if (dt.Rows[n]["HomeOrderIndex"].ToString() != "")
                        {
                            model.HomeOrderIndex = int.Parse(dt.Rows[n]["HomeOrderIndex"].ToString());
                        }

                        model.ImgName = dt.Rows[n]["ImgName"].ToString();
                        // Columns from here on are optional: each one is read only if the table
                        // contains it.
                        if (dt.Columns.Contains("OrderNo"))
                        {
                            model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                        }
                        if (dt.Columns.Contains("outputCount") && dt.Rows[n]["outputCount"].ToString() != "")
                        {
                            model.OutputCount = BraveRel.Comm.Transform.TransDecimal(dt.Rows[n]["outputCount"].ToString());
                        }

                        if (dt.Columns.Contains("orderId") && dt.Rows[n]["orderId"].ToString() != "")
                        {
                            model.OrderId = BraveRel.Comm.Transform.TransInt64(dt.Rows[n]["orderId"].ToString());
                        }

                        if (dt.Columns.Contains("OutPutId") && dt.Rows[n]["OutPutId"].ToString() != "")
                        {
                            model.OutPutId = BraveRel.Comm.Transform.TransInt64(dt.Rows[n]["OutPutId"].ToString());
                        }
                        if (dt.Columns.Contains("IsGift") && dt.Rows[n]["IsGift"].ToString() != "")
                        {
                            model.IsGift = BraveRel.Comm.Transform.TransBool(dt.Rows[n]["IsGift"].ToString());
                        }

                        if (dt.Columns.Contains("PaymentState") && dt.Rows[n]["PaymentState"].ToString() != "")
                        {
                            model.PaymentState = BraveRel.Comm.Transform.TransInt32(dt.Rows[n]["PaymentState"].ToString());
                        }
                        if (dt.Columns.Contains("RetiredCount") && dt.Rows[n]["RetiredCount"].ToString() != "")
                        {
                            model.RetiredCount = BraveRel.Comm.Transform.TransDecimal(dt.Rows[n]["RetiredCount"].ToString());
                        }

                        // Unlike the columns around it, StockRoomId is converted even when the
                        // cell is empty, so the result then depends on Transform.TransGuid.
                        if (dt.Columns.Contains("StockRoomId"))
                        {
                            model.StockRoomId = BraveRel.Comm.Transform.TransGuid(dt.Rows[n]["StockRoomId"].ToString());
                        }

                        // These name columns are read without a column test. A table missing any
                        // of them ends in the catch and a null result.
                        model.CategoryName = dt.Rows[n]["CategoryName"].ToString();
                        model.BrandName = dt.Rows[n]["BrandName"].ToString();
                        model.ProductLabel = dt.Rows[n]["LabelName"].ToString();
                        model.UnitName = dt.Rows[n]["UnitName"].ToString();
                        if (dt.Rows[n]["SpecCount"].ToString() != "")
                        {
                            model.SpecCount = BraveRel.Comm.Transform.TransDecimal(dt.Rows[n]["SpecCount"].ToString());
                        }
                        if (dt.Rows[n]["SpecsName"].ToString() != "")
                        {
                            model.SpecsName = dt.Rows[n]["SpecsName"].ToString();
                        }

                        // dt.Columns[name] != null is the same presence test as Columns.Contains.
                        if (dt.Columns["PromotionName"] != null)
                        {
                            model.PromotionName = dt.Rows[n]["PromotionName"].ToString();
                        }
                        if (dt.Columns["OrderPrice"] != null)
                        {
                            model.OrderPrice = Transform.TransDecimal(dt.Rows[n]["OrderPrice"].ToString());
                        }
                        if (dt.Columns["OldOrderPrice"] != null)
                        {
                            model.OldOrderPrice = Transform.TransDecimal(dt.Rows[n]["OldOrderPrice"].ToString());
                        }
                        if (dt.Columns["NewOrderPrice"] != null)
                        {
                            model.NewOrderPrice = Transform.TransDecimal(dt.Rows[n]["NewOrderPrice"].ToString());
                        }
                        if (dt.Columns["MinOrderCount"] != null)
                        {
                            model.MinOrderCount = Transform.TransDecimal(dt.Rows[n]["MinOrderCount"].ToString());
                        }
                        if (dt.Columns["MaxOrderCount"] != null)
                        {
                            model.MaxOrderCount = Transform.TransDecimal(dt.Rows[n]["MaxOrderCount"].ToString());
                        }
                        if (dt.Columns["IsOrder"] != null)
                        {
                            model.IsOrder = Transform.TransBool(dt.Rows[n]["IsOrder"].ToString());
                        }
                        if (dt.Columns["IsAllowPriceName"] != null)
                        {
                            model.IsAllowPriceName = Transform.TransBool(dt.Rows[n]["IsAllowPriceName"].ToString());
                        }
                        if (dt.Columns["IsUnit"] != null)
                        {
                            model.IsUnit = Transform.TransBool(dt.Rows[n]["IsUnit"].ToString());
                        }
                        if (dt.Columns["IsUnit1"] != null)
                        {
                            model.IsUnit1 = Transform.TransBool(dt.Rows[n]["IsUnit1"].ToString());
                        }
                        if (dt.Columns["Unit1Id"] != null)
                        {
                            model.Unit1Id = Transform.TransInt64(dt.Rows[n]["Unit1Id"].ToString());
                        }
                        if (dt.Columns["Unit1Name"] != null)
                        {
                            model.Unit1Name = dt.Rows[n]["Unit1Name"].ToString();
                        }
                        if (dt.Columns["Conversion1"] != null)
                        {
                            model.Conversion1 = Transform.TransDecimal(dt.Rows[n]["Conversion1"].ToString());
                        }
                        if (dt.Columns["IsUnit2"] != null)
                        {
                            model.IsUnit2 = Transform.TransBool(dt.Rows[n]["IsUnit2"].ToString());
                        }
                        if (dt.Columns["Unit2Id"] != null)
                        {
                            model.Unit2Id = Transform.TransInt64(dt.Rows[n]["Unit2Id"].ToString());
                        }
                        if (dt.Columns["Unit2Name"] != null)
                        {
                            model.Unit2Name = dt.Rows[n]["Unit2Name"].ToString();
                        }
                        if (dt.Columns["Conversion2"] != null)
                        {
                            model.Conversion2 = Transform.TransDecimal(dt.Rows[n]["Conversion2"].ToString());
                        }

                        // If the IsSurpassSale column is present but its cell is empty, the result
                        // is false, because there is no empty-text test before the comparison.
                        if (dt.Columns.Contains("IsSurpassSale"))
                        {
                            if ((dt.Rows[n]["IsSurpassSale"].ToString() == "1") || (dt.Rows[n]["IsSurpassSale"].ToString().ToLower() == "true"))
                            {
                                model.IsSurpassSale = true;
                            }
                            else
                            {
                                model.IsSurpassSale = false;
                            }
                        }
                        if (dt.Columns.Contains("IsAutoSoldout"))
                        {
                            if ((dt.Rows[n]["IsAutoSoldout"].ToString() == "1") || (dt.Rows[n]["IsAutoSoldout"].ToString().ToLower() == "true"))
                            {
                                model.IsAutoSoldout = true;
                            }
                            else
                            {
                                model.IsAutoSoldout = false;
                            }
                        }
                        // Guid.Parse has no empty test, so an empty or malformed value throws and
                        // the whole list is lost to the catch.
                        if (dt.Columns.Contains("ProductCustomerId"))
                        {
                            model.ProductCustomerId = Guid.Parse(dt.Rows[n]["ProductCustomerId"].ToString());
                        }
                        if (dt.Columns.Contains("IsFromSupply"))
                        {
                            model.IsFromSupply = BraveRel.Comm.Transform.TransBool(dt.Rows[n]["IsFromSupply"].ToString());
                        }
                        if (dt.Columns.Contains("SupplierId"))
                        {
                            model.SupplierId = BraveRel.Comm.Transform.TransGuid(dt.Rows[n]["SupplierId"].ToString());
                        }
                        listModel.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure drops the rows already converted; no partial list is returned.
                ExceptionHandler.HandleException(ex);
                return null;
            }
            return listModel;
        }


        /// <summary>
        /// 根据客户ID和发货仓库获取出库商品
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="roomId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetNotOrderProductList(Guid quarazoDataId, Guid customerId, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Uses the same converter as the multi-level form below. Counts comes straight from
            // the DAL in both.
            DataTable dt = _dal.GetNotOrderProductList(quarazoDataId, customerId, roomId, wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListNotOrder(dt);
        }

        public List<Model.ProductData> GetNotOrderProductList_MultiLevel(Guid quarazoDataId, Guid customerId, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Only the DAL query differs from GetNotOrderProductList; the rows go through the same
            // conversion.
            DataTable dt = _dal.GetNotOrderProductList_MultiLevel(quarazoDataId, customerId, roomId, wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListNotOrder(dt);
        }

        /// <summary>
        /// Follows the same mapping pattern as DataTableToListOrder, adds stock, presell and
        /// combination columns, and has no try/catch. A parse error or a missing required column
        /// reaches the caller as an exception. A null or empty table gives an empty list.
        /// </summary>
        private List<Model.ProductData> DataTableToListNotOrder(DataTable dt)
        {
            List<Model.ProductData> listModel = new List<Model.ProductData>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                int rowsCount = dt.Rows.Count;
                for (int n = 0; n < rowsCount; n++)
                {
                    Model.ProductData model = new Model.ProductData();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    model.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    model.Barcode = dt.Rows[n]["Barcode"].ToString();
                    if (dt.Rows[n]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                    }
                    if (dt.Rows[n]["IsPutaway"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPutaway"].ToString() == "1") || (dt.Rows[n]["IsPutaway"].ToString().ToLower() == "true"))
                        {
                            model.IsPutaway = true;
                        }
                        else
                        {
                            model.IsPutaway = false;
                        }
                    }
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.ModelNum = dt.Rows[n]["ModelNum"].ToString();
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }

                    if (dt.Rows[n]["BrandId"].ToString() != "")
                    {
                        model.BrandId = long.Parse(dt.Rows[n]["BrandId"].ToString());
                    }

                    if (dt.Rows[n]["LabelId"].ToString() != "")
                    {
                        model.LabelId = long.Parse(dt.Rows[n]["LabelId"].ToString());
                    }

                    model.Keyword = dt.Rows[n]["Keyword"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsHomeShow"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsHomeShow"].ToString() == "1") || (dt.Rows[n]["IsHomeShow"].ToString().ToLower() == "true"))
                        {
                            model.IsHomeShow = true;
                        }
                        else
                        {
                            model.IsHomeShow = false;
                        }
                    }
                    if (dt.Rows[n]["HomeOrderIndex"].ToString() != "")
                    {
                        model.HomeOrderIndex = int.Parse(dt.Rows[n]["HomeOrderIndex"].ToString());
                    }

                    model.ImgName = dt.Rows[n]["ImgName"].ToString();

                    // InventoryCount and StockQty are required here, while their text companions
                    // InventoryContent and StockContent are optional.
                    if (dt.Rows[n]["InventoryCount"].ToString() != "")
                    {
                        model.InventoryCount = decimal.Parse(dt.Rows[n]["InventoryCount"].ToString());
                    }
                    if (dt.Columns["InventoryContent"] != null)
                    {
                        model.InventoryContent = dt.Rows[n]["InventoryContent"].ToString();
                    }

                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        model.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    if (dt.Columns["StockContent"] != null)
                    {
                        model.StockContent = dt.Rows[n]["StockContent"].ToString();
                    }

                    model.CategoryName = dt.Rows[n]["CategoryName"].ToString();
                    model.BrandName = dt.Rows[n]["BrandName"].ToString();
                    model.ProductLabel = dt.Rows[n]["LabelName"].ToString();
                    model.UnitName = dt.Rows[n]["UnitName"].ToString();
                    if (dt.Rows[n]["SpecCount"].ToString() != "")
                    {
                        // SpecCount uses decimal.Parse here, whereas the order converter uses
                        // Transform.TransDecimal.
                        model.SpecCount = decimal.Parse(dt.Rows[n]["SpecCount"].ToString());
                    }
                    if (dt.Rows[n]["SpecsName"].ToString() != "")
                    {
                        model.SpecsName = dt.Rows[n]["SpecsName"].ToString();
                    }

                    if (dt.Columns["PromotionName"] != null)
                    {
                        model.PromotionName = dt.Rows[n]["PromotionName"].ToString();
                    }
                    if (dt.Columns["OrderPrice"] != null)
                    {
                        model.OrderPrice = Transform.TransDecimal(dt.Rows[n]["OrderPrice"].ToString());
                    }
                    if (dt.Columns["OldOrderPrice"] != null)
                    {
                        model.OldOrderPrice = Transform.TransDecimal(dt.Rows[n]["OldOrderPrice"].ToString());
                    }
                    if (dt.Columns["NewOrderPrice"] != null)
                    {
                        model.NewOrderPrice = Transform.TransDecimal(dt.Rows[n]["NewOrderPrice"].ToString());
                    }
                    if (dt.Columns["MinOrderCount"] != null)
                    {
                        model.MinOrderCount = Transform.TransDecimal(dt.Rows[n]["MinOrderCount"].ToString());
                    }
                    if (dt.Columns["MaxOrderCount"] != null)
                    {
                        model.MaxOrderCount = Transform.TransDecimal(dt.Rows[n]["MaxOrderCount"].ToString());
                    }
                    if (dt.Columns["IsOrder"] != null)
                    {
                        model.IsOrder = Transform.TransBool(dt.Rows[n]["IsOrder"].ToString());
                    }
                    if (dt.Columns["IsAllowPriceName"] != null)
                    {
                        model.IsAllowPriceName = Transform.TransBool(dt.Rows[n]["IsAllowPriceName"].ToString());
                    }
                    if (dt.Columns["IsUnit"] != null)
                    {
                        model.IsUnit = Transform.TransBool(dt.Rows[n]["IsUnit"].ToString());
                    }
                    if (dt.Columns["IsUnit1"] != null)
                    {
                        model.IsUnit1 = Transform.TransBool(dt.Rows[n]["IsUnit1"].ToString());
                    }
                    if (dt.Columns["Unit1Id"] != null)
                    {
                        model.Unit1Id = Transform.TransInt64(dt.Rows[n]["Unit1Id"].ToString());
                    }
                    if (dt.Columns["Unit1Name"] != null)
                    {
                        model.Unit1Name = dt.Rows[n]["Unit1Name"].ToString();
                    }
                    if (dt.Columns["Conversion1"] != null)
                    {
                        model.Conversion1 = Transform.TransDecimal(dt.Rows[n]["Conversion1"].ToString());
                    }
                    if (dt.Columns["IsUnit2"] != null)
                    {
                        model.IsUnit2 = Transform.TransBool(dt.Rows[n]["IsUnit2"].ToString());
                    }
                    if (dt.Columns["Unit2Id"] != null)
                    {
                        model.Unit2Id = Transform.TransInt64(dt.Rows[n]["Unit2Id"].ToString());
                    }
                    if (dt.Columns["Unit2Name"] != null)
                    {
                        model.Unit2Name = dt.Rows[n]["Unit2Name"].ToString();
                    }
                    if (dt.Columns["Conversion2"] != null)
                    {
                        model.Conversion2 = Transform.TransDecimal(dt.Rows[n]["Conversion2"].ToString());
                    }
                    if (dt.Columns.Contains("IsSurpassSale"))
                    {
                        if ((dt.Rows[n]["IsSurpassSale"].ToString() == "1") || (dt.Rows[n]["IsSurpassSale"].ToString().ToLower() == "true"))
                        {
                            model.IsSurpassSale = true;
                        }
                        else
                        {
                            model.IsSurpassSale = false;
                        }
                    }
                    if (dt.Columns.Contains("IsAutoSoldout"))
                    {
                        if ((dt.Rows[n]["IsAutoSoldout"].ToString() == "1") || (dt.Rows[n]["IsAutoSoldout"].ToString().ToLower() == "true"))
                        {
                            model.IsAutoSoldout = true;
                        }
                        else
                        {
                            model.IsAutoSoldout = false;
                        }
                    }
                    if (dt.Columns.Contains("IsMatch"))
                    {
                        if ((dt.Rows[n]["IsMatch"].ToString() == "1") || (dt.Rows[n]["IsMatch"].ToString().ToLower() == "true"))
                        {
                            // IsMatch appears only in this converter. As with the other flags, "1"
                            // or "true" in any casing gives true.
                            model.IsMatch = true;
                        }
                        else
                        {
                            model.IsMatch = false;
                        }
                    }
                    if (dt.Columns.Contains("ProductCustomerId"))
                    {
                        model.ProductCustomerId = Guid.Parse(dt.Rows[n]["ProductCustomerId"].ToString());
                    }

                    //预售信息
                    if (dt.Columns["PresellId"] != null)
                    {
                        // The presell columns are optional and are read through the Transform
                        // helpers with no empty-text test before them.
                        model.PresellId = Transform.TransInt64(dt.Rows[n]["PresellId"].ToString());
                    }
                    if (dt.Columns["IsSalesPresell"] != null)
                    {
                        if ((dt.Rows[n]["IsSalesPresell"].ToString() == "1") || (dt.Rows[n]["IsSalesPresell"].ToString().ToLower() == "true"))
                        {
                            model.IsSalesPresell = true;
                        }
                        else
                        {
                            model.IsSalesPresell = false;
                        }
                    }
                    if (dt.Columns["PresellEndTime"] != null)
                    {
                        model.PresellEndTime = Transform.TransDateTime(dt.Rows[n]["PresellEndTime"].ToString());
                    }
                    if (dt.Columns["PresellPrice"] != null)
                    {
                        model.PresellPrice = Transform.TransDecimal(dt.Rows[n]["PresellPrice"].ToString());
                    }
                    if (dt.Columns["PresellUnitName"] != null)
                    {
                        model.PresellUnitName = dt.Rows[n]["PresellUnitName"].ToString();
                    }
                    if (dt.Columns["PresellUnitId"] != null)
                    {
                        model.PresellUnitId = Transform.TransInt64(dt.Rows[n]["PresellUnitId"].ToString());
                    }
                    if (dt.Columns["PresellVirtualQty"] != null)
                    {
                        model.PresellVirtualQty = Transform.TransDecimal(dt.Rows[n]["PresellVirtualQty"].ToString());
                    }
                    if (dt.Columns["TotalNumber"] != null)
                    {
                        model.TotalNumber = Transform.TransDecimal(dt.Rows[n]["TotalNumber"].ToString());
                    }
                    if (dt.Columns["PresellState"] != null)
                    {
                        model.PresellState = Transform.TransInt32(dt.Rows[n]["PresellState"].ToString());
                    }
                    //新增组合商品
                    if (dt.Columns.Contains("CustomType"))
                    {
                        // CustomType appears only in this converter and is read only when its
                        // column exists.
                        model.CustomType = Transform.TransInt32(dt.Rows[n]["CustomType"].ToString());
                    }

                    if (dt.Columns.Contains("IsFromSupply"))
                    {
                        model.IsFromSupply = BraveRel.Comm.Transform.TransBool(dt.Rows[n]["IsFromSupply"].ToString());
                    }
                    if (dt.Columns.Contains("SupplierId"))
                    {
                        model.SupplierId = BraveRel.Comm.Transform.TransGuid(dt.Rows[n]["SupplierId"].ToString());
                    }
                    listModel.Add(model);
                }
            }
            return listModel;
        }
        #endregion

        #region 转换
        //退单状态
        public string FlowStateName(int flowstate)
        {
            // Linear search over the enum's value and description pairs; an unknown value gives
            // "".
            var list = EnumData.EnumToList<BraveRel.Model.Enum.EnumReturnBillFlowState>();
            foreach (var enumBerEntity in list)
            {
                if (enumBerEntity.EnumValue == flowstate)
                {
                    return enumBerEntity.Desction;
                }
            }
            return "";
        }
        //退单退款状态
        public string RefundStateName(int refundstate)
        {
            // Same lookup over EnumReturnBillRefundState, again returning "" for a value with no
            // match.
            var list = EnumData.EnumToList<BraveRel.Model.Enum.EnumReturnBillRefundState>();
            foreach (var enumBerEntity in list)
            {
                if (enumBerEntity.EnumValue == refundstate)
                {
                    return enumBerEntity.Desction;
                }
            }
            return "";
        }
        #endregion

        /// <summary>
        /// 验证退单审核、发货信息状态是否变动
        /// </summary>
        /// <param name="ReturnBillId">退单id</param>
        /// <param name="iFlowState">前台单据状态</param>
        /// <returns></returns>
        public bool ValidateProcessChange(long ReturnBillId, int iFlowState)
        {
            // Returns true when the stored FlowState differs from iFlowState, the state the caller
            // last saw. This lets the caller notice that another action moved the bill after it
            // was read.
            try
            {
                // GetMasterInfo returns an empty model when the bill is not found, so a missing
                // bill is compared by its default FlowState.
                BraveRel.Model.ReturnBill model = GetMasterInfo(1, "*", "Id=" + ReturnBillId, string.Empty);
                if (iFlowState != model.FlowState)
                {
                    return true;
                }
            }
            catch
            {

            }
            // Every exception is swallowed and reported as no change.
            return false;
        }

        /// <summary>
        /// 代客计算退单数量
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public int AgencyOrderReturnBillCount(Guid quarazoDataId, Guid customerId)
        {
            // Forwarded unchanged; the count comes from the DAL.
            return _dal.AgencyOrderReturnBillCount(quarazoDataId, customerId);
        }

        /// <summary>
        /// 代客验证登录人是否有 退单操作权限
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public int AgencyOrderHasReturnBillCount(Guid quarazoDataId, Guid customerId)
        {
            // Forwarded unchanged; the returned number is the DAL's count for this data id and
            // customer.
            return _dal.AgencyOrderHasReturnBillCount(quarazoDataId, customerId);
        }

    }
}
