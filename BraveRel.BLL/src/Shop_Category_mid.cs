/*
 * Wraps the data-access object for rows that pair a ShopId with a CategoryId under their own Id,
 * adding upsert, first-match lookup and DataTable-to-model conversion. All inserts, updates,
 * deletes and raw list queries are forwarded to the dal instance created in the constructor, with
 * an optional SqlTransaction carried through unchanged. Reads that return models fetch a DataTable
 * from dal and convert it with DataTableToList. GetModel(string) and GetPageData reuse those list
 * methods instead of reaching dal directly, and Save decides between Update and Add by calling
 * Exists first.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{ 
    /// <summary>
    /// 分类中间表
    /// </summary>
    public class Shop_Category_mid
    {
        /// <summary>
        /// Readonly and assigned only in the constructor, so each Shop_Category_mid instance talks
        /// to a single data-access object for its whole lifetime.
        /// </summary>
        private readonly BraveRel.DAL.Shop_Category_mid dal;
        public Shop_Category_mid()
        {
            dal = new BraveRel.DAL.Shop_Category_mid();
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Forwarding tran lets Save run its existence check in the same transaction as the
            // write that follows.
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
        public virtual bool Save(BraveRel.Model.Shop_Category_mid model)
        {
            // Passing null means Exists, Update and Add all run without a caller transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.Shop_Category_mid model, SqlTransaction tran)
        {
            // The choice rests on model.Id alone: an Id that exists is updated with all of the
            // model's fields, and an unknown Id goes to Add. For example, a model with Id 7 while
            // row 7 exists becomes Update(model, tran). ShopId and CategoryId play no part in the
            // choice, so this method adds a new row for a repeated pair whenever the Id is new.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Shop_Category_mid model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Shop_Category_mid model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Shop_Category_mid model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Shop_Category_mid model, SqlTransaction tran)
        {
            // This overload is the one Save calls, so an upsert inside a transaction ends here or
            // in the transactional Add.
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
            // Nothing here builds or checks the strings; they reach dal as given, so writing valid
            // SQL fragments is left to the caller.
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
            // The ids string is passed whole, without being split or parsed here.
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
            // Returns dal's int result, whereas the Id-based deletes return bool.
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
        public virtual BraveRel.Model.Shop_Category_mid GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到模型
        /// </summary>
        public virtual BraveRel.Model.Shop_Category_mid GetModel(string strWhere)
        {
            // The whole match set is converted before the first element is taken; which row comes
            // first follows dal's ordering, and an empty result gives null, so callers must check
            // for it.
            List<BraveRel.Model.Shop_Category_mid> ls = GetModelList(strWhere);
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
            // The top and fileNames values pass straight to dal; if the returned table lacks any
            // of the three columns DataTableToList reads, the conversion methods cannot use it.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual List<BraveRel.Model.Shop_Category_mid> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual List<BraveRel.Model.Shop_Category_mid> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        public virtual List<BraveRel.Model.Shop_Category_mid> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得列表 带总数
        /// </summary>
        public virtual List<BraveRel.Model.Shop_Category_mid> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is written by dal through its out parameter and is not recomputed from the
            // converted list.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 数据表转List
        /// </summary>
        public virtual List<BraveRel.Model.Shop_Category_mid> DataTableToList(DataTable dt)
        {
            // The result is never null: an empty table gives an empty list, while a null dt fails
            // at dt.Rows with NullReferenceException.
            List<BraveRel.Model.Shop_Category_mid> modelList = new List<BraveRel.Model.Shop_Category_mid>();
            int rowsCount = dt.Rows.Count;
            if(rowsCount>0)
            {
                BraveRel.Model.Shop_Category_mid model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A new model on each pass, so a skipped empty column keeps the type's default
                    // rather than the previous row's value.
                    model = new BraveRel.Model.Shop_Category_mid();
                    // Empty text, which is what DBNull.ToString() gives, skips the parse and
                    // leaves the default; non-numeric text makes long.Parse throw FormatException
                    // and stops the whole conversion. Id, ShopId and CategoryId must all be
                    // present in dt, or the DataRow indexer throws ArgumentException.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if(dt.Rows[n]["ShopId"].ToString()!="")
                    {
                        model.ShopId=long.Parse(dt.Rows[n]["ShopId"].ToString());
                    }
                    // CategoryId follows the same check-then-parse rule; text for a number beyond
                    // long's range throws OverflowException.
                    if(dt.Rows[n]["CategoryId"].ToString()!="")
                    {
                        model.CategoryId=long.Parse(dt.Rows[n]["CategoryId"].ToString());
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
        public virtual PageData<BraveRel.Model.Shop_Category_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.Shop_Category_mid> pd = new PageData<BraveRel.Model.Shop_Category_mid>();
            int rowCount = 0;
            // rowCount receives dal's reported count through the out parameter; the initial 0 is
            // always overwritten by this call.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out rowCount);
            List<BraveRel.Model.Shop_Category_mid> ls = DataTableToList(dt);
            // Models are appended to pd.Items in dt's row order.
            foreach(BraveRel.Model.Shop_Category_mid model in ls)
            {
                pd.Items.Add(model);
            }
            // RecordCount is taken from dal's count, not from Items.Count, so the two values are
            // kept separately.
            pd.RecordCount = rowCount;
            return pd;
        }
    } 
}
