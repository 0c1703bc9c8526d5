/*
 * Looks up the order details used for agency push messages through an OrderAgencyDal created once
 * at construction on the given database name.
 */
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 订单业务处理类
    /// </summary>
    public class OrderAgencyBll
    {
        private string _dbName;
        OrderAgencyDal orderagencyDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderAgencyBll()
        {
            _dbName = "";
            // Here the DAL is made in the constructor, not per call as in the other agency
            // classes, so both methods share one instance.
            orderagencyDal = new OrderAgencyDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderAgencyBll(string dbName)
        {
            _dbName = dbName;
            orderagencyDal = new OrderAgencyDal(_dbName);
        }

        /// <summary>
        /// 根据订单Id获取相关信息。供推送消息用
        /// </summary>
        public AgencyPushOrder GetAgencyOrderInfo(long orderId)
        {
            return orderagencyDal.GetAgencyOrderInfo(orderId, null);
        }
    }
}
