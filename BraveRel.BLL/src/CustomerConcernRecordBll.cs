/*
 * Lets a customer follow and unfollow a shop, and lists shops through the DAL's view queries.
 * ConcernShop first looks the shop up by AffidataId, then runs an Exists check for the same shop
 * and customer, and inserts a new record only when both checks pass. Follow and unfollow report
 * through ReturnData instead of throwing: any exception goes to ExceptionHandler and is turned
 * into a failure message.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// 客户关注关系表
    /// </summary>
	public class CustomerConcernRecordBll : CustomerConcernRecord
	{
        /// <summary>
        /// Passed to the shop BLL built in ConcernShop so the shop lookup runs against the same
        /// database name as this instance.
        /// </summary>
        private string _dbName;
        private BraveRel.DAL.CustomerConcernRecordDal _dal;

        public CustomerConcernRecordBll()
		{
            _dbName = "";
            _dal = new BraveRel.DAL.CustomerConcernRecordDal();
		}

        public CustomerConcernRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new BraveRel.DAL.CustomerConcernRecordDal(dbName);
        }
        //关注店铺
        public ReturnData ConcernShop(Guid shopAffidataId, Guid customerId)
        {
            // Result stays false with this text unless a later step replaces it.
            var resultData = new ReturnData() { Message = "失败" };
            var shopBll = new DeliverShopInfoBll(_dbName);
            try
            {
                var shopModel = shopBll.GetModel(string.Format("AffidataId='{0}'", shopAffidataId));
                // A missing shop ends the call before the follow check, with Result false.
                if (shopModel == null)
                {
                    resultData.Message = "店铺不存在";
                    return resultData;
                }
                // An existing follow counts as success: Result is true and nothing is inserted, so
                // following the same shop twice returns true both times without a second row.
                if(Exists(string.Format("AffidataId='{0}' AND CustomerId='{1}'",shopAffidataId,customerId))){
                    resultData.Result = true;
                    resultData.Message = "已关注";
                    return resultData;
                }

                // ShopId and QuarazoType are copied from the shop row at the moment of following, and
                // the new row is stored as released.
                var concernModel = new Model.CustomerConcernRecord()
                {
                    Id = GetRandomId.CreateModelId(),
                    QuarazoDataId = shopAffidataId,
                    ShopId = shopModel.Id,
                    QuarazoType = shopModel.QuarazoType,
                    CustomerId = customerId,
                    Remark = "",
                    CreateTime = DateTime.Now,
                    Release = true
                };
                // Add is the base-class insert; a false return leaves Result false with its own
                // message.
                if (Add(concernModel))
                {
                    resultData.Result = true;
                    resultData.Message = "关注成功";
                }else
                {
                    resultData.Message = "关注失败";
                }
            }catch(Exception ex)
            {
                // No step after Result is set to true can throw, so on this path Result is still
                // false; the exception goes to the shared handler and is not rethrown.
                resultData.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// Reports success even when no row matched, so unfollowing twice is not an error. Result
        /// is false only when an exception is thrown.
        /// </summary>
        public ReturnData CancelConcernShop(Guid shopAffidataId, Guid customerId)
        {
            var resultData = new ReturnData() { Message = "失败" };
            try
            {
                // The return value of DeleteByWhere is not read, so the outcome depends only on
                // whether the call throws.
                DeleteByWhere(string.Format("AffidataId='{0}' AND CustomerId='{1}'", shopAffidataId, customerId));
                resultData.Result = true;
                resultData.Message = "取消关注成功";
            }catch(Exception ex)
            {
                resultData.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// Returns an empty list, never null, when the DAL returns no table.
        /// </summary>
        public IList<Model.DeliverShopInfo> GetViewList(string strWhere, string strOrder){
            IList<Model.DeliverShopInfo> modelList = new List<Model.DeliverShopInfo>();
            DataTable dt= _dal.GetViewList(strWhere, strOrder);
            if (dt != null)
            {
                // A table with zero rows is still passed to the converter here, unlike the
                // suggestion lists, which skip empty tables.
                modelList = DataTableHelper.DataTableToList<Model.DeliverShopInfo>(dt);
            }
            return modelList;
        }

        /// <summary>
        /// Counts comes straight from the DAL, even when no table is returned.
        /// </summary>
        public IList<Model.DeliverShopInfo> GetViewList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            IList<Model.DeliverShopInfo> modelList = new List<Model.DeliverShopInfo>();
            // Counts is assigned by the DAL call itself, before the null check, so it is set
            // whatever the table holds.
            var dt= _dal.GetViewList(strWhere,orderBy, pageSize, pageIndex, out Counts);
            if (dt != null)
            {
                modelList = DataTableHelper.DataTableToList<Model.DeliverShopInfo>(dt);
            }
            return modelList;
        }
    }
}
