/*
 * Data access for upgrade records, all inherited from the base; only the keyed constructor sets
 * _dbName.
 */
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 分销升级记录数据表操作
    /// </summary>
    public class DistributionUpgradeDal : DistributionUpgrade
    {
        string _dbName;
        public DistributionUpgradeDal() { }

        public DistributionUpgradeDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }
    }
}
