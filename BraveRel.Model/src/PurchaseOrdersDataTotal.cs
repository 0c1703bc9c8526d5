/*
 * Carries four aggregate figures for purchase orders: a PO count, a product quantity, a total at
 * marked price and an actual money total. Each is a decimal get/set over a private field. No sums
 * are computed here, and all four start at 0 until assigned.
 */
namespace BraveRel.Model
{
    using System;

    /// <summary>
    /// Po
    /// </summary>
    public class PurchaseOrdersDataTotal
    {
        private Decimal _pONoTotal;
        private Decimal _productTotal;
        private Decimal _marketPriceMoenyTotal;
        private Decimal _moenyTotal;

        /// <summary>
        /// PO单总数量
        /// </summary>
        public Decimal PONoTotal
        {
            get { return _pONoTotal; }
            set { _pONoTotal = value; }
        }

        /// <summary>
        /// 产品总数量
        /// </summary>
        public Decimal ProductTotal
        {
            get { return _productTotal; }
            set { _productTotal = value; }
        }

        /// <summary>
        /// 产品标准总金额
        /// </summary>
        public Decimal MarketPriceMoenyTotal
        {
            get { return _marketPriceMoenyTotal; }
            set { _marketPriceMoenyTotal = value; }
        }

        /// <summary>
        /// 产品总金额
        /// </summary>
        public Decimal MoenyTotal
        {
            get { return _moenyTotal; }
            set { _moenyTotal = value; }
        }

    }
}
