/*
 * Adds or removes a batch of ProductAgencyErrorGain links between one manufacturer id and a list
 * of products. Each batch runs on its own connection and transaction, so either every product is
 * processed or none is. The first failed row rolls everything back and returns at once. Results
 * come back as ReturnData, with Result false and a failure message by default; only a full commit
 * sets Result to true.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using System.Collections.Generic;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ProductAgencyErrorGain
    /// </summary>
    public class ProductAgencyErrorGainDal : ProductAgencyErrorGain
    {
        /// <summary>
        /// Holds the key given to the constructor, or an empty string with the parameterless one.
        /// </summary>
        private string _dbName;
        public ProductAgencyErrorGainDal()
        {
            _dbName = "";
        }

        public ProductAgencyErrorGainDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 批量增加商品
        /// </summary>
        public ReturnData Insert(Guid quarazoDataId, IList<BraveRel.Model.ProductData> productList)
        {
            // This default message is what callers see when an exception was thrown and rolled
            // back.
            ReturnData result = new ReturnData { Result = false, Message = "添加商品失败" };
            // A null or empty list fails before any connection is opened.
            if (productList == null || productList.Count <= 0)
            {
                result.Message = "商品不能为空";
                return result;
            }

            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var product in productList)
                        {
                            // Each link gets a new id from GetRandomId.CreateModelId and the
                            // current local time. If Add reports false for any one product, the
                            // links already added in this batch are rolled back.
                            if (!Add(new BraveRel.Model.ProductAgencyErrorGain { Id = BraveRel.Comm.GetRandomId.CreateModelId(), ManufacturersId = quarazoDataId, ProductId = product.Id, CreateTime = DateTime.Now }, tran))
                            {
                                tran.Rollback();
                                conn.Close();
                                result.Message = "添加商品出错";
                                return result;
                            }
                        }
                        // The commit happens only after every product was added.
                        tran.Commit();
                        result.Result = true;
                    }
                    catch (Exception es)
                    {
                        ExceptionHandler.HandleException(es);
                        tran.Rollback();
                    }

                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 批量删除商品
        /// </summary>
        public ReturnData Delete(Guid quarazoDataId, IList<BraveRel.Model.ProductData> productList)
        {
            ReturnData result = new ReturnData { Result = false, Message = "删除商品失败" };
            if (productList == null || productList.Count <= 0)
            {
                result.Message = "商品不能为空";
                return result;
            }

            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var product in productList)
                        {
                            // Each product must delete at least one row for this manufacturer. If
                            // any product has no link, the whole batch is rolled back, undoing the
                            // earlier deletions in the list.
                            if (this.DeleteByWhere(string.Format(" ProductId={0} AND ManufacturersId='{1}'", product.Id, quarazoDataId), tran) <= 0)
                            {
                                tran.Rollback();
                                conn.Close();
                                result.Message = "删除商品出错";
                                return result;
                            }
                        }
                        tran.Commit();
                        result.Result = true;
                    }
                    catch (Exception es)
                    {
                        ExceptionHandler.HandleException(es);
                        // An exception is handled and rolled back, leaving the default failure
                        // message in the result.
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }
    }
}
