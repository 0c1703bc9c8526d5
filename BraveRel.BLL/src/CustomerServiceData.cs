/*
 * Wraps a BraveRel.DAL.CustomerServiceData object and exposes its existence checks, inserts,
 * updates, deletes and queries for customer service data rows, mostly by passing each call
 * straight through. The only state is the dal field, which is fixed at construction. Query results
 * come back as a DataTable and are turned into BraveRel.Model.CustomerServiceData objects by
 * DataTableToList, which the model-list, GetModel(string) and GetPageData paths all share. Save
 * chooses between Add and Update through Exists, and the transactional overloads pass the caller's
 * SqlTransaction on unchanged so several calls can run in one transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
    /// <summary>
    /// 客服资料
    /// </summary>
    public class CustomerServiceData
    {
        #region 构造函数
        /// <summary>
        /// Set once in a constructor and never replaced, so every call on an instance reaches the
        /// same data access object.
        /// </summary>
        private readonly BraveRel.DAL.CustomerServiceData dal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerServiceData()
        {
            this.dal = new BraveRel.DAL.CustomerServiceData();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerServiceData(string dbName)
        {
            // dbName is handed to the data access constructor unchanged; this class never reads it
            // itself.
            this.dal = new BraveRel.DAL.CustomerServiceData(dbName);
        }
        #endregion

        #region 公共方法
        #region Exists是否存在
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // tran defaults to null, so a call that gives only an Id runs the check without a
            // caller's transaction, as Save(model) does.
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
        public virtual bool Save(BraveRel.Model.CustomerServiceData model)
        {
            // Passing null here means Save(model) runs Exists and then Add or Update with no
            // shared transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 添加或更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.CustomerServiceData model, SqlTransaction tran)
        {
            // Whether to insert or update depends only on whether a row with model.Id exists. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction. Exists, Update and Add are virtual, so overriding any of them also
            // changes what Save does.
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
        public virtual bool Add(BraveRel.Model.CustomerServiceData model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 添加一条数据（事务）
        /// </summary>
        public virtual bool Add(BraveRel.Model.CustomerServiceData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        #endregion

        #region Update更新
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceData model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据（事务）
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the data layer as the caller wrote them; this layer
            // neither checks nor changes them, and the bool comes straight back from dal.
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
            // Unlike Delete and DeleteList, this returns an int taken unchanged from dal rather
            // than a bool.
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
        public virtual BraveRel.Model.CustomerServiceData GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到模型实体by条件
        /// </summary>
        public virtual BraveRel.Model.CustomerServiceData GetModel(string strWhere)
        {
            // Goes through the virtual GetModelList, so all rows matching strWhere are loaded and
            // converted before only the first is kept; which row comes first depends on the order
            // dal returns.
            List<BraveRel.Model.CustomerServiceData> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // An empty result gives null rather than an exception, so callers must check for
                // it.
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
        public virtual List<BraveRel.Model.CustomerServiceData> GetModelList()
        {
            // Calls dal.GetList directly instead of this class's virtual GetList, so overriding
            // GetList(string) does not change what this returns; GetAllList, by contrast, goes
            // through the virtual method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by条件
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by条件
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by查询条数、条件、排序
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.CustomerServiceData> modelList = new List<BraveRel.Model.CustomerServiceData>();
            // An empty table yields an empty list, never null; a null dt throws here.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.CustomerServiceData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.CustomerServiceData();
                    // A DBNull value becomes "" through ToString, so this test skips null columns
                    // and leaves the property at its default. A non-empty value that is not a
                    // whole number makes Int64.Parse throw FormatException. Columns are read by
                    // name, so a table that lacks any of these columns throws.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    // Text columns are copied without the empty check, so a null Name becomes ""
                    // rather than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["ServiceType"].ToString() != "")
                    {
                        model.ServiceType = int.Parse(dt.Rows[n]["ServiceType"].ToString());
                    }
                    model.ServiceNo = dt.Rows[n]["ServiceNo"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    model.WXImg = dt.Rows[n]["WXImg"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Accepts "1" or any casing of "true"; a bit column's ToString gives
                        // "True", which ToLower turns into a match. Any other non-empty text, such
                        // as "0" or "False", sets false, while an empty value leaves Release at
                        // its default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The value is turned into text and parsed back under the current culture;
                        // the default DateTime text has no fraction of a second, so 10:15:30.750
                        // is read back as 10:15:30.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
            // that overload also applies here.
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
        public virtual PageData<BraveRel.Model.CustomerServiceData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CustomerServiceData> pageData = new PageData<BraveRel.Model.CustomerServiceData>();
            int Counts = 0; ;
            // Counts is filled by this call through its out parameter, replacing the zero set just
            // above.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.CustomerServiceData> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.CustomerServiceData model in modelList)
            {
                pageData.Items.Add(model);
            }
            // RecordCount takes the count reported through Counts, not Items.Count: if dal returns
            // 10 rows and reports 25, Items has 10 entries and RecordCount is 25.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion
        #endregion
    }
}
