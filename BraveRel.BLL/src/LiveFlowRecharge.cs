/*
 * Business logic for recharge records, built as a thin layer over a single data-access object:
 * every write, delete and raw query is forwarded with its arguments unchanged, optionally with the
 * caller's SqlTransaction. Query results arrive as DataTables, and DataTableToList maps each row
 * into a LiveFlowRecharge, leaving a field at its default when the cell is empty. The
 * model-returning queries use that mapping, while GetModel(Guid) relies on the data layer alone.
 * Save chooses between Update and Add from an Exists check in the same transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace BraveRel.BLL {
    /// <summary>
    /// LiveFlowRecharge
    /// </summary>
    public class LiveFlowRecharge {
        /// <summary>
        /// Each BLL object owns its own data-access instance for its whole lifetime; it is readonly
        /// and never swapped.
        /// </summary>
        private readonly BraveRel.DAL.LiveFlowRecharge dal = new BraveRel.DAL.LiveFlowRecharge();

        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null) {
            // Null, the default, means no transaction; Save passes its own tran here, null
            // included.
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
        public virtual bool Save(BraveRel.Model.LiveFlowRecharge model) {
            // Same as the two-argument Save with a null transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveFlowRecharge model, System.Data.SqlClient.SqlTransaction tran) {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. Since Exists, Update and Add are virtual, an override changes which
            // branch is taken or what it does.
            if (Exists(model.Id, tran)) {
                return Update(model, tran);
            }
            else {
                // Reached when Exists is false; Save uses only the transaction-taking Add and
                // Update, so overriding the one-argument overloads alone has no effect on it.
                return Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowRecharge model) {
            // Calls the data layer's one-argument insert directly, so an override of Add(model,
            // tran) does not reach this path.
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowRecharge model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowRecharge model) {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowRecharge model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where) {
            // setAttSql and where pass through as text, unchanged, and can affect several rows.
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
            // The ids string is passed through whole; its expected format is set by the data
            // layer.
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
            // Returns an int from the data layer, in contrast to the bool of Delete and
            // DeleteList.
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
        public virtual BraveRel.Model.LiveFlowRecharge GetModel(System.Guid Id) {

            // Handled fully by the data layer; DataTableToList is not involved.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// Takes the first mapped row of GetModelList(strWhere), or null when nothing matches; with
        /// several matches the result depends on the order the data layer returns.
        /// </summary>
        public virtual BraveRel.Model.LiveFlowRecharge GetModel(string strWhere) {
            List<BraveRel.Model.LiveFlowRecharge> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.LiveFlowRecharge> GetModelList() {
            // Bypasses the virtual GetList by calling the data layer directly.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowRecharge> GetModelList(string strWhere) {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowRecharge> GetModelList(int top, string fileNames, string strWhere, string orderBy) {
            // DataTableToList reads every mapped column by name, and the DataRow indexer throws
            // ArgumentException for a missing one, so fileNames must select all of them.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        ///  根据条件 和详细条件 获取总数和数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowRecharge> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
            System.Data.DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 把DataTable转换成List
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowRecharge> DataTableToList(DataTable dt) {
            List<BraveRel.Model.LiveFlowRecharge> modelList = new List<BraveRel.Model.LiveFlowRecharge>();
            // No rows gives an empty list; a null table throws NullReferenceException at this
            // read.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0) {
                BraveRel.Model.LiveFlowRecharge model;
                for (int n = 0; n < rowsCount; n++) {
                    model = new BraveRel.Model.LiveFlowRecharge();
                    if (dt.Rows[n]["Id"].ToString() != "") {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "") {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "") {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // An empty cell, a DBNull one included, leaves InvoiceRecordId at the model's
                    // default; a non-empty value that is not a GUID throws FormatException and
                    // aborts the whole conversion.
                    if (dt.Rows[n]["InvoiceRecordId"].ToString() != "") {
                        model.InvoiceRecordId = Guid.Parse(dt.Rows[n]["InvoiceRecordId"].ToString());
                    }
                    // Copied as text without the empty check, so NULL turns into an empty string.
                    model.LiveFlowOrderNo = dt.Rows[n]["LiveFlowOrderNo"].ToString();
                    if (dt.Rows[n]["RechargeMoney"].ToString() != "") {
                        // Formatted and parsed in the current culture, so an amount such as 50.00
                        // round-trips unchanged within one culture.
                        model.RechargeMoney = decimal.Parse(dt.Rows[n]["RechargeMoney"].ToString());
                    }
                    if (dt.Rows[n]["RechargeFlow"].ToString() != "") {
                        // Needs a whole number within int range: "1024" gives 1024, "1024.5"
                        // throws FormatException, and a value above int.MaxValue throws
                        // OverflowException.
                        model.RechargeFlow = int.Parse(dt.Rows[n]["RechargeFlow"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreatedDate"].ToString() != "") {
                        model.CreatedDate = DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "") {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["InvoiceState"].ToString() != "") {
                        // InvoiceState follows the same empty-skip rule as State, so a NULL leaves
                        // the model's default value.
                        model.InvoiceState = int.Parse(dt.Rows[n]["InvoiceState"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "") {
                        // Example: "1" gives true, "True" lowers to "true" and gives true, "0" or
                        // "False" gives false; an empty cell leaves Release untouched.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true")) {
                            model.Release = true;
                        }
                        else {
                            model.Release = false;
                        }
                    }

                    // Each row gets a new model, created at the top of the loop, before it is
                    // added.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public virtual DataTable GetAllList() {
            // Routes through the virtual GetList(string), so an override of it is honoured here.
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
            // fldName is an extra argument forwarded unchanged; the table is returned without
            // mapping.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LiveFlowRecharge> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex) {
            // Items must already exist on a new PageData, because the loop adds to it without
            // creating it.
            BraveRel.Model.PageData<BraveRel.Model.LiveFlowRecharge> pageData = new Model.PageData<Model.LiveFlowRecharge>();
            int totaCount = 0;
            // totaCount starts at 0 but is overwritten through out; both calls here are virtual.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totaCount);
            List<BraveRel.Model.LiveFlowRecharge> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.LiveFlowRecharge item in modelList) {
                pageData.Items.Add(item);
            }
            // Set from the data layer's count rather than from Items, so it can differ from
            // Items.Count.
            pageData.RecordCount = totaCount;
            return pageData;
        }
    }
}
