/*
 * Reads and saves product-visibility rows, and uses them to filter products and categories for one
 * manufacturer and customer. A row with VisibleType 2 names a product through ItemId, and a row
 * with VisibleType 1 names a category. GetVisibleProduct and CheckProductVisible keep a product if
 * it is listed itself or if any of its categories is listed. FilterVisibleCategory first adds the
 * categories of listed products to the listed categories. It then adds descendants and ancestors
 * of visible categories from the category list it is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using System.Data;
using System.Transactions;

using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类ProductVisible 的摘要说明。
	/// </summary>
	public class ProductVisibleBll:ProductVisible
	{
        private string _dbName;
        ProductVisibleDal _dal;
        /// <summary>
        /// Created when FilterVisibleCategory runs; the constructors do not set it.
        /// </summary>
        ProductDataBll productBll;

        public ProductVisibleBll()
		{
            _dbName = "";
            this._dal = new ProductVisibleDal();
		}

		public ProductVisibleBll(string dbName):base(dbName)
		{
            _dbName = dbName;
            this._dal = new ProductVisibleDal(dbName);
		}

        public List<Model.ProductVisible> GetListByView(string strWhere, string orderBy)
        {
            List<Model.ProductVisible> list = new List<Model.ProductVisible>();
            DataTable dt = _dal.GetListByView(strWhere, orderBy);
            // A null or empty table yields an empty list, never null.
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.ProductVisible>(dt).ToList();
            }
            return list;
        }

        public List<Model.ProductVisible> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.ProductVisible> list = new List<Model.ProductVisible>();
            // Counts is whatever the data layer reports, even when the page has no rows.
            DataTable dt = _dal.GetListByView(strWhere, orderBy, pageSize, pageIndex,out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.ProductVisible>(dt).ToList();
            }
            return list;
        }

        /// <summary>
        /// 保存经营可见数据
        /// </summary>
        public ReturnData Insert(IList<Model.ProductVisible> itemList, IList<Model.ProductVisible> visibleList, int operatorType)
        {
            // Only Result is copied from the data layer. The failure message stays set even after
            // a successful save, so callers must check Result.
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营可见失败，刷新重试" };
            ReturnData resultCache = _dal.Insert(itemList, visibleList, operatorType, null);
            result.Result = resultCache.Result;
            return result;
        }

        /// <summary>
        /// 返回产品可见性
        /// </summary>
        /// <param name="manuId">生产企业id</param>
        /// <param name="customerId">代理商id</param>
        public List<Model.ProductVisible> GetVisibleData(Guid manuId, Guid customerId)
        {
            DataTable data = _dal.GetVisibleData(manuId, customerId);
            List<Model.ProductVisible> visList = new List<Model.ProductVisible>();
            // A null table gives an empty list; a table with no rows also converts to an empty
            // list.
            if (data != null)
            {
                visList = DataTableHelper.DataTableToList<Model.ProductVisible>(data).ToList();
            }
            return visList;
        }

        /// <summary>
        /// 返回商品是否可见产品
        /// </summary>
        /// <param name="manuId">生产企业id</param>
        /// <param name="customerId">代理商id</param>
        /// <param name="productId">商品id</param>
        public bool CheckProductVisible(Guid manuId, Guid customerId, long productId)
        {
            return _dal.CheckProductVisible(manuId, customerId, productId);
        }

        /// <summary>
        /// 根据可见性过滤产品数据
        /// </summary>
        /// <param name="manuId">生产企业id</param>
        /// <param name="customerId">代理商id</param>
        /// <param name="proList">源产品列表</param>
        public List<Model.ProductData> GetVisibleProduct(Guid manuId, Guid customerId, List<Model.ProductData> proList)
        {
            DataTable data = _dal.GetVisibleData(manuId, customerId);
            List<Model.ProductData> result = new List<Model.ProductData>();
            // A null table yields an empty result, so every product is left out.
            if (data != null)
            {
                List<Model.ProductVisible> visList = DataTableHelper.DataTableToList<Model.ProductVisible>(data).ToList();
                foreach (var item in proList)
                {
                    if (CheckProductVisible(visList, item))
                    {
                        result.Add(item);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据可见性过滤某商品对象是否可见
        /// </summary>
        /// <param name="visItemList">可见性全列表</param>
        /// <param name="proItem">商品对象</param>
        public bool CheckProductVisible(List<Model.ProductVisible> visItemList, Model.ProductData proItem)
        {
            //商品本身可见
            if(visItemList.Exists(t=>t.VisibleType==2&&t.ItemId==proItem.Id))
            {
                return true;
            }
            //包含的分类可见
            else if(visItemList.Exists(t=>t.VisibleType==1&&proItem.MultipleCategoryId.Contains(t.ItemIdStr)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 过滤可见性分类
        /// </summary>
        /// <param name="categoryList">原始可见分类列表</param>
        public List<Model.ProductCategoryData> FilterVisibleCategory(Guid quarazoDataId, Guid customerId, List<Model.ProductCategoryData> categoryList)
        {
            productBll = new ProductDataBll(_dbName);

            List<Model.ProductCategoryData> result = new List<Model.ProductCategoryData>();
            if (categoryList != null)
            {
                List<Model.ProductVisible> visItemList = GetVisibleData(quarazoDataId, customerId);//分类可见的产品列表
                // Splits the visibility rows into listed product ids and listed category ids.
                List<long> visibleProductList = visItemList.Where(t => t.VisibleType == 2).Select(t => t.ItemId).ToList();//商品id
                List<long> visRawCategoryList = visItemList.Where(t => t.VisibleType == 1).Select(t => t.ItemId).ToList();//分类id（原始）
                //根据可见的商品补全可见的分类
                if (visibleProductList.Count > 0)
                {
                    // Fetches only Id and MultipleCategoryId for the listed products, with the row
                    // limit set to their count.
                    var productList = productBll.GetList(visibleProductList.Count, "Id,MultipleCategoryId", "Id IN (" + string.Join(",", visibleProductList) + ")", "Id");
                    foreach (DataRow dr in productList.Rows)
                    {
                        foreach (string item in dr["MultipleCategoryId"].ToString().Split(','))
                        {
                            // Parts whose converted value is not above 0 are skipped, and ids
                            // already in the list are not added twice.
                            long cateItemId = Transform.TransInt64(item);
                            if (cateItemId > 0&&!visRawCategoryList.Contains(cateItemId))
                            {
                                visRawCategoryList.Add(cateItemId);
                            }
                        }
                    }
                }
                //过滤成最终的可见分类
                foreach (var category in categoryList.OrderBy(t => t.LevelNum))//父分类优先
                {
                    if (visRawCategoryList.Contains(category.Id)||result.Exists(t=>t.Id==category.Parent)||category.IsAgency)
                    {
                        if(!result.Exists(t=>t.Id==category.Id))
                        {
                            result.Add(category);
                        }
                    }
                }
                // Descending LevelNum adds ancestors. A category missing from the result is added
                // when some result entry names it as Parent, and because deeper levels go first
                // the chain climbs upward: a visible level-3 category pulls in its level-2 parent,
                // which then pulls in level 1.
                foreach (var category in categoryList.OrderByDescending(t => t.LevelNum))//子分类优先
                {
                    if (!result.Exists(t => t.Id == category.Id) && result.Exists(t => t.Parent == category.Id))//有子分类且当前分类不在列表中
                    {
                        result.Add(category);
                    }
                }
            }
            return result;
        }
    }
}
