/*
 * Gives the rule-description table its data access through the inherited base class, keeping the
 * database key in _dbName; it adds no queries of its own.
 */
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 分销佣金规则描述数据表操作
    /// </summary>
    public class DistributionRuleDescriptionDal : DistributionRuleDescription
    {
        string _dbName = "";
        public DistributionRuleDescriptionDal()
        {
            _dbName = "";
        }

        public DistributionRuleDescriptionDal(string dbName) : base(dbName)
        {
            _dbName = dbName;
        }
    }
}
