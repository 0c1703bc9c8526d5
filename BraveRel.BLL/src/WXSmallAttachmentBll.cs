/*
 * Loads mini-program attachment links and fills in a readable DetailName for each one from the
 * record it points to. The record can be a product (name plus spec text), product category,
 * coupon, brand or product label. DetailId holds the target key as text and is converted to a
 * long, or to a Guid for coupons, before the matching business object is queried. The helper
 * business objects are created per call from the same database name.
 */
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;

namespace BraveRel.BLL
{    
    /// <summary>
    /// Extends the attachment base type with name resolution; the DAL object is built with the same
    /// database name as the base.
    /// </summary>
    public class WXSmallAttachmentBll : WXSmallAttachment
    {
        private string _dbName = "";
        private BraveRel.DAL.WXSmallAttachment wxsmallattDal = null;
        private ProductDataBll productBll = null;
        private ProductCategoryDataBll procategoryBll = null;
        private BrandDataBll brandBll = null;
        private ProductLabelDataBll prolabelBll = null;
        private PromotionMainDataBll prommainBll = null;
        public WXSmallAttachmentBll()
        {
            // With the parameterless constructor the name stays empty, and GetModelInfoList then
            // builds every helper business object with that empty name.
            _dbName = "";            
            wxsmallattDal = new BraveRel.DAL.WXSmallAttachment();
        }
        public WXSmallAttachmentBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            wxsmallattDal = new BraveRel.DAL.WXSmallAttachment(dbName);
        }

        public IList<BraveRel.Model.WXSmallAttachment> GetModelInfoList(string strWhere)
        {
            // A null list is returned as is, and the helpers are only created when there is
            // something to resolve.
            IList<BraveRel.Model.WXSmallAttachment> attList = GetModelList(strWhere);
            if(attList!=null){
                productBll = new ProductDataBll(_dbName);
                procategoryBll = new ProductCategoryDataBll(_dbName);
                brandBll = new BrandDataBll(_dbName);
                prolabelBll = new ProductLabelDataBll(_dbName);
                prommainBll = new PromotionMainDataBll(_dbName);
                // Each branch ends with continue, so an item is resolved by at most one type; a
                // DetailType outside these five keeps whatever DetailName it already had.
                foreach (BraveRel.Model.WXSmallAttachment attItem in attList)
                {
                    //商品
                    if (attItem.DetailType == (int)LinkDetailTypeEnum.Product)
                    {
                        Model.ProductData productItem = productBll.GetModel(Transform.TransInt64(attItem.DetailId));
                        if (productItem != null)
                        {
                            // The spec list is fetched by the attachment's DetailId, and only the
                            // entry whose ProductId equals the loaded product's Id is kept.
                            Model.ProductSpecData proSpecData = productBll.GetProductSpecNameValueList(attItem.DetailId)
                                .Where(ps => ps.ProductId == productItem.Id)
                                .FirstOrDefault();
                            // A missing spec is replaced with an empty object so the concatenation
                            // below still works and adds only an empty spec text.
                            proSpecData = proSpecData == null ? new Model.ProductSpecData() : proSpecData;
                            //连接商品颜色和具体规格值
                            productBll.ConnectionProSpec(proSpecData);
                            // For example, a product named "Tee" whose connected spec text is "
                            // Red/XL" gives the DetailName "Tee Red/XL".
                            attItem.DetailName = productItem.Name + proSpecData.SpecNameValue;
                        }
                        // When the product is not found, DetailName is left unchanged, whereas the
                        // other types below set it to "".
                        continue;
                    }
                    if (attItem.DetailType == (int)LinkDetailTypeEnum.ProductType)
                    {
                        Model.ProductCategoryData procateItem = procategoryBll.GetModel(Transform.TransInt64(attItem.DetailId));
                        attItem.DetailName = procateItem != null ? procateItem.Name : "";
                        continue;
                    }
                    if (attItem.DetailType == (int)LinkDetailTypeEnum.Coupon)
                    {
                        // Coupons are keyed by Guid, so DetailId is converted with TransGuid
                        // instead of TransInt64.
                        Model.PromotionMainData promainItem = prommainBll.GetModel(Transform.TransGuid(attItem.DetailId));
                        attItem.DetailName = promainItem != null ? promainItem.Name : "";
                        continue;
                    }
                    if (attItem.DetailType == (int)LinkDetailTypeEnum.Brand)
                    {
                        Model.BrandData brandItem = brandBll.GetModel(Transform.TransInt64(attItem.DetailId));
                        attItem.DetailName = brandItem != null ? brandItem.Name : "";
                        continue;
                    }
                    if (attItem.DetailType == (int)LinkDetailTypeEnum.ProductLabel)
                    {
                        Model.ProductLabelData prolabelItem = prolabelBll.GetModel(Transform.TransInt64(attItem.DetailId));
                        attItem.DetailName = prolabelItem != null ? prolabelItem.Name : "";
                    }
                }
            }
            return attList;
        }
    }
}
