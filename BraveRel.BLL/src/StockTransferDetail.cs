/*
 * Business-layer wrapper around one BraveRel.DAL.StockTransferDetail object for detail rows keyed
 * by a Guid Id, each carrying a long StockTransferId, a long ProductId and a decimal Qty. Reads,
 * deletes and SQL-fragment updates are forwarded unchanged. Readers convert the DAL's DataTable
 * through DataTableToList, which fills one model per row and leaves NULL columns at their
 * defaults. Save here does not call Exists: it tries Update first and falls back to Add on the
 * same transaction. Transactions come from the caller and are not committed or rolled back in this
 * class.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 调拨单表-商品明细表
    /// </summary>
    public class StockTransferDetail
    {
        #region 构造方法
        /// <summary>
        /// The single DAL instance, set once by a constructor and used by every member that touches
        /// the database.
        /// </summary>
        private readonly BraveRel.DAL.StockTransferDetail dal;
        public StockTransferDetail()
        {
            dal = new BraveRel.DAL.StockTransferDetail();
        }
        public StockTransferDetail(string dbName)
        {
            // dbName is only handed to the DAL constructor.
            dal = new BraveRel.DAL.StockTransferDetail(dbName);
        }
        #endregion

        #region  成员方法
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(Guid Id)
        {
            // Unlike the StockTransfer wrapper, this check takes no transaction, and Save below
            // does not use it.
            return dal.Exists(Id);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is sent to the DAL as raw text.
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockTransferDetail model)
        {
            // Passes null as the transaction to the two-argument Save, so both Update and a
            // possible Add receive null.
            return Save(model, null);
        }
        /// <summary>
        /// 带事务保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockTransferDetail model, SqlTransaction tran)
        {
            // Update or insert is chosen only by whether a row with this Guid Id exists, so the
            // model must carry its Id before Save is called. The update runs first on the same
            // transaction, and an insert follows when no row was changed.
            if (Update(model, tran))
            {
                // A true result from Update ends Save at once, so no insert is attempted.
                return true;
            }
            else
            {
                // Any false from Update leads to this Add on the same transaction, and Add's
                // result becomes Save's result.
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockTransferDetail model)
        {
            // Insert without a transaction; the model's Id must already hold the Guid to store,
            // since nothing here assigns one.
            return dal.Add(model);
        }
        /// <summary>
        /// 带事务新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockTransferDetail model, SqlTransaction tran)
        {
            // Runs the insert through the caller's transaction.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockTransferDetail model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 带事务修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockTransferDetail model, SqlTransaction tran)
        {
            // The boolean this returns is what Save uses to choose between stopping and inserting.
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
            // The SET text and the filter both pass unchanged to the DAL, which builds the
            // statement.
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 根据Id删除记录
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 根据Id和上下文删除记录
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            // Deletes by Guid key through the caller's transaction and returns the DAL's bool.
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is a single string whose format is defined by the DAL.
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
            // Returns the DAL's int count rather than a bool.
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个实体
        /// </summary>
        public virtual BraveRel.Model.StockTransferDetail GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
		/// 得到一个实体
		/// </summary>
		public virtual BraveRel.Model.StockTransferDetail GetModel(string strWhere)
        {
            // Converts every row that matches strWhere, then keeps only one of them.
            List<BraveRel.Model.StockTransferDetail> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                // With several matches and no ordering passed, the first row the DAL returns wins.
                return ls[0];
            }
            // No match gives null.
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
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockTransferDetail> GetModelList()
        {
            // Same as GetModelList(string) with an empty filter.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockTransferDetail> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockTransferDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页查询列表
        /// </summary>
        public virtual List<BraveRel.Model.StockTransferDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL; only the current page is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public virtual List<BraveRel.Model.StockTransferDetail> DataTableToList(DataTable dt)
        {
            // An empty table returns this empty list, and a null table throws
            // NullReferenceException at dt.Rows.
            List<BraveRel.Model.StockTransferDetail> modelList = new List<BraveRel.Model.StockTransferDetail>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.StockTransferDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockTransferDetail();
                    // DBNull.ToString gives an empty string, so a NULL Id leaves the model's
                    // default Guid in place.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["StockTransferId"].ToString() != "")
                    {
                        // StockTransferId is parsed as a long, the same type as the Id used by the
                        // StockTransfer wrapper. Text that is not a whole number throws
                        // FormatException.
                        model.StockTransferId = long.Parse(dt.Rows[n]["StockTransferId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["Qty"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, the same one the value's
                        // ToString used, so a Qty of 2.5 comes back as 2.5. A NULL Qty keeps the
                        // model's default.
                        model.Qty = decimal.Parse(dt.Rows[n]["Qty"].ToString());
                    }
                    // Description is copied as text, so a NULL becomes an empty string.
                    model.Description = dt.Rows[n]["Description"].ToString();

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
            // fldName chooses the columns of the raw page. DataTableToList would need Id,
            // StockTransferId, ProductId, Qty and Description to be among them.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页的数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="pageIndex">页码</param>
        public virtual PageData<BraveRel.Model.StockTransferDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.StockTransferDetail> pageData = new PageData<BraveRel.Model.StockTransferDetail>();
            int iCount = 0;
            // Goes through the virtual paged GetList, so an override there changes what this
            // method returns.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out iCount);

            foreach (BraveRel.Model.StockTransferDetail model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount holds the total reported through Counts, which can exceed the number of
            // items on this page.
            pageData.RecordCount = iCount;

            return pageData;
        }
        #endregion  成员方法
    }
}
