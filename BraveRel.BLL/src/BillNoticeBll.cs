/*
 * Records in-app notices for order and recharge events and returns an empty string on success or a
 * short Chinese message on failure. The four public entry points choose the sender, the recipient
 * and the isCustomerMs flag, then hand off to OrderNotice or RechargeNotice. Those two build the
 * title and content from the SMS template setting for the action code and call AddNotice, which
 * stores the row through the inherited Add. Every template lookup creates a SystemSettingBll on
 * _dbName, so the instance must be built with the right database name before these calls.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 单据提醒：订单、充值等业务发生时写入提醒消息（短信由调用方另行发送）
    /// </summary>
    public class BillNoticeBll : BillNotice
    {
        private string _dbName;
        /// <summary>
        /// Used only for the unread count; inserts go through the inherited Add.
        /// </summary>
        private BillNoticeDal dal;

        public BillNoticeBll()
        {
            _dbName = "";
            dal = new BillNoticeDal();
        }

        public BillNoticeBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new BillNoticeDal(dbName);
        }

        /// <summary>
        /// 取得未读消息的数量
        /// </summary>
        public int GetNotReadCount(Guid userId)
        {
            return dal.GetNotReadCount(userId);
        }

        /// <summary>
        /// 添加提醒
        /// </summary>
        public bool AddNotice(Guid quarazoDataId, Guid sendUserId, Guid targetUserId, long orderId, bool isCustomerMs, string actionCode, string title, string content, string remark)
        {
            // Every notice starts unread with a new Id, and a null remark is stored as an empty
            // string. ActionName comes from the same template lookup that gives callers their
            // title. Nothing is caught here, so callers other than OrderNotice and RechargeNotice
            // must handle exceptions themselves.
            Model.BillNotice model = new Model.BillNotice
            {
                Id = Guid.NewGuid(),
                QuarazoDataId = quarazoDataId,
                SendUserId = sendUserId,
                TargetUserId = targetUserId,
                OrderId = orderId,
                IsCustomerMs = isCustomerMs,
                IsRead = false,
                ActionCode = actionCode,
                ActionName = new SystemSettingBll(_dbName).GetSMSTemplatePropertiesDesc(actionCode).Title,
                Title = title,
                Content = content,
                Remark = remark ?? "",
                CreateTime = DateTime.Now
            };
            return Add(model);
        }

        /// <summary>
        /// 订单提醒（业务员操作，提醒订单客户）
        /// </summary>
        /// <param name="sendUserId">操作人</param>
        public string OrderAddNotice(Guid manufacturersId, Guid affidataId, Guid sendUserId, string actionCode, Model.OrderData order, Dictionary<string, string> dicothervalue = null)
        {
            // The staff member sends and the order's customer receives, with isCustomerMs true. A
            // null order passes Guid.Empty, which OrderNotice never uses because it returns 订单信息有误
            // first.
            return OrderNotice(affidataId, sendUserId, order == null ? Guid.Empty : order.CustomerId, true, actionCode, order);
        }

        /// <summary>
        /// 订单提醒（客户操作，提醒商家）
        /// </summary>
        /// <param name="customerId">操作的客户</param>
        public string OrderAddNotice_C(Guid manufacturersId, Guid affidataId, Guid customerId, string actionCode, Model.OrderData order, Dictionary<string, string> dicothervalue = null)
        {
            // Roles are reversed: the customer sends and affidataId receives, so the same id fills
            // both quarazoDataId and the recipient, with isCustomerMs false.
            return OrderNotice(affidataId, customerId, affidataId, false, actionCode, order);
        }

        /// <summary>
        /// 充值提醒（提醒充值客户）
        /// </summary>
        public string RechargeAddNotice(Guid manufacturersId, Guid affidataId, Guid sendUserId, Guid customerId, long proceedsId, Dictionary<string, string> dicothervalue)
        {
            // The action code is fixed for each direction, and proceedsId is stored in the
            // notice's OrderId field.
            return RechargeNotice(affidataId, sendUserId, customerId, true, "SMSToCustomerAfterRechargeCheck", proceedsId, dicothervalue);
        }

        /// <summary>
        /// 充值提醒（客户充值，提醒商家）
        /// </summary>
        public string RechargeAddNotice_C(Guid manufacturersId, Guid affidataId, Guid customerId, long proceedsId, Dictionary<string, string> dicothervalue)
        {
            return RechargeNotice(affidataId, customerId, affidataId, false, "SMSToOneAfterCustomeRrecharge", proceedsId, dicothervalue);
        }

        private string OrderNotice(Guid quarazoDataId, Guid sendUserId, Guid targetUserId, bool isCustomerMs, string actionCode, Model.OrderData order)
        {
            if (order == null)
            {
                return "订单信息有误";
            }
            try
            {
                string title = new SystemSettingBll(_dbName).GetSMSTemplatePropertiesDesc(actionCode).Title;
                string content = string.Format("订单号：{0} {1}", order.OrderNo, title);
                // For OrderNo 1001 and template title T, the content is 订单号：1001 T. A false from
                // AddNotice gives 提醒添加失败, and so does any exception, including a null template
                // result, after it is logged.
                return AddNotice(quarazoDataId, sendUserId, targetUserId, order.Id, isCustomerMs, actionCode, title, content, "") ? "" : "提醒添加失败";
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return "提醒添加失败";
            }
        }

        private string RechargeNotice(Guid quarazoDataId, Guid sendUserId, Guid targetUserId, bool isCustomerMs, string actionCode, long proceedsId, Dictionary<string, string> dicothervalue)
        {
            // PaymentNo is optional: with no dictionary or no such key, the content is just 充值单号：.
            string paymentNo = dicothervalue != null && dicothervalue.ContainsKey("PaymentNo") ? dicothervalue["PaymentNo"] : "";
            try
            {
                string title = new SystemSettingBll(_dbName).GetSMSTemplatePropertiesDesc(actionCode).Title;
                string content = string.Format("充值单号：{0}", paymentNo);
                return AddNotice(quarazoDataId, sendUserId, targetUserId, proceedsId, isCustomerMs, actionCode, title, content, "") ? "" : "提醒添加失败";
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return "提醒添加失败";
            }
        }
    }
}
