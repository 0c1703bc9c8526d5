/*
 * Business-layer wrapper for stock records, which are rows holding a product, a stock room,
 * current and old quantities and an order number, keyed by a long Id. Each instance owns one
 * BraveRel.DAL.StockRecord and sends existence checks, inserts, updates, deletes and queries to
 * it, mostly unchanged. Save decides between update and insert by first calling Exists inside the
 * same transaction. DataTableToList turns tables from the data layer into
 * BraveRel.Model.StockRecord objects, and GetModel(string) and GetPageData are built on it. Every
 * method is virtual, and several call other members of this class rather than dal, so an override
 * also changes those combined results.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 库存扣存记录
    /// </summary>
    public class StockRecord
    {
        /// <summary>
        /// The only state. It is set once in a constructor and carries all of the class's data
        /// access.
        /// </summary>
        private readonly BraveRel.DAL.StockRecord dal;
        /// <summary>
        /// Builds the data-access object with its parameterless constructor, which decides the
        /// database it reaches.
        /// </summary>
        public StockRecord()
        {
            dal = new BraveRel.DAL.StockRecord();
        }
        /// <summary>
        /// dbName is handed to the data-access constructor unchanged. This class never reads it
        /// itself.
        /// </summary>
        public StockRecord(string dbName)
        {
            dal = new BraveRel.DAL.StockRecord(dbName);
        }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran is forwarded as given, so the default null means the check runs outside any
            // transaction.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text reaches the data layer unchanged. This class neither builds nor
            // checks it.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockRecord model)
        {
            // Passes a null transaction, which Save then hands on to Exists, Update and Add alike.
            return Save(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockRecord model, SqlTransaction tran)
        {
            // An Id already present in the table turns Save into an update; any other Id leads to
            // an insert. The existence check is given tran too, so it sees rows written earlier in
            // that transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Add and Update are called through this class's virtual members, so overriding
                // either one changes what Save does.
                return Add(model, tran);
            }
        }
  
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockRecord model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockRecord model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// setAttSql and where are raw text passed on unchanged. The bool result comes straight
        /// from the data layer.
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
            // ids is one string passed on as is. How it is split into keys is decided by the data
            // layer.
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
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int result without change, unlike the bool returned by
            // Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StockRecord GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StockRecord GetModel(string strWhere)
        {
            // Goes through the virtual GetModelList(string) without an orderBy, so with several
            // matches the row kept depends on the data layer's order. No match gives null.
            var list = GetModelList(strWhere);
            if (list.Count > 0) return list[0];
            else return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockRecord> GetModelList()
        {
            // Queries through dal with an empty condition, then converts every returned row.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockRecord> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.StockRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.StockRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer and returned to the caller untouched. Only the
            // rows are converted.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockRecord> DataTableToList(DataTable dt)
        {
            // Builds one model per row, in table order. A table with zero rows gives an empty
            // list, not null.
            List<BraveRel.Model.StockRecord> modelList = new List<BraveRel.Model.StockRecord>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.StockRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockRecord();
                    // Each column is read as text first. A database NULL arrives as DBNull, whose
                    // ToString is an empty string, so the test skips parsing and keeps the model's
                    // default. A non-empty value that fails to parse makes Parse throw, which ends
                    // the whole conversion.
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
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["StockRoomId"].ToString() != "")
                    {
                        model.StockRoomId = Guid.Parse(dt.Rows[n]["StockRoomId"].ToString());
                    }
                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        // StockQty and OldStockQty are parsed as decimal, so text such as "12.50"
                        // keeps its fraction as 12.50m.
                        model.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    if (dt.Rows[n]["OldStockQty"].ToString() != "")
                    {
                        model.OldStockQty = decimal.Parse(dt.Rows[n]["OldStockQty"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    // Remark, Creater and OrderNo are copied as text without the empty test, so a
                    // NULL column yields an empty string.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();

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
            // Calls this class's virtual GetList(string) with an empty condition, not dal
            // directly, so an override of that method changes this result too.
            return GetList("");
        }
        /// <summary>
        /// Paged query passed straight to the data layer. Counts is whatever that layer reports.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// Like the overload above, but fldName lets the data layer choose the columns. A table
        /// from here can go to DataTableToList only if it keeps every column that method reads.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// Runs the paged GetList, converts the rows and copies them with the count into a new
        /// PageData, so callers get typed rows and the count in one object.
        /// </summary>
        public virtual PageData<BraveRel.Model.StockRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.StockRecord> result = new PageData<BraveRel.Model.StockRecord>();

            // The out argument overwrites this 0 before it is ever read.
            int Counts = 0;
            DataTable table = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var list = DataTableToList(table);

            foreach (var item in list)
            {
                // Rows are appended to Items in the order the table returned them.
                result.Items.Add(item);
            }
            // RecordCount is taken from Counts, not from the number of rows just added.
            result.RecordCount = Counts;

            return result;
        }

        #endregion  BasicMethod

    }
}
