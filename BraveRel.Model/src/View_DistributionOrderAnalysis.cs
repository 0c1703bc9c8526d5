/*
 * Holds one row of an order analysis report: a row number, date and area labels, member and order
 * counts, order money, commission and two averages. All values are stored as set, with no
 * computation here.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 视图:分销订单分析
    /// </summary>
    public class View_DistributionOrderAnalysis
    {
        private int _NO;
        /// <summary>
        /// 编号
        /// </summary>
        public int NO
        {
            get { return _NO; }
            set { _NO = value; }
        }
        /// <summary>
        /// StatDate and AreaName start empty; the other fields start at zero.
        /// </summary>
        private string _StatDate = string.Empty;
        /// <summary>
        /// 统计时间
        /// </summary>
        public string StatDate
        {
            get { return _StatDate; }
            set { _StatDate = value; }
        }
         
        private string _AreaName = string.Empty;
        /// <summary>
        /// 素材名称
        /// </summary>
        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }

        private int _CustomerTotal;
        /// <summary>
        /// 会员数
        /// </summary>
        public int CustomerTotal
        {
            get { return _CustomerTotal; }
            set { _CustomerTotal = value; }
        }
        private int _AddCustomer;
        /// <summary>
        /// 新增会员数
        /// </summary>
        public int AddCustomer
        {
            get { return _AddCustomer; }
            set { _AddCustomer = value; }
        }
        /// <summary>
        /// OrderTotal is an int count, separate from the decimal OrderMoney below.
        /// </summary>
        private int _OrderTotal;
        /// <summary>
        /// 有效订单
        /// </summary>
        public int OrderTotal
        {
            get { return _OrderTotal; }
            set { _OrderTotal = value; }
        }

        private decimal _OrderMoney;
        /// <summary>
        /// 单品金额
        /// </summary>
        public decimal OrderMoney
        {
            get { return _OrderMoney; }
            set { _OrderMoney = value; }
        }

        private decimal _CommissionMoney;
        /// <summary>
        /// 获提成金额
        /// </summary>
        public decimal CommissionMoney
        {
            get { return _CommissionMoney; }
            set { _CommissionMoney = value; }
        }
        /// <summary>
        /// SinglePrice and CustomerPrice are stored, not computed. Per their docs they read as
        /// per-order and per-member averages, such as 1000 over 4 orders giving 250. Because this
        /// class divides nothing, any caller that derives them must handle an OrderTotal or
        /// CustomerTotal of zero itself.
        /// </summary>
        private decimal _SinglePrice;
        /// <summary>
        /// 单均价
        /// </summary>
        public decimal SinglePrice
        {
            get { return _SinglePrice; }
            set { _SinglePrice = value; }
        }
        private decimal _CustomerPrice;
        /// <summary>
        /// 人均价
        /// </summary>
        public decimal CustomerPrice
        {
            get { return _CustomerPrice; }
            set { _CustomerPrice = value; }
        }

    }
}
