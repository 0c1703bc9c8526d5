/*
 * Builds display text for a product and runs caller-supplied SQL. ProductInforString combines a
 * product row with its spec rows, reading names and values through four separate data objects, and
 * returns both strings in one RetData.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SecondPageFloorDetailDraftDal : SecondPageFloorDetailDraft
    {
        private string _dbName;
        public SecondPageFloorDetailDraftDal() : base() { _dbName = ""; }
        public SecondPageFloorDetailDraftDal(string dbKey) : base(dbKey) { _dbName = dbKey; }
        /// <summary>
        /// 获得商品的信息（名称、编码）
        /// </summary>
        /// <param name="ProductId"></param>
        /// <returns></returns>
        public RetData ProductInforString(long ProductId)
        {
            ProductData productDale = new ProductData();
            ProductSpecData productSpecDal = new ProductSpecData();
            ProductSpecName productSpecNameDal = new ProductSpecName();
            ProductSpecValue productSpecValueDal = new ProductSpecValue();

            RetData retData = new RetData();

            // When no product is found, every field stays empty and RetData comes back with an
            // empty Name and Code.
            BraveRel.Model.ProductData productModel = productDale.GetModel(ProductId);
            string ProductName = "";
            string ProductCodes = "";
            string SpecName = "";
            string SpecValue = "";
            int NumRow = 0;
            if (productModel != null)
            {
                // The id is written as quoted text into a filter that both spec queries below
                // share.
                string strWhere = string.Format(" productId='{0}' ", ProductId.ToString());
                DataTable dataSpec = productSpecDal.GetList(strWhere);
                if (dataSpec != null && dataSpec.Rows.Count > 0)
                {
                    // Only the first spec row supplies the name and value shown; its Ids are read
                    // with long.Parse, which throws on non-numeric text, and nothing here catches
                    // that.
                    BraveRel.Model.ProductSpecName nameModel = productSpecNameDal.GetModel(long.Parse(dataSpec.Rows[0]["specNameId"].ToString().Trim()));
                    if (nameModel != null)
                    {
                        SpecName = nameModel.Name;
                    }
                    BraveRel.Model.ProductSpecValue valueModel = productSpecValueDal.GetModel(long.Parse(dataSpec.Rows[0]["specValueId"].ToString().Trim()));
                    if (valueModel != null)
                    {
                        SpecValue = valueModel.Value;
                    }
                }

                // The same filter is queried a second time to count how many spec rows the product
                // has.
                DataTable specData = productSpecDal.GetList(strWhere);
                if (specData != null && specData.Rows.Count > 0)
                {
                    NumRow = specData.Rows.Count;
                }
                // Example: code P01 with three spec rows gives "编码：P01 (3种规格）"; with no spec rows
                // the result is just "编码：P01".
                if (NumRow > 0)
                {
                    ProductCodes = "编码：" + productModel.ProductCode + " (" + NumRow + "种规格）";
                }
                else
                {
                    ProductCodes = "编码：" + productModel.ProductCode;
                }

                // The bracketed spec is added only when both the name and the value were found;
                // for example Shirt with Color and Red gives "Shirt 【Color Red】".
                if (SpecName != "" && SpecValue != "")
                {
                    ProductName = productModel.Name + " 【" + SpecName + " " + SpecValue + "】";
                }
                else
                {
                    ProductName = productModel.Name;
                }
            }
            retData.Name = ProductName;
            retData.Code = ProductCodes;
            return retData;
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="SQLstr"></param>
        /// <returns></returns>
        public int ExecuteSQL(string SQLstr)
        {
            try
            {
                // Same as the other floor runners: no transaction, and a failure is logged and
                // returned as 0.
                return ExecuteSqlTran(null, SQLstr.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

    }
}
