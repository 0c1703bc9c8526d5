/*
 * Business layer for member point orders. The view query maps the DAL's paged DataTable into
 * models. The single-order lookup reuses that query with a one-row page and then attaches the
 * receive address. Adding, cancelling and deleting orders forward directly to the DAL, which owns
 * the transactional work.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 积分订单数据管理业务类。
    /// </summary>
    public class MemberPointOrderDataBll : MemberPointOrderData
    {
        /// <summary>
        /// Database name passed on to the address business object created in GetModelInfo.
        /// </summary>
        private string _dbName = "";
        private MemberPointOrderDataDal _dal;
        /// <summary>
        /// Created only inside GetModelInfo, so it is null until that method has run at least once.
        /// </summary>
        private ReceiveAddressDataBll receiveAddressBll;
        public MemberPointOrderDataBll()
        {
            _dbName = "";
            _dal = new MemberPointOrderDataDal();
        }
        public MemberPointOrderDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new MemberPointOrderDataDal(dbName);
        }
        #region 用户查询
        /// <summary>
        /// 查询用户订单视图
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.MemberPointOrderData> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set before the call because the out parameter must be definitely assigned;
            // the DAL then overwrites it.
            Counts = 0;
            List<Model.MemberPointOrderData> list = new List<Model.MemberPointOrderData>();
            DataTable dt = _dal.GetListByView(strWhere, orderBy, pageSize, pageIndex,out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only a non-empty table is mapped; otherwise the empty list is returned.
                list = DataTableHelper.DataTableToList<Model.MemberPointOrderData>(dt).ToList();
            }
            return list;
        }
        #endregion
        #region 积分订单详细

        /// <summary>
        /// 获取积分订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Model.MemberPointOrderData GetModelInfo(long orderId)
        {
            int Counts = 0;
            receiveAddressBll = new ReceiveAddressDataBll(_dbName);
            Model.MemberPointOrderData order = null;
            // A filter on Id with page size 1 and page index 1 returns at most one row, and the
            // count output is discarded.
            DataTable dt = _dal.GetListByView("Id=" + orderId, "CreateTime", 1,1, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                order = DataTableHelper.DataRowToModel<Model.MemberPointOrderData>(dt.Rows[0]);
            }
            if (order != null)
            {
                // A missing address is replaced by an empty ReceiveAddressData, so callers can
                // read address fields without a null check.
                order.ReceiveAddress = receiveAddressBll.GetModel(order.ReceiveAddressId) ?? new Model.ReceiveAddressData();
            }
            // Null is returned when no order row matched the id.
            return order;
        }
        #endregion

        #region 积分订单管理

        /// <summary>
        /// 添加积分订单
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public bool AddOrder(Model.MemberPointOrderData orderItem, List<Model.MemberPointOrderDetail> detailList)
        {
            // The order header and its detail lines are handed to the DAL together in one call.
            return _dal.AddOrder(orderItem, detailList);
        }

        /// <summary>
        /// 取消积分订单
        /// </summary>
        /// <param name="pointOrder"></param>
        /// <returns></returns>
        public bool CancelOrder(Model.MemberPointOrderData pointOrder)
        {
            // Cancellation takes the full order model rather than an id, so the DAL has the
            // order's current fields.
            return _dal.CancelOrder(pointOrder);
        }

        /// <summary>
        /// 删除积分订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public bool DeleteOrder(long orderId)
        {
            return _dal.DeleteOrder(orderId);
        }

        #endregion
    }
}
