/*
 * Answers promotion queries for a web service and returns each result as JSON text. Every method
 * builds its own business-layer objects from the given database key, so no state carries between
 * calls. The activity list keeps main promotions in the Begin state that have a released promotion
 * row for the customer's parent, matched by level and area or by naming the customer directly. The
 * product method pages the promoted products of one activity and then fills a View_Product for
 * each one with spec count, cart quantity, stock, order price, promotion rule and unit name.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    public class PromotionService : IPromotion
    {
        string IPromotion.GetActivityList(string dbkey, string customerId, string manufacturersId, int pagesize, int pageindex)
        {
            CustomerDataBll customerBll = new CustomerDataBll(dbkey);
            PromotionMainDataBll promotionBll = new PromotionMainDataBll(dbkey);
            BraveRel.Model.CustomerData customer = customerBll.GetModel(Transform.TransGuid(customerId));
            // An unknown customer yields an empty string rather than a JSON value.
            if (customer == null)
                return string.Empty;
            int totalcount = 0;
            string order = "[CreateTime] DESC";
            // Both the stored list and the probe are wrapped in commas so only whole ids match.
            // For example, LevelIds "1,3" becomes ",1,3," and contains ",3,", but it would not
            // match level 13. When the area id is zero or less, the pattern collapses to '%%' and
            // the area no longer narrows the match.
            string filter = string.Format(@" PromotionMainData.[State] = {0} and  exists  (
                                            SELECT  PromotionMainId
                                            FROM    PromotionData a
                                            WHERE   a.[Release] = 1
                                                    AND a.[ManufacturersId] = '{1}'
                                                    AND ( ( ','+[LevelIds]+',' LIKE '%,{2},%'
                                                            AND ','+[AttributionAreaIds]+',' LIKE '%{3}%'
                                                          )
                                                          OR ( [CustomerIds] LIKE '%{4}%' )
                                                        ) AND PromotionMainId=Model.PromotionMainData.id)", (int)EnumPromotionState.Begin, customer.ParentId, customer.LevelId, customer.AttributionAreaId <= 0 ? "" : "," + customer.AttributionAreaId + ",", customer.Id);
            // Results come back one page at a time, newest CreateTime first.
            return JsonConvert.SerializeObject(promotionBll.GetModelList(filter, order, pagesize, pageindex, out totalcount));
        }

        string IPromotion.GetActivityInfo(string dbkey, string promotionMainId)
        {
            // The filter pairs the Id with the Begin state, so an activity in any other state is
            // not found by this lookup.
            return JsonConvert.SerializeObject(new PromotionMainDataBll(dbkey).GetModel(string.Format("[Id]='{0}' AND [State]={1}", Transform.TransGuid(promotionMainId), (int)EnumPromotionState.Begin)));
        }

        string IPromotion.GetCustomerOrderPromotion(string dbkey, string customerId, string promotionMainId)
        {
            return JsonConvert.SerializeObject(new PromotionDataBll(dbkey).GetCustomerOrderPromotionInfoData("", Transform.TransGuid(customerId), Transform.TransGuid(promotionMainId)));
        }
        string IPromotion.GetCustomerProductPromotion(string dbkey, string customerId, int pagesize, int pageindex, string activityId)
        {
            ProductDataBll prodBll = new ProductDataBll(dbkey);
            // Guid.Parse throws FormatException on a malformed id, unlike the TransGuid conversion
            // used in the other methods.
            BraveRel.Model.CustomerData customer = new CustomerDataBll(dbkey).GetModel(Guid.Parse(customerId));
            string strkey = string.Format(" AND [PromotionMainId]='{0}'", Transform.TransGuid(activityId));   //营销活动搜索条件
            //设置商品可见部分为包含关系
            if (new AccountBll().NonStandardCheckPower(customer.ManufacturersId, 332))
            {
                strkey += " AND (VisibleItemId IS NOT NULL)";
            }
            // True when the customer's parent is not its own manufacturer. The flag is passed to
            // the promotion query.
            bool isAgency = customer.ManufacturersId != customer.ParentId;
            int totalcount = 0;

            List<Model.ProductData> productList = new List<Model.ProductData>();
            // The total row count from this page query is stamped on every output item as
            // RecordCount.
            productList = new PromotionDataBll(dbkey).GetCustomerProductPromotionData(pagesize, pageindex, strkey.ToString(), Guid.Parse(customerId), isAgency, out totalcount);

            BraveRel.BLL.UnitData unitBll = new BraveRel.BLL.UnitData(dbkey);
            ProductDataBll prodBill = new ProductDataBll(dbkey);
            PromotionDataBll prombll = new PromotionDataBll(dbkey);
            SystemSettingBll settingBll = new SystemSettingBll(dbkey);
            List<View_Product> vsp = new List<View_Product>();
            BraveRel.BLL.ShoppingCartData cartBll = new BraveRel.BLL.ShoppingCartData(dbkey);
            if (productList != null && productList.Count > 0)
            {
                StockBll stockbll = new StockBll(dbkey);
                string tjcount = "0", strpro = string.Empty, strpros = ",";
                // For ids 5 and 7, strpro becomes "5,7," and is trimmed below to "5,7" for an SQL
                // IN list. strpros becomes ",5,7," for comma-delimited matching.
                for (int i = 0; i < productList.Count; i++)
                {
                    strpro += productList[i].IdStr + ",";
                    strpros += productList[i].IdStr + ",";
                }
                Model.ProductData sbp = null;
                BraveRel.Model.ShoppingCartData shopcart = null;
                Model.ProductData p = null;
                BraveRel.Model.UnitData pname = null;
                // Promotion rules, order prices and cart rows are fetched once for the whole page
                // and then matched to each product by Id in the loop.
                IList<Model.ProductData> plist = prodBill.GetProductPromotionList(customer.ParentId, customer.Id, 1, (int)EnumPromotionRule.ALLS, (int)EnumPromotionType.Product, strpros);
                IList<Model.ProductData> dprice = prodBill.GetProductOrderPriceList(customer.ManufacturersId, customer.ParentId, customer.Id, strpros);
                // Cutting the trailing comma is safe because the list is known to be non-empty
                // here.
                strpro = strpro.Substring(0, strpro.Length - 1);
                IList<BraveRel.Model.ShoppingCartData> shopartModel = cartBll.GetModelList(string.Format(" customerId='{0}' and productId in ({1})", customer.Id, strpro));
                for (int i = 0; i < productList.Count; i++)
                {
                    View_Product pp = new BraveRel.Model.View_Product();
                    // Spec count, stock and unit are still queried separately for every product.
                    int n = prodBill.GetSpecCount(productList[i].AffiliationId);
                    tjcount = n.ToString();
                    pp.SpecCount = tjcount;
                    pp.RecordCount = totalcount;
                    shopcart = shopartModel.Where(a => a.ProductId == productList[i].Id).FirstOrDefault();
                    pp.CartCount = shopcart != null ? shopcart.Count : 0;
                    pp.StockQty = stockbll.GetStockQty(customer.ManufacturersId, customer.ParentId, Transform.TransInt64(productList[i].IdStr));
                    p = dprice.Where(a => a.Id == productList[i].Id).ToList().FirstOrDefault();
                    // Without an order-price row, the market price is shown and the order flags
                    // keep their defaults.
                    if (p != null)
                    {
                        pp.IsOrder = p.IsOrder;
                        pp.OrderPrice = p.OrderPrice;
                        pp.MaxOrderCount = p.MaxOrderCount;
                        pp.MinOrderCount = p.MinOrderCount;
                        pp.IsAllowPriceName = p.IsAllowPriceName;
                    }
                    else
                        pp.OrderPrice = productList[i].MarketPrice;
                    sbp = plist.Where(a => a.Id == productList[i].Id).FirstOrDefault();
                    // Only the rule of the first promotion attached to the product is shown.
                    if (sbp != null && sbp.Id > 0 && sbp.PromotionList != null)
                    {
                        pp.PromotionState = Utility.GetPromotionRule(sbp.PromotionList[0].PromotionRule);
                    }
                    pname = unitBll.GetModel(productList[i].Id);
                    pp.Name = productList[i].Name;
                    pp.UnitName = pname != null ? pname.Name : string.Empty;
                    pp.Id = productList[i].IdStr;
                    pp.ProductCode = productList[i].ProductCode;
                    pp.SaveName = productList[i].ImgName;
                    pp.ModelNum = productList[i].ModelNum;
                    vsp.Add(pp);

                }
            }
            // When the page has no products, an empty JSON array is returned.
            return JsonConvert.SerializeObject(vsp);
        }
    }
}
