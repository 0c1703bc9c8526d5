/*
 * Copies an order's current lines into OrderRecord as change-history rows, using a single INSERT …
 * SELECT run through ExecuteSql.
 */
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:OrderRecord
    /// </summary>
    public class OrderRecordDal : OrderRecord
    {
        public OrderRecordDal()
        { }

        public OrderRecordDal(string dbname)
            : base(dbname)
        { }

        /// <summary>
        /// 复制订单记录
        /// </summary>
        /// <param name="username">修改人</param>
        /// <param name="orderid">订单Id</param>
        /// <returns>影响行数</returns>
        public int CopyOrderRecord(string username, long orderid)
        {
            string sql = "";
            // Each non-gift line of the order gives one row. The row has a new GUID and
            // UpdateState 0, both old and new quantity set to the current orderCount, both old and
            // new price set to the current price, an empty unit name, and server times. The return
            // value is the number of rows inserted, which is 0 when the order has no non-gift
            // lines.
            sql += "insert OrderRecord(Id, ManufacturersId, CustomerId, OrderId, ProductId, UpdateState, OldQty, NewQty, OldPrice, NewPrice, UnitName, CreateTime, Creater, Modifier, ModifierDate, Remark)";
            sql += " select newid(), a.ManufacturersId, a.CustomerId, a.Id, b.productId, 0 as updatestate, b.orderCount, b.orderCount, b.price, b.price, '' as unitname, getdate() as createtime,";
            sql += " @username as creater, @username as modifier, getdate() as modifierdate, null";
            sql += string.Format(" from orderdata a, order_product_mid b  where a.id = b.orderId and a.Id = {0} and b.IsGift=0 ", orderid);

            // With no size given, the NVarChar parameter takes its length from the value.
            SqlParameter[] parameters = {
                new SqlParameter("@username", SqlDbType.NVarChar)
            };
            // A null username is stored as an empty string, as both creator and modifier.
            parameters[0].Value = username ?? string.Empty;

            return ExecuteSql(sql, parameters);
        }
    }
}
