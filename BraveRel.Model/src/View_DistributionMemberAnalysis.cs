/*
 * Holds one row of a member statistics report: a row number, date and area labels as strings,
 * member counts, and order and commission totals. Strings start empty and numbers at zero. There
 * are no checks or derived values, so the report source fills every figure.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 视图:分销会员数统计
    /// </summary>
    public class View_DistributionMemberAnalysis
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
        /// StatDate is text, not DateTime, so whatever format the source writes is kept and not
        /// parsed here.
        /// </summary>
        private string _StatDate= string.Empty;
        /// <summary>
        /// 统计时间
        /// </summary>
        public string StatDate
        {
            get { return _StatDate; }
            set { _StatDate = value; }
        }
         
        private string _AreaName= string.Empty;
        /// <summary>
        /// 素材名称
        /// </summary>
        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }

        /// <summary>
        /// TillTotal, NewTotal and OrderCount are independent ints; nothing checks that new or
        /// ordering members stay within the total.
        /// </summary>
        private int _TillTotal;
        /// <summary>
        /// 截止会员数
        /// </summary>
        public int TillTotal
        {
            get { return _TillTotal; }
            set { _TillTotal = value; }
        }

        private int _NewTotal;
        /// <summary>
        /// 新增会员数
        /// </summary>
        public int NewTotal
        {
            get { return _NewTotal; }
            set { _NewTotal = value; }
        }

        private int _OrderCount;
        /// <summary>
        /// 下单会员数
        /// </summary>
        public int OrderCount
        {
            get { return _OrderCount; }
            set { _OrderCount = value; }
        }

        /// <summary>
        /// The money fields use decimal, so cent amounts are kept exactly.
        /// </summary>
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


    }
}
