/*
 * Handles an external integration for one tenant database. The product, customer-price and stock
 * sync calls go straight to ZalreRelDal, while the three order methods carry their own logic.
 * LZOrderShipments and LZOrderUpdate first collect every validation failure into one message and
 * return it before writing anything. Only after all checks pass do they create the helpers they
 * need and run stock output, shipping and notices, or re-pricing, promotions, change records and
 * the order update. LZOrderToErp turns one order into an XML request, posts it through a SOAP call
 * and flags the order as sent on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL.OpenDAL;
using BraveRel.Model.OpenModel.ZalreRel;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Model.OpenModel;
using System.Data;
using BraveRel.Model.Enum;
using System.Xml;

namespace BraveRel.BLL.OpenBLL
{
    /// <summary>
    /// Works against the single database named at construction; every BLL and DAL object it creates
    /// receives that same name, so all reads and writes in one call stay in one tenant database.
    /// </summary>
    public class ZalreRelBll
    {
        /// <summary>
        /// Database name given to the constructor and passed on to every data or business object
        /// the methods create.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Created once in the constructor; the product, customer-price and stock sync methods pass
        /// their arguments to it unchanged.
        /// </summary>
        private ZalreRelDal zalrerelDal;
        /// <summary>
        /// These helper fields are not set in the constructor. LZOrderShipments, LZOrderUpdate or
        /// LZOrderToErp assign each one just before using it, so a field is null until such a
        /// method runs and is replaced by the next call that assigns it.
        /// </summary>
        private StockBll stockBll;
        private LogisticsDataBll logisticsBll;
        private OrderDataBll orderBll;
        private WXTemplateBll wxTemplateBll;
        private StockOutBll stockoutbll;
        private CustomerDataBll customerBll;
        private BillOperationLogBll billlogBll;
        private SMSBll smsbll;
        private BillNoticeBll billnoticebll;
        private ProductDataBll productBll;
        private SalesPresellBll salespresellBll;
        private OutputDataBll outputBll;
        private LiveBroadcastBll livebroadcastBll;
        private SystemSettingBll settingBll;
        private PromotionDataBll promotionBll;
        /// <summary>
        /// Typed as Order_product_mid and built with the database name; LZOrderUpdate and
        /// LZOrderToErp use it only through GetModelList to read stored order lines.
        /// </summary>
        private Order_product_mid opmidBll;
        private ProceedsDataBll processdsbll;
        private UnitDataBll unitBll;
        /// <summary>
        /// Only the DAL is built here; all other helpers are created lazily inside the order
        /// methods.
        /// </summary>
        public ZalreRelBll(string dbName)
        {
            _dbName = dbName;
            zalrerelDal = new ZalreRelDal(_dbName);
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal built with
        /// string.Format; for example a'b becomes a''b. A null input stays null, and string.Format
        /// then writes nothing between the quotes.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// True when a customer row exists whose ParentId is manuId and whose Id is customerId.
        /// LZOrderUpdate uses it to accept orders that belong to one of manuId's distributors
        /// rather than to manuId itself.
        /// </summary>
        private bool IsDistributorOf(Guid manuId, Guid customerId)
        {
            // Reads at most one row; FirstOrDefault yields null when none matches, and an empty
            // Guid Id is also treated as not found on the next line.
            Model.CustomerData distributor = new CustomerDataBll(_dbName).GetList(1, "*", string.Format("ParentId='{0}' and Id='{1}'", manuId, customerId), "Id").DataTableToList<Model.CustomerData>().FirstOrDefault();
            return distributor != null && distributor.Id != Guid.Empty;
        }

        /// <summary>
        /// 联众对接-商品同步
        /// </summary>
        /// <param name="manuId">总公司Id</param>
        /// <param name="proinfo">商品信息</param>
        /// <returns></returns>
        public ReturnData LZProductInserOrUpdate(Guid manuId, LZProductInfo proinfo)
        {
            // Pure pass-through: validation, writes and the returned ReturnData all come from
            // ZalreRelDal.
            return zalrerelDal.LZProductInserOrUpdate(manuId, proinfo);
        }

        /// <summary>
        /// 联众对接-客户价格同步
        /// </summary>
        /// <param name="manuId">总公司id</param>
        /// <param name="pricelist">商品客户价格</param>
        /// <returns></returns>
        public ReturnData LZCustomerPriceInserOrUpdate(Guid manuId, List<LZProCustomerPrice> pricelist)
        {
            // Pass-through to ZalreRelDal; the whole price list is handed over as one call.
            return zalrerelDal.LZCustomerPriceInserOrUpdate(manuId, pricelist);
        }

        /// <summary>
        /// 联众对接-商品库存同步
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="stockinfo"></param>
        /// <returns></returns>
        public ReturnData LZProductStockUpdate(Guid manuId, LZProductStockInfo stockinfo)
        {
            // Pass-through to ZalreRelDal with the manufacturer id and the stock payload.
            return zalrerelDal.LZProductStockUpdate(manuId, stockinfo);
        }

        /// <summary>
        /// 联众对接-订单出库发货
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="shipmentsinfo"></param>
        /// <returns></returns>
        public ReturnData LZOrderShipments(Guid manuId, LZOrderShipmentsInfo shipmentsinfo)
        {
            // Result starts as success; validation failures and later processing errors switch it
            // to false and fill Message.
            ReturnData result = new ReturnData() { Result=true};
            orderBll = new OrderDataBll(_dbName);
            // The shipping party defaults to the manufacturer itself; when the request is not
            // marked IsManu it is replaced by the distributor found from DistributorCode, and room
            // lookups and the ownership check then use that id.
            Guid customerId = manuId;
            Model.OrderData order = null;
            Model.CustomerData customer = null;
            Model.StockRoom stockroom = null;
            IList<Model.StockRoom> stockroomlist = null;
            Model.ReceiveAddressData receiveaddress = null;
            // Both times default to the current time, so an empty ShipmentsTime or StockOutTime is
            // accepted.
            DateTime shipmentstime = DateTime.Now, stockouttime = DateTime.Now;
            IList<Model.ProductData> productlist = null;

            #region 参数验证
            #region 参数非空验证
            // The only early return before messages are gathered; every later check appends to
            // checkstr so the caller sees all problems at once.
            if (shipmentsinfo == null)
            {
                result.Result = false;
                result.Message = "订单出库发货信息不能为空";
                return result;
            }

            // Messages are joined with a full-width semicolon; the ternary skips the separator for
            // the first entry.
            string checkstr = "";
            if (string.IsNullOrEmpty(shipmentsinfo.OrderNo))
            {
                checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "订单号不能为空";
            }
            else
            {
                // The order is found by its number; a missing row or a non-positive Id are both
                // normalised to null so later checks can test only for null.
                order = orderBll.GetModel(string.Format("OrderNo='{0}'", SqlValue(shipmentsinfo.OrderNo)));
                order = (order == null || order.Id <= 0) ? null : order;
                if (order == null)
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "该订单不存在";
                }
                else if (order.OrderState < 3 || order.OrderState >= 5)
                {
                    // Reached when OrderState is below 3 or at least 5, so only states 3 and 4 may
                    // ship; for example state 4 passes and state 5 adds this message.
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "订单状态不允许发货";
                }
            }
            // A string that DateTime.Parse rejects adds a message instead of throwing; the default
            // current time stays in place.
            if (!string.IsNullOrEmpty(shipmentsinfo.ShipmentsTime))
            {
                try
                {
                    shipmentstime = DateTime.Parse(shipmentsinfo.ShipmentsTime);
                }
                catch
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "发货日期格式有误";
                }
            }
            if (!string.IsNullOrEmpty(shipmentsinfo.StockOutTime))
            {
                try
                {
                    stockouttime = DateTime.Parse(shipmentsinfo.StockOutTime);
                }
                catch
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "出库日期格式有误";
                }
            }

            // For distributor shipments the code is looked up among customers whose ParentId is
            // manuId, so a code belonging to another manufacturer's distributor is reported as
            // unknown.
            if (!shipmentsinfo.IsManu)
            {
                if (string.IsNullOrEmpty(shipmentsinfo.DistributorCode))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "经销商编号不能为空";
                }
                else
                {
                    customer = new CustomerDataBll(_dbName).GetList(1, "*", string.Format("ParentId='{0}' and CustomeCode='{1}'", manuId, SqlValue(shipmentsinfo.DistributorCode)), "Id").DataTableToList<Model.CustomerData>().FirstOrDefault();
                    customer = (customer == null || customer.Id == Guid.Empty) ? null : customer;
                    if (customer == null)
                    {
                        checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "经销商编号不存在";
                    }
                    else
                    {
                        // From here on customerId names the distributor, which is the party whose
                        // rooms are searched and who must own the order.
                        customerId = customer.Id;
                    }
                }
            }
            if (order != null)
            {
                // The order's ManufacturersId must equal the shipping party: manuId for IsManu
                // requests, otherwise the distributor's id.
                if (order.ManufacturersId != customerId)
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "订单不属于总厂或该经销商";
                }
            }
            // The header room is optional; it is searched only among rooms of the shipping party
            // and becomes the fallback for lines without their own room code.
            if (!string.IsNullOrEmpty(shipmentsinfo.StockRoomCode))
            {
                stockroom = new StockRoomBll(_dbName).GetList(1, "*", string.Format("CustomerId='{0}' and RoomNo='{1}'",customerId, SqlValue(shipmentsinfo.StockRoomCode)), "Id").DataTableToList<Model.StockRoom>().FirstOrDefault();
                stockroom = (stockroom == null || stockroom.Id == Guid.Empty) ? null : stockroom;
                if (stockroom == null)
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "仓库编号不存在";
                }
            }
            // Checked only when the order was found, because addresses are searched under the
            // order's customer; a matching name only passes validation and is not written anywhere
            // later.
            if (order!=null && !string.IsNullOrEmpty(shipmentsinfo.ReceiveName))
            {
                receiveaddress = new BraveRel.DAL.ReceiveAddressDataDal(_dbName).GetList(1, "*", string.Format("CustomerId='{0}' and name='{1}'", order.CustomerId, SqlValue(shipmentsinfo.ReceiveName)), "Id").DataTableToList<Model.ReceiveAddressData>().FirstOrDefault();
                receiveaddress = (receiveaddress == null || receiveaddress.Id<=0) ? null : receiveaddress;
                if (receiveaddress == null)
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "收货客户名称不存在";
                }
            }
            // At least one line must carry a ProductCode; a list of only blank codes falls to the
            // else branch and is reported as empty.
            if (shipmentsinfo.ProductList != null && shipmentsinfo.ProductList.Count > 0 && shipmentsinfo.ProductList.Where(sp => !string.IsNullOrEmpty(sp.ProductCode)).Count() > 0)
            {
                // Lines without a code are dropped for good, so the shipment loop later sees only
                // coded lines.
                shipmentsinfo.ProductList = shipmentsinfo.ProductList.Where(sp => !string.IsNullOrEmpty(sp.ProductCode)).ToList();
                productlist = new BraveRel.DAL.ProductDataDal(_dbName).GetProductListByProCodes(string.Join(",", shipmentsinfo.ProductList.Select(sp => sp.ProductCode).ToList()));
                // Products are fetched by code and then kept only when owned by manuId, so a code
                // that exists under another customer counts as missing.
                productlist = productlist == null ? new List<Model.ProductData>() : productlist.Where(p => p.CustomerId == manuId).ToList();
                if (shipmentsinfo.ProductList.Where(p => !string.IsNullOrEmpty(p.StockRoomCode)).Count() > 0)
                {
                    // Line-level room codes are quoted, escaped and collected into one IN list,
                    // and only rooms of the shipping party are returned.
                    stockroomlist = new StockRoomBll(_dbName).GetList(string.Format("CustomerId='{0}' and RoomNo in({1})", customerId, "'" + string.Join("','", shipmentsinfo.ProductList.Where(p => !string.IsNullOrEmpty(p.StockRoomCode)).Select(sp => SqlValue(sp.StockRoomCode)).ToList()) + "'")).DataTableToList<Model.StockRoom>();
                }
                // An empty list stands in when no line names a room, so the membership tests below
                // need no null checks.
                stockroomlist = stockroomlist ?? new List<Model.StockRoom>();
                string checkpronostr = "";
                string checkouytqtystr = "";
                string checkstockroomstr = "";
                // Tracks room codes already checked so an unknown code repeated on several lines
                // is listed only once.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (BraveRel.Model.OpenModel.ZalreRel.ShipmentsProInfo shipmentpro in shipmentsinfo.ProductList)
                {
                    // Each per-line problem goes into its own list separated by an enumeration
                    // comma, and each list becomes one message after the loop.
                    if (productlist.Where(p => p.ProductCode == shipmentpro.ProductCode).Count() <= 0)
                    {
                        checkpronostr += (string.IsNullOrEmpty(checkpronostr) ? "" : "、") + shipmentpro.ProductCode;
                    }
                    // Zero and negative quantities are both rejected; the line's product code
                    // identifies it in the message.
                    if (shipmentpro.OutQty <= 0)
                    {
                        checkouytqtystr += (string.IsNullOrEmpty(checkouytqtystr) ? "" : "、") + shipmentpro.ProductCode;
                    }
                    if (!string.IsNullOrEmpty(shipmentpro.StockRoomCode) && !dic.ContainsKey(shipmentpro.StockRoomCode))
                    {
                        dic.Add(shipmentpro.StockRoomCode, shipmentpro.StockRoomCode);
                        if (stockroomlist.Where(sr => sr.RoomNo == shipmentpro.StockRoomCode).Count() <= 0)
                        {
                            checkstockroomstr += (string.IsNullOrEmpty(checkstockroomstr) ? "" : "、") + shipmentpro.StockRoomCode;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(checkpronostr))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品编号(" + checkpronostr + ")不存在";
                }
                if (!string.IsNullOrEmpty(checkouytqtystr))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品编号(" + checkouytqtystr + ")出库发货数量必须大于零";
                }
                if (!string.IsNullOrEmpty(checkstockroomstr))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "仓库编号(" + checkstockroomstr + ")不存在";
                }
                // A line without its own room code needs the header room. For example, with no
                // header room, a line coded to a valid room passes but a second line with a blank
                // room code triggers this message.
                if (stockroom == null && shipmentsinfo.ProductList.Where(sp => string.IsNullOrEmpty(sp.StockRoomCode)).Count() > 0)
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "请设置仓库";
                }
            }
            else
            {
                checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品明细不能为空";
            }

            // All gathered validation messages are returned together and nothing has been written
            // yet.
            if (!string.IsNullOrEmpty(checkstr))
            {
                result.Result = false;
                result.Message = checkstr;
                return result;
            }

            #endregion

            #endregion

            #region 生成出库发货
            // Helpers are created only after validation, so a rejected request builds none of
            // them.
            stockBll = new StockBll(_dbName);
            logisticsBll = new LogisticsDataBll(_dbName);
            wxTemplateBll = new WXTemplateBll(_dbName);
            stockoutbll = new StockOutBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            billlogBll = new BillOperationLogBll(_dbName);
            string strResult = "";
            List<BraveRel.Model.Product_logistics_mid> promidlist = new List<BraveRel.Model.Product_logistics_mid>();
            BraveRel.Model.Product_logistics_mid promid = null;
            IList<Model.ProductData> stockoutprolist = new List<Model.ProductData>();
            // The order's customer, passed to every stock-out bill created below.
            var cutomer = customerBll.GetModel(order.CustomerId);
            foreach (BraveRel.Model.OpenModel.ZalreRel.ShipmentsProInfo shipmentpro in shipmentsinfo.ProductList)
            {
                // Validation guarantees a matching product for every line. The room is the line's
                // own room when its code was found, otherwise the header room, which the earlier
                // check ensures exists in that case. Duplicate product codes give separate output
                // rows.
                promid = new BraveRel.Model.Product_logistics_mid()
                {
                    ProductId = productlist.Where(p => p.ProductCode == shipmentpro.ProductCode).FirstOrDefault().Id,
                    StockRoomId = stockroomlist.Where(sr => sr.RoomNo == shipmentpro.StockRoomCode).Count() > 0 ? stockroomlist.Where(sr => sr.RoomNo == shipmentpro.StockRoomCode).FirstOrDefault().Id : stockroom.Id,
                    OutputCount = shipmentpro.OutQty,
                    IsGift = shipmentpro.IsGift,
                    ProductVolume = 0,
                    StockInDetailId = Guid.Empty
                };
                promidlist.Add(promid);
                // A parallel list in the shape the stock check expects: product id, quantity to
                // take out and room.
                stockoutprolist.Add(new Model.ProductData() { Id = promid.ProductId, StockQty = promid.OutputCount, RoomId = promid.StockRoomId });
            }
            // A failed stock check does not stop processing; its message is only added to
            // strResult, which later makes Result false and is logged.
            ReturnData checkstockfacres = stockBll.CheckFactQtySurpassOutput(manuId, customerId, stockoutprolist, true);
            if (!checkstockfacres.Result)
            {
                strResult = strResult + (string.IsNullOrEmpty(strResult) ? "" : "；") + checkstockfacres.Message;
            }
            IList<Model.LogisticsData> loglist = new List<Model.LogisticsData>();
            // The last flag is true for distributor shipments. Output returns the logistics
            // records it created through loglist, and those drive the rest of the success path.
            ReturnData outres = logisticsBll.Output(manuId, customerId, manuId != customerId, order.Id, promidlist, out loglist);
            if (outres.Result)
            {
                // Called once after output and again after shipping, so the order state can follow
                // each step.
                orderBll.CheckUpdateOrderState(order.Id);
                string strip = "";
                string strsource = "LZ";
                IList<Model.LogisticsData> loglistnew = new List<Model.LogisticsData>();
                foreach (Model.LogisticsData stockoutlog in loglist)
                {
                    // Only records that were saved and carry detail lines get a stock-out bill, an
                    // operation log and staff and customer WeChat messages.
                    if (stockoutlog.Id > 0 && stockoutlog.Product_logistics_midList != null && stockoutlog.Product_logistics_midList.Count > 0)
                    {
                        stockoutbll.AddStockOutBill(order, stockoutlog, cutomer, (OrderSource)order.OrderSource, "", false);
                        // The record is reloaded by Id so the output number in the log text and
                        // the later shipping update use the stored values.
                        Model.LogisticsData log = logisticsBll.GetModel(stockoutlog.Id);
                        loglistnew.Add(log);
                        string strText = string.Format("商品出库，出库单号:{0}", log.OutputNo);
                        billlogBll.AddBillOperationLog(manuId, order.CustomerId, order.Id, BillType.BilloutPut, BillOpType.NewOutPut, "LZOrderShipments", strsource, strip, strText);
                        wxTemplateBll.OrderSendTemplateMsg_Cu(manuId, customerId, order, WXTemplateMsgType.WXTemplateOutPutNotify);
                        //通知物流人员
                        wxTemplateBll.OrderSendTemplateMsg_Staff(manuId, customerId, order, WXTemplateMsgType.WXTemplateStockNoticeStaff);
                    }
                }
                //发送客户出库提醒（短信）
                smsbll = new SMSBll(_dbName);
                billnoticebll = new BillNoticeBll(_dbName);
                // The stock-out SMS and notices go out once per request, not once per logistics
                // record.
                smsbll.OrderSendSMS(manuId, customerId, "SMSToCustomerOutPutOrderCheck", order);
                smsbll.OrderSendSMS_C(manuId, customerId, "SMSToOneOutPutOrder", order);
                //发送客户通知
                billnoticebll.OrderAddNotice(manuId, customerId, customerId, "SMSToCustomerOutPutOrderCheck", order);
                billnoticebll.OrderAddNotice_C(manuId, customerId, customerId, "SMSToOneOutPutOrder", order);

                // Shipping details are applied only when at least one logistics record was
                // reloaded above.
                if (loglistnew.Count > 0)
                {
                    // The carrier is matched by a LIKE on its name among the shipping party's
                    // companies. A null or empty LogisticsCompany gives the pattern '%%', which
                    // matches any non-null name.
                    Model.LogisticsCompanyData logisticscompany = new BraveRel.DAL.LogisticsCompanyData(_dbName).GetList(1, "*", string.Format("ManufacturersId='{0}' and name like '%{1}%'", customerId, SqlValue(shipmentsinfo.LogisticsCompany)), "Id").DataTableToList<Model.LogisticsCompanyData>().FirstOrDefault();
                    // With no match a blank company object is used, so its default Id is stored as
                    // the carrier.
                    logisticscompany = logisticscompany ?? new Model.LogisticsCompanyData();
                    foreach (Model.LogisticsData loginfo in loglistnew)
                    {
                        // Every reloaded record is moved to the shipped state with the request's
                        // time, tracking number and remark, then saved and logged.
                        loginfo.State = (int)LogisticsState.Shipments;
                        loginfo.LogisticsCompany = logisticscompany.Id;
                        loginfo.ShipmentsTime = shipmentstime;
                        loginfo.LogisticsNo = shipmentsinfo.LogisticsNo;
                        loginfo.Remark = shipmentsinfo.LogisticsRemark;
                        logisticsBll.Update(loginfo);
                        string strText = string.Format("商品发货，物流单号:{0}", loginfo.LogisticsNo);
                        billlogBll.AddBillOperationLog(manuId, order.CustomerId, order.Id, BillType.BilllLogistics, BillOpType.Shipments, "LZOrderShipments", strsource, strip, strText);
                        //发货通知
                        Dictionary<string, string> dtext = new Dictionary<string, string>();
                        // The values passed to the shipping SMS and notices are the carrier's id
                        // as text and the tracking number, not the carrier's name.
                        dtext.Add("LogisticsCompany", loginfo.LogisticsCompany.ToString());
                        dtext.Add("LogisticsNo", loginfo.LogisticsNo);
                        smsbll.OrderSendSMS(manuId, customerId, "SMSToCustomerAfterShipments", order, dtext);
                        smsbll.OrderSendSMS_C(manuId, customerId, "SMSToOneShipmentsOrder", order, dtext);
                        billnoticebll.OrderAddNotice(manuId, customerId, customerId, "SMSToCustomerAfterShipments", order, dtext);
                        billnoticebll.OrderAddNotice_C(manuId, customerId, customerId, "SMSToOneShipmentsOrder", order, dtext);
                    }
                    // Second state update, made after the records are marked shipped, followed by
                    // the delivered and staff WeChat messages.
                    orderBll.CheckUpdateOrderState(order.Id);
                    //粉丝已发货通知
                    wxTemplateBll.OrderSendTemplateMsg_Cu(manuId, customerId, order, WXTemplateMsgType.WXTemplateDelivered);
                   // 通知销售人员
                   wxTemplateBll.OrderSendTemplateMsg_Staff(manuId, customerId, order, WXTemplateMsgType.WXTemplateNoticeStaff);
                }
            }
            else
            {
                // When Output itself fails, nothing is shipped and only its message is recorded.
                strResult = strResult + (string.IsNullOrEmpty(strResult) ? "" : "；") + outres.Message;
            }
            // Either a failed stock check or a failed output ends here: Result becomes false and
            // the combined text is passed to the exception handler.
            if (!string.IsNullOrEmpty(strResult))
            {
                result.Result = false;
                result.Message = strResult;
                ExceptionHandler.HandleException("LZOrderShipments错误信息：" + strResult);
            }
            #endregion
            return result;
        }

        /// <summary>
        /// 联众对接-订单修改
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="orderinfo"></param>
        /// <returns></returns>
        public ReturnData LZOrderUpdate(Guid manuId, LZOrderUpdateInfo orderinfo)
        {
            // Like the shipment method, the result starts true and validation gathers every
            // message before any write.
            ReturnData result = new ReturnData() { Result = true };
            orderBll = new OrderDataBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            // Stays equal to manuId for the whole method; it is the customer id passed to pricing,
            // promotion, setting and supplier-order calls.
            Guid customid = manuId;
            IList<Model.ProductData> productlist = null, pricelist = null;
            Model.OrderData order = null;
            IList<BraveRel.Model.Order_product_mid> orderprolist = null;
            IList<BraveRel.Model.Order_product_mid> newopmid_mlist = null;
            Model.ProductData tempproduct = null;
            IList<Model.UnitData> unitlist = null;
            #region 参数验证
            #region 参数非空验证
            // A null payload is the only case that returns before messages are collected.
            if (orderinfo == null)
            {
                result.Result = false;
                result.Message = "订单信息不能为空";
                return result;
            }

            string checkstr = "";
            if (string.IsNullOrEmpty(orderinfo.OrderNo))
            {
                checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "订单号不能为空";
            }
            else
            {
                // Lookup by order number; a missing row or non-positive Id is treated as not
                // found.
                order = orderBll.GetModel(string.Format("OrderNo='{0}'", SqlValue(orderinfo.OrderNo)));
                order = (order == null || order.Id <= 0) ? null : order;
                if (order == null)
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "该订单不存在";
                }
                else if (order.ManufacturersId != manuId && !IsDistributorOf(manuId, order.ManufacturersId))
                {
                    // Accepted owners are manuId itself or a customer whose ParentId is manuId,
                    // checked through IsDistributorOf; any other order is cleared and reported.
                    order = null;
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "订单不属于总厂或该经销商";
                }
                else if (order.OrderState < 3 || order.OrderState >= 5)
                {
                    // Same window as shipping: only states 3 and 4 may be edited.
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "订单状态不允许修改";
                }
            }
            if (!string.IsNullOrEmpty(orderinfo.ReceiveTime))
            {
                try
                {
                    // The parsed value is not kept; parsing here only checks the format and adds a
                    // message when it fails.
                    DateTime receivetime = DateTime.Parse(orderinfo.ReceiveTime);
                }
                catch
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "交货日期格式有误";
                }
            }
            if (orderinfo.OrderProductList != null && orderinfo.OrderProductList.Where(sp => !string.IsNullOrEmpty(sp.ProductCode)).Count() > 0)
            {
                // Lines with a blank code are dropped from the request before any further use.
                orderinfo.OrderProductList = orderinfo.OrderProductList.Where(sp => !string.IsNullOrEmpty(sp.ProductCode)).ToList();
                productlist = productBll.GetProductListByProCodes(string.Join(",", orderinfo.OrderProductList.Select(sp => sp.ProductCode).ToList()));
                // Products are restricted to those owned by manuId, and the units searched are
                // also manuId's.
                productlist = productlist == null ? new List<Model.ProductData>() : productlist.Where(p => p.CustomerId == manuId).ToList();
                unitlist = new BraveRel.DAL.UnitDataDal(_dbName).GetList(string.Format("CustomerId='{0}'", manuId)).DataTableToList<Model.UnitData>();
                unitlist = unitlist ?? new List<Model.UnitData>();
                string checkpronostr = "";
                string checkpricestr = "";
                string checkproqtystr = "";
                string checkuintstr = "";
                // Checks run on every line whatever its State, including lines marked for
                // deletion, so those also need a valid price and count.
                foreach (OrderInfoProduct orderpro in orderinfo.OrderProductList)
                {
                    //验证订单商品是否有效
                    if (productlist.Where(p => p.ProductCode == orderpro.ProductCode).Count() <= 0)
                    {
                        checkpronostr += (string.IsNullOrEmpty(checkpronostr) ? "" : "、") + orderpro.ProductCode;
                    }

                    //验证订单商品价格是否有效
                    if (orderpro.Price <= 0)
                    {
                        checkpricestr += (string.IsNullOrEmpty(checkpricestr) ? "" : "、") + orderpro.ProductCode;
                    }

                    //验证订单商品数量是否有效
                    if (orderpro.UnitCount <= 0)
                    {
                        checkproqtystr += (string.IsNullOrEmpty(checkproqtystr) ? "" : "、") + orderpro.ProductCode;
                    }

                    //验证单位是否有效
                    if (!string.IsNullOrEmpty(orderpro.UnitName) && unitlist.Where(u => u.Name.ToLower() == orderpro.UnitName.ToLower()).Count() <= 0)
                    {
                        // Unit names are compared case-insensitively; a line without a unit name
                        // skips this check.
                        checkuintstr += (string.IsNullOrEmpty(checkuintstr) ? "" : "、") + orderpro.UnitName;
                    }

                    // For edited lines the named unit must be one the product actually enables:
                    // the base unit with IsUnit, or Unit1 or Unit2 with their flags set.
                    if (orderpro.State== UDProOrderProState.Eidt && !string.IsNullOrEmpty(orderpro.UnitName))
                    {
                        long newUnitid = unitlist.Where(u => u.Name.ToLower() == orderpro.UnitName.ToLower()).FirstOrDefault().Id;
                        Model.ProductData newproduct = productlist.Where(p => p.ProductCode == orderpro.ProductCode).FirstOrDefault();
                        if (!(newproduct.UnitId == newUnitid && newproduct.IsUnit) && !(newproduct.Unit1Id == newUnitid && newproduct.IsUnit1) && !(newproduct.Unit2Id == newUnitid && newproduct.IsUnit2))
                        {
                            // This message is added straight to checkstr, one entry per line,
                            // instead of going into a joined list.
                            checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + string.Format("商品编号{0}单位{1}不是有效单位", orderpro.ProductCode, orderpro.UnitName);
                        }
                    }

                }
                if (!string.IsNullOrEmpty(checkpronostr))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品编号(" + checkpronostr + ")不存在";
                }
                if (!string.IsNullOrEmpty(checkpricestr))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品编号(" + checkpricestr + ")价格必须大于零";
                }
                if (!string.IsNullOrEmpty(checkproqtystr))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品编号(" + checkproqtystr + ")数量必须大于零";
                }
                if (!string.IsNullOrEmpty(checkuintstr))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品单位(" + checkuintstr + ")不存在";
                }
                string checkdistinctstr = "";
                // Product codes that appear more than once in the request are reported, each code
                // listed once.
                foreach (var p in orderinfo.OrderProductList.GroupBy(orderpro => orderpro.ProductCode).Select(gorderpro => new { ProductCode = gorderpro.Key, Count = gorderpro.Count() }).Where(p => p.Count > 1))
                {
                    checkdistinctstr += (string.IsNullOrEmpty(checkdistinctstr) ? "" : "、") + p.ProductCode;
                }
                if (!string.IsNullOrEmpty(checkdistinctstr))
                {
                    checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品编号(" + checkdistinctstr + ")重复";
                }
            }
            else
            {
                checkstr += (string.IsNullOrEmpty(checkstr) ? "" : "；") + "商品明细不能为空";
            }

            // Any gathered message ends the call before anything is changed.
            if (!string.IsNullOrEmpty(checkstr))
            {
                result.Result = false;
                result.Message = checkstr;
                return result;
            }

            #endregion

            #endregion

            #region 修改订单
            // Helpers for presale, output, live broadcast, settings, promotions, order lines and
            // proceeds are created only once validation has passed.
            salespresellBll = new SalesPresellBll(_dbName);
            outputBll = new OutputDataBll(_dbName);
            livebroadcastBll = new LiveBroadcastBll(_dbName);
            settingBll = new SystemSettingBll(_dbName);
            promotionBll = new PromotionDataBll(_dbName);
            opmidBll = new Order_product_mid(_dbName);
            processdsbll = new ProceedsDataBll(_dbName);

            string strMessage = "";
            decimal dQty = 0;
            int nOrderIndex = 0;
            string strRemark = string.Empty;
            List<BraveRel.Model.Order_product_mid> orderprolist1 = new List<BraveRel.Model.Order_product_mid>();
            List<Model.OutputData> outputlist1 = new List<Model.OutputData>();
            #region  制造商的商品 及 相关单位
            // Order prices for the requested products as seen for the order's customer; used as
            // OldPrice for new lines and as the fallback when a stored line has no OldPrice.
            pricelist = productBll.GetProductOrderPriceList(manuId, customid, order.CustomerId, productlist.Select(p => p.Id).ToList());
            pricelist = pricelist ?? new List<Model.ProductData>();
            #endregion
            //临时订单明细
            List<BraveRel.Model.Order_product_mid> storedprolist = new Order_product_mid(_dbName).GetModelList(string.Format("OrderId={0}", order.Id));
            // Stored lines are split into non-gift lines, edited below, and gift lines, which are
            // reattached or recalculated later.
            orderprolist = storedprolist.Where(od => !od.IsGift).ToList();
            newopmid_mlist = new List<BraveRel.Model.Order_product_mid>();
            foreach (var od in orderprolist)
            {
                // The working list is built from the stored non-gift lines through ObjectToObject;
                // all edits in the following loop are applied to this working list.
                newopmid_mlist.Add(od.ObjectToObject<BraveRel.Model.Order_product_mid>());
            }

            tempproduct = null;
            Model.ProductData priceproduct = null;
            Model.UnitData unit = null;
            foreach (OrderInfoProduct orderpro in orderinfo.OrderProductList)
            {
                decimal dcount = 0;//新单位订货数量
                decimal conversin = 0;//订货商品单位换算系数
                // Validation guarantees a product for each line, and the unit is looked up by name
                // here, so each line needs a UnitName.
                tempproduct = productlist.Where(p => p.ProductCode == orderpro.ProductCode).FirstOrDefault();
                priceproduct = pricelist.Where(p => p.Id == tempproduct.Id).FirstOrDefault();
                unit = unitlist.Where(u => u.Name.ToLower() == orderpro.UnitName.ToLower()).FirstOrDefault();
                #region 删除商品时，先删除临时订单商品
                // Delete drops every working line for that product; no count or unit work is done.
                if (orderpro.State == UDProOrderProState.Delete)
                {
                    newopmid_mlist = newopmid_mlist.Where(op => op.ProductId != tempproduct.Id).ToList();
                }
                #endregion
                else
                {
                    #region 获取订货商品数量及新的单位换算系数
                    // dcount is the quantity in the product's base unit and conversin the factor
                    // used. A unit that matches none of the three leaves both at zero.
                    if (tempproduct.UnitId == unit.Id)
                    {
                        dcount = orderpro.UnitCount;
                        conversin = 1;
                    }
                    else if (tempproduct.Unit1Id == unit.Id)
                    {
                        // Counts in Unit1 are converted to base units and rounded to two places
                        // away from zero; for example 2 units with Conversion1 12 give a dcount of
                        // 24 and a factor of 12.
                        dcount = Math.Round(orderpro.UnitCount * tempproduct.Conversion1, 2, MidpointRounding.AwayFromZero);
                        conversin = tempproduct.Conversion1;
                    }
                    else if (tempproduct.Unit2Id == unit.Id)
                    {
                        dcount = Math.Round(orderpro.UnitCount * tempproduct.Conversion2, 2, MidpointRounding.AwayFromZero);
                        conversin = tempproduct.Conversion2;
                    }
                    #endregion
                    #region 修改订单：增加商品--先分组，后统一算价
                    if (orderpro.State == UDProOrderProState.Add)
                    {
                        // Added lines get Id 0, which marks them as new for the id assignment
                        // during pricing; OldPrice comes from the price list and Price from the
                        // request.
                        newopmid_mlist.Add(new BraveRel.Model.Order_product_mid()
                        {
                            Id = 0,
                            ProductId = tempproduct.Id,
                            SalesPresellId = 0,
                            ActivityTpye = 0,
                            OrderId = order.Id,
                            OldPrice = priceproduct.OrderPrice,
                            Price = orderpro.Price,
                            OrderCount = dcount,
                            UnitId = unit.Id,
                            UnitCount = orderpro.UnitCount,
                            Conversion = conversin,
                            Remark ="",
                            CustomSpecs ="",
                        });
                    }
                    #endregion
                    #region 修改订单：修改商品
                    else if (orderpro.State == UDProOrderProState.Eidt)
                    {
                        // Edit changes the first working line for that product: request price,
                        // converted count, unit, unit count and factor.
                        BraveRel.Model.Order_product_mid opm = newopmid_mlist.Where(op => op.ProductId == tempproduct.Id).FirstOrDefault();
                        opm.Price = orderpro.Price;
                        opm.OrderCount = dcount;
                        opm.UnitId = unit.Id;
                        opm.UnitCount = orderpro.UnitCount;
                        opm.Conversion = conversin;
                    }
                    #endregion
                }
            }
            #region 修改订单：获取订单明细，并调用修改订单方法
            List<BraveRel.Model.Order_product_mid> newopmidlist = new List<BraveRel.Model.Order_product_mid>();
            //商品价格（制造商）map
            Dictionary<long, Model.ProductData> dicCustomPrice = new Dictionary<long, Model.ProductData>();
            foreach (BraveRel.Model.Order_product_mid opmid in newopmid_mlist)
            {
                // If the stored line for this product came from a live broadcast, its count, unit,
                // factor and price replace the request's values, so edits to such lines do not
                // take effect.
                BraveRel.Model.Order_product_mid opmtemp = orderprolist.Where(od => !od.IsGift && od.ProductId == opmid.ProductId && od.LiveId > 0).FirstOrDefault();
                if (opmtemp != null && opmtemp.Id > 0)
                {
                    opmid.OrderCount = opmtemp.OrderCount;
                    opmid.UnitId = opmtemp.UnitId;
                    opmid.Conversion = opmtemp.Conversion;
                    opmid.UnitCount = opmtemp.UnitCount;
                    opmid.Price = opmtemp.Price;
                }
                // A fresh line is built for pricing; ActivityTpye is 1 when the line has a presale
                // id and 0 otherwise.
                BraveRel.Model.Order_product_mid temprom = new BraveRel.Model.Order_product_mid()
                {
                    Id = opmid.Id,
                    ProductId = opmid.ProductId,
                    SalesPresellId = opmid.SalesPresellId,
                    ActivityTpye = opmid.SalesPresellId > 0 ? 1 : 0,
                    OrderId = order.Id,
                    Price = opmid.Price,
                    OrderCount = opmid.OrderCount,
                    UnitId = opmid.UnitId,
                    UnitCount = opmid.UnitCount,
                    Conversion = opmid.Conversion,
                    Remark = opmid.Remark,
                    CustomSpecs = opmid.CustomSpecs,
                };

                newopmidlist.Add(temprom);
            }
            // Presale orders check the new quantities against the presale stock first and stop
            // with that message if it fails.
            if (order.IsSalesPresell)
            {
                order.ActivityTpye = 1;
                //判断预售活动库存
                ReturnData checkres = salespresellBll.CheckSalesPresellQty(manuId, customid, order.CustomerId, newopmidlist, false);
                if (!checkres.Result)
                {
                    result.Result = checkres.Result;
                    result.Message = "保存失败" + checkres.Message;
                    return result;
                }
            }
            #region  生成订单对账
            // Because customid equals manuId, this blocks the edit whenever IsSupplierOrder
            // reports the order as distributed.
            if (manuId == customid && new SupplierOrderBll(_dbName).IsSupplierOrder(order.Id))
            {
                result.Result = false;
                result.Message = "该订单已分发，不能进行订单修改";
                return result;
            }
            #endregion
            // Released output rows of the order; only the gift ones are carried over to the new
            // output list.
            IList<Model.OutputData> outputList = outputBll.GetModelList($"[OrderId]={order.Id} AND [Release]=1");
            List<BraveRel.Model.Order_product_mid> giftprolist = storedprolist.Where(a => a.IsGift).ToList();
            List<Model.OutputData> giftoutputlist = outputList.Where(a => a.IsGift).ToList();
            List<BraveRel.Model.Order_product_mid> orderprolist2 = orderprolist.Where(a => !a.IsGift).ToList();
            // Products sold through a live broadcast marked as diversion are collected into
            // livegroudpids, which the promotion calculations receive.
            var livelist = orderprolist2.Where(p => p.LiveId > 0).ToList();
            List<long> livegroudpids = new List<long>();
            if (livelist.Count() > 0)
            {
                var livelists = livebroadcastBll.GetModelList($"Id in({string.Join(",", orderprolist2.Select(p => p.LiveId).ToList())}) and IsDiversionLive=1");
                if (livelists != null && livelists.Count > 0)
                {
                    livegroudpids = orderprolist2.Where(x => livelists.Select(l => l.Id).Contains(x.LiveId)).Select(p => p.ProductId).ToList();
                }
            }
            // Builds a comma-wrapped id list, for example ",12,34,", for the promotion lookup.
            string tempprostr = ",";
            foreach (BraveRel.Model.Order_product_mid opmid in newopmidlist)
            {
                tempprostr += opmid.ProductId.ToString() + ",";
            }
            //获取订单商品的有效促销活动
            IList<Model.ProductData> promotionlist = productBll.GetProductPromotionList(customid, order.CustomerId, (int)Method.Count, (int)MallSource.NormalMall, (int)PromotionTerminal.All, tempprostr, false, false);
            Model.ProductData promproduct = null;
            #region 检查不允许订货商品
            // Any product reported as not salable stops the edit with one general message.
            IList<OrderProductError> exceptionlist = orderBll.CheckProductSalable(manuId, customid, order.CustomerId, order.Id, newopmidlist, -1);
            if (exceptionlist != null && exceptionlist.Count > 0)
            {
                result.Result = false;
                result.Message = "存在不允许订货商品";
                return result;
            }
            #endregion
            #region 判断订单满赠活动
            bool isZero = false;
            bool isParticipate = false;
            // When the setting is not the string True, existing promotion data is kept and only
            // price changes are added on; otherwise promotions and gifts are calculated again from
            // the new lines.
            if (settingBll.GetModelByCode("AllowOrderUpdateProm", customid) != "True")
            {
                decimal discountprice = 0;
                // Starts from the discount already on the order: old line totals minus the current
                // net total and the coupon, special and distribution amounts.
                order.PrivilegePrice = orderprolist2.Sum(op => op.Price * op.OrderCount) - order.NewSumPrice - order.CouponPrice - order.SpecialPrice - order.DistributionPrice;
                for (int i = 0; i < newopmidlist.Count; i++)
                {
                    BraveRel.Model.Order_product_mid oldopmid = orderprolist2.Where(a => a.ProductId == newopmidlist[i].ProductId).FirstOrDefault();
                    oldopmid = oldopmid ?? new BraveRel.Model.Order_product_mid();
                    // New lines get an id from CreateModelId; stored lines keep theirs. Old price,
                    // update price, activity type and promotion id come from the stored line of
                    // the same product, if any.
                    BraveRel.Model.Order_product_mid opmidmodel = new BraveRel.Model.Order_product_mid()
                    {
                        Id = newopmidlist[i].Id == 0 ? GetRandomId.CreateModelId() : newopmidlist[i].Id,
                        OrderId = order.Id,
                        ProductId = newopmidlist[i].ProductId,
                        OrderCount = newopmidlist[i].OrderCount,
                        UnitId = newopmidlist[i].UnitId,
                        UnitCount = newopmidlist[i].UnitCount,
                        Conversion = newopmidlist[i].Conversion,
                        Remark = newopmidlist[i].Remark,
                        SalesPresellId = newopmidlist[i].SalesPresellId,
                        OrderIndex = i + 1,
                        Release = true,
                        CustomSpecs = newopmidlist[i].CustomSpecs,
                        OldPrice = oldopmid.OldPrice,
                        UpdatePrice = oldopmid.UpdatePrice,
                        ActivityTpye = oldopmid.ActivityTpye,
                        PromotionId = oldopmid.PromotionId,
                        IsPromotionedChangePrice = oldopmid.IsPromotionedChangePrice
                    };
                    // A line without a stored OldPrice takes the price-list order price rounded to
                    // two places; a product missing from the price list ends the call.
                    if (opmidmodel.OldPrice <= 0)
                    {
                        Model.ProductData orderproduct = pricelist.Where(p => p.Id == newopmidlist[i].ProductId).FirstOrDefault();
                        if (orderproduct == null || orderproduct.Id <= 0)
                        {
                            result.Result = false;
                            result.Message = "新增的商品不存在";
                            return result;
                        }
                        orderproduct.OrderPrice = Math.Round(orderproduct.OrderPrice, 2, MidpointRounding.AwayFromZero);
                        opmidmodel.OldPrice = orderproduct.OrderPrice;
                    }
                    // Worked example: OldPrice 10, new Price 8, count 5 adds 50 to the gross total
                    // and 10 to the discount.
                    dQty += opmidmodel.OldPrice * opmidmodel.OrderCount;
                    opmidmodel.Price = newopmidlist[i].Price;
                    discountprice += (opmidmodel.OldPrice - opmidmodel.Price) * opmidmodel.OrderCount;
                    // An entry in dicCustomPrice flagged IsUpdatePrice records the new price as an
                    // update price and clears the promoted-change flag.
                    if (dicCustomPrice.ContainsKey(opmidmodel.ProductId) && dicCustomPrice[opmidmodel.ProductId].IsUpdatePrice)
                    {
                        opmidmodel.UpdatePrice = opmidmodel.Price;
                        opmidmodel.IsUpdatePrice = true;
                        opmidmodel.IsPromotionedChangePrice = false;
                    }
                    else if (oldopmid.UpdatePrice > 0 && opmidmodel.OldPrice == opmidmodel.Price)
                    {
                        // When the line returns to its list price, an earlier update price is
                        // cleared.
                        opmidmodel.UpdatePrice = 0;
                    }
                    orderprolist1.Add(opmidmodel);
                    Model.OutputData output = new Model.OutputData()
                    {
                        Id = GetRandomId.CreateModelId(),
                        OrderId = order.Id,
                        ProductId = newopmidlist[i].ProductId,
                        OrderCount = newopmidlist[i].OrderCount,
                        IsGift = false,
                        Release = true,
                        CustomSpecs = newopmidlist[i].CustomSpecs,
                        OrderIndex = i + 1
                    };
                    outputlist1.Add(output);
                }
                order.OldSumPrice = dQty;
                order.PrivilegePrice += discountprice;
                // Net total is gross minus discount; with the example above and no earlier
                // discount, 50 minus 10 gives 40.
                order.NewSumPrice = dQty - order.PrivilegePrice;
                // PromotionSplit receives the order and the non-gift lines built here.
                promotionBll.PromotionSplit(customid, order, orderprolist1);
                nOrderIndex = newopmidlist.Count + 1;
                // Stored gift lines keep their data but are renumbered after the non-gift lines;
                // for three non-gift lines they get order indexes 4, 5 and so on.
                for (int i = 0; i < giftprolist.Count; i++)
                {
                    giftprolist[i].OrderIndex = nOrderIndex++;
                    orderprolist1.Add(giftprolist[i]);
                }
                for (int i = 0; i < giftoutputlist.Count; i++)
                {
                    outputlist1.Add(giftoutputlist[i]);
                }
            }
            else
            {
                // In the recalculation branch the order's ManufacturersId is set to customid and
                // the discount is rebuilt from zero.
                order.ManufacturersId = customid;
                order.PrivilegePrice = 0;
                bool isAdd = false;
                Model.PromotionRuleData promotionRule = new Model.PromotionRuleData();
                bool isCombined = false;
                List<Model.ProductData> combinedlist = new List<Model.ProductData>();
                #region 算商品促销
                for (int i = 0; i < newopmidlist.Count; i++)
                {
                    // Each line must have a price-list entry; the stored OldPrice is preferred,
                    // otherwise the rounded order price is used.
                    Model.ProductData orderproduct = pricelist.Where(p => p.Id == newopmidlist[i].ProductId).FirstOrDefault();
                    if (orderproduct == null || orderproduct.Id <= 0)
                    {
                        result.Result = false;
                        result.Message = "新增的商品不存在";
                        return result;
                    }
                    orderproduct.OrderPrice = Math.Round(orderproduct.OrderPrice, 2, MidpointRounding.AwayFromZero);
                    BraveRel.Model.Order_product_mid oldopmid = orderprolist2.Where(a => a.ProductId == newopmidlist[i].ProductId).FirstOrDefault();
                    oldopmid = oldopmid ?? new BraveRel.Model.Order_product_mid();
                    isCombined = false;
                    // The line is wrapped as a ProductData so the promotion methods can read its
                    // price, unit, counts and old price and write back their results.
                    Model.ProductData productItem = new Model.ProductData()
                    {
                        Id = newopmidlist[i].ProductId,
                        MarketPrice = newopmidlist[i].Price,
                        UnitId = newopmidlist[i].UnitId,
                        Count = newopmidlist[i].OrderCount,
                        UnitCount = newopmidlist[i].UnitCount,
                        IsUpdatePrice = dicCustomPrice.ContainsKey(newopmidlist[i].ProductId) ? dicCustomPrice[newopmidlist[i].ProductId].IsUpdatePrice : false,
                        UpdateOrderPrice = dicCustomPrice.ContainsKey(newopmidlist[i].ProductId) ? dicCustomPrice[newopmidlist[i].ProductId].UpdateOrderPrice : newopmidlist[i].Price,
                        OldOrderPrice = oldopmid.OldPrice > 0 ? oldopmid.OldPrice : orderproduct.OrderPrice,
                        IsParticipatePromotion = false
                    };
                    promproduct = promotionlist.Where(p => p.Id == productItem.Id).FirstOrDefault();
                    if (promproduct != null && promproduct.Id > 0)
                    {
                        productItem.Promotion = promproduct.Promotion;
                        productItem.PromotionList = promproduct.PromotionList;
                    }
                    // Category 3 promotions are left for the grouped combined calculation below;
                    // such lines keep their old price as the new order price for now.
                    if (productItem.Promotion != null && productItem.Promotion.Category == 3)
                    {
                        isCombined = true;
                    }
                    if (!isCombined)
                    {
                        // Single-product promotion; when it reports the line as taking part, the
                        // line's activity type becomes 2 and its promotion id is stored.
                        promotionBll.CountProductPromotion(productItem.Promotion, productItem.PromotionList, productItem, out isAdd, out promotionRule, livegroudpids);
                        if (productItem.IsParticipatePromotion)
                        {
                            newopmidlist[i].ActivityTpye = 2;
                        }
                    }
                    else
                    {
                        productItem.NewOrderPrice = productItem.OldOrderPrice;
                    }
                    BraveRel.Model.Order_product_mid opmidmodel = new BraveRel.Model.Order_product_mid()
                    {
                        Id = newopmidlist[i].Id == 0 ? GetRandomId.CreateModelId() : newopmidlist[i].Id,
                        OrderId = order.Id,
                        ProductId = newopmidlist[i].ProductId,
                        OrderCount = newopmidlist[i].OrderCount,
                        UnitId = newopmidlist[i].UnitId,
                        UnitCount = newopmidlist[i].UnitCount,
                        Conversion = newopmidlist[i].Conversion,
                        Remark = newopmidlist[i].Remark,
                        SalesPresellId = newopmidlist[i].SalesPresellId,
                        ActivityTpye = newopmidlist[i].ActivityTpye,
                        PromotionId = newopmidlist[i].ActivityTpye == 2 ? (productItem.Promotion != null ? productItem.Promotion.Id : 0) : 0,
                        OrderIndex = newopmidlist[i].OrderIndex <= 0 ? i + 1 : newopmidlist[i].OrderIndex,
                        Release = true,
                        CustomSpecs = newopmidlist[i].CustomSpecs,
                        OldPrice = oldopmid.OldPrice,
                        UpdatePrice = oldopmid.UpdatePrice,
                        IsParticipatePromotion = productItem.IsParticipatePromotion,
                        IsPromotionedChangePrice = productItem.IsPromotionedChangePrice
                    };
                    if (opmidmodel.OldPrice <= 0)
                    {
                        opmidmodel.OldPrice = orderproduct.OrderPrice;
                    }
                    // The line price is the item's MarketPrice after any promotion calculation has
                    // run on it.
                    opmidmodel.Price = productItem.MarketPrice;
                    orderprolist1.Add(opmidmodel);
                    Model.OutputData output = new Model.OutputData()
                    {
                        Id = GetRandomId.CreateModelId(),
                        OrderId = order.Id,
                        ProductId = newopmidlist[i].ProductId,
                        OrderCount = newopmidlist[i].OrderCount,
                        IsGift = false,
                        Release = true,
                        CustomSpecs = newopmidlist[i].CustomSpecs,
                        OrderIndex = newopmidlist[i].OrderIndex <= 0 ? i + 1 : newopmidlist[i].OrderIndex
                    };
                    outputlist1.Add(output);
                    // Only non-combined lines add to the gross total and discount here; combined
                    // lines add theirs in the grouped pass.
                    if (!isCombined)
                    {
                        dQty += opmidmodel.OldPrice * opmidmodel.OrderCount;
                        order.PrivilegePrice += productItem.ProductPrice;
                        if (productItem.IsUpdatePrice)
                        {
                            // A manual update price adds its difference from the old price, times
                            // the count, to the discount.
                            order.PrivilegePrice += (opmidmodel.OldPrice - productItem.UpdateOrderPrice) * opmidmodel.OrderCount;
                            opmidmodel.UpdatePrice = opmidmodel.Price;
                        }
                        else
                        {
                            opmidmodel.UpdatePrice = 0;
                        }
                    }
                    else
                    {
                        combinedlist.Add(productItem);
                    }
                }
                #endregion
                #region 算组合促销
                // Combined lines are grouped by promotion ActivityId so each activity is
                // calculated once over all its lines.
                var combinedgroups = combinedlist.Where(tp => tp.Promotion != null && tp.Promotion.Category == 3).GroupBy(promotion => promotion.Promotion.ActivityId).Select(promotiongroup => new { ActivityId = promotiongroup.Key });
                List<Model.ProductData> combinedproducts = new List<Model.ProductData>();
                decimal combinedprice = 0;
                foreach (var promotionobj in combinedgroups)
                {
                    combinedproducts = combinedlist.Where(tp => tp.Promotion != null && tp.Promotion.ActivityId == promotionobj.ActivityId).ToList();
                    promotionBll.CountCombinedPromotion(combinedproducts, out isAdd, out promotionRule, livegroudpids);
                    BraveRel.Model.Order_product_mid combinedopmid = null;
                    foreach (Model.ProductData productmodel in combinedproducts)
                    {
                        // The calculated results are copied back onto the matching line already in
                        // orderprolist1; a missing line ends the call.
                        combinedopmid = orderprolist1.Where(opm => opm.ProductId == productmodel.Id).FirstOrDefault();
                        if (combinedopmid == null || combinedopmid.Id <= 0)
                        {
                            result.Result = false;
                            result.Message = "商品不存在";
                            return result;
                        }
                        combinedopmid.IsParticipatePromotion = productmodel.IsParticipatePromotion;
                        combinedopmid.IsPromotionedChangePrice = productmodel.IsPromotionedChangePrice;
                        if (productmodel.IsParticipatePromotion)
                        {
                            combinedopmid.ActivityTpye = 2;
                            combinedopmid.PromotionId = productmodel.Promotion != null ? productmodel.Promotion.Id : 0;
                        }
                        combinedopmid.CombinedPrice = productmodel.CombinedPrice;
                        combinedprice += productmodel.CombinedPrice;
                        combinedopmid.Price = productmodel.MarketPrice;
                        // The gross total uses the item's Count, which was set from the line's
                        // OrderCount.
                        dQty += combinedopmid.OldPrice * productmodel.Count;
                        if (productmodel.IsUpdatePrice)
                        {
                            combinedprice += (combinedopmid.OldPrice - combinedopmid.Price) * combinedopmid.OrderCount;
                            combinedopmid.UpdatePrice = combinedopmid.Price;
                        }
                        else
                        {
                            combinedopmid.UpdatePrice = 0;
                        }
                    }
                }
                // Worked example: gross 100, single-product discount 10 and combined discount 5
                // give a privilege price of 15 and a net total of 85.
                order.CombinedPrice = combinedprice;
                order.PrivilegePrice += combinedprice;
                order.OldSumPrice = dQty;
                order.NewSumPrice = order.OldSumPrice - order.PrivilegePrice;
                #endregion
                // Order-level promotions and gifts are recalculated only for non-presale orders;
                // presale orders keep no gifts from this branch.
                if (!order.IsSalesPresell)
                {
                    #region 算订单满赠
                    isZero = false;
                    isParticipate = false;
                    promotionBll.CountOrderPromotion(order, orderprolist1, out isZero, out promotionRule, out isParticipate, order.Id);
                    #endregion

                    #region 算订单赠品
                    string strMap = "";
                    // Gift entries are name and value pairs that are converted to a product id and
                    // a quantity.
                    List<NameValueGroup> glist = promotionBll.GetGiftList(strMap);//满赠赠品列表
                    long lgiftId;
                    decimal dGiftQty;
                    bool isGiftExit;
                    // New gift indexes continue after the number of requested products.
                    int norderindex = productlist.Count + 1;
                    for (int i = 0; i < glist.Count; i++)
                    {
                        lgiftId = Transform.TransInt64(glist[i].Name);
                        dGiftQty = Transform.TransDecimal(glist[i].Value);
                        isGiftExit = false;
                        for (int j = 0; j < orderprolist1.Count; j++)
                        {
                            // An existing gift line of the same product gets the extra quantity;
                            // the output row at the same index is raised too, which relies on both
                            // lists having been filled in step.
                            if (lgiftId == orderprolist1[j].ProductId && orderprolist1[j].IsGift)
                            {
                                isGiftExit = true;
                                orderprolist1[j].OrderCount += dGiftQty;
                                outputlist1[j].OrderCount += dGiftQty;
                                break;
                            }
                        }
                        //添加
                        if (!isGiftExit)
                        {
                            // Otherwise a new gift line and a matching released output row are
                            // added.
                            BraveRel.Model.Order_product_mid prod = new BraveRel.Model.Order_product_mid()
                            {
                                Id = GetRandomId.CreateModelId(),
                                OrderId = order.Id,
                                ProductId = lgiftId,
                                OrderCount = dGiftQty,
                                OrderIndex = norderindex,
                                IsGift = true,
                                Release = true
                            };
                            orderprolist1.Add(prod);
                            Model.OutputData output = new Model.OutputData()
                            {
                                Id = GetRandomId.CreateModelId(),
                                OrderId = order.Id,
                                ProductId = lgiftId,
                                OrderCount = dGiftQty,
                                IsGift = true,
                                Release = true,
                                OrderIndex = norderindex
                            };
                            outputlist1.Add(output);
                        }
                        norderindex++;
                    }
                    #endregion
                }
            }
            #endregion
            #region 送货礼盒，不能再赠品改成未出库
            // Products already sent in gift logistics records of this order must all still be
            // gifts on the new order; any product left over by Except stops the save.
            IList<BraveRel.Model.Product_logistics_mid> proListLogistics = new Product_logistics_mid(_dbName).GetModelList($" Exists (Select 1 From LogisticsData Where LogisticsData.Id=LogisticsId AND IsGift=1 AND OrderId={order.Id})");
            if (proListLogistics != null)
            {
                if (proListLogistics.Select(t => t.ProductId).Except(orderprolist1.Where(t => t.IsGift).Select(t => t.ProductId)).Count() > 0)
                {
                    result.Result = false;
                    result.Message = @"保存失败，赠品已出库，不能重新选择其他赠品";
                    return result;
                }
            }
            #endregion
            // Distribution deduction is calculated only for a positive net total, and a failure
            // stops the edit.
            if (order.NewSumPrice > 0)
            {
                DistributionOrderProductBll distribuBll = new DistributionOrderProductBll(_dbName);
                if (!distribuBll.CalcDistributionOrder(customid, order, orderprolist1))
                {
                    result.Result = false;
                    result.Message = "计算分销抵扣失败";
                    return result;
                }
            }
            // A net total of zero or less marks the order as a zero order and stores 0.01 as its
            // total.
            if (order.NewSumPrice <= 0)
            {
                order.IsZeroOrder = true;
                order.NewSumPrice = (decimal)0.01;
            }
            else
            {
                order.IsZeroOrder = false;
            }

            #region 取消特批单
            // Any special approval on the order is removed by the edit.
            order.IsSpecial = false;
            order.SpecialPrice = 0;
            order.SpecialCause = string.Empty;
            order.SpecialDiscount = 0;
            #endregion

            List<BraveRel.Model.Order_product_mid> opmidListNew = orderprolist1.Where(a => !a.IsGift).ToList();
            List<Model.OrderRecord> orders = new List<Model.OrderRecord>();
            // Stored non-gift lines are reread so the change records compare against what is in
            // the database.
            List<BraveRel.Model.Order_product_mid> opmidListOld = opmidBll.GetModelList($"orderid={order.Id} and isGift=0");
            string strMessageText = "";
            string spomessagetext = "";
            for (int i = 0; i < opmidListNew.Count; i++)
            {
                Model.OrderRecord record = new Model.OrderRecord();
                record.Id = Guid.NewGuid();
                record.ManufacturersId = order.ManufacturersId;
                record.CustomerId = order.CustomerId;
                record.OrderId = order.Id;
                record.ProductId = opmidListNew[i].ProductId;
                record.NewPrice = Math.Round(opmidListNew[i].Price, 2);
                record.NewQty = Math.Round(opmidListNew[i].OrderCount, 2);
                record.UnitName = "";
                record.CreateTime = DateTime.Now;
                record.ModifierDate = DateTime.Now;
                record.Creater = "ERP对接";
                record.Modifier = "ERP对接";
                //修改或删除的原价和原订货数
                BraveRel.Model.Order_product_mid opmid = opmidListOld.Where(om => om.Id == opmidListNew[i].Id && om.ProductId == opmidListNew[i].ProductId).FirstOrDefault();
                Model.ProductData product = productBll.GetModel(opmidListNew[i].ProductId);
                // A new line matches a stored one only when both Id and ProductId agree; matched
                // stored lines are removed, so whatever remains afterwards was deleted.
                if (opmid != null && opmid.Id > 0)
                {
                    record.OldPrice = Math.Round(opmid.Price, 2);
                    record.OldQty = Math.Round(opmid.OrderCount, 2);
                    record.UpdateState = (int)OrderRecordState.Modify;
                    spomessagetext = string.Format("修改商品：{0}[{1}]，", product.ProductCode,product.Name);
                    // A modify record is kept only when the rounded quantity, the rounded price or
                    // the remark differs; a null new remark counts as empty.
                    if (record.OldQty != record.NewQty || record.OldPrice != record.NewPrice)
                    {
                        spomessagetext += string.Format("原订单数量：{1}，修改后：{2}，原单价：{3}，修改后：{4}；", product.ProductCode, Math.Round(record.OldQty, 0), record.NewQty, record.OldPrice, record.NewPrice);
                    }
                    strRemark = opmidListNew[i].Remark == null ? "" : opmidListNew[i].Remark;
                    if (strRemark != opmid.Remark)
                    {
                        spomessagetext += string.Format("备注：[{0}] 修改为 [{1}]；",opmid.Remark,strRemark);
                    }
                    if (record.OldQty != record.NewQty || record.OldPrice != record.NewPrice || strRemark != opmid.Remark)
                    {
                        orders.Add(record);
                        strMessageText += spomessagetext;
                    }
                    opmidListOld.Remove(opmid);
                }
                else
                {
                    // New lines record OldQty 0 and their own price as OldPrice.
                    record.OldPrice = Math.Round(opmidListNew[i].Price, 2);
                    record.OldQty = 0;
                    record.UpdateState = (int)OrderRecordState.New;
                    spomessagetext = string.Format("新增商品：{0}[{5}]，数量：{2}，单价：{4}；", 
                        product.ProductCode,0,record.NewQty,record.OldPrice,record.NewPrice ,product.Name);
                    orders.Add(record);
                    strMessageText += spomessagetext;
                }
            }

            #region 处理被删除的订单产品  Begin

            // Each stored line left unmatched becomes a delete record with NewQty 0 and its old
            // price and count.
            foreach (var opmidl in opmidListOld)
            {
                Model.ProductData product = productBll.GetModel(opmidl.ProductId);

                Model.OrderRecord record = new Model.OrderRecord();
                record.Id = Guid.NewGuid();
                record.ManufacturersId = order.ManufacturersId;
                record.CustomerId = order.CustomerId;
                record.OrderId = order.Id;
                record.ProductId = opmidl.ProductId;
                record.NewPrice = opmidl.Price;
                record.NewQty = 0;
                record.UnitName = "";
                record.CreateTime = DateTime.Now;
                record.ModifierDate = DateTime.Now;
                record.Creater = "ERP对接";
                record.Modifier = "ERP对接";
                record.OldPrice = Math.Round(opmidl.Price, 2);
                record.OldQty = Math.Round(opmidl.OrderCount, 2);
                record.UpdateState = (int)OrderRecordState.Delete;
                orders.Add(record);
                strMessageText += string.Format("删除商品：{0}[{5}]，原订单数量：{1}，原单价：{3}；", product.ProductCode, record.OldQty, record.NewQty, record.OldPrice, record.NewPrice, product.Name);
            }
            #endregion //处理被删除的订单产品 End


            //订单金额备份，保证订单实体中的金额不改变
            decimal oldsumprice = order.OldSumPrice;
            decimal newsumprice = order.NewSumPrice;
            bool iszeroorder = order.IsZeroOrder;
            decimal privilegeprice = order.PrivilegePrice;
            decimal couponprice = order.CouponPrice;
            decimal specialprice = order.SpecialPrice;
            decimal promotionorderprice = order.PromotionOrderPrice;
            decimal distributionprice = order.DistributionPrice;
            order.OldSumPrice = oldsumprice;
            order.NewSumPrice = newsumprice;
            order.IsZeroOrder = iszeroorder;
            order.PrivilegePrice = privilegeprice;
            order.CouponPrice = couponprice;
            order.SpecialPrice = specialprice;
            order.PromotionOrderPrice = promotionorderprice;
            order.DistributionPrice = distributionprice;
            #region 订单促销设置Begin
            // Activity type is presale when the order is presale, otherwise promotion when
            // IsParticipatePromotion is set, otherwise none.
            order.ActivityTpye = order.IsSalesPresell ? (int)ProductActivityTpye.Sales : (order.IsParticipatePromotion ? (int)ProductActivityTpye.Promotion : (int)ProductActivityTpye.NoActivity);
            #endregion 订单促销设置End
            order.IsSpecial = order.IsSpecial;
            order.SpecialCause = order.SpecialCause;
            order.SpecialDiscount = order.SpecialDiscount;
            decimal returnamount;
            // Lines, output rows and change records are saved in one call; the amount it returns
            // is passed back in ReturnObj.
            result.Result = orderBll.UpdateOrderCheck(manuId, order, orderprolist1, outputlist1, orders, out returnamount, customid, "ERP对接", true, 2);
            result.ReturnObj = returnamount;
            #region 订单修改记录
            if (result.Result && !string.IsNullOrEmpty(strMessageText) && !string.IsNullOrWhiteSpace(strMessageText))
            {
                BillOperationLog log = new BillOperationLog(_dbName);
                BraveRel.Model.BillOperationLog record = new BraveRel.Model.BillOperationLog();
                // The logged action name is the method that called this one, taken from the
                // previous stack frame.
                System.Reflection.MethodBase method = new System.Diagnostics.StackTrace(true).GetFrame(1).GetMethod();
                record.Id = Guid.NewGuid();
                record.ManufacturersId = manuId;
                record.CustomerId = customid;
                record.OrderId = order.Id;
                record.Position = "";
                record.ActionName = method.ToString();
                record.ControllersName = "";
                record.BillType = (int)BillType.BillOrder;
                record.OpType = (int)BillOpType.Update;
                record.OpTypeName = BillOpTypeName.ToName(BillOpType.Update);
                record.Message = strMessageText;
                record.CreateTime = DateTime.Now;
                record.Creater = "ERP对接";
                log.Add(record);
            }
            #endregion
            if (result.Result)
            {
                // After a successful save the payment state is checked again and the supplier
                // order is regenerated from the new lines.
                processdsbll.CheckUpdatePaymentState(order.Id);
                //同步订单对账金额
                if (manuId == customid)
                {
                    new SupplierOrderBll(_dbName).GenerateSupplierOrder(order, orderprolist1);
                }
            }
            #endregion
            #endregion

            if (!string.IsNullOrEmpty(strMessage))
            {
                result.Result = false;
                result.Message = strMessage;
                ExceptionHandler.HandleException("LZOrderUpdate错误信息：" + strMessage);
            }

            return result;
        }

        /// <summary>
        /// 订单对接--rensavio
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="orderId"></param>
        /// <param name="apiUrl"></param>
        /// <param name="wsdlUrl"></param>
        /// <param name="methodname"></param>
        /// <param name="userName"></param>
        /// <param name="userPassWord"></param>
        /// <returns></returns>
        public ReturnData LZOrderToErp(Guid manuId,long orderId, string apiUrl, string wsdlUrl, string methodname, string userName, string userPassWord)
        {
            // Starts as failure and turns true only when the remote reply carries a document
            // number.
            ReturnData result = new ReturnData() { Result = false };
            orderBll = new OrderDataBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            opmidBll = new Order_product_mid(_dbName);
            unitBll = new UnitDataBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            // Only orders not yet flagged IsErpOrder are picked, so an order that was sent is not
            // sent again.
            Model.OrderData order = orderBll.GetModel($"Id={orderId} and IsErpOrder=0");
            Model.CustomerData customer = null;
            // The order must be past Submit and not rejected; otherwise only a failure note is
            // logged and false returned.
            if (order != null && order.Id > 0 && order.OrderState > (int)OrderState.Submit && order.OrderState != (int)OrderState.Reject)
            {
                try
                {
                    OrderInfoErpApi orderSubmit = order.ObjectToObject<OrderInfoErpApi>();
                    //联系人账号
                    if (order.ManufacturersId==manuId)
                    {
                        // Orders owned by manuId get the fixed code "2050" as both affiliate
                        // account and code.
                        orderSubmit.AffCustomeAccount = orderSubmit.AffCustomeCode = "2050";
                    }
                    else
                    {
                        // Distributor orders use the distributor's account and code; a missing
                        // customer gives empty values.
                        customer = customerBll.GetModel(order.ManufacturersId);
                        customer = customer ?? new Model.CustomerData();
                        orderSubmit.AffCustomeAccount = customer.Account;
                        orderSubmit.AffCustomeCode = customer.CustomeCode;
                    }
                    //客户 
                    customer = customerBll.GetModel(order.CustomerId);
                    // The end customer's code is sent as CustomerCode.
                    customer = customer ?? new Model.CustomerData();
                    orderSubmit.CustomerCode = customer.CustomeCode;
                    //订单商品明细
                    List<BraveRel.Model.Order_product_mid> opmlist = opmidBll.GetModelList($"OrderId={order.Id}");
                    if (opmlist!=null && opmlist.Count>0)
                    {
                        // Units of both manuId and the order's owner are loaded, so either side's
                        // units can be named.
                        List<Model.UnitData> unitlist = unitBll.GetModelList($"CustomerId in('{manuId}','{order.ManufacturersId}')");
                        List<Model.ProductData> prolist = productBll.GetModelList($"Id in({string.Join(",", opmlist.Select(pl => pl.ProductId).ToList())})");
                        prolist = prolist ?? new List<Model.ProductData>();
                        Model.ProductData product = null;
                        orderSubmit.item = new OrderProListXMLModel();
                        orderSubmit.item.ProductList = new List<OrderProXMLModel>();
                        OrderProXMLModel temporder = null;
                        int index = 0;
                        foreach (BraveRel.Model.Order_product_mid temporderpro in opmlist)
                        {
                            index++;
                            temporder = temporderpro.ObjectToObject<OrderProXMLModel>();
                            // Item numbers count up in tens: 10, 20, 30.
                            temporder.POSNR = (index * 10).ToString();
                            if (orderSubmit.AffCustomeCode!=null && orderSubmit.AffCustomeCode.Length>0)//订单渠道最后一位改为1（经销商为发货工厂）
                            {
                                // The plant is the affiliate code with its last character replaced
                                // by 1; for example A12 becomes A11.
                                temporder.PLANT = orderSubmit.AffCustomeCode.Substring(0, orderSubmit.AffCustomeCode.Length - 1) + "1";
                            }
                            // The line total is price times count rounded to two places away from
                            // zero; the unit price is rounded the same way.
                            temporder.NewSumPrice = Math.Round(temporderpro.Price * temporderpro.OrderCount, 2, MidpointRounding.AwayFromZero);
                            temporder.Price = Math.Round(temporderpro.Price, 2, MidpointRounding.AwayFromZero);
                            product = prolist.Where(pl => pl.Id == temporderpro.ProductId).FirstOrDefault();
                            product = product ?? new Model.ProductData();
                            temporder.ProductCode = product.ProductCode;
                            // The unit sent is the product's base unit name, looked up in the
                            // loaded units.
                            temporder.UnitName = unitlist.Where(u => u.Id == product.UnitId).FirstOrDefault().Name;
                            orderSubmit.item.ProductList.Add(temporder);
                        }
                    }
                    
                    //XML生成 
                    string strParam = XmlHelper.SerializeToXML(orderSubmit);
                    try
                    {
                        XmlDocument xml = new XmlDocument();
                        xml.XmlResolver = null;
                        // The serialized XML is reparsed with no resolver, so external resources
                        // are not fetched, and only the inner XML of its first node is sent. If
                        // parsing fails, the whole serialized text is sent.
                        xml.LoadXml(strParam);
                        if (xml != null && xml.FirstChild != null)
                        {
                            strParam = xml.FirstChild.InnerXml;
                        }
                    }
                    catch (Exception e) { ExceptionHandler.HandleException(e); }
                    //订单对接
                    XmlDocument xmldoc = SOAPRequestHelper.QuerySoapWebService(apiUrl, wsdlUrl, methodname, userName, userPassWord, strParam);
                    ErpApiResponse erpResult = new ErpApiResponse();
                    // A null reply or null deserialization leaves an empty response object, which
                    // fails the next check.
                    if (xmldoc != null)
                    {
                        erpResult = XmlHelper.XmlToDeserialize<ErpApiResponse>(xmldoc.OuterXml);
                    }
                    erpResult = erpResult ?? new ErpApiResponse();

                    // Success means the reply's E_VBELN is not blank; the reply's message is
                    // logged with the order id.
                    if (erpResult.E_VBELN != null && !string.IsNullOrEmpty(erpResult.E_VBELN.Trim()))
                    {
                        result.Result = true;
                        ExceptionHandler.HandleException($"联众订单对接创建成功：【{orderId}】【{erpResult.E_MSG }】");
                    }
                    else
                    {
                        // On failure the reply messages are joined, leaving out items numbered 233
                        // and 260, and logged with the raw reply and the request text.
                        string retstr = string.Join(",", erpResult.T_RETURN.ItemList.Where(i => i.NUMBER != "233" && i.NUMBER != "260").Select(i => i.MESSAGE).ToList());
                        ExceptionHandler.HandleException($"联众订单对接创建失败：【{orderId}】【{retstr}】");
                        ExceptionHandler.HandleException($"{xmldoc.OuterXml}");
                        ExceptionHandler.HandleException($"{strParam}");
                    }
                }
                 catch (Exception e)
                {
                    // Any exception during mapping or the call is logged and the result stays
                    // false.
                    ExceptionHandler.HandleException(e); 
                }
            }
            else
            {
                ExceptionHandler.HandleException($"联众订单对接创建失败：【{orderId}】【{"订单信息有误或已对接"}】");
            }
            if (result.Result)
            {
                // Flags the order so later calls skip it.
                orderBll.Update($"IsErpOrder={1}", $"Id={orderId}");
            }
            return result;
        }
    }
}
