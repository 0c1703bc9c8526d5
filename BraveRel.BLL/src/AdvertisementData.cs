/*
 * Business-layer access to advertisement records, with every call forwarded to one DAL object
 * built in the constructor. Lookups return either raw DataTables or model lists. The typed results
 * pass the table through DataTableToList, which turns each row into a model one column at a time.
 * Overloads that take a SqlTransaction hand it on, so several calls can share one transaction.
 * Save chooses between Update and Add from an Exists check made on that same transaction. Every
 * member is virtual, so a subclass can replace any single step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// AdvertisementData
    /// </summary>
    public class AdvertisementData
    {
        /// <summary>
        /// Set once by whichever constructor runs, and then used by every data call in the class;
        /// this class keeps no other state.
        /// </summary>
        private readonly BraveRel.DAL.AdvertisementData dal;
        public AdvertisementData()
        {
            dal = new BraveRel.DAL.AdvertisementData();
        }
        public AdvertisementData(string dbName)
        {
            // dbName goes straight to the DAL constructor. This class never reads it itself.
            dal = new BraveRel.DAL.AdvertisementData(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran defaults to null, which is also what Save(model) ends up passing when no
            // transaction is given.
            return dal.Exists(Id, tran);
        }
        public virtual bool Exists(string where)
        {
            // The condition text is forwarded unchanged. Nothing is checked or escaped at this
            // layer.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.AdvertisementData model)
        {
            // Passing null means the Exists check and the chosen Add or Update both run outside
            // any transaction.
            return this.Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.AdvertisementData model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Upsert keyed on model.Id: an existing row is updated, otherwise a row is inserted.
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }
        public virtual bool Add(BraveRel.Model.AdvertisementData model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据(采用事务)
        /// </summary>
        public virtual bool Add(BraveRel.Model.AdvertisementData model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AdvertisementData model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据(采用事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.AdvertisementData model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="setAttSql">“列名=值,列名=值”</param>
        /// <param name="where">条件sql语句(不带where)</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings reach the DAL as written. The column list and condition are not parsed
            // here, so their form is entirely up to the caller.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新属性(采用事务)
        /// </summary>
        /// <param name="setAttSql">“列名=值,列名=值”</param>
        /// <param name="where">条件sql语句(不带where)</param>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据(采用事务)
        /// </summary>
        public virtual bool Delete(Int64 Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">多个id用英文逗号分割</param>
        public virtual bool DeleteList(string ids)
        {
            // The id string is passed on as one value. No splitting, trimming or checking of the
            // ids happens here.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据(采用事务)
        /// </summary>
        /// <param name="ids">多个id用英文逗号分割</param>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 条件删除
        /// </summary>
        /// <param name="where">sql条件(不带where)</param>
        /// <returns>删除的记录数</returns>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 条件删除(采用事务)
        /// </summary>
        /// <param name="where">sql条件(不带where)</param>
        /// <returns>删除的记录数</returns>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AdvertisementData GetModel(Int64 Id)
        {

            // Whatever the DAL returns for this Id, including for a row that does not exist, is
            // returned unchanged.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AdvertisementData GetModel(string strWhere)
        {
            // Every row matching strWhere is turned into a model before only the first is kept.
            // Which row counts as first depends on the order of the DAL query.
            List<BraveRel.Model.AdvertisementData> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // A condition that matches nothing yields null rather than an exception.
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
        public virtual List<BraveRel.Model.AdvertisementData> GetModelList()
        {
            // Calls the DAL directly instead of the virtual GetList(string), so overriding
            // GetList(string) does not change this list.
            DataTable dt = dal.GetList(""); ;
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AdvertisementData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere); ;
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.AdvertisementData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Id, Release, Item2Id and every other column by name. A
            // fileNames list that leaves any of them out makes the DataRow indexer throw while
            // mapping.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AdvertisementData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL's out parameter before the page rows are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }


        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.AdvertisementData> DataTableToList(DataTable dt)
        {
            // An empty table gives an empty list, never null. A null dt throws on dt.Rows.
            List<BraveRel.Model.AdvertisementData> modelList = new List<BraveRel.Model.AdvertisementData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.AdvertisementData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.AdvertisementData();
                    // A DBNull column turns into an empty string through ToString, so this check
                    // leaves the property at its default. Non-numeric text makes long.Parse throw,
                    // which aborts the whole list.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Text "1", or "true" in any casing (such as "True" from a bit column),
                        // gives true. Any other non-empty text, such as "0" or "False", gives
                        // false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["Item2Id"].ToString() != "")
                    {
                        // Guid.Parse throws on text that is not a GUID, so one bad row fails the
                        // whole conversion.
                        model.Item2Id = Guid.Parse(dt.Rows[n]["Item2Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Title and Url get no empty check: a DBNull becomes an empty string, not
                    // null.
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.Url = dt.Rows[n]["Url"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The text that ToString produced is parsed back with DateTime.Parse under
                        // the current culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }

                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        model.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    // Like Title, a DBNull ImgName ends up as an empty string.
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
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
            // Unlike GetModelList(), this goes through the virtual GetList(string), so an override
            // of that method changes this result as well.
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
            // fldName is passed on as it stands. This overload returns the raw table, so the
            // column names in DataTableToList do not constrain it.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }



        /// <summary>
        /// 分页获取真实对象数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.AdvertisementData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.AdvertisementData> pageData = new PageData<BraveRel.Model.AdvertisementData>();
            int counts = 0;
            // Uses the virtual paging overload, so a subclass's override of GetList is honoured
            // here.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.AdvertisementData> dataList = DataTableToList(dt);
            foreach (BraveRel.Model.AdvertisementData model in dataList)
            {
                pageData.Items.Add(model);
            }
            // RecordCount holds the count the DAL reported through the out parameter, not the
            // number of items copied into this page.
            pageData.RecordCount = counts;
            return pageData;
        }



        #endregion  BasicMethod
    }
}
