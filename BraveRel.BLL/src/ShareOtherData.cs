/*
 * Serves ShareOtherData records. Writes and queries go to a single data-access instance, and
 * returned tables are mapped into models. As in the other share handler, Save checks existence
 * under the caller's transaction before it updates or inserts. DataTableToList here also accepts a
 * null table and returns an empty list for it. Its ItemId and Remark columns are kept as text.
 * GetPageData joins one mapped page with the reported count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑ShareOtherData
    /// </summary>
    public class ShareOtherData
    {
        /// <summary>
        /// Fixed at construction and readonly, so one instance always talks to the same database.
        /// </summary>
        private readonly BraveRel.DAL.ShareOtherData dal;
        public ShareOtherData()
        {
            // The data layer's default database is used when no name is supplied.
            dal=new BraveRel.DAL.ShareOtherData();
        }

        /// <summary>
        /// 数据库类构造函数，可以选择不同的数据库
        /// </summary>
        /// <param name="dbName">数据库参数名称</param>
        public ShareOtherData(string dbName)
        {
            // dbName is handed to the data layer without checks.
            dal = new BraveRel.DAL.ShareOtherData(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Save passes its transaction here so the check can see rows written earlier under it.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">查询条件，不包含where</param>
        public virtual bool Exists(string where)
        {
            // The condition is raw SQL without the where keyword.
            return dal.Exists(where);
        }
        /// <summary>
        /// 存在更新，不存在插入
        /// </summary>
        public virtual bool Save(BraveRel.Model.ShareOtherData model)
        {
            // A null transaction means the check and the write are not grouped together.
            return Save(model, null);
        }

        /// <summary>
        /// 存在更新（带事务），不存在插入
        /// </summary>
        public virtual bool Save(BraveRel.Model.ShareOtherData model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. The choice rests on model.Id alone, so an unknown Id is inserted.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            else
                return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShareOtherData model)
        {
            // Returns the data layer's flag unchanged.
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShareOtherData model, SqlTransaction tran)
        {
            // The transaction is only forwarded; the caller commits or rolls back.
            return dal.Add(model,tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShareOtherData model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShareOtherData model, SqlTransaction tran)
        {
            // Save's update path uses this overload with its own tran.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">设置的属性sql语句(不用包含set关键字，示例：Name='demo',Description='demo1')</param>
        /// <param name="where">更新条件(不用包含where关键字)</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // Fragments are used as given, for example setAttSql "Remark='x'" with where "Id=1".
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

            // Single-key delete; the flag comes from the data layer.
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
            // The ids string is passed unparsed.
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
            // Returns the data layer's int rather than a flag.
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
        public virtual BraveRel.Model.ShareOtherData GetModel(long Id)
        {
            // Key lookup bypasses DataTableToList.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        public virtual BraveRel.Model.ShareOtherData GetModel(string strWhere)
        {
            var list = this.GetModelList(strWhere);
            // The first match is returned, or null if the list is empty.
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
            // If the column list omits a column that DataTableToList reads, mapping this table
            // throws.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ShareOtherData> GetModelList()
        {
            // Empty condition, the same call GetAllList makes.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ShareOtherData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ShareOtherData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }


        /// <summary>
        /// 获得数据列表（适合大数据的分页方法）
        /// </summary>
        public virtual List<BraveRel.Model.ShareOtherData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the data layer untouched.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.ShareOtherData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ShareOtherData> modelList = new List<BraveRel.Model.ShareOtherData>();
            // A null table gives an empty list instead of an exception, so GetModelList and
            // GetPageData can pass a null result straight through.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ShareOtherData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ShareOtherData();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // A DBNull Id reads as "" and is skipped, keeping the model's default
                        // value.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws a FormatException on non-empty text that is not a
                        // Guid.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["AccountId"].ToString() != "")
                    {
                        model.AccountId = Guid.Parse(dt.Rows[n]["AccountId"].ToString());
                    }
                    // ItemId is copied as text, so DBNull becomes "" and no parsing takes place.
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        // Type and Source are parsed as int; text such as "3" becomes 3.
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    // Remark is copied as text without the empty check.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The date makes a round trip through current-culture text.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Rows are added in table order.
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
            // Returns every row as an unmapped table.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // pageSize and pageIndex are forwarded; Counts is filled by the data layer.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.ShareOtherData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ShareOtherData> pageData = new PageData<BraveRel.Model.ShareOtherData>();
            int counts = 0;
            // counts takes the data layer's reported count for the query.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.ShareOtherData> entitys = DataTableToList(dt);
            foreach (var item in entitys)
            {
                // Models are copied into Items in mapping order.
                pageData.Items.Add(item);
            }
            // The count is stored even when the page is empty or the table was null.
            pageData.RecordCount = counts;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
