/*
 * Carries one product's cost figures for a company and customer as plain get/set properties over
 * private fields: the minimum-unit total quantity and money, a cost price, the minimum unit id and
 * a StateType code. Nothing is computed, so CostPrice is not derived from the two totals here and
 * each must be set on its own.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 产品成本数据
    /// </summary>
    public class PoProductCostData
    {
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _productId;
        /// <summary>
        /// Quantities and money are decimal, so 3 units at 10.25 total exactly 30.75 with no binary
        /// floating-point rounding.
        /// </summary>
        private decimal _minUnitTotalQty;
        private decimal _minUnitTotalMoney;
        private decimal _costPrice;
        private long _minUnitID;
        /// <summary>
        /// StateType is a long that defaults to 0, and this class attaches no meaning to particular
        /// values.
        /// </summary>
        private long _stateType;

        /// <summary>
        /// 厂家ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// 产品编码
        /// </summary>
        public long ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        /// <summary>
        /// 产品最小单位总数量
        /// </summary>
        public decimal MinUnitTotalQty
        {
            get { return _minUnitTotalQty; }
            set { _minUnitTotalQty = value; }
        }

        /// <summary>
        /// 产品最小单位总金额
        /// </summary>
        public decimal MinUnitTotalMoney
        {
            get { return _minUnitTotalMoney; }
            set { _minUnitTotalMoney = value; }
        }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice
        {
            get { return _costPrice; }
            set { _costPrice = value; }
        }

        /// <summary>
        /// 最小单位ID
        /// </summary>
        public long MinUnitID
        {
            get { return _minUnitID; }
            set { _minUnitID = value; }
        }
        /// <summary>
        /// 核算的类型
        /// </summary>
        public long StateType
        {
            get { return _stateType; }
            set { _stateType = value; }
        }
    }
}
