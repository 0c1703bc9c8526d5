/*
 * Pushes order changes to the agency service through AgencyApiDal, using configured method names
 * for full order updates and for state updates. Reads pass the caller's SqlTransaction, so the
 * data pushed is what that transaction currently sees. The DAL fields are reassigned in each
 * method before use, so no method depends on another having run first; GetAgencyOrderInfo
 * assembles the package for the full update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class OrderAgencyDal
    {
        private string _dbName;

        private AgencyApiDal agencyapiDal;
        private OrderDataDal orderDal;
        private OrderDetailDal orderpromidDal;
        private ReceiveAddressDataDal addressDal;
        private OrderReceiveAddressDataDal orderaddressDal;

        public OrderAgencyDal()
        {
            _dbName = "";
        }
        public OrderAgencyDal(string dbkey)
        {
            _dbName = dbkey;
        }


        /// <summary>
        /// 推送订单修改信息给经销商
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool PushOrderInfoAgency(Model.OrderData orderItem, SqlTransaction tran)
        {
            // A missing order or non-positive Id returns false without calling the service.
            if (orderItem == null || orderItem.Id <= 0)
            {
                return false;
            }
            try
            {
                agencyapiDal = new AgencyApiDal(_dbName);
                string apiMethod = ConfigHelper.GetConfig("utility", "AgencyApiInfo", "OrderInfoUpdate");
                // Only the Id of orderItem is used; the package is reloaded from the database.
                AgencyPushOrder orderInfo = GetAgencyOrderInfo(orderItem.Id, tran);
                if (orderInfo != null)
                {
                    var jsonResult = agencyapiDal.AgencyApiPost(apiMethod, orderInfo);
                    if (!jsonResult.Result)
                    {
                        // A rejected push is logged with the service message; the false result is
                        // still returned.
                        ExceptionHandler.HandleException(string.Format("订单修改推送到经销商版:{0}", jsonResult.Message));
                    }
                    return jsonResult.Result;
                }
                // No package (order missing or without detail rows) means nothing is sent.
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// 推送订单状态给经销商 
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool PushOrderStateAgency(Model.OrderData orderItem, SqlTransaction tran)
        {
            if (orderItem == null || orderItem.Id <= 0)
            {
                return false;
            }
            try
            {
                agencyapiDal = new AgencyApiDal(_dbName);
                orderDal = new OrderDataDal(_dbName);
                string apiMethod = ConfigHelper.GetConfig("utility", "AgencyApiInfo", "OrderStateUpdate");
                // The order is reloaded by Id, so the stored state is sent rather than the values
                // in orderItem.
                Model.OrderData order = orderDal.GetModel(string.Format("Id={0}", orderItem.Id), tran);
                if (order == null || order.Id <= 0)
                {
                    return false;
                }
                // The whole OrderData row is posted as is, without details or address.
                var jsonResult = agencyapiDal.AgencyApiPost(apiMethod, order);
                if (!jsonResult.Result)
                {
                    ExceptionHandler.HandleException(string.Format("订单状态或支付状态修改推送到经销商版:{0}", jsonResult.Message));
                }
                return jsonResult.Result;

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 返回推送订单数据包
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public AgencyPushOrder GetAgencyOrderInfo(long orderId, SqlTransaction tran)
        {
            orderDal = new OrderDataDal(_dbName);
            orderpromidDal = new OrderDetailDal(_dbName);
            addressDal = new ReceiveAddressDataDal(_dbName);
            orderaddressDal = new OrderReceiveAddressDataDal(_dbName);

            Model.OrderData order = orderDal.GetModel(orderId, tran);
            IList<Model.Order_product_mid> prodetails = Comm.DataTableHelper.DataTableToList<Model.Order_product_mid>(orderpromidDal.GetList(string.Format("OrderId={0}", orderId), tran));
            // Orders without any product detail rows are not packaged.
            if (order == null || order.Id <= 0 || prodetails == null || prodetails.Count <= 0)
            {
                return null;
            }
            // Prefers the address stored for this order and customer; otherwise falls back to the
            // ReceiveAddressData record the order points to via ReceiveAddressId.
            Model.OrderReceiveAddressData address = orderaddressDal.GetModel(string.Format("OrderId={0} and ReceiveAddressCustomerId='{1}'", order.Id, order.CustomerId), tran);
            if (address == null || address.Id <= 0)
            {
                address = Utility.ObjectToObject<Model.OrderReceiveAddressData>(addressDal.GetModel(order.ReceiveAddressId, tran));
                // When neither record exists an empty address is used so the package is still
                // built; region names below are then looked up for its unset codes.
                address = address != null ? address : new Model.OrderReceiveAddressData();
                // Region names are filled from configuration by code only on this fallback path; a
                // stored order address is used as is.
                address.ProvinceName = ConfigHelper.GetRegionName("province", address.Province.ToString());
                address.CityName = ConfigHelper.GetRegionName("city", address.City.ToString());
                address.AreaName = ConfigHelper.GetRegionName("area", address.Area.ToString());
            }

            // The order is converted with ObjectToObject, then details and address are attached.
            AgencyPushOrder newOrder = Utility.ObjectToObject<AgencyPushOrder>(order);
            newOrder.ProductDetailList = prodetails.ToList();
            newOrder.ReceiveAddressInfo = address;

            return newOrder;
        }




    }
}
