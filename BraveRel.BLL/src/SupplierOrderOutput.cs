/*
 * Provides create, read, update and delete operations for supplier order output records by passing
 * each call to a data-access object of the same name, and converts the DataTables it returns into
 * lists of model objects. A constructor builds the data-access object once, and each data method
 * then goes through it. Overloads that take a SqlTransaction pass it on, so several calls can run
 * in one transaction. Save chooses between Update and Add by first calling Exists on the model's
 * Id. GetModel by condition, the GetModelList overloads and GetPageData all build their models
 * through DataTableToList.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data;
namespace BraveRel.BLL
{
    public partial class SupplierOrderOutput
    {
        /// <summary>
        /// Data-access object behind every data call; readonly, so once a constructor sets it, it
        /// stays the same for the life of this object.
        /// </summary>
        private readonly BraveRel.DAL.SupplierOrderOutput dal;
        public SupplierOrderOutput()
        {
            // The parameterless constructor builds the data-access object without a name, so that
            // object decides which database it uses.
            dal = new BraveRel.DAL.SupplierOrderOutput();
        }
#region  BasicMethod
        public SupplierOrderOutput(string dbName)
        {
            // dbName goes unchanged to the data-access constructor; this layer neither checks it
            // nor keeps it.
            dal = new BraveRel.DAL.SupplierOrderOutput(dbName);
        }
        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran defaults to null, so callers outside a transaction can call Exists(Id), and the
            // data-access layer then receives null.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text is passed on exactly as given; this layer does not check or change
            // it.
            return dal.Exists(where);
        }
        /// <summary>
        ///  增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierOrderOutput model)
        {
            // Passes a null transaction, so both the existence check and the write inside Save
            // receive null.
            return Save(model, null);
        }
        /// <summary>
        ///  增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierOrderOutput model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Upsert by Id: the Exists check and the chosen write both run with the same tran.
            // Example: a model whose Id 42 is already stored goes to Update, and a model with an
            // unknown Id goes to Add. The Id must already hold the intended key, because no other
            // field is checked.
            if (this.Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }
        /// <summary>
        ///  增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrderOutput model)
        {
            return dal.Add(model);
        }
        /// <summary>
        ///  增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrderOutput model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        ///  更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrderOutput model)
        {
            return dal.Update(model);
        }
        /// <summary>
        ///  更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrderOutput model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        ///  按条件更新表数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both text fragments are passed on unchanged, and the data-access layer's bool result
            // is returned as is.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        ///  按条件更新表数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        ///  删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string passed on as given; its format is whatever the data-access layer
            // expects.
            return dal.DeleteList(ids);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data-access layer's int result directly, whereas DeleteList returns a
            // bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        ///  获取`SupplierOrderOutput`一条数据的实体
        /// </summary>
        public virtual BraveRel.Model.SupplierOrderOutput GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 获取`SupplierOrderOutput`一条数据的实体
        /// </summary>
        public virtual BraveRel.Model.SupplierOrderOutput GetModel(string strWhere)
        {
            // No ordering is passed, so which matching row comes first depends on the data-access
            // query. When several rows match, only that first one is returned.
            List<BraveRel.Model.SupplierOrderOutput> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // null means no row matched, so callers must check the result before using it.
                return null;
            }
        }

        /// <summary>
        ///  获取字段名列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        ///  获取字段名列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        ///  获得`SupplierOrderOutput`数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderOutput> GetModelList()
        {
            // Passes an empty condition, the same one GetAllList uses, and turns the rows into
            // models.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        ///  获得`SupplierOrderOutput`数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderOutput> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        ///  获得`SupplierOrderOutput`数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderOutput> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        ///  获得`SupplierOrderOutput`数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderOutput> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data-access call assigns Counts before any conversion runs, so Counts is set
            // even when the page has no rows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据列表转实体
        /// </summary>
        public virtual List<BraveRel.Model.SupplierOrderOutput> DataTableToList(DataTable dt)
        {
            // The list is created before any rows are read, so a table with zero rows gives an
            // empty list rather than null.
            List<BraveRel.Model.SupplierOrderOutput> modelList = new List<BraveRel.Model.SupplierOrderOutput>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierOrderOutput model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierOrderOutput();
                    // Each column is read as text first. DBNull.ToString() gives an empty string,
                    // so empty text leaves the property at its default. Non-empty text that is not
                    // a whole number makes Int64.Parse throw, which ends the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = Int64.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = Int64.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        // Guid.Parse throws a FormatException on text that is not a GUID, which
                        // stops the conversion for every remaining row.
                        model.RoomId = Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if (dt.Rows[n]["OutputCount"].ToString() != "")
                    {
                        // decimal.Parse reads the text using the current culture, so the decimal
                        // separator in the text must match that culture.
                        model.OutputCount = decimal.Parse(dt.Rows[n]["OutputCount"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["IsGift"].ToString() != "")
                    {
                        // True when the text is "1" or "true" in any casing. Example: "True"
                        // lowercases to "true" and gives true, while "0" gives false.
                        if ((dt.Rows[n]["IsGift"].ToString() == "1") || (dt.Rows[n]["IsGift"].ToString().ToLower() == "true"))
                        {
                            model.IsGift = true;
                        }
                        else
                        {
                            model.IsGift = false;
                        }
                    }
                    // Remark is assigned without the empty check, so a DBNull remark becomes an
                    // empty string rather than null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Same rule as IsGift: "1" or any casing of "true" gives true, other
                        // non-empty text gives false, and empty text keeps the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        ///  获得`SupplierOrderOutput`所有数据
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Runs the same empty-condition query as GetModelList() but returns the raw DataTable.
            return GetList("");
        }

        /// <summary>
        ///  获得`SupplierOrderOutput`分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        ///  获得`SupplierOrderOutput`分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        ///  获得`SupplierOrderOutput`分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierOrderOutput> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierOrderOutput> Data = new PageData<BraveRel.Model.SupplierOrderOutput>();
            // The 0 is always overwritten, because the data-access call must assign its out
            // parameter.
            int Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SupplierOrderOutput> list = DataTableToList(dt);
            foreach (BraveRel.Model.SupplierOrderOutput model in list)
            {
                // Models are copied one at a time into Data.Items, which the PageData constructor
                // must already have created.
                Data.Items.Add(model);
            }
            // RecordCount is the count the data-access layer reports through Counts. It is kept
            // apart from Items, which holds only the rows converted from this call's table.
            Data.RecordCount = Counts;
            return Data;
        }
#endregion  BasicMethod
    }
}
