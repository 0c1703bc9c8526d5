/*
 * Loads one match share record and enriches it for a requesting customer. The record, its creator
 * and the requesting customer must all exist, otherwise the method returns null. It then fills in
 * the creator, the share image's saved file name and a paged product list. Helper business objects
 * are created on each call from the stored database name, so every lookup uses the same database
 * this instance was built for.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Linq.Expressions;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 赛事分享记录数据管理业务类。
    /// </summary>
    public class MatchShareRecordBll : MatchShareRecord
    {
        /// <summary>
        /// Database name handed to the helper business objects created in GetMatchShareData; it
        /// stays empty when the parameterless constructor is used.
        /// </summary>
        private string _dbName;
        private MatchShareRecordDal dal;
        public MatchShareRecordBll()
        {
            _dbName = "";
            dal = new MatchShareRecordDal();
        }
        public MatchShareRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new MatchShareRecordDal(dbName);
        }

        /// <summary>
        /// 用户获取商品明细
        /// </summary>
        /// <param name="customerId">用户id</param>
        /// <param name="Id">赛事分享记录id</param>
        /// <param name="pageSize">页条数</param>
        /// <param name="pageIndex">页码</param>
        /// <returns></returns>
        public Model.MatchShareRecord GetMatchShareData(Guid customerId, long Id, int pageSize, int pageIndex)
        {
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            AttachmentOtherDataBll attachmentBll = new AttachmentOtherDataBll(_dbName);
            ProductDataBll productDataBll = new ProductDataBll(_dbName);
            // GetModel is inherited from the base record class; a missing id yields null, which
            // ends the method early.
            Model.MatchShareRecord matchShareModel = GetModel(Id);
            if (matchShareModel == null)
            {
                //分享赛事记录 不存在
                return null;
            }
            // This lookup only confirms the creator exists; the creator is fetched again below to
            // populate MatchShareCustomer.
            if (customerBll.GetModel(matchShareModel.MatchShareCustomerId) == null)
            {
                //赛事分享创建者 不存在
                return null;
            }
            // The requesting customer is checked separately because the product list below is
            // scoped to this customer, not to the creator.
            var customerItem = customerBll.GetModel(customerId);
            if (customerItem == null)
            {
                //未找到该客户信息
                return null;
            }
            matchShareModel.MatchShareCustomer = customerBll.GetModel(matchShareModel.MatchShareCustomerId);
            var attachment = attachmentBll.GetModel(matchShareModel.MatchShareImageId);
            // With no attachment found, the image becomes an empty string rather than null.
            matchShareModel.MatchShareImage = attachment != null ? attachment.SaveName : string.Empty;

            // Products are filtered by the requesting customer's ManufacturersId, ParentId and Id
            // together with the share's product ids, and are paged by pageSize and pageIndex.
            matchShareModel.ProductList = productDataBll.GetMatchShareProductList(customerItem.ManufacturersId, customerItem.ParentId, customerItem.Id, matchShareModel.MatchProductIds
                , pageSize, pageIndex);

            return matchShareModel;
        }

    }
}
