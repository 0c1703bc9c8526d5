/*
 * Reads and writes image-search log records through ImageSearchLogDal. Reads turn the DAL's
 * DataTable into model objects with DataTableToList, in a plain and a paged form. Writes either
 * build one log model in AddItem and pass it to the DAL's Add, or hand a product record straight
 * to the DAL's AddProductImg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// The base class receives dbName too. _dal is built separately for view queries and inserts.
    /// </summary>
    public class ImageSearchLogBll : ImageSearchLog
    {
        /// <summary>
        /// Both constructors set this field; the parameterless one builds the DAL with no database
        /// key.
        /// </summary>
        ImageSearchLogDal _dal = null;
        public ImageSearchLogBll()
            : base()
        {
            _dal = new ImageSearchLogDal();
        }
        public ImageSearchLogBll(string dbName):base(dbName)
        {
            _dal = new ImageSearchLogDal(dbName);
        }

        /// <summary>
        /// A null or empty result gives an empty list, never null.
        /// </summary>
        public List<BraveRel.Model.ImageSearchLog> GetListByView(string strWhere, string orderBy)
        {
            List<BraveRel.Model.ImageSearchLog> dataList = new List<BraveRel.Model.ImageSearchLog>();
            var dt = _dal.GetListByView(strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                dataList = dt.DataTableToList<BraveRel.Model.ImageSearchLog>().ToList();
            }
            return dataList;
        }
        /// <summary>
        /// pageSize and pageIndex go to the DAL unchanged, and Counts comes from the DAL's out
        /// parameter, not from the length of the returned list.
        /// </summary>
        public List<BraveRel.Model.ImageSearchLog> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<BraveRel.Model.ImageSearchLog> dataList = new List<BraveRel.Model.ImageSearchLog>();
            // Counts is set by the DAL even when no rows come back.
            var dt = _dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                dataList = dt.DataTableToList<BraveRel.Model.ImageSearchLog>().ToList();
            }
            return dataList;
        }

        /// <summary>
        /// 添加搜图日志
        /// </summary>
        public bool AddItem(Guid affidataId, Guid customerId, string userAccount, int type, int source, int qty = 1, string remark = "")
        {
            // Id comes from GetRandomId.CreateModelId. UsedTime and CreateTime each read
            // DateTime.Now separately, so they can differ slightly. Release is always set to true.
            BraveRel.Model.ImageSearchLog model = new BraveRel.Model.ImageSearchLog
            {
                Id = GetRandomId.CreateModelId(),
                ManufacturersId = affidataId,
                CustomerId = customerId,
                UserAccount = userAccount,
                Type = type,
                Qty = qty,
                Source = source,
                Remark = remark,
                UsedTime = DateTime.Now,
                CreateTime = DateTime.Now,
                Release = true
            };

            // The result is whatever the DAL's Add returns; it is not checked here.
            return _dal.Add(model);
        }
        /// <summary>
        /// 添加产品图片搜图日志
        /// </summary>
        public ReturnData AddProductImg(Model.ProductData proItem, string userAccount, string imgPath, int source = 1, string remark = "")
        {
            // No model is built here. The DAL does the product lookup and storage work and returns
            // the ReturnData.
            return _dal.AddProductImg(proItem, userAccount, imgPath, source, remark);
        }
    }
}
