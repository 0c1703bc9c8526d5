/*
 * Loads the detail items of a floor and turns them into FloorDetail models, then filters floors
 * and their details by the device a shop page is shown on. GetFloorDetailDataList runs one
 * data-layer query, maps each row onto a FloorDetail, and attaches a Floor, ProductData or
 * PromotionMainData model chosen by the row's Type. GetFloorDetailDataFillList first reads the
 * published or draft detail rows to learn which Types a floor holds. It then calls
 * GetFloorDetailDataList once per Type, enriches products with prices, promotions, spec counts,
 * commissions and share data, and merges everything sorted by SortNumber. FilterFloor and
 * FilterFloorDetail both read a comma-separated type list from config keyed by source. The first
 * turns it into a SQL fragment; the second retypes matching details in memory.
 */
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Collections.Generic;
using System;
using System.Linq;

namespace BraveRel.BLL
{
    /// <summary>
    /// 楼层 业务逻辑类
    /// </summary>
    public class FloorBLL : Floor
    {
        #region 构造函数

        /// <summary>
        /// Database key handed to every business object created inside the methods below, so they
        /// all work against the same database as floorDal.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Built in both constructors, so every public method can rely on it being non-null.
        /// </summary>
        private DAL.FloorDal floorDal;
        /// <summary>
        /// These four fields are not set by either constructor. GetFloorDetailDataFillList assigns
        /// them on each call, so they stay null until that method has run at least once.
        /// </summary>
        private ProductDataBll productBll;
        private SystemSettingBll settingBll;
        private FloorDetailDraft FloorDetailDraftBll;
        private FloorDetail FloorDetailBll;
        public FloorBLL()
        {
            this._dbName = "";
            floorDal = new DAL.FloorDal();
        }
        /// <summary>
        /// The key is passed to the Floor base constructor and also kept in _dbName for the
        /// collaborators built later.
        /// </summary>
        public FloorBLL(string dbkey) : base(dbkey) {
            this._dbName = dbkey;
            floorDal = new DAL.FloorDal(dbkey);
        }
        #endregion

        #region [中间层

        /// <summary>
        /// 获取楼层明细数据
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="floorId"></param>
        /// <returns></returns>
        public IList<Model.FloorDetail> GetFloorDetailDataList(Guid manufacturersId, Guid affidataId, Guid customerId, bool isAgency, int applyTo, long floorId, int type, int flag, bool isDraft, int PresellSeachFlag = 1)
        {
            // The result list is created up front, so a null or empty DataTable yields an empty
            // list rather than null.
            IList<Model.FloorDetail> flooderlist = new List<Model.FloorDetail>();
            Model.FloorDetail modelfloor = null;
            // One query returns every row of this floor for the given Type. The other arguments,
            // including isDraft and PresellSeachFlag, are only forwarded to the data layer.
            DataTable dt = floorDal.GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floorId, type, flag, isDraft, PresellSeachFlag);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow item in dt.Rows)
                {
                    // Columns are mapped onto FloorDetail by name. Id is then overwritten from the
                    // FloorDetailId column, because the same row is mapped again below onto a
                    // nested model that has its own Id.
                    modelfloor = DataTableHelper.DataRowToModel<Model.FloorDetail>(item);
                    modelfloor.Id = Transform.TransInt64(item["FloorDetailId"].ToString());
                    // Type -1 attaches a Floor model, Type 1 a ProductData and Type 3 a
                    // PromotionMainData. Any other Type gets no nested model. The ?? fallback
                    // keeps the nested model non-null even when mapping returns null.
                    if (modelfloor.Type == -1)
                    {
                        modelfloor.FloorModel = DataTableHelper.DataRowToModel<Model.Floor>(item) ?? new Model.Floor();
                    }
                    else if (modelfloor.Type == 1)
                    {
                        modelfloor.ProductModel = DataTableHelper.DataRowToModel<Model.ProductData>(item) ?? new Model.ProductData();
                        // The nested product's Id is taken from the detail's ProductId. The
                        // visibility check below keys on ProductModel.Id > 0, so a product left at
                        // Id 0 would never be checked.
                        modelfloor.ProductModel.Id = modelfloor.ProductId;
                    }
                    else if (modelfloor.Type == 3)
                    {
                        // As with products, the promotion's Id comes from the detail's
                        // PromotionMainId rather than from the mapped row.
                        modelfloor.PromotionMainModel = DataTableHelper.DataRowToModel<Model.PromotionMainData>(item) ?? new Model.PromotionMainData();
                        modelfloor.PromotionMainModel.Id = modelfloor.PromotionMainId;
                    }
                    flooderlist.Add(modelfloor);
                }
                //判断是否为编辑，非草稿编辑
                if (!isDraft && new AccountBll().NonStandardCheckPower(manufacturersId, 332))
                {
                    // This local shadows the productBll field, so this method never touches the
                    // field that GetFloorDetailDataFillList sets.
                    ProductDataBll productBll = new ProductDataBll(this._dbName);
                    //代表是编辑楼层
                    //根据ID获取商品
                    ProductVisibleBll bll = new ProductVisibleBll(this._dbName);
                    // Collects the Ids of details that carry a product with a positive Id. For
                    // example, Ids 5 and 9 produce the filter "Id IN (5,9)" below. When the list
                    // is empty, no product query is made.
                    List<long> ids = flooderlist.Where(t => t.ProductModel != null && t.ProductModel.Id > 0).Select(t => t.ProductModel.Id).ToList();
                    if (ids.Count > 0)
                    {
                        List<Model.ProductData> iprodlist = productBll.GetModelList("Id IN (" + string.Join(",", ids) + ")");
                        // GetVisibleProduct receives the loaded products with the manufacturer and
                        // customer. Any product Id missing from its result is treated as not
                        // linkable in the loop below.
                        List<Model.ProductData> probl = bll.GetVisibleProduct(manufacturersId, customerId, iprodlist);

                        foreach (Model.FloorDetail item in flooderlist)
                        {
                            //商品ID,NOLINK标记
                            if (item.ProductModel != null && item.ProductModel.Id > 0 && !item.IsNoLinkProduct && !probl.Exists(t => t.Id == item.ProductModel.Id))
                            {
                                item.IsNoLinkProduct = true;
                            }
                        }
                    }


                }
            }
            // Rows are returned in DataTable order. Sorting by SortNumber is left to
            // GetFloorDetailDataFillList.
            return flooderlist;
        }

        /// <summary>
        /// 填充楼层详细列表
        /// </summary>
        /// <returns></returns>
        public IList<Model.FloorDetail> GetFloorDetailDataFillList(Guid manufacturersId, Guid affidataId, Guid customerId, bool isAgency, int applyTo, Model.Floor floor, int flag, bool isDraft, bool IsSeachNoStartSalesPresell = true)
        {
            // The productBll and settingBll fields are replaced on every call, so a second call
            // discards the previous instances.
            productBll = new ProductDataBll(_dbName);
            settingBll = new SystemSettingBll(_dbName);
            var disMemberBll = new DistributionMemberBll(_dbName);
            var bllCustomer = new CustomerDataBll(_dbName);
            FloorMaterial floorMatBll = new FloorMaterial(_dbName);
            LiveBroadcastBll livebll = new LiveBroadcastBll(_dbName);
            //获取权限
            bool nonStandardspu = new AccountBll().NonStandardCheckPower(manufacturersId, 327);
            //看是否开启了定制化规格
            bool isCustomSpec = ConfigHelper.IsOpenCustomSpec(manufacturersId);

            IList<Model.FloorDetail> flooderlist = new List<Model.FloorDetail>();
            // The bool is turned into 1 or 0 and passed as PresellSeachFlag to every per-type
            // query below.
            int PresellSeachFlag = IsSeachNoStartSalesPresell ? 1 : 0;
            #region 楼层明细数据分捡

            // This list is used only to learn which Types occur in the floor. The models actually
            // returned come from the per-type queries that follow.
            IList<Model.FloorDetail> flooderdetaillist = new List<Model.FloorDetail>();

            // Published floors read FloorDetail rows, while draft editing reads FloorDetailDraft
            // rows for the same FloorId.
            if (!isDraft)
            {
                FloorDetailBll = new FloorDetail(_dbName);
                //非草稿编辑已发布楼层
                var detaillist = FloorDetailBll.GetModelList(string.Format(" FloorId={0} ", floor.Id));
                if (detaillist != null && detaillist.Count > 0)
                {
                    foreach (var item in detaillist)
                    {
                        flooderdetaillist.Add(item);
                    }
                }
            }
            else
            {
                //草稿编辑,编辑页面从草稿中取
                FloorDetailDraftBll = new FloorDetailDraft(_dbName);
                IList<Model.FloorDetailDraft> draftlist = FloorDetailDraftBll.GetModelList(string.Format(" FloorId={0} ", floor.Id));
                if (draftlist != null && draftlist.Count > 0)
                {
                    foreach (var item in draftlist)
                    {
                        // Each draft row is copied into a FloorDetail, so both branches feed one
                        // list type into the Type checks below.
                        flooderdetaillist.Add(Utility.ObjectToObject<Model.FloorDetail>(item));
                    }
                }
            }
            #endregion
            // With no detail rows, the empty result is returned at once and none of the per-type
            // queries run.
            if (flooderdetaillist == null || flooderdetaillist.Count <= 0)
            {
                return flooderlist.OrderBy(fd => fd.SortNumber).ToList<Model.FloorDetail>();
            }

            //商品
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Product) > 0)
            {
                // This is the only Type whose items are enriched. Every step in this block assumes
                // each returned detail has a non-null ProductModel.
                var productlist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Product, flag, isDraft, PresellSeachFlag);
                if (productlist != null && productlist.Count > 0)
                {
                    // Both strings start with a comma, and each value is appended with a trailing
                    // comma. For example, ItemIds 12 and 34 give ",12,34,". A null ItemId adds
                    // nothing, because the ternary yields "" before any comma is added.
                    string itemids = ",";
                    string speckeys = ",";
                    //拼接查询字符串
                    foreach (var p in productlist)
                    {
                        itemids += p.ItemId == null ? "" : p.ItemId.ToString() + ",";
                        speckeys += p.ProductModel.AffiliationId + ",";
                    }

                    // A customer that is not found is replaced by an empty CustomerData, so
                    // customer.ParentId can still be read in every lookup below.
                    var customer = bllCustomer.GetModel(customerId) ?? new Model.CustomerData();
                    // When itemids is still just "," (no product had an ItemId), the price query
                    // is skipped and an empty list is used. The promotion query on the next line
                    // is still called with the same string.
                    var itemprice = !",".Equals(itemids) ? productBll.GetProductOrderPriceList(manufacturersId, customer.ParentId, customerId, itemids) : new List<Model.ProductData>();
                    // 获取商品促销信息
                    var pdlist = productBll.GetProductPromotionList(customer.ParentId, customerId, 1, (int)PromotionType.Normal, (int)LimitedTime.LimitedTimePromotional, itemids, false);
                    //商品规格
                    var productSpecCounts = productBll.GetProductSpecCountList(speckeys);

                    #region 获取加价

                    // The price name depends only on customer.ParentId, so it is read once and
                    // copied onto each product in the loop.
                    string priceName = settingBll.PriceName(customer.ParentId);//系统价格名称

                    #endregion

                    Model.ProductData itemprice_tmp = null;
                    Model.ProductData pdmodel_tmp = null;
                    Model.ProductData productSpecCounts_tmp = null;
                    foreach (var detailmodel in productlist)
                    {

                        // Price, promotion and spec count are each matched from batch results by
                        // product Id or AffiliationId. The price match may be null when no row was
                        // returned for a product, and it is passed to SetProductOrderPriceCount as
                        // it is.
                        itemprice_tmp = itemprice.Where(p => p.Id == detailmodel.ProductModel.Id).FirstOrDefault();
                        productBll.SetProductOrderPriceCount(customer.ParentId, itemprice_tmp, detailmodel.ProductModel);
                        detailmodel.ProductModel.PriceName = priceName;
                        //促销信息
                        pdmodel_tmp = pdlist.Where(p => p.Id == detailmodel.ProductModel.Id).FirstOrDefault();
                        // Promotion data is copied only for a match with a positive Id. The
                        // displayed PromotionName comes from the rule of the first entry in
                        // PromotionList.
                        if (pdmodel_tmp != null && pdmodel_tmp.Id > 0)
                        {
                            detailmodel.ProductModel.Promotion = pdmodel_tmp.Promotion;
                            detailmodel.ProductModel.PromotionList = pdmodel_tmp.PromotionList;
                            if (pdmodel_tmp.PromotionList != null && pdmodel_tmp.PromotionList.Count > 0)
                            {
                                detailmodel.ProductModel.PromotionName = Utility.GetPromotionRule(pdmodel_tmp.PromotionList[0].PromotionRule);
                            }

                        }
                        // Spec counts are matched by AffiliationId. Without a match, SpecCount
                        // keeps whatever value the row mapping gave it.
                        productSpecCounts_tmp = productSpecCounts.Where(P => P.AffiliationId == detailmodel.ProductModel.AffiliationId).FirstOrDefault();
                        if (productSpecCounts_tmp != null)
                        {
                            detailmodel.ProductModel.SpecCount = productSpecCounts_tmp.SpecCount;
                        }

                        // SPUCustomType becomes 1 when GetSPKCustomType is true and 0 otherwise,
                        // but only when both flags computed at the top are set.
                        if (nonStandardspu && isCustomSpec)
                            detailmodel.ProductModel.SPUCustomType = productBll.GetSPKCustomType(detailmodel.ProductModel.AffiliationId) ? 1 : 0;
                        #region 分销员APP获取佣金商品规格的收益、储蓄
                        // The filter uses only customerId and customer.ParentId, so each loop
                        // iteration looks up the same member. Commission data is filled only for a
                        // member whose UseState is Normal.
                        var disMemberModel = disMemberBll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState={2} ", customerId, customer.ParentId, (int)AuditDisMemberState.Reviewed));
                        if (disMemberModel != null && ((int)UseState.Normal == disMemberModel.UseState))
                        {
                            // The price sent for the commission calculation is PresellPrice for
                            // presell products and OldOrderPrice otherwise. Only the first
                            // dictionary of a successful result is read, and only its four keys
                            // are used.
                            var sum = productBll.GetDisIncomeAndThrift(manufacturersId, detailmodel.ProductModel.IdStr, customer.ParentId, customerId, detailmodel.ProductModel.IsSalesPresell, detailmodel.ProductModel.IsSalesPresell ? detailmodel.ProductModel.PresellPrice : detailmodel.ProductModel.OldOrderPrice);
                            if (sum.Result)
                            {
                                List<Dictionary<string, string>> sucesslist = (List<Dictionary<string, string>>)sum.ReturnObj;
                                if (sucesslist.Count > 0)
                                {
                                    detailmodel.ProductModel.CommissionType = Transform.TransInt32(sucesslist[0]["CommissionType"]);
                                    detailmodel.ProductModel.ProductThrift = Transform.TransDecimal(sucesslist[0]["ProductThrift"]);
                                    detailmodel.ProductModel.ProductIncome = Transform.TransDecimal(sucesslist[0]["ProductIncome"]);
                                    detailmodel.ProductModel.ProductCommissionType = Transform.TransInt32(sucesslist[0]["ProductCommissionType"]);
                                }
                            }
                        }
                        #endregion
                        // For presell products, this overrides any promotion name set above:
                        // PresellType 1 becomes 预售 and 3 becomes 秒杀. Other presell types keep the
                        // earlier name.
                        if (detailmodel.ProductModel.IsSalesPresell)
                        {
                            if (detailmodel.ProductModel.PresellType == 1)
                            {
                                detailmodel.ProductModel.PromotionName = "预售";
                            }
                            else if (detailmodel.ProductModel.PresellType == 3)
                            {
                                detailmodel.ProductModel.PromotionName = "秒杀";
                            }
                        }

                        // Linking each ShareProductData to its product Id lets the single batch
                        // call after the loop fill share prices for all products at once.
                        detailmodel.ProductModel.ShareProductData.ProductId = detailmodel.ProductModel.Id;
                    }
                    //获取商品分享配置信息*
                    productBll.SetProductSharePrice(customer.ManufacturersId, customer.ParentId, productlist.Select(x => x.ProductModel.ShareProductData).ToList());
                    // If either flag is false, only products with CustomType 0 are kept. For
                    // example, with the power granted but custom spec off, a product with
                    // CustomType 2 is removed from the result.
                    if (!nonStandardspu || !isCustomSpec)
                    {
                        productlist = productlist.Where(x => x.ProductModel.CustomType == 0).ToList();
                    }
                    foreach (var item in productlist)
                    {
                        flooderlist.Add(item);
                    }

                }
            }

            //富文本
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.RichText) > 0)
            {
                // Each Type below is fetched with the same arguments as products, apart from the
                // Type. Its items are appended unchanged, after any items already added.
                var richtextlist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.RichText, flag, isDraft, PresellSeachFlag);
                if (richtextlist != null && richtextlist.Count > 0)
                    foreach (var item in richtextlist)
                    {
                        flooderlist.Add(item);
                    }
            }

            //促销
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Campaign) > 0)
            {
                var campaignlist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Campaign, flag, isDraft, PresellSeachFlag);
                if (campaignlist != null && campaignlist.Count > 0)
                    foreach (var item in campaignlist)
                    {
                        flooderlist.Add(item);
                    }
            }
            //团购
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Cooperative) > 0)
            {
                var cooperativeList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Cooperative, flag, isDraft, PresellSeachFlag);
                if (cooperativeList != null && cooperativeList.Count > 0)
                    foreach (var item in cooperativeList)
                    {
                        flooderlist.Add(item);
                    }
            }
            //普通微信活动

            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.ActivityWX) > 0)
            {
                var lotteryList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.ActivityWX, flag, isDraft, PresellSeachFlag);
                if (lotteryList != null && lotteryList.Count > 0)
                    foreach (var item in lotteryList)
                    {
                        flooderlist.Add(item);
                    }
            }

            //砸金蛋微信活动
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.ActivityEgg) > 0)
            {
                var eggList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.ActivityEgg, flag, isDraft, PresellSeachFlag);
                if (eggList != null && eggList.Count > 0)
                    foreach (var item in eggList)
                    {
                        flooderlist.Add(item);
                    }
            }

            //刮刮乐微信活动
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.ActivityScratch) > 0)
            {
                var scratchList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.ActivityScratch, flag, isDraft, PresellSeachFlag);
                if (scratchList != null && scratchList.Count > 0)
                    foreach (var item in scratchList)
                    {
                        flooderlist.Add(item);
                    }
            }

            //红包
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.RedPacket) > 0)
            {
                var eggList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.RedPacket, flag, isDraft, PresellSeachFlag);
                if (eggList != null && eggList.Count > 0)
                    foreach (var item in eggList)
                    {
                        flooderlist.Add(item);
                    }
            }
            //投票
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Ballot) > 0)
            {
                var eggList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Ballot, flag, isDraft, PresellSeachFlag);
                if (eggList != null && eggList.Count > 0)
                    foreach (var item in eggList)
                    {
                        flooderlist.Add(item);
                    }
            }

            //代金券
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Vouchers) > 0)
            {
                var vouchersList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Vouchers, flag, isDraft, PresellSeachFlag);
                if (vouchersList != null && vouchersList.Count > 0)
                    foreach (var item in vouchersList)
                        flooderlist.Add(item);
            }

            //素材库商品
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.MaterialProduct) > 0)
            {
                var materialproductList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.MaterialProduct, flag, isDraft, PresellSeachFlag);
                if (materialproductList != null && materialproductList.Count > 0)
                {
                    // Non-empty ItemIds are joined into an Id list; for example, "7,8" gives "Id
                    // IN (7,8)". With no ItemIds, an empty list is used and no query runs.
                    string strids = string.Join(",", materialproductList.Where(t => !string.IsNullOrEmpty(t.ItemId)).Select(t => t.ItemId));
                    var productlist = string.IsNullOrEmpty(strids) ? new List<Model.FloorMaterial>() : floorMatBll.GetModelList("Id IN (" + strids + ")");

                    foreach (var item in materialproductList)
                    {
                        // A material item whose ItemId matches no loaded FloorMaterial IdStr is
                        // marked IsNoLink but is still added to the result.
                        if (productlist.FirstOrDefault(t => t.IdStr == item.ItemId) == null)
                        {
                            item.IsNoLink = true;
                        }
                        flooderlist.Add(item);
                    }

                }

            }

            #region 园所荣誉 =================
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.ClassTeacherMaterial) > 0)
            {
                var materialproductList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.ClassTeacherMaterial, flag, isDraft, PresellSeachFlag);
                if (materialproductList != null && materialproductList.Count > 0)
                    foreach (var item in materialproductList)
                    {
                        flooderlist.Add(item);
                    }
            }
            // 园长风采
            var leaderMaterialList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.ClassLeaderMaterial, flag, isDraft, PresellSeachFlag);
            if (leaderMaterialList != null && leaderMaterialList.Count > 0)
                foreach (var item in leaderMaterialList)
                {
                    flooderlist.Add(item);
                }
            // 特色荣誉
            var gloryMaterialList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.ClassGloryMaterial, flag, isDraft, PresellSeachFlag);
            if (gloryMaterialList != null && gloryMaterialList.Count > 0)
                foreach (var item in gloryMaterialList)
                {
                    flooderlist.Add(item);
                }
            #endregion ----------

            //直播
            var livelist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Live, flag, isDraft, PresellSeachFlag);
            if (livelist != null && livelist.Count > 0)
            {
                foreach (var item in livelist)
                {
                    if (!string.IsNullOrEmpty(item.ItemId))
                    {
                        // Each live item with an ItemId loads its broadcast by that Id as an
                        // Int64. LivingStyle is copied only when the broadcast is found, and the
                        // item is added either way.
                        var lmodel = livebll.GetModel(Transform.TransInt64(item.ItemId));
                        if (lmodel != null)
                        {
                            item.LivingStyle = lmodel.LivingStyle;
                        }
                    }
                    flooderlist.Add(item);
                }
            }

            // The remaining Types follow the same pattern: query only when the Type occurs among
            // the detail rows, then append the items unchanged.
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.PageViewpoint) > 0)
            {
                var pagevieupointlist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.PageViewpoint, flag, isDraft, PresellSeachFlag);
                if (pagevieupointlist != null && pagevieupointlist.Count > 0)
                {
                    foreach (var item in pagevieupointlist)
                    {
                        flooderlist.Add(item);
                    }
                }
            }

            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.FightGroup) > 0)
            {
                var pagevieupointlist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.FightGroup, flag, isDraft, PresellSeachFlag);
                if (pagevieupointlist != null && pagevieupointlist.Count > 0)
                {
                    foreach (var item in pagevieupointlist)
                    {
                        flooderlist.Add(item);
                    }
                }
            }

            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Bargain) > 0)
            {
                var pagevieupointlist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Bargain, flag, isDraft, PresellSeachFlag);
                if (pagevieupointlist != null && pagevieupointlist.Count > 0)
                {
                    foreach (var item in pagevieupointlist)
                    {
                        flooderlist.Add(item);
                    }
                }
            }
            //园长排行榜
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Leader) > 0)
            {
                var leaderlist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Leader, flag, isDraft, PresellSeachFlag);
                if (leaderlist != null && leaderlist.Count > 0)
                {
                    foreach (var item in leaderlist)
                    {
                        flooderlist.Add(item);
                    }
                }
            }

            if(flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Invest) > 0)
            {
                var investlist = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Invest, flag, isDraft, PresellSeachFlag);
                if (investlist != null && investlist.Count > 0)
                {
                    foreach (var item in investlist)
                    {
                        flooderlist.Add(item);
                    }
                }
            }

            // Details with the Null Type are fetched and appended like any other Type, so they
            // appear in the result at their SortNumber.
            if (flooderdetaillist.Count(fdp => fdp.Type == (int)LinkType.Null) > 0)
            {
                var nullTypeList = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)LinkType.Null, flag, isDraft, PresellSeachFlag);
                if (nullTypeList != null && nullTypeList.Count > 0)
                {
                    foreach (var item in nullTypeList)
                    {
                        flooderlist.Add(item);
                    }
                }
            }
            // Enumerable.OrderBy is a stable sort. Items with equal SortNumber therefore keep the
            // order in which the Type blocks above appended them.
            return flooderlist.OrderBy(fd => fd.SortNumber).ToList<Model.FloorDetail>();
        }
        #endregion
        

        #region 过滤楼层
        /// <summary>
        /// 过滤楼层
        /// </summary>
        /// <param name="applyTo"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public string FilterFloor(int applyTo, int source)
        {
            // An empty string is returned unless applyTo is Shop and a filter list is configured
            // for the given source.
            string sqlWhere = "";
            string floorFilter = "";
                #region 过滤楼层
                 if (applyTo == (int)AddApplyTo.Shop)
                 {
                     // Each known source reads its own FloorFilter config key. Any other source
                     // leaves floorFilter empty, so no fragment is produced.
                     switch (source)
                     {
                         case (int)AppDeviceType.APP:
                             floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "APP");
                             break;
                         case (int)AppDeviceType.MemberShop:
                             floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "MemberShop");
                             break;
                         case (int)AppDeviceType.Shop:
                             floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "Shop");
                             break;
                         case (int)AppDeviceType.WxSmall:
                             floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "WxSmall");
                             break;
                         case (int)AppDeviceType.Default:
                             floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "Default");
                             break;
                     }
                     if (!string.IsNullOrEmpty(floorFilter))
                     {
                         // A floor is kept only if it has at least one detail whose Type is not in
                         // the list, or if its FloorClass is Shop. For example, with config "5,6",
                         // a non-Shop floor whose details all have Type 5 or 6 is excluded. The
                         // config text is inserted into the SQL as it is.
                         sqlWhere = " AND (EXISTS(SELECT 1 FROM FloorDetail WHERE FloorId=Floor.Id AND Type NOT IN (" + floorFilter + ")) OR FloorClass=" + ((int)FloorClassType.Shop) + ")";
                     }
                 }
                #endregion
            return sqlWhere;
        }

        /// <summary>
        /// 过滤楼层明细
        /// </summary>
        /// <param name="list"></param>
        /// <param name="applyTo"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public bool FilterFloorDetail(List<Model.FloorDetail> list,int applyTo, int source)
        {
            // Unlike FilterFloor, this method changes the given list in place instead of building
            // SQL, and it returns true in every case.
            string floorFilter = "";
                #region 过滤楼层
                if (applyTo == (int)AddApplyTo.Shop)
                {
                    switch (source)
                    {
                        case (int)AppDeviceType.APP:
                            floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "APP");
                            break;
                        case (int)AppDeviceType.MemberShop:
                            floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "MemberShop");
                            break;
                        case (int)AppDeviceType.Shop:
                            floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "Shop");
                            break;
                        case (int)AppDeviceType.WxSmall:
                            floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "WxSmall");
                            break;
                        case (int)AppDeviceType.Default:
                            floorFilter = ConfigHelper.GetConfig("utility", "FloorFilter", "Default");
                            break;
                    }
                    if (!string.IsNullOrEmpty(floorFilter))
                    {
                        //过滤掉的楼层
                        string[] filters = floorFilter.Split(',');
                        foreach (var item in filters)
                        {
                            // Entries that convert to zero or less are skipped, so a blank entry
                            // caused by a trailing comma has no effect.
                            int filtertype = Transform.TransInt32(item);
                            if (filtertype > 0)
                            {
                                // Every detail of each listed type is retyped to Null.
                                foreach (var model in list.Where(t => t.Type == filtertype))
                                {
                                    // Nothing is removed from the list. The caller's FloorDetail
                                    // objects are changed directly, so they keep their position
                                    // and only their Type differs afterwards.
                                    model.Type = (int)LinkType.Null;
                                }
                            }
                        }
                    }
                }
                #endregion
            return true;
        }
        #endregion

        #region 级联修改商城模板
        /// <summary>
        /// 级联修改商城模板
        /// </summary>
        /// <param name="MID"></param>
        /// <param name="updateTemplateId"></param>
        /// <returns></returns>
        public bool UpdateAgencyShopTemplate(Guid MID, int updateTemplateId)
        {
            // Handled entirely by the data layer; this method only forwards the arguments and
            // returns its result.
            return floorDal.UpdateAgencyShopTemplate(MID, updateTemplateId);
        }
        #endregion
        /// <summary>
        /// 根据图文资料Id查询所有楼层 展示图片信息
        /// </summary>
        /// <param name="ItemId">图文素材ID</param>
        /// <param name="affidataId">商城id</param>
        /// <returns></returns>
        public IList<Model.FloorDetail> GetFloorDetailListByItemId(string ItemId, Guid affidataId)
        {
            // A null ItemId becomes an empty string, and single quotes are doubled before
            // formatting; for example, a'b becomes a''b. Only rows with ApplyTo 1 and a non-empty
            // ImgUrl match.
            string sqlWhere = string.Format("ItemId = '{0}' and ManufacturersId = '{1}' and ApplyTo = 1 and ISNULL(FloorDetail.ImgUrl,'') <> ''", (ItemId ?? "").Replace("'", "''"), affidataId);
            // The returned DataTable is mapped onto FloorDetail models by column name. Unlike
            // GetFloorDetailDataList, no Id override or nested model is applied here.
            return DataTableHelper.DataTableToList<Model.FloorDetail>(floorDal.GetFloorDetailListByItemId(sqlWhere));
        }
    }
}
