/*
 * Business layer for a tree of competing-goods categories, where each row points to its parent
 * through Parent and a Parent of 0 marks a root. Most public methods pass straight through to the
 * CompetingGoodsCategoryDataDal held in categoryDal. The tree helpers work in memory on a list the
 * caller supplies and follow Parent links recursively: GetChildId and GetChild walk down, and
 * GetParent and GetRootId walk up. CheckAndDelete combines these steps. It loads the category
 * list, gathers the target and all its descendants, refuses if any released goods record uses one
 * of them, and otherwise deletes the whole set in one DAL call.
 */
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.BLL
{
    public class CompetingGoodsCategoryDataBll : CompetingGoodsCategoryData
    {
        /// <summary>
        /// Database name given to the constructor, kept so DAL objects built later target the same
        /// database; the parameterless constructor sets it to an empty string.
        /// </summary>
        private string _dbName;

        /// <summary>
        /// Data-access object that nearly every method here delegates to; MoveProductCategory
        /// replaces it with a new instance.
        /// </summary>
        private BraveRel.DAL.CompetingGoodsCategoryDataDal categoryDal;

        public CompetingGoodsCategoryDataBll()
        {
            _dbName = "";
            categoryDal = new BraveRel.DAL.CompetingGoodsCategoryDataDal();
        }
        /// <summary>
        /// Passes dbName to the base class as well, so inherited members such as GetModelList and
        /// categoryDal work against the same database.
        /// </summary>
        public CompetingGoodsCategoryDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            categoryDal = new BraveRel.DAL.CompetingGoodsCategoryDataDal(dbName);
        }

        /// <summary>
        /// 修改分类顺序
        /// </summary>
        public bool UpdateSort(long id)
        {
            return categoryDal.UpdateSort(id);
        }
        /// <summary>
        /// 修改排序
        /// </summary>
        public bool ModifiedSort(long id, bool isAsc, System.Guid QuarazoDataId)
        {
            return categoryDal.ModifiedSort(id, isAsc, QuarazoDataId);
        }
        
        /// <summary>
        /// 初始化分类顺序
        /// </summary>
        public bool InitiSort(System.Guid ManufacturersId, System.Guid CustomerId, bool IsAgency, out string strMsg)
        {
            return categoryDal.InitiSort(ManufacturersId, CustomerId, IsAgency, out strMsg);
        }
       
        /// <summary>
        /// 移动商品分类
        /// </summary>
        public bool MoveProductCategory(System.Guid ManufacturersId, long oldId, long newId, out string strMsg)
        {
            // Builds a new DAL for _dbName and stores it in the field, so later calls on this
            // instance also use the new object.
            categoryDal = new BraveRel.DAL.CompetingGoodsCategoryDataDal(_dbName);
            return categoryDal.MoveProductCategory(ManufacturersId, oldId, newId, out strMsg);
        }
        
        /// <summary>
        /// Returns a ReturnData whose Result is true and whose ReturnObj holds the deleted ids when
        /// the delete succeeds; otherwise Result is not set and Message gives the reason.
        /// </summary>
        public ReturnData CheckAndDelete(long id)
        {
            DAL.CompetingGoodsRecords competingGoodsRecordsDal = new DAL.CompetingGoodsRecords(_dbName);
            var data = new ReturnData();
            //检查是否存在已启用的商品
            var canDelete = true;
            var childIds = new List<long>();
            // Loads the category list once so the recursive GetChildId searches memory instead of
            // querying once per level.
            var allSource = GetModelList();
            // The target id goes first so it is checked and deleted along with its descendants;
            // for example, id 5 with children 7 and 8, where 7 has child 9, gives [5, 7, 9, 8].
            childIds.Add(id);
            childIds.AddRange(GetChildId(id, allSource));
            for (var i = 0; i < childIds.Count(); i++)
            {
                // Builds a condition such as CategoryId=7 AND [Release]=1; one released record
                // under any collected id blocks the whole delete, and the loop stops at the first
                // match.
                if (competingGoodsRecordsDal.Exists(string.Format("CategoryId={0} AND [Release]=1",childIds[i])))
                {
                    canDelete = false;
                    break;
                }
            }
            if (!canDelete)
            {
                data.Message = "该商品类别或子类别正在使用，无法删除";
                return data;
            }
            // The full id list goes to a single DAL call, so the target and its descendants are
            // removed together.
            var isDel = categoryDal.DeleteOwnAndChild(childIds);
            if (isDel)
            {
                data.Result = true;
                data.ReturnObj = childIds;
            }
            else
            {
                data.Message = "删除失败，刷新重试";
            }
            return data;
        }
         //查询所有子级Id
        private static List<long> GetChildId(long id, List<Model.CompetingGoodsCategoryData> sourceList)
        {
            var result = new List<long>();
            var childrens = sourceList.Where(a => a.Parent == id).ToList();
            for (var i = 0; i < childrens.Count(); i++) {
                result.Add(childrens[i].Id);
                result.AddRange(GetChildId(childrens[i].Id, sourceList));
            }
            return result;
        }

        /// <summary>
        /// 获取分类列表（商品分类视图）
        /// </summary>
        public List<Model.CompetingGoodsCategoryData> GetListFromView(string strWhere)
        {
            // Converts the DataTable from the view query into models; if the helper returns null,
            // an empty list is returned so callers never receive null.
            var modelList = DataTableHelper.DataTableToList<Model.CompetingGoodsCategoryData>(categoryDal.GetListFromView(strWhere));
            return (modelList ?? new List<Model.CompetingGoodsCategoryData>()).ToList();
        }
      
        /// <summary> 
        /// 增加商品分类，多级分类，且保存多级分类关联关系（新增对象）
        /// </summary>
        public bool AddWithMultiLevel(Model.CompetingGoodsCategoryData item, List<Model.CustomerData> agencyList)
        {
            // Builds one link per entry in agencyList, each with a new id, the category's Id and
            // OrderIndex, and Release set to true; for example, two agencies plus IsAgency true
            // give three links.
            var productCategories = new List<Model.MultiLevelProductCategory>();
            for (int i = 0; i < agencyList.Count(); i++ )
            {
                Model.MultiLevelProductCategory productCategory = new Model.MultiLevelProductCategory()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuCategoryId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = item.OrderIndex,
                    Release = true,
                };
                productCategories.Add(productCategory);
            }
            // The extra link for item.CustomerId is not checked against agencyList, so a customer
            // already in that list gets a second link.
            if (item.IsAgency)
            {
                Model.MultiLevelProductCategory productCategory = new Model.MultiLevelProductCategory()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuCategoryId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = item.OrderIndex,
                    Release = true,
                };
                productCategories.Add(productCategory);   
            }
            // The category and all of its links go to the DAL in one call, which returns whether
            // the save worked.
            return categoryDal.AddWithMultiLevel(item, productCategories);
        }


        /// <summary>
        /// The where text is passed to the DAL unchanged.
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            return categoryDal.GetOrderIndexMax(wheres);
        }


        /// <summary> 
        /// 查询所有子级
        /// </summary>
        public List<BraveRel.Model.CompetingGoodsCategoryData> GetChild(long id, List<BraveRel.Model.CompetingGoodsCategoryData> sourceList)
        {
            // Same depth-first order as GetChildId, but it returns the models; the category with
            // the given id is not included, and a leaf gives an empty list.
            var result = new List<BraveRel.Model.CompetingGoodsCategoryData>();
            var childrens = sourceList.Where(a => a.Parent == id).ToList();
            for (var i = 0; i < childrens.Count(); i++)
            {
                result.Add(childrens[i]);
                result.AddRange(GetChild(childrens[i].Id, sourceList));
            }
            return result;
        }

        /// <summary>
        /// 查询所有父级（含自己）
        /// </summary>
        public List<BraveRel.Model.CompetingGoodsCategoryData> GetParent(BraveRel.Model.CompetingGoodsCategoryData item, List<BraveRel.Model.CompetingGoodsCategoryData> sourceList)
        {
            // Returns item first, then each ancestor in turn; for example, C(Parent=B),
            // B(Parent=A), A(Parent=0) gives [C, B, A]. The walk stops when no item's Id equals
            // the current Parent, so a root ends it as long as no item has Id 0.
            var result = new List<BraveRel.Model.CompetingGoodsCategoryData>();
            result.Add(item);
            var parents = sourceList.Where(a => a.Id == item.Parent).FirstOrDefault();
            if (parents != null)
            {
                result.AddRange(GetParent(parents, sourceList));
            }
            return result;
        }
        /// <summary>
        /// 查询所有子级，无子级时返回自己
        /// </summary>
        public List<BraveRel.Model.CompetingGoodsCategoryData> GetChildList(long id, List<Model.CompetingGoodsCategoryData> list)
        {
            // A leaf gives a list holding only itself, and an id that is neither in the list nor a
            // parent gives an empty list; otherwise the descendants come from GetChild, without
            // the item itself.
            if (list.Where(a => a.Parent == id).ToList().Count == 0)
            {
                var catItem = list.Where(a => a.Id == id).FirstOrDefault();
                if (catItem == null)
                {
                    return new List<Model.CompetingGoodsCategoryData>();
                }
                var result = new List<Model.CompetingGoodsCategoryData>();
                result.Add(catItem);
                return result;
            }
            else
            {
                return this.GetChild(id, list);
            }
        }
        /// <summary>
        /// 找到model的顶级父类
        /// </summary>
        private Model.CompetingGoodsCategoryData GetRootId(long targetId, List<Model.CompetingGoodsCategoryData> sourceList)
        {
            // Climbs the tree until an item has Parent 0; if any id along the way is missing from
            // sourceList, a new blank model is returned instead of null.
            var model = sourceList.FirstOrDefault(p => p.Id == targetId);
            if (model == null)
            {
                return new Model.CompetingGoodsCategoryData();
            }
            if (model.Parent == 0)
            {
                return model;
            }
            return GetRootId(model.Parent, sourceList);
        }
    }
}
