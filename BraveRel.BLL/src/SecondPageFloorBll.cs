/*
 * Builds the content list of one floor on a second-level page. GetFloorDetailDataFillList first
 * reads the floor's detail rows from the published or the draft store, depending on isDraft. Those
 * rows only decide which module types to load. For each type present, it calls
 * GetFloorDetailDataList, which maps joined DAL rows into SecondPageFloorDetail objects. That
 * method attaches a nested model chosen by Type, and clears ItemId when the referenced item fails
 * an existence, visibility, putaway or permission check. Product entries are then enriched with
 * prices, promotions, spec counts, distribution income, image paths and share prices. All modules
 * are then merged and sorted by SortNumber.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
using BraveRel.Redis;

namespace BraveRel.BLL
{
    /// <summary>
    /// Business layer for second-page floors. Every helper BLL created inside its methods is given
    /// the same _dbName key this instance was built with.
    /// </summary>
    public class SecondPageFloorBll : SecondPageFloor
    {
        /// <summary>
        /// Database key handed to every helper BLL and to the DAL, so all lookups in one call use
        /// the same key.
        /// </summary>
        string _dbName;
        private readonly BraveRel.DAL.SecondPageFloorDal Dal;
        /// <summary>
        /// The parameterless constructor builds the DAL without a key and keeps _dbName empty;
        /// helper BLLs then also receive that empty key.
        /// </summary>
        public SecondPageFloorBll()
        {
            _dbName = "";
            Dal = new BraveRel.DAL.SecondPageFloorDal();
        }
        /// <summary>
        /// Passes dbKey to the base model, stores it, and builds the DAL with it.
        /// </summary>
        public SecondPageFloorBll(string dbKey)
            : base(dbKey)
        {
            _dbName = dbKey;
            Dal = new BraveRel.DAL.SecondPageFloorDal(_dbName);
        }

        /// <summary>
        /// 获取楼层对象/根据楼层设置
        /// </summary>
        public IList<Model.SecondPageFloorDetail> GetFloorDetailDataList(Guid manufacturersId, Guid affidataId, Guid customerId, bool isAgency, int applyTo, long floorId, int type, int flag, bool isDraft)
        {
            // The list is returned even when the DAL gives no rows, so callers always get a
            // non-null list.
            IList<Model.SecondPageFloorDetail> lstFD = new List<Model.SecondPageFloorDetail>();
            Model.SecondPageFloorDetail modelFD = null;
            Model.CustomerData cm = null;

            // Rows come back already joined, so one DataRow can feed the detail entry and its
            // nested floor, product, promotion or coupon model.
            DataTable dt = Dal.GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floorId, type, flag, isDraft, false);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The customer and helper objects are only loaded when there is at least one row.
                // A null customer skips the product visibility check and leaves the permission
                // list empty.
                cm = (new CustomerData(_dbName)).GetModel(customerId);
                ProductDataBll bll = new ProductDataBll(_dbName);
                ProductPermissionBll ppBll = new ProductPermissionBll(_dbName);
                // A match in this list hides an item. For categories, brands and labels, ItemId is
                // cleared when any entry has the matching PermissionType and the same numeric item
                // id.
                var lstProductPnm = cm != null ? ppBll.GetPermissionItem(cm.ParentId, customerId) : new List<Model.ProductData>(); //产品品牌、标签、分类组合权限
                foreach (DataRow dr in dt.Rows)
                {
                    // Columns are mapped by name onto the detail model. Id is then overwritten
                    // from the FloorDetailId column rather than kept from the mapped row.
                    modelFD = DataTableHelper.DataRowToModel<Model.SecondPageFloorDetail>(dr);
                    modelFD.Id = Transform.TransInt64(dr["FloorDetailId"].ToString());//set实体ID
                    // Type -1 rows carry floor data. A null mapping is replaced with an empty
                    // object, so later code can read FloorModel without a null check.
                    if (modelFD.Type == -1)
                    {
                        modelFD.FloorModel = DataTableHelper.DataRowToModel<Model.SecondPageFloor>(dr);
                        modelFD.FloorModel = modelFD.FloorModel == null ? new Model.SecondPageFloor() : modelFD.FloorModel;
                    }
                    else if (modelFD.Type == 1)//set产品实体
                    {
                        // The product is mapped from the same row. Its Id is forced to the
                        // detail's ProductId, because GetFloorDetailDataFillList later matches
                        // prices and promotions by this Id.
                        modelFD.ProductModel = DataTableHelper.DataRowToModel<Model.ProductData>(dr);
                        modelFD.ProductModel = modelFD.ProductModel == null ? new Model.ProductData() : modelFD.ProductModel;
                        modelFD.ProductModel.Id = modelFD.ProductId;

                        //判断产品是否是串货，若是串货，则不显示对应产品
                        if (cm != null && !string.IsNullOrEmpty(modelFD.ItemId))
                        {
                            // Who the customer's parent is picks both the visibility query and the
                            // putaway source. When ParentId differs from ManufacturersId, the
                            // customer is treated as sitting under an intermediate level.
                            bool isMid = cm.ParentId != cm.ManufacturersId;
                            StringBuilder sbWhere = new StringBuilder();
                            if (isMid)
                            {
                                // With ProductId 42 this yields " id=42 and
                                // dbo.fun_isCanSee('<manufacturer>',[Id],'<customer>')=1". The
                                // other branch adds a CustomerId filter equal to the parent.
                                sbWhere.Append(string.Format(" id={0} and dbo.fun_isCanSee('{1}',[Id],'{2}')=1", modelFD.ProductId, cm.ManufacturersId, cm.Id));
                            }
                            else
                            {
                                sbWhere.Append(string.Format(" id={0} and dbo.fun_isCanSee('{1}',[Id],'{2}')=1 and CustomerId='{3}'", modelFD.ProductId, cm.ManufacturersId, cm.Id, cm.ParentId));
                            }
                            // No matching product means the customer may not see it. ItemId is
                            // blanked instead of dropping the entry, so the entry is still
                            // returned at the end of the loop.
                            var pData = bll.GetModel(sbWhere.ToString());
                            if (pData == null)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                            else
                            {
                                // Putaway status comes from MultiLevelProductNoPutawayBll for the
                                // intermediate-level case, and from the product row itself
                                // otherwise. In either case a product that is not on sale gets its
                                // ItemId cleared.
                                var isPutaway = true;
                                if (isMid)
                                {
                                    isPutaway = new MultiLevelProductNoPutawayBll(_dbName).IsPutaway(cm.ParentId, modelFD.ProductId);
                                }
                                else
                                {
                                    isPutaway = pData.IsPutaway;
                                }
                                //上架判断
                                if (!isPutaway)
                                {
                                    modelFD.ItemId = string.Empty;
                                }
                            }
                        }

                    }
                    else if (modelFD.Type == 2) //set产品分类
                    {
                        // An empty ItemId skips both checks. Otherwise the id is parsed with
                        // TransInt64, checked for existence first, and only then checked against
                        // permissions.
                        if (!string.IsNullOrEmpty(modelFD.ItemId))
                        {
                            //判断是否存在
                            if (new ProductCategoryDataBll(_dbName).GetModel(Transform.TransInt64(modelFD.ItemId)) == null)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                            //权限判断
                            else if (lstProductPnm.Count(p => p.PermissionType == 3 && p.PermissionItemId == Transform.TransInt64(modelFD.ItemId)) > 0)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                        }
                    }
                    else if (modelFD.Type == 3)//set主促
                    {
                        // Promotion rows get the same treatment as products: a null mapping
                        // becomes an empty model, and its Id is set from PromotionMainId.
                        modelFD.PromotionMainModel = DataTableHelper.DataRowToModel<Model.PromotionMainData>(dr);
                        modelFD.PromotionMainModel = modelFD.PromotionMainModel == null ? new Model.PromotionMainData() : modelFD.PromotionMainModel;
                        modelFD.PromotionMainModel.Id = modelFD.PromotionMainId;
                    }
                    else if (modelFD.Type == 6) //set产品品牌
                    {
                        if (!string.IsNullOrEmpty(modelFD.ItemId))
                        {
                            //判断是否存在
                            if (new BrandDataBll(_dbName).GetModel(Transform.TransInt64(modelFD.ItemId)) == null)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                            //权限判断
                            else if (lstProductPnm.Count(p => p.PermissionType == 1 && p.PermissionItemId == Transform.TransInt64(modelFD.ItemId)) > 0)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                        }
                    }
                    else if (modelFD.Type == 7)//set产品标签
                    {
                        if (!string.IsNullOrEmpty(modelFD.ItemId))
                        {
                            //判断是否存在
                            if (new ProductLabelDataBll(_dbName).GetModel(Transform.TransInt64(modelFD.ItemId)) == null)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                            //权限判断
                            else if (lstProductPnm.Count(p => p.PermissionType == 2 && p.PermissionItemId == Transform.TransInt64(modelFD.ItemId)) > 0)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                        }
                    }
                    else if (modelFD.Type == 9) //set门店内购
                    {
                        // Type 9 runs the same category existence lookup and PermissionType 3
                        // check as type 2.
                        if (!string.IsNullOrEmpty(modelFD.ItemId))
                        {
                            //判断是否存在
                            if (new ProductCategoryDataBll(_dbName).GetModel(Transform.TransInt64(modelFD.ItemId)) == null)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                            //权限判断
                            else if (lstProductPnm.Count(p => p.PermissionType == 3 && p.PermissionItemId == Transform.TransInt64(modelFD.ItemId)) > 0)
                            {
                                modelFD.ItemId = string.Empty;
                            }
                        }
                    }
                    else if (modelFD.Type == 25)//set优惠券
                    {
                        // The coupon's Id and Type are copied from the detail's CouponId and
                        // CouponType, replacing whatever the row mapping put there.
                        modelFD.CouponModel = DataTableHelper.DataRowToModel<Model.Coupon>(dr);
                        modelFD.CouponModel = modelFD.CouponModel == null ? new Model.Coupon() : modelFD.CouponModel;
                        modelFD.CouponModel.Id = modelFD.CouponId;
                        modelFD.CouponModel.Type = modelFD.CouponType;
                    }
                    // Every row is added, whatever its Type. Types not listed above keep only the
                    // fields mapped from the row.
                    lstFD.Add(modelFD);
                }
            }
            return lstFD;
        }
        /// <summary>
        /// 获取楼层对象列表
        /// </summary>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="affidataId">分销商ID</param>
        /// <param name="isAgency">是否是经销商</param>
        /// <param name="applyTo">终端类型:0.PC 1.PHone</param>
        /// <param name="floor">楼层</param>
        /// <param name="isDraft">是否只取草稿</param>
        /// <returns></returns>
        public IList<Model.SecondPageFloorDetail> GetFloorDetailDataFillList(Guid manufacturersId, Guid affidataId, Guid customerId, bool isAgency, int applyTo, Model.SecondPageFloor floor, int flag, bool isDraft)
        {
            // Helper BLLs are created once and reused for every product in the loop below.
            ProductDataBll pdbll = new ProductDataBll(_dbName);
            SystemSettingBll ssetBll = new SystemSettingBll(_dbName);
            DistributionMemberBll dmbll=new DistributionMemberBll(_dbName);
            CustomerDataBll cbll=new CustomerDataBll(_dbName);
            // Custom-spec handling needs both this power check and the configuration switch on the
            // next line. Only when both are true is SPUCustomType filled in and are products with
            // a non-zero CustomType kept.
            bool isSpec = new AccountBll().NonStandardCheckPower(manufacturersId, (long)SpecificPowerPoint.EditSeeRelateSeries);
            bool isOpen = Comm.ConfigHelper.IsOpenCustomSpec(manufacturersId);
            IList<Model.SecondPageFloorDetail> lstDetail = new List<Model.SecondPageFloorDetail>();
            IList<Model.SecondPageFloorDetail> lstFloorDetail = new List<Model.SecondPageFloorDetail>(); //模块楼层数据

            // Published mode reads the floor's rows through SecondPageFloorDetailBll. Draft mode
            // reads them through SecondPageFloorDetailDraftBll and converts each one with
            // Utility.ObjectToObject. Both filter only on the floor id.
            if (!isDraft)
            {
                SecondPageFloorDetailBll sfdbll = new SecondPageFloorDetailBll(_dbName);
                var whereSql = string.Format(" FloorId={0} ", floor.Id);
                var dlist = sfdbll.GetFloorDetailDraftList(whereSql);
                if (dlist != null && dlist.Count > 0) //初始化程序需要此判断
                {
                    foreach (var model in dlist)
                    {
                        lstFloorDetail.Add(model);
                    }
                }
            }
            else
            {
                SecondPageFloorDetailDraftBll sfdbll = new SecondPageFloorDetailDraftBll(_dbName);
                var whereSql = string.Format(" FloorId={0} ", floor.Id);
                var dlist = sfdbll.GetFloorDetailDraftList(whereSql);
                if (dlist != null && dlist.Count > 0)
                {
                    foreach (var model in dlist)
                    {
                        lstFloorDetail.Add(Utility.ObjectToObject<Model.SecondPageFloorDetail>(model));
                    }
                }
            }

            // With no detail rows the still-empty result list is returned, so no module query
            // runs.
            if (lstFloorDetail == null || lstFloorDetail.Count <= 0)
            {
                return lstDetail.OrderBy(fd => fd.SortNumber).ToList();
            }


            //======================================取主题对应子商品模块(产品)=============================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.Product)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.Product, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    // Each list starts with a comma so that ",".Equals tells whether anything was
                    // appended. ItemIds "12, 15" and "x" give ",12,15,", because parts that are
                    // not numbers are dropped after trimming.
                    string sArrId = ",", proId = ",", sArrAffId = ",";
                    foreach (var mode in lstFProductModel)
                    {
                        if (!string.IsNullOrEmpty(mode.ItemId))
                        {
                            foreach (var part in mode.ItemId.Split(','))
                            {
                                long itemId;
                                if (long.TryParse(part.Trim(), out itemId))
                                {
                                    sArrId = sArrId + itemId + ",";
                                }
                            }
                        }
                        // proId collects the product ids of the entries, and sArrAffId collects
                        // their AffiliationId values for the spec-count query.
                        proId = proId + (mode.ProductModel == null ? "" : (mode.ProductModel.IdStr + ","));
                        sArrAffId = sArrAffId + (mode.ProductModel.AffiliationId + ",");
                    }
                    var custModel = cbll.GetModel(customerId);
                    //获取当前子商品对应的产品对象集
                    var lstItemProduct = ",".Equals(sArrId) ? (",".Equals(proId) ? new List<Model.ProductData>() : pdbll.GetModelList("Id IN (" + proId.Trim(',') + ")")) : pdbll.GetModelList("Id IN (" + sArrId.Trim(',') + ")");
                    lstItemProduct = lstItemProduct ?? new List<Model.ProductData>();
                    //二级页面产品、子商品模块 获取阶梯价格
                    var lstParProduct = lstItemProduct.Count > 0 ? pdbll.GetProductOrderPriceList(manufacturersId, custModel.ParentId, customerId, sArrId) : new List<Model.ProductData>();
                    lstParProduct = lstParProduct ?? new List<Model.ProductData>();
                    var lstProductItemPromotion = pdbll.GetProductPromotionList(custModel.ParentId, customerId, (int)OpenType.PCAndPhone, (int)OpenApplyType.All, (int)LableType.AllPromotion, sArrId, false, false);
                    var lstProductItemCount = pdbll.GetProductSpecCountList(sArrAffId);
                    var priceName = ssetBll.PriceName(custModel.ParentId);
                    Model.ProductData _productData = null, _productData2 = null,_productItemCount=null;
                    foreach (var detailmodel in lstFProductModel)
                    {
                        // The price row is matched by product Id. It is passed to
                        // SetProductOrderPriceCount even when no match was found.
                        _productData = lstParProduct.Where(p => p.Id == detailmodel.ProductModel.Id).FirstOrDefault();
                        pdbll.SetProductOrderPriceCount(custModel.ParentId, _productData, detailmodel.ProductModel);
                        detailmodel.ProductModel.PriceName = priceName;
                        ////查找子产品是否有促销
                        _productData2 = lstProductItemPromotion.Where(p => p.Id == detailmodel.ProductModel.Id).FirstOrDefault();
                        if (_productData2 != null && _productData2.Id > 0)
                        {
                            detailmodel.ProductModel.Promotion = _productData2.Promotion;
                            detailmodel.ProductModel.PromotionList = _productData2.PromotionList;
                            if (_productData2.PromotionList != null && _productData2.PromotionList.Count > 0)
                            {
                                detailmodel.ProductModel.PromotionName = Utility.GetPromotionRule(_productData2.PromotionList[0].PromotionRule);
                            }
                        }
                        // Spec counts are matched by AffiliationId, not by product Id, so products
                        // sharing an affiliation get the same count.
                        _productItemCount = lstProductItemCount.Where(P => P.AffiliationId == detailmodel.ProductModel.AffiliationId).FirstOrDefault();
                        if (_productItemCount != null)//查找子产品规格数量
                        {
                            detailmodel.ProductModel.SpecCount = _productItemCount.SpecCount;
                        }
                        //特殊权限  自定义规格
                        if (isSpec && isOpen)
                        {
                            detailmodel.ProductModel.SPUCustomType = pdbll.GetSPKCustomType(detailmodel.ProductModel.AffiliationId) ? (int)IsCustomType.IsCustom : (int)IsCustomType.NotCustom;
                        }
                        //20150427分销收入
                        var dMmodel = dmbll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState={2} ", customerId, custModel.ParentId, 1));
                        if (dMmodel != null && dMmodel.UseState == 1)
                        {  //获取收益
                            // The base price passed in is PresellPrice for presale products and
                            // OldOrderPrice otherwise.
                            var entruRe = pdbll.GetDisIncomeAndThrift(manufacturersId, detailmodel.ProductModel.IdStr, custModel.ParentId, customerId, detailmodel.ProductModel.IsSalesPresell, detailmodel.ProductModel.IsSalesPresell ? detailmodel.ProductModel.PresellPrice : detailmodel.ProductModel.OldOrderPrice);
                            if (entruRe.Result)
                            {
                                // ReturnObj is cast to a list of string dictionaries. Only the
                                // first dictionary is read, and an empty list leaves the
                                // commission fields untouched.
                                List<Dictionary<string, string>> msList = (List<Dictionary<string, string>>)entruRe.ReturnObj;
                                if (msList.Count > 0)
                                {
                                    detailmodel.ProductModel.CommissionType = Transform.TransInt32(msList[0]["CommissionType"]);
                                    detailmodel.ProductModel.ProductThrift = Transform.TransDecimal(msList[0]["ProductThrift"]);
                                    detailmodel.ProductModel.ProductIncome = Transform.TransDecimal(msList[0]["ProductIncome"]);
                                    detailmodel.ProductModel.ProductCommissionType = Transform.TransInt32(msList[0]["ProductCommissionType"]);
                                }
                            }
                        }
                        //重写促销名称
                        if (detailmodel.ProductModel.IsSalesPresell)
                        {
                            if (detailmodel.ProductModel.PresellType == (int)PresellType.General)
                            {
                                detailmodel.ProductModel.PromotionName = "预售";
                            }
                            else if (detailmodel.ProductModel.PresellType == (int)PresellType.Rage)
                            {
                                detailmodel.ProductModel.PromotionName = "秒杀";
                            }
                        }
                        //二级销售任务商品分享
                        detailmodel.ProductModel.ShareProductData.ProductId = detailmodel.ProductModel.Id;
                        // The image path is computed per product using the manufacturersId
                        // argument.
                        detailmodel.ProductModel.ImgNameUrl = pdbll.SetProductImgPath(manufacturersId,detailmodel.ProductModel);
                    }
                    //二级销售任务商品分享
                    pdbll.SetProductSharePrice(custModel.ManufacturersId, custModel.ParentId, lstFProductModel.Select(x => x.ProductModel.ShareProductData).ToList());
                    //特殊权限  自定义产品过滤
                    if (!isSpec || !isOpen)
                    {
                        // Filtering happens after all enrichment. Unless both custom-spec switches
                        // are on, only products with CustomType 0 reach the result.
                        lstFProductModel = lstFProductModel.Where(x => x.ProductModel.CustomType == 0).ToList();
                    }
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }

            //======================================取主题对应子商品模块 02(产品品牌)========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.ProductBrand)).Count() > 0)
            {
                // This and the following module blocks follow one pattern. The DAL is queried for
                // one type only if lstFloorDetail holds that type, and the entries are appended as
                // GetFloorDetailDataList built them, with no extra enrichment.
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.ProductBrand, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }
            //======================================取主题对应子商品模块 03(主促)===========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.Promotionghost)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.Promotionghost, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }

            //======================================取主题对应子商品模块 04(图片)===========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.Picture)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.Picture, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }

            //======================================取主题对应子商品模块 05(签名)===========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.Signature)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.Signature, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }

            //======================================取主题对应子商品模块 06(楼层导航)=======================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.LayerNav)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.LayerNav, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }

            //======================================取主题对应子商品模块 07(动态栏)=========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.DynamicClm)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.DynamicClm, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }

            //======================================取主题对应子商品模块 08(推送资讯)=======================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.PushNews)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.PushNews, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }

            //======================================取主题对应子商品模块 09(产品分类)========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.ProductCategory)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.ProductCategory, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }
            //======================================取主题对应子商品模块 10(大转盘)========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.LargePlate)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.LargePlate, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }
            //======================================取主题对应子商品模块 11(标签矩阵)========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.LabelMatrix)).Count() > 0)
            {
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.LabelMatrix, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }
            //======================================取主题对应子商品模块 25(优惠券)========================
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.COUPON)).Count() > 0)
            {
                // Each coupon is passed to AdditionalListInfo in a one-element list just before it
                // is added to the result.
                CouponBll cbll_ = new CouponBll(_dbName);
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.COUPON, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        cbll_.AdditionalListInfo(new List<Model.Coupon>(){model.CouponModel});
                        lstDetail.Add(model);
                    }
                }
            }
            //====================================固化模块 摇一摇(等于0)
            if ((lstFloorDetail.Where(fdp => fdp.Type == (int)AssemblyClass.YaoYao)).Count() > 0)
            {
                // Same pattern as the other modules, keyed on AssemblyClass.YaoYao.
                IList<Model.SecondPageFloorDetail> lstFProductModel = GetFloorDetailDataList(manufacturersId, affidataId, customerId, isAgency, applyTo, floor.Id, (int)AssemblyClass.YaoYao, flag, isDraft);
                if (lstFProductModel != null && lstFProductModel.Count > 0)
                {
                    foreach (var model in lstFProductModel)
                    {
                        lstDetail.Add(model);
                    }
                }
            }

            // Entries from all modules are sorted together by SortNumber. OrderBy is stable, so
            // equal numbers keep the order in which modules were appended, with products first.
            return lstDetail.OrderBy(fd => fd.SortNumber).ToList();
        }

        #region 设置流程中设置

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="SQLstr"></param>
        public int ExecuteSQL(string SQLstr)
        {
            // The string is handed unchanged to the DAL, and the DAL's integer result is returned
            // as is.
            return Dal.ExecuteSQL(SQLstr);
        }

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual bool InsertExecuteSql(string sql) => Dal.InsertExecuteSql(sql);

        #endregion
    }
}
