/*
 * Manages share records in the business layer. Each operation goes to one data-access instance,
 * and returned rows are converted into ShareData models. Save asks Exists with the same
 * transaction it then writes under, and chooses Update or Add from the answer. The readers all map
 * their tables through DataTableToList, which parses Guid keys, long identifiers, int codes and a
 * timestamp from each row's text. GetPageData wraps one page of models with the reported count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑ShareData
    /// </summary>
    public class ShareData
    {
        /// <summary>
        /// Chosen once at construction and readonly, so every method on this object targets the
        /// same database.
        /// </summary>
        private readonly BraveRel.DAL.ShareData dal;
        public ShareData()
        {
            // No database name is given, so the data layer's default applies.
            dal=new BraveRel.DAL.ShareData();
        }

        /// <summary>
        /// 数据库类构造函数，可以选择不同的数据库
        /// </summary>
        /// <param name="dbName">数据库参数名称</param>
        public ShareData(string dbName)
        {
            // dbName is passed through; the data layer interprets it.
            dal = new BraveRel.DAL.ShareData(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // The optional tran lets Save check for the row inside its transaction; other callers
            // can leave it null.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">查询条件，不包含where</param>
        public virtual bool Exists(string where)
        {
            // Raw condition text without the where keyword, run without a transaction.
            return dal.Exists(where);
        }
        /// <summary>
        /// 存在更新，不存在插入
        /// </summary>
        public virtual bool Save(BraveRel.Model.ShareData model)
        {
            // Uses a null transaction, so Save's check and write each run outside any transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 存在更新（带事务），不存在插入
        /// </summary>
        public virtual bool Save(BraveRel.Model.ShareData model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. An Id with no existing row is treated as new and inserted.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            else
                return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShareData model)
        {
            // The flag returned is the data layer's; no field is checked here.
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShareData model, SqlTransaction tran)
        {
            // tran belongs to the caller, who commits or rolls it back.
            return dal.Add(model,tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShareData model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShareData model, SqlTransaction tran)
        {
            // Reached from Save with the transaction it used for the existence check.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">设置的属性sql语句(不用包含set关键字，示例：Name='demo',Description='demo1')</param>
        /// <param name="where">更新条件(不用包含where关键字)</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // Example fragments: setAttSql "Source=2" with where "ProductId=10".
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">设置的属性sql语句(不用包含set关键字，示例：Name='demo',Description='demo1')</param>
        /// <param name="where">更新条件(不用包含where关键字)</param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {

            // Deletes by key and returns the data layer's flag.
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids arrives as one string and is handed on unchanged.
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where">删除条件（不包含where关键字）</param>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the int the data layer reports, not a flag.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where">删除条件（不包含where关键字）</param>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ShareData GetModel(long Id)
        {
            // Loads by key directly through the data layer.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        public virtual BraveRel.Model.ShareData GetModel(string strWhere)
        {
            // Returns the first mapped row, or null when nothing matches strWhere.
            var list = this.GetModelList(strWhere);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // A column list that omits any column DataTableToList reads makes mapping this table
            // throw.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ShareData> GetModelList()
        {
            // Uses an empty condition, like GetAllList, then maps the rows.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ShareData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ShareData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }


        /// <summary>
        /// 获得数据列表（适合大数据的分页方法）
        /// </summary>
        public virtual List<BraveRel.Model.ShareData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data layer and returned unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.ShareData> DataTableToList(DataTable dt)
        {
            // An empty list is returned when the table has no rows.
            List<BraveRel.Model.ShareData> modelList = new List<BraveRel.Model.ShareData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ShareData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ShareData();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // DBNull reads as "" and is skipped, so a null Id keeps the model's
                        // default value.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Both Guid columns go through Guid.Parse, which throws a FormatException
                        // on non-empty text that is not a Guid.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["AccountId"].ToString() != "")
                    {
                        model.AccountId = Guid.Parse(dt.Rows[n]["AccountId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        // ProductId and ItemId are parsed as long here, so "10" becomes 10L.
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The cell becomes current-culture text and is parsed back with the
                        // current culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        // Source and SalesType are parsed as int; text outside the int range
                        // throws an OverflowException.
                        model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    if (dt.Rows[n]["SalesType"].ToString() != "")
                    {
                        model.SalesType = int.Parse(dt.Rows[n]["SalesType"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        model.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    // One model per row, in the table's order.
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
            // Returns all rows unmapped via an empty condition.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paging arguments are forwarded as given; the data layer fills Counts.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName limits the columns of the page that comes back.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.ShareData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ShareData> pageData = new PageData<BraveRel.Model.ShareData>();
            int counts = 0;
            // counts receives the count the data layer reports for this query.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.ShareData> entitys = DataTableToList(dt);
            foreach (var item in entitys)
            {
                // The mapped models are copied into Items in order.
                pageData.Items.Add(item);
            }
            // RecordCount is set even when the page has no rows.
            pageData.RecordCount = counts;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
