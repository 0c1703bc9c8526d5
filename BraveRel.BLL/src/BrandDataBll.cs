/*
 * Business layer for brand records that passes queries, sorting and order-index lookups to a brand
 * data-access object and turns the returned tables into model lists. The multi-level add methods
 * expand a brand and its agency customers into link rows before handing them to the data layer.
 * There is one row per agency, plus one for the brand's own customer when the brand is an agency.
 * Deletion first asks a product data-access object whether any released product still refers to
 * the brand. The database name given at construction is kept for that product object.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 品牌档案表业务
    /// </summary>
    public class BrandDataBll : BrandData
    {
        /// <summary>
        /// Kept so that CheckAndDelete can create its product data object with the same database
        /// name that was passed to the constructor.
        /// </summary>
        private string _dbName;
        BrandDataDal brandDal;
        /// <summary>
        /// Neither constructor sets this field. It is assigned only inside CheckAndDelete, so it
        /// stays null until that method has run.
        /// </summary>
        private ProductDataDal productDal;

        /// <summary>
        /// 构造类
        /// </summary>
        public BrandDataBll()
        {
            _dbName = "";
            brandDal = new BrandDataDal();
        }

        /// <summary>
        /// 构造类
        /// </summary>
        public BrandDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            brandDal = new BrandDataDal(dbName);
        }

        /// <summary>
        /// 更新本级品牌的排序
        /// </summary>
        public bool UpdateSort(long id)
        {
            return brandDal.UpdateSort(id);
        }

        /// <summary>
        /// 获得所有品牌
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页显示数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="Counts">总数</param>
        public IList<Model.BrandData> GetListFromView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer call, and the table it returns is mapped to
            // models through DataTableHelper.
            return DataTableHelper.DataTableToList<Model.BrandData>(brandDal.GetListFromView(strWhere, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 获得所有品牌
        /// </summary>
        /// <param name="wheres">条件</param>
        public List<Model.BrandData> GetListFromView(string wheres)
        {
            DataTable dt = brandDal.GetListFromView(wheres);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得所有品牌
        /// </summary>
        public List<Model.BrandData> GetListFromView()
        {
            // Passes null as the condition, so the data layer's handling of a missing filter
            // decides which rows come back.
            return GetListFromView(null);
        }

        /// <summary>
        /// 添加商家产品新品
        /// </summary>
        /// <param name="list">分级品牌数据</param>
        public bool AddWithMultiLevel(List<Model.MultiLevelBrand> list)
        {
            // Passes null instead of a brand, so only the given link rows are handed to the data
            // layer.
            return brandDal.AddWithMultiLevel(null, list);
        }

        /// <summary>
        /// 添加商家产品新品
        /// </summary>
        public bool AddWithMultiLevel(Model.BrandData item, List<Model.CustomerData> agencyList)
        {
            var list = new List<Model.MultiLevelBrand>();
            // Builds one link row per agency customer, each with a freshly generated id,
            // OrderIndex 0 and Release set. A null agencyList throws here.
            for (var i = 0; i < agencyList.Count(); i++)
            {
                var mulitem = new Model.MultiLevelBrand
                {
                    Id = global::BraveRel.Comm.GetRandomId.CreateModelId(),
                    ManuBrandId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = 0,
                    Release = true,
                };
                list.Add(mulitem);
            }

            // An agency brand also links to its own customer, so three agencies with IsAgency true
            // yield four rows. If agencyList already holds that customer, the customer gets two
            // links.
            if (item.IsAgency)
            {
                //添加自己
                var mulitem = new Model.MultiLevelBrand
                {
                    Id = global::BraveRel.Comm.GetRandomId.CreateModelId(),
                    ManuBrandId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = 0,
                    Release = true,
                };
                list.Add(mulitem);
            }

            return brandDal.AddWithMultiLevel(item, list);
        }

        /// <summary>
        /// 添加商家产品新品
        /// </summary>
        public bool AddWithMultiLevelBulkCopy(Model.BrandData item, List<Model.CustomerData> agencyList)
        {
            // Builds exactly the same rows as AddWithMultiLevel. Only the data layer call at the
            // end differs.
            var list = new List<Model.MultiLevelBrand>();
            for (var i = 0; i < agencyList.Count(); i++)
            {
                var mulitem = new Model.MultiLevelBrand
                {
                    Id = global::BraveRel.Comm.GetRandomId.CreateModelId(),
                    ManuBrandId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = 0,
                    Release = true,
                };
                list.Add(mulitem);
            }

            if (item.IsAgency)
            {
                //添加自己
                var mulitem = new Model.MultiLevelBrand
                {
                    Id = global::BraveRel.Comm.GetRandomId.CreateModelId(),
                    ManuBrandId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = 0,
                    Release = true,
                };
                list.Add(mulitem);
            }

            return brandDal.AddWithMultiLevelBulkCopy(item, list);
        }

        /// <summary>
        /// 检查是否已经下载，没有下载可以删除
        /// </summary>
        /// <param name="id"></param>
        public ReturnData CheckAndDelete(long id)
        {
            productDal = new ProductDataDal(_dbName);

            ReturnData result = new ReturnData();

            // The id is a long, so the formatted condition holds only digits. This check must run
            // before the delete, so that a brand still used by a released product is left in
            // place.
            if (productDal.Exists(string.Format("[BrandId]={0} AND [Release]=1", id)))
            {
                result.Message = "该品牌正在使用，不能删除";
                return result;
            }

            // Result is set true only on this branch. Every other path returns with just a
            // Message.
            if (brandDal.DeleteWithMultiLevel(id))
            {
                result.Result = true;
            }
            else
            {
                result.Message = "删除失败，刷新重试";
            }
            return result;
        }

        /// <summary>
        /// 获得最大排序号
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            return brandDal.GetOrderIndexMax(wheres);
        }
    }
}
