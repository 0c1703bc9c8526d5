/*
 * Business-layer wrapper for pending product-customer relations. Each row has its own long Id,
 * Guid ManufacturersId and CustomerId, order and release flags, price and count limits, and a Guid
 * ProductPriceRecordId. It keeps one readonly data-access object from either constructor and
 * forwards most calls to it unchanged. Save looks up Id to choose between Update and Add,
 * GetModel(string) keeps the first item of a converted list, and the list and page methods run the
 * data layer's DataTable through DataTableToList. Overloads with a SqlTransaction pass it down so
 * the caller can group writes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.DAL;
namespace BraveRel.BLL
{
    /// <summary>
    /// 产品制造商客户关系待定
    ///商务逻辑层
    /// </summary>
    public class Product_customer_mid_Wait
    {
        //数据访问层对象
        private readonly BraveRel.DAL.Product_customer_mid_Wait dal;
        /// <summary>
        /// 构造方法
        /// </summary>
        public Product_customer_mid_Wait()
        {
            //实例化数据访问层对象
            dal = new BraveRel.DAL.Product_customer_mid_Wait();
        }

        /// <summary>
        /// Builds the data-access object from dbName; the field is readonly, so every later call on
        /// this instance goes to that same object.
        /// </summary>
        public Product_customer_mid_Wait(string dbName)
        {
            //实例化数据访问层对象
            dal = new BraveRel.DAL.Product_customer_mid_Wait(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // The transaction is optional here; Save hands its own tran in so that the check sees
            // the transaction's earlier writes.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The @ only lets the keyword where serve as a name; the text reaches the data layer
            // as given.
            return dal.Exists(@where);

        }

        /// <summary>
        /// 增加一条数据、已有则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.Product_customer_mid_Wait model)
        {
            // Supplies null for the transaction and defers to the virtual two-argument Save.
            return this.Save(model, null);
        }

        /// <summary>
        /// 增加一条数据、已有则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.Product_customer_mid_Wait model, SqlTransaction tran)
        {
            // The choice between update and insert rests on Id alone. A pending row for the same
            // product and customer is not looked for, so a model with an unknown Id is always
            // added. The existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                // Dispatched through this, so an override of Update or Add in a subclass takes
                // part.
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_customer_mid_Wait model)
        {
            // Not reached from Save, which always goes through the overload that takes a
            // transaction.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_customer_mid_Wait model, SqlTransaction tran)
        {
            // tran is handed on as given; when Save runs without one, it is null here.
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_customer_mid_Wait model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_customer_mid_Wait model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新数据,自行指定条件
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where travel on as plain strings; no SQL is assembled in this class.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新数据,自行指定条件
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

            // Removes by Id only; ProductId and CustomerId play no part.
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
            // The whole id list is one string, parsed or used by the data layer as it sees fit.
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
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns an int from the data layer, unlike the bool of Delete and DeleteList.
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
        public virtual BraveRel.Model.Product_customer_mid_Wait GetModel(long Id)
        {
            // Single-key lookup; the result for an unknown Id is whatever the data layer returns.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Product_customer_mid_Wait GetModel(string strWhere)
        {
            // Relies on GetModelList, so all matching rows are converted before the first is
            // chosen.
            List<BraveRel.Model.Product_customer_mid_Wait> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                // Only the first match is returned; with several matching rows, which one comes
                // first depends on the data layer's order.
                return ls[0];
            }
            else
            {
                // An empty result gives null instead of throwing.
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
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid_Wait> GetModelList()
        {
            // Reads through dal.GetList directly, not through the virtual GetList(string).
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid_Wait> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid_Wait> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid_Wait> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is an out parameter filled by the data layer, and the rows are converted
            // afterwards.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable转成List
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid_Wait> DataTableToList(DataTable dt)
        {
            // Made before the loop, so an empty table yields an empty list rather than null.
            List<BraveRel.Model.Product_customer_mid_Wait> modelList = new List<BraveRel.Model.Product_customer_mid_Wait>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Product_customer_mid_Wait model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A separate instance for every row, so the list holds distinct objects.
                    model = new BraveRel.Model.Product_customer_mid_Wait();
                    // A cell is parsed only when its text is non-empty; DBNull prints as an empty
                    // string, so null columns keep the model's defaults.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Anything that is not valid GUID text makes new Guid throw
                        // FormatException and ends the conversion of the whole table.
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["IsOrder"].ToString() != "")
                    {
                        // "1" or "true" in any casing sets true, so a bit value shown as "True"
                        // counts; every other non-empty text, "0" for example, sets false.
                        if ((dt.Rows[n]["IsOrder"].ToString() == "1") || (dt.Rows[n]["IsOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsOrder = true;
                        }
                        else
                        {
                            model.IsOrder = false;
                        }
                    }
                    if (dt.Rows[n]["OrderPrice"].ToString() != "")
                    {
                        // Parsed with the current culture, matching how a decimal cell's ToString
                        // formats it; a non-numeric value throws FormatException.
                        model.OrderPrice = decimal.Parse(dt.Rows[n]["OrderPrice"].ToString());
                    }
                    if (dt.Rows[n]["MinOrderCount"].ToString() != "")
                    {
                        // The two count limits are read separately; nothing here relates one to
                        // the other.
                        model.MinOrderCount = decimal.Parse(dt.Rows[n]["MinOrderCount"].ToString());
                    }
                    if (dt.Rows[n]["MaxOrderCount"].ToString() != "")
                    {
                        model.MaxOrderCount = decimal.Parse(dt.Rows[n]["MaxOrderCount"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release follows the same boolean rule as IsOrder.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsAllowPriceName"].ToString() != "")
                    {
                        // IsAllowPriceName follows the same rule; if the table lacks this column,
                        // the row indexer throws ArgumentException.
                        if ((dt.Rows[n]["IsAllowPriceName"].ToString() == "1") || (dt.Rows[n]["IsAllowPriceName"].ToString().ToLower() == "true"))
                        {
                            model.IsAllowPriceName = true;
                        }
                        else
                        {
                            model.IsAllowPriceName = false;
                        }
                    }
                    if (dt.Rows[n]["ProductPriceRecordId"].ToString() != "")
                    {
                        // A field the non-pending relation does not map; it is parsed like the
                        // other Guid columns.
                        model.ProductPriceRecordId = new Guid(dt.Rows[n]["ProductPriceRecordId"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            // Items appear in the same order as the table's rows.
            return modelList;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Runs the virtual GetList(string) with an empty condition, so an override there is
            // felt here.
            return GetList("");
        }

        /// <shortdesc>
        /// 分页获取数据列表 
        /// </shortdesc>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <shortdesc>
        /// 分页获取数据列表 
        /// </shortdesc>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes through with the paging arguments untouched.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Product_customer_mid_Wait> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Assembles one page result from the converted rows and the reported count.
            BraveRel.Model.PageData<BraveRel.Model.Product_customer_mid_Wait> pg = new PageData<BraveRel.Model.Product_customer_mid_Wait>();
            int counts = 0;
            // The virtual paged GetList is used, so a subclass override controls both the rows and
            // the count.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            List<BraveRel.Model.Product_customer_mid_Wait> models = this.DataTableToList(dt);
            foreach (BraveRel.Model.Product_customer_mid_Wait sup in models)
            {
                // Each model is appended to pg.Items in row order; Items is taken as PageData
                // creates it.
                pg.Items.Add(sup);
            }
            // Set from the out value, not from the number of items added.
            pg.RecordCount = counts;
            return pg;
        }

        #endregion  BasicMethod
    }
}
