/*
 * Business-layer class for flow packages that forwards every read and write to one data-access
 * object and converts returned DataTable rows into LiveFlowPackage models. Save routes to Update
 * or Add after an Exists check on the model's Id, passing the caller's transaction through each
 * step. The top-N model query pads the returned table with any missing mapped columns before
 * conversion, so DataTableToList can read all of them by name. Paged results are wrapped in a
 * PageData holding the mapped items and the reported total.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace BraveRel.BLL {
    /// <summary>
    /// LiveFlowPackage
    /// </summary>
    public class LiveFlowPackage {
        /// <summary>
        /// One data-access object per BLL instance, fixed at construction; the class keeps no other
        /// state.
        /// </summary>
        private readonly BraveRel.DAL.LiveFlowPackage dal = new BraveRel.DAL.LiveFlowPackage();

        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null) {
            // With the default null tran the check runs outside any transaction.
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
        public virtual bool Save(BraveRel.Model.LiveFlowPackage model) {
            // Delegates with a null transaction; nothing else differs from the two-argument Save.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveFlowPackage model, System.Data.SqlClient.SqlTransaction tran) {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. An Id that is present chooses Update, otherwise Add inserts the model as
            // given.
            if (Exists(model.Id, tran)) {
                return Update(model, tran);
            }
            else {
                // Only the transaction-taking Add and Update are reached from Save, so overriding
                // just the one-argument overloads never affects it.
                return Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowPackage model) {
            // Goes straight to the data layer, not through Add(model, null), so an override of the
            // transaction overload is not used here.
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowPackage model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowPackage model) {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowPackage model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where) {
            // Both text arguments reach the data layer unchanged and may match many rows.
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
            // ids stays a single string; how it is split or quoted is left to the data layer.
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
            // Returns the data layer's int, whereas Delete and DeleteList return bool.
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
        public virtual BraveRel.Model.LiveFlowPackage GetModel(System.Guid Id) {

            // Fetched directly by the data layer without DataTableToList, so changes to that
            // mapping do not reach this overload.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// Maps every row matching strWhere and keeps the first; no order is given, so with several
        /// matches the pick follows the data layer's row order, and with none the result is null.
        /// </summary>
        public virtual BraveRel.Model.LiveFlowPackage GetModel(string strWhere) {
            List<BraveRel.Model.LiveFlowPackage> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.LiveFlowPackage> GetModelList() {
            // Reads through the data layer directly, so an override of the virtual GetList is
            // bypassed.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowPackage> GetModelList(string strWhere) {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowPackage> GetModelList(int top, string fileNames, string strWhere, string orderBy) {
            // Any column left out of fileNames but read in DataTableToList is added empty, so the
            // mapping keeps the model's defaults for it.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            // These 13 names must match the columns read in DataTableToList, so a field added
            // there needs its name here too. Example: if the table comes back with only Id and
            // PackageName, the other 11 are added, and each row then maps with Id and PackageName
            // set while LiveFlowMoney, LiveFlow, SortNumber and both dates keep their defaults.
            foreach (string col in new string[] { "Id", "ManufacturersId", "CustomerId", "PackageName", "PackageContent", "LiveFlowMoney", "LiveFlow", "SortNumber", "Creater", "CreatedDate", "Modifier", "ModifierDate", "Release" }) {
                if (!dt.Columns.Contains(col)) {
                    // A column added to a table that already has rows holds DBNull in them, which
                    // ToString turns into the empty string the mapping treats as absent; the table
                    // from the data layer is changed in place.
                    dt.Columns.Add(col, typeof(string));
                }
            }
            return DataTableToList(dt);
        }

        /// <summary>
        ///  根据条件 和详细条件 获取总数和数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowPackage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) {
            // No column padding happens on this path, so the paged table must already hold every
            // column DataTableToList reads, or the indexer throws ArgumentException.
            System.Data.DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 把DataTable转换成List
        /// </summary>
        public virtual List<BraveRel.Model.LiveFlowPackage> DataTableToList(DataTable dt) {
            List<BraveRel.Model.LiveFlowPackage> modelList = new List<BraveRel.Model.LiveFlowPackage>();
            // An empty table yields an empty list, never null; a null table throws
            // NullReferenceException here.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0) {
                BraveRel.Model.LiveFlowPackage model;
                for (int n = 0; n < rowsCount; n++) {
                    model = new BraveRel.Model.LiveFlowPackage();
                    // DBNull.ToString() is empty, so a NULL key is skipped and Id keeps the model
                    // default; text that is not a GUID makes Guid.Parse throw FormatException, and
                    // the conversion stops for all rows.
                    if (dt.Rows[n]["Id"].ToString() != "") {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "") {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "") {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Text columns take ToString directly, so NULL becomes an empty string, never
                    // null.
                    model.PackageName = dt.Rows[n]["PackageName"].ToString();
                    model.PackageContent = dt.Rows[n]["PackageContent"].ToString();
                    if (dt.Rows[n]["LiveFlowMoney"].ToString() != "") {
                        // ToString and decimal.Parse both use the current culture, so a stored
                        // amount such as 99.90 comes back as the same value within one culture.
                        model.LiveFlowMoney = decimal.Parse(dt.Rows[n]["LiveFlowMoney"].ToString());
                    }
                    if (dt.Rows[n]["LiveFlow"].ToString() != "") {
                        // int.Parse needs a whole number in int range: "500" gives 500, while
                        // "500.0" throws FormatException and a value above int.MaxValue throws
                        // OverflowException.
                        model.LiveFlow = int.Parse(dt.Rows[n]["LiveFlow"].ToString());
                    }
                    if (dt.Rows[n]["SortNumber"].ToString() != "") {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreatedDate"].ToString() != "") {
                        model.CreatedDate = DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["ModifierDate"].ToString() != "") {
                        model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "") {
                        // Accepts "1" and any casing of "true", so bit columns ("True") and
                        // numeric ones ("1") both map to true; "0", "False" or other non-empty
                        // text give false, and empty text leaves the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true")) {
                            model.Release = true;
                        }
                        else {
                            model.Release = false;
                        }
                    }

                    // model is re-created per row, so no element shares an instance with another.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public virtual DataTable GetAllList() {
            // Unlike GetModelList(), this goes through the virtual GetList, so an override of it
            // applies.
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
            // fldName is forwarded unchanged and the table is returned without any mapping.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LiveFlowPackage> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex) {
            // The constructor must supply Items, since the loop below adds to it directly.
            BraveRel.Model.PageData<BraveRel.Model.LiveFlowPackage> pageData = new Model.PageData<Model.LiveFlowPackage>();
            int totaCount = 0;
            // GetList and DataTableToList are both virtual, so overrides of either change the
            // page; totaCount is replaced by the out argument.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totaCount);
            List<BraveRel.Model.LiveFlowPackage> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.LiveFlowPackage item in modelList) {
                pageData.Items.Add(item);
            }
            // The total comes from the data layer, not Items.Count, so it can differ from the
            // number of mapped items.
            pageData.RecordCount = totaCount;
            return pageData;
        }
    }
}
