/*
 * Adds two order operations for article records on top of the inherited base: reading the largest
 * order number matching a condition, and giving one article the next number above the largest
 * number held by its shop.
 */
using System;
using System.Transactions;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    /// 楼层软文 业务逻辑
    /// </summary>
    public class FloorArticleBll : FloorArticle
    {
        private string _dbName;
        private FloorArticleDal _dal;
        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        public FloorArticleBll()
        {
            _dbName = "";
            _dal = new FloorArticleDal();
        }


        public FloorArticleBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new FloorArticleDal(dbName);
        }
        #endregion

        /// <summary>
        /// 根据条件获取取实体的有序号
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return _dal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// （软文）置顶排序 最大序号+1
        /// </summary>
        /// <param name="id"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool TopSort(long id,Guid quarazoDataId)
        {
            // The largest order number among records with this ManufacturersId is read first; for
            // example a maximum of 7 gives the article 8.
            int orderIndex = GetOrderIndexMax(String.Format(" ManufacturersId = '{0}'", quarazoDataId));
            // The read and the update are two separate calls; the Id condition limits the update
            // to the one article.
            return _dal.Update(String.Format("OrderIndex = '{0}'", orderIndex + 1), String.Format("Id = '{0}'", id));
        }
    }
}
