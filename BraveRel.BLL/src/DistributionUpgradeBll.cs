/*
 * Wraps the upgrade DAL and only chooses its instance: a default one, or one bound to dbName,
 * which is also passed to the base class and stored.
 */
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 经销商分校关系 业务逻辑类DistributionUpgradeBll 的摘要说明。
    /// </summary>
    public class DistributionUpgradeBll : DistributionUpgrade
    {
        private string _dbName;
        private BraveRel.DAL.DistributionUpgradeDal _dal;
        public DistributionUpgradeBll()
        {
            _dbName = string.Empty;
            _dal = new BraveRel.DAL.DistributionUpgradeDal();
        }
        public DistributionUpgradeBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new BraveRel.DAL.DistributionUpgradeDal(dbName);
        }
    }

}
