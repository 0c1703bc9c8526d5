/*
 * Business layer for product blocking rules, built on a product permission data-access object.
 * Reads either pass straight through to that object or turn its DataTable results into model lists
 * through DataTableHelper. Writes are built here as two parallel row lists and handed to the data
 * layer in one Insert call. One list has a row per manufacturer and product, the other a row per
 * product and customer or level. The call's outcome is reduced to a fixed success or failure
 * message. The dictionary-based checks apply one rule, keyed by permission type, to products,
 * brands, labels and categories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// Derives from the model class ProductPermission and passes dbName to it, so members such as
    /// GetList used below come from that base.
    /// </summary>
    public class ProductPermissionBll : ProductPermission
    {
        /// <summary>
        /// Kept so that other business objects, such as CustomerDataBll, can be created against the
        /// same database.
        /// </summary>
        private string _dbName;
        private ProductPermissionDalExt productPermissionDalExt;
        /// <summary>
        /// Not set by either constructor; CheckProductPermission assigns a new instance on each
        /// call, so it stays null until then.
        /// </summary>
        private CustomerDataBll customerBll;

        /// <summary>
        /// No database name is passed to the base class or to the DAL here.
        /// </summary>
        public ProductPermissionBll()
        {
            this._dbName = "";
            this.productPermissionDalExt = new BraveRel.DAL.ProductPermissionDalExt();
        }

        /// <summary>
        /// The same dbName goes to the base class and to the DAL, so every query in this class runs
        /// against one database.
        /// </summary>
        public ProductPermissionBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            productPermissionDalExt = new BraveRel.DAL.ProductPermissionDalExt(dbName);
        }

        /// <summary>
        /// 分页查询产品屏蔽视图数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paging arguments pass through unchanged, and Counts is whatever the DAL writes out.
            return productPermissionDalExt.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 根据SQL语句查询对应的结果集
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>结果集</returns>
        public DataTable GetDataTable(string sql)
        {
            return productPermissionDalExt.GetDataTable(sql);
        }

        /// <summary>
        /// 根据条件获取列表数据
        /// </summary>
        /// <param name="wheresql"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.ProductPermission> GetListByWhere(string wheresql)
        {
            // GetList is inherited from the base class, and its DataTable rows are mapped onto
            // ProductPermission objects.
            return BraveRel.Comm.DataTableHelper.DataTableToList<BraveRel.Model.ProductPermission>(this.GetList(wheresql));
        }

        /// <summary>
        /// 校验产品是否屏蔽，如果产品在屏蔽字典中的，则不可用
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="productList">产品列表</param>
        /// <returns></returns>
        public IList<Model.ProductData> CheckProductPermission(Guid customerId, IList<Model.ProductData> productList)
        {
            // An empty customer id, or a null or empty product list, yields an empty list rather
            // than null.
            if (customerId == Guid.Empty || productList == null || productList.Count <= 0)
            {
                return new List<Model.ProductData>();
            }
            // Recreated on every call so that it always uses the current _dbName.
            customerBll = new CustomerDataBll(_dbName);
            IList<Model.ProductData> result = new List<Model.ProductData>();
            //获取客户的经销商ID及上上级经销商IDS
            IList<Guid> superCusIds = customerBll.GetMultiLevelParentIdList(customerId);
            // With no parent customers the input list is returned as it is. The path below instead
            // returns new objects that carry only the Ids of matched products.
            if (superCusIds == null || superCusIds.Count <= 0)
            {
                return productList;
            }
            // Builds comma-joined id text from a fixed seed. For parents A and B it becomes
            // seed,A,B, which the query searches with charindex.
            string cusids = "00000000-0000-0000-0000-000000000000";
            superCusIds.ToList().ForEach(cid =>
            {
                cusids = cusids + "," + cid.ToString();
            });
            // Product ids form an IN list, and the leading 0 means each id is appended after a
            // comma. For IdStr values 5 and 7 the text is 0,5,7.
            string proids = "0";
            productList.ToList().ForEach(pro =>
            {
                proids = proids + "," + Transform.TransInt64(pro.IdStr).ToString();
            });
            //获取ProductPermissionId字典信息
            string wheresql = string.Format(@"select * from ProductPermission pp 
                left join (
                  select ManufacturersId, Id, CustomerName, (case when attributionAreaId = 0 then - 1 else attributionAreaId end) attributionAreaId,levelId
                  from customerdata where charindex(ltrim(Id), '{0}') > 0
                ) cd
                  on cd.ManufacturersId = pp.ManufacturersId and(cd.Id = pp.CustomerId or cd.attributionAreaId = pp.AreaId or cd.levelId = pp.LevelId)
                 where pp.ProductId in({1}) and cd.Id is not null", cusids, proids);
            // Joins each permission row to a listed customer of the same manufacturer when the row
            // names that customer, its area or its level. charindex only checks that the customer
            // Id text appears inside the id string. An area of 0 is turned into -1 before
            // comparing, and "cd.Id is not null" keeps only rows that found such a customer.
            IList<BraveRel.Model.ProductPermission> blackproperlist = DataTableHelper.DataTableToList<BraveRel.Model.ProductPermission>(productPermissionDalExt.Query(wheresql, new object[0]));
            if (blackproperlist != null && blackproperlist.Count > 0)
            {
                // One product can be hit by several rows, through customer, area and level.
                // Grouping by ProductId lists each blocked product once, so rows for 5, 5 and 7
                // give two results, Id 5 and Id 7, with only Id set.
                foreach (IGrouping<long, BraveRel.Model.ProductPermission> gpproperm in blackproperlist.GroupBy(properm => properm.ProductId).Select(gpproperm => gpproperm))
                {
                    result.Add(new Model.ProductData() { Id = gpproperm.Key });
                }
            }
            // Holds the blocked product ids, and is empty when no permission row matched.
            return result;
        }
        

        /// <summary>
        /// 根据经销商关系路径批量插入客户的产品屏蔽,
        /// 返回值识别
        /// Result = false, Message = "保存经营屏蔽失败，刷新重试"
        /// Result = true; Message = "保存经营屏蔽成功"
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerList">客户列表</param>
        /// <param name="productList">产品列表</param>
        /// <returns></returns>
        public ReturnData InsertCusPerm(Guid affidataId, IList<Model.CustomerData> customerList, IList<Model.ProductData> productList, IList<Model.ProductData> oldproductList, int operatorType)
        {
            // Default failure result. It is returned when customerList is null or empty, when
            // neither branch below applies, or when the bulk path throws.
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营屏蔽失败，刷新重试" };
            if (customerList != null && customerList.Count > 0)   
            {
                IList<BraveRel.Model.ProductPermission> manufproList = new List<BraveRel.Model.ProductPermission>();
                IList<BraveRel.Model.ProductPermission> propermList = new List<BraveRel.Model.ProductPermission>();
                // Edit mode applies to one customer, operatorType 1 and a non-empty previous
                // product set. Only the difference is written: old {1,2} and new {2,3} delete
                // product 1, append product 3 and leave 2 untouched.
                if (customerList.Count == 1 && operatorType == 1 && oldproductList != null && oldproductList.Count > 0)
                {
                    IList<BraveRel.Model.ProductPermission> delmanufproList = new List<BraveRel.Model.ProductPermission>();
                    IList<BraveRel.Model.ProductPermission> delpropermList = new List<BraveRel.Model.ProductPermission>();
                    foreach (var oldproduct in oldproductList)
                    {
                        // A previously selected product that is no longer in productList has both
                        // its manufacturer row and its customer row queued for deletion.
                        if (productList.Where(p => p.Id == oldproduct.Id).Count() <= 0)
                        {
                            delmanufproList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = oldproduct.Id });
                            delpropermList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = oldproduct.Id, CustomerId = customerList[0].Id, AreaId = -10, Type = 3 });
                        }
                    }
                    foreach (var product in productList)
                    {
                        // A product not in oldproductList has both rows queued for insertion.
                        if (oldproductList.Where(p => p.Id == product.Id).Count() <= 0)
                        {
                            manufproList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = product.Id });
                            propermList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = product.Id, CustomerId = customerList[0].Id, AreaId = -10, Type = 3 });
                        }
                    }
                    // This path has no try/catch, so exceptions from the DAL reach the caller.
                    return Insert(manufproList, propermList, delmanufproList, delpropermList);
                }
                else if(productList != null && productList.Count > 0)
                {
                    // Bulk mode writes one manufacturer row per product and one customer row per
                    // product and customer pair. Two products and three customers give 2 and 6
                    // rows, and customer rows always carry AreaId -10 and Type 3.
                    foreach (var product in productList)
                    { 
                        manufproList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = product.Id});
                        
                            foreach (var customer in customerList)
                            {
                                propermList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = product.Id, CustomerId = customer.Id, AreaId = -10, Type = 3 });
                            }
                    }
                    try
                    {
                        // operatorType is handed to the DAL unchanged, and what it means for the
                        // write is decided there.
                        return Insert(manufproList, propermList, operatorType);
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged through ExceptionHandler and reported as the
                        // default failure.
                        ExceptionHandler.HandleException(ex);
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据等级批量插入产品屏蔽
        /// 返回值识别
        /// Result = false, Message = "保存经营屏蔽失败，刷新重试"
        /// Result = true; Message = "保存经营屏蔽成功"
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="levelList">等级列表</param>
        /// <param name="productList">产品列表</param>
        /// <returns></returns>
        public ReturnData InsertLevelPerm(Guid affidataId, IList<Model.LevelData> levelList, IList<Model.ProductData> productList, IList<Model.ProductData> oldproductList, int operatorType)
        {
            // Follows the same flow as InsertCusPerm, but the second row set is keyed by LevelId
            // with Type 1 instead of CustomerId with Type 3.
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营屏蔽失败，刷新重试" };
            if (levelList != null && levelList.Count > 0)
            {
                IList<BraveRel.Model.ProductPermission> manufproList = new List<BraveRel.Model.ProductPermission>();
                IList<BraveRel.Model.ProductPermission> propermList = new List<BraveRel.Model.ProductPermission>();
                // Edit mode for a single level compares the old and new product sets and queues
                // only additions and removals, as in InsertCusPerm.
                if (levelList.Count == 1 && operatorType == 1 && oldproductList != null && oldproductList.Count > 0)
                {
                    IList<BraveRel.Model.ProductPermission> delmanufproList = new List<BraveRel.Model.ProductPermission>();
                    IList<BraveRel.Model.ProductPermission> delpropermList = new List<BraveRel.Model.ProductPermission>();
                    foreach (var oldproduct in oldproductList)
                    {
                        if (productList.Where(p => p.Id == oldproduct.Id).Count() <= 0)
                        {
                            delmanufproList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = oldproduct.Id });
                            delpropermList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = oldproduct.Id, LevelId = levelList[0].Id, AreaId = -10, Type = 1 });
                        }
                    }
                    foreach (var product in productList)
                    {
                        if (oldproductList.Where(p => p.Id == product.Id).Count() <= 0)
                        {
                            manufproList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = product.Id });
                            propermList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = product.Id, LevelId = levelList[0].Id, AreaId = -10, Type = 1 });
                        }
                    }
                    // As in the customer variant, exceptions on this path are not caught here.
                    return Insert(manufproList, propermList, delmanufproList, delpropermList);
                }
                else if (productList != null && productList.Count > 0)
                {
                    // Bulk mode builds products times levels rows: 3 products and 2 levels give 3
                    // manufacturer rows and 6 level rows.
                    foreach (var proitem in productList)
                    {
                        manufproList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = proitem.Id });
                        
                            foreach (var level in levelList)
                            {
                                propermList.Add(new BraveRel.Model.ProductPermission() { ManufacturersId = affidataId, ProductId = proitem.Id, LevelId = level.Id, AreaId = -10, Type = 1 });
                            }
                    }
                    try
                    {
                        return Insert(manufproList, propermList, operatorType);
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and the default failure is returned.
                        ExceptionHandler.HandleException(ex);
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 批量插入记录
        /// 返回值识别
        /// Result = false, Message = "保存经营屏蔽失败，刷新重试"
        /// Result = true; Message = "保存经营屏蔽成功"
        /// </summary>
        /// <returns></returns>
        public ReturnData Insert(IList<BraveRel.Model.ProductPermission> appendmanufproList, IList<BraveRel.Model.ProductPermission> appendpropermList, IList<BraveRel.Model.ProductPermission> delmanufproList, IList<BraveRel.Model.ProductPermission> delpropermList)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营屏蔽失败，刷新重试" };
            // The DAL receives all four lists in one call, so additions and deletions are applied
            // together.
            ReturnData commitresult = productPermissionDalExt.Insert(appendmanufproList, appendpropermList, delmanufproList, delpropermList);
            result.Result = commitresult.Result;
            // Only the DAL's Result flag is kept. The message becomes one of two fixed texts, and
            // any message from the DAL is dropped.
            result.Message = result.Result ? "保存经营屏蔽成功" : result.Message;
            return result;
        }

        /// <summary>
        /// 批量插入记录
        /// 返回值识别
        /// Result = false, Message = "保存经营屏蔽失败，刷新重试"
        /// Result = true; Message = "保存经营屏蔽成功"
        /// </summary>
        /// <returns></returns>
        public ReturnData Insert(IList<BraveRel.Model.ProductPermission> manufproList, IList<BraveRel.Model.ProductPermission> propermList, int operatorType)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营屏蔽失败，刷新重试" };
            // The last DAL argument is passed as null. As in the other overload, only Result is
            // carried over.
            ReturnData commitresult = productPermissionDalExt.Insert(manufproList, propermList, operatorType, null);
            result.Result = commitresult.Result;
            result.Message = result.Result ? "保存经营屏蔽成功" : result.Message;
            return result;
        }

        /// <summary>
        /// 获取产品屏蔽的客户列表
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public Tuple<List<Model.CustomerData>, List<Model.ProductData>> GetListPermission_Customer(Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL returns two tables for one page, customers and products, and also sets
            // Counts.
            Tuple<DataTable, DataTable> result = productPermissionDalExt.GetListPermission_Customer(quarazoDataId, wheres, orderBy, pageSize, pageIndex, out Counts);
            if (result != null)
            {
                return Tuple.Create(BraveRel.Comm.DataTableHelper.DataTableToList<Model.CustomerData>(result.Item1),
                    BraveRel.Comm.DataTableHelper.DataTableToList<Model.ProductData>(result.Item2));
            }
            // Returns null rather than an empty tuple when the DAL gives no result.
            return null;
        }

        /// <summary>
        /// 根据客户ID获取该客户能查看的产品数据
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public List<long> GetPermissionProduct_bak(Guid quarazoDataId, Guid customerId)
        {
            List<long> result = new List<long>();
            //获取ProductPermissionId字典信息
            DataTable dt = productPermissionDalExt.GetPermissionProduct_bak(quarazoDataId, customerId);
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Reads only the first column of each row and converts it to a long through
                    // Transform.TransInt64.
                    result.Add(Transform.TransInt64(dr[0].ToString()));
                }
            }
            return result;
        }

        /// <summary>
        /// 根据客户ID从产品列表中获取该客户被屏蔽的产品数据
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public List<Model.ProductData> GetPermissionProduct(Guid quarazoDataId, Guid customerId, List<Model.ProductData> proList)
        {
            //获取ProductPermissionId字典信息
            DataTable dt = productPermissionDalExt.GetPermissionProduct(quarazoDataId, customerId);
            List<Model.ProductData> perItemList = new List<Model.ProductData>();
            List<Model.ProductData> result = new List<Model.ProductData>();
            if (dt != null)
            {
                // Rows become ProductData items whose PermissionType and PermissionItemId are read
                // by the list-based CheckProductPermission.
                perItemList = DataTableHelper.DataTableToList<Model.ProductData>(dt).ToList();
                // Keeps the products from proList that match any permission entry, so the result
                // is the blocked subset. It is empty when dt is null.
                foreach (var pro in proList)
                {
                    if (CheckProductPermission(perItemList, pro))
                    {
                        result.Add(pro);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据客户ID获取屏蔽字典
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetPermissionItem(Guid quarazoDataId, Guid customerId)
        {
            //获取ProductPermissionId字典信息
            DataTable dt = productPermissionDalExt.GetPermissionProduct(quarazoDataId, customerId);
            List<Model.ProductData> perItemList = new List<Model.ProductData>();
            if (dt != null)
            {
                // Runs the same DAL query as GetPermissionProduct and returns the permission
                // entries without filtering. The list is empty when dt is null.
                perItemList = DataTableHelper.DataTableToList<Model.ProductData>(dt).ToList();
            }
            return perItemList;
        }

        /// <summary>
        /// 判断产品是否屏蔽
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="proId"></param>
        /// <returns></returns>
        public bool CheckProductPermission(Guid manuId, Guid quarazoDataId, Guid customerId, long proId)
        {
            // Delegates to the DAL's check for this manufacturer, customer and product.
            return productPermissionDalExt.CheckProductPermission(manuId, customerId, proId);
        }

        /// <summary>
        /// 判断产品是否屏蔽
        /// </summary>
        /// <param name="perItemList"></param>
        /// <param name="proItem"></param>
        /// <returns></returns>
        public bool CheckProductPermission(List<Model.ProductData> perItemList, Model.ProductData proItem)
        {
            //判断产品是否满足屏蔽字典
            if (perItemList.Exists(t => t.PermissionType == 0 && t.PermissionItemId == proItem.Id))
            {
                // The checks run in order and stop at the first hit. Type 0 compares the product
                // Id, type 1 BrandId and type 2 LabelId.
                return true;
            }
            if (perItemList.Exists(t => t.PermissionType == 1 && t.PermissionItemId == proItem.BrandId))
            {
                return true;
            }
            if (perItemList.Exists(t => t.PermissionType == 2 && t.PermissionItemId == proItem.LabelId))
            {
                return true;
            }
            if (perItemList.Exists(t => t.PermissionType == 3 && proItem.MultipleCategoryId.Contains(t.PermissionItemId.ToString())))
            {
                // Type 3 is a substring test that looks for the entry's item id, as text, inside
                // MultipleCategoryId.
                return true;
            }
            // No entry of types 0 to 3 matched, so the product is not blocked.
            return false;
        }

        /// <summary>
        /// 品牌过滤
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="brandList"></param>
        /// <returns></returns>
        public List<Model.BrandData> FilterPermissionBrand(Guid quarazoDataId, Guid customerId, List<Model.BrandData> brandList)
        {
            List<Model.BrandData> result = new List<Model.BrandData>();
            if (brandList != null)
            {
                List<Model.ProductData> perList = GetPermissionItem(quarazoDataId, customerId);
                // Keeps each brand with no type 1 entry for its Id. With entries 4 and 9, brands
                // 3, 4 and 9 leave only brand 3, and a null brandList returns an empty list
                // without a query.
                result = brandList.Where(t => perList.Count(p => p.PermissionType == 1 && p.PermissionItemId == t.Id) == 0).ToList();
            }
            return result;
        }

        /// <summary>
        /// 标签过滤
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="labelList"></param>
        /// <returns></returns>
        public List<Model.ProductLabelData> FilterPermissionLabel(Guid quarazoDataId, Guid customerId, List<Model.ProductLabelData> labelList)
        {
            List<Model.ProductLabelData> result = new List<Model.ProductLabelData>();
            if (labelList != null)
            {
                List<Model.ProductData> perList = GetPermissionItem(quarazoDataId, customerId);
                // Keeps each label that has no type 2 entry with its Id, and returns an empty list
                // for a null labelList.
                result = labelList.Where(t => perList.Count(p => p.PermissionType == 2 && p.PermissionItemId == t.Id) == 0).ToList();
            }
            return result;
        }

        /// <summary>
        /// 分类过滤
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="categoryList"></param>
        /// <returns></returns>
        public List<Model.ProductCategoryData> FilterPermissionCategory(Guid quarazoDataId, Guid customerId, List<Model.ProductCategoryData> categoryList)
        {
            List<Model.ProductCategoryData> result = new List<Model.ProductCategoryData>();
            if (categoryList != null)
            {
                List<Model.ProductData> perList = GetPermissionItem(quarazoDataId, customerId);
                // Keeps each category that has no type 3 entry with its Id. This is an exact Id
                // match, unlike the substring test for products.
                result = categoryList.Where(t => perList.Count(p => p.PermissionType == 3 && p.PermissionItemId == t.Id) == 0).ToList();
            }
            return result;
        }

    }
}
