/*
 * Business-layer wrapper for order-package rows. It forwards each read and write to one data-layer
 * object and turns the DataTables that come back into model lists. Most writes come in pairs, one
 * plain and one taking a SqlTransaction, so callers can group several changes. Save chooses Update
 * or Add from an Exists check made on the same transaction. The list, single-model and paged-data
 * reads all pass their table through DataTableToList, so its column rules apply to each of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
	/// OrderPackageBLL
	/// </summary>
	public class OrderPackage
	{
        #region BasicMethod

        /// <summary>
        /// Assigned only in the constructors and used by every data method, so two instances differ
        /// only in the data-layer object they were built with.
        /// </summary>
        private readonly BraveRel.DAL.OrderPackage dal;

        public OrderPackage()
		{
            dal = new BraveRel.DAL.OrderPackage();
		}
        public OrderPackage(string dbName)
        {
            // dbName goes to the data layer unchanged, and this class never reads it.
            dal = new BraveRel.DAL.OrderPackage(dbName);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is optional. The one-argument Save reaches here with null, so that check runs
			// outside any transaction.
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存一条数据（存在则更新）
        /// </summary>
        public virtual bool Save(BraveRel.Model.OrderPackage model)
        {
            // Null sends the existence check and the Update or Add that follows all without a
            // transaction.
            return Save(model,null);
        }
        public virtual bool Save(BraveRel.Model.OrderPackage model, SqlTransaction tran)
        {
            // Insert-or-update keyed only on model.Id. The existence check is given tran too, so it
            // sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Add gets the same tran as the check above, so inside a transaction the check and
                // the insert are enlisted together.
                return Add(model,tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderPackage model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.OrderPackage model ,SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderPackage model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.OrderPackage model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where pass through as text, so their syntax is whatever the data layer
            // expects. The bool result is the one the data layer reports.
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
            // ids is forwarded as a single string, and the data layer decides how it is split or
            // matched.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int, while Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.OrderPackage GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        public virtual BraveRel.Model.OrderPackage GetModel(string strWhere)
        {
            // Converts every row matching strWhere before keeping the first, so a broad condition
            // still loads all matches. It returns null when nothing matches, and the first row
            // follows the order of the data layer's result.
            var list = GetModelList(strWhere);
            if (list.Count > 0)
                return list[0];
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.OrderPackage> GetModelList()
        {
            // An empty condition string asks for the unfiltered list, the same value GetAllList
            // passes.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderPackage> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderPackage> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads each model column by name. If the table returned for fileNames
            // lacks one of them, the DataRow indexer throws ArgumentException and no list is
            // returned.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderPackage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Builds one model per row, in row order, and returns an empty list rather than null when
        /// there are no rows; dt itself must not be null. A typed field is parsed only when its
        /// text is non-empty. A database NULL arrives as DBNull, whose ToString is empty, so that
        /// property keeps the model's default. A non-empty value that fails to parse throws and
        /// discards the whole conversion.
        /// </summary>
        public virtual List<BraveRel.Model.OrderPackage> DataTableToList(System.Data.DataTable dt)
        {
            List<BraveRel.Model.OrderPackage> modelList = new List<BraveRel.Model.OrderPackage>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderPackage model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderPackage();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Example: a stored Id of 42 becomes the text "42" and then 42L.
                        // long.Parse, int.Parse and DateTime.Parse all use the current culture.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["PackageKey"].ToString() != "")
                    {
                        model.PackageKey = long.Parse(dt.Rows[n]["PackageKey"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        // new Guid accepts the hyphenated text a uniqueidentifier column gives
                        // through ToString.
                        model.RoomId = new Guid(dt.Rows[n]["RoomId"].ToString());
                    }
                    // String columns skip the empty check, so a NULL Remark becomes an empty
                    // string rather than null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Updater = dt.Rows[n]["Updater"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" gives true, and any other non-empty text
                        // gives false. Example: a bit column yields a bool whose ToString is
                        // "True", lowered to "true", so true; a stored 0 gives "0", so false.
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Calls this class's virtual GetList rather than the data layer, so an override of
            // GetList(string) also changes this result.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The table comes back without model conversion, so it does not have to hold every
            // model column.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.OrderPackage> GetPageData(string strWhere, string orderBy,int pageSize,int pageIndex)
        {
            // Runs the paged GetList overload above and copies each converted model into Items.
            // RecordCount is set from Counts as the data layer reports it, not from the number of
            // items copied. Items is used without being assigned here, so PageData's constructor
            // must already have created it.
            PageData<BraveRel.Model.OrderPackage> pagedata = new PageData<BraveRel.Model.OrderPackage>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.OrderPackage item in DataTableToList(dt))
            {
                pagedata.Items.Add(item);
            }
            pagedata.RecordCount = Counts;
            return pagedata;
        }
        #endregion
    }
}
