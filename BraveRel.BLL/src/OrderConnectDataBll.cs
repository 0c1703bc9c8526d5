/*
 * Finds every released connect record that belongs to any customer order linked to the given
 * connected order.
 */
using System.Collections.Generic;
using System.Web;

using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 客户订单关联销售单数据管理业务类。
    /// </summary>
    public class OrderConnectDataBll : OrderConnectData
    {
        private string _dbName = "";
        private DAL.OrderConnectData _dal;
        public OrderConnectDataBll()
        {
            _dbName = "";
            _dal = new DAL.OrderConnectData();
        }
        public OrderConnectDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new DAL.OrderConnectData(dbName);
        }
        /// <summary>
        /// The subquery collects the customer order ids tied to orderId, and the outer filter
        /// returns all released rows for those orders, including rows for other connected orders.
        /// </summary>
        public List<Model.OrderConnectData> GetConnectOrderList(long orderId)
        {
            return GetModelList(string.Format(" Release=1 AND CustomerOrderId IN (SELECT CustomerOrderId FROM OrderConnectData WHERE ConnectOrderId={0})", orderId));
        }
    }
}
