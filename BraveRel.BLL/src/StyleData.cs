/*
 * Business-layer wrapper around one BraveRel.DAL.StyleData object for records keyed by a long Id,
 * each holding a Name, an int OrderIndex and two boolean flags, IsAgency and Release. Calls pass
 * through to the DAL with their arguments unchanged. Save checks Exists and then runs Update or
 * Add through one caller-supplied transaction. DataTableToList maps each row to a model, skipping
 * NULL columns and reading both flags from numeric or boolean text. The single-model, list and
 * paged readers all depend on that conversion.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 款式表
    /// </summary>
    public class StyleData
    {
        #region 构造方法
        /// <summary>
        /// The one DAL object, set by the constructor and used by every member.
        /// </summary>
        private readonly BraveRel.DAL.StyleData dal;
        public StyleData()
        {
            dal = new BraveRel.DAL.StyleData();
        }
        public StyleData(string dbName)
        {
            // dbName is only passed on to the DAL constructor.
            dal = new BraveRel.DAL.StyleData(dbName);
        }
        #endregion

        #region  成员方法
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // The optional tran lets Save's check run in the same transaction as its write.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where goes to the DAL as raw text.
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.StyleData model)
        {
            // Forwards null as the transaction for the check and the write.
            return Save(model, null);
        }
        /// <summary>
        /// 带事务保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.StyleData model, SqlTransaction tran)
        {
            // With model.Id 12 and a stored row 12 the record is updated; with no row 12 it is
            // inserted. The result is whatever Update or Add returns, and both steps share tran.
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
        /// 新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.StyleData model)
        {
            // No transaction is used; the DAL decides how the insert runs.
            return dal.Add(model);
        }
        /// <summary>
        /// 带事务新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.StyleData model, SqlTransaction tran)
        {
            // Joins the caller's transaction without committing it.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.StyleData model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 带事务修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.StyleData model, SqlTransaction tran)
        {
            // Updates the row for model.Id through tran and returns the DAL's bool.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 通过SQL语句更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 带事务，通过SQL语句更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // The SET text and filter are passed unchanged, so the caller controls their content.
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 根据Id删除记录
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 根据Id和上下文删除记录
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Deletes by long key through the caller's transaction.
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string in whatever format the DAL splits.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 带事务批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据where条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 带事务根据where条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the DAL's int rather than a bool.
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个实体
        /// </summary>
        public virtual BraveRel.Model.StyleData GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
		/// 得到一个实体
		/// </summary>
		public virtual BraveRel.Model.StyleData GetModel(string strWhere)
        {
            // Converts all matches, then keeps one.
            List<BraveRel.Model.StyleData> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                // With no ordering passed, the first row the DAL returns is chosen.
                return ls[0];
            }
            // null means no row matched.
            return null;
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Raw DataTable shaped by top, fileNames and orderBy.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StyleData> GetModelList()
        {
            // Same as GetModelList(string) with an empty filter.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StyleData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StyleData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页查询列表
        /// </summary>
        public virtual List<BraveRel.Model.StyleData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is the DAL's total, while the list holds only this page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public virtual List<BraveRel.Model.StyleData> DataTableToList(DataTable dt)
        {
            // An empty table gives this empty list, and a null dt throws NullReferenceException.
            List<BraveRel.Model.StyleData> modelList = new List<BraveRel.Model.StyleData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.StyleData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StyleData();
                    // DBNull.ToString returns an empty string, so NULL columns leave the model's
                    // defaults. Text that is not a whole number makes long.Parse throw
                    // FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws on non-empty text that is not a GUID.
                        model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }

                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Name is copied as text, so NULL becomes "".
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // OrderIndex must be integer text; a NULL leaves the default.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["IsAgency"].ToString() != "")
                    {
                        // Both numeric and boolean columns work. A value of 1 gives "1", and a bit
                        // true gives "True", which lowers to "true"; either sets true. "0",
                        // "False" or any other non-empty text sets false, and NULL leaves the
                        // default.
                        if (dt.Rows[n]["IsAgency"].ToString() == "1" || dt.Rows[n]["IsAgency"].ToString().ToLower() == "true")
                        {
                            model.IsAgency = true;
                        }
                        else
                        {
                            model.IsAgency = false;
                        }
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release is read by the same rule as IsAgency.
                        if (dt.Rows[n]["Release"].ToString() == "1" || dt.Rows[n]["Release"].ToString().ToLower() == "true")
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    // One model is added per row, in table order.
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
            // Forwards an empty filter to GetList(string).
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy,int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy,pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="fldName">字段名称</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">返回总行数</param>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName chooses the columns. DataTableToList needs Id, ManufacturersId, CustomerId,
            // Name, OrderIndex, IsAgency and Release if the table is converted later.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页的数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="pageIndex">页码</param>
        public virtual PageData<BraveRel.Model.StyleData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.StyleData> pageData = new PageData<BraveRel.Model.StyleData>();
            int iCount = 0;
            // Uses the virtual paged GetList, so an override there also changes this page.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out iCount);

            foreach (BraveRel.Model.StyleData model in DataTableToList(dt))
            {
                // Items gets the converted rows in DAL order.
                pageData.Items.Add(model);
            }
            // RecordCount is the total from Counts and can be larger than Items.Count on any page.
            pageData.RecordCount = iCount;

            return pageData;
        }
        #endregion  成员方法
    }
}
