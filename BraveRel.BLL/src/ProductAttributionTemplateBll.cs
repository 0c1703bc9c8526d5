/*
 * Business-layer logic for product attribution templates: saving and deleting through the template
 * DAL, loading a template with its categories and each category's values, and checking whether a
 * template, category or value is still referenced. Saving first reloads the stored template
 * through GetModelInfo and hands both versions to the DAL. Failed saves and deletes are reported
 * to ExceptionHandler with the DAL's message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	public class ProductAttributionTemplateBll : ProductAttributionTemplate
	{
        private string _dbName;
        private ProductAttributionTemplateDal proattrtemplateDal;
        /// <summary>
        /// The constructors leave these four helpers unset; each method that needs one creates it
        /// anew with _dbName just before use.
        /// </summary>
        private ProductAttributionCategory proattrcategoryBll;
        private ProductAttributionValue proattrvalueBll;
        private ProductAttribution proattrBll;
        private ProductDataBll productBll;

        public ProductAttributionTemplateBll() {
            _dbName = "";
            proattrtemplateDal = new ProductAttributionTemplateDal();
        }

        public ProductAttributionTemplateBll(string dbName) : base(dbName) {
            _dbName = dbName;
            proattrtemplateDal = new ProductAttributionTemplateDal(dbName);
        }

        public ReturnData SaveTemplate(Guid quarazoDataId, BraveRel.Model.ProductAttributionTemplate templateItem) {
            ReturnData result = new ReturnData() { Result = false, Message = "保存模版失败，刷新重试" };
            // A null template fails at once, with no DAL call and no error report.
            if (templateItem == null)
                return result;

            // The stored copy is read by the incoming template's Id, so the DAL receives the
            // stored state alongside the new one.
            ReturnData dalResult = proattrtemplateDal.SaveTemplate(quarazoDataId, templateItem, GetModelInfo(templateItem.Id));
            result.Result = dalResult.Result;
            if (!result.Result)
                ExceptionHandler.HandleException("保存模版失败:" + dalResult.Message);

            return result;
        }

        public ReturnData DeleteTemplate(Guid quarazoDataId, long templateId) {
            ReturnData result = new ReturnData() { Result = false, Message = "删除模版失败，刷新重试" };
            ReturnData dalResult = proattrtemplateDal.DeleteTemplate(quarazoDataId, templateId);
            result.Result = dalResult.Result;
            if (!result.Result)
                ExceptionHandler.HandleException("删除模版失败:" + dalResult.Message);
            return result;
        }

        public BraveRel.Model.ProductAttributionTemplate GetModelInfo(long templateId) {
            proattrcategoryBll = new ProductAttributionCategory(_dbName);
            proattrvalueBll = new ProductAttributionValue(_dbName);

            BraveRel.Model.ProductAttributionTemplate templateItem = proattrtemplateDal.GetModel(templateId);
            // Categories are loaded only for a found template with a positive Id; otherwise the
            // DAL result is returned as it is, possibly null.
            if (templateItem != null && templateItem.Id > 0) {
                templateItem.AttributionCategoryList = proattrcategoryBll.GetModelList(string.Format("TemplateId={0}", templateId));
                if (templateItem.AttributionCategoryList != null && templateItem.AttributionCategoryList.Count > 0) {
                    // One query fetches the values of every category in the template; for
                    // templateId 5 it selects values whose CategoryId is any category with
                    // TemplateId=5.
                    IList<BraveRel.Model.ProductAttributionValue> allAttrValueList = proattrvalueBll.GetModelList(string.Format("CategoryId in(select Id from ProductAttributionCategory where TemplateId={0})", templateId));
                    // With no values at all, the categories are returned with their value lists
                    // untouched.
                    if (allAttrValueList == null || allAttrValueList.Count == 0)
                        return templateItem;

                    // Values are grouped in memory: category 3 gets exactly the values whose
                    // CategoryId is 3, and a category with none gets an empty list.
                    foreach (BraveRel.Model.ProductAttributionCategory attrcategoryItem in templateItem.AttributionCategoryList)
                        attrcategoryItem.AttributionValueList = allAttrValueList.Where(av => av.CategoryId == attrcategoryItem.Id).ToList();
                }
            }
            return templateItem;
        }

        public bool CheckTemplateUsed(long templateId) {
            productBll = new ProductDataBll(_dbName);
            // True when any product has AttributionTemplateId equal to templateId.
            return productBll.Exists(string.Format("AttributionTemplateId={0}", templateId));
        }

        public bool CheckCategoryUsed(long categoryId) {
            proattrBll = new ProductAttribution(_dbName);
            // Counts as used when any attribution refers to a value belonging to this category.
            return proattrBll.Exists(string.Format("AttributionId in(select Id from ProductAttributionValue where CategoryId={0})", categoryId));
        }

        public bool CheckAttrValueUsed(long attrvalueId) {
            proattrBll = new ProductAttribution(_dbName);
            return proattrBll.Exists(string.Format("AttributionId={0}", attrvalueId));
        }
	}
}
