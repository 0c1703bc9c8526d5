/*
 * Writes payment-request log records. Each of the three Add overloads resolves a customer, copies
 * its ManufacturersId and ParentId into a new record with a fresh Guid and the current time, and
 * inserts the record through the data layer. They differ in how the customer is found: directly by
 * id, through the order's CustomerId, or through the order when one is found and through the given
 * customer id otherwise. Every exception inside a body goes to Comm.ExceptionHandler and becomes a
 * false result, so callers only ever receive a bool.
 */
using System;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    public class TransactionRequestRecordBll : TransactionRequestRecord
    {
        /// <summary>
        /// Database name from the constructor, passed to the customer and order business objects so
        /// their lookups read from the same database the insert writes to.
        /// </summary>
        private string _dbName;
        private BraveRel.DAL.TransactionRequestRecord dal;

        public TransactionRequestRecordBll()
        {
            _dbName = "";
            dal = new BraveRel.DAL.TransactionRequestRecord();
        }

        /// <summary>
        /// dbName also goes to the base model constructor as well as to the data layer.
        /// </summary>
        public TransactionRequestRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new BraveRel.DAL.TransactionRequestRecord(dbName);
        }

        
        #region Other

        /// <summary>
        /// [添加:]交易请求日志
        /// </summary>
        /// <param name="payType">支付方式:(0)现金，(1)转账，(2)支票，(3)微信 ，(4)支付宝，(5)卡付款</param>
        /// <param name="payId">交易流水号</param>
        /// <param name="remark">备注</param>
        /// <param name="payDes">真实支付描述</param>
        /// <param name="Sence">I7:企业端（B）；C7:客户端（确认购物车订单）；C8：客户产生订单(未确认，进入购物车)</param>
        /// <param name="PayAmount">实际付款</param>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public bool Add(Guid customerId, int payType, string payMemtNo, string payId, string remark, string payDes, int Sence, decimal PayAmount)
        {
            // Starts false, so any failure before the insert leaves false as the result.
            bool isSuccess = false;
            try
            {
                CustomerDataBll Cbll = new CustomerDataBll(_dbName);

                OrderDataBll Obll = new OrderDataBll(_dbName);

                // A null result would make the property reads below throw, and the catch then
                // returns false.
                BraveRel.Model.CustomerData cusdata = Cbll.GetModel(customerId);

                // QuarazoDataId takes the customer's ParentId, and CustomerId comes from the
                // loaded record rather than the argument.
                BraveRel.Model.TransactionRequestRecord trrecord = new BraveRel.Model.TransactionRequestRecord()
                {
                    Id = Guid.NewGuid(),
                    ManufacturersId = cusdata.ManufacturersId,
                    QuarazoDataId = cusdata.ParentId,
                    CustomerId = cusdata.Id,
                    PayMemtNo = payMemtNo,
                    PayType = payType,
                    CreateTime = DateTime.Now,
                    PayId = payId,
                    Remark = remark,
                    PayDes = payDes,
                    Sence = Sence,
                    PayAmount = PayAmount,
                };

                // The result is the insert's result. This overload sets no OrderId.
                isSuccess = dal.Add(trrecord);
            }
            catch (Exception er)
            {
                // The whole exception object is handed over here, while the third overload passes
                // only its Message.
                Comm.ExceptionHandler.HandleException(er);
                isSuccess = false;
            }
            return isSuccess;
        }
        /// <summary>
        /// 已订单纬度插入交易请求日志
        /// </summary>
        /// <returns></returns>
        public bool Add(long orderId, int payType, string payMemtNo, string payId, string remark, string payDes, int Sence, decimal PayAmount)
        {
            bool isSuccess = false;
            try
            {
                CustomerDataBll Cbll = new CustomerDataBll(_dbName);
                OrderDataBll Obll = new OrderDataBll(_dbName);
                // The order is loaded first because the customer is found through its CustomerId.
                // A missing order makes the next line throw, and that is caught as false.
                BraveRel.Model.OrderData orderData = Obll.GetModel(orderId);
                BraveRel.Model.CustomerData cusdata = Cbll.GetModel(orderData.CustomerId);


                BraveRel.Model.TransactionRequestRecord trrecord = new BraveRel.Model.TransactionRequestRecord()
                {
                    Id = Guid.NewGuid(),
                    ManufacturersId = cusdata.ManufacturersId,
                    QuarazoDataId = cusdata.ParentId,
                    CustomerId = cusdata.Id,
                    OrderId = orderId,
                    PayMemtNo = payMemtNo,
                    PayType = payType,
                    CreateTime = DateTime.Now,
                    PayId = payId,
                    Remark = remark,
                    PayDes = payDes,
                    Sence = Sence,
                    PayAmount = PayAmount,
                };
                isSuccess = dal.Add(trrecord);
            }
            catch (Exception er)
            {
                Comm.ExceptionHandler.HandleException(er);
                isSuccess = false;
            }
            return isSuccess;
        }
        /// <summary>
        /// 已订单纬度插入交易请求日志:可以是预付款
        /// </summary>
        /// <returns></returns>
        public bool Add(long orderId, int payType, string payMemtNo, string payId, string remark, string payDes, int Sence, decimal PayAmount,Guid customerId)
        {
            bool isSuccess = false;
            try
            {
                CustomerDataBll Cbll = new CustomerDataBll(_dbName);
                OrderDataBll Obll = new OrderDataBll(_dbName);
                // Starts from a new OrderData, so orderId 0 skips the lookup but still leaves an
                // object to test below.
                BraveRel.Model.OrderData orderData = new BraveRel.Model.OrderData();
                if (orderId != 0)
                {
                   orderData = Obll.GetModel(orderId);
                }
                // The given customerId is used when the lookup returned null or an order whose Id
                // is 0. Otherwise the order's CustomerId replaces it. Example: orderId 0 keeps the
                // argument, while a found order with a different CustomerId overrides it.
                customerId = (orderData == null || orderData.Id==0) ? customerId : orderData.CustomerId;
                // The customer found here supplies the manufacturer and parent ids for the record.
                BraveRel.Model.CustomerData cusdata = Cbll.GetModel(customerId);
                // OrderId stores the argument as given, so a call with orderId 0 is logged with
                // order 0.
                BraveRel.Model.TransactionRequestRecord trrecord = new BraveRel.Model.TransactionRequestRecord()
                {
                    Id = Guid.NewGuid(),
                    ManufacturersId = cusdata.ManufacturersId,
                    QuarazoDataId = cusdata.ParentId,
                    CustomerId = cusdata.Id,
                    OrderId = orderId,
                    PayMemtNo = payMemtNo,
                    PayType = payType,
                    CreateTime = DateTime.Now,
                    PayId = payId,
                    Remark = remark,
                    PayDes = payDes,
                    Sence = Sence,
                    PayAmount = PayAmount,
                };
                isSuccess = dal.Add(trrecord);
            }
            catch (Exception er)
            {
                // Only the exception's Message is passed to the handler in this overload.
                Comm.ExceptionHandler.HandleException(er.Message);
                isSuccess = false;
            }
            return isSuccess;
        }

        #endregion
    }
}
