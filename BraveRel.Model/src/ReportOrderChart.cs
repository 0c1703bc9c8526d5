/*
 * Holds chart rows for order totals per staff member and per supplier; only OrderNewSumPrice is
 * derived, and every other member is a plain stored value.
 */
using System;
using System.Data.SqlTypes;

namespace BraveRel.Model
{
    public class OrderStaffChartReturnData
    {
        public string Staff { get { return this._saff; } set { this._saff = value; } }
        public int OrderCustomer { get { return this._orderCustomer; } set { this._orderCustomer = value; } }
        public int OrderCount { get { return this._orderCount; } set { this._orderCount = value; } }
        public decimal OrderPrice { get { return this._orderPrice; } set { this._orderPrice = value; } }
        public decimal OrderReturnPrice { get; set; }
        /// <summary>
        /// Computed on every read, not stored: OrderPrice 1000 and OrderReturnPrice 150 give 850,
        /// and the result turns negative when returns exceed the order total.
        /// </summary>
        public decimal OrderNewSumPrice { get { return this.OrderPrice - OrderReturnPrice; } }
        public decimal PricePercent { get { return this._pricePercent; } set { this._pricePercent = value; } }

        private string _saff = string.Empty;
        private int _orderCustomer;
        private int _orderCount;
        private decimal _orderPrice;
        private decimal _pricePercent;
    }

    /// <summary>
    /// 供应商销售情况事件实体
    /// </summary>
    [Serializable]
    public class OrderSupplierChartReturnData
    {
        public string SupplierName { get; set; }
        /// <summary>
        /// OrderCount is a decimal here, unlike the int count in OrderStaffChartReturnData.
        /// </summary>
        public decimal OrderCount { get; set; }
        public decimal OrderPrice { get; set; }
        public decimal PricePercent { get; set; }
    }
}
