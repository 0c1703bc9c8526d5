/*
 * Business logic for merged outbound shipments, where one output record covers several orders.
 * Insert checks the requested lines against stock and order ownership, groups them by order (or by
 * order and stock room when merging is turned off), writes them through MergeOutputDal, and then
 * sends WeChat, SMS and in-app notices for each group. ReturnOutput, Shipments and Receive act on
 * selected logistics rows in the same order: IsIdList, Utility.ReplacesSplitString,
 * GetMergeOutputOrderList, CheckData, CheckMergeOutputLogis, then the DAL call. The read methods
 * turn DAL DataTables into lists, fill display fields through AdditionalListInfo, and group the
 * product lines by stock room and logistics state for views and printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// Inherits MergeOutput and adds the merged-output workflow on top of it. Every helper BLL is
    /// built from _dbName inside the method that uses it, so the instance carries no business state
    /// between calls apart from the last helper it created.
    /// </summary>
    public class MergeOutputBll:MergeOutput
    {
        /// <summary>
        /// Set only by the dbName constructor. After the parameterless constructor it stays empty,
        /// and every helper BLL built later receives that empty name.
        /// </summary>
        string _dbName = "";
        MergeOutputDal mergeoutputDal;
        /// <summary>
        /// These helper fields are reassigned at the start of each method that needs them, so a
        /// value from an earlier call is never relied on.
        /// </summary>
        StockBll stockBll;
        OrderDataBll orderBll;
        SystemSettingBll settingBll;
        WXTemplateBll wxTemplateBll;
        SMSBll smsbll;
        BillNoticeBll billnoticebll;
        StaffDataBll staffBll;
        LogisticsDataBll logisticsBll;
        CustomerDataBll customerBll;

        /// <summary>
        /// Calls the base parameterless constructor and leaves _dbName empty.
        /// </summary>
        public MergeOutputBll() { mergeoutputDal = new MergeOutputDal(); }
        /// <summary>
        /// Passes the same database name to the base class and the DAL so that both work against
        /// one database.
        /// </summary>
        public MergeOutputBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            mergeoutputDal = new MergeOutputDal(dbName);
        }

        /// <summary>
        /// Creates a merged output. It validates the lines, checks stock per product and room,
        /// loads and checks the orders, builds one group per order (merged mode) or per order and
        /// room (split mode), and inserts the header plus groups in one DAL call. Notifications go
        /// out only when the insert succeeds. Every early exit returns Result=false.
        /// </summary>
        public ReturnData Insert(Guid manufacturersId, Guid quarazoDataId, Guid userId, string userAccount, int userType,Model.MergeOutput item, IList<MergeOutputDetailProduct> mergeproductList, OrderSource mergeoutputSource, OrderSource stockrecordSource)
        {
            // Default failure. Early exits that set no message of their own return it, for example
            // when no orders are found.
            ReturnData result = new ReturnData() { Result = false, Message = "出库失败，刷新重试" };
            stockBll = new StockBll(_dbName);
            orderBll = new OrderDataBll(_dbName);
            settingBll = new SystemSettingBll(_dbName);
            // A null or empty line list is rejected before any database access.
            if (mergeproductList == null || mergeproductList.Count <= 0)
            {
                result.Message = "出库商品不能为空";
                return result;
            }
            // A single line with a zero or negative CurOutputCount rejects the whole request.
            if (mergeproductList.Where(mp => mp.CurOutputCount <= 0).Count() > 0)
            {
                result.Message = "出库数不能为0";
                return result;
            }

            IList<Model.ProductData> stockList = new List<Model.ProductData>();
            // Merges lines that draw the same product from the same room, so stock is checked on
            // the total. For example, two lines for product 5 in room A with counts 3 and 4 become
            // one entry with StockQty 7.
            var gpmergeproductlist = from mergeproduct in mergeproductList
                                     group mergeproduct by new { mergeproduct.ProductId, mergeproduct.CurOutputRoomId } into gpmergepro
                                     select new { gpmergepro.Key.ProductId, gpmergepro.Key.CurOutputRoomId, CurOutputCount = gpmergepro.Sum(gpm => gpm.CurOutputCount) };
            foreach (var gpmp in gpmergeproductlist)
            {
                // StockQty carries the requested outgoing quantity here, not the stock on hand.
                stockList.Add(new Model.ProductData() { Id = gpmp.ProductId, RoomId = gpmp.CurOutputRoomId, StockQty = gpmp.CurOutputCount });
            }
            // Any failure message from the stock check is passed straight back to the caller.
            ReturnData stockResult = stockBll.CheckFactQtySurpassOutput(manufacturersId, quarazoDataId, stockList, false);
            if (!stockResult.Result)
            {
                result.Message = stockResult.Message;
                return result;
            }

            IList<Model.OrderData> orderList = new List<Model.OrderData>();
            // Builds a comma list of the distinct order ids. The trailing "-1" keeps the IN clause
            // from ending in a comma. For example, orders 10 and 12 give "10,12,-1".
            string orderids = "";
            mergeproductList.GroupBy(merprolist => merprolist.OrderId).Select(gpmerprolist => gpmerprolist.Key).ToList().ForEach(lp =>
            {
                orderids = orderids + lp.ToString() + ",";
            });
            orderids = orderids + "-1";
            orderList = orderBll.GetModelList(string.Format(" Id in({0})", orderids));
            if (orderList == null || orderList.Count <= 0)
            {
                return result;
            }
            // Ownership and staff-permission checks. On failure the check's own result is returned
            // unchanged.
            ReturnData orderResult = CheckData(manufacturersId, quarazoDataId, userId, userType, orderList);
            if (!orderResult.Result)
            {
                return orderResult;
            }
            // Every order must be in OrderState 3. Otherwise the ids of the other orders are
            // logged and the whole insert stops.
            List<Model.OrderData> ordernostates = orderList.Where(ol => ol.OrderState != 3).ToList();
            if (ordernostates != null && ordernostates.Count() > 0)
            {
                string ordernostateids = "";
                ordernostates.ForEach(lp =>
                {
                    ordernostateids = ordernostateids + lp.Id.ToString() + ",";
                });
                ExceptionHandler.HandleException("合并出库", ordernostateids, userId, "订单状态已改变");
                result.Message = result.Message + "，订单状态已改变，刷新重试";
                return result;
            }


            // A missing or empty setting allows merging. Any other value allows it only when it
            // equals "True" exactly, so "true" turns merging off.
            string mergeoutputset = settingBll.GetModelByCode(SettingKey.AllowMergeOutput.ToString(), quarazoDataId);
            bool allowmergeoutput = string.IsNullOrEmpty(mergeoutputset) ? true : mergeoutputset == "True";

            // Each key is a clone of an order, so changes made to a key, such as StaffId in split
            // mode, do not touch orderList.
            Dictionary<Model.OrderData, IList<MergeOutputDetailProduct>> mergeOutputs = new Dictionary<Model.OrderData, IList<MergeOutputDetailProduct>>();
            // Used only in split mode. It maps "orderId-roomId" to the clone that serves as that
            // group's key in mergeOutputs.
            Dictionary<string, Model.OrderData> orderState2 = new Dictionary<string, Model.OrderData>();
            string orderRoomId = "";
            Model.OrderData orderstate2item = null;
            IList<MergeOutputDetailProduct> promodels = new List<MergeOutputDetailProduct>();
            foreach (Model.OrderData orderitem in orderList)
            {
                promodels = mergeproductList.Where(mpl => mpl.OrderId == orderitem.Id).ToList();
                // Merged mode gives one group per order, holding every line of that order.
                if (allowmergeoutput)
                {
                    orderstate2item = Utility.Clone<Model.OrderData>(orderitem);
                    mergeOutputs.Add(orderstate2item, promodels);
                }
                else
                {
                    // Split mode gives one group per order and room. For example, order 10 with
                    // lines in rooms A, A and B produces group 10-A with two lines and group 10-B
                    // with one line.
                    foreach (MergeOutputDetailProduct mp in promodels)
                    {
                        orderRoomId = orderitem.Id.ToString() + "-" + mp.CurOutputRoomId.ToString();
                        orderstate2item = Utility.Clone<Model.OrderData>(orderitem);
                        // The clone for a room group carries the room id in its StaffId field.
                        orderstate2item.StaffId = mp.CurOutputRoomId;
                        if (!orderState2.ContainsKey(orderRoomId))
                        {
                            orderState2.Add(orderRoomId, orderstate2item);
                            mergeOutputs.Add(orderstate2item, new List<MergeOutputDetailProduct>());
                        }
                        // The lookup goes through orderState2, so later lines with the same key
                        // are added to the group whose clone was stored first.
                        mergeOutputs[orderState2[orderRoomId]].Add(mp);
                    }
                }
            }

            // These header fields are always set here and overwrite whatever the caller put on
            // item.
            item.Id = Guid.NewGuid();
            item.ManufacturersId = quarazoDataId;
            item.MergeOutputSource = (int)mergeoutputSource;
            item.IsMergeOutput = allowmergeoutput;
            item.Creater = userAccount;
            item.CreateTime = DateTime.Now;
            item.Release = true;

            // Appends "OrderNo Remark; " for each order with a non-blank remark. The text is added
            // to the Remark already on item.
            orderList.ToList().ForEach(o =>
            {
                item.Remark += string.IsNullOrWhiteSpace(o.Remark) ? "" : o.OrderNo + " " + o.Remark + "; ";
            });
            // Same concatenation for Communication, with blank values skipped.
            orderList.ToList().ForEach(o =>
            {
                item.Communication += string.IsNullOrWhiteSpace(o.Communication) ? "" : o.OrderNo + " " + o.Communication + "; ";
            });

            // The DAL receives the header and all groups together, and stockrecordSource is passed
            // through for the stock records.
            ReturnData updateResult = mergeoutputDal.Insert(manufacturersId, item, mergeOutputs, stockrecordSource);
            result.Result = updateResult.Result;
            if (result.Result)
            {
                wxTemplateBll = new WXTemplateBll(_dbName);
                smsbll = new SMSBll(_dbName);
                billnoticebll = new BillNoticeBll(_dbName);
                Model.OrderData orderresultitem = null;
                IList<MergeOutputDetailProduct> prolist = null;
                // Notices go out per group. In split mode one order can therefore be notified once
                // for each room it ships from.
                foreach (var op in mergeOutputs)
                {
                    orderresultitem = op.Key;
                    prolist = op.Value;
                    if (orderresultitem != null && prolist != null && prolist.Count > 0)
                    {
                        // A group is notified only when every line has a positive ProductId and a
                        // positive CurOutputCount.
                        if (prolist.Where(mp => mp.ProductId <= 0).Count() <= 0)
                        {
                            if (prolist.Where(mp => mp.CurOutputCount <= 0).Count() <= 0)
                            {
                                //订单出库-到客户-微信模板消息
                                wxTemplateBll.OrderSendTemplateMsg_Cu(manufacturersId, quarazoDataId, orderresultitem, WXTemplateMsgType.wx_customer204, null);
                                //订单出库-到营业员-微信模板消息
                                wxTemplateBll.OrderSendTemplateMsg_Staff(manufacturersId, quarazoDataId, orderresultitem, WXTemplateMsgType.wx_staff108, null);

                                //订单出库-到客户-短信模板
                                smsbll.OrderSendSMS(manufacturersId, quarazoDataId, SettingKey.SMSToCustomerOutPutOrderCheck.ToString(), orderresultitem, null);
                                //订单出库-到厂商-短信模板
                                smsbll.OrderSendSMS_C(manufacturersId, quarazoDataId, SettingKey.SMSToOneOutPutOrder.ToString(), orderresultitem, null);

                                //订单出库-到客户-通知消息
                                billnoticebll.OrderAddNotice(manufacturersId, quarazoDataId, userId, SettingKey.SMSToCustomerOutPutOrderCheck.ToString(), orderresultitem, null);
                                //订单出库-到厂商-通知消息
                                billnoticebll.OrderAddNotice_C(manufacturersId, quarazoDataId, userId, SettingKey.SMSToOneOutPutOrder.ToString(), orderresultitem, null);
                            }
                        }
                    }
                }
            }
            else
            {
                // On failure the DAL message is logged, and the caller gets only the generic
                // message.
                ExceptionHandler.HandleException("新增合并出库单:" + updateResult.Message);
            }
            return result;
        }

        /// <summary>
        /// Thin wrapper over the DAL. The DAL message is logged on failure and not returned.
        /// Message keeps its default text whatever the outcome, so callers should read Result.
        /// </summary>
        public ReturnData UpdateMergeOutput(Guid manufacturersId, Guid quarazoDataId, string userAccount, Model.MergeOutput mergeItem)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "修改失败，刷新重试" };
            ReturnData returnResult = mergeoutputDal.UpdateMergeOutput(manufacturersId, quarazoDataId, userAccount, mergeItem);
            result.Result = returnResult.Result;
            if (!result.Result)
            {
                ExceptionHandler.HandleException("修改合并出库单:" + returnResult.Message);
            }
            return result;
        }

        /// <summary>
        /// Cancels the output of the selected logistics rows of a merged output, after the usual
        /// id, ownership and membership checks.
        /// </summary>
        public ReturnData ReturnOutput(Guid manufacturersId, Guid quarazoDataId, Guid userId, string userAccount, int userType, Guid mergeoutputId, string logisticsIds, OrderSource stockrecordSource)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "取消出库失败，刷新重试" };
            // Rejects id lists with a part that is neither a number nor a Guid before the list is
            // put into any query.
            if (!IsIdList(logisticsIds))
            {
                return result;
            }
            string cancellogisticsIds = Utility.ReplacesSplitString(logisticsIds, ',', ",");
            // Loads the orders linked to the selected logistics rows. No orders means a generic
            // failure.
            IList<Model.OrderData> orderList = GetMergeOutputOrderList(cancellogisticsIds);
            if (orderList == null || orderList.Count <= 0)
            {
                return result;
            }
            ReturnData checkResult = CheckData(manufacturersId, quarazoDataId, userId, userType, orderList);
            if (!checkResult.Result)
            {
                return checkResult;
            }
            // Every selected logistics row must belong to mergeoutputId. Otherwise nothing is
            // cancelled.
            if (!CheckMergeOutputLogis(mergeoutputId, cancellogisticsIds))
            {
                return result;
            }

            ReturnData returnResult = mergeoutputDal.ReturnOutput(manufacturersId, quarazoDataId, userId, userAccount, userType, mergeoutputId,cancellogisticsIds, stockrecordSource);
            result.Result = returnResult.Result;
            if (!result.Result)
            {
                ExceptionHandler.HandleException("合并出库单取消出库:" + returnResult.Message);
            }
            return result;
        }

        /// <summary>
        /// Ships the selected logistics rows. It requires the merged output header to exist, the
        /// usual checks to pass, and full payment for customers with PaymentMethod 1. After a
        /// successful DAL call it sends one set of shipping notices per logistics row.
        /// </summary>
        public ReturnData Shipments(Guid manufacturersId, Guid quarazoDataId, Guid userId, string userAccount, int userType, Guid mergeoutputId, Model.LogisticsData logisticsItem, string logisticsIds)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "发货失败，刷新重试" };
            customerBll = new CustomerDataBll(_dbName);
            logisticsBll = new LogisticsDataBll(_dbName);

            Model.MergeOutput mergeItem = GetModel(mergeoutputId);
            // A missing header or an empty Id both end the call with the generic failure.
            if (mergeItem == null || mergeItem.Id == Guid.Empty)
            {
                return result;
            }
            if (!IsIdList(logisticsIds))
            {
                return result;
            }
            string shipmentslogisticsIds = Utility.ReplacesSplitString(logisticsIds, ',', ",");
            IList<Model.OrderData> orderList = GetMergeOutputOrderList(shipmentslogisticsIds);
            if (orderList == null || orderList.Count <= 0)
            {
                return result;
            }
            ReturnData checkResult = CheckData(manufacturersId, quarazoDataId, userId, userType, orderList);
            if (!checkResult.Result)
            {
                return checkResult;
            }
            if (!CheckMergeOutputLogis(mergeoutputId, shipmentslogisticsIds))
            {
                return result;
            }

            Model.CustomerData customerModel = customerBll.GetModel(mergeItem.CustomerId);
            // Only for customers with PaymentMethod 1: a single order whose PaymentState is not 3
            // blocks the whole shipment. An unknown customer skips this check.
            if (customerModel != null && customerModel.PaymentMethod == 1)
            {
                if (orderList.Where(o => o.PaymentState != 3).Count() > 0)
                {
                    result.Message = "订单未付全款不能发货";
                    return result;
                }
            }

            ReturnData returnResult = mergeoutputDal.Shipments(manufacturersId, quarazoDataId, userId, userAccount, userType, mergeoutputId, logisticsItem, shipmentslogisticsIds);
            result.Result = returnResult.Result;
            if (result.Result)
            {
                wxTemplateBll = new WXTemplateBll(_dbName);
                smsbll = new SMSBll(_dbName);
                billnoticebll = new BillNoticeBll(_dbName);
                // The logistics rows are reloaded after the DAL update, so the notices carry their
                // company and tracking number.
                IList<Model.LogisticsData> logisticsList = logisticsBll.GetModelList(string.Format(" Id in({0})", shipmentslogisticsIds));
                Model.OrderData orderresultmodel = null;

                Dictionary<string, string> noticeParams;

                foreach (Model.LogisticsData logisticsModel in logisticsList)
                {
                    // Matches each logistics row to its order through OrderId, among the orders
                    // loaded before the update.
                    orderresultmodel = orderList.Where(o => o.Id == logisticsModel.OrderId).FirstOrDefault();

                    //订单发货-到客户-微信模板消息
                    wxTemplateBll.OrderSendTemplateMsg_Cu(manufacturersId, quarazoDataId, orderresultmodel, WXTemplateMsgType.wx_customer205, null);
                    //订单发货-到营业员-微信模板消息
                    wxTemplateBll.OrderSendTemplateMsg_Staff(manufacturersId, quarazoDataId, orderresultmodel, WXTemplateMsgType.wx_staff110, null);

                    // A new parameter dictionary is built for each row so that notices do not
                    // share values. Keys are LogisticsCompany and LogisticsNo.
                    noticeParams = new Dictionary<string, string>();
                    noticeParams.Add("LogisticsCompany", logisticsModel.LogisticsCompany.ToString());
                    noticeParams.Add("LogisticsNo", logisticsModel.LogisticsNo);
                    //订单发货-到客户-短信模板
                    smsbll.OrderSendSMS(manufacturersId, quarazoDataId, SettingKey.SMSToCustomerAfterShipments.ToString(), orderresultmodel, noticeParams);
                    //订单发货-到厂商-短信模板
                    smsbll.OrderSendSMS_C(manufacturersId, quarazoDataId, SettingKey.SMSToOneShipmentsOrder.ToString(), orderresultmodel, noticeParams);

                    //订单发货-到客户-通知消息
                    billnoticebll.OrderAddNotice(manufacturersId, quarazoDataId, userId, SettingKey.SMSToCustomerAfterShipments.ToString(), orderresultmodel, noticeParams);
                    //订单发货-到厂商-通知消息
                    billnoticebll.OrderAddNotice_C(manufacturersId, quarazoDataId, userId, SettingKey.SMSToOneShipmentsOrder.ToString(), orderresultmodel, noticeParams);
                }
            }
            else
            {
                ExceptionHandler.HandleException("合并出库单发货:" + returnResult.Message);
            }
            return result;
        }
        /// <summary>
        /// Confirms receipt of the selected logistics rows. The checks are the same as for
        /// shipping, without the payment rule. isAgency is passed only to the DAL. The notices sent
        /// afterwards depend on userType.
        /// </summary>
        public ReturnData Receive(Guid manufacturersId, Guid quarazoDataId, Guid userId, string userAccount, int userType,bool isAgency, Guid mergeoutputId,string logisticsIds, OrderSource stockrecordSource)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "确认收货失败，刷新重试" };
            customerBll = new CustomerDataBll(_dbName);
            logisticsBll = new LogisticsDataBll(_dbName);
            Model.MergeOutput mergeItem = GetModel(mergeoutputId);
            if (mergeItem == null || mergeItem.Id == Guid.Empty)
            {
                return result;
            }
            if (!IsIdList(logisticsIds))
            {
                return result;
            }
            string receivelogisticsIds = Utility.ReplacesSplitString(logisticsIds, ',', ",");
            IList<Model.OrderData> orderList = GetMergeOutputOrderList(receivelogisticsIds);
            if (orderList==null || orderList.Count<=0)
            {
                return result;
            }
            ReturnData checkResult = CheckData(manufacturersId, quarazoDataId, userId, userType, orderList);
            if (!checkResult.Result)
            {
                return checkResult;
            }
            if (!CheckMergeOutputLogis(mergeoutputId, receivelogisticsIds))
            {
                return result;
            }

            // userAccount and isAgency go to the DAL. userType is used only to choose the notices.
            ReturnData returnResult = mergeoutputDal.Receive(manufacturersId, quarazoDataId, userId, userAccount, isAgency, mergeoutputId, receivelogisticsIds, stockrecordSource);
            result.Result = returnResult.Result;
            if (result.Result)
            {
                wxTemplateBll = new WXTemplateBll(_dbName);
                smsbll = new SMSBll(_dbName);
                billnoticebll = new BillNoticeBll(_dbName);
                IList<Model.LogisticsData> logisticsList = logisticsBll.GetModelList(string.Format(" Id in({0})", receivelogisticsIds));
                Model.OrderData orderresultmodel = null;

                Dictionary<string, string> noticeParams;

                foreach (Model.LogisticsData logisticsModel in logisticsList)
                {
                    orderresultmodel = orderList.Where(o => o.Id == logisticsModel.OrderId).FirstOrDefault();

                    // userType 2 notifies the staff side, and every other userType notifies the
                    // customer side.
                    if(userType==2)
                        //确认收货-到营业员-微信模板消息
                        wxTemplateBll.OrderSendTemplateMsg_Staff(manufacturersId, quarazoDataId, orderresultmodel, WXTemplateMsgType.wx_staff111, null);
                    else
                        //确认收货-到客户-微信模板消息
                        wxTemplateBll.OrderSendTemplateMsg_Cu(manufacturersId, quarazoDataId, orderresultmodel, WXTemplateMsgType.wx_customer206, null);

                    //通知参数
                    noticeParams = new Dictionary<string, string>();
                    noticeParams.Add("LogisticsCompany", logisticsModel.LogisticsCompany.ToString());
                    noticeParams.Add("LogisticsNo", logisticsModel.LogisticsNo);
                    if (userType == 2)
                    {
                        //确认收货-到营业员-短信模板
                        smsbll.OrderSendSMS_C(manufacturersId, quarazoDataId, SettingKey.SMSToOneReceiveOrder.ToString(), orderresultmodel, noticeParams);
                        //确认收货-到营业员-通知消息
                        billnoticebll.OrderAddNotice_C(manufacturersId, quarazoDataId, userId, SettingKey.SMSToOneReceiveOrder.ToString(), orderresultmodel, noticeParams);
                    }
                    else
                    {
                        //确认收货-到客户-短信模板
                        smsbll.OrderSendSMS(manufacturersId, quarazoDataId, SettingKey.SMSToCustomerReceiveCheck.ToString(), orderresultmodel, noticeParams);
                        //确认收货-到客户-通知消息
                        billnoticebll.OrderAddNotice(manufacturersId, quarazoDataId, userId, SettingKey.SMSToCustomerReceiveCheck.ToString(), orderresultmodel, noticeParams);
                    }
                }
            }
            else
            {
                ExceptionHandler.HandleException("合并出库单确认收货:" + returnResult.Message);
            }
            return result;
        }

        /// <summary>
        /// Checks that every order belongs to quarazoDataId and, for userType 3, that the user may
        /// act for every customer on the orders. On failure it logs the offending ids and returns
        /// the default message.
        /// </summary>
        public ReturnData CheckData(Guid manufacturersId, Guid quarazoDataId, Guid userId, int userType, IList<Model.OrderData> orderList)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "出库失败，刷新重试" };

            // Orders are compared against quarazoDataId, not manufacturersId.
            List<Model.OrderData> nosameAffs = orderList.Where(ol => ol.ManufacturersId != quarazoDataId).ToList();
            if (nosameAffs != null && nosameAffs.Count() > 0)
            {
                string ordernoaffids = "";
                nosameAffs.ForEach(lp =>
                {
                    ordernoaffids = ordernoaffids + lp.Id.ToString() + ",";
                });
                ExceptionHandler.HandleException("合并出库", ordernoaffids, userId, "该订单数据不属于该用户");
                return result;
            }

            // userType 3 is checked against the customers returned by GetStaffPowerCustomer. Other
            // user types skip this check.
            if (userType == 3)
            {
                staffBll = new StaffDataBll(_dbName);
                IList<Model.CustomerData> staffcustomers = staffBll.GetStaffPowerCustomer(userId);
                // A left join of order customers against permitted customers. A null StaffCustomer
                // marks a customer outside the user's scope. For example, orders for customers X
                // and Y with only X permitted flag Y.
                var emptystaffcuslist = from ordercus in orderList
                                        join staffcus in staffcustomers on ordercus.CustomerId equals staffcus.Id into emptyordercus
                                        from emptystaffcus in emptyordercus.DefaultIfEmpty()
                                        select new { OrderCustomerId = ordercus.CustomerId, StaffCustomer = emptystaffcus };

                string ordercusnoattr = "";
                foreach (var emptystaffItem in emptystaffcuslist.Where(sc => sc.StaffCustomer == null))
                {
                    ordercusnoattr = ordercusnoattr + emptystaffItem.OrderCustomerId.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(ordercusnoattr))
                {
                    ExceptionHandler.HandleException("合并出库", ordercusnoattr, userId, "该客户数据不属于该用户");
                    return result;
                }
            }

            result.Result = true;
            return result;
        }

        /// <summary>
        /// Accepts null or empty input. Otherwise each comma part, after trimming, must be empty or
        /// parse as a long or a Guid. For example, "12,,34" passes and "12,abc" fails.
        /// </summary>
        private static bool IsIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return true;
            }
            long numId;
            Guid guidId;
            foreach (string part in ids.Split(','))
            {
                string idPart = part.Trim();
                if (idPart.Length > 0 && !long.TryParse(idPart, out numId) && !Guid.TryParse(idPart, out guidId))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when every selected logistics row found by id is also among the rows
        /// whose MergeOutputId equals mergeoutputId.
        /// </summary>
        public bool CheckMergeOutputLogis(Guid mergeoutputId,string logisticsIds)
        {
            if (!IsIdList(logisticsIds))
            {
                return false;
            }
            logisticsBll = new LogisticsDataBll(_dbName);
            string receivelogisticsIds = Utility.ReplacesSplitString(logisticsIds, ',', ",");
            IList<Model.LogisticsData> logisticlist = logisticsBll.GetModelList(string.Format(" MergeOutputId='{0}'", mergeoutputId));
            // A left join of the selected rows against the merged output's rows. A null on the
            // right side marks a selected row that belongs elsewhere.
            var emptylogisticsList = from operationlogis in logisticsBll.GetModelList(string.Format(" Id in({0})", receivelogisticsIds))
                                     join mergeoutputlogis in logisticlist on operationlogis.Id equals mergeoutputlogis.Id into emptymergeoutputlogis
                                     from emptyMergeoutLogis in emptymergeoutputlogis.DefaultIfEmpty()
                                     select new { operationlogis = operationlogis, MergeoutputLogis = emptyMergeoutLogis };

            if (emptylogisticsList.Where(l => l.MergeoutputLogis == null).Count() > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates directly to the DAL.
        /// </summary>
        public bool UpdataPrintCount(Guid mergeoutputId)
        {
            return mergeoutputDal.UpdataPrintCount(mergeoutputId);
        }

        /// <summary>
        /// Paged query. Counts comes from the DAL. A null list becomes an empty list, and FactQtys
        /// is then parsed into StockList.
        /// </summary>
        public IList<MergeOutputDetailProduct> GetProcMergeOutputProductList(Guid quarazoDataId, Guid customerId, Guid userId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            IList<MergeOutputDetailProduct> resultList = DataTableHelper.DataTableToList<MergeOutputDetailProduct>(mergeoutputDal.GetProcMergeOutputProductList(quarazoDataId, customerId, userId, wheres, orderBy, pageSize, pageIndex, out Counts));
            resultList = resultList != null ? resultList : new List<MergeOutputDetailProduct>();
            AdditionalListInfo(resultList);
            return resultList;
        }


        /// <summary>
        /// Same pattern for header rows. AdditionalListInfo turns the list fields into HTML line
        /// breaks.
        /// </summary>
        public IList<Model.MergeOutput> GetMergeOutputList(Guid manufacturersId, Guid quarazoDataId, Guid customerId, Guid stockRoomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            IList<Model.MergeOutput> resultList = DataTableHelper.DataTableToList<Model.MergeOutput>(mergeoutputDal.GetMergeOutputList(manufacturersId, quarazoDataId, customerId, stockRoomId, wheres, orderBy, pageSize, pageIndex, out Counts));
            resultList = resultList != null ? resultList : new List<Model.MergeOutput>();
            AdditionalListInfo(resultList);
            return resultList;
        }

        /// <summary>
        /// Loads all product lines of one merged output and fills their StockList and
        /// CreateTimeStr.
        /// </summary>
        public IList<MergeOutputDetailProduct> GetMergeOutput(Guid manufacturersId, Guid quarazoDataId, Guid customerId, Guid mergeOutputId)
        {
            IList<MergeOutputDetailProduct> resultList = DataTableHelper.DataTableToList<MergeOutputDetailProduct>(mergeoutputDal.GetMergeOutput(manufacturersId, quarazoDataId, customerId, mergeOutputId));
            resultList = resultList != null ? resultList : new List<MergeOutputDetailProduct>();
            AdditionalListInfo(resultList);
            return resultList;
        }
        /// <summary>
        /// Groups the merged output's product lines for display. Merged outputs give one group
        /// under Guid.Empty, and split outputs give one group per CurOutputRoomId. Each group is
        /// sorted by CreateTime, and every line gets its spec text first.
        /// </summary>
        public Dictionary<Guid, IList<MergeOutputDetailProduct>> MergeOutputViewProduct(Guid manufacturersId, Guid quarazoDataId, Guid customerId, Model.MergeOutput mergeoutputItem)
        {
            ProductDataBll productBll = new ProductDataBll(_dbName);
            Dictionary<Guid, IList<MergeOutputDetailProduct>> mergeOutPutDic = new Dictionary<Guid, IList<MergeOutputDetailProduct>>();
            // Guid.Empty is passed as the customer id.
            IList<MergeOutputDetailProduct> mergeproducts = GetMergeOutput(manufacturersId, quarazoDataId, Guid.Empty, mergeoutputItem.Id);
            // The id list starts and ends with a comma. For example, products 5 and 8 give
            // ",5,8,".
            string proids = ",";
            foreach (MergeOutputDetailProduct promodel in mergeproducts)
            {
                proids = proids + promodel.ProductIdStr.ToString() + ",";
            }
            IList<Model.ProductSpecData> specdataList = productBll.GetProductSpecNameValueList(proids);
            foreach (MergeOutputDetailProduct promodel in mergeproducts)
            {
                Model.ProductSpecData specData = specdataList.Where(ps => ps.ProductId == promodel.ProductId).FirstOrDefault();
                // A product without spec data gets an empty ProductSpecData, so ConnectionProSpec
                // and SpecNameValue still receive an object.
                specData = specData == null ? new Model.ProductSpecData() : specData;
                productBll.ConnectionProSpec(specData, promodel.CustomSpecs);
                // Strips every leading 【 and every trailing 】 from the combined spec text.
                promodel.SpecsName = specData.SpecNameValue.TrimStart('【').TrimEnd('】');
            }
            // For example, split-mode lines in rooms A, B, A give two entries, A with two lines
            // and B with one.
            if (mergeoutputItem.IsMergeOutput)
            {
                mergeOutPutDic.Add(Guid.Empty, mergeproducts.OrderBy(p=>p.CreateTime).ToList());
            }
            else
            {
                var gpmergeproducts=from mergepro in mergeproducts
                                    group mergepro by mergepro.CurOutputRoomId into gpmergepro
                                    select  gpmergepro.Key;
                foreach (var roomid in gpmergeproducts)
                {
                    mergeOutPutDic.Add(roomid, mergeproducts.Where(p => p.CurOutputRoomId == roomid).OrderBy(p => p.CreateTime).ToList()); 
                }
            }

            return mergeOutPutDic;
        }

        /// <summary>
        /// Groups product lines first by logistics state (2, 3, 4) and then by room. A state
        /// appears only when it has lines. State 4 lists are ordered by ReceiveTime, newest first,
        /// and the others by CreateTime.
        /// </summary>
        public Dictionary<int, Dictionary<Guid, IList<MergeOutputDetailProduct>>> MergeOutputLogisticsProduct(Guid manufacturersId, Guid quarazoDataId, Guid customerId, Model.MergeOutput mergeoutputItem)
        {
            Dictionary<int, Dictionary<Guid, IList<MergeOutputDetailProduct>>> logisticsDic = new Dictionary<int, Dictionary<Guid, IList<MergeOutputDetailProduct>>>();
            IList<MergeOutputDetailProduct> mergeproducts = GetMergeOutput(manufacturersId, quarazoDataId, Guid.Empty, mergeoutputItem.Id);
            Dictionary<Guid, IList<MergeOutputDetailProduct>> mergeOutPutDic = new Dictionary<Guid, IList<MergeOutputDetailProduct>>();
            // This list fixes which states are grouped and the order in which they are added to
            // the outer dictionary.
            List<int> logisStates = new List<int>() { 2, 3, 4 };
            string proids = ",";
            ProductDataBll productBll = new ProductDataBll(_dbName);
            foreach (MergeOutputDetailProduct promodel in mergeproducts)
            {
                proids = proids + promodel.ProductIdStr.ToString() + ",";
            }
            IList<Model.ProductSpecData> specdataList = productBll.GetProductSpecNameValueList(proids);
            foreach (MergeOutputDetailProduct promodel in mergeproducts)
            {
                Model.ProductSpecData specData = specdataList.Where(ps => ps.ProductId == promodel.ProductId).FirstOrDefault();
                specData = specData == null ? new Model.ProductSpecData() : specData;
                productBll.ConnectionProSpec(specData, promodel.CustomSpecs);
                promodel.SpecsName = specData.SpecNameValue.TrimStart('【').TrimEnd('】');
            }



            // Merged mode puts each state's lines under one Guid.Empty key.
            if (mergeoutputItem.IsMergeOutput)
            {
                foreach (int logisstate in logisStates)
                {
                    if (mergeproducts.Where(p => p.LogisticsState == logisstate).Count() > 0)
                    {
                        if (!logisticsDic.ContainsKey(logisstate))
                        {
                            mergeOutPutDic = new Dictionary<Guid, IList<MergeOutputDetailProduct>>();
                            if (logisstate == 4)
                            {
                                mergeOutPutDic.Add(Guid.Empty, mergeproducts.Where(p => p.LogisticsState == logisstate).OrderByDescending(p => p.ReceiveTime).ToList());
                            }
                            else
                            {
                                mergeOutPutDic.Add(Guid.Empty, mergeproducts.Where(p => p.LogisticsState == logisstate).OrderBy(p => p.CreateTime).ToList());
                            }

                            logisticsDic.Add(logisstate, mergeOutPutDic);
                        }
                    }
                }
            }
            else
            {
                var gpmergeproducts = from mergepro in mergeproducts
                                      group mergepro by mergepro.CurOutputRoomId into gpmergepro
                                      select gpmergepro.Key;
                bool isadd;
                // Split mode splits only state 2 by room. States 3 and 4 are still gathered under
                // Guid.Empty.
                foreach (int logisstate in logisStates)
                {
                    isadd = false;
                    mergeOutPutDic = new Dictionary<Guid, IList<MergeOutputDetailProduct>>();
                    if (logisstate == 2)
                    {
                        foreach (var roomid in gpmergeproducts)
                        {
                            if (!mergeOutPutDic.ContainsKey(roomid) && mergeproducts.Where(p => p.CurOutputRoomId == roomid && p.LogisticsState == logisstate).Count() > 0)
                            {
                                isadd = true;
                                mergeOutPutDic.Add(roomid, mergeproducts.Where(p => p.CurOutputRoomId == roomid && p.LogisticsState == logisstate).OrderBy(p => p.CreateTime).ToList());
                            }
                        }
                    }
                    else if (mergeproducts.Where(p => p.LogisticsState == logisstate).Count() > 0)
                    {
                        isadd = true;
                        if (logisstate == 4)
                        {
                            mergeOutPutDic.Add(Guid.Empty, mergeproducts.Where(p => p.LogisticsState == logisstate).OrderByDescending(p => p.ReceiveTime).ToList());
                        }
                        else
                        {
                            mergeOutPutDic.Add(Guid.Empty, mergeproducts.Where(p => p.LogisticsState == logisstate).OrderBy(p => p.CreateTime).ToList());
                        }
                    }
                    // isadd stays false when a state has no lines, so empty states never appear in
                    // the result.
                    if (isadd && !logisticsDic.ContainsKey(logisstate))
                        logisticsDic.Add(logisstate, mergeOutPutDic);
                }
            }

            return logisticsDic;
        }
        /// <summary>
        /// Delegates directly to the DAL.
        /// </summary>
        public decimal GetMergeOutputProductTotalSum(Guid mergeoutputId)
        {
            return mergeoutputDal.GetMergeOutputProductTotalSum(mergeoutputId);
        }
        /// <summary>
        /// Returns the DAL conversion as is, with no replacement for a null result.
        /// </summary>
        public IList<Model.OrderData> GetMergeOutputOrderList(Guid mergeoutputId)
        {
            return DataTableHelper.DataTableToList<Model.OrderData>(mergeoutputDal.GetMergeOutputOrderList(mergeoutputId));
        }
        /// <summary>
        /// An invalid id list returns an empty list without querying.
        /// </summary>
        public IList<Model.OrderData> GetMergeOutputOrderList(string logisticsIds)
        {
            if (!IsIdList(logisticsIds))
            {
                return new List<Model.OrderData>();
            }
            return DataTableHelper.DataTableToList<Model.OrderData>(mergeoutputDal.GetMergeOutputOrderList(logisticsIds));
        }

        /// <summary>
        /// Summarises the states of a merged output's logistics rows. 0 means no rows or no
        /// matching pattern. 2, 3 or 4 means every row is in that state. 21 means some rows are in
        /// state 2. 41 means none are in state 2 and some rows are in state 3. The checks run in
        /// that order.
        /// </summary>
        public int GetMergeOutputLogisticsState(Guid mergeoutputId)
        {
            logisticsBll = new LogisticsDataBll(_dbName);
            IList<Model.LogisticsData> logisticslist = DataTableHelper.DataTableToList<Model.LogisticsData>(logisticsBll.GetList(string.Format(" MergeOutputId='{0}'", mergeoutputId)));
            if (logisticslist == null || logisticslist.Count <= 0)
            {
                return 0;
            }
            int logisticscount = logisticslist.Count();
            int outcount = logisticslist.Where(l => l.State == 2).Count();
            int shipmentscount = logisticslist.Where(l => l.State == 3).Count();
            int receivecount = logisticslist.Where(l => l.State == 4).Count();
            if (logisticscount == outcount)
            {
                return 2;
            }
            if (logisticscount == shipmentscount)
            {
                return 3;
            }
            if (logisticscount == receivecount)
            {
                return 4;
            }
            // For example, 5 rows with 2 in state 2 and 3 in state 3 return 21. No rows in state
            // 2, 2 in state 3 and 3 in state 4 return 41.
            if (logisticscount > outcount && outcount > 0)
            {
                return 21;
            }
            if (outcount == 0 && logisticscount > shipmentscount && shipmentscount > 0)
            {
                return 41;
            }

            return 0;
        }

        /// <summary>
        /// Returns one entry per product that has stock rows for CustomerId = quarazoDataId. Each
        /// entry lists room and FactQty pairs. Input products without stock rows are left out, and
        /// duplicate input products still give a single entry.
        /// </summary>
        public IList<MergeOutputDetailProduct> GetMergeoutputProStockQty(Guid quarazoDataId, IList<MergeOutputDetailProduct> mergeproList)
        {
            stockBll = new StockBll(_dbName);
            IList<MergeOutputDetailProduct> resultList = new List<MergeOutputDetailProduct>();
            if (mergeproList != null && mergeproList.Count > 0)
            {
                string proids = "";
                mergeproList.ToList().ForEach(mp =>
                {
                    proids = proids + mp.ProductId.ToString() + ",";
                });
                // The "-1" sentinel closes the IN list. It also keeps the list valid when
                // mergeproList has no usable ids.
                proids = proids + "-1";
                List<Model.Stock> stockList = stockBll.GetModelList(string.Format("CustomerId='{0}' and ProductId in({1})", quarazoDataId, proids));
                MergeOutputDetailProduct resultProduct = null;
                foreach (Model.Stock stockitem in stockList)
                {
                    // Stock rows with an empty Id are skipped.
                    if (stockitem.Id != Guid.Empty)
                    {
                        resultProduct = resultList.Where(mp => mp.ProductId == stockitem.ProductId).FirstOrDefault();
                        if (resultProduct == null || resultProduct.ProductId <= 0)
                        {
                            resultProduct = new MergeOutputDetailProduct() { ProductId = stockitem.ProductId, StockList = new List<Model.Stock>() };
                            resultList.Add(resultProduct);
                        }
                        // Only RoomId and FactQty are copied into the new Stock object.
                        resultProduct.StockList.Add(new Model.Stock() { RoomId = stockitem.RoomId, FactQty = stockitem.FactQty });
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Prepares the print/export tables. Header rows get a composed address and the total from
        /// RMBUtil.Convert. Detail rows get a deduplicated order number, a unit label and a product
        /// name with its spec text.
        /// </summary>
        public Tuple<DataTable, DataTable> GetMergeOutputPrintExport(Guid manufacturersId, Guid quarazoDataId, Guid mergeOutputId, Guid roomId)
        {
            Tuple<DataTable, DataTable> result = mergeoutputDal.GetMergeOutputPrintExport(manufacturersId, quarazoDataId, mergeOutputId, roomId);
            DataTable outputTable = result.Item1;
            DataTable outputDetailTable = result.Item2;
            if (outputTable != null && outputTable.Rows != null && outputTable.Rows.Count > 0)
            {
                foreach (DataRow drow in outputTable.Rows)
                {
                    // The address is composed only when all five address columns exist. The total
                    // column is written without such a check.
                    if (outputTable.Columns["ReceiveCompleteAddress"] != null && outputTable.Columns["ReceiveProvince"] != null && outputTable.Columns["ReceiveCity"] != null && outputTable.Columns["ReceiveArea"] != null && outputTable.Columns["ReceiveAddress"] != null)
                    {
                        drow["ReceiveCompleteAddress"] = Utility.GetCompleteAddress(drow["ReceiveProvince"].ToString(), drow["ReceiveCity"].ToString(), drow["ReceiveArea"].ToString(), drow["ReceiveAddress"].ToString());
                    }
                    drow["MergeOutputTotalSumToChinese"] = RMBUtil.Convert(Transform.TransDecimal(drow["MergeOutputTotalSum"].ToString()));
                }
            }

            string logoOrderNo = "";
            if (outputDetailTable != null && outputDetailTable.Rows != null && outputDetailTable.Rows.Count > 0)
            {
                string proids = ",";
                ProductDataBll productBll = new ProductDataBll(_dbName);
                foreach (DataRow drow in outputDetailTable.Rows)
                {
                    proids = proids + drow["ProductId"].ToString() + ",";
                }
                IList<Model.ProductSpecData> specdataList = productBll.GetProductSpecNameValueList(proids);
                // OrderNo is kept on the first row of each run of equal order numbers and blanked
                // on the rest. For example, A, A, B, A becomes A, "", B, A.
                foreach (DataRow drow in outputDetailTable.Rows)
                {
                    if (outputDetailTable.Columns["OrderNo"] != null)
                    {
                        if (drow["OrderNo"].ToString() != logoOrderNo)
                        {
                            logoOrderNo = drow["OrderNo"].ToString();
                        }
                        else
                        {
                            drow["OrderNo"] = "";
                        }
                    }
                    // With OrderConversion above 1, the label shows the unit ratio. For example,
                    // OrderUnitName "box", conversion 12 and UnitName "pc" give "box(1box=12pc)".
                    // Otherwise the label is OrderUnitName alone.
                    drow["ExportUnitName"] = Transform.TransDecimal(drow["OrderConversion"].ToString()) > 1 ? string.Format("{0}(1{1}={2}{3})", drow["OrderUnitName"], drow["OrderUnitName"], Transform.DecimalToString(Transform.TransDecimal(drow["OrderConversion"].ToString()), "0"), drow["UnitName"]) : drow["OrderUnitName"].ToString();
                    // Specs are matched by the string form of ProductId. Unlike the view methods,
                    // the brackets are kept in ProductName.
                    Model.ProductSpecData specData = specdataList.Where(ps => ps.ProductIdStr == drow["ProductId"].ToString()).FirstOrDefault();
                    specData = specData == null ? new Model.ProductSpecData() : specData;
                    productBll.ConnectionProSpec(specData, drow["CustomSpecs"].ToString());
                    drow["ProductName"] = drow["ProductOnlyName"] + specData.SpecNameValue;
                }
            }

            return Tuple.Create<DataTable, DataTable>(outputTable, outputDetailTable);
        }

        /// <summary>
        /// Marks every line for display, formats CreateTime, and rebuilds StockList from FactQtys,
        /// which holds "roomId:qty" pairs separated by commas. For example, "r1:5,r2:0.5" gives two
        /// entries. Pairs without a colon are skipped, and blank FactQtys leaves StockList empty.
        /// </summary>
        public void AdditionalListInfo(IList<MergeOutputDetailProduct> mergeproList)
        {
            if (mergeproList != null)
            {
                IList<Model.Stock> stockList = null;
                string[] factQtystocks = null;
                foreach (MergeOutputDetailProduct mergeproitem in mergeproList)
                {
                    mergeproitem.isShow = true;
                    mergeproitem.CreateTimeStr = Transform.TimeToString(mergeproitem.CreateTime);
                    mergeproitem.StockList = new List<Model.Stock>();
                    if (!string.IsNullOrEmpty(mergeproitem.FactQtys) && !string.IsNullOrWhiteSpace(mergeproitem.FactQtys))
                    {
                        stockList = new List<Model.Stock>();
                        foreach (string stockstr in mergeproitem.FactQtys.Split(','))
                        {
                            factQtystocks = stockstr.Split(':');
                            if (factQtystocks.Length >= 2)
                            {
                                stockList.Add(new Model.Stock() { RoomId = Transform.TransGuid(factQtystocks[0]), FactQty = Transform.TransDecimal(factQtystocks[1]) });
                            }
                        }
                        mergeproitem.StockList = stockList;
                    }
                }
            }
        }
        /// <summary>
        /// Formats list fields for HTML: commas in OrderNos and OutputNos become &lt;br&gt;, and
        /// each logistics number is prefixed with &amp;nbsp; and followed by &lt;br&gt;. For
        /// example, "A,B" becomes "&amp;nbsp;A&lt;br&gt;&amp;nbsp;B&lt;br&gt;", and an empty value
        /// becomes "&amp;nbsp;&lt;br&gt;".
        /// </summary>
        public void AdditionalListInfo(IList<Model.MergeOutput> mergeList)
        {
            foreach (Model.MergeOutput mergeitem in mergeList)
            {
                mergeitem.CreateTimeStr = Transform.TimeToString(mergeitem.CreateTime);
                mergeitem.OrderNos = mergeitem.OrderNos.Replace(",", "<br>");
                mergeitem.OutputNos = mergeitem.OutputNos.Replace(",", "<br>");
                string logisticsstr = mergeitem.LogisticsNos;
                mergeitem.LogisticsNos = "";
                foreach (string logistritem in logisticsstr.Split(','))
                {
                    mergeitem.LogisticsNos = mergeitem.LogisticsNos + "&nbsp;" + logistritem + "<br>";
                }
            }
        }
    }
}
