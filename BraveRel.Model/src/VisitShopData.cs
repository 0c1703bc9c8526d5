using System;
using System.Collections.Generic;
namespace BraveRel.Model
{
    /// <summary>
    /// 来访记录 基于产品维度
    /// </summary>
    public class VisitShopAnalysis
    {
        /// <summary>
        /// Per-day summary of shop and product visits. VisitDate is a preformatted string, not a
        /// DateTime.
        /// </summary>
        public string VisitDate { get; set; }

        public int VisitorQty { get; set; }

        /// <summary>
        /// The counts are set by the caller. They are not derived from VisitorList, so they can
        /// differ from its contents.
        /// </summary>
        public int VisitShopCount { get; set; }

        public int VisitProductCount { get; set; }

        public List<VisitShopData> VisitorList { get; set; }
    }

    /// <summary>
    /// 拜访店铺信息
    /// </summary>
    public class VisitShopData
    {
        /// <summary>
        /// 店铺Id
        /// </summary>
        public long ShopId { get; set; }
        /// <summary>
        /// 來訪客戶Id
        /// </summary>
        public Guid VisitorId { get; set; }
        /// <summary>
        /// 來訪客戶名稱
        /// </summary>
        public string VisitorName { get; set; }
        /// <summary>
        /// 來訪客戶手機號
        /// </summary>
        public string VisitorPhone { get; set; }
        /// <summary>
        /// 來訪時間
        /// </summary>
        public DateTime VisiteTime { get; set; }

        /// <summary>
        /// 來訪時間
        /// </summary>
        public string VisitDate { get; set; }
        /// <summary>
        /// 匯訪SKU數
        /// </summary>
        public int VisitSKUQty { get; set; }
        /// <summary>
        /// 來訪產品數
        /// </summary>
        public int VisitProductCount { get; set; }

        /// <summary>
        /// 拜访产品列表
        /// </summary>
        public List<VisitProductData> ProductList { set; get; }
    }

    /// <summary>
    /// 拜访产品数据
    /// </summary>
    public class VisitProductData
    {
        /// <summary>
        /// 店铺Id
        /// </summary>
        public long ShopId { get; set; }
        /// <summary>
        /// 來訪客戶Id
        /// </summary>
        public Guid VisitorId { get; set; }

        /// <summary>
        /// id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// idstr
        /// </summary>
        public string ProductIdStr
        {
            // Read-only string form of ProductId, recomputed on every read.
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// 所属厂家
        /// </summary>
        public Guid ManufacturersId { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string ModelNum { get; set; }
        /// <summary>
        /// 产品主图缩略图名称
        /// </summary>
        public string ImgName { get; set; }

        /// <summary>
        /// 产品主图缩略图链接
        /// </summary>
        public string ImgNameUrl { get; set; }
        /// <summary>
        /// 來訪時間
        /// </summary>
        public DateTime VisitTime { get; set; }
        /// <summary>
        /// 拜访日期
        /// </summary>
        public string VisitDate { get; set; }
    }
}
