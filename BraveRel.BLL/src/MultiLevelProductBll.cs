/*
 * Business logic for a distributor's product rows, built on a data-access object that the
 * constructor binds to the default or a named database. Several methods compose a SET clause and a
 * WHERE clause as strings and send them to the data-access Update, returning whether it succeeded.
 * The others forward to dedicated data-access methods. InsertOrUpdate first asks a ProductDataBll,
 * opened on the stored database name, for a result about the market and cost prices, and hands
 * that result on.
 */
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System.Data;
using System;
using System.Data.SqlClient;
using BraveRel.Model.Enum;
using System.Linq.Expressions;

namespace BraveRel.BLL
{
    /// <summary>
    /// 分销商商品表
    /// </summary>
    public class MultiLevelProductBll : MultiLevelProduct
    {
        private string _dbName = "";
        private readonly MultiLevelProductDal mulLevelDal;
        private ProductDataBll productBll;
        public MultiLevelProductBll() : base()
        {
            this.mulLevelDal = new MultiLevelProductDal();
        }
        public MultiLevelProductBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            this.mulLevelDal = new MultiLevelProductDal(dbName);
        }

        /// <summary>
        /// 更新“热销首页”状态
        /// </summary>
        /// <param name="productId">商品ID</param>
        /// <param name="agencyId">客户ID</param>
        /// <param name="isShow">是否热销商品</param>
        /// <param name="homeorderindex">排序值</param>
        /// <returns></returns>
        public bool UpdateHomeShow(long productId, Guid agencyId, bool isShow, int? homeorderindex)
        {
            // Builds the SET clause; for example isShow true with homeorderindex 5 gives
            // "[IsHomeShow]=1,[HomeOrderIndex]=5", while a null homeorderindex sets only the flag
            // and leaves the stored order index as it is.
            string updateKeyValueStr = string.Format("[IsHomeShow]={0}", isShow ? 1 : 0);
            if (homeorderindex.HasValue)
            {
                updateKeyValueStr += string.Format(",[HomeOrderIndex]={0}", homeorderindex.Value);
            }
            // The WHERE clause limits the change to this manufacturer product for this customer,
            // with the Guid quoted as a string literal.
            return mulLevelDal.Update(updateKeyValueStr, string.Format("[ManuProductId]={0} AND [CustomerId]='{1}'", productId, agencyId));
        }
        /// <summary>
        /// 更新排序值，把新增数据的排序值随临排到最前面
        /// </summary>
        /// <param name="productId">商品ID</param>
        /// <param name="agencyId">经销商ID</param>
        /// <returns></returns>
        public bool UpdateSortHomeShow(long productId, Guid agencyId)
        {
            return mulLevelDal.UpdateSortHomeShow(productId, agencyId);
        }

        /// <summary>
        /// Converts the view rows from the data-access layer to ProductData and returns the first
        /// one; it returns null when the list is null or empty, and any further rows are dropped.
        /// </summary>
        public BraveRel.Model.ProductData GetModelFromView(Guid manufacturersId, Guid quarazoDataId, string productIds, string wheres, string orderBy)
        {
            IList<BraveRel.Model.ProductData> productList = DataTableHelper.DataTableToList<BraveRel.Model.ProductData>(mulLevelDal.GetModelFromView(manufacturersId, quarazoDataId, productIds, wheres, orderBy));
            if (productList != null && productList.Count != 0)
            {
                return productList[0];
            }
            return null;
        }

        /// <summary>
        /// 添加商品(从商品大厅添加全部客户)，修改商品(操作全部客户)
        /// </summary>
        /// <param name="ManufacturersId">厂家ID</param>
        /// <param name="mlPro">商品实体类</param>
        /// <returns></returns>
        public bool InsertOrUpdate(Guid ManufacturersId, BraveRel.Model.MultiLevelProduct mlPro)
        {
            productBll = new ProductDataBll(_dbName);
            // Only Id, MarketPrice and CostPrice of the ProductData are filled from mlPro, so the
            // price lookup sees just those three values.
            var mulResult = productBll.GetProductMarketCostPriceIsParentRelated(ManufacturersId, mlPro.CustomerId, new BraveRel.Model.ProductData { Id = mlPro.ManuProductId, MarketPrice = mlPro.MarketPrice, CostPrice = mlPro.CostPrice });
            return mulLevelDal.InsertOrUpdate(ManufacturersId, mlPro, mulResult);
        }

        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <param name="wheresql"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.MultiLevelProduct> GetListByWhere(string wheresql)
        {
            // Uses the inherited GetList with the raw WHERE string and maps each returned row to a
            // MultiLevelProduct.
            return DataTableHelper.DataTableToList<BraveRel.Model.MultiLevelProduct>(GetList(wheresql));
        }

        /// <summary>
        /// 开启库存不足商品自动下架
        /// </summary>
        /// <param name="quarazoDataId">当前客户ID</param>
        /// <param name="ids">厂家商品表Id数组</param>
        /// <returns></returns>
        public bool OnAutoSoldoutProduct(Guid quarazoDataId, string ids)
        {
            // The id string is reduced by ToIdList before it goes into the IN list, so only
            // numeric entries reach the SQL.
            return mulLevelDal.Update("[IsAutoSoldout]=1", string.Format(@"[ManuProductId] IN ({0}) and CustomerId='{1}'", ToIdList(ids), quarazoDataId));
        }

        /// <summary>
        /// 关闭库存不足商品自动下架
        /// </summary>
        /// <param name="quarazoDataId">当前客户ID</param>
        /// <param name="ids">厂家商品Id</param>
        /// <returns></returns>
        public bool OffAutoSoldoutProduct(Guid quarazoDataId, string ids)
        {
            return mulLevelDal.Update("[IsAutoSoldout]=0", string.Format(@"[ManuProductId] IN ({0}) and CustomerId='{1}'", ToIdList(ids), quarazoDataId));
        }

        /// <summary>
        /// 只保留逗号分隔的数字Id
        /// </summary>
        private static string ToIdList(string ids)
        {
            long value;
            // Splits on commas, trims each piece and keeps only the pieces that parse as long;
            // value is just the out target for TryParse. For example " 12, abc,7," gives "12,7",
            // and a null input is treated as an empty string.
            return string.Join(",", (ids ?? "").Split(',').Select(s => s.Trim()).Where(s => long.TryParse(s, out value)));
        }

        /// <summary>
        /// 修改多级分销商品市场价
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="quarazoDataId">客户Id</param>
        /// <param name="productId">商品Id</param>
        /// <param name="OldMarketPrice">商品市场价(旧)</param>
        /// <param name="NewMarketPrice">商品市场价(新)</param>
        /// <returns></returns>
        public bool UpdateMultiLevelProductMarketPrice(Guid manufacturersId, Guid quarazoDataId, long productId, decimal OldMarketPrice, decimal NewMarketPrice)
        {
            // Forwards the old and new market prices unchanged, with null as the data-access
            // call's last argument.
            return mulLevelDal.UpdateMultiLevelProductMarketPrice(manufacturersId, quarazoDataId, productId, OldMarketPrice, NewMarketPrice, null);
        }
    }
}
