/*
 * Reads, reorders, pages, saves, checks and deletes competitor spec items by passing calls to the
 * spec DAL and to base-class members such as GetModel, GetModelList and Delete. CheckCustomSpecUse
 * and DeleteSpecCategory both branch on whether the item is top-level: for a top-level spec its
 * children decide the outcome, for a child only the item itself does. GetPageList and
 * SaveSpecAndUpdateValue replace the shared specCategoryDal field with a new DAL bound to _dbName,
 * and every later call on this instance uses that replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// Business rules for competitor spec items. An item with Parent 0 is a top-level spec, and its
    /// children are the selectable values.
    /// </summary>
    public class CompetingGoodsSpecBll : CompetingGoodsSpec
    {
        private string _dbName;
        private BraveRel.DAL.CompetingGoodsSpecDal specCategoryDal;

        /// <summary>
        /// Set only inside DeleteSpecCategory, each time it runs.
        /// </summary>
        private CompetingGoodsSpecData specDataBll;

        private ProductSpecName specNameBll;
        public CompetingGoodsSpecBll()
        {
            _dbName = "";
            specCategoryDal = new BraveRel.DAL.CompetingGoodsSpecDal();
        }

        public CompetingGoodsSpecBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            specCategoryDal = new BraveRel.DAL.CompetingGoodsSpecDal(dbName);
        }

        public int GetOrderIndexMax(string wheres)
        {
            return specCategoryDal.GetOrderIndexMax(wheres);
        }
        /// <summary>
        /// A null table from the DAL yields an empty list, so callers never get null.
        /// </summary>
        public List<Model.CompetingGoodsSpecData> GetListFromView(string strWhere, string strOrder)
        {
            var result = new List<Model.CompetingGoodsSpecData>();
            var dt = specCategoryDal.GetListFromView(strWhere, strOrder);
            if (dt != null)
            {
                result = DataTableHelper.DataTableToList<Model.CompetingGoodsSpecData>(dt).ToList();
            }
            return result;
        }

        public bool ModifiySort(long id, long otherId, string datatype, bool isAsc)
        {
            return specCategoryDal.ModifiySort(id, otherId, datatype, isAsc);
        }

        /// <summary>
        /// 验证商家自定义属性项是否被产品使用，包括子项
        /// </summary>
        public bool CheckCustomSpecUse(long categoryId, string specIds)
        {
            var categoryBll = this;
            var specDataBll = new CompetingGoodsRecordsBll();
            var specValueBll = new CompetingGoodsSpecRecords(_dbName);
            bool result = false;
            // A categoryId of zero or less skips every lookup and returns false.
            if (categoryId > 0)
            {
                var model = categoryBll.GetModel(categoryId);
                if (model == null)
                {
                    return false;
                }
                // A top-level spec counts as in use as soon as it has one child item, whether or
                // not any record uses that child.
                if (model.Parent == 0)
                {
                    var list = categoryBll.GetModelList(string.Format(" Parent={0} ", categoryId));
                    return list.Count() > 0;
                }
                // The Exists subquery ignores spec rows whose owning record row no longer exists.
                var sql = string.Format("select * from CompetingGoodsSpecRecords a where ParentId ={0} AND SpecId = {1} and Exists(select * from CompetingGoodsRecords b where a.RecordId= b.Id)", model.Parent, model.Id);
                // A child spec counts as in use when a spec record row has ParentId equal to the
                // child's Parent and SpecId equal to its Id; for child 12 under parent 5, rows
                // with ParentId 5 and SpecId 12 match.
                return specValueBll.ExistsSql(sql);
            }
            return result;
        }
        
        /// <summary>
        /// 删除类目，删除父类目时一并删除其子类目
        /// </summary>
        /// <param name="categoryItem">目标类目Model</param>
        public ReturnData DeleteSpecCategory(Model.CompetingGoodsSpec categoryItem, out List<Model.CompetingGoodsSpecData> delSpecList)
        {
            // An out parameter must be assigned before the method returns, so it is set first,
            // ahead of anything that can throw.
            delSpecList = new List<Model.CompetingGoodsSpecData>();
            specDataBll = new CompetingGoodsSpecData(_dbName);
            specNameBll = new ProductSpecName(_dbName);
            // Result starts false with the failure text, which stays when an exception is caught
            // or a delete returns false.
            var result = new ReturnData() { Result = false, Message = "删除失败," };
            try
            {
                string term = "";
                if (categoryItem.Parent == 0)//若删除的时父类目，把子类目的相关内容全部删除
                {
                    // With no children, result2 stays true, so the parent delete still runs.
                    bool result2 = true;

                    // Children are found by Parent equal to the target's Id and deleted before the
                    // parent. result2 takes each Delete's outcome in turn, so after the loop it
                    // holds the last child's result, and the parent is deleted only when that is
                    // true.
                    var childCategorys = GetModelList(string.Format("Parent={0}", categoryItem.Id));
                    foreach (var item in childCategorys)
                    {
                        result2= Delete(item.Id);
                    }
                    if (result2)
                    {
                        result.Result = Delete(categoryItem.Id);
                        if(result.Result){
                            result.Message="删除成功";
                        }
                    }
                    else
                    {
                        result.Message += term;
                    }
                }
                else
                {
                    // A child item is deleted on its own; its parent and siblings are left in
                    // place.
                    result.Result = Delete(categoryItem.Id);
                    if (result.Result)
                    {
                        result.Message = "删除成功";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is handed to the shared handler and not rethrown, so the caller
                // still receives a ReturnData.
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        public List<CompetingGoodsSpecModel> GetPageList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            specCategoryDal = new BraveRel.DAL.CompetingGoodsSpecDal(_dbName);
            return DataTableHelper.DataTableToList<CompetingGoodsSpecModel>(specCategoryDal.GetPageList(strWhere, orderBy, pageSize, pageIndex, out Counts)).ToList();
        }

        public bool SaveSpecAndUpdateValue(Model.CompetingGoodsSpec model)
        {
            specCategoryDal = new DAL.CompetingGoodsSpecDal(_dbName);
            return specCategoryDal.SaveSpecAndUpdateValue(model);
        }
    }
}
