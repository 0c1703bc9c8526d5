/*
 * Business-layer wrapper for competing-goods specification records keyed by long. Each method
 * delegates to one private data-layer CompetingGoodsSpec that the constructor builds, and most
 * methods have an overload that takes an optional SqlTransaction. Save chooses between update and
 * insert from an Exists check on the model's Id. List queries map DataTables into models through
 * DataTableToList, which tolerates a null table and skips NULL columns, and GetPageData packs the
 * mapped rows plus the total count into a PageData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// CompetingGoodsSpec
    /// </summary>
    public class CompetingGoodsSpec
    {
        /// <summary>
        /// The data-access object chosen by the constructor; readonly, so it never changes for this
        /// instance.
        /// </summary>
        private readonly BraveRel.DAL.CompetingGoodsSpec dal = null;
        public CompetingGoodsSpec()
        {
            dal = new BraveRel.DAL.CompetingGoodsSpec();
        }
        /// <summary>
        /// dbName goes straight to the data layer, which decides what it selects.
        /// </summary>
        public CompetingGoodsSpec(string dbName)
        {
            dal = new BraveRel.DAL.CompetingGoodsSpec(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null, so Save can pass its own transaction or none through the same
            // call.
            return dal.Exists(Id, tran);
        }

        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }


        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.CompetingGoodsSpec model)
        {
            return Save(model, null);
        }
        /// <summary>
        /// Upserts on model.Id: if Id 7 exists, the model is updated in place; otherwise it is
        /// inserted. Both steps use tran, so a check inside a transaction sees that transaction's
        /// earlier inserts.
        /// </summary>
        public virtual bool Save(BraveRel.Model.CompetingGoodsSpec model, SqlTransaction tran)
        {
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
        public virtual bool Add(BraveRel.Model.CompetingGoodsSpec model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.CompetingGoodsSpec model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CompetingGoodsSpec model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.CompetingGoodsSpec model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// Bulk update from two SQL fragments passed unchanged; the result is the data layer's
        /// bool.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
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
        public virtual bool Delete(long Id, SqlTransaction tran)
        {

            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Deletes several keys given as one string, whose format the data layer defines.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// Returns the number the data layer reports, rather than a bool.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.CompetingGoodsSpec GetModel(long Id)
        {

            return dal.GetModel(Id);
        }

        /// <summary>
        /// Keeps the first model from the filtered list, or returns null when the list is empty.
        /// </summary>
        public virtual BraveRel.Model.CompetingGoodsSpec GetModel(string strWhere)
        {
            List<BraveRel.Model.CompetingGoodsSpec> models = GetModelList(strWhere);

            if (models.Count > 0)
                return models[0];
            else
                return null;

        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// fileNames selects columns; a DataTable with fewer columns is fine here, but not for the
        /// model-list overload.
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpec> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.CompetingGoodsSpec> GetModelList(string strWhere)
        {
            // A null table is allowed here, because DataTableToList returns an empty list for it.
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">查询条件，可以为空</param>
        public virtual List<BraveRel.Model.CompetingGoodsSpec> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The selected columns must cover every name DataTableToList reads, or the row indexer
            // throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总数，返回值</param>
        public virtual List<BraveRel.Model.CompetingGoodsSpec> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer fills Counts with the total; only the returned page is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpec> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.CompetingGoodsSpec> modelList = new List<BraveRel.Model.CompetingGoodsSpec>();
            // Returning early on null keeps every caller, including GetPageData, free of a null
            // check.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.CompetingGoodsSpec model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.CompetingGoodsSpec();
                    // DBNull converts to empty text, so a NULL Id leaves the property at the new
                    // model's starting value.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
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
                    // Name is copied unguarded, so NULL becomes an empty string.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["Parent"].ToString() != "")
                    {
                        model.Parent = long.Parse(dt.Rows[n]["Parent"].ToString());
                    }
                    if (dt.Rows[n]["LevelNum"].ToString() != "")
                    {
                        // int.Parse throws on non-numeric or out-of-range text, which aborts the
                        // whole list.
                        model.LevelNum = int.Parse(dt.Rows[n]["LevelNum"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["IsAgency"].ToString() != "")
                    {
                        // A bit column converts to True or False, hence the lower-cased compare; 1
                        // covers numeric storage, and anything else non-empty gives false.
                        if ((dt.Rows[n]["IsAgency"].ToString() == "1") || (dt.Rows[n]["IsAgency"].ToString().ToLower() == "true"))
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
                        // Release follows the same rule as IsAgency: 1 or true sets it, and other
                        // non-empty text clears it.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        // CategoryId is parsed as long; NULL leaves it at the model's starting
                        // value.
                        model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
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
            // Returns the unconverted table for the empty condition.
            return GetList("");
        }

        #endregion  BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Pairs the paged query with DataTableToList. Items receives the page's models and
        /// RecordCount the total, so a total of 23 at pageSize 10 lets a caller show 3 pages.
        /// </summary>
        public virtual PageData<BraveRel.Model.CompetingGoodsSpec> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CompetingGoodsSpec> pageData = new PageData<Model.CompetingGoodsSpec>();
            int totalCount = 0;
            // A virtual call, so an overriding GetList also changes the page data.
            System.Data.DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);

            foreach (BraveRel.Model.CompetingGoodsSpec model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            pageData.RecordCount = totalCount;

            return pageData;
        }

        #endregion  ExtensionMethod
    }
}
