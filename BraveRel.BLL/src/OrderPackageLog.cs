/*
 * Business-layer wrapper for order-package log rows. It delegates each operation to one data-layer
 * object, mostly as pairs of overloads with and without a SqlTransaction. Save checks Exists on
 * the caller's transaction before choosing Update or Add. Reads return either the raw DataTable or
 * model lists built by DataTableToList, which the single-model, list and paged-data methods all
 * share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
	/// OrderPackageLogBLL
	/// </summary>
	public class OrderPackageLog
	{
        #region BasicMethod

        /// <summary>
        /// Set once by a constructor and shared by every data method; the class keeps no other
        /// state.
        /// </summary>
        private readonly BraveRel.DAL.OrderPackageLog dal;

        public OrderPackageLog()
		{
            dal = new BraveRel.DAL.OrderPackageLog();
		}
        public OrderPackageLog(string dbName)
        {
            // dbName is passed through untouched; its meaning is decided in the data layer.
            dal = new BraveRel.DAL.OrderPackageLog(dbName);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Optional tran: Save(model) arrives here with null, so that path checks existence
			// without a transaction.
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存一条数据（存在则更新）
        /// </summary>
        public virtual bool Save(BraveRel.Model.OrderPackageLog model)
        {
            // Null means the existence check and the chosen write both run outside any
            // transaction.
            return Save(model,null);
        }
        public virtual bool Save(BraveRel.Model.OrderPackageLog model, SqlTransaction tran)
        {
            // The row's Id decides between Update and Add. The existence check is given tran too,
            // so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // The insert uses the same tran as the check, so both belong to one transaction
                // when one is given.
                return Add(model,tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderPackageLog model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.OrderPackageLog model ,SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderPackageLog model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.OrderPackageLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded as raw text, so their syntax follows the data
            // layer. The bool result is that layer's own.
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
            // The ids string is handed over as is; the data layer decides its format.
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
            // Reports an int from the data layer, unlike the bool returned by Delete and
            // DeleteList.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.OrderPackageLog GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        public virtual BraveRel.Model.OrderPackageLog GetModel(string strWhere)
        {
            // Every matching row is converted before the first is kept, and null is returned when
            // none match. Which row counts as first depends on the data layer's result order.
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
        public virtual List<BraveRel.Model.OrderPackageLog> GetModelList()
        {
            // An empty condition string selects the unfiltered list, as GetAllList does.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderPackageLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderPackageLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads each column by name. If the table for fileNames lacks one, the
            // DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderPackageLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Produces one model per row, in order, and returns an empty list, not null, for a table
        /// without rows; dt must not be null. DBNull turns into empty text through ToString, so a
        /// numeric or date field is parsed only when its text is non-empty and otherwise keeps the
        /// model's default. Any non-empty value that fails to parse throws and the whole list is
        /// lost.
        /// </summary>
        public virtual List<BraveRel.Model.OrderPackageLog> DataTableToList(System.Data.DataTable dt)
        {
            List<BraveRel.Model.OrderPackageLog> modelList = new List<BraveRel.Model.OrderPackageLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderPackageLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderPackageLog();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["ConnectOrderId"].ToString() != "")
                    {
                        // Example: a ConnectOrderId stored as 1001 reads as "1001" and parses to
                        // 1001L. A NULL ConnectOrderId leaves the model's default in place.
                        model.ConnectOrderId = long.Parse(dt.Rows[n]["ConnectOrderId"].ToString());
                    }
                    if (dt.Rows[n]["BillType"].ToString() != "")
                    {
                        model.BillType = int.Parse(dt.Rows[n]["BillType"].ToString());
                    }
                    if (dt.Rows[n]["OpType"].ToString() != "")
                    {
                        model.OpType = int.Parse(dt.Rows[n]["OpType"].ToString());
                    }
                    // Text columns are copied without the empty check, so NULL becomes "" rather
                    // than null.
                    model.OpTypeName = dt.Rows[n]["OpTypeName"].ToString();
                    model.Message = dt.Rows[n]["Message"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsing the ToString text uses the current culture on both sides of the
                        // round trip.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["CreaterType"].ToString() != "")
                    {
                        model.CreaterType = int.Parse(dt.Rows[n]["CreaterType"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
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
            // Routed through the virtual GetList(string), so an override of it also changes this
            // result.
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
            // Returns the table as is, so the columns chosen by fldName need not match the model.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.OrderPackageLog> GetPageData(string strWhere, string orderBy,int pageSize,int pageIndex)
        {
            // Builds the page from the paged GetList overload above, copying each converted model
            // into Items. RecordCount comes from Counts as the data layer reports it, not from the
            // item count. Items must already exist after PageData is constructed, because it is
            // used here without being assigned.
            PageData<BraveRel.Model.OrderPackageLog> pagedata = new PageData<BraveRel.Model.OrderPackageLog>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.OrderPackageLog item in DataTableToList(dt))
            {
                pagedata.Items.Add(item);
            }
            pagedata.RecordCount = Counts;
            return pagedata;
        }
        #endregion
    }
}
