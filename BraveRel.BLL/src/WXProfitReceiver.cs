/*
 * Provides create, read, update, delete and paging operations for WXProfitReceiver rows by handing
 * nearly every call to one data-access object fixed at construction. Each write has a second
 * overload that takes a SqlTransaction, and Save runs Exists first to route a model to Update or
 * Add. Reads that return models go through DataTableToList, which parses each column by name into
 * a new model. GetPageData joins one paged query, that conversion and the total count reported by
 * the query. Every member is virtual, so overriding one step also changes the methods in the class
 * that call it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    //WXProfitReceiver
    public class WXProfitReceiver
    {
        /// <summary>
        /// Readonly and set once by a constructor; every call in the class that reaches the
        /// database goes through this single instance.
        /// </summary>
        private readonly BraveRel.DAL.WXProfitReceiver dal;
        /// <summary>
        /// Uses the data-access object's parameterless constructor, so the target database is
        /// whatever that constructor selects.
        /// </summary>
        public WXProfitReceiver()
        {
            this.dal = new BraveRel.DAL.WXProfitReceiver();
        }

        /// <summary>
        /// dbName is passed on unchanged; this class neither checks nor stores the name itself.
        /// </summary>
        public WXProfitReceiver(string dbName)
        {
            this.dal = new BraveRel.DAL.WXProfitReceiver(dbName);
        }


        #region  基本方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null, so callers outside a transaction can omit it; the value is
            // forwarded as it is.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在带条件的数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // The where text is forwarded as raw text; no filtering or checking happens at this
            // layer.
            return dal.Exists(where);
        }

        /// <summary>
	    /// 保存：当数据库存在则更新，不存在则新增[建议使用Save方法进行新增修改数据]
	    /// </summary>
	    public virtual bool Save(BraveRel.Model.WXProfitReceiver model)
        {
            // Delegates with a null transaction, the same value Exists receives by default.
            return Save(model, null);
        }
        /// <summary>
        /// 保存：当数据库存在则更新，不存在则新增[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Save(BraveRel.Model.WXProfitReceiver model, SqlTransaction tran)
        {
            // Update or Add is chosen only by whether model.Id is found. The check uses the
            // transaction too, and overriding Exists, Update or Add changes the branch.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Also taken when model.Id still holds the long default of 0 and no row has Id 0;
                // a null model fails earlier, when model.Id is read.
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXProfitReceiver model)
        {
            // Save never reaches this overload, because it always calls the two-argument form,
            // even when the transaction is null.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXProfitReceiver model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXProfitReceiver model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXProfitReceiver model, SqlTransaction tran)
        {
            // The overload Save uses on its found branch, with the caller's transaction or null.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are handed on as raw strings; how they are combined is left to
            // the data-access object.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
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
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is passed as one string; this method neither splits nor validates it.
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
        /// 根据where条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the int produced by the data-access call, unlike Delete and DeleteList,
            // which return bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXProfitReceiver GetModel(long Id)
        {
            // Reads by key straight from the data-access layer, so DataTableToList and any
            // override of it play no part here.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据where语句获取一个实体
        /// </summary>
        public virtual BraveRel.Model.WXProfitReceiver GetModel(string strWhere)
        {
            // Calls the virtual GetModelList, which loads and converts every matching row; only
            // the first is kept, and because no orderBy is passed, its position depends on the
            // order the query returns.
            List<BraveRel.Model.WXProfitReceiver> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // No match gives null rather than an exception.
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
            return dal.GetList(top,fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WXProfitReceiver> GetModelList()
        {
            // Calls dal.GetList directly instead of the virtual GetList(string), so an override of
            // GetList does not change this list.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WXProfitReceiver> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.WXProfitReceiver> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WXProfitReceiver> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data-access call and handed back unchanged; only the returned
            // rows are converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }


        /// <summary>
        ///  DataTable转换成实体
        /// </summary>
        public virtual List<BraveRel.Model.WXProfitReceiver> DataTableToList(DataTable dt)
        {
            // dt must not be null, because reading dt.Rows.Count throws on null; an empty table
            // yields an empty list, never null.
            List<BraveRel.Model.WXProfitReceiver> modelList = new List<BraveRel.Model.WXProfitReceiver>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WXProfitReceiver model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WXProfitReceiver();
                    // A database NULL becomes "" through ToString, so this check keeps Id at its
                    // default instead of failing in long.Parse; text that is not an integer still
                    // throws FormatException, and a missing column throws ArgumentException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on text that is not in a GUID format.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied without the empty check, so a NULL arrives as ""
                    // rather than null.
                    model.MchId = dt.Rows[n]["MchId"].ToString();
                    model.AppId = dt.Rows[n]["AppId"].ToString();
                    model.Account = dt.Rows[n]["Account"].ToString();
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The value goes through ToString and DateTime.Parse in the current
                        // culture, so the default format's precision applies and sub-second parts
                        // are dropped.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A bit column read as bool prints "True", which lowers to "true" and
                        // matches, and "1" covers numeric storage; any other non-empty text, such
                        // as "0" or "False", gives false.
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
        /// 获得所有数据记录
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Unlike GetModelList(), this goes through the virtual GetList(string), so an override
            // of that method applies here.
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded as given; this layer does not interpret it.
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex,out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.WXProfitReceiver> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Uses the virtual paged GetList and DataTableToList, so an override of either changes
            // the page this returns.
            BraveRel.Model.PageData<BraveRel.Model.WXProfitReceiver> pageData = new PageData<BraveRel.Model.WXProfitReceiver>();
            // The 0 is overwritten through the out argument before it is read.
            int counts = 0;
            DataTable ds = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            List<BraveRel.Model.WXProfitReceiver> list = this.DataTableToList(ds);
            foreach (var model in list)
            {
                pageData.Items.Add(model);
            }
            // RecordCount takes Counts, not the number of items added; for example, a reported
            // Counts of 45 with 10 rows returned gives RecordCount 45 and ten Items.
            pageData.RecordCount = counts;

            return pageData;
        }
        #endregion  基本方法
    }
}
