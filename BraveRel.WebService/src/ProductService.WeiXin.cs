/*
 * Turns a comma-separated set of selected product category ids into a product filter based on the
 * MultipleCategoryId field. Both methods load the released categories visible to the customer and
 * match the selected ids against them. They then drop any selection that has a selected
 * descendant, so only the most specific choice on each branch remains. The remaining selections
 * form groups: each first-level pick is its own group, second-level picks are grouped by their
 * first-level parent, and third-level picks are grouped by their parent. GetCategoryWhereIds
 * writes these groups as SQL Server CHARINDEX conditions to append to a WHERE clause, and
 * GetCategoryWhereAndProCategoryIds writes the same groups as ids, with "&" between groups and ","
 * inside a group.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using ProductCategoryData = BraveRel.Model.ProductCategoryData;
using CustomerData = BraveRel.Model.CustomerData;

namespace BraveRel.WebService
{
    public partial class ProductService
    {
        /// <summary>
        /// Returns a fragment that starts with " and", or an empty string when customerItem is null
        /// or when no selected id matches a loaded category.
        /// </summary>
        public string GetCategoryWhereIds(string dbkey, CustomerData customerItem, string searchCategoryIds = "", List<ProductCategoryData> list = null)
        {
            var customerDataBll = new CustomerDataBll(dbkey);
            var similarCateIdList = new List<ProductCategoryData>();

            if (list == null)
            {
                list = new List<ProductCategoryData>();
            }
            if (customerItem != null)
            {
                // Picks the category source by comparing ManufacturersId with ParentId. When they
                // differ, categories come from a view filtered by CustomerId = ParentId; otherwise
                // they are filtered by ManufacturersId = ParentId. Both sources keep only rows
                // with Release = 1.
                if (customerItem.ManufacturersId != customerItem.ParentId)
                {
                    list = new ProductCategoryDataBll(dbkey).GetListFromView(string.Format("[CustomerId]='{0}' AND [Release]=1", customerItem.ParentId)).ToList();
                }
                else
                {
                    list = new ProductCategoryDataBll(dbkey).GetModelList(string.Format("[ManufacturersId]='{0}' AND [Release]=1",
                                                                                      customerItem.ParentId));
                }
            }

            else
            {
                return string.Empty;
            }

            ProductCategoryData rootPCItem = null;

            // 判断多级分类中是否有一个一级分类（有置顶分类时，内容包含一级分类的比如二级分类，在筛选时需要按照一级分类来规定不能同时选择）
            if (searchCategoryIds.Contains(','))
            {
                // Each non-empty piece is compared with IdStr as a string. Empty pieces from
                // "5,,9" or a trailing comma are skipped, and ids that match no loaded category
                // are ignored. A repeated id is added once for each time it appears, so its
                // condition is also repeated in the output.
                string[] ids = searchCategoryIds.Split(',');

                for (int i = 0; i < ids.Length; i++)
                {
                    if (!string.IsNullOrEmpty(ids[i]))
                    {
                        rootPCItem = list.Where(s => s.IdStr == ids[i].ToString()).FirstOrDefault();
                        if (rootPCItem != null)
                        {
                            similarCateIdList.Add(rootPCItem);
                        }
                    }
                }
            }
            else
            {
                // Without a comma, the whole string is treated as one id.
                rootPCItem = list.Where(s => s.IdStr == searchCategoryIds).FirstOrDefault();
                if (rootPCItem != null)
                {
                    similarCateIdList.Add(rootPCItem);
                }
            }





            // resultFirStList receives first-level picks that have no selected descendant.
            // resultSecList keeps one second-level pick per distinct first-level parent, and
            // partTwo uses it only as a grouping key.
            List<ProductCategoryData> resultFirStList = new List<ProductCategoryData>();
            List<ProductCategoryData> resultSecList = new List<ProductCategoryData>();




            // A first-level pick is dropped if a selected second-level child exists, or if a
            // selected third-level category sits under one of its second-level children. Example:
            // with picks 1 (level 1) and 31 (level 3, parent 3, where 3 is level 2 under 1), pick
            // 1 is dropped even though 3 itself is not selected.
            foreach (var item in similarCateIdList.Where(s => s.LevelNum == 1).ToList())
            {
                var hasSelectedChild = similarCateIdList.Where(s => s.LevelNum == 2).ToList().Where(s => s.Parent == item.Id).ToList().Count > 0;
                if (!hasSelectedChild)
                {
                    var selectedThirdLevel = similarCateIdList.Where(s => s.LevelNum == 3).ToList();
                    if (selectedThirdLevel.Count > 0)
                    {
                        // The second-level children are read from the full list, not from the
                        // selections, because the intermediate category does not have to be
                        // selected for its third-level child to count.
                        var itemSecondCateIdList = list.Where(x => x.LevelNum == 2 && x.Parent == item.Id).Select(x => x.Id).ToList();
                        hasSelectedChild = selectedThirdLevel.Where(x => itemSecondCateIdList.Contains(x.Parent)).ToList().Count > 0;
                    }
                }

                if (!hasSelectedChild)
                {
                    resultFirStList.Add(item);
                }
            }


            // resultThirList collects each second-level pick that has no selected third-level
            // child. A second-level pick that does have one is covered only by partThree.
            List<ProductCategoryData> resultThirList = new List<ProductCategoryData>();
            //统计出二级分类下没有选择三级分类的二级分类
            foreach (var item in similarCateIdList.Where(s => s.LevelNum == 2).ToList())
            {
                if (!(similarCateIdList.Where(s => s.LevelNum == 3).ToList().Where(s => s.Parent == item.Id).ToList().Count > 0))
                {
                    resultThirList.Add(item);
                    // Only the first pick seen for each first-level parent becomes a
                    // representative. The others stay in resultThirList and are reached through
                    // that representative in partTwo.
                    if (!resultSecList.Exists(x => x.Parent == item.Parent))//统计出resultList中不存在二级分类的父级分类
                    {
                        resultSecList.Add(item);
                    }
                }
            }


            // 获取一级分类部分

            string partOne = string.Empty;



            // Each first-level pick becomes a required condition joined by "and", so a product
            // must carry all of them. Wrapping both the id and MultipleCategoryId in commas
            // matches whole ids only, so ',5,' does not match inside ',15,'.
            foreach (ProductCategoryData item in resultFirStList)
            {
                if (!string.IsNullOrEmpty(partOne))
                {
                    partOne += string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 and ", item.Id);
                }
                else
                {
                    partOne = string.Format(" ( CHARINDEX(',{0},',','+MultipleCategoryId+',')>0  and", item.Id);
                }
            }
            // Strips the trailing "and" left by the loop and closes the parenthesis. Example: ids
            // 5 and 9 give " and ( CHARINDEX(',5,',','+MultipleCategoryId+',')>0  and
            // CHARINDEX(',9,',','+MultipleCategoryId+',')>0 )". The whole first-level part is prefixed with
            // " and" so it can be appended to an existing condition.
            if (!string.IsNullOrEmpty(partOne))
            {
                partOne = partOne.Remove(partOne.LastIndexOf("and"), 3);
                partOne += ")";
                partOne = " and" + partOne;
            }



            // 获取二级分类部分 (没有选择三级分类的二级分类)
            string partTwo = string.Empty;
            // partTwo builds one parenthesised group per first-level parent. The second-level
            // picks inside a group are alternatives joined by "or". Groups are concatenated, and
            // each starts with " and", so every group must be satisfied.
            ProductCategoryDataBll productCategoryDataBll = new ProductCategoryDataBll(dbkey);
            foreach (ProductCategoryData item1 in resultSecList)
            {
                string tempStr = string.Empty;

                // For each representative, this loop walks resultThirList by Parent == item1.Parent,
                // which is the representative's parent id, not its own id. The loop only
                // produces output for entries whose Parent equals that id.
                foreach (ProductCategoryData item in resultThirList.Where(s => s.Parent == item1.Parent))
                {
                    //每个二级分类的子级分类包含自身
                    string twoPartItem = string.Empty;

                    // Each pick is widened to the categories GetChildList returns for it from
                    // list, and the pick itself is appended if it is missing. A product tagged
                    // with the pick or with any of those categories then satisfies this
                    // alternative.
                    List<ProductCategoryData> childListByItem = productCategoryDataBll.GetChildList(item.Id, list);
                    if (childListByItem.Where(s => s.Id == item.Id).FirstOrDefault() == null)
                    {
                        childListByItem.Add(item);
                    }

                    foreach (ProductCategoryData childItem in childListByItem)
                    {
                        if (!string.IsNullOrEmpty(twoPartItem))
                        {
                            twoPartItem += string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 or ", childItem.Id);
                        }
                        else
                        {
                            twoPartItem = string.Format(" ( CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 or ", childItem.Id);
                        }
                    }
                    if (!string.IsNullOrEmpty(twoPartItem))
                    {
                        // The loop always leaves a trailing " or ", so LastIndexOf finds that one
                        // even though "Category" in the column name also contains "or". Removing
                        // three characters drops "or ", and the ")" closes this alternative.
                        twoPartItem = twoPartItem.Remove(twoPartItem.LastIndexOf("or"), 3);
                        twoPartItem += ")";
                        // The first alternative opens the group with " and (", later ones are
                        // added with " or ", and the group is closed below. Example: parent 1 with
                        // picks 11 and 12 and no children gives " and ( ( CHARINDEX(',11',…)>0 )
                        // or ( CHARINDEX(',12,',…)>0 ))".
                        if (!string.IsNullOrEmpty(tempStr.Trim()))
                        {
                            tempStr = tempStr + " or " + twoPartItem;
                        }
                        else
                        {
                            tempStr = tempStr + " and (" + twoPartItem;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(tempStr))
                {
                    // A group that produced no text adds nothing, so it leaves no stray ")".
                    partTwo = partTwo + tempStr + ")";
                }
            }


            // 获取三级分类部分， 根据不同父级别分类可能存在部分三级别只选择部分（有些则需要全部选择），通过父级id来区别

            string partThree = string.Empty;
            // Third-level picks are grouped by parent and ordered by Id, so the same selection
            // always yields the same text. The ids inside a group are alternatives, while separate
            // groups are all required.
            var thirdLevelGroups = similarCateIdList.Where(s => s.LevelNum == 3).ToList().GroupBy(x => x.Parent);
            foreach (var sgroup in thirdLevelGroups)
            {
                string tempStr = string.Empty;
                foreach (ProductCategoryData item in sgroup.OrderBy(a => a.Id))
                {
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        tempStr += string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 or ", item.Id);
                    }
                    else
                    {
                        tempStr = string.Format(" ( CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 or ", item.Id);
                    }
                }

                if (!string.IsNullOrEmpty(tempStr))
                {
                    // Only the two letters "or" are removed here, which leaves trailing spaces
                    // before the ")" that closes the group.
                    tempStr = tempStr.Remove(tempStr.LastIndexOf("or"), 2);
                    tempStr += ")";
                    if (!string.IsNullOrEmpty(partThree))
                    {
                        partThree = partThree + " and " + tempStr;
                    }
                    else
                    {
                        // The first group opens an outer parenthesis with " and (", and later
                        // groups join with " and ". The outer parenthesis is closed once after the
                        // loop. Example: groups {31,32} and {41} give " and ( (
                        // CHARINDEX(',31,'…)>0 or CHARINDEX(',32,'…)>0 ) and (
                        // CHARINDEX(',41,'…)>0 ))".
                        partThree = partThree + " and (" + tempStr;
                    }
                }
            }
            if (!string.IsNullOrEmpty(partThree))
            {
                partThree += ")";
            }




            // Each non-empty part already begins with " and", so the parts concatenate directly
            // and the result can follow an existing condition.
            return partOne + partTwo + partThree;
        }

        /// <summary>
        /// Performs the same selection, pruning and grouping as GetCategoryWhereIds but returns ids
        /// instead of SQL: groups are separated by "&amp;" and alternatives within a group by ",".
        /// Example: first-level picks 1 and 2 plus third-level picks 31 and 32 under one parent
        /// give "1&amp;2&amp;31,32".
        /// </summary>
        public string GetCategoryWhereAndProCategoryIds(string dbkey, CustomerData customerItem, string searchCategoryIds = "", List<ProductCategoryData> list = null)
        {
            var customerDataBll = new CustomerDataBll(dbkey);
            var similarCateIdList = new List<ProductCategoryData>();

            if (list == null)
            {
                list = new List<ProductCategoryData>();
            }
            // As in GetCategoryWhereIds, a null customerItem returns an empty string before any
            // selection is read.
            if (customerItem != null)
            {
                if (customerItem.ManufacturersId != customerItem.ParentId)
                {
                    list = new ProductCategoryDataBll(dbkey).GetListFromView(string.Format("[CustomerId]='{0}' AND [Release]=1", customerItem.ParentId)).ToList();
                }
                else
                {
                    list = new ProductCategoryDataBll(dbkey).GetModelList(string.Format("[ManufacturersId]='{0}' AND [Release]=1",
                                                                                      customerItem.ParentId));
                }
            }

            else
            {
                return string.Empty;
            }

            ProductCategoryData rootPCItem = null;

            // 判断多级分类中是否有一个一级分类（有置顶分类时，内容包含一级分类的比如二级分类，在筛选时需要按照一级分类来规定不能同时选择）
            if (searchCategoryIds.Contains(','))
            {
                // Empty pieces are skipped and unmatched ids are ignored, exactly as in
                // GetCategoryWhereIds.
                string[] ids = searchCategoryIds.Split(',');

                for (int i = 0; i < ids.Length; i++)
                {
                    if (!string.IsNullOrEmpty(ids[i]))
                    {
                        rootPCItem = list.Where(s => s.IdStr == ids[i].ToString()).FirstOrDefault();
                        if (rootPCItem != null)
                        {
                            similarCateIdList.Add(rootPCItem);
                        }
                    }
                }
            }
            else
            {
                rootPCItem = list.Where(s => s.IdStr == searchCategoryIds).FirstOrDefault();
                if (rootPCItem != null)
                {
                    similarCateIdList.Add(rootPCItem);
                }
            }





            List<ProductCategoryData> resultFirStList = new List<ProductCategoryData>();
            List<ProductCategoryData> resultSecList = new List<ProductCategoryData>();




            // The same pruning rule as above applies: a first-level pick survives only when no
            // selected child or grandchild exists.
            foreach (var item in similarCateIdList.Where(s => s.LevelNum == 1).ToList())
            {
                var hasSelectedChild = similarCateIdList.Where(s => s.LevelNum == 2).ToList().Where(s => s.Parent == item.Id).ToList().Count > 0;
                if (!hasSelectedChild)
                {
                    var selectedThirdLevel = similarCateIdList.Where(s => s.LevelNum == 3).ToList();
                    if (selectedThirdLevel.Count > 0)
                    {
                        var itemSecondCateIdList = list.Where(x => x.LevelNum == 2 && x.Parent == item.Id).Select(x => x.Id).ToList();
                        hasSelectedChild = selectedThirdLevel.Where(x => itemSecondCateIdList.Contains(x.Parent)).ToList().Count > 0;
                    }
                }

                if (!hasSelectedChild)
                {
                    resultFirStList.Add(item);
                }
            }


            // Second-level picks without a selected third-level child become alternatives in
            // partTwo, with one representative per first-level parent.
            List<ProductCategoryData> resultThirList = new List<ProductCategoryData>();
            //统计出二级分类下没有选择三级分类的二级分类
            foreach (var item in similarCateIdList.Where(s => s.LevelNum == 2).ToList())
            {
                if (!(similarCateIdList.Where(s => s.LevelNum == 3).ToList().Where(s => s.Parent == item.Id).ToList().Count > 0))
                {
                    resultThirList.Add(item);
                    if (!resultSecList.Exists(x => x.Parent == item.Parent))//统计出resultList中不存在二级分类的父级分类
                    {
                        resultSecList.Add(item);
                    }
                }
            }


            // 获取一级分类部分

            string partOne = string.Empty;



            // Every first-level pick forms its own group, because each one is required.
            foreach (ProductCategoryData item in resultFirStList)
            {
                if (!string.IsNullOrEmpty(partOne))
                {
                    partOne += string.Format("{0}&", item.Id);
                }
                else
                {
                    partOne = string.Format("{0}&", item.Id);
                }
            }
            if (!string.IsNullOrEmpty(partOne))
            {
                // Drops the trailing "&" and adds one at the front, so a non-empty part always
                // starts with "&". Ids 1 and 2 become "&1&2".
                partOne = partOne.Remove(partOne.LastIndexOf("&"), 1);
                partOne = "&" + partOne;
            }



            // 获取二级分类部分 (没有选择三级分类的二级分类)
            string partTwo = string.Empty;
            ProductCategoryDataBll productCategoryDataBll = new ProductCategoryDataBll(dbkey);
            foreach (ProductCategoryData item1 in resultSecList)
            {
                string tempStr = string.Empty;

                // Gathers all second-level picks that share the representative's first-level
                // parent into a single group.
                foreach (ProductCategoryData item in resultThirList.Where(s => s.Parent == item1.Parent))
                {
                    //每个二级分类的子级分类包含自身
                    string twoPartItem = string.Empty;

                    // Each pick is widened to its GetChildList result plus itself, as in the SQL
                    // variant.
                    List<ProductCategoryData> childListByItem = productCategoryDataBll.GetChildList(item.Id, list);
                    if (childListByItem.Where(s => s.Id == item.Id).FirstOrDefault() == null)
                    {
                        childListByItem.Add(item);
                    }

                    foreach (ProductCategoryData childItem in childListByItem)
                    {
                        if (!string.IsNullOrEmpty(twoPartItem))
                        {
                            twoPartItem += string.Format("{0},", childItem.Id);
                        }
                        else
                        {
                            twoPartItem = string.Format("{0},", childItem.Id);
                        }
                    }
                    if (!string.IsNullOrEmpty(twoPartItem))
                    {
                        // Removes the trailing comma left by the loop.
                        twoPartItem = twoPartItem.Remove(twoPartItem.LastIndexOf(","), 1);
                        if (!string.IsNullOrEmpty(tempStr.Trim()))
                        {
                            tempStr = tempStr + "," + twoPartItem;
                        }
                        else
                        {
                            // The first pick in a parent's group opens it with "&", and later
                            // picks join with ",". All ids under one first-level parent therefore
                            // form one group of alternatives.
                            tempStr = tempStr + "&" + twoPartItem;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(tempStr))
                {
                    partTwo += tempStr;
                }
            }


            // 获取三级分类部分， 根据不同父级别分类可能存在部分三级别只选择部分（有些则需要全部选择），通过父级id来区别

            string partThree = string.Empty;
            // Third-level picks are grouped by parent and ordered by Id, and each group becomes
            // "&" followed by its comma-separated ids.
            var thirdLevelGroups = similarCateIdList.Where(s => s.LevelNum == 3).ToList().GroupBy(x => x.Parent);
            foreach (var sgroup in thirdLevelGroups)
            {
                string tempStr = string.Empty;
                foreach (ProductCategoryData item in sgroup.OrderBy(a => a.Id))
                {
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        tempStr += string.Format("{0},", item.Id);
                    }
                    else
                    {
                        tempStr = string.Format("{0},", item.Id);
                    }
                }

                if (!string.IsNullOrEmpty(tempStr))
                {
                    tempStr = tempStr.Remove(tempStr.LastIndexOf(","), 1);
                    partThree = partThree + "&" + tempStr;
                }
            }




            // Every non-empty part starts with "&", so finalResult begins with a separator
            // whenever anything was selected.
            string finalResult = partOne + partTwo + partThree;

            // Removes only the leading "&", which leaves groups separated by "&". An empty result
            // stays empty, because IndexOf would otherwise return -1.
            if (!string.IsNullOrEmpty(finalResult)) { finalResult = finalResult.Remove(finalResult.IndexOf("&"), 1); }
            return finalResult;
        }
    }
}
