/*
 * Passes product parent-change notice work to the data layer: counting notices, listing them a
 * page at a time for a manufacturer and a quarazoDataId, and recording price revisions. The
 * listing maps the returned table to ProductParentChangeNoticeInfo objects through
 * DataTableHelper. The price methods hand every argument over unchanged and return the data
 * layer's success flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.BLL;
using System.Data;
using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	/// <summary>
	/// WelleLix_ProductParentChangeNotice数据访问类:WelleLix_ProductParentChangeNotice
	/// </summary>
	public class ProductParentChangeNoticeBll:ProductParentChangeNotice
	{
        private string _dbName;
        private ProductParentChangeNoticeDal proparentnoticeDal;
        public ProductParentChangeNoticeBll() 
        {
            _dbName = "";
            proparentnoticeDal = new ProductParentChangeNoticeDal();
        }

        public ProductParentChangeNoticeBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            proparentnoticeDal = new ProductParentChangeNoticeDal(dbName);
        }

        /// <summary>
        /// 获取通知条数
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int Count(string where)
        {
            // The where text reaches the data layer exactly as given.
            return proparentnoticeDal.Count(where);
        }
        public IList<ProductParentChangeNoticeInfo> ProductParentChangeNoticeList(Guid manufacturersId, Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) 
        {
            DataTable dt = proparentnoticeDal.ProductParentChangeNoticeList(manufacturersId, quarazoDataId, wheres, orderBy, pageSize, pageIndex, out Counts);
            // DataTableHelper's generic mapping turns the table's columns into
            // ProductParentChangeNoticeInfo properties. Counts has already been filled by the data
            // layer before this mapping runs.
            return DataTableHelper.DataTableToList<ProductParentChangeNoticeInfo>(dt);
        }

        /// <summary>
        /// 商品价格修订-市场指导价
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="productId"></param>
        /// <param name="oldMarketPrice"></param>
        /// <param name="marketPrice"></param>
        /// <returns></returns>
        public bool ProductPriceParentChangeResult_MarketPrice(Guid manufacturersId, Guid quarazoDataId, long productId, decimal oldMarketPrice, decimal marketPrice)
        {
            // The old market price is passed along with the new one, so the data layer receives
            // the previous value next to the revised one.
            return proparentnoticeDal.ProductPriceParentChangeResult_MarketPrice(manufacturersId, quarazoDataId, productId, oldMarketPrice, marketPrice);
        }

        /// <summary>
        /// 商品价格修订-代理价
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <param name="oldCostPrice"></param>
        /// <param name="costPrice"></param>
        /// <param name="levelId"></param>
        /// <returns></returns>
        public bool ProductPriceParentChangeResult_CostPrice(Guid manufacturersId, Guid quarazoDataId, Guid customerId, long productId, decimal oldCostPrice, decimal costPrice, long levelId, decimal oldDiscountRatio, decimal oldMultiple)
        {
            // Besides the old and new cost price, the level id and the previous discount ratio and
            // multiple are forwarded, so the revision also carries the earlier pricing terms.
            return proparentnoticeDal.ProductPriceParentChangeResult_CostPrice(manufacturersId, quarazoDataId, customerId, productId, oldCostPrice, costPrice, levelId, oldDiscountRatio, oldMultiple);
        }
	}
}
