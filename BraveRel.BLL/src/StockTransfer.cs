/*
 * Business-layer wrapper that hands every query, insert, update and delete for StockTransfer
 * records to one BraveRel.DAL.StockTransfer object and turns the DataTable results into lists of
 * BraveRel.Model.StockTransfer. Most members forward their arguments unchanged. The logic added
 * here is Save, which calls Exists and then Update or Add on one transaction, and DataTableToList,
 * which maps each row column by column. The list, single-model and paged readers all pass their
 * DataTable through DataTableToList, so every column it reads must be present in what the DAL
 * returns. Transaction overloads take a caller-owned SqlTransaction that is not committed or
 * rolled back in this class.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 调拨单表
    /// </summary>
    public class StockTransfer
    {
        #region 构造方法
        /// <summary>
        /// The only state of the class. It is set once by a constructor and read by every member,
        /// so one instance works through the same DAL object for its whole life.
        /// </summary>
        private readonly BraveRel.DAL.StockTransfer dal;
        public StockTransfer()
        {
            dal = new BraveRel.DAL.StockTransfer();
        }
        /// <summary>
        /// dbName is passed straight to the DAL constructor and is not used anywhere else in this
        /// class.
        /// </summary>
        public StockTransfer(string dbName)
        {
            dal = new BraveRel.DAL.StockTransfer(dbName);
        }
        #endregion

        #region  成员方法
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // The optional tran lets Save run this check through the same transaction as the write
            // that follows it.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text goes to the DAL exactly as given; the syntax it must follow is set
            // there.
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockTransfer model)
        {
            // Forwards null as the transaction, so Exists, Update and Add each receive a null
            // SqlTransaction.
            return Save(model, null);
        }
        /// <summary>
        /// 带事务保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockTransfer model, SqlTransaction tran)
        {
            // The key decides the branch. If model.Id is 57 and a row 57 exists, the record is
            // overwritten through Update; with no row 57, Add inserts it. Save returns whatever
            // the chosen call returns, and tran is shared by the check and the write.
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
        public virtual bool Add(BraveRel.Model.StockTransfer model)
        {
            // No transaction is passed, so how the insert runs is decided entirely by the DAL
            // call.
            return dal.Add(model);
        }
        /// <summary>
        /// 带事务新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockTransfer model, SqlTransaction tran)
        {
            // The caller's tran is handed through unchanged, so the insert joins whatever
            // transaction the caller opened and later commits.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockTransfer model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 带事务修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockTransfer model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 通过SQL语句更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are handed over as raw text with no check here, so the caller is
            // responsible for what they contain.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 带事务，通过SQL语句更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 根据Id删除记录
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Returns the DAL's bool; this class adds no check that the row existed before
            // deleting.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 根据Id和上下文删除记录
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
            // ids is one string passed unchanged; the separator and format it needs are defined by
            // the DAL.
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
            // Unlike Delete and DeleteList, this returns the DAL's int rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 带事务根据where条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个实体
        /// </summary>
        public virtual BraveRel.Model.StockTransfer GetModel(long Id)
        {
            // A lookup by key goes straight to the DAL, while the strWhere overload below loads
            // and converts a whole list.
            return dal.GetModel(Id);
        }
        /// <summary>
		/// 得到一个实体
		/// </summary>
		public virtual BraveRel.Model.StockTransfer GetModel(string strWhere)
        {
            // Every matching row is converted before one is taken, so a broad filter pays for a
            // full conversion.
            List<BraveRel.Model.StockTransfer> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                // No ordering is passed, so when several rows match, the result is whichever row
                // the DAL returned first.
                return ls[0];
            }
            // An empty result gives null rather than an exception, so callers must check for null.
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
            // top, fileNames and orderBy go to the DAL as given, and the raw DataTable comes back
            // without conversion.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockTransfer> GetModelList()
        {
            // Runs the same query as GetModelList(string) with an empty filter.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockTransfer> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockTransfer> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页查询列表
        /// </summary>
        public virtual List<BraveRel.Model.StockTransfer> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL, and the returned list holds only the rows of the
            // requested page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public virtual List<BraveRel.Model.StockTransfer> DataTableToList(DataTable dt)
        {
            // The list is created before the table is read, so an empty table yields an empty list
            // rather than null. A null dt throws NullReferenceException at dt.Rows.
            List<BraveRel.Model.StockTransfer> modelList = new List<BraveRel.Model.StockTransfer>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.StockTransfer model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockTransfer();
                    // A database NULL arrives as DBNull, whose ToString is an empty string. Such
                    // columns skip parsing and keep the model's default value. Any other text must
                    // parse, or long.Parse throws FormatException and the whole conversion stops.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on any non-empty text that is not a
                        // GUID.
                        model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }

                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // String columns are copied without the empty check, so a NULL becomes "" on
                    // the model, not null.
                    model.StockTransferNo = dt.Rows[n]["StockTransferNo"].ToString();

                    if (dt.Rows[n]["OutStockRoomId"].ToString() != "")
                    {
                        model.OutStockRoomId = System.Guid.Parse(dt.Rows[n]["OutStockRoomId"].ToString());
                    }

                    if (dt.Rows[n]["InStockRoomId"].ToString() != "")
                    {
                        model.InStockRoomId = System.Guid.Parse(dt.Rows[n]["InStockRoomId"].ToString());
                    }
                    if (dt.Rows[n]["OutDateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text with the current culture, the same culture
                        // the value's ToString used. The date round-trips, but fractions of a
                        // second that the default format does not show are dropped.
                        model.OutDateTime = DateTime.Parse(dt.Rows[n]["OutDateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.Operator = dt.Rows[n]["Operator"].ToString();
                    model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        // State is read as an int, so text such as 2.5 throws FormatException.
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    model.Verifier = dt.Rows[n]["Verifier"].ToString();
                    if (dt.Rows[n]["VerifierDateTime"].ToString() != "")
                    {
                        model.VerifierDateTime = DateTime.Parse(dt.Rows[n]["VerifierDateTime"].ToString());
                    }

                    // Each row yields exactly one model, kept in table order.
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
            // Counts returns the DAL's total row count, which is separate from the rows in the
            // returned page.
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
            // fldName limits the selected columns. That is harmless for this raw DataTable, but
            // passing the table to DataTableToList requires every column that method reads.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页的数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="pageIndex">页码</param>
        public virtual PageData<BraveRel.Model.StockTransfer> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.StockTransfer> pageData = new PageData<BraveRel.Model.StockTransfer>();
            int iCount = 0;
            // This calls the class's own virtual paged GetList, so an override of that method also
            // changes what GetPageData loads.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out iCount);

            foreach (BraveRel.Model.StockTransfer model in DataTableToList(dt))
            {
                // Items receives the page's models in the order the DAL returned them.
                pageData.Items.Add(model);
            }
            // RecordCount is the total across all pages from Counts, not Items.Count. For example,
            // a last page of 5 rows out of 45 matching rows gives 5 items and a RecordCount of 45.
            pageData.RecordCount = iCount;

            return pageData;
        }
        #endregion  成员方法
    }
}
