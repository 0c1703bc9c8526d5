/*
 * Wraps a data-access object for floor detail drafts and turns the DataTable rows it returns into
 * model objects. Most methods pass their arguments straight to the one dal instance chosen at
 * construction. The transaction overloads hand a caller-owned SqlTransaction through unchanged.
 * The list, single-model and paged readers all feed their tables to DataTableToList, which maps
 * columns by name. Save chooses between Update and Add, and GetPageData pairs a paged table with
 * the count the data layer reports.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑SecondPageFloorDetailDraft
    /// </summary>
    public class SecondPageFloorDetailDraft
    {
        /// <summary>
        /// Set once by a constructor and readonly afterwards, so every data call on this object
        /// goes to the same data-access instance and database.
        /// </summary>
        private readonly BraveRel.DAL.SecondPageFloorDetailDraft dal;
        public SecondPageFloorDetailDraft()
        {
            // The parameterless form leaves the choice of database to the data-access class's own
            // default.
            dal=new BraveRel.DAL.SecondPageFloorDetailDraft();
        }

        /// <summary>
        /// 数据库类构造函数，可以选择不同的数据库
        /// </summary>
        /// <param name="dbName">数据库参数名称</param>
        public SecondPageFloorDetailDraft(string dbName)
        {
            // dbName goes to the data layer as is; which connection it selects is decided there.
            dal = new BraveRel.DAL.SecondPageFloorDetailDraft(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id)
        {
            // Checks by primary key only. Save uses this check only when it has no transaction.
            return dal.Exists(Id);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">查询条件，不包含where</param>
        public virtual bool Exists(string where)
        {
            // where is raw SQL text without the where keyword, so the caller must supply a
            // complete, valid condition.
            return dal.Exists(where);
        }
        /// <summary>
        /// 存在更新，不存在插入
        /// </summary>
        public virtual bool Save(BraveRel.Model.SecondPageFloorDetailDraft model)
        {
            return Save(model, null);
        }

        /// <summary>
        /// 存在更新（带事务），不存在插入
        /// </summary>
        public virtual bool Save(BraveRel.Model.SecondPageFloorDetailDraft model, SqlTransaction tran)
        {
            // Without tran the existence check chooses between Update and Add; with tran the
            // update runs inside it first and an insert follows when it matched no row. The
            // branch depends only on model.Id, so an Id with no matching row leads to an insert.
            if (tran != null)
                return Update(model, tran) || Add(model, tran);
            // Reached only when tran is null, so Exists runs without a transaction; for example,
            // with Id 5 and a stored row 5 the model is updated, and otherwise it is added.
            if (Exists(model.Id))
                return Update(model, tran);
            else
                return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloorDetailDraft model)
        {
            // Returns the success flag the data layer reports; no field of the model is checked
            // here.
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloorDetailDraft model, SqlTransaction tran)
        {
            // The caller owns the transaction and commits or rolls it back; this method only
            // passes it on.
            return dal.Add(model,tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloorDetailDraft model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloorDetailDraft model, SqlTransaction tran)
        {
            // The caller's transaction is forwarded unchanged, and Save depends on the flag this
            // returns.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">设置的属性sql语句(不用包含set关键字，示例：Name='demo',Description='demo1')</param>
        /// <param name="where">更新条件(不用包含where关键字)</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are SQL fragments as described in the parameter notes, for example
            // setAttSql "SortNumber=2" with where "FloorId=7".
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">设置的属性sql语句(不用包含set关键字，示例：Name='demo',Description='demo1')</param>
        /// <param name="where">更新条件(不用包含where关键字)</param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {

            // Deletes by primary key; the result is the data layer's flag, not a row count.
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string of keys passed through untouched; any splitting or formatting
            // happens in the data layer.
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where">删除条件（不包含where关键字）</param>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete and DeleteList, this returns the int the data layer reports instead of
            // a flag.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where">删除条件（不包含where关键字）</param>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SecondPageFloorDetailDraft GetModel(long Id)
        {
            // Loads by key through the data layer directly, without going through DataTableToList.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        public virtual BraveRel.Model.SecondPageFloorDetailDraft GetModel(string strWhere)
        {
            // Maps every row matching strWhere and keeps the first. Three matching rows yield the
            // first in table order, and zero rows yield null.
            var list = this.GetModelList(strWhere);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Returns the raw DataTable; callers that need models pass it to DataTableToList.
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames picks the returned columns. If it leaves out a column that DataTableToList
            // reads, mapping the result throws, because that method indexes columns by name.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetailDraft> GetModelList()
        {
            // Passes an empty condition, the same call GetAllList makes, then maps every row
            // returned.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetailDraft> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetailDraft> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }


        /// <summary>
        /// 获得数据列表（适合大数据的分页方法）
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetailDraft> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer and returned to the caller alongside the mapped
            // page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetailDraft> DataTableToList(DataTable dt)
        {
            // The list is created first, so a table with no rows gives an empty list rather than
            // null.
            List<BraveRel.Model.SecondPageFloorDetailDraft> modelList = new List<BraveRel.Model.SecondPageFloorDetailDraft>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SecondPageFloorDetailDraft model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SecondPageFloorDetailDraft();
                    // A DBNull cell turns into "" through ToString, so this check leaves Id at the
                    // model's default for a null column. Non-numeric text would make long.Parse
                    // throw a FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["FloorId"].ToString() != "")
                    {
                        model.FloorId = long.Parse(dt.Rows[n]["FloorId"].ToString());
                    }
                    // Text columns skip the empty check, so a null ItemId becomes the empty string
                    // and not null.
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    model.ImgUrl = dt.Rows[n]["ImgUrl"].ToString();
                    model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        // SortNumber text such as "12" becomes 12; a value outside the int range
                        // would make int.Parse throw an OverflowException.
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["Flag"].ToString() != "")
                    {
                        model.Flag = int.Parse(dt.Rows[n]["Flag"].ToString());
                    }
                    model.ImgText = dt.Rows[n]["ImgText"].ToString();
                    // One model is added per row, keeping the table's row order.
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
            // Equivalent to GetList with an empty condition; returns a table, not models.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // pageSize and pageIndex are forwarded as given; the data layer decides how the page
            // is cut.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName chooses the returned columns, and DataTableToList cannot map a page that
            // lacks any column it reads.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.SecondPageFloorDetailDraft> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // PageData holds the mapped rows in Items and the reported count in RecordCount.
            PageData<BraveRel.Model.SecondPageFloorDetailDraft> pageData = new PageData<BraveRel.Model.SecondPageFloorDetailDraft>();
            int counts = 0;
            // counts receives whatever the data layer reports through Counts, and that value ends
            // up in RecordCount separately from the number of Items.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.SecondPageFloorDetailDraft> entitys = DataTableToList(dt);
            foreach (var item in entitys)
            {
                // Models are copied one by one into the PageData's collection, in the order
                // DataTableToList produced them.
                pageData.Items.Add(item);
            }
            // Set after the copy, so RecordCount carries the reported count even when this page
            // has no rows.
            pageData.RecordCount = counts;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
