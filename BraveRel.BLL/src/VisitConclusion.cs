/*
 * Business-layer wrapper for visit-conclusion records keyed by a Guid. Every database call goes
 * through the data-access object in dal; this class adds only four things: the add-or-update
 * choice in Save, the first-match lookup in GetModel(string), the row-to-model mapping in
 * DataTableToList, and page assembly in GetPageData. Reads that return models first get a
 * DataTable from dal.GetList and then pass it to DataTableToList, which makes one model per row.
 * Overloads that take a SqlTransaction pass it on unchanged, so the caller decides which calls
 * share a transaction. All members are virtual, so a subclass can replace any one step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类VisitConclusion 的摘要说明。
    /// </summary>
    public class VisitConclusion
    {
        /// <summary>
        /// Set once by a constructor and readonly afterwards; every query and write in this class
        /// goes through it.
        /// </summary>
        private readonly BraveRel.DAL.VisitConclusion dal;
        /// <summary>
        /// Holds the name given to the second constructor and stays empty with the parameterless
        /// one. Inside this class it is only stored; the data-access object receives its own copy
        /// of the name.
        /// </summary>
        public string _dbName = "";
        /// <summary>
        /// Builds the data-access object without a database name, so _dbName keeps its empty
        /// initial value.
        /// </summary>
        public VisitConclusion()
        { dal = new BraveRel.DAL.VisitConclusion(); }
        /// <summary>
        /// The same name goes both to the data-access object and to _dbName.
        /// </summary>
        public VisitConclusion(string dbName)
        { _dbName = dbName; dal = new BraveRel.DAL.VisitConclusion(dbName); }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran defaults to null, so callers outside a transaction can leave it out. Save
            // passes this check the same tran it then uses for the write.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The condition text reaches the data-access layer exactly as given, so the caller is
            // responsible for building it.
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.VisitConclusion model)
        {
            // Runs the add-or-update path with tran set to null.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.VisitConclusion model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Whether the Id is already stored decides between update and insert. Example: if
            // Exists reports a row with model.Id, Update runs and Add is never called; otherwise
            // Add runs. The check and the write receive the same tran.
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
        public virtual bool Add(BraveRel.Model.VisitConclusion model)
        {
            // The bool result comes straight from the data-access layer, unchanged.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.VisitConclusion model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.VisitConclusion model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.VisitConclusion model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings go to the data-access layer as they are; nothing in this method checks
            // or combines them.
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
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is a single string holding several keys, in whatever format the data-access
            // layer reads.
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
            // Returns an int from the data-access layer, not a bool as DeleteList does.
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
        public virtual BraveRel.Model.VisitConclusion GetModel(Guid Id)
        {

            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.VisitConclusion GetModel(string strWhere)
        {
            // Loads every matching row and keeps only the first. With several matches, the result
            // therefore depends on the row order the data-access layer returns. No match gives
            // null, not an exception.
            List<BraveRel.Model.VisitConclusion> list = this.GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.VisitConclusion> GetModelList()
        {
            // Uses the same empty condition as GetAllList, but returns mapped models instead of
            // the raw table.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.VisitConclusion> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        /// <returns></returns>
        public virtual List<BraveRel.Model.VisitConclusion> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.VisitConclusion> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data-access call and handed back unchanged; only the
            // returned page rows are mapped into models.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable转为泛型集合
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.VisitConclusion> DataTableToList(DataTable dt)
        {
            // Always returns a list, never null. A null table and a table with no rows both give
            // an empty list.
            List<BraveRel.Model.VisitConclusion> modelList = new List<BraveRel.Model.VisitConclusion>();
            if (dt == null)
                return modelList;
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.VisitConclusion model;
                // Exactly one model per row, added in the table's row order.
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.VisitConclusion();
                    // A DBNull column value turns into an empty string through ToString(). So each
                    // of these checks leaves the model's default value in place for a null column
                    // instead of failing inside a Parse call. A non-empty but malformed value
                    // still throws FormatException. Every column named in this loop must exist in
                    // dt, or the row indexer throws.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["NextVisitTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text using the current culture, so a date
                        // written in another culture's format can fail or be read differently.
                        model.NextVisitTime = DateTime.Parse(dt.Rows[n]["NextVisitTime"].ToString());
                    }
                    // No empty check here: a null Conclusion becomes an empty string, not null.
                    model.Conclusion = dt.Rows[n]["Conclusion"].ToString();
                    if (dt.Rows[n]["IsRemind"].ToString() != "")
                    {
                        // Only "1", or "true" in any letter case, gives true. Any other non-empty
                        // value, such as "0", "2" or "False", gives false. A null column is
                        // skipped by the outer check, so the model's default stays.
                        if ((dt.Rows[n]["IsRemind"].ToString() == "1") || (dt.Rows[n]["IsRemind"].ToString().ToLower() == "true"))
                        {
                            model.IsRemind = true;
                        }
                        else
                        {
                            model.IsRemind = false;
                        }
                    }
                    if (dt.Rows[n]["RemindTime"].ToString() != "")
                    {
                        model.RemindTime = DateTime.Parse(dt.Rows[n]["RemindTime"].ToString());
                    }
                    if (dt.Rows[n]["RemindInterval"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for values outside the int range, as
                        // well as FormatException for non-numeric text.
                        model.RemindInterval = int.Parse(dt.Rows[n]["RemindInterval"].ToString());
                    }
                    if (dt.Rows[n]["IntervalUnit"].ToString() != "")
                    {
                        model.IntervalUnit = int.Parse(dt.Rows[n]["IntervalUnit"].ToString());
                    }
                    if (dt.Rows[n]["VisitCustomerId"].ToString() != "")
                    {
                        model.VisitCustomerId = Guid.Parse(dt.Rows[n]["VisitCustomerId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["LastRemindTime"].ToString() != "")
                    {
                        model.LastRemindTime = DateTime.Parse(dt.Rows[n]["LastRemindTime"].ToString());
                    }
                    if (dt.Rows[n]["Creater"].ToString() != "")
                    {
                        model.Creater = Guid.Parse(dt.Rows[n]["Creater"].ToString());
                    }
                    if (dt.Rows[n]["Modifier"].ToString() != "")
                    {
                        model.Modifier = Guid.Parse(dt.Rows[n]["Modifier"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Same rule as IsRemind: "1" or any casing of "true" means true, and every
                        // other non-empty text means false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["CooperationIntention"].ToString() != "")
                    {
                        model.CooperationIntention = int.Parse(dt.Rows[n]["CooperationIntention"].ToString());
                    }
                    if (dt.Rows[n]["VisitRecordId"].ToString() != "")
                    {
                        model.VisitRecordId = Guid.Parse(dt.Rows[n]["VisitRecordId"].ToString());
                    }

                    // The model is added even when every nullable column was empty, so a row of
                    // nulls still yields a model holding default values.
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
            // Passes an empty condition, the same one GetModelList() uses, and returns the table
            // without mapping it.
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
            // fldName is passed through, so the caller chooses the columns returned.
            // DataTableToList cannot map a table that lacks any of the columns it reads.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// Builds one page from a single paged query. Items are appended to the collection the new
        /// PageData already holds, and RecordCount takes the Counts value from that query, not a
        /// count of the mapped items.
        /// </summary>
        public virtual PageData<BraveRel.Model.VisitConclusion> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.VisitConclusion> pageData = new PageData<BraveRel.Model.VisitConclusion>();
            // The out argument in the next call overwrites this zero.
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.VisitConclusion model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
