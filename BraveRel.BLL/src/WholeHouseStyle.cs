/*
 * Handles WholeHouseStyle records by forwarding create, read, update, delete and paging calls to
 * one data-access object fixed at construction. Write methods exist with and without a
 * SqlTransaction, and Save calls Exists to decide whether a model goes to Update or Add. Rows that
 * come back as models are converted in DataTableToList, which reads named columns and parses the
 * non-text ones; GetModel(string), GetModelList and GetPageData all use it. GetPageData adds the
 * total reported by the paged query. Members are virtual and call each other through virtual
 * dispatch, so one override can change several results.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    //WholeHouseStyle
    public class WholeHouseStyle
    {
        /// <summary>
        /// Set once in a constructor and readonly afterwards; all database work for the instance
        /// goes through it.
        /// </summary>
        private readonly BraveRel.DAL.WholeHouseStyle dal;
        /// <summary>
        /// The default data-access constructor decides which database is used.
        /// </summary>
        public WholeHouseStyle()
        {
            this.dal = new BraveRel.DAL.WholeHouseStyle();
        }

        /// <summary>
        /// Forwards dbName as it is; nothing here checks it.
        /// </summary>
        public WholeHouseStyle(string dbName)
        {
            this.dal = new BraveRel.DAL.WholeHouseStyle(dbName);
        }


        #region  基本方法

        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // With tran omitted, null is forwarded, as Save(model) relies on.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在带条件的数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // The where text goes to the data-access layer unchanged.
            return dal.Exists(where);
        }

        /// <summary>
	    /// 保存：当数据库存在则更新，不存在则新增[建议使用Save方法进行新增修改数据]
	    /// </summary>
	    public virtual bool Save(BraveRel.Model.WholeHouseStyle model)
        {
            // Forwards null as the transaction, so neither step of Save receives one from this
            // layer.
            return Save(model, null);
        }
        /// <summary>
        /// 保存：当数据库存在则更新，不存在则新增[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Save(BraveRel.Model.WholeHouseStyle model, SqlTransaction tran)
        {
            // Chooses Update or Add only by whether model.Id is found. Exists runs in the
            // transaction too, and overriding any of these virtual methods changes the outcome.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Chosen when model.Id matches no row, including an unset 0 if no row has that Id;
                // a null model throws when its Id is read.
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseStyle model)
        {
            // Save never calls this overload, because it always passes a transaction argument,
            // even when it is null.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseStyle model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseStyle model)
        {
            // Save's update branch goes through the transaction overload instead.
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseStyle model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings pass through as raw text, with no checks here.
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
            // ids is forwarded as a single string without parsing.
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
            // Returns the int from the data-access call, not a bool as Delete does.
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
        public virtual BraveRel.Model.WholeHouseStyle GetModel(long Id)
        {
            // Reads straight from the data-access layer, so DataTableToList overrides have no
            // effect on this result.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据where语句获取一个实体
        /// </summary>
        public virtual BraveRel.Model.WholeHouseStyle GetModel(string strWhere)
        {
            // The virtual GetModelList converts every match and only the first is returned; with
            // no orderBy, which row that is depends on the query's returned order.
            List<BraveRel.Model.WholeHouseStyle> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // Returns null when nothing matches.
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
        public virtual List<BraveRel.Model.WholeHouseStyle> GetModelList()
        {
            // Skips the virtual GetList(string) and calls dal.GetList directly, so an override of
            // GetList leaves this method unchanged.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseStyle> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseStyle> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseStyle> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the data-access call unchanged; the rows are then converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }


        /// <summary>
        ///  DataTable转换成实体
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseStyle> DataTableToList(DataTable dt)
        {
            // dt may not be null, since Rows is read at once; no rows give an empty list.
            List<BraveRel.Model.WholeHouseStyle> modelList = new List<BraveRel.Model.WholeHouseStyle>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WholeHouseStyle model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WholeHouseStyle();
                    // A NULL cell prints as "" and keeps the default value; non-numeric text
                    // throws FormatException, and a missing column throws ArgumentException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Name is copied without the empty check, so NULL becomes "".
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // OrderIndex must fit int.Parse; for example, 2147483648 throws
                        // OverflowException.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" sets true, as a bit column printed "True"
                        // does; "0", "False" and other non-empty text give false, and empty text
                        // leaves the default.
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
                        // Round-tripping through current-culture ToString and DateTime.Parse drops
                        // sub-second parts.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
            // Calls the virtual GetList(string), so an override changes this method but not
            // GetModelList().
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
            // fldName is passed on unchanged; this layer gives it no meaning.
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex,out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.WholeHouseStyle> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Uses the virtual paged GetList and DataTableToList, so overrides of either change
            // the page.
            BraveRel.Model.PageData<BraveRel.Model.WholeHouseStyle> pageData = new PageData<BraveRel.Model.WholeHouseStyle>();
            // Overwritten through the out argument before it is read.
            int counts = 0;
            DataTable ds = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            List<BraveRel.Model.WholeHouseStyle> list = this.DataTableToList(ds);
            foreach (var model in list)
            {
                pageData.Items.Add(model);
            }
            // RecordCount is Counts, not Items.Count; for example, Counts 8 with 8 rows returned
            // gives RecordCount 8 and eight Items.
            pageData.RecordCount = counts;

            return pageData;
        }
        #endregion  基本方法
    }
}
