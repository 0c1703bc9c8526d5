/*
 * Business logic for product categories, built on the inherited ProductCategoryData model and data
 * access. Most calls pass straight to ProductCategoryDataDal. Other methods load categories and
 * walk the tree in memory through each row's Parent link: CheckAndDelete deletes a category with
 * its whole subtree after checking for products, GetChild and GetParent walk down or up, and
 * GetRoot finds each category's top ancestor. The AddWithMultiLevel family builds per-customer
 * link rows for a category. Two methods turn a comma-separated list of picked category ids into a
 * filter: one returns a SQL fragment over a product's MultipleCategoryId, the other a compact
 * '&'/',' id string.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
using BraveRel.Comm;
using System.Linq;
using System.Web;
using BraveRel.BLL;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// ProductCategoryDataBll
    /// </summary>
    public class ProductCategoryDataBll : ProductCategoryData
    {
        /// <summary>
        /// Database name given to the constructor, or empty from the default constructor. Every DAL
        /// and BLL that this class creates later is built with it.
        /// </summary>
        private string _dbName = "";
        /// <summary>
        /// Set by both constructors. MoveProductCategory replaces it, and later calls on the same
        /// instance then use the replacement.
        /// </summary>
        private DAL.ProductCategoryDataDal categoryDal;

        /// <summary>
        /// No constructor sets this. MoveProduct and CheckAndDelete each assign a new instance
        /// before using it.
        /// </summary>
        DAL.ProductDataDal productDal;
        /// <summary>
        /// Uses the base default constructor and the parameterless DAL constructor.
        /// </summary>
        public ProductCategoryDataBll()
        {
            _dbName = "";

            categoryDal = new DAL.ProductCategoryDataDal();
        }

        /// <summary>
        /// Passes dbName to the base as well, so the inherited GetModel and GetModelList read the
        /// same database as categoryDal.
        /// </summary>
        public ProductCategoryDataBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            categoryDal = new DAL.ProductCategoryDataDal(dbName);
        }



        /// <summary>
        /// 获取产品类别品牌
        /// </summary>
        public List<BraveRel.Model.BrandData> GetCategoryBrandList(long categoryId, Guid ManufacturersId)
        {
            // This empty list is what the caller gets when the query below throws.
            List<BraveRel.Model.BrandData> list = new List<BraveRel.Model.BrandData>();
            try
            {
                // The condition is an EXISTS subquery that ties BrandData.Id to
                // ProductCategoryBrand.BrandId for this category and manufacturer, so only brands
                // linked to the category come back. The Guid is formatted as its hyphenated text
                // inside the quotes.
                list = new BrandDataBll(_dbName).GetModelList(string.Format("exists (select 1 from ProductCategoryBrand where CategoryId = {0} and ManufacturersId='{1}' and BrandData.Id = BrandId)", categoryId, ManufacturersId));
            }
            catch (Exception)
            {
            }
            return list;
        }

        /// <summary>
        /// 获取类别图片路径
        /// </summary>
        /// <param name="categroyId"></param>
        /// <returns></returns>
        public string GetCategroyPosterImgPath(long categroyId, Guid manuId)
        {
            // GetModel is inherited. A missing category or an empty CategoryPosterImg gives an
            // empty string, not a path.
            BraveRel.Model.ProductCategoryData categoryItem = this.GetModel(categroyId);
            if (categoryItem != null && !string.IsNullOrEmpty(categoryItem.CategoryPosterImg))
            {
                // Example: manufacturer M, customer C, category 42 and image a.jpg give
                // "/Upload/M/C/CategoryPoster/42/a.jpg". The enum member is formatted by its name.
                return string.Format("/Upload/{0}/{1}/{2}/{3}/{4}", manuId, categoryItem.CustomerId, AttachmentCategory.CategoryPoster, categroyId, categoryItem.CategoryPosterImg);
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 更改排序状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
            // The DAL does all of the work; this method adds no checks.
            return categoryDal.UpdateSort(id);
        }

        /// <summary>
        /// 修改排序
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isAsc"></param>
        /// <returns></returns>
        public bool ModifiedSort(long id, bool isAsc)
        {
            // isAsc is passed unchanged to the DAL, which decides which way the category moves.
            return categoryDal.ModifiedSort(id, isAsc);
        }

        /// <summary>
        /// 初始排序，将路径按序号拼接至SortPath字段
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="IsAgency"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool InitiSort(Guid ManufacturersId, Guid CustomerId, bool IsAgency, out string strMsg)
        {
            // strMsg is whatever message the DAL sets; the bool is the DAL's result.
            return categoryDal.InitiSort(ManufacturersId, CustomerId, IsAgency, out strMsg);
        }

        /// <summary>
        /// 开启客户当前类别开关
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isOpen"></param>
        /// <returns></returns>
        public bool SetCategorySwitch(long id,bool isOpen)
        {
            // Passes the id and the new switch state to the DAL unchanged.
            return categoryDal.SetCategorySwitch(id, isOpen);
        }

        /// <summary>
        /// 转移商品关联
        /// </summary>
        /// <param name="oldId"></param>
        /// <param name="newId"></param>
        /// <returns></returns>
        public bool MoveProduct(long oldId,long newId)
        {
            // Every product whose [CategoryId] equals oldId gets newId. Only that column is
            // rewritten; MultipleCategoryId, which CheckAndDelete tests, is left as it is.
            productDal = new DAL.ProductDataDal(_dbName);
            return productDal.Update(string.Format("[CategoryId]={0}", newId), string.Format("[CategoryId]={0}", oldId));
            
        }

        /// <summary>
        /// 移动商品类别
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="oldId"></param>
        /// <param name="newId"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool MoveProductCategory(Guid ManufacturersId, long oldId, long newId, out string strMsg)
        {
            // Replaces the DAL built in the constructor with one bound to _dbName, then calls the
            // move on it.
            categoryDal = new DAL.ProductCategoryDataDal(_dbName);
            return categoryDal.MoveProductCategory(ManufacturersId, oldId, newId, out strMsg);

        }

        /// <summary>
        /// 检查是否使用后删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long id)
        {
            // Deletes the category and every descendant, but only when no released product
            // references any of them.
            productDal = new DAL.ProductDataDal(_dbName);
            ReturnData rd = new ReturnData();
            bool flag = true;
            List<long> list = new List<long>();
            // All categories are loaded with no filter, so descendants are found in memory and
            // need no further queries.
            List<BraveRel.Model.ProductCategoryData> categoryList = this.GetModelList();
            // The target goes first, then its descendants in depth-first order. The same order is
            // handed to the delete call and returned in ReturnObj.
            list.Add(id);
            list.AddRange(GetChildId(id, categoryList));
            for (int i = 0; i < list.Count(); i++)
            {
                // Both sides are wrapped in commas so one id cannot match inside another. For id 7
                // and MultipleCategoryId "3,17,7", ",7," is searched in ",3,17,7," and found,
                // while ",7," does not match inside ",17,". Only products with [Release]=1 block
                // the delete. The loop stops at the first hit.
                if (productDal.Exists(string.Format("CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 AND [Release]=1", list[i])))
                {
                    flag = false;
                    break;
                }
            }
            if (!flag)
            {
                // When a category is in use, the method returns before any delete, and Result and
                // ReturnObj are not set here.
                rd.Message = "该商品类别或子类别正在使用，请先把类别下的商品移动到其他类别后再删除";
                return rd;
            }
            // The DAL deletes every id in the list at once.
            if (categoryDal.DeleteOwnAndChild(list))
            {
                rd.Result = true;
                rd.ReturnObj = list;
            }
            else
            {
                rd.Message = "删除失败，刷新重试";
            }
            return rd;
        }

        /// <summary>
        /// 检查子栏目
        /// </summary>
        private static List<long> GetChildId(long id, List<BraveRel.Model.ProductCategoryData> sourceList)
        {
            // Returns descendants only, never id itself, in pre-order. Example: if 1 has children
            // 2 and 3 and 2 has child 4, GetChildId(1) gives [2, 4, 3]. Parent links must form a
            // tree; a cycle would recurse without end.
            List<long> result = new List<long>();
            List<BraveRel.Model.ProductCategoryData> categoryList = sourceList.Where(a => a.Parent == id).ToList();
            for (int i = 0; i < categoryList.Count(); i++)
            {
                result.Add(categoryList[i].Id);
                result.AddRange(GetChildId(categoryList[i].Id, sourceList));
            }

            return result;
        }

        /// <summary>
        /// GetCategoryView
        /// </summary>
        /// <returns></returns>
        public DataTable GetCategoryView(string strWhere)
        {
            // Gives back the view rows as a DataTable. strWhere reaches the DAL unchanged.
            return categoryDal.GetListFromView(strWhere);
        }

        /// <summary>
        /// GetCategoryViewModeList
        /// </summary>
        /// <returns></returns>
        public List<BraveRel.Model.ProductCategoryData> GetListFromView(string strWhere)
        {
            // Maps the view rows to models. A null result from the helper becomes an empty list,
            // so callers never receive null.
            var items = DataTableHelper.DataTableToList<BraveRel.Model.ProductCategoryData>(categoryDal.GetListFromView(strWhere));
            return (items ?? new List<BraveRel.Model.ProductCategoryData>()).ToList();
        }

        /// <summary>
        /// GetCategoryViewModeList
        /// </summary>
        /// <returns></returns>
        public List<BraveRel.Model.ProductCategoryData> GetListFromView()
        {
            // Passes null as the filter to the DAL.
            return GetListFromView(null);
        }

        /// <summary>
        /// 添加多层级的商品类别
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool AddWithMultiLevel(List<BraveRel.Model.MultiLevelProductCategory> list)
        {
            // Passing null as the item means the DAL receives only the link rows.
            return categoryDal.AddWithMultiLevel(null,list);
        }

        /// <summary>
        /// 添加多层级的商品类别
        /// </summary>
        /// <param name="item"></param>
        /// <param name="agencyList"></param>
        /// <returns></returns>
        public bool AddWithMultiLevel(BraveRel.Model.ProductCategoryData item, List<BraveRel.Model.CustomerData> agencyList)
        {
            // Builds one link row per agency customer. Each row gets a new random id, points at
            // item.Id, copies item.OrderIndex and is released. An empty agencyList gives no rows.
            List<BraveRel.Model.MultiLevelProductCategory> catList = new List<BraveRel.Model.MultiLevelProductCategory>();
            for (int i = 0; i < agencyList.Count; i++)
            {
                BraveRel.Model.MultiLevelProductCategory mc = new BraveRel.Model.MultiLevelProductCategory()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuCategoryId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = item.OrderIndex,
                    Release = true
                };
                catList.Add(mc);
            }
            // An agency category also gets a link for its own CustomerId. Example: three agencies
            // with IsAgency true give four rows.
            if (item.IsAgency)
            {
                BraveRel.Model.MultiLevelProductCategory mcSelf = new BraveRel.Model.MultiLevelProductCategory()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuCategoryId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = item.OrderIndex,
                    Release = true
                };
                catList.Add(mcSelf);
            }
            // The category and its link rows go to the DAL together.
            return categoryDal.AddWithMultiLevel(item, catList);
        }

        /// <summary>
        /// Builds the same rows as the two-argument AddWithMultiLevel, but hands them to the DAL's
        /// bulk-copy insert.
        /// </summary>
        public bool AddWithMultiLevelBulkCopy(BraveRel.Model.ProductCategoryData item, List<BraveRel.Model.CustomerData> agencyList)
        {
            List<BraveRel.Model.MultiLevelProductCategory> catList = new List<BraveRel.Model.MultiLevelProductCategory>();
            for (int i = 0; i < agencyList.Count; i++)
            {
                BraveRel.Model.MultiLevelProductCategory mc = new BraveRel.Model.MultiLevelProductCategory()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuCategoryId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = item.OrderIndex,
                    Release = true
                };
                catList.Add(mc);
            }
            if (item.IsAgency)
            {
                BraveRel.Model.MultiLevelProductCategory mcSelf = new BraveRel.Model.MultiLevelProductCategory()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuCategoryId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = item.OrderIndex,
                    Release = true
                };
                catList.Add(mcSelf);
            }
            return categoryDal.AddWithMultiLevelBulkCopy(item, catList);

        }


        /// <summary>
        /// 添加多层级的商品类别
        /// </summary>
        /// <param name="item"></param>
        /// <param name="agencyList"></param>
        /// <returns></returns>
        public bool AddWithMultiLevel(BraveRel.Model.ProductCategoryData item, List<BraveRel.Model.CustomerData> agencyList,bool isPushAgency=true)
        {
            // Unlike the two-argument overload, this adds no self link for IsAgency and passes
            // null as the item, so only link rows reach the DAL. A call with two arguments binds
            // to the other overload in C#, so this one is reached only when the bool is given
            // explicitly.
            List<BraveRel.Model.MultiLevelProductCategory> catList = new List<BraveRel.Model.MultiLevelProductCategory>();
            for (int i = 0; i < agencyList.Count; i++)
            {
                BraveRel.Model.MultiLevelProductCategory mc = new BraveRel.Model.MultiLevelProductCategory()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuCategoryId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = item.OrderIndex,
                    Release = true
                };
                catList.Add(mc);
            }
            return categoryDal.AddWithMultiLevel(null, catList);
        }

        /// <summary>
        /// wheres reaches the DAL unchanged, and the DAL computes the maximum.
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            return categoryDal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// categoryId is a string and is passed to the DAL unchanged.
        /// </summary>
        public string GetMultipleCategoryName(string categoryId)
        {
            return categoryDal.GetMultipleCategoryName(categoryId);
        }

        /// <summary>
        /// Both id strings go to the DAL unchanged, and the DAL's result is returned.
        /// </summary>
        public bool CheckProductCategoryIds(string categoryIds, string productCategoryIds)
        {
            return categoryDal.CheckProductCategoryIds(categoryIds, productCategoryIds);
        }

        /// <summary>
        /// 根据ID集合得到所有第一级品类
        /// </summary>
        /// <param name="id">第一级品类Id</param>
        /// <returns></returns>
        public List<BraveRel.Model.ProductCategoryData> GetChild(long id)
        {
            // If the category has no children, the result is the category itself, or an empty list
            // if GetModel finds nothing. Otherwise it is the descendants only, without the
            // category. Example: a leaf 4 gives [4], while 1 with children 2 and 3 gives [2, 3].
            List<BraveRel.Model.ProductCategoryData> sourceList = GetModelList();
            if (sourceList.ToList().Where(a => a.Parent == id).ToList().Count == 0)
            {
                BraveRel.Model.ProductCategoryData item = GetModel(id);
                if (item == null)
                {
                    return new List<BraveRel.Model.ProductCategoryData>();
                }
                return new List<BraveRel.Model.ProductCategoryData> { item };
            }
            return GetChild(id, sourceList);
        }

        /// <summary>
        /// 检查子栏目
        /// </summary>
        /// <param name="id">第一级品类Id</param>
        /// <param name="sourceList">一级集合</param>
        /// <returns></returns>
        public List<BraveRel.Model.ProductCategoryData> GetChild(long id, List<BraveRel.Model.ProductCategoryData> sourceList)
        {
            // Pre-order walk like GetChildId, but it returns the models and leaves out id itself.
            List<BraveRel.Model.ProductCategoryData> newList = new List<BraveRel.Model.ProductCategoryData>();
            List<BraveRel.Model.ProductCategoryData> categoryList = sourceList.ToList().Where(a => a.Parent == id).ToList();
            for (int i = 0; i < categoryList.Count(); i++)
            {
                newList.Add(categoryList[i]);
                newList.AddRange(GetChild(categoryList[i].Id, sourceList));
            }

            return newList;
        }

        /// <summary>
        /// 检查父栏目
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sourceList"></param>
        /// <returns></returns>
        public List<BraveRel.Model.ProductCategoryData> GetParent(BraveRel.Model.ProductCategoryData item, List<BraveRel.Model.ProductCategoryData> sourceList)
        {
            // Returns item first, then its ancestors nearest first. Example: 4 with parent 2, 2
            // with parent 1, and 1 with parent 0 give [4, 2, 1].
            List<BraveRel.Model.ProductCategoryData> newList = new List<BraveRel.Model.ProductCategoryData>();
            newList.Add(item);
            // The climb stops when the parent is not in sourceList, such as Parent 0 or a parent
            // filtered out of the list.
            BraveRel.Model.ProductCategoryData categoryData = sourceList.Where(a => a.Id == item.Parent).FirstOrDefault();
            if (categoryData != null)
            {
                newList.AddRange(GetParent(categoryData, sourceList));
            }
            return newList;
        }



        /// <summary>
        /// 检查名称唯一性
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="parentId"></param>
        /// <param name="categoryId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool CheckCategoryName(Guid quarazoDataId, long parentId, long categoryId, string name)
        {
            //true表示查到重名
            bool flag = false;
            // Names are matched across the whole manufacturer, not per parent. Single quotes are
            // doubled so the name stays inside the SQL literal, and null is treated as an empty
            // name.
            var list = this.GetModelList(string.Format(" ManufacturersId='{0}' and Name='{1}'", quarazoDataId, (name ?? string.Empty).Replace("'", "''")));
            // A duplicate is reported only when some category has the name and none of the matches
            // is categoryId itself. Example: renaming 9 to a name held by 12 gives true. If 9 and
            // 12 both already hold the name, 9 is in the list, so the result is false.
            if (list != null && list.Count > 0 && list.Where(n => n.Id == categoryId).FirstOrDefault() == null)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 检查同层级名称唯一性
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="parentId"></param>
        /// <param name="categoryId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool CheckCategoryNameNew(Guid quarazoDataId, long parentId, long categoryId, string name)
        {
            try
            {
                // Counts categories with the same name under the same CustomerId and Parent. The
                // quarazoDataId argument is bound as CustomerId.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT count(1) FROM ProductCategoryData");
                strSql.Append(" WHERE ");
                strSql.Append(" CustomerId = @CustomerId  ");
                strSql.Append(" AND Parent = @Parent  ");
                strSql.Append(" AND Name = @Name  ");
                // When editing (categoryId > 0), the category itself is left out of the count. A
                // new category (0) is compared against all its siblings.
                if (categoryId > 0)
                {
                    strSql.Append(" AND Id <> @Id  ");
                }
                SqlParameter[] parameters ={
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,100),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
                parameters[0].Value = quarazoDataId;
                parameters[1].Value = parentId;
                parameters[2].Value = name;
                parameters[3].Value = categoryId;
                // The DAL's Exists result is returned as the duplicate flag.
                return categoryDal.Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // After the exception is handled, false is returned, which reads the same as "no
                // duplicate".
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取类别匹配集合的字符串
        /// </summary>
        /// <param name="id"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<BraveRel.Model.ProductCategoryData> GetChildList(long id, List<BraveRel.Model.ProductCategoryData> list)
        {
            //子栏目ID不在list集合中
            if (list.ToList().Where(a => a.Parent == id).ToList().Count == 0)
            {
                // Works like GetChild(id) but searches the given list and does not query. A leaf
                // gives itself, or empty if absent. A node with children gives its descendants
                // without itself, which is why callers add the node back.
                BraveRel.Model.ProductCategoryData subItem = list.ToList().Where(a => a.Id == id).FirstOrDefault();
                if (subItem == null)
                {
                    return new List<BraveRel.Model.ProductCategoryData>();
                }
                return new List<BraveRel.Model.ProductCategoryData> { subItem };
            }
            return GetChild(id, list);
        }

        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <param name="customerItem"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public string GetCategoryWhereIds(BraveRel.Model.CustomerData customerItem, string searchCategoryIds = "", List<BraveRel.Model.ProductCategoryData> list = null)
        {
            // Builds a SQL fragment starting with " and" that tests MultipleCategoryId. Lone
            // level-1 picks are ANDed together. Level-2 groups, each holding a pick and its
            // descendants ORed, are ORed with each other. Level-3 groups per parent, ORed inside,
            // are ANDed. Example with spacing simplified: picks 5 (level 1) and 30, 31 (level 3
            // under one parent) give "and (CHARINDEX(',5,',','+MultipleCategoryId+',')>0) and
            // ((CHARINDEX(',30,',','+MultipleCategoryId+',')>0 or CHARINDEX(',31,',','+MultipleCategoryId+',')>0))".
            // The result is empty when nothing matches or the customer is null.
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            // Holds the picked categories found in the loaded list. Ids with no match are dropped
            // without notice.
            List<BraveRel.Model.ProductCategoryData> subItemList = new List<BraveRel.Model.ProductCategoryData>();
            // Whenever customerItem is not null, the list is replaced by one loaded below, so the
            // list argument does not change the result.
            if (list == null)
            {
                list = new List<BraveRel.Model.ProductCategoryData>();
            }
            if (customerItem != null)
            {
                // When ManufacturersId differs from ParentId, categories come from the view
                // filtered by [CustomerId] = ParentId. Otherwise they come from the table by
                // [ManufacturersId] = ParentId. Both sets hold only released rows.
                if (customerItem.ManufacturersId != customerItem.ParentId)
                {
                    list = new ProductCategoryDataBll(_dbName).GetListFromView(string.Format("[CustomerId]='{0}' AND [Release]=1", customerItem.ParentId));
                }
                else
                {
                    list = new ProductCategoryDataBll(_dbName).GetModelList(string.Format("[ManufacturersId]='{0}' AND [Release]=1", customerItem.ParentId));
                }
            }
            else
            {
                return "";
            }

            BraveRel.Model.ProductCategoryData searchItem = null;
            //获取所有的搜索类别对象
            if (searchCategoryIds.Contains(','))
            {
                string[] ids = searchCategoryIds.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    if (!string.IsNullOrEmpty(ids[i]))
                    {
                        searchItem = list.Where(s => s.IdStr == ids[i].ToString()).FirstOrDefault();
                        if (searchItem != null)
                        {
                            subItemList.Add(searchItem);
                        }
                    }
                }
            }
            else
            {
                // A single id with no comma is matched whole. An empty string matches only a
                // category whose IdStr is empty.
                searchItem = list.Where(s => s.IdStr == searchCategoryIds).FirstOrDefault();
                if (searchItem != null)
                {
                    subItemList.Add(searchItem);
                }
            }

            //所有选择1级分类，不做任何限制
            List<BraveRel.Model.ProductCategoryData> levelList = new List<BraveRel.Model.ProductCategoryData>();
            //选择1级分类，但是为独立1级分类
            foreach (var item1 in subItemList.Where(s => s.LevelNum == 1).ToList())
            {
                // A level-1 pick stands alone only if none of its level-2 children is also picked.
                // Example: picks 1 and 10, with 10 a child of 1, drop 1 and let 10 filter. A
                // picked level-3 grandchild does not drop it here.
                if (!(subItemList.Where(s => s.LevelNum == 2).ToList().Where(s => s.Parent == item1.Id).ToList().Count > 0))
                {
                    levelList.Add(item1);
                }
            }
            //选择2级分类，但是为独立2级分类
            List<BraveRel.Model.ProductCategoryData> levelList2 = new List<BraveRel.Model.ProductCategoryData>();
            foreach (var item2 in subItemList.Where(s => s.LevelNum == 2).ToList())
            {
                // Likewise, a level-2 pick is kept only when none of its level-3 children is
                // picked.
                if (!(subItemList.Where(s => s.LevelNum == 3).ToList().Where(s => s.Parent == item2.Id).ToList().Count > 0))
                {
                    levelList2.Add(item2);
                }
            }

            string sql1 = string.Empty;
            //处理1级分类下级也在搜索范围内
            foreach (var item in levelList)
            {
                // Joins the standalone level-1 picks with "and". The first one opens the
                // parenthesis.
                if (!string.IsNullOrEmpty(sql1))
                {
                    sql1 += string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 and ", item.Id);
                }
                else
                {
                    sql1 = string.Format(" ( CHARINDEX(',{0},',','+MultipleCategoryId+',')>0  and", item.Id);
                }
            }
            if (!string.IsNullOrEmpty(sql1))
            {
                // Removes the trailing "and" joiner; no CHARINDEX clause contains "and". Example:
                // picks 5 and 6 give " and ( CHARINDEX(',5,',…)>0  and CHARINDEX(',6,',…)>0 )".
                sql1 = sql1.Remove(sql1.LastIndexOf("and"), 3);
                sql1 += ")";
                sql1 = " and" + sql1;
            }

            string sql2 = string.Empty;
            //循环2级分类
            foreach (var item in levelList2)
            {
                string sql = string.Empty;
                // Expands each standalone level-2 pick to its descendants and re-adds the pick
                // itself when GetChildList left it out. Example: 10 with children 11 and 12 gives
                // [11, 12, 10].
                List<BraveRel.Model.ProductCategoryData> subItemList1 = GetChildList(item.Id, list);
                if (subItemList1.Where(s => s.Id == item.Id).FirstOrDefault() == null)
                {
                    subItemList1.Add(item);
                }
                foreach (var item1 in subItemList1)
                {
                    if (!string.IsNullOrEmpty(sql))
                    {
                        sql += string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 or ", item1.Id);
                    }
                    else
                    {
                        sql = string.Format(" ( CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 or ", item1.Id);
                    }
                }
                if (!string.IsNullOrEmpty(sql))
                {
                    // LastIndexOf finds the trailing " or " joiner, which follows the last "or"
                    // inside "MultipleCategoryId", and removing 3 characters drops "or ".
                    sql = sql.Remove(sql.LastIndexOf("or"), 3);
                    sql += ")";
                    if (!string.IsNullOrEmpty(sql2.Trim()))
                    {
                        sql2 = sql2 + " or " + sql;
                    }
                    else
                    {
                        sql2 = sql2 + " and (" + sql;
                    }
                }

            }
            if (!string.IsNullOrEmpty(sql2))
            {
                sql2 += ")";
            }
            string sql3 = string.Empty;

            //循环3级分类
            foreach (var items in subItemList.Where(s => s.LevelNum == 3).ToList().GroupBy(x => x.Parent))
            {
                string sql = string.Empty;
                foreach (var item1 in items.OrderBy(a => a.Id))
                {

                    if (!string.IsNullOrEmpty(sql))
                    {
                        sql += string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 or ", item1.Id);
                    }
                    else
                    {
                        sql = string.Format(" ( CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 or ", item1.Id);
                    }
                }
                if (!string.IsNullOrEmpty(sql))
                {
                    // Only 2 characters are removed here, so a space is left before the closing
                    // parenthesis. The SQL is the same either way.
                    sql = sql.Remove(sql.LastIndexOf("or"), 2);
                    sql += ")";
                    if (!string.IsNullOrEmpty(sql3))
                    {
                        sql3 = sql3 + " and " + sql;
                    }
                    else
                    {
                        sql3 = sql3 + " and (" + sql;
                    }
                }
            }
            if (!string.IsNullOrEmpty(sql3))
            {
                sql3 += ")";
            }


            // Each non-empty part starts with " and", so the result can be appended to an existing
            // WHERE clause, and an empty result adds nothing.
            return sql1 + sql2 + sql3;
        }

        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <param name="customerItem"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public string GetCategoryWhereAndProCategoryIds(BraveRel.Model.CustomerData customerItem, string searchCategoryIds = "", List<BraveRel.Model.ProductCategoryData> list = null)
        {
            // Uses the same pick selection as GetCategoryWhereIds, but returns ids only. Groups
            // are separated by '&' and the ids within a group by ','. The categories are loaded
            // through this instance rather than a new one.
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            List<BraveRel.Model.ProductCategoryData> subItemList = new List<BraveRel.Model.ProductCategoryData>();
            if (list == null)
            {
                list = new List<BraveRel.Model.ProductCategoryData>();
            }
            // The list argument is replaced here as well, and a null customer gives an empty
            // string.
            if (customerItem != null)
            {
                if (customerItem.ManufacturersId != customerItem.ParentId)
                {
                    list = GetListFromView(string.Format("[CustomerId]='{0}' AND [Release]=1", customerItem.ParentId));
                }
                else
                {
                    list = GetModelList(string.Format("[ManufacturersId]='{0}' AND [Release]=1", customerItem.ParentId));
                }

            }
            else
            {
                return "";
            }

            BraveRel.Model.ProductCategoryData searchItem = null;
            //获取所有的搜索类别对象
            if (searchCategoryIds.Contains(','))
            {
                string[] ids = searchCategoryIds.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    if (!string.IsNullOrEmpty(ids[i]))
                    {
                        searchItem = list.Where(s => s.IdStr == ids[i].ToString()).FirstOrDefault();
                        if (searchItem != null)
                        {
                            subItemList.Add(searchItem);
                        }
                    }
                }
            }
            else
            {
                searchItem = list.Where(s => s.IdStr == searchCategoryIds).FirstOrDefault();
                if (searchItem != null)
                {
                    subItemList.Add(searchItem);
                }
            }

            //所有选择1级分类，不做任何限制
            List<BraveRel.Model.ProductCategoryData> levelList = new List<BraveRel.Model.ProductCategoryData>();
            //选择1级分类，但是为独立1级分类
            foreach (var item1 in subItemList.Where(s => s.LevelNum == 1).ToList())
            {
                // A level-1 pick is also dropped when a picked level-3 category sits under one of
                // its level-2 children in the loaded list. Example: picks 1 and 30, where 30's
                // parent 10 is a child of 1, drop 1.
                bool flag = subItemList.Where(s => s.LevelNum == 2).ToList().Where(s => s.Parent == item1.Id).ToList().Count > 0;
                if (!flag)
                {
                    List<BraveRel.Model.ProductCategoryData> itemSecondCateList = subItemList.FindAll(s => s.LevelNum == 3);
                    if (itemSecondCateList.Count > 0)
                    {
                        List<long> itemSecondCateIdList = list.Where(x => x.LevelNum == 2 && x.Parent == item1.Id).Select(s => s.Id).ToList();
                        flag = itemSecondCateList.Where(x => itemSecondCateIdList.Contains(x.Parent)).ToList().Count > 0;
                    }
                }
                if (!flag)
                {
                    levelList.Add(item1);
                }
            }
            //选择2级分类，但是为独立2级分类
            List<BraveRel.Model.ProductCategoryData> levelList2 = new List<BraveRel.Model.ProductCategoryData>();
            List<BraveRel.Model.ProductCategoryData> levelList3 = new List<BraveRel.Model.ProductCategoryData>();
            foreach (var item2 in subItemList.Where(s => s.LevelNum == 2).ToList())
            {
                if (!(subItemList.Where(s => s.LevelNum == 3).ToList().Where(s => s.Parent == item2.Id).ToList().Count > 0))
                {
                    levelList2.Add(item2);
                    // Keeps one standalone level-2 pick for each distinct parent. It is used only
                    // to key the grouping below, so picks under the same parent form one group.
                    if (!levelList3.Exists(x => x.Parent == item2.Parent))
                        levelList3.Add(item2);
                }
            }

            string sql1 = string.Empty;
            //处理1级分类下级也在搜索范围内
            foreach (var item in levelList)
            {
                if (!string.IsNullOrEmpty(sql1))
                {
                    sql1 += string.Format("{0}&", item.Id);
                }
                else
                {
                    sql1 = string.Format("{0}&", item.Id);
                }
            }
            if (!string.IsNullOrEmpty(sql1))
            {
                sql1 = sql1.Remove(sql1.LastIndexOf("&"), 1);
                sql1 = "&" + sql1;
            }

            string sql2 = string.Empty;
            //循环2级分类
            foreach (var item in levelList3)
            {
                string sql = string.Empty;
                // Gathers every standalone level-2 pick that shares the representative's parent.
                List<BraveRel.Model.ProductCategoryData> subItemList1 = levelList2.Where(s => s.Parent == item.Parent).ToList();

                foreach (var item1 in subItemList1)
                {
                    string sql1_L2 = string.Empty;
                    //获取所有的子类别集合
                    List<BraveRel.Model.ProductCategoryData> subItemList1_Child = GetChildList(item1.Id, list);
                    //判断二级类别是否已经存在到集合
                    if (subItemList1_Child.Where(s => s.Id == item1.Id).FirstOrDefault() == null)
                    {
                        // The pick is added after its descendants when GetChildList returned only
                        // the children.
                        subItemList1_Child.Add(item1);
                    }
                    foreach (var item1_1 in subItemList1_Child)
                    {
                        if (!string.IsNullOrEmpty(sql1_L2))
                        {
                            sql1_L2 += string.Format("{0},", item1_1.Id);
                        }
                        else
                        {
                            sql1_L2 = string.Format("{0},", item1_1.Id);
                        }
                    }
                    if (!string.IsNullOrEmpty(sql1_L2))
                    {
                        sql1_L2 = sql1_L2.Remove(sql1_L2.LastIndexOf(","), 1);
                        if (!string.IsNullOrEmpty(sql.Trim()))
                        {
                            // Within one parent, each pick's expanded ids are joined by ','. The
                            // first gets a leading '&'. Example: 10 with children 11 and 12, plus
                            // leaf 20, give "&11,12,10,20".
                            sql = sql + "," + sql1_L2;
                        }
                        else
                        {
                            sql = sql + "&" + sql1_L2;
                        }
                    }
                }


                if (!string.IsNullOrEmpty(sql))
                {
                    sql2 += sql;
                }
            }

            string sql3 = string.Empty;

            //循环3级分类
            foreach (var items in subItemList.Where(s => s.LevelNum == 3).ToList().GroupBy(x => x.Parent))
            {
                string sql = string.Empty;
                foreach (var item1 in items.OrderBy(a => a.Id))
                {

                    if (!string.IsNullOrEmpty(sql))
                    {
                        sql += string.Format("{0},", item1.Id);
                    }
                    else
                    {
                        sql = string.Format("{0},", item1.Id);
                    }
                }
                if (!string.IsNullOrEmpty(sql))
                {
                    sql = sql.Remove(sql.LastIndexOf(","), 1);
                    // Each level-3 group, sorted by id, becomes "&30,31".
                    sql3 = sql3 + "&" + sql;
                }
            }


            var strWhere = sql1 + sql2 + sql3;
            if (!string.IsNullOrEmpty(strWhere))
            {
                // Removes only the first '&', so a non-empty result starts with an id. Example:
                // "&5&11,12,10&30,31" becomes "5&11,12,10&30,31".
                strWhere = strWhere.Remove(strWhere.IndexOf("&"), 1);
            }

            return strWhere;
        }

        /// <summary>
        /// 获取品类级别
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="categoryList"></param>
        /// <returns></returns>
        public int GetRoot(Guid quarazoDataId, IList<BraveRel.Model.ProductCategoryData> categoryList)
        {
            // Only released categories are searched, so a category with an unreleased ancestor
            // gets an empty root. The items in categoryList are changed in place, and the return
            // value is always 0.
            List<BraveRel.Model.ProductCategoryData> sourceList = this.GetModelList("Release=1");
            foreach (BraveRel.Model.ProductCategoryData item in categoryList)
            {
                // GetRootId returns a new empty model when nothing is found, so RootId and
                // RootName then take that model's default values.
                BraveRel.Model.ProductCategoryData temp = GetRootId(item.Id, sourceList);
                //更新类别对象的根节点
                item.RootId = temp.Id;
                item.RootName = temp.Name;
            }
            return 0;
        }


        /// <summary>
        /// 获取rootId
        /// </summary>
        /// <param name="targetId"></param>
        /// <param name="sourceList"></param>
        /// <returns></returns>
        private BraveRel.Model.ProductCategoryData GetRootId(long targetId, List<BraveRel.Model.ProductCategoryData> sourceList)
        {

            // Climbs the Parent links until Parent is 0. Example: 4 with parent 2, 2 with parent
            // 1, and 1 with parent 0 return category 1. If any step is missing from sourceList, a
            // new empty ProductCategoryData is returned.
            BraveRel.Model.ProductCategoryData temp = sourceList.FirstOrDefault(p => p.Id == targetId);
            if (temp == null)
            {
                return new BraveRel.Model.ProductCategoryData();
            }
            if (temp.Parent == 0)
            {
                return temp;
            }
            else
            {
                return GetRootId(temp.Parent, sourceList);
            }
        }

    }
}
