/*
 * Forwards to a data-access object for category records identified by a single long Id, adding
 * little logic of its own. Reads, writes and deletes each have a plain form and, for most, a form
 * that runs on a caller's SqlTransaction. Save uses Exists on the model's Id to choose between
 * Update and Add, with the same transaction for the check and the write. Rows returned as
 * DataTable are mapped to models by DataTableToList, which parses Id, ManuCategoryId, CustomerId,
 * OrderIndex and Release. The single-model, list and paged queries all reuse that mapping.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// MultiLevelProductCategory
    /// </summary>
    public class MultiLevelProductCategory
    {
    	/// <summary>
    	/// Assigned only in the constructors and readonly afterwards, so all calls on one instance
    	/// share this data-access object.
    	/// </summary>
    	readonly BraveRel.DAL.MultiLevelProductCategory dal;
        
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MultiLevelProductCategory() {
    		// Uses the data layer's parameterless constructor; the connection choice is made
    		// there.
    		dal = new BraveRel.DAL.MultiLevelProductCategory();
        }
        
        public MultiLevelProductCategory(string dbName){
			// dbName is passed through untouched to the data-access constructor.
			dal = new BraveRel.DAL.MultiLevelProductCategory(dbName);
        }

        #region  基类方法

        #region 是否存在函数

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // A null tran, the default, makes the check run outside any transaction.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 按条件查询记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        #endregion

        #region 保存

        public virtual bool Save(BraveRel.Model.MultiLevelProductCategory model)
        {
            // With null here, Exists, Update and Add all run without a transaction.
            return Save(model, null);
        }

        public virtual bool Save(BraveRel.Model.MultiLevelProductCategory model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                // The returned flag is the data layer's result for updating the row with this Id.
                return Update(model, tran);
            }
            else
            {
                // Runs only when Exists reported no row with model.Id, so a new row is inserted.
                return Add(model, tran);
            }
        }
        #endregion

        #region  增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.MultiLevelProductCategory model)
        {
            // Inserts directly; calling this for an Id that already exists skips the check Save
            // makes.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.MultiLevelProductCategory model, SqlTransaction tran)
        {
            // Runs the insert on the caller's transaction, so it commits or rolls back with the
            // rest of that work.
            return dal.Add(model,tran);
        }
        #endregion

        #region  更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Update(BraveRel.Model.MultiLevelProductCategory model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Update(BraveRel.Model.MultiLevelProductCategory model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
        /// <summary>
        /// 执行更新语句
        /// </summary>
        /// <param name="setAttSql">更新的属性语句</param>
        /// <param name="where">where语句</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the data layer exactly as given.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 执行更新语句
        /// </summary>
        /// <param name="setAttSql">更新的属性语句</param>
        /// <param name="where">where语句</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        #endregion

        #region  删除
        /// <summary>
        /// 删除
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Removes the single record with this Id through the data layer.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">Id集合，如“1,2,3”</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            // The comma-separated id string is passed whole; the data layer splits and matches it.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">Id集合，如“1,2,3”</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 执行删除语句
        /// </summary>
        /// <param name="where">删除条件</param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns an int from the data layer rather than the bool the other deletes give.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 执行删除语句
        /// </summary>
        /// <param name="where">where语句</param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion

        #region  获取数据对象
        /// <summary>
        /// 取得BraveRel.Model.MultiLevelProductCategory对象
        /// </summary>
        public virtual BraveRel.Model.MultiLevelProductCategory GetModel(long Id)
        {
            // Fetches by Id straight from the data layer, not through DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MultiLevelProductCategory GetModel(string strWhere)
        {
            // Converts every matching row and then keeps only models[0], so with several matches
            // the pick depends on the data layer's row order.
            List<BraveRel.Model.MultiLevelProductCategory> models=GetModelList(strWhere);
            if (models.Count>0)
            {
                return models[0];
            }
            else
            {
                // Returning null means no row matched strWhere.
                return null;
            }
        }
        #endregion

        #region  获取数据列表
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelProductCategory> GetModelList()
        {
            // Uses the same empty condition as GetAllList and converts all returned rows.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelProductCategory> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelProductCategory> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList indexes Id, ManuCategoryId, CustomerId, OrderIndex and Release by
            // name, so fileNames must include all five or conversion throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelProductCategory> GetModelList(string strWhere,string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // Counts comes from the data layer and is returned to the caller as is.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts); 
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据列表转成List
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelProductCategory> DataTableToList(DataTable dt)
        {
            // Starting with an empty list means a table with zero rows returns an empty list,
            // never null.
            List<BraveRel.Model.MultiLevelProductCategory> modelList = new List<BraveRel.Model.MultiLevelProductCategory>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MultiLevelProductCategory model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MultiLevelProductCategory();
                                                             // DBNull converts to an empty string, so NULL
                                                             // columns are skipped and leave the model's default
                                                             // value.
                                                             if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws on text that is not a whole number or lies outside the
                        // range of long.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManuCategoryId"].ToString() != "")
                    {
                        model.ManuCategoryId = long.Parse(dt.Rows[n]["ManuCategoryId"].ToString());
                    }
                                                             if (dt.Rows[n]["CustomerId"].ToString() != "")
                        {
                        // Guid.Parse throws a FormatException on text that is not a GUID.
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // OrderIndex uses int.Parse, so a stored value above int.MaxValue, e.g.
                        // 3000000000, throws an OverflowException here.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any casing sets Release; every other non-empty text,
                        // such as "0" or "False", clears it.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // One model is added per row, in the table's order.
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
            // Calls the virtual GetList(string) of this class, so overriding that method also
            // changes GetAllList.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // The paging arguments are forwarded unchanged and the total comes back through
            // Counts.
            return dal.GetList(strWhere,orderBy,pageSize,pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取某些列数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            return dal.GetList(fldName ,strWhere,orderBy,pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Combines one page of models with the total count the data layer reports.
        /// </summary>
        public virtual PageData<BraveRel.Model.MultiLevelProductCategory> GetPageData(string strWhere,string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.MultiLevelProductCategory> pagedata = new PageData<BraveRel.Model.MultiLevelProductCategory>();
            
            int rcount = 0;
            // The virtual paging GetList is used here, so a subclass override of it affects this
            // method too.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out rcount);
            foreach (BraveRel.Model.MultiLevelProductCategory m in DataTableToList(dt))
            {
                pagedata.Items.Add(m);
            }
            // RecordCount holds the data layer's count, which can differ from the number of Items
            // on this page.
            pagedata.RecordCount = rcount;
            return pagedata;
        }

        #endregion

        #endregion

    }
}
