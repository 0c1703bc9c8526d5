/*
 * Saves a product attribute template together with its categories and attribute values, and
 * deletes a template through a stored procedure. SaveTemplate first validates the edited tree.
 * Inside one SQL transaction it then writes the template row, adds, updates or deletes categories,
 * and adds, updates or deletes attribute values, matching the edited tree against the pre-edit
 * tree by Id. The helpers for categories, values and product attributions are built from the same
 * database key and each receives the shared transaction. A failed step rolls back the whole save
 * and returns a ReturnData whose Message names that step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:产品属性模板
    /// </summary>
    public class ProductAttributionTemplateDal : ProductAttributionTemplate
    {
        /// <summary>
        /// Database key handed to the helpers in SaveTemplate; it stays empty when the
        /// parameterless constructor is used.
        /// </summary>
        private string _dbName = "";
        /// <summary>
        /// These three helpers are created anew from _dbName at each SaveTemplate call, not in the
        /// constructors.
        /// </summary>
        private ProductAttributionCategory proattrcategoryDal;
        private ProductAttributionValue proattrvalueDal;
        private ProductAttributionDal proattrDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductAttributionTemplateDal()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbkey"></param>
        public ProductAttributionTemplateDal(string dbkey)
            :base(dbkey)
        {
            // Kept so SaveTemplate can open its helpers with the same key that was passed to the
            // base class.
            _dbName = dbkey;
        }

        /// <summary>
        /// 编辑模版
        /// </summary>
        /// <param name="quarazoDataId">用户主营行业编号</param>
        /// <param name="templateItem">编辑后模版数据</param>
        /// <param name="oldtemplateItem">编辑前模版数据</param>
        /// <returns></returns>
        public ReturnData SaveTemplate(Guid quarazoDataId, BraveRel.Model.ProductAttributionTemplate templateItem, BraveRel.Model.ProductAttributionTemplate oldtemplateItem)
        {
            // Starts as a failure; only a full commit sets Result to true, so every early return
            // and the exception path report failure.
            ReturnData result = new ReturnData() { Result = false, Message = "保存模版失败" };

            #region 数据验证
            // The template needs a name and at least one category, so an empty category list is
            // rejected rather than treated as removing all categories.
            if (templateItem == null || string.IsNullOrWhiteSpace(templateItem.TemplateName) || templateItem.AttributionCategoryList == null || templateItem.AttributionCategoryList.Count <= 0)
            {
                result.Message = "模版数据不完整";
                return result;
            }
            foreach (var item in templateItem.AttributionCategoryList)
            {
                if (item == null || string.IsNullOrWhiteSpace(item.CategoryName))
                {
                    result.Message = "模版属性分类数据不完整";
                    return result;
                }
                // A category with no value list is allowed; it simply contributes no attribute
                // values to the value passes below.
                if (item.AttributionValueList == null)
                {
                    continue;
                }
                foreach (var items in item.AttributionValueList)
                {
                    if (items == null || string.IsNullOrWhiteSpace(items.AttributionName))
                    {
                        result.Message = "模版属性数据不完整";
                        return result;
                    }
                }
            }
            #endregion

            proattrcategoryDal = new ProductAttributionCategory(_dbName);
            proattrvalueDal = new ProductAttributionValue(_dbName);
            proattrDal = new ProductAttributionDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // An Id of zero or less marks a new template, which gets a generated Id
                        // before insertion; any other Id updates the existing row.
                        if (templateItem.Id <= 0)
                        {
                            templateItem.Id = GetRandomId.CreateModelId();
                            if (!Add(templateItem, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                result.Message = "保存模版失败";
                                return result;
                            }
                        }
                        else
                        {
                            if (!Update(templateItem, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                result.Message = "保存模版失败";
                                return result;
                            }
                        }

                        #region 保存模版属性分类数据
                        // A missing old template or old category list is treated as empty, so
                        // every submitted category is then inserted as new.
                        var oldCategoryItem = oldtemplateItem != null ? oldtemplateItem.AttributionCategoryList : new List<BraveRel.Model.ProductAttributionCategory>();
                        if (oldCategoryItem == null)
                        {
                            oldCategoryItem = new List<BraveRel.Model.ProductAttributionCategory>();
                        }

                        //新增的模版分类数据
                        var addCategoryItem = from category in templateItem.AttributionCategoryList
                                              join oldcategory in oldCategoryItem
                                              on category.Id equals oldcategory.Id into emptycategory
                                              from a in emptycategory.DefaultIfEmpty()
                                              select new { Category = category, OldCategory = a };

                        // The join is a left outer join by Id, and items with no old match are
                        // new. Example: submitted Ids {5, 0} against old Ids {5, 7} gives 0 added,
                        // 5 updated, and 7 deleted by the pass below. The query is deferred, so
                        // each loop reruns it against the Ids as they are at that moment,
                        // including Ids generated here.
                        foreach (var item in addCategoryItem.Where(c => c.OldCategory == null))
                        {
                            item.Category.Id = GetRandomId.CreateModelId();
                            if (!proattrcategoryDal.Add(item.Category, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                result.Message = "新增模版属性分类失败";
                                return result;
                            }
                        }

                        //更新的模版分类数据
                        foreach (var item in addCategoryItem.Where(c => c.OldCategory != null))
                        {
                            // Categories whose Id also appears in the old list are rewritten in
                            // full.
                            if (!proattrcategoryDal.Update(item.Category, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                result.Message = "更新模版属性分类失败";
                                return result;
                            }
                        }

                        //删除的模型属性分类数据
                        var deleteCategoryItem = from oldcategory in oldCategoryItem
                                                 join category in templateItem.AttributionCategoryList
                                                 on oldcategory.Id equals category.Id into emptycategory
                                                 from a in emptycategory.DefaultIfEmpty()
                                                 select new { OldCategory = oldcategory, Category = a };

                        // This reverse outer join selects old categories with no submitted
                        // counterpart, and those are deleted. New categories already carry their
                        // generated Ids when this runs.
                        foreach (var item in deleteCategoryItem.Where(c => c.Category == null))
                        {
                            if (!proattrcategoryDal.Delete(item.OldCategory.Id, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                result.Message = "删除模版属性分类失败";
                                return result;
                            }
                        }
                        #endregion

                        #region 保存模版属性数据
                        // Values from all categories of each tree are flattened into one list, so
                        // they are matched by Id regardless of which category holds them; a value
                        // moved to another category is updated, not deleted and re-added.
                        List<BraveRel.Model.ProductAttributionValue> addAttrValueItem = new List<BraveRel.Model.ProductAttributionValue>();
                        List<BraveRel.Model.ProductAttributionValue> oldAttrValueItem = new List<BraveRel.Model.ProductAttributionValue>();

                        //取得新增和修改的属性数据
                        foreach (var item in templateItem.AttributionCategoryList)
                        {
                            if (item != null && item.AttributionValueList != null)
                            {
                                foreach (var items in item.AttributionValueList)
                                {
                                    if (items != null)
                                    {
                                        addAttrValueItem.Add(items);
                                    }
                                }
                            }
                        }
                        //获取修改前的属性数据
                        if (oldtemplateItem != null && oldtemplateItem.AttributionCategoryList != null)
                        {
                            foreach (var item in oldtemplateItem.AttributionCategoryList)
                            {
                                if (item != null && item.AttributionValueList != null)
                                {
                                    foreach (var items in item.AttributionValueList)
                                    {
                                        if (items != null)
                                        {
                                            oldAttrValueItem.Add(items);
                                        }
                                    }
                                }
                            }
                        }

                        //新增的模版属性
                        var addAttrValue = from attrvalue in addAttrValueItem
                                           join oldattrvalue in oldAttrValueItem
                                           on attrvalue.Id equals oldattrvalue.Id into emptyattrvalue
                                           from a in emptyattrvalue.DefaultIfEmpty()
                                           select new { AttrValue = attrvalue, OldAttrValue = a };

                        // Same add rule as for categories: a value whose Id has no old match gets
                        // a generated Id and is inserted.
                        foreach (var item in addAttrValue.Where(aa => aa.OldAttrValue == null))
                        {
                            item.AttrValue.Id = GetRandomId.CreateModelId();
                            if (!proattrvalueDal.Add(item.AttrValue, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                result.Message = "新增模版属性失败";
                                return result;
                            }
                        }

                        //更新的模版属性
                        foreach (var item in addAttrValue.Where(aa => aa.OldAttrValue != null))
                        {
                            if (!proattrvalueDal.Update(item.AttrValue, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                result.Message = "更新模版属性失败";
                                return result;
                            }
                        }

                        //删除的模型属性
                        var deleteAttrValue = from oldattrvalue in oldAttrValueItem
                                              join attrvalue in addAttrValueItem
                                              on oldattrvalue.Id equals attrvalue.Id into emptyattrvalue
                                              from a in emptyattrvalue.DefaultIfEmpty()
                                              select new { AttrValue = a, OldAttrValue = oldattrvalue };

                        // Old values missing from the submitted tree are deleted.
                        foreach (var item in deleteAttrValue.Where(c => c.AttrValue == null))
                        {
                            if (!proattrvalueDal.Delete(item.OldAttrValue.Id, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                result.Message = "删除模版属性失败";
                                return result;
                            }
                            // Also removes product-attribution rows whose AttributionId equals the
                            // deleted value's Id, inside the same transaction; only an exception
                            // from this call aborts the save.
                            proattrDal.DeleteByWhere(string.Format("AttributionId={0}", item.OldAttrValue.Id), trans);//删除商品属性跟属性属性的关系
                        }
                        #endregion

                        // Commit happens only after the template, category and value passes have
                        // all succeeded.
                        trans.Commit();
                        result.Result = true;
                    }
                    catch (Exception ex)
                    {
                        // An exception is logged and the transaction rolled back, and result keeps
                        // Result false and its initial Message.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 删除模版
        /// </summary>
        /// <param name="quarazoDataId">用户主营行业编号</param>
        /// <param name="templateId">模版编号</param>
        /// <returns></returns>
        public ReturnData DeleteTemplate(Guid quarazoDataId, long templateId)
        {
            // This default failure result is what comes back when the procedure yields no rows,
            // returns an unlisted code, or throws.
            ReturnData result = new ReturnData() { Result = false, Message = "删除模版失败" };
            try
            {
                SqlParameter[] pars ={
                            new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                            new SqlParameter("@TemplateId",SqlDbType.BigInt,100)
                        };
                //赋值
                pars[0].Value = quarazoDataId.ToString();
                // Both values are passed as strings, and the template Id is converted for the
                // BigInt parameter.
                pars[1].Value = templateId.ToString();
                DataSet ds = null;
                // The stored procedure performs the whole delete; the first column of its first
                // row carries a status code.
                ds = RunProcedureOutDataSet("Proc_ProductAttribution_DeleteTemplate", pars);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The code -1 means success, and codes 1 to 6 name the step that failed.
                    int code = Transform.TransInt32(ds.Tables[0].Rows[0][0]);
                    switch (code)
                    {
                        case -1: result.Result = true; break;
                        case 1: result.Message = "删除模版失败"; break;
                        case 2: result.Message = "删除属性分类失败"; break;
                        case 3: result.Message = "删除属性失败"; break;
                        case 4: result.Message = "更新商品所选属性失败"; break;
                        case 5: result.Message = "更新商品所选模版失败"; break;
                        case 6: result.Message = "更新商品分类所选模版失败"; break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
    }
}
