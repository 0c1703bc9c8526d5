/*
 * Holds order totals as quantity and amount pairs: ordered, already output and not yet output. The
 * six decimals are stored independently and none is computed, so nothing here enforces
 * OrderCountSum = OutputCountSum + NotOutputCountSum, or the same relation for the price sums. For
 * example, values of 10, 4 and 5 are accepted as they are.
 */
namespace BraveRel.Model
{
    public class OrderProductInfoSum
    {
        private decimal _orderCountSum;
        /// <summary>
        ///总订货数量
        /// </summary>
        public decimal OrderCountSum
        {
            get { return _orderCountSum; }
            set { _orderCountSum = value; }
        }

        private decimal _outputCountSum;
        /// <summary>
        /// 已出数量
        /// </summary>
        public decimal OutputCountSum
        {
            get { return _outputCountSum; }
            set { _outputCountSum = value; }
        }

        private decimal _notOutputCountSum;
        /// <summary>
        /// 已未出数量
        /// </summary>
        public decimal NotOutputCountSum
        {
            get { return _notOutputCountSum; }
            set { _notOutputCountSum = value; }
        }

        /// <summary>
        /// Amounts are decimal, so price sums such as 0.1 + 0.2 come to exactly 0.3, with no binary
        /// rounding.
        /// </summary>
        private decimal _orderPriceSum;
        /// <summary>
        ///总金额
        /// </summary>
        public decimal OrderPriceSum
        {
            get { return _orderPriceSum; }
            set { _orderPriceSum = value; }
        }

        private decimal _outputPriceSum;
        /// <summary>
        /// 已出金额
        /// </summary>
        public decimal OutputPriceSum
        {
            get { return _outputPriceSum; }
            set { _outputPriceSum = value; }
        }

        private decimal _notOutputPriceSum;
        /// <summary>
        /// 未出金额
        /// </summary>
        public decimal NotOutputPriceSum
        {
            get { return _notOutputPriceSum; }
            set { _notOutputPriceSum = value; }
        }

    }
}
