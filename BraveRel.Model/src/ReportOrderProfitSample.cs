/*
 * Holds rows for product profit reports. ProductSaleProfitChart carries the full set of sales,
 * cost and profit figures for one product, and the two smaller classes each carry the id, the name
 * and one rate for a single chart. All figures, including profit and both rates, are stored as
 * given, with no check that they agree with SaleMoney and PoMoney.
 */
using System;

/// <summary>
/// 销售利润报表，销售利润占比报表数据Model
/// </summary>
namespace BraveRel.Model
{
    //按商品销售利润
    [Serializable]
    public class ProductSaleProfitChart
    {
        public long ProductId { get { return this._productId; } set { this._productId = value; } }
        public string ProductName { get { return this._productName; } set { this._productName = value; } }
        public string ProductSpec { get { return this._productSpec; } set { this._productSpec = value; } }
        public string ModelNum { get { return this._modelNum; } set { this._modelNum = value; } }
        public string ProductCode { get { return this._productCode; } set { this._productCode = value; } }
        public decimal SaleCount { get { return this._saleCount; } set { this._saleCount = value; } }
        public decimal SaleMoney { get { return this._saleMoney; } set { this._saleMoney = value; } }
        public decimal PoMoney { get { return this._poMoney; } set { this._poMoney = value; } }
        /// <summary>
        /// Stored, not derived: SaleMoney 500 with PoMoney 300 does not by itself set this to 200.
        /// </summary>
        public decimal SaleProfit { get { return this._saleProfit; } set { this._saleProfit = value; } }
        public decimal SaleProfitRate { get { return this._saleProfitRate; } set { this._saleProfitRate = value; } }
        public decimal SaleProfitMoneyRate { get { return this._saleProfitMoneyRate; } set { this._saleProfitMoneyRate = value; } }


        private long _productId;
        private string _productName = string.Empty;
        private string _productSpec = string.Empty;
        private string _modelNum = string.Empty;
        private string _productCode = string.Empty;
        private decimal _saleCount;
        private decimal _saleMoney;
        private decimal _poMoney;
        private decimal _saleProfit;
        private decimal _saleProfitRate;
        private decimal _saleProfitMoneyRate;
    }

    //按商品惊喜好降柱状图
    public class ProductSaleProfit
    {
        public long ProductId { get { return this._productId; } set { this._productId = value; } }
        public string ProductName { get { return this._productName; } set { this._productName = value; } }
        public decimal SaleProfitRate { get { return this._saleProfitRate; } set { this._saleProfitRate = value; } }

        private long _productId;
        private string _productName = string.Empty;
        private decimal _saleProfitRate;
    }

    //商品利润占比柱状图
    public class ProductSaleProfitRate
    {
        public long ProductId { get { return this._productId; } set { this._productId = value; } }
        public string ProductName { get { return this._productName; } set { this._productName = value; } }
        public decimal SaleProfitMoneyRate { get { return this._saleProfitMoneyRate; } set { this._saleProfitMoneyRate = value; } }

        private long _productId;
        private string _productName = string.Empty;
        private decimal _saleProfitMoneyRate;
    }
}
