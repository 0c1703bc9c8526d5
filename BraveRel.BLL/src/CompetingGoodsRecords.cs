/*
 * Business-layer wrapper for competing-goods records keyed by Guid. Every data method forwards to
 * one private data-layer instance, optionally inside a caller's SqlTransaction. Save checks
 * existence by Id and then updates or inserts within the same transaction. All model-returning
 * queries pass their DataTable through DataTableToList, which returns an empty list for a null
 * table and otherwise parses each named column into a typed property. GetPageData joins the paged
 * query to that conversion and adds the total count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// CompetingGoods
    /// </summary>
    public class CompetingGoodsRecords
    {
        /// <summary>
        /// The data-access object, fixed at construction; every call in this class goes through it.
        /// </summary>
        private readonly BraveRel.DAL.CompetingGoodsRecords dal = null;
        /// <summary>
        /// Keeps the name given to the second constructor and stays empty after the parameterless
        /// one. It is public and writable, but dal is built from the constructor argument, so
        /// changing this field later does not change which database dal uses.
        /// </summary>
        public string _dbName = "";
        public CompetingGoodsRecords()
        {
            dal = new BraveRel.DAL.CompetingGoodsRecords();
        }
        public CompetingGoodsRecords(string dbName)
        {
            _dbName = dbName;
            dal = new BraveRel.DAL.CompetingGoodsRecords(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Checks by Guid key. tran defaults to null, so callers outside a transaction can omit
            // it.
            return dal.Exists(Id, tran);
        }

        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }


        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.CompetingGoodsRecords model)
        {
            return Save(model, null);
        }
        /// <summary>
        /// Upserts by Guid key, with the check and the write sharing tran. An Id already stored
        /// leads to Update(model, tran), and an unknown one to Add(model, tran). Both branches are
        /// virtual calls, so subclass overrides take part.
        /// </summary>
        public virtual bool Save(BraveRel.Model.CompetingGoodsRecords model, SqlTransaction tran)
        {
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
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.CompetingGoodsRecords model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.CompetingGoodsRecords model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CompetingGoodsRecords model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.CompetingGoodsRecords model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// Runs a bulk update from raw SQL fragments inside tran; the bool is the data layer's
        /// answer.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {

            return dal.Delete(Id);
        }
        public virtual bool Delete(Guid Id, SqlTransaction tran)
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
        /// Deletes several keys packed into one string, inside the caller's transaction.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// Returns the count reported by the data layer, not a bool, and runs inside tran.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.CompetingGoodsRecords GetModel(Guid Id)
        {

            return dal.GetModel(Id);
        }

        /// <summary>
        /// Returns the first model of the filtered list, or null when nothing matches.
        /// </summary>
        public virtual BraveRel.Model.CompetingGoodsRecords GetModel(string strWhere)
        {
            List<BraveRel.Model.CompetingGoodsRecords> models = GetModelList(strWhere);

            if (models.Count > 0)
                return models[0];
            else
                return null;

        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsRecords> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// A null table from the data layer causes no failure here, because DataTableToList returns
        /// an empty list for null.
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsRecords> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">查询条件，可以为空</param>
        public virtual List<BraveRel.Model.CompetingGoodsRecords> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must include every column DataTableToList reads by name, or the row
            // indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总数，返回值</param>
        public virtual List<BraveRel.Model.CompetingGoodsRecords> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer sets Counts; the rows of the page are then converted to models.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsRecords> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.CompetingGoodsRecords> modelList = new List<BraveRel.Model.CompetingGoodsRecords>();
            // A null table yields an empty list instead of an exception. This covers every caller
            // in this class, including GetPageData.
            if (dt == null)
            {
                return modelList;
            }

            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.CompetingGoodsRecords model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.CompetingGoodsRecords();
                    // Empty text means the column held NULL (DBNull converts to empty text), so
                    // the Guid keeps whatever the new model holds.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        // Non-numeric or out-of-range text makes int.Parse throw, stopping the
                        // conversion of every remaining row.
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["BrandId"].ToString() != "")
                    {
                        model.BrandId = long.Parse(dt.Rows[n]["BrandId"].ToString());
                    }
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    // Text columns are copied without a guard, so NULL becomes an empty string,
                    // not null.
                    model.ProductName = dt.Rows[n]["ProductName"].ToString();
                    model.ProductDescript = dt.Rows[n]["ProductDescript"].ToString();
                    model.ProductSellingPoint = dt.Rows[n]["ProductSellingPoint"].ToString();
                    model.ProductActivity = dt.Rows[n]["ProductActivity"].ToString();
                    if (dt.Rows[n]["ShowType"].ToString() != "")
                    {
                        model.ShowType = int.Parse(dt.Rows[n]["ShowType"].ToString());
                    }
                    if (dt.Rows[n]["PurchasePrice"].ToString() != "")
                    {
                        // When the column holds a decimal, its ToString and decimal.Parse both use
                        // the current culture, so 12.50 comes back as 12.50.
                        model.PurchasePrice = decimal.Parse(dt.Rows[n]["PurchasePrice"].ToString());
                    }
                    if (dt.Rows[n]["RetailPrice"].ToString() != "")
                    {
                        model.RetailPrice = decimal.Parse(dt.Rows[n]["RetailPrice"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["VisitRecordId"].ToString() != "")
                    {
                        model.VisitRecordId = Guid.Parse(dt.Rows[n]["VisitRecordId"].ToString());
                    }
                    if (dt.Rows[n]["VisitCustomerId"].ToString() != "")
                    {
                        model.VisitCustomerId = Guid.Parse(dt.Rows[n]["VisitCustomerId"].ToString());
                    }
                    if (dt.Rows[n]["Creater"].ToString() != "")
                    {
                        model.Creater = Guid.Parse(dt.Rows[n]["Creater"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The date makes a round trip through text under the current culture. The
                        // default text form drops fractions of a second, so 10:15:30.750 comes
                        // back as 10:15:30.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Modifier"].ToString() != "")
                    {
                        model.Modifier = Guid.Parse(dt.Rows[n]["Modifier"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release is true for 1 or any casing of true, and false for any other
                        // non-empty text; NULL leaves it untouched.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // Each row yields exactly one model, so the list count equals the table's row
                    // count.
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
            // Returns the raw table for the empty condition, without converting it to models.
            return GetList("");
        }

        #endregion  BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Builds a PageData from one paged query. Items receives the converted rows and
        /// RecordCount the total reported through the out value, so 45 total rows at pageSize 10
        /// let a caller show 5 pages.
        /// </summary>
        public virtual PageData<BraveRel.Model.CompetingGoodsRecords> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CompetingGoodsRecords> pageData = new PageData<Model.CompetingGoodsRecords>();
            int totalCount = 0;
            // This is a virtual call, so a subclass overriding GetList changes the page data as
            // well.
            System.Data.DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);

            foreach (BraveRel.Model.CompetingGoodsRecords model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            pageData.RecordCount = totalCount;

            return pageData;
        }

        #endregion  ExtensionMethod
    }
}
