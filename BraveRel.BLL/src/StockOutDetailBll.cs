using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// StockOutDetail
	/// </summary>
	public class StockOutDetailBll:StockOutDetail
	{
		private readonly BraveRel.DAL.StockOutDetailDal dal;
		public StockOutDetailBll()
		{
            dal = new BraveRel.DAL.StockOutDetailDal();
		}

        public StockOutDetailBll(string dbName)
            : base(dbName)
        {
            dal = new BraveRel.DAL.StockOutDetailDal(dbName);
        }

        #region 扩展方法

        /// <summary>
        /// 自定义视图获得分页数据集
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">满足条件的总行数</param>
        /// <returns>数据集</returns>
        public System.Data.DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得自定义视图数据集
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns>数据集</returns>
        public DataTable GetListByView(string strWhere)
        {
            // This one-argument view query is reached through BraveRel.DAL.StockOutDetail rather
            // than through the declared type of dal.
            return dal.GetListByView(strWhere);
        }

        /// <summary>
        /// 通过自定义视图获得列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.View_StockOutDetail> GetListModelByView(string strWhere)
        {
            // Stays null when the table is null or has no rows. Callers must test for null rather
            // than for an empty list.
            IList<BraveRel.Model.View_StockOutDetail> models = null;
            DataTable dt = dal.GetListByView(strWhere);
            if (dt != null && dt.Rows.Count > 0)
            {
                models = Utility.ConvertTo<BraveRel.Model.View_StockOutDetail>(dt);
            }
            return models;
        }

        #endregion
	}
}
