/*
 * Reads rows of the View_OrderBasicInfo view through the Query method inherited from OrderDataDal.
 * The rows can be narrowed to a comma-separated list of order IDs and to an extra caller
 * condition, and come back newest first by CreateTime.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 订单基本信息数据库访问操作
    /// </summary>
    public class OrderBasicInfoDal:OrderDataDal
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public OrderBasicInfoDal():base()
        { 
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dbName">数据库名称</param>
        public OrderBasicInfoDal(string dbName)
            : base(dbName)
        {
        }

        #region 根据IDS获取订单基本信息

        /// <summary>
        /// 根据IDS获取订单基本信息
        /// </summary>
        /// <param name="orderIds">订单ID集合</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns>订单基本信息</returns>
        public DataTable GetOrderBasicInfoListByIds(string orderIds, string strWhere = "")
        {
            string whereJoin = string.Empty;
            if (!string.IsNullOrEmpty(orderIds))
            {
                // Each OrderId is wrapped in commas and searched for in the list, so orderIds must
                // itself start and end with a comma: ",12,34," matches 12 and 34, but "12,34"
                // matches neither. Doubling single quotes keeps the list inside its SQL literal.
                whereJoin = " and charindex(','+ltrim(OrderId)+',','" + orderIds.Replace("'", "''") + "')>0 ";

            }
            // strWhere is appended after "1=1" with nothing in between, so it must begin with "
            // and ...".
            whereJoin += strWhere;
            string sql = "select * from View_OrderBasicInfo where 1=1 " + whereJoin + " order by [CreateTime] DESC";
            return Query(sql).Tables[0];
        }

        #endregion 
    }
}
