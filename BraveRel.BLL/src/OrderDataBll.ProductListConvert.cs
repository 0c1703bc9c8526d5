/*
 * Reshapes flat order-product rows into grouped lists, with the grouping chosen by groupType: by
 * customer (1), by root product category (3), or by product for any other value. Each branch
 * merges duplicate rows with LINQ grouping. It then builds one View_OrderProductParent per group,
 * whose CustomerProduct is the first entry of its CustomerProductList and carries the group
 * totals. The out headdataList receives header entries: products when grouping by customer,
 * customers when grouping by product, and nothing for category grouping. Spec text for the listed
 * products is then fetched in one batch and written onto header items or group leaders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{

    /// <summary>
    /// 订单
    /// </summary>
    public partial class OrderDataBll : OrderData
    {
        #region 变量、属性



        #endregion

        #region 自定义方法
        /// <summary>
        /// 订单商品数据转换
        /// </summary>
        /// <param name="baseList"></param>
        /// <param name="groupType">分组类型 1客户 3商品类型 其他默认</param>
        /// <returns></returns>
        public IList<View_OrderProductParent> OrderProductListConvert(IList<View_OrderProduct> baseList, Guid AffidataId, int groupType, out IList<View_OrderProduct> headdataList)
        {
            // Assigns the shared productBll field, which the spec lookup at the end of every
            // branch uses, so this must run before those lookups.
            productBll = new ProductDataBll(_dbName);
            IList<View_OrderProductParent> returndata = new List<View_OrderProductParent>();
            headdataList = new List<View_OrderProduct>();
            // pcbll is used only by the category branch.
            ProductCategoryDataBll pcbll = new ProductCategoryDataBll(_dbName);

            // Both lists are reassigned for each group in every branch; these initial empty lists
            // only matter to the null and count checks.
            IList<View_OrderProduct> listChild = new List<View_OrderProduct>();
            IList<View_OrderProduct> cusprolist = new List<View_OrderProduct>();
            //按客户分组
            if (groupType == 1)
            {
                // Groups by id, name and phone together, ordered by customer name, so one customer
                // id seen with two different names or phones forms two groups.
                var cusgroupList = from basedata in baseList
                                   group basedata by new { basedata.CustomerId, basedata.CustomerName, basedata.LinkmanPhone } into basegroup
                                   orderby basegroup.Key.CustomerName
                                   select basegroup;
                foreach (var cusgroupmodel in cusgroupList)
                {
                    cusprolist = new List<View_OrderProduct>();
                    // Rows are matched on CustomerId alone, so each of those groups still takes
                    // every row of that id.
                    listChild = baseList.Where(z => z.CustomerId == cusgroupmodel.Key.CustomerId).ToList();
                    if (listChild != null && listChild.Count > 0)
                    {
                        // Merges this customer's rows per product, summing OrderCount and taking
                        // the largest FactQty, e.g. rows of 2 and 3 with FactQty 10 and 12 give
                        // OrderCount 5 and FactQty 12. OrderIndex and CreateTime are part of the
                        // key, so one product with two different CreateTime values stays as two
                        // entries.
                        var cusprogroupList = from prodata in listChild
                                           group prodata by new { prodata.ProductId, prodata.ProductCode, prodata.ProductName, prodata.ModelNum, prodata.CategoryName, prodata.UnitName, prodata.OrderIndex, prodata.CreateTime } into progroup
                                              select progroup;
                        foreach (var item in cusprogroupList)
                        {
                            cusprolist.Add(new View_OrderProduct()
                            {
                                ProductId = item.Key.ProductId,
                                ProductCode = item.Key.ProductCode,
                                ProductName = item.Key.ProductName,
                                ModelNum = item.Key.ModelNum,
                                CategoryName = item.Key.CategoryName,
                                UnitName = item.Key.UnitName,
                                OrderCount = item.Sum(p => p.OrderCount),
                                FactQty = item.Max(p => p.FactQty),
                                OrderIndex = item.Key.OrderIndex,
                                CreateTime = item.Key.CreateTime

                            });
                        }

                    }
                    // The first merged product doubles as the group leader: it alone carries the
                    // customer fields and, in TotalOrderCount, the customer's total across all
                    // products.
                    if (cusprolist != null && cusprolist.Count > 0)
                    {
                        //给第一个赋值
                        cusprolist[0].CustomerId = cusgroupmodel.Key.CustomerId;
                        cusprolist[0].CustomerName = cusgroupmodel.Key.CustomerName;
                        cusprolist[0].LinkmanPhone = cusgroupmodel.Key.LinkmanPhone;
                        cusprolist[0].TotalOrderCount = cusprolist.Sum(b => b.OrderCount);
                        returndata.Add(new View_OrderProductParent()
                        {
                            CustomerProduct = cusprolist[0],
                            CustomerProductList = cusprolist
                        });
                        foreach (var orderpromodel in cusprolist)
                        {
                            // Header items are the same objects held in the customer lists, except
                            // a customer's first entry, which keeps the customer total and is
                            // copied; SpecNameValue is set on both. Each product enters the header
                            // once, from the first customer in name order who ordered it.
                            if (headdataList.Where(h => h.ProductId == orderpromodel.ProductId).Count() <= 0)
                            {
                                var headmodel = orderpromodel != cusprolist[0] ? orderpromodel : Utility.Clone(orderpromodel);
                                // The header total counts every customer's rows of the product,
                                // e.g. customer A with 5 and customer B with 4 give 9, while A's
                                // leader keeps its own total of 5 because the header got a clone
                                // of it.
                                headmodel.TotalOrderCount = baseList.Where(b => b.ProductId == orderpromodel.ProductId).Sum(b => b.OrderCount);
                                headdataList.Add(headmodel);
                            }
                        }
                    }
                }
                // Header order is OrderIndex descending, then newest CreateTime first; the
                // customer groups keep their name order.
                headdataList = headdataList.OrderByDescending(h => h.OrderIndex).ThenByDescending(h => h.CreateTime).ToList();
                //赋值规格名称/值
                string proidlst = ",";
                // Builds an id list framed by commas, e.g. two products give ",id1,id2,", for the
                // single batch spec query below.
                foreach (var item in headdataList)
                {
                    proidlst += item.ProductId.ToString() + ",";
                }
                IList<Model.ProductSpecData> pslst = productBll.GetProductSpecNameValueList(proidlst);
                Model.ProductSpecData proSpecData = null;
                foreach (var orderpromodel in headdataList)
                {
                    proSpecData = pslst.Where(ps => ps.ProductId == orderpromodel.ProductId).FirstOrDefault();
                    // A product with no spec row gets an empty ProductSpecData, so
                    // ConnectionProSpec still runs and whatever SpecNameValue that leaves is
                    // assigned.
                    proSpecData = proSpecData == null ? new Model.ProductSpecData() : proSpecData;
                    productBll.ConnectionProSpec(proSpecData);
                    orderpromodel.SpecNameValue = proSpecData.SpecNameValue;
                    // Leaders are separate from their header clones, so their spec text has to be
                    // written here as well.
                    foreach (var parent in returndata.Where(r => r.CustomerProduct.ProductId == orderpromodel.ProductId))
                    {
                        parent.CustomerProduct.SpecNameValue = proSpecData.SpecNameValue;
                    }
                }
            }
            else if (groupType == 3)
            {
                IList<View_OrderProduct> listNew = new List<View_OrderProduct>();
                //去除0或者逗号，只获取一级分类
                foreach (var item in baseList)
                {
                    // Keeps only rows whose MultipleCategoryId holds a single category; empty
                    // values, comma-separated lists and "0" are dropped and never reach the
                    // result.
                    if (!string.IsNullOrEmpty(item.MultipleCategoryId) && !item.MultipleCategoryId.Contains(",")&& item.MultipleCategoryId!="0")
                    {
                        // The parsed id, with 0L passed as the fallback, is written onto the
                        // caller's own row object.
                        item.CategoryId = Transform.TransInt64(item.MultipleCategoryId, 0L);
                        listNew.Add(item);
                    }
                }

                //从商品类型中获取到一级分类
                IList<Model.ProductCategoryData> roatModel = new List<Model.ProductCategoryData>();
                // One entry per distinct CategoryId, ascending; when its rows disagree, Name is
                // the lexicographically largest CategoryName among them.
                List<Model.ProductCategoryData> roatList = (from basedata in listNew
                                                      group basedata by new { basedata.CategoryId } into basegroup
                                                      orderby basegroup.Key.CategoryId
                                                      select new Model.ProductCategoryData
                                                      {
                                                          Id = basegroup.Key.CategoryId,
                                                          Name = basegroup.Max(p => p.CategoryName)
                                                      }).ToList();
                // GetRoot receives this list itself; the RootId and RootName read from these
                // entries below depend on what it sets on them.
                pcbll.GetRoot(AffidataId, roatList);
                // Copies the entries into roatModel, keeping only the first one for each Id.
                foreach (var item in roatList)
                {
                    if (roatModel.FirstOrDefault(c => c.Id == item.Id) == null)
                        roatModel.Add(item);
                }

                // One group per product and customer pair, with the other descriptive fields also
                // in the key, ordered by product name.
                var cusgroupList = from basedata in listNew
                                   group basedata by new { basedata.ProductId, basedata.ProductCode, basedata.ProductName, basedata.CustomerId, basedata.CustomerName, basedata.UnitName, basedata.ModelNum, basedata.CategoryName, basedata.OrderIndex, basedata.CreateTime } into basegroup
                                   orderby basegroup.Key.ProductName
                                   select new { basegroup.Key, FactQty = basegroup.Max(p => p.FactQty) };
                foreach (var cusgroupmodel in cusgroupList)
                {
                    cusprolist = new List<View_OrderProduct>();
                    // The list always holds exactly this one entry, so the count check below
                    // always passes and each result group has a single row.
                    cusprolist.Add(new View_OrderProduct());
                    // This takes this customer's lines of the product, so TotalOrderCount below is
                    // the customer's own quantity.
                    listChild = listNew.Where(z => z.ProductId == cusgroupmodel.Key.ProductId && z.CustomerId == cusgroupmodel.Key.CustomerId).ToList();
                    if (cusprolist != null && cusprolist.Count > 0)
                    {
                        cusprolist[0].ProductId = cusgroupmodel.Key.ProductId;
                        cusprolist[0].ProductCode = cusgroupmodel.Key.ProductCode;
                        cusprolist[0].ProductName = cusgroupmodel.Key.ProductName;
                        cusprolist[0].ModelNum = cusgroupmodel.Key.ModelNum;
                        cusprolist[0].UnitName = cusgroupmodel.Key.UnitName;
                        cusprolist[0].CategoryName = cusgroupmodel.Key.CategoryName;
                        cusprolist[0].FactQty = cusgroupmodel.FactQty;
                        cusprolist[0].TotalOrderCount = listChild.Sum(b => b.OrderCount);
                        cusprolist[0].OrderIndex = cusgroupmodel.Key.OrderIndex;
                        cusprolist[0].CreateTime = cusgroupmodel.Key.CreateTime;
                        cusprolist[0].CustomerId = cusgroupmodel.Key.CustomerId;
                        cusprolist[0].CustomerName = cusgroupmodel.Key.CustomerName;

                        // A row is matched to a root by category name rather than CategoryId,
                        // taking the first root with that name; a row whose name matches none is
                        // left out of the result. LinkmanPhone is not copied in this branch, and
                        // headdataList stays empty.
                        var model = roatModel.FirstOrDefault(c => c.Name == cusgroupmodel.Key.CategoryName);
                        if (model != null)
                            returndata.Add(new View_OrderProductParent()
                            {
                                CategoryId = model.RootId,
                                CategoryName = model.RootName,
                                CustomerID = cusprolist[0].CustomerId,
                                CustomerName = cusprolist[0].CustomerName,
                                CustomerProduct = cusprolist[0],
                                CustomerProductList = cusprolist
                            });
                    }
                }
                // Final order is OrderIndex descending, then CreateTime descending; LINQ sorting
                // is stable, so ties keep product name order.
                returndata = returndata.OrderByDescending(h => h.CustomerProduct.OrderIndex).ThenByDescending(h => h.CustomerProduct.CreateTime).ToList();
                //赋值规格名称/值
                string proidlst = ",";
                foreach (var item in returndata)
                {
                    proidlst += item.CustomerProduct.ProductId.ToString() + ",";
                }
                // The same batch spec lookup as in the customer branch, written here onto every
                // group leader; a product ordered by several customers appears that many times in
                // the id list.
                IList<Model.ProductSpecData> pslst = productBll.GetProductSpecNameValueList(proidlst);
                Model.ProductSpecData proSpecData = null;
                foreach (var orderpromodel in returndata)
                {
                    proSpecData = pslst.Where(ps => ps.ProductId == orderpromodel.CustomerProduct.ProductId).FirstOrDefault();
                    proSpecData = proSpecData == null ? new Model.ProductSpecData() : proSpecData;
                    productBll.ConnectionProSpec(proSpecData);
                    orderpromodel.CustomerProduct.SpecNameValue = proSpecData.SpecNameValue;
                }
            }
            else
            {
                //非分组
                var cusgroupList = from basedata in baseList
                                   group basedata by new { basedata.ProductId, basedata.ProductCode, basedata.ProductName, basedata.UnitName, basedata.ModelNum, basedata.CategoryName, basedata.OrderIndex, basedata.CreateTime } into basegroup
                                   orderby basegroup.Key.ProductName
                                   select new { basegroup.Key, FactQty = basegroup.Max(p => p.FactQty) };
                // Any groupType other than 1 or 3 lands here: one group per product key, ordered
                // by product name, with FactQty the largest across all of its rows.
                foreach (var cusgroupmodel in cusgroupList)
                {
                    cusprolist = new List<View_OrderProduct>();
                    // Takes every row of the product id, so if the key above splits one id into
                    // several groups, each of them gets all of that id's customers.
                    listChild = baseList.Where(z => z.ProductId == cusgroupmodel.Key.ProductId).ToList();
                    if (listChild != null && listChild.Count > 0)
                    {
                        // Sums each customer's quantity for the product, e.g. rows of 2 and 1 from
                        // A and 4 from B give A 3 and B 4.
                        var cusprogroupList = from prodata in listChild
                                              group prodata by new { prodata.CustomerId, prodata.CustomerName, prodata.LinkmanPhone } into progroup
                                              select new { progroup.Key, OrderCount = progroup.Sum(p => p.OrderCount) };
                        foreach (var item in cusprogroupList)
                        {
                            cusprolist.Add(new View_OrderProduct()
                            {
                                CustomerId = item.Key.CustomerId,
                                CustomerName = item.Key.CustomerName,
                                LinkmanPhone = item.Key.LinkmanPhone,
                                OrderCount = item.OrderCount

                            });
                        }

                    }
                    // The first customer entry becomes the leader and also carries the product
                    // fields; with the example above, its TotalOrderCount is 7.
                    if (cusprolist != null && cusprolist.Count > 0)
                    {
                        //给第一个赋值
                        cusprolist[0].ProductId = cusgroupmodel.Key.ProductId;
                        cusprolist[0].ProductCode = cusgroupmodel.Key.ProductCode;
                        cusprolist[0].ProductName = cusgroupmodel.Key.ProductName;
                        cusprolist[0].ModelNum = cusgroupmodel.Key.ModelNum;
                        cusprolist[0].UnitName = cusgroupmodel.Key.UnitName;
                        cusprolist[0].CategoryName = cusgroupmodel.Key.CategoryName;
                        cusprolist[0].FactQty = cusgroupmodel.FactQty;
                        cusprolist[0].TotalOrderCount = cusprolist.Sum(b => b.OrderCount);
                        cusprolist[0].OrderIndex = cusgroupmodel.Key.OrderIndex;
                        cusprolist[0].CreateTime = cusgroupmodel.Key.CreateTime;
                        returndata.Add(new View_OrderProductParent()
                        {
                            CustomerProduct = cusprolist[0],
                            CustomerProductList = cusprolist
                        });

                        //加入客户到头部
                        foreach (var orderpromodel in cusprolist)
                        {
                            // Each customer enters the header once, as the same object found in
                            // the first product list, in name order, that contains them; a header
                            // item can therefore also carry that product's leader fields.
                            if (headdataList.Where(h => h.CustomerId == orderpromodel.CustomerId).Count() <= 0)
                            {
                                headdataList.Add(orderpromodel);
                            }
                        }

                    }
                }

                //头部客户排序
                headdataList = headdataList.OrderBy(h => h.CustomerName).ToList();
                //重新给列表排序
                returndata = returndata.OrderByDescending(h => h.CustomerProduct.OrderIndex).ThenByDescending(h => h.CustomerProduct.CreateTime).ToList();

                //赋值规格名称/值
                string proidlst = ",";
                // As in the other branches, spec text goes onto group leaders only, so customer
                // entries after the first get none.
                foreach (var item in returndata)
                {
                    proidlst += item.CustomerProduct.ProductId.ToString() + ",";
                }
                IList<Model.ProductSpecData> pslst = productBll.GetProductSpecNameValueList(proidlst);
                Model.ProductSpecData proSpecData = null;
                foreach (var orderpromodel in returndata)
                {
                    proSpecData = pslst.Where(ps => ps.ProductId == orderpromodel.CustomerProduct.ProductId).FirstOrDefault();
                    proSpecData = proSpecData == null ? new Model.ProductSpecData() : proSpecData;
                    productBll.ConnectionProSpec(proSpecData);
                    orderpromodel.CustomerProduct.SpecNameValue = proSpecData.SpecNameValue;
                }

            }

            // The result is an empty list when baseList is empty, and in the category branch also
            // when no row passes the category filter or matches a root.
            return returndata;
        }

        #endregion
    }
}
