/*
 * Business logic for shop product categories: finding the highest sort index, turning a
 * comma-separated id string into names, moving a category's sort position, and deleting a category
 * together with its whole subtree. CheckAndDelete builds the subtree with the recursive
 * GetChildId, working over all of one customer's categories. It refuses the delete if
 * Product_CategoryShop_mid has a row for any category in that subtree. Otherwise it hands every id
 * to the data layer in a single call.
 */
using System;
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
	/// 业务逻辑类ProductCategoryShopData 的摘要说明。
	/// </summary>
	public class ProductCategoryShopDataBll:ProductCategoryShopData
	{
        private string _dbName;
        ProductCategoryShopDataDal categoryDal;
        public ProductCategoryShopDataBll()
		{
            _dbName = "";
            this.categoryDal = new ProductCategoryShopDataDal();
		}

		public ProductCategoryShopDataBll(string dbName):base(dbName)
		{
            _dbName = dbName;
            this.categoryDal = new ProductCategoryShopDataDal(dbName);
		}

        /// <summary>
        /// 根据输入条件查询分类最大排序值
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <returns>分类最大排序值</returns>
        public int GetOrderIndexMax(string wheres)
        {
            return categoryDal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// 获取分类带逗号的名称列表
        /// </summary>
        public string GetMultipleCategoryName(string categoryId)
        {
            // Stays empty for null or empty input, and when no part of the input parses as a
            // number.
            string cateName = string.Empty;
            if (!string.IsNullOrEmpty(categoryId))
            {
                List<long> safeIds = new List<long>();
                // Only parts that parse as long go into the IN list; for example, "5,x,7" queries
                // ids 5 and 7.
                foreach (string part in categoryId.Split(','))
                {
                    long parsedId;
                    if (long.TryParse(part, out parsedId))
                    {
                        safeIds.Add(parsedId);
                    }
                }
                if (safeIds.Count > 0)
                {
                    List<Model.ProductCategoryShopData> cateList = GetModelList("Id IN (" + string.Join(",", safeIds) + ")");
                    // The rows are re-sorted by the position of each row's IdStr in the input, so
                    // names follow the input order; for example, "7,5" yields the name of 7 before
                    // the name of 5. A row whose IdStr is not found gets index -1 and sorts first.
                    if (cateList.Count > 1)
                    {
                        List<string> catIds = categoryId.Split(',').ToList();
                        cateList = cateList.OrderBy(t => catIds.IndexOf(t.IdStr)).ToList();
                    }
                    cateName = string.Join(",", cateList.Select(t => t.Name));
                }
            }
            return cateName;
        }

        /// <summary>
        /// 调整序号
        /// </summary>
        /// <param name="id">类别id</param>
        /// <param name="isAsc">是否上调</param>
        public bool ModifiedSort(long id, bool isAsc)
        {
            return categoryDal.ModifiedSort(id, isAsc);
        }

        /// <summary>
        /// 当前类别及子类别是否存在对应商品，若存在则返回提示信息，否则自动删除自己及子类别
        /// </summary>
        /// <param name="id">类别id</param>
        /// <param name="customerId">供应商ID，用以获取产品线数据源</param>
        public ReturnData CheckAndDelete(long id,Guid customerId)
        {
            ReturnData result = new ReturnData();
            Product_CategoryShop_mid categoryMidBll = new Product_CategoryShop_mid(_dbName);
            bool check = true;
            List<long> deleteIds = new List<long>();
            // Loads all of this customer's categories once, so the subtree can be walked in
            // memory.
            List<Model.ProductCategoryShopData> list = GetModelList(string.Format("CustomerId='{0}'", customerId));
            deleteIds.Add(id);
            deleteIds.AddRange(GetChildId(id, list));
            // Stops at the first id in use; one in-use category anywhere in the subtree blocks the
            // whole delete.
            for(int i=0;i<deleteIds.Count();i++)
            {
                if(categoryMidBll.Exists(string.Format("CategoryId={0}", deleteIds[i])))
                {
                    check = false;
                    break;
                }
            }
            if(!check)
            {
                result.Message = "该商品类别或子类别正在使用，请先把类别下的商品移动到其他类别后再删除";
                return result;
            }
            // On success, ReturnObj carries the deleted ids: the starting id first, then its
            // descendants in depth-first order.
            if(categoryDal.DeleteOwnAndChild(deleteIds))
            {
                result.Result = true;
                result.ReturnObj = deleteIds; 
            }
            else
            {
                result.Message = "删除失败，刷新重试";
            }
            return result;
        }

        /// <summary>
        /// Collects descendants depth-first through Parent links, without the starting id. For
        /// example, for A with children B and C, where B has child D, it returns B, D, C.
        /// </summary>
        static List<long> GetChildId(long id, List<Model.ProductCategoryShopData> sourceList)
        {
            List<long> list = new List<long>();
            List<Model.ProductCategoryShopData> childList = sourceList.Where(a => a.Parent == id).ToList();
            for (int i = 0; i < childList.Count(); i++)
            {
                list.Add(childList[i].Id);
                list.AddRange(GetChildId(childList[i].Id, sourceList));
            }
            return list;
        }
    }
}
