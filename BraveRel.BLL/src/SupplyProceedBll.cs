/*
 * Provides the business-layer operations for finance income and expense records by forwarding each
 * call to the data-access object held in dal. Most write methods have an overload that takes a
 * SqlTransaction, so a caller can run several writes as one unit. Save uses Exists to decide
 * between Update and Add. Queries return either DataTables or ProceedsData lists. DataTableToList
 * builds those lists by parsing each row as text, and GetModel(string), GetPageData and most
 * GetModelList overloads depend on it, while GetProceedList and GetMoneyData rely on
 * DataTableHelper or on the data layer's own conversion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 供应链财务收支表
    /// </summary>
    public class SupplyProceedBll
    {
        private string supplyDBName = "SupplyDB";

        /// <summary>
        /// Each business object creates its own data-access instance when it is constructed, and
        /// the transaction overloads below pass their SqlTransaction to it as given.
        /// </summary>
        private BraveRel.DAL.SupplyProceedDal dal = new DAL.SupplyProceedDal();

        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The condition is passed to the data layer as raw text, so the caller writes it.
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(Model.ProceedsData model)
        {
            // Passing null makes the existence check and the write that follows run without a
            // transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(Model.ProceedsData model, SqlTransaction tran)
        {
            // The existence check is made on tran; its result alone decides whether the row is
            // inserted or updated, so Id must already hold the key of the record to change.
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
        public virtual bool Add(Model.ProceedsData model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.ProceedsData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.ProceedsData model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.ProceedsData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据:对象model中只能保存指定的属性值
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are both raw SQL fragments passed through, so no model is read
            // here and only the columns named in setAttSql change.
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
            // The keys arrive as one string, and the data layer decides how to split it.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike the other deletes, this returns the data layer's int result instead of a
            // bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.ProceedsData GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体，根据其他条件
        /// </summary>
        public virtual Model.ProceedsData GetModel(string strWhere)
        {

            // Loads every matching row and keeps the first. For example, three matches return the
            // first of the three in the data layer's order, and no match returns null.
            List<Model.ProceedsData> md = GetModelList(strWhere);
            if (md.Count > 0)
                return md[0];
            else
                return null;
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
        /// 获得数据列表（全表数据）
        /// </summary>
        public virtual List<Model.ProceedsData> GetModelList()
        {
            // Unlike GetModelList(string), the table is converted without being checked for null.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.ProceedsData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            // A null table becomes an empty list, which lets GetModel(string) test Count without
            // checking for null.
            if (dt == null)
                return new List<Model.ProceedsData>();
            else
                return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<Model.ProceedsData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            // Columns left out of the field list are added empty, so the model keeps its defaults for them.
            foreach (string col in new[] { "Id", "ProceedsType", "LogTime", "CheckTime", "CreateTime", "State", "ProceedsInfo", "Remark", "Balance", "Release", "ManufacturersId", "CreaterId", "CreaterName", "CheckerId", "CheckerName", "OrderId", "OrderNo", "CustomerId", "BankAccountId", "PaymentNo", "Money", "PaymentType", "PointRule", "Transaction_id", "CancelRemark" })
            {
                // Columns.Add(string) makes a string column, and every existing row holds DBNull
                // in it. DBNull.ToString() is empty, so DataTableToList skips the parse for those
                // values and gives text properties such as Remark an empty string.
                if (!ds.Columns.Contains(col))
                    ds.Columns.Add(col);
            }
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<Model.ProceedsData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data layer and handed back unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据表转集合
        /// </summary>
        public virtual List<Model.ProceedsData> DataTableToList(DataTable dt)
        {
            List<Model.ProceedsData> modelList = new List<Model.ProceedsData>();
            // Every column named below must exist in the table, or the row indexer throws.
            // GetModelList with fileNames adds the columns its field list leaves out.
            int rowsCount = dt.Rows.Count;
            // An empty table returns an empty list, never null.
            if (rowsCount > 0)
            {
                Model.ProceedsData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.ProceedsData();
                    // Each nullable cell is tested through ToString(). DBNull gives "", so the
                    // property keeps its default. For example, a DBNull Id leaves model.Id unset.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws on text that is neither empty nor numeric, and that
                        // stops the whole conversion rather than just skipping the row.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ProceedsType"].ToString() != "")
                    {
                        model.ProceedsType = int.Parse(dt.Rows[n]["ProceedsType"].ToString());
                    }
                    if (dt.Rows[n]["LogTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text that the cell's ToString() produced, and
                        // both use the current culture.
                        model.LogTime = DateTime.Parse(dt.Rows[n]["LogTime"].ToString());
                    }
                    if (dt.Rows[n]["CheckTime"].ToString() != "")
                    {
                        model.CheckTime = DateTime.Parse(dt.Rows[n]["CheckTime"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["ProceedsInfo"].ToString() != "")
                    {
                        model.ProceedsInfo = int.Parse(dt.Rows[n]["ProceedsInfo"].ToString());
                    }
                    // Text fields are assigned without a check, so DBNull becomes "" instead of
                    // null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Balance"].ToString() != "")
                    {
                        model.Balance = decimal.Parse(dt.Rows[n]["Balance"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A bit column's ToString() gives "True" or "False", which is why the
                        // ToLower comparison is needed. For example, "1", "True" or "true" give
                        // true, while "0", "False" or any other non-empty text give false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws unless the text is a valid GUID format, and the same
                        // holds for CreaterId, CheckerId and CustomerId.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CreaterId"].ToString() != "")
                    {
                        model.CreaterId = Guid.Parse(dt.Rows[n]["CreaterId"].ToString());
                    }
                    model.CreaterName = dt.Rows[n]["CreaterName"].ToString();
                    if (dt.Rows[n]["CheckerId"].ToString() != "")
                    {
                        model.CheckerId = Guid.Parse(dt.Rows[n]["CheckerId"].ToString());
                    }
                    model.CheckerName = dt.Rows[n]["CheckerName"].ToString();
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["BankAccountId"].ToString() != "")
                    {
                        model.BankAccountId = long.Parse(dt.Rows[n]["BankAccountId"].ToString());
                    }
                    model.PaymentNo = dt.Rows[n]["PaymentNo"].ToString();
                    if (dt.Rows[n]["Money"].ToString() != "")
                    {
                        model.Money = decimal.Parse(dt.Rows[n]["Money"].ToString());
                    }
                    if (dt.Rows[n]["PaymentType"].ToString() != "")
                    {
                        model.PaymentType = int.Parse(dt.Rows[n]["PaymentType"].ToString());
                    }
                    model.PointRule = dt.Rows[n]["PointRule"].ToString();
                    model.Transaction_id = dt.Rows[n]["Transaction_id"].ToString();
                    model.CancelRemark = dt.Rows[n]["CancelRemark"].ToString();

                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Returns the same unfiltered request as GetModelList(), but as the raw table.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The table is returned as is, so unlike GetModelList with fileNames no missing
            // columns are added.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得静态分页数据
        /// </summary>
        public virtual Model.PageData<Model.ProceedsData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items is used without being created here, so it must already be non-null when the
            // PageData is constructed.
            Model.PageData<Model.ProceedsData> pageData = new Model.PageData<Model.ProceedsData>();

            int Counts = 0;
            // RecordCount takes Counts from the data layer rather than list.Count, so the two can
            // differ.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.ProceedsData> list = DataTableToList(dt);

            foreach (var obj in list)
            {
                pageData.Items.Add(obj);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  ExtensionMethod

        #region 扩展方法

        /// <summary>
        /// 获取财务收支表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<Model.ProceedsData> GetProceedList(string strWhere, string orderBy)
        {
            // The list starts empty, so a null table from the data layer yields an empty list.
            List<Model.ProceedsData> list = new List<Model.ProceedsData>();
            DataTable dt = this.dal.GetProceedList(strWhere, orderBy);
            if (dt != null)
            {
                // DataTableHelper's generic conversion replaces DataTableToList here, so that
                // method's column requirements and parsing rules do not apply to these rows.
                list = DataTableHelper.DataTableToList<Model.ProceedsData>(dt).ToList();
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<Model.ProceedsData> GetProceedList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.ProceedsData> list = new List<Model.ProceedsData>();
            // Counts is always assigned by the data-layer call as an out argument, even when the
            // table comes back null.
            DataTable dt = this.dal.GetProceedList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null)
            {
                list = DataTableHelper.DataTableToList<Model.ProceedsData>(dt).ToList();
            }
            return list;
        }

        /// <summary>
        /// 查询金额
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <returns>返回金额</returns>
        public List<Model.ProceedsData> GetMoneyData(string wheres)
        {
            // The data layer already returns ProceedsData objects, so no table conversion happens
            // in this class.
            return this.dal.GetMoneyData(wheres);
        }

        #endregion
    }
}
