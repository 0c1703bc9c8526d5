/*
 * Business logic for custom spec categories and their values. Simple calls go straight to
 * ProductSpecCustomCategoryDal. Other methods combine it with ProductSpecCustomData,
 * ProductSpecName and ProductSpecDataBll objects that are created for the stored database name on
 * each call. A spec name that allows custom values keeps its value ids as comma-separated text in
 * CustomSpecId, and ParseIdList turns that text into ids for "ID IN (...)" filters.
 * DeleteSpecCategory uses CheckCanDelete and DeleteSpecData to remove values before it removes
 * categories. SetCustomSpecValue, GetCustomSpecList and SetProductCustomSpec change the objects
 * passed to them in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL 
{
    /// <summary>
    /// ProductSpecCustomCategory
    /// </summary>
    public class ProductSpecCustomCategoryBll : ProductSpecCustomCategory
    {
        /// <summary>
        /// Database name that every helper created inside a method receives, so all queries go to
        /// the same database; the parameterless constructor leaves it empty.
        /// </summary>
        private string _dbName;
        private ProductSpecCustomCategoryDal specCategoryDal;
        /// <summary>
        /// Reassigned at the start of each method that uses it, so no data carries over from one
        /// call to the next.
        /// </summary>
        private ProductSpecCustomData specDataBll;
        private ProductSpecName specNameBll;

        public ProductSpecCustomCategoryBll()
        {
            _dbName = "";
            specCategoryDal = new ProductSpecCustomCategoryDal();
        }

        /// <summary>
        /// Passes the same name to the base class and to the DAL, so inherited methods such as
        /// GetModelList and Delete use the same database as specCategoryDal.
        /// </summary>
        public ProductSpecCustomCategoryBll(string dbName): base(dbName)
        {
            _dbName = dbName;
            specCategoryDal = new ProductSpecCustomCategoryDal(dbName);
        }

        public int GetOrderIndexMax(string wheres)
        {
            return specCategoryDal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// 修改数据的OrderIndex字段为最大
        /// </summary>
        public int GetOrderIndexMaxData(string wheres)
        {
            return specCategoryDal.GetOrderIndexMaxData(wheres);
        }

        /// <summary>
        /// Returns an empty list, not null, when the DAL gives back no table.
        /// </summary>
        public List<Model.ProductSpecCustomData> GetListFromView(string strWhere, string strOrder)
        {
            List<Model.ProductSpecCustomData> model = new List<Model.ProductSpecCustomData>();
            var adt = specCategoryDal.GetListFromView(strWhere, strOrder);
            if (adt != null)
            {
                model = DataTableHelper.DataTableToList<Model.ProductSpecCustomData>(adt).ToList();
            }
            return model;
        }

        public bool DeleteCategory(long categoryId, bool isAgency)
        {
            return specCategoryDal.DeleteCategory(categoryId, isAgency);
        }

        /// <summary>
        /// 调换位置
        /// </summary>
        /// <param name="id">分组ID</param>
        /// <param name="otherId">相邻的ID</param>
        /// <param name="datatype">位置上移所传的值:pre</param>
        public bool ModifiySort(long id,long otherId, string datatype, bool isAsc)
        {
            return specCategoryDal.ModifiySort(id, otherId, datatype, isAsc);
        }

        /// <summary>
        /// 复制自定义规格
        /// </summary>
        public bool CopyCategory(Model.ProductSpecCustomCategory model, List<Model.ProductSpecCustomData> specList)
        {
            return specCategoryDal.CopyCategory(model, specList);
        }

        /// <summary>
        /// 根据自定义规格值的ID组成的字符串获取自定义规格的自定义值
        /// </summary>
        public void SetCustomSpecValue(List<Model.ProductSpecData> specList)
        {
            // A null or empty list is left unchanged.
            if (specList != null && specList.Count > 0)
            {
                 specDataBll = new ProductSpecCustomData(_dbName);
                 List<Model.ProductSpecCustomData> cList_custom = new List<Model.ProductSpecCustomData>();
                 // Collects the ids from every entry that allows custom values into one
                 // de-duplicated list, so a single query loads all the values needed.
                 List<long> ssIds = specList.Where(t => t.IsAllowCustom).SelectMany(t => ParseIdList(t.CustomSpecId)).Distinct().ToList();
                 if (ssIds.Count>0&&specList!=null)
                 {
                     cList_custom = specDataBll.GetModelList(string.Format("Id IN ({0})", string.Join(",", ssIds)));
                     foreach (var item in specList.Where(t=>t.IsAllowCustom))
                     {
                         string names = "";
                         // Trimming the outer commas and skipping empty pieces handles text such
                         // as ",12,,7,": if 12 is Red and 7 is Blue, names becomes ",Red,Blue" and
                         // ends up as "Red,Blue". Ids with no loaded value are skipped.
                         string[] arrs = (item.CustomSpecId ?? "").Trim(',').Split(',');
                         for (int i = 0; i < arrs.Length ; i++)
                         {
                             string id = arrs[i];
                             if (id.Length!=0&&cList_custom.Exists(t=>t.IdStr == id))
                             {
                                 names += "," + cList_custom.FirstOrDefault(t => t.IdStr == id).Value;
                             }
                         }
                         // Names keep the order of the ids in CustomSpecId, not the order the
                         // query returned them in.
                         item.CustomSpecValue = names.Trim(',');
                     }
                 }
            }
        }


        /// <summary>
        /// 检查删除有两种情况 1,传入分类ID，快速检查分类下规格是否都可以删除;2,传入id检查当前分类下的某几个规格是否可以删除
        /// </summary>
        public bool CheckCanDelete(long categoryId, string specIds)
        {
            // Builds one id list from two sources. A positive categoryId adds all values of that
            // category and of the categories whose Parent is that id. specIds adds its
            // comma-separated ids. With no ids at all the result stays true. specIds must not be
            // null because its Length is read.
            specDataBll = new ProductSpecCustomData(_dbName);
            specNameBll = new ProductSpecName(_dbName);
            bool flag = true;
            List<long> spI = new List<long>();
            List<Model.ProductSpecCustomData> cList = new List<Model.ProductSpecCustomData>();
            if (categoryId > 0)
            {
                cList = specDataBll.GetModelList(string.Format("CategoryId In (SELECT ID FROM ProductSpecCustomCategory WHERE Id={0} OR Parent={0})", categoryId));
                spI.AddRange(cList.Select(t => t.Id).Distinct());
            }
            // Parts whose converted value is not above zero are not added.
            if (specIds.Length > 0)
            {
                var ss = specIds.Split(',');
                foreach (var item in ss)
                {
                    if (Transform.TransInt64(item)>0)
                    {
                        spI.Add(Transform.TransInt64(item));
                    }
                }
            }
            if (spI.Count>0)
            {
                // Returns true only when no value is referenced by an IsAllowCustom spec name
                // whose comma-separated CustomSpecId list holds the value id, and no order line's CustomSpecs
                // text contains it; the order check runs only if the first passes.
                flag = !specDataBll.Exists(string.Format("Exists (select 1 from productSpecName where IsAllowCustom=1 AND ','+CustomSpecId+',' like '%,'+CONVERT(nvarchar(50), ProductSpecCustomData.Id)+',%') AND Id IN ({0})", string.Join(",", spI)));
                if (flag)
                {
                    // Runs only when no spec name references any of the ids.
                    flag = !specDataBll.Exists(string.Format(" ID IN ({0}) AND Exists (select 1 from Order_product_mid where CustomSpecs like '%'+ CONVERT(nvarchar(50), ProductSpecCustomData.Id)+'%')", string.Join(",", spI)));
                }
            }
            return flag;

        }

        /// <summary>
        /// 检查规格是否在使用中
        /// </summary>
        public bool CheckCustomSpecUse(long categoryId, string specIds)
        {
            // Same id collection as CheckCanDelete, but the result is true when something is in
            // use and false when no ids are found. The spec-name test here looks for the id
            // anywhere in the CustomSpecId text, without the comma wrapping CheckCanDelete uses.
            specDataBll = new ProductSpecCustomData(_dbName);
            specNameBll = new ProductSpecName(_dbName);
            bool flag = false;
            List<long> spI = new List<long>();
            List<Model.ProductSpecCustomData> cList = new List<Model.ProductSpecCustomData>();
            if (categoryId > 0)
            {
                cList = specDataBll.GetModelList(string.Format("CategoryId In (SELECT ID FROM ProductSpecCustomCategory WHERE Id={0} OR Parent={0})", categoryId));
                spI.AddRange(cList.Select(t => t.Id).Distinct());
            }
            if (specIds.Length > 0)
            {
                var ss = specIds.Split(',');
                foreach (var item in ss)
                {
                    if (Transform.TransInt64(item) > 0)
                    {
                        spI.Add(Transform.TransInt64(item));
                    }
                }
            }
            if (spI.Count > 0)
            {
                flag = specDataBll.Exists(string.Format(" ID IN ({0}) AND Exists (select 1 from productSpecName where IsAllowCustom=1 AND CustomSpecId like '%'+ CONVERT(nvarchar(50), ProductSpecCustomData.Id)+'%')", string.Join(",", spI)));
                // The order-line check runs only when no spec name matched.
                if (!flag)
                {
                    flag = specDataBll.Exists(string.Format(" ID IN ({0}) AND Exists (select 1 from Order_product_mid where CustomSpecs like '%'+ CONVERT(nvarchar(50), ProductSpecCustomData.Id)+'%')", string.Join(",", spI)));
                }
            }
            return flag;

        }


        /// <summary>
        /// 删除自定义规格值
        /// </summary>
        public bool DeleteSpecData(long specId)
        {
            return specCategoryDal.DeleteSpecData(specId);
        }

        /// <summary>
        /// 根据自定义规格分组查询该分组下所有需要删除的自定义规格值
        /// </summary>
        /// <param name="delSpecList">删除规格值的列表</param>
       public ReturnData DeleteSpecCategory(Model.ProductSpecCustomCategory categoryItem, out List<Model.ProductSpecCustomData> delSpecList)
        {
            // Receives every value that was really deleted, even when the overall result is false,
            // so the caller can see partial deletes.
            delSpecList = new List<Model.ProductSpecCustomData>();
            specDataBll = new ProductSpecCustomData(_dbName);
            specNameBll = new ProductSpecName(_dbName);
            // Result stays false and this prefix is kept unless the target category itself is
            // deleted; the reasons collected in notmsg are added to it. An exception goes to
            // ExceptionHandler and rt is returned as it stands at that point.
            ReturnData rt = new ReturnData() { Result = false, Message = "删除失败," };
            try
            {
                string notmsg = "";
                List<Model.ProductSpecCustomData> cList = new List<Model.ProductSpecCustomData>();
                // A top-level category (Parent 0) is cleared through its child categories. In this
                // branch only values whose CategoryId is a child's id are looked up, and the top
                // category is deleted only if every child was fully cleared.
                if (categoryItem.Parent == 0)
                {
                    bool flag = true;
                    bool tmpFlag = true;
                    var clist1 = GetModelList(string.Format("Parent={0}", categoryItem.Id));
                    foreach (var item in clist1)
                    {
                        tmpFlag = true;
                        cList = specDataBll.GetModelList(string.Format("CategoryId={0}", item.Id));
                        // A child with no values is deleted at once; the result of that Delete is
                        // not checked.
                        if (cList.Count==0)
                        {
                            Delete(item.Id);
                            continue;
                        }
                        foreach (var item2 in cList)
                        {
                            // Each value is checked on its own. A value in use, or one whose
                            // delete fails, stays in place and blocks its child category, but the
                            // other values are still deleted.
                            if (CheckCanDelete(0, item2.IdStr))
                            {
                                if (DeleteSpecData(item2.Id))
                                {
                                    delSpecList.Add(item2);
                                }
                                else
                                {
                                    notmsg += "规格值【" + item2.Value + "】删除失败,";
                                    tmpFlag = false;
                                }
                            }
                            else
                            {
                                notmsg += "规格值【" + item2.Value + "】正在使用,";
                                tmpFlag = false;
                            }
                        }
                        if (tmpFlag)
                        {
                            Delete(item.Id);
                        }
                        else
                        {
                            // One blocked child stops the top category from being deleted, but
                            // children already cleared earlier in the loop remain deleted.
                            flag = false;
                        }
                    }
                    if (flag)
                    {
                        rt.Result = Delete(categoryItem.Id);
                        if (rt.Result)
                        {
                            rt.Message = "删除成功";
                        }
                    }
                    else
                    {
                        rt.Message += notmsg;
                    }
                }
                else
                {
                    // A child category is handled directly: with no values it is deleted,
                    // otherwise it goes through the same per-value check and delete.
                    bool flag = true;
                    cList = specDataBll.GetModelList(string.Format("CategoryId={0}", categoryItem.Id));
                    if (cList.Count == 0)
                    {
                        rt.Result = Delete(categoryItem.Id);
                        if (rt.Result)
                        {
                            rt.Message = "删除成功";
                        }
                    }
                    else
                    {
                        foreach (var item2 in cList)
                        {
                            if (CheckCanDelete(0, item2.IdStr))
                            {
                                if (DeleteSpecData(item2.Id))
                                {
                                    delSpecList.Add(item2);
                                }
                                else
                                {
                                    notmsg += "规格值【" + item2.Value + "】删除失败,";
                                    flag = false;
                                }
                            }
                            else
                            {
                                notmsg += "规格值【" + item2.Value + "】正在使用,";
                                flag = false;
                            }
                        }
                        if (flag)
                        {
                            rt.Result = Delete(categoryItem.Id);
                            if (rt.Result)
                            {
                                rt.Message = "删除成功";
                            }
                        }
                        else
                        {
                            rt.Message += notmsg;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rt;
        }


        /// <summary>
        /// 根据商品获取所有定制的规格列表
        /// </summary>
       public List<Model.ProductSpecData> GetCustomSpecList(long proId)
       {
           specNameBll = new ProductSpecName(_dbName);
           specDataBll = new ProductSpecCustomData(_dbName);
           ProductSpecDataBll productSpecBll = new ProductSpecDataBll(_dbName);
           // Only the product's spec rows with IsCustom=1 are used; a null result becomes an empty
           // list.
           List<Model.ProductSpecData> pList = productSpecBll.GetListFromView(string.Format("ProductId={0} AND IsCustom=1", proId)) ?? new List<Model.ProductSpecData>();
           foreach (var item in pList)
           {
               // CustomSpecId must not be null for rows that allow custom values, because it is
               // trimmed here.
               if (item.IsAllowCustom && item.CustomSpecId.Trim(',').Length > 0)
               {
                   List<long> customIds = ParseIdList(item.CustomSpecId);
                   if (customIds.Count > 0)
                   {
                       // CustomSpecList is set only for rows with at least one valid id; other
                       // rows keep whatever they already hold.
                       item.CustomSpecList = specDataBll.GetModelList(string.Format("ID IN ({0})", string.Join(",", customIds)));
                   }
               }
           }
           return pList;
       }

       /// <summary>
       /// 根据自定义规格名称ID获取自定义的规格值列表
       /// </summary>
       public List<Model.ProductSpecCustomData> GetCustomSpecDataList(string search, long specNameId)
       {
           specNameBll = new ProductSpecName(_dbName);
           specDataBll = new ProductSpecCustomData(_dbName);
           List<Model.ProductSpecCustomData> pList = new List<Model.ProductSpecCustomData>();
           // The result of GetModel is used directly, so specNameId must refer to an existing spec
           // name.
           var name = specNameBll.GetModel(specNameId);
           if (name.IsAllowCustom && !string.IsNullOrEmpty(name.CustomSpecId))
           {
               List<long> customIds = ParseIdList(name.CustomSpecId);
               if (customIds.Count > 0)
               {
                   // Single quotes in search are doubled so the text stays inside the SQL string.
                   // An empty search matches every value in the id list.
                   pList = specDataBll.GetModelList(string.Format("ID IN ({0}) AND Value Like '%{1}%'", string.Join(",", customIds), (search ?? "").Replace("'", "''")));
               }
           }
           return pList;
       }

       /// <summary>
       /// Splits on commas, trims each part, drops ids that are not above zero and removes repeats
       /// while keeping first-seen order; " 3,5,,3" gives [3, 5]. Null gives an empty list.
       /// </summary>
       private static List<long> ParseIdList(string ids)
       {
           return (ids ?? "").Split(',').Select(t => Transform.TransInt64(t.Trim())).Where(t => t > 0).Distinct().ToList();
       }

       /// <summary>
       /// Rebuilds SpecsName for each cart line from its product. The result is always true.
       /// </summary>
       public bool SetProductCustomSpec(IList<Model.ProductData> proList, IList<Model.ShoppingCartData> cartList)
       {
           specDataBll = new ProductSpecCustomData(_dbName);
           ProductSpecDataBll productSpecBll = new ProductSpecDataBll(_dbName);
           List<long> proIds = proList.Where(t=>t.CustomType==1).Select(t=>t.Id).Distinct().ToList();
           List<long> customSpecIds = new List<long>();
           // Adding 0 keeps the IN clause from being empty when no product has CustomType 1.
           if(proIds.Count==0)
           {
               proIds.Add(0);
           }
           List<Model.ProductSpecData> specList = productSpecBll.GetModelList("ProductId IN (" + string.Join(",", proIds) + ")");
           List<Model.ProductSpecCustomData> customSpecList = new List<Model.ProductSpecCustomData>();
           foreach (var item in cartList)
           {
               if (!string.IsNullOrEmpty(item.CustomSpecs))
               {
                   // CustomSpecs holds colon pairs separated by commas. Only pairs with exactly
                   // two parts are used, and the second part becomes a custom value id to load.
                   foreach (var itm in item.CustomSpecs.Split(','))
                   {
                       var its = itm.Split(':');
                       if (its.Length == 2 && !customSpecIds.Contains(Transform.TransInt64(its[1])))
                       {
                           customSpecIds.Add(Transform.TransInt64(its[1]));
                       }
                   }
               }
           }
           if (customSpecIds.Count > 0)
           {
               customSpecList = specDataBll.GetModelList("ID IN (" + string.Join(",", customSpecIds) + ")");
           }
           foreach (var item in cartList)
           {
                // A cart line with no matching product gets a blank ProductData, so it takes that
                // blank SpecsName and no custom text.
                var pItem = proList.FirstOrDefault(t => t.Id == item.ProductId)??new Model.ProductData();
                item.SpecsName = pItem.SpecsName;
                if (pItem.CustomType==1)
                {
                    string specNames = "";
                    foreach (var tmpSpec in specList.Where(t=>t.ProductId==item.ProductId))
                    {
                        // A spec row whose Value is "定制" takes its custom value from DicCustomSpec
                        // by SpecNameId, so that dictionary must hold the key. For rows Color=Red
                        // and Size=定制 with value XL, the result is "Color：Red，定制Size：XL".
                        if (tmpSpec.Value == "定制" && !string.IsNullOrEmpty(item.CustomSpecs))
                        {
                            long customSpecId = item.DicCustomSpec[tmpSpec.SpecNameId];
                            var customSpecName = customSpecList.FirstOrDefault(t => t.Id == customSpecId)??new Model.ProductSpecCustomData();
                            specNames += "定制" + tmpSpec.Name + "："+customSpecName.Value+"，";
                        }
                        else
                        {
                            specNames += tmpSpec.Name + "：" + tmpSpec.Value + "，";
                        }
                    }
                    // Removes the trailing full-width comma added after the last spec.
                    item.SpecsName = specNames.Trim('，');
                }
           }
           return true;
       }

    }
}
