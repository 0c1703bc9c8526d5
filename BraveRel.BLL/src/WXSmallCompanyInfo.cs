/*
 * Business-layer access to company-info records, passing every call to one DAL object chosen by
 * the constructor. Save upserts by Id in two ways: without a transaction it checks Exists first,
 * and with one it tries Update and falls back to Add. Reads either return the DAL's DataTable or
 * go through DataTableToList, which is also where IsShowTitle text becomes a bool.
 * GetModel(string) and GetPageData are built on the list methods, so all model reads share that
 * one mapping.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Linq;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// WXSmallCompanyInfo
    /// </summary>
    public class WXSmallCompanyInfo
    {
        /// <summary>
        /// Set once in the constructor and used by every method afterwards; the class keeps no
        /// other state.
        /// </summary>
        private readonly BraveRel.DAL.WXSmallCompanyInfo dal = null;
        public WXSmallCompanyInfo()
        {
            dal = new BraveRel.DAL.WXSmallCompanyInfo();
        }
        public WXSmallCompanyInfo(string dbName)
        {
            // dbName is forwarded unchanged; what it selects is up to the DAL.
            dal = new BraveRel.DAL.WXSmallCompanyInfo(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id)
        {
            // Takes no transaction, so Save uses this check only on its path where tran is null.
            return dal.Exists(Id);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据，存在则更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallCompanyInfo model)
        {
            // Passing null sends Save down the Exists-then-write branch.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据，存在则更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallCompanyInfo model, SqlTransaction tran)
        {
            // Upsert by Id. Without tran, existence is checked first; with tran, Update runs
            // inside it and Add follows when no row was updated.
            if (tran == null)
                return Exists(model.Id) ? Update(model, tran) : Add(model, tran);
            // || short-circuits: a true from Update skips Add, and a false from both gives false.
            return Update(model, tran) || Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXSmallCompanyInfo model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXSmallCompanyInfo model, SqlTransaction tran)
        {
            // No existence check here; a duplicate Id is left to the DAL and the database.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXSmallCompanyInfo model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXSmallCompanyInfo model, SqlTransaction tran)
        {
            // Returns the DAL's bool; Save's transaction branch treats false as "no row updated"
            // and then adds.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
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
            // Both strings reach the DAL as given.
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The format of ids is whatever the DAL expects.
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
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns an int from the DAL, where Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXSmallCompanyInfo GetModel(long Id)
        {
            // Uses the DAL's own GetModel, not DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXSmallCompanyInfo GetModel(string strWhere)
        {
            // Loads every match and keeps the first, so with several rows the DAL's order decides
            // the result. Nothing found gives null.
            var models= this.GetModelList(strWhere);
            return models.Count <= 0 ? null : models[0];
        }
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        public virtual List<BraveRel.Model.WXSmallCompanyInfo> GetModelList()
        {
            // An empty where string is passed; the rows it yields depend on the DAL.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallCompanyInfo> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallCompanyInfo> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallCompanyInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the DAL call; the list holds only the requested page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Maps rows to models by column name. Every named column must exist, or the DataRow
        /// indexer throws. Empty cells, including DBNull, leave numeric, date and Guid properties
        /// at their defaults and give text properties an empty string. Bad text throws, as
        /// int.Parse does on Type "x".
        /// </summary>
        public virtual List<BraveRel.Model.WXSmallCompanyInfo> DataTableToList(DataTable dt)
        {
            // dt must not be null, because Rows is read straight away without a check.
            List<BraveRel.Model.WXSmallCompanyInfo> modelList = new List<BraveRel.Model.WXSmallCompanyInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WXSmallCompanyInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WXSmallCompanyInfo();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.Title = dt.Rows[n]["Title"].ToString();
                    if (dt.Rows[n]["IsShowTitle"].ToString() != "")
                    {
                        // Only "1" and "true" in any letter case mean true. "True" becomes true,
                        // while "0" or "yes" becomes false, and an empty cell leaves the default.
                        if ((dt.Rows[n]["IsShowTitle"].ToString() == "1") || (dt.Rows[n]["IsShowTitle"].ToString().ToLower() == "true"))
                        {
                            model.IsShowTitle = true;
                        }
                        else
                        {
                            model.IsShowTitle = false;
                        }
                    }
                    // Content and Description are copied as text without any parsing.
                    model.Content = dt.Rows[n]["Content"].ToString();
                    model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, so the stored text form must
                        // match it.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Rows are added in the table's order.
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        public virtual DataTable GetAllList()
        {
            // The same empty-where query as GetModelList(), returned as a DataTable.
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
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.WXSmallCompanyInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.WXSmallCompanyInfo>();
            Int32 recordCount = 0;
            // recordCount receives the count reported by the paged query.
            var dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            var models = DataTableToList(dt);
            foreach (var item in models)
            {
                pageData.Items.Add(item);
            }
            // RecordCount comes from that query, not from the number of items copied in.
            pageData.RecordCount = recordCount;
            return pageData;
        }
        #endregion
    }
}
