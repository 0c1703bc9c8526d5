/*
 * Business-layer access to the product–customer link rows, including the price-change flag that
 * several queries read. Each method hands its arguments to a Product_customer_midDal created in
 * the constructor, on the default database or on the one named by dbName, which also goes to the
 * base class. Methods returning IList convert the DAL's DataTable with
 * DataTableHelper.DataTableToList, while DataTable, bool and nullable results are passed through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using Newtonsoft.Json;

namespace BraveRel.BLL
{
    /// <summary>
    /// 商品客户中间表
    /// </summary>
    public class Product_customer_midBll : Product_customer_mid
    {
        string _dbName;
        Product_customer_midDal dal;
        public Product_customer_midBll()
        {
            _dbName = "";
            dal = new Product_customer_midDal();
        }

        public Product_customer_midBll(string dbName) :
            base(dbName)
        {
            _dbName = dbName;
            dal = new Product_customer_midDal(dbName);
        }

        public bool SaveBulk(DataTable dt, string tableName)
        {
            // flag starts true, so a null or empty table reports success without any DAL call;
            // otherwise the result of the DAL's transactional batch write into tableName is
            // returned.
            bool flag = true;
            if (dt != null && dt.Rows.Count > 0)
                flag = dal.ExecuteSqlBatchTran(dt, tableName);


            return flag;
        }

        /// <summary>
        /// 删除可分销的商品，且增加可分销客户
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="list"></param>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public bool DeleteAndAdd(long productId, List<Model.Product_customer_mid> list, Guid manuId)
        {
            // The deletion and the insertion are both done by this one DAL call; productId, the
            // list and manuId are forwarded unchanged.
            return dal.DeleteAndAdd(productId, list, manuId);

        }

        /// <summary>
        /// 查询分销商品，是否允许改价
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Model.Product_customer_mid GetProductCustomerMid_IsAllowPriceName(Guid affidataId, Guid customerId, long productId)
        {
            return dal.GetProductCustomerMid_IsAllowPriceName(affidataId, customerId, productId);
        }

        /// <summary>
        /// 查询客户的改价权限
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Nullable<bool> GetCustomerIsAllowPriceName(Guid customerId, long productId)
        {
            // The nullable result is returned exactly as the DAL gives it, so callers must handle
            // null as well as true and false.
            return dal.GetCustomerIsAllowPriceName(customerId, productId);
        }

        /// <summary>
        /// 通过条件查询数据
        /// </summary>
        /// <param name="wheresql"></param>
        /// <returns></returns>
        public IList<Model.Product_customer_mid> GetListByWhere(string wheresql)
        {
            // Uses the inherited GetList with the raw where text and maps each row to a
            // Product_customer_mid.
            return DataTableHelper.DataTableToList<Model.Product_customer_mid>(GetList(wheresql));
        }

        /// <summary>
        /// 检查指定经销商或代理商下是否设置可分销客户的价格
        /// </summary>
        /// <param name="productIds">商品ids</param>
        /// <param name="where">任何整合的sql</param>
        /// <returns></returns>
        public List<bool> GetExistCustomerPriceByProductIds(List<long> productIds, string where = "")
        {
            // where defaults to an empty string and is forwarded as is; the list of booleans comes
            // back from the DAL unchanged.
            return dal.GetExistCustomerPriceByProductIds(productIds, where);
        }


        /// <summary>
        /// 经销商全部可分销客户的关系
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere)
        {
            return dal.GetListByView(strWhere);
        }


        /// <summary>
        /// 代理商全部可分销客户自己的关系
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetListByViewForAgency(string strWhere)
        {
            return dal.GetListByViewForAgency(strWhere);
        }

        /// <summary>
        /// 多级分销可设置价格的客户
        /// </summary>
        /// <returns></returns>
        public IList<Model.Product_customer_mid> GetMultiLevelCustomer(Guid affidataId, long productId)
        {
            // The DAL's table for the given affiliation and product is converted row by row into
            // models.
            return DataTableHelper.DataTableToList<Model.Product_customer_mid>(dal.GetMultiLevelCustomer(affidataId, productId));
        }

        /// <summary>
        /// 获取客户商品关系
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="productIdList">商品ID集合</param>
        /// <param name="isAllowPriceName">是否允许改价</param>
        /// <returns></returns>
        public IList<Model.Product_customer_mid> GetProductCustomerMid(Guid customerId, List<long> productIdList, bool? isAllowPriceName = null)
        {
            // isAllowPriceName defaults to null and is forwarded unchanged, null included,
            // together with the product id list.
            return DataTableHelper.DataTableToList<Model.Product_customer_mid>(dal.GetProductCustomerMid(customerId, productIdList, isAllowPriceName));
        }
    }
}
