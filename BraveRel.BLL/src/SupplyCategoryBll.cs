/*
 * Supply category helpers. Any name containing fixName collapses to fixName alone. Category names
 * are joined or listed in the order their ids appear in a comma-separated string. For a shop,
 * GetCategoryName gathers its weighted and direct category ids, loads those categories, shortens
 * their names, and joins them in the order of the shop's CategoryIds.
 */
namespace BraveRel.BLL
{	
	using System;
	using System.Data;
    using System.Linq;
    using System.Collections.Generic;
	using Model;
	using Comm;
	using DAL;

	public class SupplyCategoryBll : SupplyCategory
    {
        private string supplyDBName = "SupplyDB";
        private const string fixName = "全品类";
        /// <summary>
        /// 过滤全品类
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string FilterCategoryName(string name)
        {
            // Example: fixName followed by any other text returns just fixName; other names come
            // back unchanged.
            if (name.Contains(fixName))
            {
                return fixName;
            }
            return name;
        }

        public void FilterCategoryName(List<Model.SupplyCategory> list)
        {
            foreach (var item in list)
            {
                item.Name = FilterCategoryName(item.Name);
            }
        }

        public string GetCategoryName(string categoryIds, List<Model.SupplyCategory> categoryList)
        {
            // Categories are sorted by the index of IdStr in the split id string, and ids missing
            // from the string get -1 and sort first. Example: ids "7,2" with categories 2, 7 and 9
            // gives 9, 7, 2, joined with "、". OrderBy keeps list order for ties.
            return string.Join("、", categoryList.OrderBy(t => Array.IndexOf(categoryIds.Split(','), t.IdStr)).Select(t => t.Name));
        }

        public List<string> GetLabelList(string categoryIds, List<Model.SupplyCategory> categoryList)
        {
            return categoryList.OrderBy(t => Array.IndexOf(categoryIds.Split(','), t.IdStr)).Select(t => t.Name).ToList();
        }

        /// <summary>
        /// 获取店铺分类名称
        /// </summary>
        /// <param name="shopInfo"></param>
        /// <returns></returns>
        public string GetCategoryName(Model.ShopInfo shopInfo)
        {
            string categoryName = string.Empty;
            ShopInfoBll shopBll = new ShopInfoBll();
            try
            {
                if (!string.IsNullOrEmpty(shopInfo.CategoryIds))
                {
                    // The weighted ids come first, then each item of CategoryIds that TransInt64
                    // turns into a value above zero is appended. Repeated ids simply repeat in the
                    // IN list.
                    List<long> list = shopBll.GetShopCategoryWeight(shopInfo.Id);
                    foreach (var item in shopInfo.CategoryIds.Split(','))
                    {
                        long c_Id = item.TransInt64();
                        if (c_Id > 0)
                        {
                            list.Add(c_Id);
                        }
                    }
                    // A null result becomes an empty list, which gives an empty name. Weighted
                    // categories missing from CategoryIds get index -1, so they appear first in
                    // the joined name.
                    var list2 = GetModelList("Id IN (" + string.Join(",", list) + ")") ?? new List<Model.SupplyCategory>();
                    FilterCategoryName(list2);
                    categoryName = GetCategoryName(shopInfo.CategoryIds, list2);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return categoryName;
        }
	}
}
