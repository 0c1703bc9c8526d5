/*
 * Business-layer access to micro-page floor detail records, keyed by a long Id: each call is
 * handed to a DAL object made in the constructor, with an optional SqlTransaction passed through
 * so writes can share one transaction. Save tests Exists for the key and then runs Update or Add.
 * Reads return the DAL's DataTable directly or map each row to a model in DataTableToList, which
 * GetModel(string), the GetModelList overloads and GetPageData all use.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 微页面楼层详情BLL
    /// </summary>
    public class SecondPageFloorDetail
    {
        /// <summary>
        /// Set in a constructor and used by every data method; the constructor chosen decides which
        /// database is reached.
        /// </summary>
        private readonly BraveRel.DAL.SecondPageFloorDetail dal;

        /// <summary>
        /// 构造方法
        /// </summary>
        public SecondPageFloorDetail()
        {
            dal = new BraveRel.DAL.SecondPageFloorDetail();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public SecondPageFloorDetail( string dbName )
        {
            // dbName reaches the DAL constructor unchanged.
            dal = new BraveRel.DAL.SecondPageFloorDetail(dbName);
        }

        #region 基本方法===========================

        /// <summary>
        /// 根据Id判断某条记录是否存在
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // With tran left null, the DAL checks outside any transaction.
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
        public virtual bool Save(BraveRel.Model.SecondPageFloorDetail model)
        {
            // A null transaction is passed, so the check and the write are not tied to any
            // transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 保存 - 新增/更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.SecondPageFloorDetail model, SqlTransaction tran)
        {
            // Insert-or-update keyed on the long Id. The existence check is given tran too, so it
            // sees rows written earlier in that transaction. Overriding the virtual Exists, Update
            // or Add changes how Save behaves.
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
        public virtual bool Add(BraveRel.Model.SecondPageFloorDetail model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloorDetail model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloorDetail model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloorDetail model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 按条件更新一条或多条记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded raw; the DAL forms the statement and its bool is
            // returned.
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
            // The ids string is passed whole; its format is defined by the DAL.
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
            // Returns the DAL's int for the condition, which is not checked here.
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
        public virtual BraveRel.Model.SecondPageFloorDetail GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SecondPageFloorDetail GetModel(string strWhere)
        {
            // Maps every matching row, then returns the first in the DAL's order, or null when
            // none match.
            List<BraveRel.Model.SecondPageFloorDetail> list = GetModelList(strWhere);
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
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetail> GetModelList()
        {
            // Calls the DAL directly with an empty condition rather than the virtual
            // GetList(string), so overriding that overload leaves this method unchanged.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetail> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // If the returned table lacks any column mapped below, the DataRow string indexer
            // throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL, and the list covers only the returned page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DateTable中的数据加载到List
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDetail> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SecondPageFloorDetail> models = new List<BraveRel.Model.SecondPageFloorDetail>();
            // dt has no null check, so a null table throws NullReferenceException; a table with no
            // rows returns an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SecondPageFloorDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SecondPageFloorDetail();

                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // An empty string means the column was DBNull, so the default stays; text
                        // that is not a whole number within Int64 range makes long.Parse throw.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["FloorId"].ToString() != "")
                    {
                        model.FloorId = long.Parse(dt.Rows[n]["FloorId"].ToString());
                    }
                    // ItemId is kept as text and not parsed, so any value is accepted and a null
                    // column becomes an empty string.
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    model.ImgUrl = dt.Rows[n]["ImgUrl"].ToString();
                    model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        // int.Parse rejects text such as "2.5" and values outside the Int32 range.
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["Flag"].ToString() != "")
                    {
                        // A null Flag keeps the model default; otherwise the text must be a whole
                        // number.
                        model.Flag = int.Parse(dt.Rows[n]["Flag"].ToString());
                    }
                    // Copied as text, with a null column turning into an empty string.
                    model.ImgText = dt.Rows[n]["ImgText"].ToString();

                    // If any parse throws, the exception leaves the loop and no partial list is
                    // returned.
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
            // Uses the virtual GetList(string) with an empty condition, so overriding that
            // overload affects this method.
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
            // fldName and the paging values go to the DAL unchanged; Counts is set there.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 返回 PageData<BraveRel.Model.SecondPageFloorDetail> 对象实体
        /// </summary>
        public virtual PageData<BraveRel.Model.SecondPageFloorDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SecondPageFloorDetail> result = new PageData<BraveRel.Model.SecondPageFloorDetail>();

            int count = 0;
            // count is filled by this call and stored in RecordCount unchanged.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.SecondPageFloorDetail> list = DataTableToList(dt);
            foreach (BraveRel.Model.SecondPageFloorDetail model in list)
            {
                // Models are added in the row order of the DAL's page.
                result.Items.Add(model);
            }
            result.RecordCount = count;

            return result;
        }
        #endregion  查询==============================

    }
}
