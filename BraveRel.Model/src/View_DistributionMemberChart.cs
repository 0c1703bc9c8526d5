/*
 * Holds one chart point of member counts for a group label: a total, two per-level totals and new
 * members, all ints starting at zero.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 视图:分销会员数统计
    /// </summary>
    public class View_DistributionMemberChart
    {
        /// <summary>
        /// GroupType is the group's text label and starts empty rather than null.
        /// </summary>
        private string _GroupType = string.Empty;
        /// <summary>
        /// 编号
        /// </summary>
        public string GroupType
        {
            get { return _GroupType; }
            set { _GroupType = value; }
        }

        private int _TillTotal;
        /// <summary>
        /// 截止会员数
        /// </summary>
        public int TillTotal
        {
            get { return _TillTotal; }
            set { _TillTotal = value; }
        }

        /// <summary>
        /// The two level totals are stored apart from TillTotal; nothing here requires them to add
        /// up to it.
        /// </summary>
        private int _TillOneLevelTotal;
        /// <summary>
        /// 一级分销会员数
        /// </summary>
        public int TillOneLevelTotal
        {
            get { return _TillOneLevelTotal; }
            set { _TillOneLevelTotal = value; }
        }

        private int _TillTwoLevelTotal;
        /// <summary>
        /// 二级分销会员数
        /// </summary>
        public int TillTwoLevelTotal
        {
            get { return _TillTwoLevelTotal; }
            set { _TillTwoLevelTotal = value; }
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

    }
}
