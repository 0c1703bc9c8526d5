/*
 * Business-layer access to shop records, sending every operation to a single DAL object fixed at
 * construction. Save upserts by Id, checking Exists first when there is no transaction and trying
 * Update then Add inside one. DataTableToList turns query rows into models, turning blank cells
 * into defaults or empty strings; it also accepts a null table. The list, single-model and paging
 * reads all pass through it.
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
    /// WXSmallShopInfo
    /// </summary>
    public class WXSmallShopInfo
    {
        /// <summary>
        /// The class's only state. It is assigned by the constructor and shared by every method, so
        /// one instance always talks to one DAL object.
        /// </summary>
        private readonly BraveRel.DAL.WXSmallShopInfo dal = null;
        public WXSmallShopInfo()
        {
            dal = new BraveRel.DAL.WXSmallShopInfo();
        }
        public WXSmallShopInfo(string dbName)
        {
            // dbName is passed on unchanged to the DAL.
            dal = new BraveRel.DAL.WXSmallShopInfo(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id)
        {
            // Has no transaction parameter, so Save calls it only when tran is null.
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
        public virtual bool Save(BraveRel.Model.WXSmallShopInfo model)
        {
            // Null tran selects the Exists-then-write path of the overload below.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据，存在则更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallShopInfo model, SqlTransaction tran)
        {
            // Upsert by Id. Without tran, Exists decides; with tran, the update runs first in the
            // transaction and the insert follows only when no row was updated.
            if (tran == null)
                return Exists(model.Id) ? Update(model, tran) : Add(model, tran);
            // Because of ||, Add runs only when Update returns false; the result is false only if
            // both return false.
            return Update(model, tran) || Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXSmallShopInfo model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXSmallShopInfo model, SqlTransaction tran)
        {
            // Adds without checking the Id; a duplicate is for the DAL and the database to reject
            // or accept.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXSmallShopInfo model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXSmallShopInfo model, SqlTransaction tran)
        {
            // Its false result is what lets Save's transaction path fall through to Add.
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
            // The SET text and the filter both go to the DAL unchanged.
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
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids is one string; how it lists keys is set by the DAL.
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns an int, unlike the bool of Delete and DeleteList.
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXSmallShopInfo GetModel(long Id)
        {
            // Reads through the DAL's GetModel, not DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXSmallShopInfo GetModel(string strWhere)
        {
            // Every matching row is loaded but only the first is returned; no rows gives null.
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
        public virtual List<BraveRel.Model.WXSmallShopInfo> GetModelList()
        {
            // Sends an empty where string; the DAL decides what that selects.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallShopInfo> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallShopInfo> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallShopInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL; the list carries just the page asked for.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Creates one model per row by column name. A missing column makes the DataRow indexer
        /// throw. An empty or DBNull cell leaves Id, SortNumber, CreateTime and the Guid properties
        /// at their defaults and gives text properties an empty string. Bad text such as SortNumber
        /// "first" throws and ends the whole conversion.
        /// </summary>
        public virtual List<BraveRel.Model.WXSmallShopInfo> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.WXSmallShopInfo> modelList = new List<BraveRel.Model.WXSmallShopInfo>();
            // A null table returns the list created above, still empty.
            if (dt == null)
                return modelList;
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WXSmallShopInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WXSmallShopInfo();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Example: "7" becomes 7; an empty Id keeps the model's default.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    model.Phone = dt.Rows[n]["Phone"].ToString();
                    model.Linkman = dt.Rows[n]["Linkman"].ToString();
                    model.Other = dt.Rows[n]["Other"].ToString();
                    model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed with the current culture, so the stored format must match it.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        // Guid.Parse throws a FormatException on text that is not a GUID.
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    model.ShopName = dt.Rows[n]["ShopName"].ToString();
                    model.ShopAddress = dt.Rows[n]["ShopAddress"].ToString();
                    // Longitude and Latitude are kept as text, so their format is not checked
                    // here.
                    model.Longitude = dt.Rows[n]["Longitude"].ToString();
                    model.Latitude = dt.Rows[n]["Latitude"].ToString();
                    model.BusinessHours = dt.Rows[n]["BusinessHours"].ToString();
                    // The list follows the table's row order.
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        public virtual DataTable GetAllList()
        {
            // Same empty-where query as GetModelList(), left as a DataTable.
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
        public virtual PageData<BraveRel.Model.WXSmallShopInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.WXSmallShopInfo>();
            Int32 recordCount = 0;
            var dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            // The same mapping is used here as in the list reads.
            var models = DataTableToList(dt);
            foreach (var item in models)
            {
                pageData.Items.Add(item);
            }
            // RecordCount is the out value from the paged query, not the number of items added.
            pageData.RecordCount = recordCount;
            return pageData;
        }
        #endregion
    }
}
