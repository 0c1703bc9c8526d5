/*
 * Serves user feedback rows through the BraveRel.DAL.CustomerSuggestion object in dal, passing
 * most calls straight through. DataTable results are mapped by DataTableToList to
 * BraveRel.Model.CustomerSuggestion objects for GetModelList, GetModel(string) and GetPageData.
 * This mapper checks that each column exists before reading it, so it accepts tables that carry
 * only some columns. Save routes to Add or Update by way of Exists, and each SqlTransaction
 * overload passes the transaction on unchanged so several writes can share it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
    /// <summary>
    /// 用户意见反馈
    /// </summary>
    public class CustomerSuggestion
    {
        #region 构造函数
        /// <summary>
        /// Fixed by a constructor for the life of the instance; every public member reaches the
        /// data layer through this one object.
        /// </summary>
        private readonly BraveRel.DAL.CustomerSuggestion dal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerSuggestion()
        {
            this.dal = new BraveRel.DAL.CustomerSuggestion();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerSuggestion(string dbName)
        {
            // The parameterless constructor builds the data access object without arguments, while
            // this one passes dbName along without reading it.
            this.dal = new BraveRel.DAL.CustomerSuggestion(dbName);
        }
        #endregion

        #region 公共方法
        #region Exists是否存在
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // Leaving tran null runs the check outside any caller transaction.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        #endregion

        #region Save添加或更新
        /// <summary>
        /// 添加或更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.CustomerSuggestion model)
        {
            // Saving without a transaction means Exists and the resulting Add or Update are
            // separate, ungrouped calls.
            return Save(model, null);
        }

        /// <summary>
        /// 添加或更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.CustomerSuggestion model, SqlTransaction tran)
        {
            // Insert or update follows only from whether model.Id exists, and that lookup is made
            // on tran too. Overriding the virtual Exists, Update or Add also alters Save.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }
        #endregion

        #region Add添加
        /// <summary>
        /// 添加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.CustomerSuggestion model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 添加一条数据（事务）
        /// </summary>
        public virtual bool Add(BraveRel.Model.CustomerSuggestion model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        #endregion

        #region Update更新
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerSuggestion model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据（事务）
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerSuggestion model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings travel unchanged to dal, which decides how they are used.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        #endregion

        #region Delete删除
        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除数据（事务）
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 删除数据（事务）
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 删除数据by条件
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Gives back dal's int as is; the Id-based deletes instead return bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 删除数据by条件（事务）
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion

        #region GetModel得到模型实体
        /// <summary>
        /// 得到模型实体
        /// </summary>
        public virtual BraveRel.Model.CustomerSuggestion GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到模型实体by条件
        /// </summary>
        public virtual BraveRel.Model.CustomerSuggestion GetModel(string strWhere)
        {
            // All matching rows are read and mapped by the virtual GetModelList before the first
            // is chosen, so dal's row order decides which suggestion is returned.
            List<BraveRel.Model.CustomerSuggestion> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // An empty match returns null, which callers must handle.
                return null;
            }
        }
        #endregion

        #region GetList得到列表
        /// <summary>
        /// 得到列表by条件
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 得到前几行列表by条件
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 得到模型实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CustomerSuggestion> GetModelList()
        {
            // Calls dal.GetList directly, so an override of GetList(string) affects GetAllList but
            // not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by条件
        /// </summary>
        public virtual List<BraveRel.Model.CustomerSuggestion> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by条件
        /// </summary>
        public virtual List<BraveRel.Model.CustomerSuggestion> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by查询条数、条件、排序
        /// </summary>
        public virtual List<BraveRel.Model.CustomerSuggestion> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CustomerSuggestion> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.CustomerSuggestion> modelList = new List<BraveRel.Model.CustomerSuggestion>();
            // An empty table yields an empty list; a null dt throws here.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.CustomerSuggestion model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Because && stops at a false Columns.Contains, the row indexer is only
                    // reached for columns that exist: a table from GetList(top, fileNames, ...)
                    // with only Id and Suggestion still converts, and the other properties stay at
                    // their defaults.
                    model = new BraveRel.Model.CustomerSuggestion();
                    // Null columns come through ToString as "", so their properties keep defaults.
                    // A column the table lacks leaves its property at its default.
                    if (dt.Columns.Contains("Id") && dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Columns.Contains("CustomerId") && dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on non-empty text outside the standard
                        // Guid forms, which ends the whole conversion.
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Columns.Contains("Suggestion"))
                    {
                        // Text columns need only the column test; a null value becomes "" rather
                        // than null.
                        model.Suggestion = dt.Rows[n]["Suggestion"].ToString();
                    }
                    if (dt.Columns.Contains("Phone"))
                    {
                        model.Phone = dt.Rows[n]["Phone"].ToString();
                    }
                    if (dt.Columns.Contains("Remark"))
                    {
                        model.Remark = dt.Rows[n]["Remark"].ToString();
                    }
                    if (dt.Columns.Contains("CreateTime") && dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsing the current-culture text drops fractions of a second, so
                        // 09:30:12.400 comes back as 09:30:12.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Columns.Contains("Release") && dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any casing gives true, matching a bit column's "True";
                        // any other non-empty value gives false.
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
        /// 得到所有列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string) with an empty condition, so an override of
            // that overload changes this result.
            return GetList("");
        }
        /// <summary>
        /// GetList by sql where order by pagesize pageindex
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 存储过程分页
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 得到分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.CustomerSuggestion> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CustomerSuggestion> pageData = new PageData<BraveRel.Model.CustomerSuggestion>();
            int Counts = 0; ;
            // The out parameter replaces the zero assigned on the line above.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.CustomerSuggestion> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.CustomerSuggestion model in modelList)
            {
                pageData.Items.Add(model);
            }
            // RecordCount keeps dal's reported count apart from this page's rows: if dal returns 8
            // rows and reports 33, Items has 8 and RecordCount is 33.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion
        #endregion
    }
}
