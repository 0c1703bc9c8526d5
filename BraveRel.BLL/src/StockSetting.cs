/*
 * Business-layer wrapper for stock threshold settings keyed by Guid, which hold lower, upper and
 * safe quantities together with stock and in-transit amounts for a product. Each instance owns one
 * BraveRel.DAL.StockSetting and sends existence checks, inserts, updates, deletes and queries to
 * it mostly unchanged. Save first calls Exists inside the caller's transaction, then updates or
 * inserts. DataTableToList maps returned rows to BraveRel.Model.StockSetting objects and treats a
 * null table as empty. The GetModelList overloads, GetModel(string) and GetPageData therefore
 * still get a list when the data layer returns no table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 库存警戒线表
    /// </summary>
    public class StockSetting
    {
        /// <summary>
        /// The only state. It is set once in a constructor and carries all of the class's data
        /// access.
        /// </summary>
        private readonly BraveRel.DAL.StockSetting dal;
        /// <summary>
        /// Builds the data-access object with its parameterless constructor, which decides the
        /// database used.
        /// </summary>
        public StockSetting()
        {
            dal = new BraveRel.DAL.StockSetting();
        }
        /// <summary>
        /// dbName goes to the data-access constructor unchanged. This class never reads it.
        /// </summary>
        public StockSetting(string dbName)
        {
            dal = new BraveRel.DAL.StockSetting(dbName);
        }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // tran is passed on as given. Save supplies its own transaction so that the check and
            // the write that follows share it.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text is handed on unchanged. This class builds and checks no SQL.
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockSetting model)
        {
            // A null transaction is passed, and Save forwards it to Exists, Update and Add alike.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockSetting model, SqlTransaction tran)
        {
            // A Guid Id already in the table makes this an update, otherwise an insert. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Update and Add are called through this class's virtual members, so overriding
                // either one changes Save.
                return Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockSetting model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockSetting model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockSetting model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockSetting model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// setAttSql and where are raw text passed through. The bool result is the data layer's.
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
        public virtual bool Delete(Guid Id)
        {
            // Deletes by the Guid key. The bool result comes from the data layer.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string handed on unchanged. Its format is up to the data layer.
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
            // Returns the data layer's int unchanged, unlike the bool of Delete and DeleteList.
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
        public virtual BraveRel.Model.StockSetting GetModel(Guid Id)
        {
            // Goes to the data layer directly, not through DataTableToList, so what comes back
            // when no row matches is decided there.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StockSetting GetModel(string strWhere)
        {
            // DataTableToList turns a null table into an empty list, so both no match and no table
            // end here as null. With several matches, the first in the data layer's order is kept.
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
        public virtual List<BraveRel.Model.StockSetting> GetModelList()
        {
            // Queries with an empty condition. A null table still ends as an empty list.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
       
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockSetting> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            // Conversion goes through DataTableToList, so a null table from the data layer yields
            // an empty list, not null.
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.StockSetting> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.StockSetting> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer and returned as is. Only the rows are converted.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockSetting> DataTableToList(DataTable dt)
        {
            // One model per row, in table order.
            List<BraveRel.Model.StockSetting> modelList = new List<BraveRel.Model.StockSetting>();
            // A null table, or one whose Rows is null, counts as zero rows. For example, with dt
            // null, rowsCount is 0, the loop never runs and an empty list is returned instead of
            // an exception.
            int rowsCount = dt != null && dt.Rows != null ? dt.Rows.Count : 0;
            if (rowsCount > 0)
            {
                BraveRel.Model.StockSetting model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockSetting();
                    // Each column is read as text. DBNull becomes an empty string, so the empty
                    // test keeps the model default for NULL columns. A non-empty value that fails
                    // to parse throws and ends the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    // Lower, Upper and Safe are parsed as decimal, so a limit such as "2.5" keeps
                    // its fraction. No relation between the three values is checked here.
                    if (dt.Rows[n]["Lower"].ToString() != "")
                    {
                        model.Lower = decimal.Parse(dt.Rows[n]["Lower"].ToString());
                    }
                    if (dt.Rows[n]["Upper"].ToString() != "")
                    {
                        model.Upper = decimal.Parse(dt.Rows[n]["Upper"].ToString());
                    }
                    if (dt.Rows[n]["Safe"].ToString() != "")
                    {
                        model.Safe = decimal.Parse(dt.Rows[n]["Safe"].ToString());
                    }
                    // The cell's text is parsed back with DateTime.Parse. NULL leaves the default.
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    // Remark, Creater and Modifier are copied as text with no empty test, so NULL
                    // becomes an empty string.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A bit column's text "True" lowers to "true" and is accepted, as is "1".
                        // Other non-empty text, such as "0" or "False", gives false. NULL leaves
                        // the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        model.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    // PurchaseIntransitQty and SafeWeight are decimals.
                    if (dt.Rows[n]["PurchaseIntransitQty"].ToString() != "")
                    {
                        model.PurchaseIntransitQty = decimal.Parse(dt.Rows[n]["PurchaseIntransitQty"].ToString());
                    }
                    // SafeType and SafeLatestDay are parsed as int, so text such as "7.5" in
                    // either column makes int.Parse throw.
                    if (dt.Rows[n]["SafeType"].ToString() != "")
                    {
                        model.SafeType = int.Parse(dt.Rows[n]["SafeType"].ToString());
                    }
                    if (dt.Rows[n]["SafeLatestDay"].ToString() != "")
                    {
                        model.SafeLatestDay = int.Parse(dt.Rows[n]["SafeLatestDay"].ToString());
                    }
                    if (dt.Rows[n]["SafeWeight"].ToString() != "")
                    {
                        model.SafeWeight = decimal.Parse(dt.Rows[n]["SafeWeight"].ToString());
                    }
                    if (dt.Rows[n]["SafeCalTime"].ToString() != "")
                    {
                        // SafeCalTime is parsed like CreateTime. An empty cell leaves the default.
                        model.SafeCalTime = DateTime.Parse(dt.Rows[n]["SafeCalTime"].ToString());
                    }
                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        model.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    // The model is added only after all columns are read, so a parse failure on
                    // any column adds no partial row.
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
            // Calls this class's virtual GetList(string) with an empty condition, so an override
            // of that method changes this result too.
            return GetList("");
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paged query passed straight through. Counts is whatever the data layer reports.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName lets the data layer pick the columns. DataTableToList can convert the result
            // only if every column it reads is present.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// Runs the paged GetList, converts the table and copies the rows and the count into a new
        /// PageData. A null table gives a PageData with no rows added.
        /// </summary>
        public virtual PageData<BraveRel.Model.StockSetting> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.StockSetting> result = new PageData<BraveRel.Model.StockSetting>();

            int Counts = 0;
            // The out argument overwrites this 0 before it is read.
            DataTable table = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var list = DataTableToList(table);

            foreach (var item in list)
            {
                // Rows are appended to Items in the order the table returned them.
                result.Items.Add(item);
            }
            // RecordCount is set from Counts, not from the number of rows added to Items.
            result.RecordCount = Counts;

            return result;
        }

        #endregion  BasicMethod
    }
}
