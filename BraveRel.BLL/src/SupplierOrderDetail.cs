/*
 * Business-layer access to supplier-order detail rows keyed by a long Id. Each method forwards to
 * BraveRel.DAL.SupplierOrderDetail held in dal. The class adds the insert-or-update choice in
 * Save, the first-match pick in GetModel(string), page assembly in GetPageData, and
 * DataTableToList, which turns each DataTable row into a Model.SupplierOrderDetail with typed
 * prices, quantities and keys. Transaction overloads let a caller run the existence check and the
 * write together on one SqlTransaction it owns.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
namespace BraveRel.BLL
{

    public class SupplierOrderDetail
    {
        /// <summary>
        /// The field initializer creates this object; the dbName constructor then replaces it,
        /// which readonly permits inside a constructor.
        /// </summary>
        private readonly BraveRel.DAL.SupplierOrderDetail dal = new BraveRel.DAL.SupplierOrderDetail();
        public SupplierOrderDetail(){}
        public SupplierOrderDetail(string dbName)
        {
            dal = new BraveRel.DAL.SupplierOrderDetail(dbName);
        }
        /// <summary>
        /// tran defaults to null, so a call with only Id checks outside any transaction.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierOrderDetail model)
        {
            // With null tran, the lookup and the write below each reach dal without a transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierOrderDetail model, SqlTransaction tran)
        {
            // Update when a row with model.Id exists, insert otherwise. The existence check is
            // given tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                // Runs only when Exists found model.Id; the update uses the same tran as the
                // check.
                return Update(model, tran);
            }
            // No row with model.Id was found, so the model is inserted with the Id it already
            // carries.
            return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrderDetail model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrderDetail model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrderDetail model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrderDetail model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }


        /// <summary>
        /// setAttSql and where are forwarded as separate strings without inspection.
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
            // ids goes to dal as one string, in whatever format dal.DeleteList parses.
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
        /// Returns dal's int result, unlike the bool from Delete and DeleteList.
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
        public virtual BraveRel.Model.SupplierOrderDetail GetModel(long Id)
        {

            // Reads by key through dal.GetModel, whose column mapping is separate from
            // DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierOrderDetail GetModel(string strWhere)
        {
            // Converts all rows matching strWhere, then keeps the first in the order dal returned
            // them.
            var list = GetModelList(strWhere);
            if (list.Count > 0)
                return list[0];
            // An empty match gives null, so a caller must check before using the result.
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
        public virtual List<BraveRel.Model.SupplierOrderDetail> GetModelList()
        {
            // An empty condition string reads every row, as GetAllList does.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderDetail> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页查询的数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 实体转换
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderDetail> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SupplierOrderDetail> modelList = new List<BraveRel.Model.SupplierOrderDetail>();
            if (dt == null)
                return modelList;
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierOrderDetail model;
                for (int i = 0; i < rowsCount; i++)
                {
                    model = new BraveRel.Model.SupplierOrderDetail();
                    // A DBNull column reads as "" and keeps the default; otherwise long.Parse runs
                    // and throws on malformed or out-of-range text.
                    if (dt.Rows[i]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[i]["Id"].ToString());
                    }
                    if (dt.Rows[i]["SupplierOrderId"].ToString() != "")
                    {
                        model.SupplierOrderId = long.Parse(dt.Rows[i]["SupplierOrderId"].ToString());
                    }
                    if (dt.Rows[i]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[i]["OrderId"].ToString());
                    }
                    if (dt.Rows[i]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[i]["ProductId"].ToString());
                    }
                    if (dt.Rows[i]["Price"].ToString() != "")
                    {
                        model.Price = Decimal.Parse(dt.Rows[i]["Price"].ToString());
                    }
                    if (dt.Rows[i]["OrderCount"].ToString() != "")
                    {
                        // OrderCount, UnitCount and Conversion are parsed as decimal, so
                        // fractional quantities such as 2.5 are kept.
                        model.OrderCount = Decimal.Parse(dt.Rows[i]["OrderCount"].ToString());
                    }
                    if (dt.Rows[i]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[i]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[i]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[i]["UnitId"].ToString());
                    }
                    if (dt.Rows[i]["UnitCount"].ToString() != "")
                    {
                        model.UnitCount = Decimal.Parse(dt.Rows[i]["UnitCount"].ToString());
                    }
                    if (dt.Rows[i]["Conversion"].ToString() != "")
                    {
                        model.Conversion = Decimal.Parse(dt.Rows[i]["Conversion"].ToString());
                    }
                    if (dt.Rows[i]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[i]["State"].ToString());
                    }
                    model.Remark = dt.Rows[i]["Remark"].ToString();
                    if (dt.Rows[i]["Release"].ToString() != "")
                    {
                        // "1", or "true" in any casing, gives true; any other non-empty text gives
                        // false.
                        if ((dt.Rows[i]["Release"].ToString() == "1") || (dt.Rows[i]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[i]["ProCommissionPercent"].ToString() != "")
                    {
                        model.ProCommissionPercent = Decimal.Parse(dt.Rows[i]["ProCommissionPercent"].ToString());
                    }

                    // One model per row, in the order of dt.Rows.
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
        public virtual PageData<BraveRel.Model.SupplierOrderDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierOrderDetail> Result = new PageData<Model.SupplierOrderDetail>();
            int TotalCount = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out TotalCount);
            List<BraveRel.Model.SupplierOrderDetail> ts = DataTableToList(dt);
            foreach (BraveRel.Model.SupplierOrderDetail Item in ts)
            {
                // Copies each converted model into Result.Items.
                Result.Items.Add(Item);
            }
            // RecordCount is the count dal reported through Counts, not the number of items on
            // this page.
            Result.RecordCount = TotalCount;
            return Result;
        }
    }
}
