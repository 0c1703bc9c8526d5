/*
 * Reads and changes whether a customer's multi-level products are on sale. Each constructor
 * creates the data-access object on the default or named database. UpdateMultiLevelProductPutaway
 * and the IsPutaway overload that takes an id forward to that object. The overload that takes a
 * ProductData checks this customer's own row first and falls back on the product's flag.
 */
using BraveRel.DAL;
using BraveRel.Model;
using System;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 多级客户商品表
    /// </summary>
    public class MultiLevelProductNoPutawayBll : MultiLevelProductNoPutaway
    {
        private string _dbName = "";
        private readonly MultiLevelProductNoPutawayDal multilevelproductnoputawayDal;
        public MultiLevelProductNoPutawayBll() : base()
        {
            this.multilevelproductnoputawayDal = new MultiLevelProductNoPutawayDal();
        }
        public MultiLevelProductNoPutawayBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            this.multilevelproductnoputawayDal = new MultiLevelProductNoPutawayDal(dbName);
        }

        /// <summary>
        /// 厂家商品信息设置不上架（修改多级客户商品表）
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="quarazoDataId">客户Id</param>
        /// <param name="productIds">商品ID</param>
        /// <param name="isPutaway">要修改的是否上架状态</param>
        /// <param name="isContainCur">boolean true 包含当前厂家  false 不包含当前厂家</param>
        /// <returns></returns>
        public bool UpdateMultiLevelProductPutaway(Guid manufacturersId, Guid quarazoDataId, string productIds, bool isPutaway, bool isContainCur)
        {
            // isContainCur and the other arguments pass through unchanged; the data-access method
            // decides which rows they touch.
            return multilevelproductnoputawayDal.UpdateMultiLevelProductPutaway(manufacturersId, quarazoDataId, productIds, isPutaway, isContainCur);
        }

        /// <summary>
        /// 多级客户商品是否上架，真实上架
        /// </summary>
        /// <param name="quarazoDataId">客户Id</param>
        /// <param name="productId">商品Id</param>
        /// <returns></returns>
        public bool IsPutaway(Guid quarazoDataId, long productId)
        {
            return multilevelproductnoputawayDal.IsPutaway(quarazoDataId, productId);
        }

        /// <summary>
        /// 多级客户商品是否上架
        /// </summary>
        /// <param name="quarazoDataId">客户Id</param>
        /// <param name="productItem">商品信息</param>
        /// <returns></returns>
        public bool IsPutaway(Guid quarazoDataId, BraveRel.Model.ProductData productItem)
        {
            // Looks up this customer's row for the product; productItem must not be null, because
            // its Id is read here.
            BraveRel.Model.MultiLevelProductNoPutaway mnpmodel = GetModel(string.Format("CustomerId='{0}' AND ManuProductId={1}", quarazoDataId, productItem.Id));
            // A customer row overrides the product: its IsPutaway is returned when found, and
            // otherwise the ProductData's own IsPutaway decides.
            if (mnpmodel != null)
            {
                return mnpmodel.IsPutaway;
            }
            else
            {
                return productItem.IsPutaway;
            }
        }
    }
}
