/*
 * Keeps the per-customer listing (putaway) state of products. UpdateMultiLevelProductPutaway
 * passes a product id list and the new state to Proc_UpdateMultiLevelProductPutaway, inside the
 * caller's transaction when one is given, and reports failure as false instead of throwing.
 * IsPutaway reads the customer's own row first and falls back to the product's IsPutaway from
 * ProductDataDal when the customer has none. MultiLevelProductDal.InsertOrUpdate uses both: it
 * reads the state before its transaction and updates it inside.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{   
	/// <summary>
	/// 多级级代理商不上架的产品 MultiLevelProductNoPutawayInfo
	/// 辅助类
	/// </summary>
	public class MultiLevelProductNoPutawayDal:MultiLevelProductNoPutaway
	{
        string _dbName;
        /// <summary>
        /// Created on each IsPutaway call with this instance's database key and not used elsewhere
        /// in this class.
        /// </summary>
        ProductDataDal proDal = null;
        #region 基础方法扩展
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiLevelProductNoPutawayDal()
                {
                    _dbName="";
                }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbkey">数据操作库键名</param>
        public MultiLevelProductNoPutawayDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
        #endregion

        #region 方法=
        #region 方法=操作=U更新

        /// <summary>
        /// 多级代理商产品上架/下架
        /// returns: true-成功 false-失败
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="quarazoDataId">客户ID</param>
        /// <param name="productIds">产品ID</param>
        /// <param name="isPutaway">上架状态</param>
        /// <param name="isContainCur">是否更新自己对应关系</param>
        /// <param name="trans">事务</param>
        public bool UpdateMultiLevelProductPutaway(Guid manufacturersId, Guid quarazoDataId, string productIds, bool isPutaway, bool isContainCur, SqlTransaction trans = null)
        {
                   bool resbool=true;
		try
		{
		           SqlParameter[] parameters = {  
                                                        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,100),
                                                        new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,100), 
                                                        new SqlParameter("@ProductIds",SqlDbType.NVarChar,10000000),
                                                        new SqlParameter("@IsPutaway",SqlDbType.Bit,2),
                                                        new SqlParameter("@IsContainCur",SqlDbType.Bit,2)
                                                   };
                       parameters[0].Value = manufacturersId;
                       parameters[1].Value = quarazoDataId;
                       // The id list is passed as given; its format is left to the stored
                       // procedure.
                       parameters[2].Value = productIds;
                       parameters[3].Value = isPutaway;
                       parameters[4].Value = isContainCur;

                       // With a transaction, the procedure runs on the caller's connection, so its
                       // change commits or rolls back with the caller's other writes; without one,
                       // it runs on its own.
                       if (trans != null)
                       {
                           RunProcedureOutDataSet(trans, "Proc_UpdateMultiLevelProductPutaway", parameters);
                       }
                       else
                       {
                           RunProcedureOutDataSet("Proc_UpdateMultiLevelProductPutaway", parameters);
                       }
                 }
                 catch (Exception ex)
                 {
                     // Any exception is passed to ExceptionHandler and becomes false; the
                     // procedure's result set is not read.
                     resbool = false;
                     ExceptionHandler.HandleException(ex);
                 }
                 return resbool;
        }
                
        #endregion
        #region 方法=操作=QB

        /// <summary>
        /// 根据客户ID和产品ID判断产品是否上架
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="productId"></param>
        public bool IsPutaway(Guid quarazoDataId, long productId)
        {
            proDal = new ProductDataDal(_dbName);
            try
            {
                // Only the first matching row is considered.
                DataTable dt = GetList(string.Format("CustomerId='{0}' AND ManuProductId={1}", quarazoDataId, productId));
                if (dt != null && dt.Rows.Count > 0)
                {
                    // A stored flag counts as listed when it reads "1" or "true" in any case; any
                    // other value, including empty, means not listed.
                    if (dt.Rows[0]["IsPutaway"].ToString() == "1" || dt.Rows[0]["IsPutaway"].ToString().ToLower() == "true")
                        return true;
                    else return false;
                }
                else
                {
                    // With no customer row, the product's own IsPutaway is used; an unknown
                    // product yields an empty ProductData, whose IsPutaway is returned.
                    Model.ProductData Pdata = proDal.GetModel(productId) ?? new Model.ProductData();
                    return Pdata.IsPutaway;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A failed lookup reports the product as not listed.
                return false;
            }
        }
        #endregion
        #endregion     	
	}
}
