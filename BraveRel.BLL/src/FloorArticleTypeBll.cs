/*
 * Wraps the article-type records with one extra operation, which passes a condition string to the
 * data layer and returns the largest order number found.
 */
using System.Transactions;
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    /// 软文类型 业务逻辑
    /// </summary>
    public class FloorArticleTypeBll : FloorArticleType
    {
        private string _dbName;
        private FloorArticleTypeDal _dal;
        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        public FloorArticleTypeBll()
        {
            _dbName = "";
            _dal = new FloorArticleTypeDal();
        }


        /// <summary>
        /// The database name goes both to the inherited base and to the data-access object, so both
        /// work against the same database.
        /// </summary>
        public FloorArticleTypeBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new FloorArticleTypeDal(dbName);
        }
        #endregion

        /// <summary>
        /// 根据条件获取取实体的有序号
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // The condition string is passed to the data layer unchanged.
            return _dal.GetOrderIndexMax(wheres);
        }
    }
}
