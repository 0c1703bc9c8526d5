/*
 * Wraps the product DAL for a distributor's products and their commission settings. The paged list
 * query turns the DAL's DataTable into ProductData models. Saving passes straight through to the
 * DAL. Modifying first loads the level records for the manufacturer and QuarazoDataId pair, then
 * hands them to the DAL with the product list. The dbName constructor binds both the base class
 * and the DAL to that database and keeps the name so the level object created later uses it too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// 经销商品关系 业务逻辑类DistributionProductBll 的摘要说明。
    /// </summary>
    public class DistributionProductBll : DistributionProduct
    {
        /// <summary>
        /// Kept so that objects created after construction, such as the level lookup in
        /// ModifyProductList, use the same database name as dal.
        /// </summary>
        private string _dbName;
        private BraveRel.DAL.DistributionProductDal dal;
        /// <summary>
        /// Assigned only inside ModifyProductList, and replaced with a new instance on each call.
        /// </summary>
        private DistributionLevel levelBll;
        public DistributionProductBll()
        {
            _dbName= string.Empty;
            dal = new BraveRel.DAL.DistributionProductDal();
        }
        public DistributionProductBll(string dbName)
            : base( dbName)
        {
            _dbName = dbName;
            dal = new BraveRel.DAL.DistributionProductDal(dbName);
        }

        /// <summary>
        /// 分销商经销的商品列表及佣金设置
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="isOrderWhere"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetProductCommissionList(Guid quarazoDataId, bool isOrderWhere, string wheres,
                                                                string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.ProductData> currenList = new List<Model.ProductData>();
            // Counts is whatever the DAL reports for paging, while the table holds only the
            // requested page of rows.
            DataTable dt = dal.GetProductCommissionList(quarazoDataId, isOrderWhere, wheres, orderBy, pageSize, pageIndex, out Counts);
            // A null or empty table leaves the empty list created above, so callers get an empty
            // list rather than null.
            if (dt != null && dt.Rows.Count > 0)
            {
                currenList = DataTableHelper.DataTableToList<Model.ProductData>(dt).ToList();
            }
            return currenList;
        }

        /// <summary>
        /// 保存分销商经销的商品列表
        /// </summary>
        /// <param name="proList"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public bool SaveProductList(List<Model.DistributionProduct> proList, Guid manufacturersId, Guid quarazoDataId, string userAccount)
        {
            // The returned flag is exactly the DAL's result; no checks are made on proList here.
            return dal.SaveProductList(proList, manufacturersId, quarazoDataId, userAccount);
        }

        /// <summary>
        /// 修改分销商经销的商品列表--比例与金额自动与分销商等级匹配，为最低级级价格
        /// </summary>
        /// <param name="proList"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public bool ModifyProductList(List<Model.DistributionProduct> proList, Guid manufacturersId, Guid quarazoDataId, string userAccount)
        {
            levelBll = new DistributionLevel(_dbName);
            // The filter selects every level whose ManufacturersId and QuarazoDataId match the two
            // ids formatted into the text, and the whole list goes to the DAL along with the
            // products.
            List<Model.DistributionLevel> allLevels = levelBll.GetModelList(string.Format("ManufacturersId='{0}' AND QuarazoDataId='{1}'", manufacturersId, quarazoDataId));
            return dal.ModifyProductList(proList, allLevels, manufacturersId, quarazoDataId, userAccount);
        }
    }
}
