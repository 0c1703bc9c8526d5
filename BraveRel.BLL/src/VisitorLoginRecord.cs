/*
 * Business-layer wrapper for visitor login records keyed by a long Id. Every database call goes
 * through the data-access object in dal; the class itself adds only the add-or-update choice in
 * Save, the first-match GetModel(string), the row-to-model mapping in DataTableToList and the page
 * assembly in GetPageData. Methods returning models take a DataTable from dal.GetList and convert
 * it row by row. Overloads with a SqlTransaction hand it on unchanged, so the caller can group
 * several calls under one transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// 访客登录记录表//VisitorLoginRecord
    /// </summary>		
    public class VisitorLoginRecord
    {
        /// <summary>
        /// Chosen by one of the two constructors and read by every member that touches the
        /// database.
        /// </summary>
        private readonly BraveRel.DAL.VisitorLoginRecord dal;
        public VisitorLoginRecord()
        { dal = new BraveRel.DAL.VisitorLoginRecord(); }
        /// <summary>
        /// The name goes only to the data-access object; this class keeps no copy of it.
        /// </summary>
        public VisitorLoginRecord(string dbName)
        { dal = new BraveRel.DAL.VisitorLoginRecord(dbName); }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // The key is a long here, and tran defaults to null for callers outside a transaction.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.VisitorLoginRecord model)
        {
            // No transaction is given, so both the check and the write run with tran set to null.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.VisitorLoginRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            // If Exists finds model.Id, Update runs; otherwise Add runs. The check and the write
            // receive the same tran. Example: a model whose Id matches no stored row goes to Add,
            // and Update is never called.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.VisitorLoginRecord model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.VisitorLoginRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.VisitorLoginRecord model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.VisitorLoginRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The SET text and the condition text reach the data-access layer unchanged, so the
            // caller is responsible for both.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids carries several keys in one string, in the format the data-access layer reads.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // The int comes from the data-access layer unchanged, unlike the bool returned by
            // DeleteList.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.VisitorLoginRecord GetModel(long Id)
        {

            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.VisitorLoginRecord GetModel(string strWhere)
        {
            // Maps every matching row and returns only the first. Which row comes first depends on
            // the order the data-access layer returns. An empty result gives null.
            List<BraveRel.Model.VisitorLoginRecord> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <returns></returns>
        public virtual List<BraveRel.Model.VisitorLoginRecord> GetModelList()
        {
            // Uses the same empty condition as GetAllList, but returns models instead of a
            // DataTable.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.VisitorLoginRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        /// <returns></returns>
        public virtual List<BraveRel.Model.VisitorLoginRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.VisitorLoginRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data-access call; only the rows of the requested page are
            // mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转为泛型集合
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.VisitorLoginRecord> DataTableToList(DataTable dt)
        {
            // A new list is built each time, and a table with zero rows gives it back empty. dt
            // must not be null, because dt.Rows is read directly.
            List<BraveRel.Model.VisitorLoginRecord> modelList = new List<BraveRel.Model.VisitorLoginRecord>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.VisitorLoginRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.VisitorLoginRecord();
                    // A DBNull value prints as an empty string, so these checks keep the model's
                    // default for null columns instead of calling Parse on "". Malformed non-empty
                    // text still throws, and each named column must exist in dt.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws FormatException for non-numeric text and
                        // OverflowException for values outside the long range.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Account and Remark are copied as text with no check, so a null column
                    // becomes an empty string rather than null.
                    model.Account = dt.Rows[n]["Account"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["LoginSource"].ToString() != "")
                    {
                        model.LoginSource = int.Parse(dt.Rows[n]["LoginSource"].ToString());
                    }
                    if (dt.Rows[n]["LoginTime"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, so the stored text must match
                        // that culture's date format.
                        model.LoginTime = DateTime.Parse(dt.Rows[n]["LoginTime"].ToString());
                    }
                    if (dt.Rows[n]["BindDisMemeberId"].ToString() != "")
                    {
                        model.BindDisMemeberId = long.Parse(dt.Rows[n]["BindDisMemeberId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerRole"].ToString() != "")
                    {
                        // LoginSource and CustomerRole are kept as raw ints; nothing in this class
                        // gives the numbers a meaning or checks their range.
                        model.CustomerRole = int.Parse(dt.Rows[n]["CustomerRole"].ToString());
                    }

                    // One model is added per row, in table order, even when all of its nullable
                    // columns were empty.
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
            // Runs GetList with an empty condition and returns the table unmapped.
            return GetList("");
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The caller picks the columns through fldName. Such a table can be passed to
            // DataTableToList only if it includes every column that method reads.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// One paged query supplies both parts of the result: its rows, mapped, go into the Items
        /// collection PageData already holds, and its Counts goes into RecordCount.
        /// </summary>
        public virtual PageData<BraveRel.Model.VisitorLoginRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.VisitorLoginRecord> pageData = new PageData<BraveRel.Model.VisitorLoginRecord>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.VisitorLoginRecord model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
