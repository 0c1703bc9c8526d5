/*
 * Builds a decorate record (LifeDecorate) for display, with its linked products, images and image
 * labels. GetModelInfo loads the record and its child lists, looks up the referenced products, and
 * fills each linked product with unit conversion, stock, spec names, presell and promotion names,
 * price and commission data. It also sums a total order price, finds the viewer's favorite, and
 * sets share prices. FilterProduct and GetProductIncome are helpers used only from GetModelInfo.
 * GetSpaceImageInfo does a smaller version for the labels of one image, while GetListByView and
 * Save pass straight through to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.BLL {
    /// <summary>
    /// 装修图 逻辑
    /// </summary>
    public class LifeDecorateBll : LifeDecorate {

        /// <summary>
        /// Data source name given to every helper BLL created inside the methods; the parameterless
        /// constructor leaves it empty.
        /// </summary>
        private string _dbName = ""; 

        /// <summary>
        /// Used by GetListByView and Save; both constructors create it with the matching data
        /// source.
        /// </summary>
        private BraveRel.DAL.LifeDecorateDal lifeDecorateDal;
        /// <summary>
        /// The helper fields below are not set by the constructors; GetModelInfo and
        /// GetSpaceImageInfo assign them at the start of each call, so they keep the instances from
        /// the latest call.
        /// </summary>
        private LifeDecorateProduct lifeProductBll;//商品VS
        private LifeDecorateImage lifeImageBll;//装修图VS
        private LifeDecorateImageLabel lifeLabelBll;//标签VS
        private ProductDataBll proBll;//商品
        private UnitDataBll unitbll;//单位
        private StockBll stockBll;//库存
        private CustomerDataBll customerBll;//客户信息
        private FacoritesBll facoritesBll;//收藏
        private SystemSettingBll settingBll;//系统设置

        /// <summary>
        /// 无参
        /// </summary>
        public LifeDecorateBll() {
            this._dbName = ""; 
            lifeDecorateDal = new BraveRel.DAL.LifeDecorateDal();
        }

        /// <summary>
        /// 切换数据源
        /// </summary>
        /// <param name="dbName"></param>
        public LifeDecorateBll(string dbName)
            : base(dbName) {
            // The base also receives dbName, so the inherited GetModel reads from the same source
            // as the helpers.
            this._dbName = dbName; 
            lifeDecorateDal = new BraveRel.DAL.LifeDecorateDal(dbName); 
        }

        /// <summary>
        /// 获取模型信息
        /// </summary>
        public BraveRel.Model.LifeDecorate GetModelInfo(long Id, Guid manuId, Guid quarazoId, Guid customerId, bool isOnlyProduct = false) {
            // Helpers are rebuilt on every call with the current _dbName before any of them is
            // used below.
            lifeProductBll = new LifeDecorateProduct(_dbName);
            lifeImageBll = new LifeDecorateImage(_dbName);
            lifeLabelBll = new LifeDecorateImageLabel(this._dbName);
            proBll = new ProductDataBll(this._dbName);
            unitbll = new UnitDataBll(this._dbName);
            stockBll = new StockBll(this._dbName);
            customerBll = new CustomerDataBll(_dbName);
            facoritesBll = new FacoritesBll(this._dbName);
            settingBll = new SystemSettingBll(this._dbName);

            decimal productTotalPrice = 0;// 商品总价
            List<long> inProductIds = new List<long>();
            List<Model.ProductData> promotionProList = new List<Model.ProductData>(); //促销信息
            // Inherited lookup; when it returns null, every step inside the if below is skipped
            // and null is returned.
            BraveRel.Model.LifeDecorate decModel = GetModel(Id);
            //客户信息
            Model.CustomerData _customer = customerBll.GetModel(customerId);
            // A null _customer marks an anonymous viewer, which changes the product filters, the
            // filtering of missing products, commission and share prices.
            if (decModel != null) {
                //所有商品VS
                decModel.LifeDecorateProductList = lifeProductBll.GetModelList(string.Format("DecorateId={0}", Id)).OrderBy(t => t.OrderIndex).ToList();
                //装修图集合VS
                decModel.LifeDecorateImgList = lifeImageBll.GetModelList(string.Format("DecorateId={0}", Id)).OrderBy(t => t.OrderIndex).ToList();
                //所有标签VS
                decModel.LifeImgLabelList = lifeLabelBll.GetModelList(string.Format("DecorateId={0}", Id)).OrderBy(t => t.OrderIndex).ToList();

                //所有商品
                inProductIds = decModel.LifeDecorateProductList.Select(t => t.ProductId).ToList();
                //合并集合
                inProductIds.AddRange(decModel.LifeImgLabelList.Select(t => t.ProductId));

                // inProductIds may hold duplicates, because a product can be both a linked product
                // and a label target; Distinct is applied to the filter and the page size.
                if (inProductIds.Count > 0) {
                    // With a customer, the lookup also requires listed, permitted and orderable
                    // products; without one, it filters by id only.
                    int isPStatus = _customer == null ? 0 : 1;
                    //条数
                    int count = 0;
                    List<ProcParamJSON> proWhereList = new List<ProcParamJSON>();
                    List<ProcParamJSON> orderIndexList = new List<ProcParamJSON>();
                    // Example: ids 5, 7, 5 become the filter value "5,7".
                    proWhereList.Add(new ProcParamJSON() { FieldName = "InProductId", Value1 = string.Join(",", inProductIds.Distinct()) });
                    if (isPStatus == 1) {
                        proWhereList.Add(new ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" });
                        proWhereList.Add(new ProcParamJSON(){ FieldName = "IsPermission", Value1 = "1" });
                        proWhereList.Add(new ProcParamJSON(){ FieldName = "IsOrderWhere", Value1 = "1" });
                    }
                    // Newest products first.
                    orderIndexList.Add(new ProcParamJSON() { FieldName = "CreateTime", Value1 = "desc", Value2 = "1" });

                    // The multi-list variant is used when manuId and quarazoId differ. Page 1 with
                    // a page size equal to the distinct id count returns every match in one page.
                    if (manuId != quarazoId) {
                        decModel.LifeProductList = proBll.GetProductInfoMultiList_SKUSPU(manuId, quarazoId, customerId, false, true, SQLHelper.ProcParamJsonToStr(proWhereList), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderIndexList)), 1, inProductIds.Distinct().Count(), out count);
                    } else {
                        decModel.LifeProductList = proBll.GetProductInfoList_SKUSPU(manuId, quarazoId, customerId, false, true, SQLHelper.ProcParamJsonToStr(proWhereList), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderIndexList)), 1, inProductIds.Distinct().Count(), out count);
                    }
                    // Only a known customer's lists drop rows whose product did not come back;
                    // anonymous viewers keep all rows.
                    if (_customer != null) {
                        //过滤不存在的商品
                        this.FilterProduct(decModel);
                    }
                }

                //关联商品约定商名称
                string priceName = settingBll.PriceName(quarazoId);
                //关联商品列表
                foreach (BraveRel.Model.LifeDecorateProduct decpratePro in decModel.LifeDecorateProductList) {
                    // A missing product becomes an empty ProductData, so the fields copied below
                    // take its default values.
                    Model.ProductData pro = decModel.LifeProductList.FirstOrDefault(x => x.Id == decpratePro.ProductId) ?? new Model.ProductData();
                    // The stored unit is kept unless it is 0, in which case the product's base
                    // unit is used.
                    decpratePro.UnitId = decpratePro.UnitId == 0 ? pro.UnitId : decpratePro.UnitId;
                    decpratePro.IsAllUnit = pro.IsAllUnits;
                    decpratePro.UnitName = unitbll.GetUnitName(decpratePro.UnitId);
                    // The conversion comes from whichever unit slot matches the linked unit; later
                    // matches override earlier ones. If none match, Conversion keeps its prior
                    // value. Example: Unit1Id 3, Conversion1 12, linked unit 3 gives Conversion
                    // 12.
                    if (pro.IsAllUnits) {
                        if (pro.IsUnit && pro.UnitId != 0 && pro.UnitId == decpratePro.UnitId) {
                            decpratePro.Conversion = 1;
                        }
                        if (pro.IsUnit1 && pro.Unit1Id != 0 && pro.Unit1Id == decpratePro.UnitId) {
                            decpratePro.Conversion = pro.Conversion1;
                        }
                        if (pro.IsUnit2 && pro.Unit2Id != 0 && pro.Unit2Id == decpratePro.UnitId) {
                            decpratePro.Conversion = pro.Conversion2;
                        }
                    } else {
                        // Products without multiple units always use factor 1.
                        decpratePro.Conversion = 1;
                    }
                    decpratePro.IsOrder = pro.IsOrder;
                    decpratePro.IsAllowPriceName = pro.IsAllowPriceName;
                    // The price name is shown only for products that allow it.
                    decpratePro.PriceName = pro.IsAllowPriceName ? priceName : "";
                }

                // With isOnlyProduct, the work stops after units and price names. Stock, specs,
                // label text, prices, total, favorite and commission are left unset.
                if (!isOnlyProduct) {
                    //商品库存
                    foreach (BraveRel.Model.LifeDecorateProduct item in decModel.LifeDecorateProductList) {
                        // One stock query per linked product.
                        item.StockQty = stockBll.GetStockQty(manuId, quarazoId, item.ProductId);
                    }
                    //规格数量
                    if (decModel.LifeProductList != null && decModel.LifeProductList.Count > 0) {
                        // Ids are wrapped in commas, e.g. ",5,7,".
                        string proids = ",";
                        string afffids = ",";
                        foreach (Model.ProductData item in decModel.LifeProductList) {
                            proids += item.Id + ",";
                            afffids += item.AffiliationId + ",";
                        }
                        proBll.GetProductSpecCountList(afffids);
                        IList<Model.ProductSpecData> _proList = proBll.GetProductSpecNameValueList(proids);
                        Model.ProductSpecData pdata = null;
                        foreach (Model.ProductData productItem in decModel.LifeProductList) {
                            // Each product gets its matching spec row, or an empty one. The row is
                            // passed to ConnectionProSpec before SpecNameValue is read.
                            pdata = _proList.Where(ps => ps.ProductId == productItem.Id).FirstOrDefault();
                            pdata = pdata == null ? new Model.ProductSpecData() : pdata;
                            proBll.ConnectionProSpec(pdata);
                            productItem.SpecsName = pdata.SpecNameValue;
                        }
                    }
                    //设置标签VS
                    foreach (BraveRel.Model.LifeDecorateImageLabel label in decModel.LifeImgLabelList) {
                        // A label's text is its product's name, or the empty product's name when
                        // the product is missing.
                        Model.ProductData pro = decModel.LifeProductList.FirstOrDefault(t => t.Id == label.ProductId) ?? new Model.ProductData();
                        label.LabelText = pro.Name;
                    }

                    //获取商品促销列表
                    if (inProductIds.Count > 0) {
                        // Id list is comma-wrapped as in the spec lookup.
                        promotionProList = proBll.GetProductPromotionList(quarazoId, customerId, 1, 1, 3, "," + string.Join(",", inProductIds.Distinct()) + ",").ToList();
                    }

                    //商品信息
                    foreach (BraveRel.Model.LifeDecorateProduct decPro in decModel.LifeDecorateProductList) {
                        Model.ProductData pro = decModel.LifeProductList.FirstOrDefault(t => t.Id == decPro.ProductId) ?? new Model.ProductData();
                        decPro.ImgName = pro.ImgName;
                        decPro.ProductImgUrl = proBll.SetProductImgUrl(manuId, pro, ImgSize.Bmiddle);
                        decPro.ProductName = pro.Name;
                        decPro.ProductCode = pro.ProductCode;
                        decPro.SpecName = pro.SpecsName;
                        // Unit price times conversion. Example: OldOrderPrice 10 with Conversion
                        // 12 gives 120.
                        decPro.OrderPrice = pro.OldOrderPrice * decPro.Conversion;

                        decPro.ProductManufacturersId = manuId;
                        decPro.ProductCustomerId = pro.ProductCustomerId;

                        decPro.PromotionName = pro.PromotionName;
                        decPro.CustomType = pro.CustomType;//定制
                        // Presell data applies only when the linked unit equals the presell unit.
                        // For type 1 or state 1, the price becomes PresellPrice without the
                        // conversion factor. Type 1 is named 预售 and any other type 秒杀.
                        if (pro.IsSalesPresell && decPro.UnitId == pro.PresellUnitId) {   //预售
                            decPro.IsSalesPresell = true;
                            if(pro.PresellType == 1 || pro.PresellState == 1) {
                                decPro.OrderPrice = pro.PresellPrice;
                            }
                            decPro.PresellType = pro.PresellType;       //类型
                            decPro.PresellState = pro.PresellState;
                            decPro.PromotionName = pro.PresellType == 1 ? "预售" : "秒杀";
                            decPro.IsAllowPriceName = false;            //预售/秒杀 商品不需入约定商
                            decPro.PresellEndTime = pro.PresellEndTime;
                            decPro.SoldPercent = pro.SoldPercent;
                        }

                        //商品促销
                        if (promotionProList != null && promotionProList.Count > 0) {
                            // A matching promotion's first rule replaces the presell name. A
                            // custom product (CustomType 1) then overrides every name with 定制.
                            Model.ProductData ppc = promotionProList.Where(p => p.Id == pro.Id).FirstOrDefault();
                            if (ppc != null && ppc.Id > 0 && ppc.PromotionList != null) {
                                decPro.PromotionName = Utility.GetPromotionRule(ppc.PromotionList[0].PromotionRule);
                            }
                        }

                        if (decPro.CustomType == 1) {//定制
                            decPro.PromotionName = "定制";
                        }
                        // The total counts only listed products without a price name. Presell
                        // items of type 1 in state 0, or with SoldPercent at 100 or more, are
                        // skipped. The rest count only when orderable and not custom. Example: 120
                        // and a custom 50 give 120.
                        if (pro.IsPutaway && !decPro.IsAllowPriceName) {
                            if (decPro.IsSalesPresell) {//预售商品在预售或结束预售时不计入总价
                                if ((pro.PresellType == 1 && pro.PresellState == 0) || pro.SoldPercent >= 100) {
                                    continue;
                                }
                            }
                            //下架商品在前台不应该计入价格商品下单判断
                            if (decPro.IsOrder && decPro.CustomType != 1) {//定制商品不纳入购物城计算
                                productTotalPrice += decPro.OrderPrice;
                            }
                        }
                    }
                    //设置商品
                    foreach (BraveRel.Model.LifeDecorateImage image in decModel.LifeDecorateImgList) {
                        // Labels are grouped onto images by DecorateImageId, using the filtered
                        // label list when FilterProduct ran.
                        image.LabelList = decModel.LifeImgLabelList.Where(t => t.DecorateImageId == image.Id).ToList();
                    }
                    decModel.ProductTotalPrice = productTotalPrice;

                    //收藏
                    Model.Facorites fac = facoritesBll.GetModel(string.Format("CustomerId='{0}' AND itemId={1} AND Type={2}", customerId, decModel.Id, 1)) ?? new Model.Facorites();
                    decModel.FacoritesId = fac.Id;
                    //获取分销分佣金
                    if (_customer != null && GetProductIncome(decModel.LifeProductList, _customer)) {
                        foreach (BraveRel.Model.LifeDecorateProduct decPro in decModel.LifeDecorateProductList) {

                            Model.ProductData pro = decModel.LifeProductList.FirstOrDefault(t => t.Id == decPro.ProductId);
                            if (pro != null) {
                                decPro.CommissionType = pro.CommissionType;
                                decPro.ProductIncome = pro.ProductIncome;
                                decPro.ProductIncome2 = pro.ProductIncome2;
                                decPro.ProductThrift = pro.ProductThrift;
                                decPro.ProductThrift2 = pro.ProductThrift2;
                                decPro.ProductCommissionType = pro.ProductCommissionType;
                                decPro.ProductCommissionType2 = pro.ProductCommissionType2;
                            }
                        }
                    }

                    // Only products that were found get share data. The whole share list is then
                    // priced using the customer's ManufacturersId and ParentId.
                    if (_customer != null) {
                        foreach (BraveRel.Model.LifeDecorateProduct decPro in decModel.LifeDecorateProductList) {
                            Model.ProductData pro = decModel.LifeProductList.FirstOrDefault(t => t.Id == decPro.ProductId);
                            if (pro != null) {
                                decPro.ShareProductData.ProductId = pro.Id;
                                decPro.ShareProductData.MarketPrice = pro.MarketPrice;
                                decPro.ShareProductData.CostPrice = pro.CostPrice;
                            }
                        }
                        proBll.SetProductSharePrice(_customer.ManufacturersId, _customer.ParentId, decModel.LifeDecorateProductList.Select(t => t.ShareProductData).ToList());
                    }
                }
            }
            return decModel;
        }


        /// <summary>
        /// 可以根据自己的逻辑选择存储过程或直接执行SQL语句来获取实体类.
        /// </summary>
        public List<BraveRel.Model.LifeDecorate> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
            // Callers get an empty list rather than null when no rows come back.
            List<BraveRel.Model.LifeDecorate> list = new List<BraveRel.Model.LifeDecorate>();

            // Counts is set by the DAL.
            DataTable dtResult = lifeDecorateDal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dtResult != null && dtResult.Rows.Count > 0) {
                list = DataTableHelper.DataTableToList<BraveRel.Model.LifeDecorate>(dtResult).ToList();
            }

            return list;
        }


        /// <summary>
        /// 新增修改
        /// </summary>
        public bool Save(Guid manuId, Guid quarazoId, BraveRel.Model.LifeDecorate model, bool isUpdate) {
            // Insert or update is chosen by isUpdate inside the DAL.
            return lifeDecorateDal.Save(manuId, quarazoId, model, isUpdate);
        }


        /// <summary>
        /// 获取模型信息
        /// </summary>
        public BraveRel.Model.LifeDecorateImage GetSpaceImageInfo(Guid manufacturersId, Guid quarazoDataId, Guid customerId, long imageId) {
            // Unlike GetModelInfo, this always requires listed, permitted and orderable products,
            // whether or not a customer is given.
            lifeImageBll = new LifeDecorateImage(_dbName);
            lifeLabelBll = new LifeDecorateImageLabel(this._dbName);
            proBll = new ProductDataBll(this._dbName);
            customerBll = new CustomerDataBll(this._dbName);

            // A missing image becomes an empty image object, while labels are still loaded by
            // imageId.
            BraveRel.Model.LifeDecorateImage decImgModel = lifeImageBll.GetModel(imageId) ?? new BraveRel.Model.LifeDecorateImage();
            List<BraveRel.Model.LifeDecorateImageLabel> labelList = lifeLabelBll.GetModelList(string.Format("DecorateImageId={0}", imageId));

            // With no labels, the image's LabelList is left as loaded.
            if (labelList != null && labelList.Count > 0) {
                //商品列表
                List<Model.ProductData> proList = new List<Model.ProductData>();
                List<long> inProductIds = labelList.Select(t => t.ProductId).Distinct().ToList();

                int count = 0;
                List<ProcParamJSON> proWhereList = new List<ProcParamJSON>();
                List<ProcParamJSON> orderIndexList = new List<ProcParamJSON>();
                proWhereList.Add(new ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" });
                proWhereList.Add(new ProcParamJSON() { FieldName = "InProductId", Value1 = string.Join(",", inProductIds) });
                proWhereList.Add(new ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });
                proWhereList.Add(new ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" });
                orderIndexList.Add(new ProcParamJSON() { FieldName = "CreateTime", Value1 = "desc", Value2 = "1" });

                if (manufacturersId != quarazoDataId) {
                    proList = proBll.GetProductInfoMultiList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(proWhereList), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderIndexList)), 1, inProductIds.Count, out count);
                } else {
                    proList = proBll.GetProductInfoList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(proWhereList), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderIndexList)), 1, inProductIds.Count, out count);
                }

                //过滤不存在的商品
                labelList = labelList.Where(t => proList.Count(p => p.Id == t.ProductId) > 0).ToList();
                //设置标签VS
                foreach (BraveRel.Model.LifeDecorateImageLabel label in labelList) {
                    Model.ProductData pro = proList.FirstOrDefault(t => t.Id == label.ProductId) ?? new Model.ProductData();
                    label.LabelText = pro.Name;
                }
                decImgModel.LabelList = labelList;
            }
            return decImgModel;
        }

        /// <summary>
        /// 过滤不存在的商品
        /// </summary>
        public void FilterProduct(BraveRel.Model.LifeDecorate item) {
            // Requires LifeProductList to be non-null. An empty product list clears both the
            // linked products and the labels.
            if (item.LifeProductList.Count > 0) {
                //商品列表
                item.LifeDecorateProductList = item.LifeDecorateProductList.Where(t => item.LifeProductList.Count(p => p.Id == t.ProductId) > 0).ToList();
                //设置标签VS
                item.LifeImgLabelList = item.LifeImgLabelList.Where(t => item.LifeProductList.Count(p => p.Id == t.ProductId) > 0).ToList();

            } else {
                item.LifeDecorateProductList = new List<BraveRel.Model.LifeDecorateProduct>();
                item.LifeImgLabelList = new List<BraveRel.Model.LifeDecorateImageLabel>();
            }
        }

        #region 获取分销分佣金

        /// <summary>
        /// 获取分销分佣金
        /// </summary>
        /// <param name="modelList">商品</param>
        /// <param name="_Customer">用户信息</param>
        /// <returns></returns>
        private bool GetProductIncome(List<Model.ProductData> modelList, Model.CustomerData _Customer) {
            // Returns false and leaves products unchanged unless both a commission mode and a
            // distribution member are found.
            bool isProduct = false;
            DistributionMemberBll _DisMemBll = new DistributionMemberBll(this._dbName);
            DistributionCommissionBll _DisCommBll = new DistributionCommissionBll(this._dbName);
            DistributionLevel _DisLevBll = new DistributionLevel(this._dbName);
            string strProductIds = string.Empty;//商品
            if (modelList != null && modelList.Count > 0) {
                List<long> ids = modelList.Select(x => x.Id).ToList();
                strProductIds = string.Join(",", ids);
                //获取分佣模式
                BraveRel.Model.DistributionCommission comMM = _DisCommBll.GetModel(string.Format("CustomerId = '{0}'", _Customer.ParentId));
                //获取分销员信息
                Model.DistributionMember memM = _DisMemBll.GetModel(string.Format("AuditState=1 AND UseState={0} and QuarazoDataId='{1}' and CustomerId = '{2}' AND Release = 1", (int)DataState.use, _Customer.ParentId, _Customer.Id));
                BraveRel.Model.DistributionCommission modelcc = null;
                if (comMM != null && memM != null) {
                    isProduct = true;
                    //返佣比例
                    BraveRel.Model.DistributionLevel levelOneRate = _DisLevBll.GetModel(string.Format(" Id='{0}' ", memM.DistributionLevelId));
                    BraveRel.Model.DistributionLevel levelTwoRate = _DisLevBll.GetModel(string.Format(" QuarazoDataId = '{0}' and LevelNum = 2 and  Release=1 ", _Customer.ParentId));
                    IList<BraveRel.Model.DistributionCommission> ccList = _DisCommBll.GetDistributionProductIncome(strProductIds, _Customer.ParentId, _Customer.Id);
                    foreach (Model.ProductData item in modelList) {
                        modelcc = ccList.Where(x => x.ProductId == item.Id).FirstOrDefault();
                        modelcc = modelcc ?? new BraveRel.Model.DistributionCommission();
                        // Only presell items recompute amounts from PresellPrice; others keep the
                        // values from the commission lookup. ProductCommissionType 1 is a percent,
                        // e.g. price 200 at discount 5 gives 10. Type 2 is a fixed amount.
                        // Otherwise a Type 1 record uses the level rates.
                        if (item.IsSalesPresell) {
                            decimal price = item.PresellPrice;
                            //按商品优惠
                            if (modelcc.ProductCommissionType == 1) {
                                modelcc.Income = Transform.TransDecimal(price) * (modelcc.DisProductDiscount / 100);
                                modelcc.Income2 = Transform.TransDecimal(price) * (modelcc.DisProductDiscount2 / 100);
                                modelcc.Thrift = Transform.TransDecimal(price) * (modelcc.DisProductDiscount / 100);
                                modelcc.Thrift2 = Transform.TransDecimal(price) * (modelcc.DisProductDiscount2 / 100);
                            } else if (modelcc.ProductCommissionType == 2) {
                                modelcc.Income = modelcc.DisProductDiscount;
                                modelcc.Income2 = modelcc.DisProductDiscount2;
                                modelcc.Thrift = modelcc.DisProductDiscount;
                                modelcc.Thrift2 = modelcc.DisProductDiscount2;
                            } else if (modelcc.Type == 1) {
                                modelcc.Income = Transform.TransDecimal(price) * (levelOneRate.Discount / 100);
                                modelcc.Income2 = Transform.TransDecimal(price) * (levelTwoRate != null ? levelTwoRate.Discount / 100 : 0);
                                modelcc.Thrift = Transform.TransDecimal(price) * (levelOneRate.Discount / 100);
                                modelcc.Thrift2 = Transform.TransDecimal(price) * (levelTwoRate != null ? levelTwoRate.Discount / 100 : 0);
                            }
                        }
                        item.CommissionType = comMM.Type;
                        item.ProductIncome = modelcc.Income;
                        item.ProductIncome2 = modelcc.Income2;
                        item.ProductThrift = modelcc.Thrift;
                        item.ProductThrift2 = modelcc.Thrift2;
                        item.ProductCommissionType = modelcc.ProductCommissionType;
                        item.ProductCommissionType2 = modelcc.ProductCommissionType2;
                        // For a two-level mode with IsSumAll and a first-level member,
                        // second-level amounts are added to the first, e.g. 10 + 4 = 14. The
                        // commission type is kept only when both types match, else 0.
                        if (comMM.DistributionLevel == (int)DistriLevel.level2 && comMM.IsSumAll && memM.DistributionLevel == (int)DistriLevel.level1) {
                            item.ProductIncome += item.ProductIncome2;
                            item.ProductThrift += item.ProductThrift2;
                            item.ProductCommissionType = item.ProductCommissionType == item.ProductCommissionType2 ? item.ProductCommissionType : 0;
                        }
                    }
                }
            }
            // True only when commission values were written.
            return isProduct;
        }

        #endregion

    }
}
