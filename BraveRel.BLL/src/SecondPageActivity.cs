/*
 * Business-layer access to micro-page activity settings, keyed by a long Id: each method forwards
 * to a DAL object created in the constructor, passing an optional SqlTransaction through so writes
 * can share one transaction. Save calls Exists first and then Update or Add. Reads either return
 * the DAL's DataTable as is or map it row by row into models through DataTableToList.
 * GetModel(string), every GetModelList overload and GetPageData rely on that mapping, so its
 * column rules apply to all of them.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 微页面-活动设置BLL
    /// </summary>
    public class SecondPageActivity
    {
        /// <summary>
        /// Assigned only in the constructors and read by every data method; the database it targets
        /// depends on which constructor was used.
        /// </summary>
        private readonly BraveRel.DAL.SecondPageActivity dal;

        /// <summary>
        /// 构造方法
        /// </summary>
        public SecondPageActivity()
        {
            dal = new BraveRel.DAL.SecondPageActivity();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public SecondPageActivity( string dbName )
        {
            // dbName is handed to the DAL constructor unchanged; how it is resolved happens there.
            dal = new BraveRel.DAL.SecondPageActivity(dbName);
        }

        #region 基本方法===========================

        /// <summary>
        /// 根据Id判断某条记录是否存在
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // With the default null tran, the DAL checks outside any transaction.
            return dal.Exists(Id, tran);

        }

        /// <summary>
        /// 根据条件判断记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存 - 新增/更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.SecondPageActivity model)
        {
            // Forwards with a null transaction, so the existence check and the write are not tied
            // to any transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 保存 - 新增/更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.SecondPageActivity model, SqlTransaction tran)
        {
            // Insert-or-update keyed on the long Id. The existence check is given tran too, so it
            // sees rows written earlier in that transaction. All three calls are virtual, so
            // overriding them in a subclass changes what Save does.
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
        /// 增加一条记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageActivity model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageActivity model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageActivity model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageActivity model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 按条件更新一条或多条记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings reach the DAL unchanged; the DAL decides how they form the statement,
            // and the bool is its result.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 按条件更新一条或多条记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        ///// <summary>
        ///// 删除一批数据
        ///// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The id list is one string whose format is defined by the DAL; nothing here splits or
            // validates it.
            return dal.DeleteList(ids);
        }
        ///// <summary>
        ///// 删除一批数据
        ///// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int unchanged; the condition is not inspected before it is sent.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  基本方法============================


        #region 查询===============================

        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public virtual BraveRel.Model.SecondPageActivity GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SecondPageActivity GetModel(string strWhere)
        {
            // Maps all matching rows, then keeps the first one in the DAL's order; with no match
            // the result is null.
            List<BraveRel.Model.SecondPageActivity> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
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
            // The four arguments pass straight to the DAL; the DataTable is returned without
            // mapping.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageActivity> GetModelList()
        {
            // Uses the DAL directly with an empty condition instead of the virtual
            // GetList(string), so overriding that overload leaves this method unchanged.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageActivity> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageActivity> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // If the table comes back without any column DataTableToList reads, the DataRow string
            // indexer throws ArgumentException, so a column list must cover every mapped column.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageActivity> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL; the mapped list contains only the rows of the
            // returned page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DateTable中的数据加载到List
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageActivity> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SecondPageActivity> models = new List<BraveRel.Model.SecondPageActivity>();
            // dt is read without a null check, so a null table throws NullReferenceException here;
            // a table with no rows gives an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SecondPageActivity model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SecondPageActivity();

                    // DBNull prints as an empty string, so a null column leaves the model default
                    // in place; text that is not a valid whole number in Int64 range makes
                    // long.Parse throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied directly, so a null column becomes an empty string
                    // rather than null.
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.ShortTile = dt.Rows[n]["ShortTile"].ToString();
                    if (dt.Rows[n]["BeginTime"].ToString() != "")
                    {
                        // The date is printed and re-parsed under the current culture; the default
                        // format keeps whole seconds only, so 09:00:00.250 comes back as 09:00:00.
                        model.BeginTime = DateTime.Parse(dt.Rows[n]["BeginTime"].ToString());
                    }
                    if (dt.Rows[n]["EndTime"].ToString() != "")
                    {
                        model.EndTime = DateTime.Parse(dt.Rows[n]["EndTime"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        // int.Parse fails on text like "2.0" or on a value beyond the Int32 range.
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" gives true, for example a bit column that
                        // prints "True"; every other non-empty value, including "0", gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.Color = dt.Rows[n]["Color"].ToString();
                    model.ShareBgImg = dt.Rows[n]["ShareBgImg"].ToString();
                    model.PageBgImg = dt.Rows[n]["PageBgImg"].ToString();
                    if (dt.Rows[n]["IsAcross"].ToString() != "")
                    {
                        // Same rule as Release: "1" or "true" in any casing means true, anything
                        // else that is non-empty means false.
                        if ((dt.Rows[n]["IsAcross"].ToString() == "1") || (dt.Rows[n]["IsAcross"].ToString().ToLower() == "true"))
                        {
                            model.IsAcross = true;
                        }
                        else
                        {
                            model.IsAcross = false;
                        }
                    }
                    if (dt.Rows[n]["IsAgencyOpen"].ToString() != "")
                    {
                        // This value is read as an integer rather than through the true/false
                        // rule, so only numeric text such as "0" or "1" parses.
                        model.IsAgencyOpen = int.Parse(dt.Rows[n]["IsAgencyOpen"].ToString());
                    }
                    // The ids are kept as one string; nothing here splits them.
                    model.AgencyIds = dt.Rows[n]["AgencyIds"].ToString();
                    model.CustomerScope = dt.Rows[n]["CustomerScope"].ToString();

                    // An exception from any parse leaves the loop, so no partial list is returned.
                    models.Add(model);
                }
            }
            return models;
        }

        /// <summary>
        /// 获得动态数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Calls the virtual GetList(string) with an empty condition, so an override of that
            // overload also affects this method.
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
        /// 按条件分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the DAL unchanged along with the paging values, and Counts is set
            // there.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 返回 PageData<BraveRel.Model.SecondPageActivity> 对象实体
        /// </summary>
        public virtual PageData<BraveRel.Model.SecondPageActivity> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SecondPageActivity> result = new PageData<BraveRel.Model.SecondPageActivity>();

            int count = 0;
            // count receives the DAL's figure and ends up in RecordCount without change.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.SecondPageActivity> list = DataTableToList(dt);
            foreach (BraveRel.Model.SecondPageActivity model in list)
            {
                // Models are added in the order of the page the DAL returned.
                result.Items.Add(model);
            }
            result.RecordCount = count;

            return result;
        }
        #endregion  查询==============================

    }
}
