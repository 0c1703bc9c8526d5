using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// Extends the stored competitor record with display names, customer details, images and chosen
    /// spec options.
    /// </summary>
    public class CompetingGoodsRecordsModel:CompetingGoodsRecords
    {
        /// <summary>
        /// Both lists start empty, never null, so views and binders can add to or iterate them at
        /// once.
        /// </summary>
        public CompetingGoodsRecordsModel() {
            this.ImgList = new List<AttachmentDataTemp>();
            this.options = new List<CompetingGoodsSpecOption>();
        }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 产品类别
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string CustomerAddress { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public int CustomerProvince { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public int CustomerCity { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public int CustomerArea { get; set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string LinkmanPhone { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string LinkmanName { get; set; }
        /// <summary>
        /// 主营业务
        /// </summary>
        public String MainBusiness { get; set; }

        /// <summary>
        /// 合作意向
        /// </summary>
        public bool IsCooperation { get; set; }
        /// <summary>
        /// 经营地址
        /// </summary>
        public string StoreAddress { get; set; }
        /// <summary>
        /// 图片信息列表
        /// </summary>
        public List<AttachmentDataTemp> ImgList { get; set; }

        /// <summary>
        /// 市场上品牌所属经销商
        /// </summary>
        public Guid CustomerParentId { get; set; }

        /// <summary>
        /// 所属经销商名称
        /// </summary>
        public string AgencyName { get; set; }
        /// <summary>
        /// CategoryID上一级ID 
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// Spec id for this record; the spec options picked for it are kept in options.
        /// </summary>
        public long SpecId { get; set; }

        /// <summary>
        /// Selected spec values; each entry pairs a parent spec with the chosen key.
        /// </summary>
        public List<CompetingGoodsSpecOption> options { get; set; }
    }
    /// <summary>
    /// One chosen spec value: parent is the spec group id, key the value id within it.
    /// </summary>
    public class CompetingGoodsSpecOption {
        /// <summary>
        /// 父级
        /// </summary>
        public long parent { get; set; }
        /// <summary>
        /// Value id under parent; a pair of parent and key identifies one choice.
        /// </summary>
        public long key { get; set; }
    }
}
