using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    /// 订单操作记录表
    /// </summary>
    public class OrderRecordBll : OrderRecord
    {
        /// <summary>
        /// 订单操作记录的数据访问类
        /// </summary>
        private OrderRecordDal dal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderRecordBll()
        {
            dal = new OrderRecordDal();
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="dbName">数据库名</param>
        public OrderRecordBll(string dbName)
            : base(dbName)
        {
            // The name is passed to both the base and the DAL, so both target the same database;
            // change them together.
            dal = new OrderRecordDal(dbName);
        }

        /// <summary>
        /// 复制订单信息
        /// </summary>
        /// <param name="username"></param>
        /// <param name="orderid"></param>
        /// <returns></returns>
        public int CopyOrderRecord(string username, long orderid)
        {
            // This only forwards the call; the meaning of the returned count is set by the DAL.
            return dal.CopyOrderRecord(username, orderid);
        }
    }
}
