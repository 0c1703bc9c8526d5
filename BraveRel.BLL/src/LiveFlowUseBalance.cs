/*
 * Business-layer access to flow-usage records that forwards existence checks, inserts, updates,
 * deletes and queries to one data-access object, passing a caller's SqlTransaction through where
 * an overload takes one. DataTableToList turns query rows into LiveFlowUseBalance models, reading
 * LiveId as a long, UseFlow as a decimal, plus creator and creation date, and skipping empty
 * cells. Save decides between Update and Add by calling Exists for the model's Id inside the same
 * transaction, and GetPageData combines the paged query, the mapping and the reported total into a
 * PageData.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace BraveRel.BLL {
    /// <summary>
    /// LiveFlowUseBalance
    /// </summary>
    public class LiveFlowUseBalance {
        /// <summary>
        /// The only field; created with the BLL object and used by every method.
        /// </summary>
        private readonly BraveRel.DAL.LiveFlowUseBalance dal = new BraveRel.DAL.LiveFlowUseBalance();

        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null) {
            // tran is optional; null means the lookup runs without a transaction.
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
        public virtual bool Save(BraveRel.Model.LiveFlowUseBalance model) {
            // Equivalent to Save(model, null).
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveFlowUseBalance model, System.Data.SqlClient.SqlTransaction tran) {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. Overrides of the virtual Exists, Update or Add change Save as well.
            if (Exists(model.Id, tran)) {
                return Update(model, tran);
            }
            else {
                // Only the transaction overloads of Add and Update are called from Save;
                // overriding the one-argument forms alone leaves Save unchanged.
                return Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowUseBalance model) {
            // Uses the data layer's insert without a transaction directly, not Add(model, null).
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowUseBalance model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowUseBalance model) {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowUseBalance model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where) {
            // Both fragments go to the data layer unchanged and may cover several rows.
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
            // Returns the data layer's int, unlike the bool delete methods.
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
        public virtual BraveRel.Model.LiveFlowUseBalance GetModel(System.Guid Id) {

            // Resolved entirely by the data layer, without DataTableToList.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// First mapped match or null; with several matches the one returned follows the data
        /// layer's row order.
        /// </summary>
        public virtual BraveRel.Model.LiveFlowUseBalance GetModel(string strWhere) {
            List<BraveRel.Model.LiveFlowUseBalance> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.LiveFlowUseBalance> GetModelList() {
            // Calls the data layer directly, so an override of GetList is not used here.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowUseBalance> GetModelList(string strWhere) {
            // When nothing matches, DataTableToList hands back an empty list rather than null.
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowUseBalance> GetModelList(int top, string fileNames, string strWhere, string orderBy) {
            // Every column DataTableToList reads must be selected by fileNames, since a missing
            // column makes the DataRow indexer throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        ///  根据条件 和详细条件 获取总数和数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowUseBalance> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
            // Counts is filled by the data layer and returned as is; only the rows in the returned
            // table are mapped.
            System.Data.DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 把DataTable转换成List
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowUseBalance> DataTableToList(DataTable dt) {
            List<BraveRel.Model.LiveFlowUseBalance> modelList = new List<BraveRel.Model.LiveFlowUseBalance>();
            // Zero rows returns an empty list; a null table throws NullReferenceException here.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0) {
                BraveRel.Model.LiveFlowUseBalance model;
                for (int n = 0; n < rowsCount; n++) {
                    model = new BraveRel.Model.LiveFlowUseBalance();
                    // DBNull prints as an empty string, so a NULL Id is skipped and keeps the
                    // model default; malformed GUID text throws FormatException and stops the
                    // conversion.
                    if (dt.Rows[n]["Id"].ToString() != "") {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "") {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "") {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["LiveId"].ToString() != "") {
                        // Parsed as long, so values past int range such as 3000000000 are
                        // accepted; text with a fraction throws FormatException and text beyond
                        // long range throws OverflowException.
                        model.LiveId = long.Parse(dt.Rows[n]["LiveId"].ToString());
                    }
                    if (dt.Rows[n]["UseFlow"].ToString() != "") {
                        // decimal.Parse and the preceding ToString share the current culture, so a
                        // value such as 1.25 round-trips within one culture.
                        model.UseFlow = decimal.Parse(dt.Rows[n]["UseFlow"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    // The column read here is CreateDate; if the table names it differently the
                    // indexer throws ArgumentException, and unparseable text makes DateTime.Parse
                    // throw FormatException.
                    if (dt.Rows[n]["CreateDate"].ToString() != "") {
                        model.CreateDate = DateTime.Parse(dt.Rows[n]["CreateDate"].ToString());
                    }

                    // A new model is made per row, so list elements never share an instance.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public virtual DataTable GetAllList() {
            // Goes through the virtual GetList(string), so overrides of it apply.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
            // GetPageData builds on this overload, so the Counts it returns becomes RecordCount
            // there.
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.LiveFlowUseBalance> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex) {
            // The new PageData must already expose Items, since the loop adds to it directly.
            BraveRel.Model.PageData<BraveRel.Model.LiveFlowUseBalance> pageData = new Model.PageData<Model.LiveFlowUseBalance>();
            int totaCount = 0;
            // Both calls here are virtual, and the initial 0 in totaCount is replaced through the
            // out argument.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totaCount);
            List<BraveRel.Model.LiveFlowUseBalance> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.LiveFlowUseBalance item in modelList) {
                pageData.Items.Add(item);
            }
            // The total reported by the data layer, which can differ from Items.Count.
            pageData.RecordCount = totaCount;
            return pageData;
        }
    }
}
