/*
 * Business-layer access to micro-page floor records, keyed by a long Id: each call goes to a DAL
 * object built in the constructor, with an optional SqlTransaction passed through so writes can
 * share one transaction. Save asks Exists for the key and then calls Update or Add. Reads either
 * hand back the DAL's DataTable or convert each row into a model with DataTableToList.
 * GetModel(string), the GetModelList overloads and GetPageData all go through that conversion.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 微页面楼层表BLL
    /// </summary>
    public class SecondPageFloor
    {
        /// <summary>
        /// Created once per instance in a constructor and used by every data method; the database
        /// reached depends on that constructor.
        /// </summary>
        private readonly BraveRel.DAL.SecondPageFloor dal;

        /// <summary>
        /// 构造方法
        /// </summary>
        public SecondPageFloor()
        {
            dal = new BraveRel.DAL.SecondPageFloor();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public SecondPageFloor( string dbName )
        {
            // The given name is passed unchanged to the DAL constructor.
            dal = new BraveRel.DAL.SecondPageFloor(dbName);
        }

        #region 基本方法===========================

        /// <summary>
        /// 根据Id判断某条记录是否存在
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // A null tran, the default, runs the DAL check outside any transaction.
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
        public virtual bool Save(BraveRel.Model.SecondPageFloor model)
        {
            // Uses a null transaction, so the existence check and the chosen write each run on
            // their own.
            return Save(model, null);
        }
        /// <summary>
        /// 保存 - 新增/更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.SecondPageFloor model, SqlTransaction tran)
        {
            // Insert-or-update keyed on the long Id. The existence check is given tran too, so it
            // sees rows written earlier in that transaction. Exists, Update and Add are virtual, so
            // overriding them changes this method.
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
        public virtual bool Add(BraveRel.Model.SecondPageFloor model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloor model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloor model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloor model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 按条件更新一条或多条记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL as raw strings; the DAL shapes the statement and
            // its bool is returned.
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
            // ids is one string whose layout the DAL defines; it is not checked here.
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
            // The int is whatever the DAL reports for the condition, which is sent without
            // inspection.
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
        public virtual BraveRel.Model.SecondPageFloor GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SecondPageFloor GetModel(string strWhere)
        {
            // Builds models for all matching rows and returns the first in the DAL's order, or
            // null when the list is empty.
            List<BraveRel.Model.SecondPageFloor> list = GetModelList(strWhere);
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
            // The table is returned as the DAL built it, without mapping.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloor> GetModelList()
        {
            // Goes to the DAL directly with an empty condition, bypassing the virtual
            // GetList(string), so an override of that overload does not change it.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloor> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloor> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every mapped column by name, and the DataRow indexer throws
            // ArgumentException for a missing one, so the column list must keep them all.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloor> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL; the list holds only the rows of that page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DateTable中的数据加载到List
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloor> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SecondPageFloor> models = new List<BraveRel.Model.SecondPageFloor>();
            // There is no null check on dt, so a null table throws NullReferenceException; a table
            // with no rows yields an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SecondPageFloor model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SecondPageFloor();

                    // DBNull prints as an empty string, so a null column keeps the model's
                    // default; non-numeric text or a value outside Int64 range makes long.Parse
                    // throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["FloorClass"].ToString() != "")
                    {
                        // int.Parse rejects text such as "1.5" and values outside the Int32 range.
                        model.FloorClass = int.Parse(dt.Rows[n]["FloorClass"].ToString());
                    }
                    // Text columns are copied directly, turning a null column into an empty string
                    // rather than null.
                    model.FloorName = dt.Rows[n]["FloorName"].ToString();
                    model.FloorNameImg = dt.Rows[n]["FloorNameImg"].ToString();
                    if (dt.Rows[n]["IsShowFloorName"].ToString() != "")
                    {
                        // "1" or any casing of "true" sets true, for example a bit column that
                        // prints "True"; any other non-empty value, such as "0", sets false.
                        if ((dt.Rows[n]["IsShowFloorName"].ToString() == "1") || (dt.Rows[n]["IsShowFloorName"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloorName = true;
                        }
                        else
                        {
                            model.IsShowFloorName = false;
                        }
                    }
                    model.Alignment = dt.Rows[n]["Alignment"].ToString();
                    if (dt.Rows[n]["IsShowFloor"].ToString() != "")
                    {
                        // Uses the same rule as the column above: "1" or "true" means true, any
                        // other non-empty text means false.
                        if ((dt.Rows[n]["IsShowFloor"].ToString() == "1") || (dt.Rows[n]["IsShowFloor"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloor = true;
                        }
                        else
                        {
                            model.IsShowFloor = false;
                        }
                    }
                    if (dt.Rows[n]["TemplateId"].ToString() != "")
                    {
                        // Read as a whole number: "3" becomes 3, and an empty column leaves the
                        // default.
                        model.TemplateId = int.Parse(dt.Rows[n]["TemplateId"].ToString());
                    }
                    model.ImgUrl = dt.Rows[n]["ImgUrl"].ToString();
                    model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                    if (dt.Rows[n]["ApplyTo"].ToString() != "")
                    {
                        model.ApplyTo = int.Parse(dt.Rows[n]["ApplyTo"].ToString());
                    }
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        // A null sort value keeps the model default, so rows without one share
                        // that value.
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The date is printed and parsed back under the current culture; the
                        // default format drops fractional seconds, so 18:05:10.900 becomes
                        // 18:05:10.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["DisplayNum"].ToString() != "")
                    {
                        model.DisplayNum = int.Parse(dt.Rows[n]["DisplayNum"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["ActivityId"].ToString() != "")
                    {
                        // Parsed as long, like Id, so values beyond the Int32 range are accepted
                        // here.
                        model.ActivityId = long.Parse(dt.Rows[n]["ActivityId"].ToString());
                    }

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
            // Goes through the virtual GetList(string) with an empty condition, so an override of
            // that overload also changes this method.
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
            // fldName is passed to the DAL unchanged together with the paging values; Counts comes
            // back from there.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 返回 PageData<BraveRel.Model.SecondPageFloor> 对象实体
        /// </summary>
        public virtual PageData<BraveRel.Model.SecondPageFloor> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SecondPageFloor> result = new PageData<BraveRel.Model.SecondPageFloor>();

            int count = 0;
            // count is set by this paging call and copied unchanged into RecordCount.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.SecondPageFloor> list = DataTableToList(dt);
            foreach (BraveRel.Model.SecondPageFloor model in list)
            {
                // Models are appended in the order of the DAL's page.
                result.Items.Add(model);
            }
            result.RecordCount = count;

            return result;
        }
        #endregion  查询==============================

    }
}
