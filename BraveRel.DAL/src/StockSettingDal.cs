/*
 * Computes a product's safety stock limit from recent sales. It sums ordered quantities over the
 * last SafeLatestDay days, subtracts returned quantities over the same days, and scales the net by
 * SafeWeight percent. The result is written back onto the passed StockSetting together with a
 * calculation time. The shown code does not save it to the database.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类：StockSettingDal
    /// </summary>
    public class StockSettingDal : StockSetting
    {
        private string _dbName;
        public StockSettingDal()
        {
            _dbName = "";		
        }
        public StockSettingDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 计算一个商品的安全库存限额
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CalSafeQty(Model.StockSetting item)
        {
            try
            {
                //选择计算销售的语句
                string orderString = @"SELECT SUM(OrderCount) OrderCount FROM Order_product_mid
                               LEFT JOIN OrderData ON OrderId=OrderData.Id
                               WHERE OrderState!=7 
                               AND ProductId={0} AND ManufacturersId='{1}'
                               AND CreateTime>'{2}' AND CreateTime<'{3}'";
            
                // The window runs from midnight SafeLatestDay days ago up to today's midnight,
                // both bounds exclusive, so today's orders are left out. With SafeLatestDay 7, it
                // covers the seven previous days.
                string orderSql = string.Format(orderString, item.ProductId,
                    SqlText(item.CustomerId),
                    DateTime.Now.Date.AddDays(-1*item.SafeLatestDay),
                    DateTime.Now.Date);

                //退货
                string returnString = @"SELECT SUM(Qty*Conversion)ReturnCount FROM ReturnBill
                                    LEFT JOIN ReturnBillDetail ON ReturnBill.Id=ReturnBillId
                                    WHERE ReturnBill.DataState=1 AND IsRelevanceOrder>0 AND FlowState<>0 
                                    AND ReturnBillDetail.ProductId={0} AND ReturnBill.ManufacturersId='{1}'
                                    AND CreateDate>'{2}' AND CreateDate<'{3}'";
            
                // Uses the same window and the same CustomerId-as-ManufacturersId match for
                // returns. Returned quantity is Qty times Conversion, counted only for bills with
                // DataState 1, a linked order and a nonzero FlowState.
                string returnSql = string.Format(returnString, item.ProductId,
                    SqlText(item.CustomerId),
                    DateTime.Now.Date.AddDays(-1*item.SafeLatestDay),
                    DateTime.Now.Date);

                // Example: 120 ordered minus 20 returned, with SafeWeight 50, gives 100*50/100 =
                // 50.00 after rounding to two decimals.
                decimal orderCount = 0;
                decimal returnCount = 0;

                // The unboxing casts below need each sum to come back as a boxed decimal; any
                // other type throws into the catch, which returns false and leaves item.Safe
                // unchanged.
                object objordercount = GetSingle(orderSql);
                object objreturncount = GetSingle(returnSql);
                if (objordercount != null)
                {
                    orderCount = (decimal)objordercount;
                }
                if (objreturncount != null)
                {
                    returnCount = (decimal)objreturncount;
                }

                //销售-退货
                item.Safe = Math.Round(((Convert.ToDecimal(orderCount) - Convert.ToDecimal(returnCount))*item.SafeWeight/100.00m),2);
                // Marks when Safe was last computed; it is set only when the whole calculation
                // succeeds.
                item.SafeCalTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }

            return true;
        }
    }
}
