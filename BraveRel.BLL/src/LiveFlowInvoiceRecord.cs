/*
 * Business-layer wrapper for invoice records: each instance owns one data-access object and
 * forwards existence checks, inserts, updates, deletes and queries to it, optionally inside a
 * caller's SqlTransaction. Reads come back from the data layer as DataTable rows, and
 * DataTableToList turns each row into a model, skipping empty cells so the model keeps its
 * defaults. GetModel(string), the GetModelList overloads and GetPageData all go through that
 * mapping, so a column added to the model must also be read there. Save picks Update or Add by
 * first asking Exists about the model's Id.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace BraveRel.BLL {
    /// <summary>
    /// LiveFlowInvoiceRecord
    /// </summary>
    public class LiveFlowInvoiceRecord {
        /// <summary>
        /// Created once per BLL instance and never replaced; every method below goes through this
        /// object, so two BLL instances use two separate data-access objects.
        /// </summary>
        private readonly BraveRel.DAL.LiveFlowInvoiceRecord dal = new BraveRel.DAL.LiveFlowInvoiceRecord();

        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null) {
            // tran defaults to null, so plain callers get a check outside any transaction, while
            // Save forwards whatever transaction it was given, null included.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        public virtual bool Exists(string where) {

            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveFlowInvoiceRecord model) {
            // Runs the two-argument Save with a null transaction, so both the existence check and
            // the write happen without one.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveFlowInvoiceRecord model, System.Data.SqlClient.SqlTransaction tran) {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. Exists, Update and Add are virtual, so overriding any of them changes
            // what Save does.
            if (Exists(model.Id, tran)) {
                return Update(model, tran);
            }
            else {
                // Save only ever calls the overloads that take a transaction, so overriding just
                // the one-argument Add or Update leaves Save unchanged.
                return Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowInvoiceRecord model) {
            // Calls the data layer's one-argument Add directly instead of Add(model, null), so an
            // override of the two-argument overload does not reach this path.
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowInvoiceRecord model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowInvoiceRecord model) {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowInvoiceRecord model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where) {
            // Both setAttSql and where are forwarded as text without any change, so one call can
            // touch several rows; the caller supplies their whole content.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id) {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids) {
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran) {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件删除若干条数据
        /// </summary>
        public virtual int DeleteByWhere(string where) {
            // Unlike Delete and DeleteList, this returns an int from the data layer instead of a
            // bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除若干条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran) {
            return dal.DeleteByWhere(where, tran);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LiveFlowInvoiceRecord GetModel(System.Guid Id) {

            // The lookup by Id is done entirely by the data layer and does not pass through
            // DataTableToList, so a change to that mapping does not affect this overload.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// Goes through the virtual GetModelList(string), so every match is mapped and only the
        /// first is kept; with several matches the pick follows the row order the data layer
        /// returns, and with none the result is null.
        /// </summary>
        public virtual BraveRel.Model.LiveFlowInvoiceRecord GetModel(string strWhere) {
            List<BraveRel.Model.LiveFlowInvoiceRecord> modelList = GetModelList(strWhere);
            if (modelList.Count > 0) {
                return modelList[0];
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere) {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy) {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowInvoiceRecord> GetModelList() {
            // Calls the data layer directly rather than the virtual GetList, so an override of
            // GetList does not change this list.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowInvoiceRecord> GetModelList(string strWhere) {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowInvoiceRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy) {
            // DataTableToList reads every mapped column by name, and the DataRow indexer throws
            // ArgumentException for a column the table lacks, so fileNames must select all of them
            // here.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        ///  根据条件 和详细条件 获取总数和数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowInvoiceRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
            System.Data.DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 把DataTable转换成List
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowInvoiceRecord> DataTableToList(DataTable dt) {
            List<BraveRel.Model.LiveFlowInvoiceRecord> modelList = new List<BraveRel.Model.LiveFlowInvoiceRecord>();
            // Zero rows skips the loop and yields an empty list, never null; a null dt throws
            // NullReferenceException at this read.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0) {
                BraveRel.Model.LiveFlowInvoiceRecord model;
                for (int n = 0; n < rowsCount; n++) {
                    model = new BraveRel.Model.LiveFlowInvoiceRecord();
                    // A database NULL arrives as DBNull, whose ToString is an empty string, so
                    // this test leaves Id at the model's default; non-empty text that is not a
                    // GUID makes Guid.Parse throw FormatException and stops the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "") {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "") {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "") {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Text columns are copied without the empty check, so a NULL becomes an empty
                    // string rather than null.
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    if (dt.Rows[n]["LiveFlowRechargeId"].ToString() != "") {
                        model.LiveFlowRechargeId = Guid.Parse(dt.Rows[n]["LiveFlowRechargeId"].ToString());
                    }
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.TaxesNo = dt.Rows[n]["TaxesNo"].ToString();
                    model.InvoiceContent = dt.Rows[n]["InvoiceContent"].ToString();
                    if (dt.Rows[n]["InvoiceAmount"].ToString() != "") {
                        // The cell is formatted with ToString and read back with decimal.Parse,
                        // both in the current culture, so an amount such as 120.50 round-trips as
                        // long as the culture does not change in between.
                        model.InvoiceAmount = decimal.Parse(dt.Rows[n]["InvoiceAmount"].ToString());
                    }
                    model.Recipients = dt.Rows[n]["Recipients"].ToString();
                    model.Mobile = dt.Rows[n]["Mobile"].ToString();
                    if (dt.Rows[n]["Province"].ToString() != "") {
                        model.Province = int.Parse(dt.Rows[n]["Province"].ToString());
                    }
                    if (dt.Rows[n]["City"].ToString() != "") {
                        model.City = int.Parse(dt.Rows[n]["City"].ToString());
                    }
                    if (dt.Rows[n]["Area"].ToString() != "") {
                        model.Area = int.Parse(dt.Rows[n]["Area"].ToString());
                    }
                    model.Adress = dt.Rows[n]["Adress"].ToString();
                    if (dt.Rows[n]["State"].ToString() != "") {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "") {
                        // Accepts numeric and boolean storage alike: "1" gives true, "True" from a
                        // bit column lowers to "true" and gives true, and "0", "False" or any
                        // other non-empty text gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true")) {
                            model.Release = true;
                        }
                        else {
                            model.Release = false;
                        }
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "") {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["ModifierDate"].ToString() != "") {
                        model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
                    }

                    // A new model is created for each row at the top of the loop, so every list
                    // element is a separate object.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public virtual DataTable GetAllList() {
            // Goes through the virtual GetList(string), unlike GetModelList(), so an override of
            // GetList applies here.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LiveFlowInvoiceRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex) {
            // Items is filled by adding to the collection the new PageData exposes, so that
            // collection must exist after construction or the Add below throws
            // NullReferenceException.
            BraveRel.Model.PageData<BraveRel.Model.LiveFlowInvoiceRecord> pageData = new Model.PageData<Model.LiveFlowInvoiceRecord>();
            int totaCount = 0;
            // Both GetList and DataTableToList are virtual, so overrides of either shape the page;
            // the initial 0 in totaCount is replaced through the out argument.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totaCount);
            List<BraveRel.Model.LiveFlowInvoiceRecord> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.LiveFlowInvoiceRecord item in modelList) {
                pageData.Items.Add(item);
            }
            // RecordCount is the count reported by the data layer, not Items.Count, so the two can
            // differ.
            pageData.RecordCount = totaCount;
            return pageData;
        }
    }
}
