/*
 * Reads and rewrites the rows that link products to customers, some of them through views, for a
 * manufacturer or agency. DeleteAndAdd replaces a product's released rows for one manufacturer
 * inside a single transaction. The remaining methods build SQL text from ids and caller-supplied
 * conditions and return DataTables, model objects or flags. Most of them log exceptions and return
 * null instead of throwing, so callers must treat null as failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
	/// 数据访问类:Product_customer_mid
	/// </summary>
    public class Product_customer_midDal : Product_customer_mid
    {
        #region constructor
        /// <summary>
        /// Leaves _dbName empty; the SystemSettingDal and CustomerDataDal created later inherit
        /// this empty name.
        /// </summary>
        public Product_customer_midDal()
        {
            _dbName = "";
        }

        public Product_customer_midDal(string dbName) : base(dbName)
        {
            _dbName = dbName;
        }
        #endregion

        #region fields
        private string _dbName;
        private SystemSettingDal systemsettingDal;
        private CustomerDataDal customerDal;
        #endregion

        /// <summary>
        /// 删除往来商表的数据，再添加
        /// </summary>
        public bool DeleteAndAdd(long productId, List<BraveRel.Model.Product_customer_mid> list, Guid manuId)
        {
            // The delete and all inserts share one transaction. An exception in either step rolls
            // back both, so the old rows are never lost without the new ones taking their place.
            // This catch does not log the error; it only returns false.
            bool ret = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        //删除对应的往来商
                        DeleteByWhere(string.Format("[ProductId]={0} AND [ManufacturersId]='{1}'" +
                                                                                    " AND [Release]=1", productId, manuId), tran);
                        //添加往来商
                        for (int i = 0; i < list.Count(); i++)
                        {
                            Add(list[i], tran);
                        }
                        tran.Commit();
                        ret = true;
                    }
                    catch
                    {
                        tran.Rollback();
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// 通过产品Id集合判断该往来商是否批发
        /// </summary>
        public List<bool> GetExistCustomerPriceByProductIds(List<long> productIds, string where)
        {
            try
            {
                // Runs one Exists query per product id, so the result lines up with productIds by
                // position. ToList forces every query inside the try, so a failure on any id
                // returns null instead of a partial list. The where text must be a complete
                // condition, because " AND [ProductId]=..." is appended to it.
                List<bool> returnList = productIds.Select(x =>
                {
                    return Exists(string.Format("{0} AND [ProductId]={1}",
                         where, x));
                }).ToList();
                return returnList;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过View读取List
        /// </summary>
        public DataTable GetListByView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_Product_customer_mid ");
                // A null strWhere throws on Trim, which the catch turns into a null result. Empty
                // or whitespace text means no filter.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过View读取List
        /// </summary>
        public DataTable GetListByViewForAgency(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_Product_customer_mid_MultiLevel ");
                // Same as GetListByView but reads the multi-level view.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据affidataId获取这个机构设置的全部下级机构代理关系
        /// </summary>
        /// <param name="affidataId">所属机构Id</param>
        /// <param name="productId">产品Id</param>
        /// <returns></returns>
        public DataTable GetMultiLevelCustomer(Guid affidataId, long productId)
        {
            try
            {
                // The "1 = 1" lets the later conditions all start with "and". Only customers whose
                // ParentId is affidataId and that have IsMultiLevel set are returned.
                string strSql = string.Format("select * from Product_customer_mid " +
                    "join CustomerData on Product_customer_mid.CustomerId = CustomerData.Id " +
                        "where 1 = 1 and CustomerData.ParentId = '{0}' and CustomerData.IsMultiLevel = 1 ",
                    affidataId);
                // A productId of 0 or less returns the links for all products.
                if (productId > 0)
                {
                    strSql += string.Format(" and Product_customer_mid.ProductId={0}", productId);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据产品ID、机构Id和往来商Id得到是否显示产品报价
        /// </summary>
        public Model.Product_customer_mid GetProductCustomerMid_IsAllowPriceName(Guid affidataId, Guid customerId, long productId)
        {
            systemsettingDal = new SystemSettingDal(_dbName);
            // The system setting is read before the link row, because it can override the row's
            // IsAllowPriceName.
            bool isUsePriceName = systemsettingDal.IsUsePriceName(affidataId);
            IList<Model.Product_customer_mid> list = DataTableHelper.DataTableToList<Model.Product_customer_mid>(GetList(string.Format("ManufacturersId='{0}' and CustomerId='{1}' and ProductId={2} and release=1",
                affidataId, customerId, productId)));
            if (list != null && list.Count > 0)
            {
                // When the institution does not use price names, the flag is forced to false
                // whatever the row stores. Only the first matching released row is returned, and
                // null means no link exists.
                list[0].IsAllowPriceName = isUsePriceName ? list[0].IsAllowPriceName : false;
                return list[0];
             }
            return null;
        }

        /// <summary>
        /// 根据往来商Id和产品Id得到是否显示产品报价
        /// </summary>
        public Nullable<bool> GetCustomerIsAllowPriceName(Guid customerId, long productId)
        {
            // Unlike the method above, this method does not filter by manufacturer or apply the
            // system setting. A null result means no released link, which the caller can tell
            // apart from a stored false.
            IList<Model.Product_customer_mid> list = DataTableHelper.DataTableToList<Model.Product_customer_mid>(GetList(string.Format("CustomerId='{0}' and ProductId={1} and release=1",
                                    customerId, productId)));
            if (list != null && list.Count > 0)
            {
                return list[0].IsAllowPriceName;
            }
            return null;
        }

        /// <summary>
        /// 获取往来商联系表数据
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="productIdList">产品ID集合</param>
        /// <param name="isAllowPriceName">是否显示产品报价</param>
        /// <returns></returns>
        public DataTable GetProductCustomerMid(Guid customerId, List<long> productIdList, Nullable<bool> isAllowPriceName)
        {
            // An empty customer id or an empty id list returns null without querying.
            if (customerId == Guid.Empty || productIdList == null || productIdList.Count <= 0)
            {
                return null;
            }
            Guid manufacturersId = Guid.Empty;
            DataTable resultDt;
            //获得往来商关联数据
            customerDal = new CustomerDataDal(_dbName);
            Model.CustomerData cdata = customerDal.GetModel(customerId);
            if (null != cdata)
            {
                // The manufacturer is taken from the customer's ParentId. A missing customer or an
                // empty ParentId leads to the null return below.
                manufacturersId = cdata.ParentId;
            }
            if (manufacturersId != Guid.Empty)
            {
                try
                {
                    // The product ids are joined with commas, so [7, 9] becomes '7,9', and passed
                    // to dbo.func_splitid for the join. A null isAllowPriceName adds no filter.
                    // true and false add IsAllowPriceName = 1 or = 0.
                    string strSql = string.Format(" select Product_Customer_Mid.* from Product_Customer_Mid " +
                            "  inner join dbo.func_splitid('{0}', ',') as lid " +
                            "             on Product_Customer_Mid.ProductId = convert(bigint, replace(lid.id, '''', '')) " +
                            "  where ManufacturersId = '{1}' " +
                            "  and CustomerId = '{2}' " +
                            "  {3} ",
                        string.Join(",", productIdList), manufacturersId, customerId, (!isAllowPriceName.HasValue ? "" : string.Format(" and IsAllowPriceName = {0} ", isAllowPriceName.Value ? 1 : 0)));
                    resultDt = Query(strSql.ToString()).Tables[0];                    
                }
                catch (Exception ex)
                {
                    // A query failure is logged and reported as null, the same as the guard cases
                    // above.
                    ExceptionHandler.HandleException(ex);
                    resultDt = null;
                }
            }
            else
            {
                return null;
            }
            return resultDt;
        }
    }
}
