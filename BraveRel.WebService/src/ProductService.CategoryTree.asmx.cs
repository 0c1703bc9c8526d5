/*
 * Builds JSON menu trees of product categories and scenes for the product web service.
 * GetMenuStrWithCategory resolves the database key, loads released categories by a filter that
 * depends on whether the customer is a dealer, an enterprise, a supplier-chain or designer caller,
 * and whether the call is an edit. It then narrows the list by permission and, where enabled, by
 * visibility, and nests it up to four levels deep before serializing with Newtonsoft.Json.
 * TableToTreeJson and TableToTreeJsonForScene instead recurse over a flat list and hand-build the
 * JSON text. Each recursive call returns a `,"menus":[...]` fragment that the caller splices into
 * the parent object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Data;
using BraveRel.BLL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.Services;
using BraveRel.WeixinSDK;
using BraveRel.Comm;
using ProductCategoryData = BraveRel.Model.ProductCategoryData;
using Scene = BraveRel.Model.Scene;

namespace BraveRel.WebService
{
    /// <summary>
    /// 产品接口
    /// </summary>
    public partial class ProductService : IProduct
    {
        #region 获取商品类别菜单析构字符串（构建带产品菜单分类的Tree）

        /// <summary>
        /// 获取商品类别菜单析构字符串（构建带产品菜单分类的Tree）
        /// </summary>
        /// <param name="dbkey">连接数据库字符串</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="manufacturersId">服装厂客户Id</param>
        /// <param name="categoryId">类别Id</param>
        /// <param name="isSupplier">是否为厂家发起（供应链）</param>
        /// <param name="isEdit">是否为编辑状态</param>
        /// <returns></returns>
        public string GetMenuStrWithCategory(string dbkey, string customerId, string manufacturersId, string categoryId, bool isSupplier, bool isEdit)
        {
            #region 参数检测
            //客户资料
            Model.CustomerData customer = null;

            //产品菜单分类资料
            List<ProductCategoryData> proCategoryList = new List<ProductCategoryData>();
            #endregion

            #region 取得连接字符串
            // A blank or whitespace-only dbkey is replaced by the key looked up from
            // manufacturersId, so callers may pass an empty key as long as they supply the
            // manufacturer.
            if (String.IsNullOrEmpty(dbkey.Trim())) //如果dbkey为空的话重新取得服装厂的key
            {
                dbkey = new AccountBll().GetDbName(Transform.TransGuid(manufacturersId));
            }

            // An empty string is the failure result here and for an empty category list below, so
            // callers cannot tell the two cases apart.
            if (String.IsNullOrEmpty(dbkey)) //验证连接字符串是否为空
            {
                return string.Empty;
            }
            #endregion

            #region 实例化需要的类
            // Both helpers share the resolved dbkey and are used only after the category list has
            // been loaded.
            ProductPermissionBll productPermissionBll = new ProductPermissionBll(dbkey);
            ProductVisibleBll productVisibleBll = new ProductVisibleBll(dbkey);
            #endregion

            #region 获取产品菜单分类资料
            // customerId must be a valid Guid text or the Guid constructor throws before any
            // filtering happens.
            CustomerDataBll customerBll = new CustomerDataBll(dbkey);

            customer = customerBll.GetModel(new Guid(customerId));

            // filter is only read on the supplier/designer branch; the dealer and enterprise
            // branches build their conditions inline.
            string filter = string.Empty;
            //企业和经销商的情况
            if (customer != null && !isSupplier)
            {
                //经销商
                if (customer.ManufacturersId != customer.ParentId)
                {
                    // A dealer (ManufacturersId differs from ParentId) sees released categories
                    // owned by both its parent and the manufacturer, read from the view rather
                    // than the table.
                    proCategoryList = new ProductCategoryDataBll(dbkey).GetListFromView(string.Format("([CustomerId]='{0}' or [CustomerId]='{1}') AND [Release]=1", customer.ParentId, customer.ManufacturersId));

                    // From here on manufacturersId holds the customer's parent, not the value
                    // passed in.
                    manufacturersId = customer.ParentId.ToString();
                }
                //企业
                else
                {
                    // An enterprise sees only its own released, non-agency categories; isnull
                    // treats a missing IsAgency as 0.
                    proCategoryList = new ProductCategoryDataBll(dbkey).GetModelList(string.Format("[CustomerId]='{0}' and isnull(IsAgency,0)=0 AND [Release]=1", customer.ManufacturersId));

                    // For an enterprise the parent is normally the manufacturer itself, so this
                    // keeps manufacturersId pointing at the owning account.
                    manufacturersId = customer.ParentId.ToString();
                }
            }
            //供应链或者设计师
            else
            {
                // Doubling single quotes keeps the manufacturer id inside the SQL string literal;
                // a null id becomes an empty literal.
                filter = string.Format("[CustomerId]='{0}' and isnull(IsAgency,0)=0 AND [Release]=1", (manufacturersId ?? string.Empty).Replace("'", "''"));

                // With no customer record, the caller's manufacturer categories are loaded
                // directly from the table with the filter above.
                if(customer == null)
                {
                    proCategoryList = new ProductCategoryDataBll(dbkey).GetModelList(filter);
                }
                else
                {
                    // A known customer replaces the manufacturer filter with one on its own Id, so
                    // non-agency rows are no longer excluded.
                    filter = string.Format(" [CustomerId]='{0}' AND [Release]=1", customer.Id);

                    // In edit state the table is read, otherwise the view, with the same filter.
                    if (isEdit)
                    {
                        filter = string.Format(" [CustomerId]='{0}' AND [Release]=1", customer.Id);

                        proCategoryList = new ProductCategoryDataBll(dbkey).GetModelList(filter);
                    }
                    else
                    {
                        proCategoryList = new ProductCategoryDataBll(dbkey).GetListFromView(filter);
                    }
                    

                    // As on the other branches, manufacturersId is reset to the customer's parent.
                    manufacturersId = customer.ParentId.ToString();
                }
            }

            // Permission filtering always runs for a known customer; the visibility filter is
            // applied on top only when the manufacturer has the product-visible non-standard
            // power.
            if (customer != null)
            {
                proCategoryList = productPermissionBll.FilterPermissionCategory(customer.ManufacturersId, customer.Id, proCategoryList);

                if (new AccountBll().NonStandardCheckPower(customer.ManufacturersId, (long)NonStandardPowerEnum.商品可视))
                {
                    proCategoryList = productVisibleBll.FilterVisibleCategory(customer.ManufacturersId, customer.Id, proCategoryList);
                }
            }
            #endregion

            // With no categories the price catalogue is also withheld, so nothing is returned.
            if (proCategoryList == null || proCategoryList.Count == 0)  //没有分类的话， 价格目录也无权查看。
            {
                return string.Empty;
            }

            #region 产品菜单层次关系
            // A non-empty categoryId restricts output to the single matching root; otherwise every
            // root is emitted.
            bool isHaveCategoryId = false;
            if(!String.IsNullOrEmpty(categoryId))
            {
                isHaveCategoryId = true;
            }

            // The return object carries the root list in its menus property, which is what gets
            // serialized.
            var menuCategoryObj = new BraveRel.Model.productCategoryReturnObj();
            var cateList = new List<BraveRel.Model.productCategoryObj>();
            // Roots are categories with Parent 0, ordered by OrderIndex; a category whose parent
            // was filtered out never appears because nesting only follows Parent links from these
            // roots.
            foreach (ProductCategoryData main in proCategoryList.Where(o => o.Parent == 0).OrderBy(o => o.OrderIndex).ToList())
            {
                // categoryId must parse as Int64; it is converted once per root while comparing,
                // e.g. "12" matches the root with Id 12 only.
                if ((isHaveCategoryId == true && main.Id == Convert.ToInt64(categoryId)) || isHaveCategoryId == false)
                {
                    var productList = proCategoryList.Where(a => a.Parent == main.Id).OrderBy(a => a.OrderIndex).ToList();

                    // isProChild becomes true only if at least one second-level child itself has
                    // children, i.e. the root reaches a third level.
                    var isProChild = false;
                    var hasChild = productList.Count != 0;
                    BraveRel.Model.productCategoryObj menuOne = new BraveRel.Model.productCategoryObj();
                    menuOne.id = main.IdStr;
                    menuOne.name = main.Name;
                    menuOne.levelNum = main.LevelNum.ToString();
                    // At the root level release carries the category's Release value, while the
                    // deeper levels reuse release as a has-children flag.
                    menuOne.release = main.Release.ToString();
                    menuOne.categoryImg = main.CategoryImg;
                    menuOne.categoryPosterImg = main.CategoryPosterImg;
                    menuOne.originalCategoryImg = main.OriginalCategoryImg;
                    menuOne.isAgency = main.IsAgency.ToString();
                    // Agency categories report their QuarazoDataId as customerId, others their
                    // ManufacturersId; the same rule repeats at every level.
                    menuOne.customerId = main.IsAgency ? main.QuarazoDataId.ToString() : main.ManufacturersId.ToString();

                    var secList = new List<BraveRel.Model.productCategoryObj>();

                    if (hasChild)
                    {
                        foreach (ProductCategoryData sec in productList)
                        {
                            // Each level rescans the full list for children, so the cost grows
                            // with list size times node count.
                            var secProductList = proCategoryList.Where(a => a.Parent == sec.Id).OrderBy(a => a.OrderIndex).ToList();

                            var hasSecChild = secProductList.Count != 0;

                            BraveRel.Model.productCategoryObj menuSec = new BraveRel.Model.productCategoryObj();
                            menuSec.id = sec.IdStr;
                            menuSec.name = sec.Name;
                            menuSec.levelNum = sec.LevelNum.ToString();
                            // release here is "True" when this second-level node has children,
                            // "False" otherwise.
                            menuSec.release = hasSecChild.ToString();
                            menuSec.categoryImg = sec.CategoryImg;
                            menuSec.categoryPosterImg = sec.CategoryPosterImg;
                            menuSec.originalCategoryImg = sec.OriginalCategoryImg;
                            menuSec.isAgency = sec.IsAgency.ToString();
                            menuSec.customerId = sec.IsAgency ? sec.QuarazoDataId.ToString() : sec.ManufacturersId.ToString();

                            var infList = new List<BraveRel.Model.productCategoryObj>();
                            if (hasSecChild == true)
                            {
                                // Setting the flag inside the loop means one nested second-level
                                // node is enough to mark the whole root as having deeper children.
                                isProChild = true;
                                foreach (ProductCategoryData thr in secProductList)
                                {
                                    var infList2 = new List<BraveRel.Model.productCategoryObj>();
                                    // Fourth-level children are gathered for each third-level
                                    // node; anything below the fourth level is not emitted.
                                    var secProductList2 = proCategoryList.Where(a => a.Parent == thr.Id).OrderBy(a => a.OrderIndex).ToList();

                                    var hasInfChild = secProductList2.Count != 0;
                                    BraveRel.Model.productCategoryObj inf = new BraveRel.Model.productCategoryObj();
                                    inf.id = thr.IdStr;
                                    inf.name = thr.Name;
                                    inf.levelNum = thr.LevelNum.ToString();
                                    // As at level two, release is the has-children flag of this
                                    // third-level node.
                                    inf.release = hasInfChild.ToString();
                                    inf.categoryImg = thr.CategoryImg;
                                    inf.categoryPosterImg = thr.CategoryPosterImg;
                                    inf.originalCategoryImg = thr.OriginalCategoryImg;
                                    inf.isAgency = thr.IsAgency.ToString();
                                    inf.customerId = thr.IsAgency ? thr.QuarazoDataId.ToString() : thr.ManufacturersId.ToString();

                                    if (hasInfChild)
                                    {
                                        foreach (var item in secProductList2)
                                        {
                                            BraveRel.Model.productCategoryObj inf2 = new BraveRel.Model.productCategoryObj();
                                            inf2.id = item.IdStr;
                                            inf2.name = item.Name;
                                            inf2.levelNum = item.LevelNum.ToString();
                                            // Fourth-level nodes are leaves in the output, so
                                            // release is always "False" and menus is never set on
                                            // them.
                                            inf2.release = false.ToString();
                                            inf2.categoryImg = item.CategoryImg;
                                            inf2.categoryPosterImg = item.CategoryPosterImg;
                                            inf2.originalCategoryImg = item.OriginalCategoryImg;
                                            inf2.isAgency = item.IsAgency.ToString();
                                            inf2.customerId = item.IsAgency ? item.QuarazoDataId.ToString() : item.ManufacturersId.ToString();
                                            infList2.Add(inf2);
                                        }
                                    }
                                    // menus is assigned even when empty, so every third-level node
                                    // serializes a list rather than null.
                                    inf.menus = infList2;
                                    infList.Add(inf);
                                }
                            }
                            menuSec.menus = infList;
                            secList.Add(menuSec);
                        }
                    }
                    // isChild is set only on root nodes and reflects whether any third level
                    // exists under them.
                    menuOne.isChild = isProChild.ToString();
                    menuOne.menus = secList;
                    cateList.Add(menuOne);
                }
            }
            menuCategoryObj.menus = cateList;

            return Newtonsoft.Json.JsonConvert.SerializeObject(menuCategoryObj);
            #endregion
        }
        #endregion

        #region 检查此商品类别是否有下级

        /// <summary>
        /// 检查此菜单类别是否有下级
        /// </summary>
        /// <param name="proCateList">商品类别信息</param>
        /// <param name="categoryId">商品类别Id</param>
        /// <param name="manufacturersId">服装厂(对方)客户ID</param>
        /// <param name="isSuppler">是否供应链发起</param>
        /// <returns>检查结果</returns>
        public bool checkIsCategoryChinld(List<ProductCategoryData> proCateList, long categoryId, Guid manufacturersId, bool isSuppler)
        {
            #region 参数检测

            // The initial list is replaced on either branch; ToList never yields null, so the
            // result hinges on the count.
            List<ProductCategoryData> proList = new List<ProductCategoryData>();
            #endregion

            #region 检查下级
            //供应链的情况
            if (isSuppler)
            {
                // On the supplier path a child counts only if it also belongs to the given
                // manufacturer, so the same Parent link can yield false for another manufacturer.
                proList = proCateList.Where(x => x.ManufacturersId == manufacturersId && x.Parent == categoryId).ToList();
                if (proList != null && proList.Count > 0)
                {
                    return true;
                }
            }
            //企业和设计师的情况
            else
            {
                // Enterprise and designer callers count any row whose Parent equals categoryId.
                proList = proCateList.Where(x => x.Parent == categoryId).ToList();
                if (proList != null && proList.Count > 0)
                {
                    return true;
                }
            }
            #endregion

            return false;
        }
        #endregion

        #region 根据菜单ID获取此菜单的类别是否为三级

        /// <summary>
        /// 根据菜单ID获取此菜单的类别是否为三级
        /// </summary>
        /// <param name="id">菜单ID</param>
        /// <returns>获取此菜单的类别是否为三级</returns>
        private bool GetCategoryIsThree(string dbkey, long id)
        {
            // Any failure while reading children is passed to ExceptionHandler and the method
            // reports false, so an error looks the same as having no level-3 child.
            try
            {
                List<ProductCategoryData> categorys = new ProductCategoryDataBll(dbkey).GetChild(id);
                if (categorys != null && categorys.Count != 0)
                { 
                    // The result is true when at least one returned child has LevelNum 3.
                    return categorys.Where(a => a.LevelNum == 3).ToList().Count > 0;
                }
            }
            catch (Exception ex)
            {
			    ExceptionHandler.HandleException(ex);
			}
            return false;
        }
        #endregion

        #region 构建带产品菜单分类的Tree
        /// <summary>
        /// 构建带产品菜单分类的Tree
        /// </summary>
        /// <param name="categoryList">Category列表</param>
        /// <param name="parentId">父菜单分类Id</param>
        /// <param name="isSuppler">是否供应链发起</param>
        /// <param name="manufacturersId">客户Id</param>
        /// <returns>带产品菜单分类的Tree（Json格式字符串）</returns>
        public string TableToTreeJson(string dbkey, List<ProductCategoryData> categoryList, long parentId, bool isSuppler, string manufacturersId)
        { 
            // The builder starts with a leading comma because the caller appends this fragment
            // directly after its own last property.
            StringBuilder treeString = new StringBuilder();

            // Children of parentId are ordered by OrderIndex; for leaves this list is empty and
            // the method yields `,"menus":[]`.
            List<ProductCategoryData> categories = categoryList.Where(o => o.Parent == parentId).OrderBy(o => o.OrderIndex).ToList();

            treeString.Append(",\"menus\":[");

            foreach (ProductCategoryData item in categories)
            {
                string id = item.Id.ToString().Replace("\"", "\\\"");

                // manufacturersId must be Guid text; Guid.Parse runs once per child and throws on
                // bad input.
                bool hasChild = checkIsCategoryChinld(categoryList,item.Id, Guid.Parse(manufacturersId), isSuppler);

                var menuCustomerId = item.IsAgency ? item.QuarazoDataId : item.ManufacturersId;

                treeString.Append("{");
                // Double quotes in id, levelNum and name are backslash-escaped before being
                // written into JSON string values.
                treeString.AppendFormat("\"id\":\"{0}\",", id.ToString().Replace("\"", "\\\""));
                treeString.AppendFormat("\"levelNum\":\"{0}\",", item.LevelNum.ToString().Replace("\"", "\\\""));
                treeString.AppendFormat("\"name\":\"{0}\",", item.Name.ToString().Replace("\"", "\\\""));
                // release holds the has-children result, printed as "True" or "False".
                treeString.AppendFormat("\"release\":\"{0}\",", hasChild);
                treeString.AppendFormat("\"isAgency\":\"{0}\",", item.IsAgency);
                treeString.AppendFormat("\"categoryImg\":\"{0}\",", item.CategoryImg);
                treeString.AppendFormat("\"originalCategoryImg\":\"{0}\",", item.OriginalCategoryImg);
                treeString.AppendFormat("\"customerId\":\"{0}\"", menuCustomerId);
                // The recursive fragment follows customerId without a comma of its own, since it
                // begins with one; it always ends in "]", so TrimEnd leaves it unchanged.
                treeString.Append(TableToTreeJson(dbkey, categoryList, item.Id, isSuppler, manufacturersId).TrimEnd(','));
                treeString.Append("},");
            }

            // Every child object is appended with a trailing comma; with two children "{..},{..},"
            // loses its last comma here, while an empty list ends in "[" and is untouched.
            if (treeString.ToString().EndsWith(","))
            {
                treeString.Remove(treeString.Length - 1, 1);
            }

            treeString.Append("]");

            return treeString.ToString();
        }
        #endregion

        #region  构建场景菜单分类的Tree

        /// <summary>
        /// 构建场景菜单分类的Tree
        /// </summary>
        /// <param name="categoryList">场景列表</param>
        /// <param name="parentId">父菜单分类Id</param>
        /// <param name="manufacturersId">服装厂客户Id</param>
        /// <param name="affiliationId">Tree的顶层Id</param>
        /// <returns>返回场景Json格式树形字符串</returns>
        public string TableToTreeJsonForScene(string dbkey, List<Scene> categoryList, Guid parentId, Guid manufacturersId, Guid affiliationId)
        {
            #region 参数定义
            StringBuilder treeString = new StringBuilder();
            // Pinned scenes (IsTop true) come first, then the rest by OrderIndex.
            List<Scene> categories = categoryList.Where(o => o.Parent == parentId).OrderByDescending(c => c.IsTop).ThenBy(o => o.OrderIndex).ToList();
            #endregion

            #region 递归构建树
            // As with product categories, the fragment opens with a comma so it can be appended
            // after the parent's name property.
            treeString.Append(",\"menus\":[");

            foreach (Scene item in categories)
            {
                #region 填充Tree
                string id = item.Id.ToString().Replace("\"", "\\\"");

                //检测类别是否有下级菜单
                bool hasChild = checkSceneCategoryChinld(dbkey, item.Id, manufacturersId, affiliationId);

                treeString.Append("{");
                treeString.AppendFormat("\"id\":\"{0}\",", id.ToString().Replace("\"", "\\\""));
                treeString.AppendFormat("\"levelNum\":\"{0}\",", item.LevelNum.ToString().Replace("\"", "\\\""));
                // Scene nodes carry only id, levelNum and name, with double quotes escaped.
                treeString.AppendFormat("\"name\":\"{0}\"", item.Name.ToString().Replace("\"", "\\\""));
                // Recursion stops when no scene lists this item's Id as its Parent, producing an
                // empty menus array.
                treeString.Append(TableToTreeJsonForScene(dbkey, categoryList, item.Id, manufacturersId, affiliationId).TrimEnd(','));
                treeString.Append("},");
                #endregion
            }

            // Removes the trailing comma left by the last child object, as in TableToTreeJson.
            if (treeString.ToString().EndsWith(","))
            {
                treeString.Remove(treeString.Length - 1, 1);
            }
            treeString.Append("]");
            #endregion

            return treeString.ToString();
        }
        #endregion
    }
}
