/*
 * Business-layer access to supplier-order rows keyed by a long Id. Methods forward to
 * BraveRel.DAL.SupplierOrder in dal. The class adds only the insert-or-update choice in Save,
 * picking the first match in GetModel(string), page assembly in GetPageData, and the row-to-model
 * mapping in DataTableToList. Every read that returns models converts through DataTableToList,
 * which gives an empty list for a null table. Transaction overloads, including Exists, let a
 * caller run a lookup and the writes that depend on it on one SqlTransaction it controls.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
namespace BraveRel.BLL
{

    public class SupplierOrder
    {
        /// <summary>
        /// The field initializer creates this object first. The dbName constructor then replaces
        /// it, which readonly permits inside a constructor.
        /// </summary>
        private readonly BraveRel.DAL.SupplierOrder dal = new BraveRel.DAL.SupplierOrder();
        public SupplierOrder(){}
        public SupplierOrder(string dbName)
        {
            // dbName is passed to the DAL constructor unchanged.
            dal = new BraveRel.DAL.SupplierOrder(dbName);
        }
        /// <summary>
        /// tran defaults to null, so a one-argument call checks outside any transaction.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// The where text is passed to dal as given, with no transaction overload here.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierOrder model)
        {
            // With null tran, Exists, Update and Add each reach dal without a transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierOrder model, SqlTransaction tran)
        {
            // Chooses update when a row with model.Id exists and insert otherwise. The existence
            // check is given tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                // Reached only when Exists returned true for model.Id; the same tran is reused for
                // the write.
                return Update(model, tran);
            }
            // Reached when no row with model.Id was found, so the model is inserted with the Id it
            // carries.
            return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrder model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrder model, SqlTransaction tran)
        {
            // tran is forwarded as given; Save passes null here when the caller had no
            // transaction.
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrder model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrder model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }


        /// <summary>
        /// setAttSql and where are forwarded separately; this class does not combine or check them.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {

            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {

            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids goes to dal as one string, in whatever format dal.DeleteList expects.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// Returns dal's int result, unlike the bool returned by Delete and DeleteList.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierOrder GetModel(long Id)
        {

            // Reads by key through dal.GetModel, which does its own column mapping rather than
            // using DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierOrder GetModel(string strWhere)
        {
            // Converts every row that matches strWhere, then keeps the first in the order dal
            // returned them.
            var list = GetModelList(strWhere);
            if (list.Count > 0)
                return list[0];
            // No match gives null, so a caller must check before using the result.
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        public virtual List<BraveRel.Model.SupplierOrder> GetModelList()
        {
            // An empty condition string reads every row, as GetAllList also does.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrder> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrder> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页查询的数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrder> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // dal sets Counts as part of the paged read, before the rows are converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 实体转换
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrder> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SupplierOrder> modelList = new List<BraveRel.Model.SupplierOrder>();
            if (dt == null)
                return modelList;
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierOrder model;
                for (int i = 0; i < rowsCount; i++)
                {
                    model = new BraveRel.Model.SupplierOrder();
                    // A DBNull column reads as "" and leaves the default; otherwise the text is
                    // parsed as long, matching the long key used by Exists, Delete and GetModel.
                    if (dt.Rows[i]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[i]["Id"].ToString());
                    }
                    if (dt.Rows[i]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[i]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[i]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(dt.Rows[i]["SupplierId"].ToString());
                    }
                    // OrderId is copied as text here, while SupplierOrderDetail parses its OrderId
                    // column as a long.
                    model.OrderId = dt.Rows[i]["OrderId"].ToString();
                    if (dt.Rows[i]["ReceiveAddressId"].ToString() != "")
                    {
                        model.ReceiveAddressId = long.Parse(dt.Rows[i]["ReceiveAddressId"].ToString());
                    }
                    model.SupplierOrderNo = dt.Rows[i]["SupplierOrderNo"].ToString();
                    if (dt.Rows[i]["NewSumPrice"].ToString() != "")
                    {
                        model.NewSumPrice = Decimal.Parse(dt.Rows[i]["NewSumPrice"].ToString());
                    }
                    if (dt.Rows[i]["PurchaseType"].ToString() != "")
                    {
                        model.PurchaseType = int.Parse(dt.Rows[i]["PurchaseType"].ToString());
                    }
                    if (dt.Rows[i]["FeedbackState"].ToString() != "")
                    {
                        model.FeedbackState = int.Parse(dt.Rows[i]["FeedbackState"].ToString());
                    }
                    if (dt.Rows[i]["EstimatedTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text that ToString produced under the current
                        // culture, so both steps use the same date format. A DBNull column leaves
                        // EstimatedTime at its default.
                        model.EstimatedTime = DateTime.Parse(dt.Rows[i]["EstimatedTime"].ToString());
                    }
                    model.Remark = dt.Rows[i]["Remark"].ToString();
                    if (dt.Rows[i]["Release"].ToString() != "")
                    {
                        // "1", or "true" in any casing, gives true; any other non-empty text, such
                        // as "0" or "False", gives false.
                        if ((dt.Rows[i]["Release"].ToString() == "1") || (dt.Rows[i]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[i]["CreateTime"].ToString() != "")
                    {
                        // Parsed the same way as EstimatedTime; an empty column leaves CreateTime
                        // at its default.
                        model.CreateTime = DateTime.Parse(dt.Rows[i]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[i]["Creater"].ToString();
                    if (dt.Rows[i]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(dt.Rows[i]["OrderState"].ToString());
                    }
                    if (dt.Rows[i]["PaymentState"].ToString() != "")
                    {
                        model.PaymentState = int.Parse(dt.Rows[i]["PaymentState"].ToString());
                    }
                    if (dt.Rows[i]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(dt.Rows[i]["RoomId"].ToString());
                    }
                    if (dt.Rows[i]["IsSupplyOrder"].ToString() != "")
                    {
                        if ((dt.Rows[i]["IsSupplyOrder"].ToString() == "1") || (dt.Rows[i]["IsSupplyOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsSupplyOrder = true;
                        }
                        else
                        {
                            model.IsSupplyOrder = false;
                        }
                    }
                    if (dt.Rows[i]["PurchaseShipmentId"].ToString() != "")
                    {
                        model.PurchaseShipmentId = long.Parse(dt.Rows[i]["PurchaseShipmentId"].ToString());
                    }
                    if (dt.Rows[i]["OriginalSumPrice"].ToString() != "")
                    {
                        // decimal is the same type as Decimal, so this column is parsed exactly
                        // like NewSumPrice.
                        model.OriginalSumPrice = decimal.Parse(dt.Rows[i]["OriginalSumPrice"].ToString());
                    }
                    if (dt.Rows[i]["IsDeliverOrder"].ToString() != "")
                    {
                        if ((dt.Rows[i]["IsDeliverOrder"].ToString() == "1") || (dt.Rows[i]["IsDeliverOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsDeliverOrder = true;
                        }
                        else
                        {
                            model.IsDeliverOrder = false;
                        }
                    }
                    if (dt.Rows[i]["DeliverPackageQty"].ToString() != "")
                    {
                        model.DeliverPackageQty = int.Parse(dt.Rows[i]["DeliverPackageQty"].ToString());
                    }
                    if (dt.Rows[i]["DeliverLogisticState"].ToString() != "")
                    {
                        model.DeliverLogisticState = int.Parse(dt.Rows[i]["DeliverLogisticState"].ToString());
                    }
                    if (dt.Rows[i]["DeliverPrintCount"].ToString() != "")
                    {
                        model.DeliverPrintCount = int.Parse(dt.Rows[i]["DeliverPrintCount"].ToString());
                    }

                    // One model per row, so the list keeps the row count and order of dt.Rows.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Reads every row by passing an empty condition to GetList.
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to dal with the paging arguments; dal chooses the columns from it.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 得到网站和后台使用的实体类
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierOrder> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierOrder> Result = new PageData<Model.SupplierOrder>();
            int TotalCount = 0;
            // TotalCount is filled by dal through Counts.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out TotalCount);
            List<BraveRel.Model.SupplierOrder> ts = DataTableToList(dt);
            foreach (BraveRel.Model.SupplierOrder Item in ts)
            {
                // Copies each converted model of this page into Result.Items.
                Result.Items.Add(Item);
            }
            // RecordCount is the count dal reported, not ts.Count, so it can describe more rows
            // than this page holds.
            Result.RecordCount = TotalCount;
            return Result;
        }
    }
}
