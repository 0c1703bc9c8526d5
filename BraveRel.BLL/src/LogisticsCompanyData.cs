/*
 * Business-logic wrapper around a data-access object for logistics company records, each instance
 * bound to one such object chosen by its constructor. Most methods forward their arguments
 * straight to it, with and without a SqlTransaction. Save chooses between Update and Add by asking
 * Exists for the model's Id. The list and model methods fetch a DataTable from the data layer and
 * pass it through DataTableToList. GetPageData then packs one page of models with the total count
 * from the paged query.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 快递公司数据表 业务逻辑类
    /// </summary>
    public class LogisticsCompanyData
    {
        /// <summary>
        /// Assigned only in the constructors, so an instance keeps the same data-access object, and
        /// so the same database, for its whole life.
        /// </summary>
        private readonly DAL.LogisticsCompanyData dal;
        public LogisticsCompanyData()
        {
            dal = new DAL.LogisticsCompanyData();
        }
        /// <summary>
        /// Every call on an instance built this way goes through a data-access object built with
        /// dbName.
        /// </summary>
        public LogisticsCompanyData(string dbName)
        {
            dal = new DAL.LogisticsCompanyData(dbName);
        }
        #region  Method

        /// <summary>
        /// 是否存在（根据主键判断）
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在（根据条件判断）
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }


        /// <summary>
        /// 保存,根据ID判断是新增还是修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.LogisticsCompanyData model)
        {
            return Save(model, null);
        }

        /// <summary>
        /// 保存,根据ID判断是新增还是修改，使用事务
        /// </summary>
        public virtual bool Save(BraveRel.Model.LogisticsCompanyData model, SqlTransaction tran)
        {
            // Upsert by Id: an existing Id is updated, any other Id is inserted. Passing tran to
            // Exists as well lets the check see rows already written inside that transaction.
            if (Exists(model.Id, tran))
            {
                //修改
                return Update(model, tran);
            }
            else
            {
                //新增
                return Add(model, tran);
            }
        }


        /// <summary>
        /// 保存sql语句
        /// </summary>
        public virtual bool InsertExecuteSql(string sql)
        {
            // The sql text reaches the data layer unchanged; nothing in this class builds or
            // alters it.
            return dal.InsertExecuteSql(sql);
        }

        /// <summary>
        /// 新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.LogisticsCompanyData model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 新增,使用事务
        /// </summary>
        public virtual bool Add(BraveRel.Model.LogisticsCompanyData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LogisticsCompanyData model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据,使用事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.LogisticsCompanyData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are handed on as given, so any number of rows matching where may
            // change, not just one.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条或多条数据,使用事务
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除数据,使用事务
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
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
        /// 批量删除数据,使用事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 条件删除数据,使用事务
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public virtual BraveRel.Model.LogisticsCompanyData GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public virtual BraveRel.Model.LogisticsCompanyData GetModel(string strWhere)
        {
            // Loads every row that matches and keeps the first one the data layer returns, or null
            // when none match.
            List<BraveRel.Model.LogisticsCompanyData> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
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
            // Unlike GetModelList with the same arguments, this returns the raw table, so
            // fileNames may name any subset of columns here.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsCompanyData> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsCompanyData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsCompanyData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Id, ManufacturersId, Name, Code, Linkman, Linkphone, Address,
            // OrderIndex and Release by name, so fileNames must select all of them or the DataRow
            // indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsCompanyData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转成List
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsCompanyData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.LogisticsCompanyData> modelList = new List<BraveRel.Model.LogisticsCompanyData>();
            // A null table throws NullReferenceException here; an empty table skips the loop and
            // yields an empty list, never null.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.LogisticsCompanyData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.LogisticsCompanyData();
                    // A database NULL arrives as DBNull, whose ToString is empty, so a NULL column
                    // leaves the model's default value in place.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException for non-empty text that is not a Guid,
                        // which aborts the whole conversion.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // These five text columns have no empty check, so a NULL becomes an empty
                    // string rather than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.Code = dt.Rows[n]["Code"].ToString();
                    model.Linkman = dt.Rows[n]["Linkman"].ToString();
                    model.Linkphone = dt.Rows[n]["Linkphone"].ToString();
                    model.Address = dt.Rows[n]["Address"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // int.Parse throws FormatException on non-numeric text and
                        // OverflowException above 2147483647, so a wider value stored here fails
                        // the whole list.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // True for "1" or any casing of "true"; a bit column prints as "True". Any
                        // other non-empty text, such as "0" or "False", gives false, while NULL
                        // leaves the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string) with an empty condition, so a subclass
            // overriding that method changes this one too.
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
        /// 分页获取自定义字段数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.LogisticsCompanyData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.LogisticsCompanyData> pageData = new PageData<BraveRel.Model.LogisticsCompanyData>();
            int Counts = 0;
            // Counts is filled by the paged query and becomes RecordCount, while Items holds only
            // this page's rows, so RecordCount can be larger than Items.Count.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.LogisticsCompanyData> lists = DataTableToList(dt);
            // Items is used without being created here, so the PageData constructor must already
            // provide it; rows are copied in table order.
            foreach (BraveRel.Model.LogisticsCompanyData model in lists)
            {
                pageData.Items.Add(model);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  Method
    }
}
