/*
 * Wraps a data-access object for shop return policy records, each with an Id, a ShopId, a text
 * Value, an OrderIndex and a Release flag, and adds upsert, single-record lookup and
 * DataTable-to-model conversion on top of it. Every write, delete and raw DataTable query is
 * forwarded unchanged to the one dal instance the constructor creates, optionally with a caller's
 * SqlTransaction. Reads that return models first fetch a DataTable from dal and then run it
 * through DataTableToList, so that method alone decides how each column's text becomes a typed
 * field. GetModel(string) and GetPageData build on the class's own list methods instead of calling
 * dal directly.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{ 
    /// <summary>
    /// 退货扣运费策略
    /// </summary>
    public class ShopReturnPolicy
    {
        /// <summary>
        /// Created once per instance in the constructor and never replaced, so each
        /// ShopReturnPolicy object keeps a single data-access object and all of its SQL work goes
        /// through it.
        /// </summary>
        private readonly BraveRel.DAL.ShopReturnPolicy dal;
        public ShopReturnPolicy()
        {
            dal = new BraveRel.DAL.ShopReturnPolicy();
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Passing tran through lets the existence check run inside a caller's transaction,
            // which Save relies on so that the check and the write that follows share one
            // transaction.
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
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.ShopReturnPolicy model)
        {
            // A null transaction flows unchanged through Exists and then Update or Add, so a call
            // without a transaction takes the same path as one with a transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.ShopReturnPolicy model, SqlTransaction tran)
        {
            // Upsert keyed only on model.Id: if a row with that Id is found the model is updated,
            // otherwise it is added. For example, a model with Id 15 and no row 15 goes to Add.
            // The result is the one from Update or Add, not from Exists.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShopReturnPolicy model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShopReturnPolicy model, SqlTransaction tran)
        {
            // The transaction overload is the one Save uses; the single-argument Add goes to dal
            // without any transaction.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShopReturnPolicy model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShopReturnPolicy model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新特殊字段
        /// </summary>
        /// <param name="setAttSql">更新后字段及值</param>
        /// <param name="where">where条件（不含 where）</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Nothing here builds or checks these strings; they reach dal exactly as given, so the
            // caller must supply valid fragments.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新特殊字段
        /// </summary>
        /// <param name="setAttSql">更新后字段及值</param>
        /// <param name="where">where条件（不含 where）</param>
        /// <returns></returns>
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
            // The ids string is forwarded whole, without being split or parsed here.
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
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns dal's int result, whereas Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  BasicMethod

        /// <summary>
        /// 得到模型
        /// </summary>
        public virtual BraveRel.Model.ShopReturnPolicy GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到模型
        /// </summary>
        public virtual BraveRel.Model.ShopReturnPolicy GetModel(string strWhere)
        {
            // Every matching row is converted before the first is kept, so which model comes back
            // depends on the row order dal returns; no match gives null rather than an exception.
            List<BraveRel.Model.ShopReturnPolicy> ls = GetModelList(strWhere);
            if (ls.Count <= 0)
            {
                return null;
            }
            return ls[0];
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The top and fileNames values are passed through unchanged; a table with only some
            // columns can still be returned here, but DataTableToList needs all five named
            // columns.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual List<BraveRel.Model.ShopReturnPolicy> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual List<BraveRel.Model.ShopReturnPolicy> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual List<BraveRel.Model.ShopReturnPolicy> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得列表 带总数
        /// </summary>
        public virtual List<BraveRel.Model.ShopReturnPolicy> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by dal through its out parameter; DataTableToList does not touch it.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 数据表转List
        /// </summary>
        public virtual List<BraveRel.Model.ShopReturnPolicy> DataTableToList(DataTable dt)
        {
            // The result is never null: zero rows give an empty list. A null dt is not guarded, so
            // dt.Rows throws NullReferenceException.
            List<BraveRel.Model.ShopReturnPolicy> modelList = new List<BraveRel.Model.ShopReturnPolicy>();
            int rowsCount = dt.Rows.Count;
            if(rowsCount>0)
            {
                BraveRel.Model.ShopReturnPolicy model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A fresh model per row, so when an empty column's assignment is skipped no
                    // value carries over from the previous row.
                    model = new BraveRel.Model.ShopReturnPolicy();
                    // DBNull.ToString() returns an empty string, so a null Id leaves the model's
                    // default in place instead of making long.Parse throw; non-numeric text still
                    // throws FormatException. Each column named in this loop must exist in dt, or
                    // the DataRow indexer throws ArgumentException.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if(dt.Rows[n]["ShopId"].ToString()!="")
                    {
                        model.ShopId=long.Parse(dt.Rows[n]["ShopId"].ToString());
                    }
                    // Copied as text without a check, so a DBNull Value becomes an empty string
                    // rather than null.
                    model.Value=dt.Rows[n]["Value"].ToString();
                    if(dt.Rows[n]["OrderIndex"].ToString()!="")
                    {
                        model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                     // Only "1" or "true" in any letter case give true, e.g. "TRUE"; other
                     // non-empty text such as "0" or "yes" gives false, and an empty value skips
                     // both branches and keeps the default.
                     if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                     {
                        model.Release= true;
                     }
                     else
                     {
                        model.Release=false;
                     }
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            return GetList("");
        }


        /// <summary>
        /// 获得列表 带总数
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得列表 带总数
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.ShopReturnPolicy> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ShopReturnPolicy> pd = new PageData<BraveRel.Model.ShopReturnPolicy>();
            int rowCount = 0;
            // rowCount is overwritten by the out parameter with the count dal reports, and it
            // later becomes RecordCount; Items holds only the rows of dt.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out rowCount);
            List<BraveRel.Model.ShopReturnPolicy> ls = DataTableToList(dt);
            // Models are copied into pd.Items one by one in dt's row order, so the page keeps
            // dal's ordering.
            foreach(BraveRel.Model.ShopReturnPolicy model in ls)
            {
                pd.Items.Add(model);
            }
            pd.RecordCount = rowCount;
            return pd;
        }
    } 
}
