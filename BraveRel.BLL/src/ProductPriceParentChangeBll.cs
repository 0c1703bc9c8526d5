/*
 * Business-layer wrapper that forwards product price-change queries and updates to a data-access
 * object it owns. Each constructor builds that object, optionally bound to a named database, and
 * every public method delegates to it. The paged list method also converts the returned rows into
 * typed objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类ProductPriceParentChangeBll 的摘要说明
    /// </summary>
    public class ProductPriceParentChangeBll : ProductPriceParentChange
    {
        /// <summary>
        /// 数据库名称，处理多函数问题
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Created in each constructor and never reassigned, so every call on an instance uses the
        /// same database choice.
        /// </summary>
        private ProductPriceParentChangeDal productpriceparentchangeDal;

        public ProductPriceParentChangeBll()
        {
            // The parameterless form records an empty database name, uses the data-access object's
            // default constructor and builds the base class with its parameterless constructor.
            this._dbName = "";
            this.productpriceparentchangeDal = new BraveRel.DAL.ProductPriceParentChangeDal();
        }

        /// <summary>
        /// Passes the same name to the base class and to the data-access object, so both target one
        /// database.
        /// </summary>
        public ProductPriceParentChangeBll(string dbName) : base(dbName) 
        {
            this._dbName = dbName;
            productpriceparentchangeDal = new BraveRel.DAL.ProductPriceParentChangeDal(dbName);
        }

        public int Count(string where)
        {
            // The where text is passed through unchanged, and this layer adds no checks of its
            // own.
            return this.productpriceparentchangeDal.Count(where);
        }

        /// <summary>
        /// 更新多价格,同时生成记录[CustomerId,ProductId,AutoUpOrDown,BatchUpOrDown,BatchOldMarketPrice,BatchNewMarketPrice]
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="productId"></param>
        /// <param name="parentOldMarketPrice"></param>
        /// <param name="parentNewMarketPrice"></param>
        /// <param name="levelId"></param>
        /// <param name="levelOldPrice"></param>
        /// <param name="levelNewPrice"></param>
        /// <param name="customerId"></param>
        /// <param name="customerOldPrice"></param>
        /// <param name="customerNewPrice"></param>
        /// <returns></returns>
        public bool UpdateMultiLevelProductPutaway(Guid manufacturersId, Guid quarazoDataId, long productId, decimal parentOldMarketPrice, decimal parentNewMarketPrice, long levelId, decimal levelOldPrice, decimal levelNewPrice, Guid customerId, decimal customerOldPrice, decimal customerNewPrice)
        {
            // The final argument is always null here. The other eleven values go to the data layer
            // in this method's parameter order.
            return this.productpriceparentchangeDal.UpdateMultiLevelProductPutaway(manufacturersId, quarazoDataId, productId, parentOldMarketPrice, parentNewMarketPrice, levelId, levelOldPrice, levelNewPrice, customerId, customerOldPrice, customerNewPrice, null);
        }

        /// <summary>
        /// 获取多形式客户价格变动记录
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<ProductPriceParentChangeInfo> GetCustomerProductChangePriceList(Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer returns a table and sets Counts. The shared helper maps the table's
            // rows to ProductPriceParentChangeInfo objects, and Counts reaches the caller as the
            // data layer set it.
            return BraveRel.Comm.DataTableHelper.DataTableToList<ProductPriceParentChangeInfo>(productpriceparentchangeDal.GetCustomerProductChangePriceList(quarazoDataId, wheres, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 更新标识为已查看
        /// </summary>
        /// <param name="quarazoDataId">推广商ID</param>
        /// <param name="ids">逗号分隔的产品调价记录</param>
        /// <returns></returns>
        public bool UpdateProductPriceParentChange(Guid quarazoDataId, string ids)
        {
            // The ids string is forwarded without parsing, so its format must already match what
            // the data layer expects.
            return this.productpriceparentchangeDal.UpdateProductPriceParentChange(quarazoDataId, ids);
        }

    }
}
