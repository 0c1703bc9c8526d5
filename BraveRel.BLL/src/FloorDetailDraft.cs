/*
 * Business layer for draft floor detail records, with the same shape as the floor detail business
 * class plus ExecuteSQL. Every call ends at one DAL FloorDetailDraft instance, chosen at
 * construction. The class adds its own logic in only three places: Save chooses between insert and
 * update, GetModel(string) returns the first match, and DataTableToList maps rows to
 * Model.FloorDetailDraft. List and page queries run a DAL GetList overload and then that mapping,
 * and the paged calls also return the DAL's count through an out parameter. Transaction overloads
 * pass their SqlTransaction down unchanged, so grouping writes is up to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类FloorDetailDraft 的摘要说明。
    /// </summary>
    public partial class FloorDetailDraft
    {
        /// <summary>
        /// Assigned once by a constructor; every method below delegates to this instance, so its
        /// database is fixed for the object's lifetime.
        /// </summary>
        private readonly BraveRel.DAL.FloorDetailDraft dal;
        public FloorDetailDraft()
        {
            // The parameterless DAL constructor decides which database is used.
            dal = new BraveRel.DAL.FloorDetailDraft();
        }

        public FloorDetailDraft(string dbName)
        {
            // Binds this instance to the database named by dbName.
            dal = new BraveRel.DAL.FloorDetailDraft(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran is optional and forwarded as given, including null.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorDetailDraft model)
        {
            // Passes a null transaction, so the check and the write in the overload below run as
            // separate DAL calls.
            return Save(model, null);
        }


        /// <summary>
        /// Hands the SQL text unchanged to the DAL and returns the int it reports; no model or
        /// mapping is involved.
        /// </summary>
        public virtual int ExecuteSQL(string SQLstr)
        {
            return dal.ExecuteSQL(SQLstr);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorDetailDraft model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Upsert by Id: Exists and then Update or Add are all given the same tran, so with a
            // transaction both steps run in it. An Id that is not found leads to Add.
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
        public virtual bool Add(BraveRel.Model.FloorDetailDraft model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorDetailDraft model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorDetailDraft model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorDetailDraft model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are plain text forwarded to the DAL, which defines their
            // expected form.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is passed as one string; the DAL defines how it is split.
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int rather than a bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorDetailDraft GetModel(long Id)
        {
            return dal.GetModel(Id);
        }




        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorDetailDraft GetModel(string strWhere)
        {
            // Takes the first model in the DAL's row order for strWhere, or null when nothing
            // matches.
            List<BraveRel.Model.FloorDetailDraft> list = GetModelList(strWhere);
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetailDraft> GetModelList()
        {
            // An empty filter string is sent, matching GetAllList.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetailDraft> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetailDraft> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetailDraft> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL fills Counts; only the requested page of rows is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据List
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetailDraft> DataTableToList(DataTable dt)
        {
            // A null table maps to null and a table with no rows maps to an empty list.
            if (dt == null)
            {
                return null;
            }
            List<BraveRel.Model.FloorDetailDraft> modelList = new List<BraveRel.Model.FloorDetailDraft>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.FloorDetailDraft model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FloorDetailDraft();
                    // Unchecked columns such as Id, FloorId, ItemId, ImgUrl, LinkUrl, SortNumber,
                    // Type, Flag, ImgText and ParameterFloorId must be present in dt, or the row
                    // indexer throws. NULL comes back as DBNull, whose ToString is empty, so the
                    // property is left at its default. For example, an Id cell holding 7 sets
                    // model.Id to 7.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["FloorId"].ToString() != "")
                    {
                        model.FloorId = long.Parse(dt.Rows[n]["FloorId"].ToString());
                    }
                    // String columns go through ToString, so NULL is stored as the empty string.
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    model.ImgUrl = dt.Rows[n]["ImgUrl"].ToString();
                    model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                    // The row indexer never returns null, so the empty-string test is what filters
                    // NULL here; text that is not an integer makes int.Parse throw.
                    if (dt.Rows[n]["SortNumber"] != null && dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["Type"] != null && dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["Flag"] != null && dt.Rows[n]["Flag"].ToString() != "")
                    {
                        model.Flag = int.Parse(dt.Rows[n]["Flag"].ToString());
                    }
                    model.ImgText = dt.Rows[n]["ImgText"].ToString();
                    // Same NULL rule as Id: the empty-string test skips DBNull and leaves
                    // ParameterFloorId at its default.
                    if (dt.Rows[n]["ParameterFloorId"].ToString() != "")
                    {
                        model.ParameterFloorId = long.Parse(dt.Rows[n]["ParameterFloorId"].ToString());
                    }
                    // Value1, Value2 and Value3 are read only when dt contains those columns, so a
                    // narrower select list still maps.
                    if (dt.Columns.Contains("Value1"))
                        model.Value1 = dt.Rows[n]["Value1"].ToString();
                    if (dt.Columns.Contains("Value2"))
                        model.Value2 = dt.Rows[n]["Value2"].ToString();
                    if (dt.Columns.Contains("Value3"))
                        model.Value3 = dt.Rows[n]["Value3"].ToString();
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
            // Returns the unmapped DataTable for an empty filter.
            return GetList("");
        }


        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the DAL together with the paging arguments; its meaning is set
            // there.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.FloorDetailDraft> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.FloorDetailDraft> byPage = new PageData<BraveRel.Model.FloorDetailDraft>();
            int Counts = 0;
            // Counts is initialised to 0 and then replaced by the out value from GetList.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.FloorDetailDraft> list = DataTableToList(dt);
            // Adds each mapped model to byPage.Items in row order. A null table from GetList would
            // give a null list that cannot be enumerated.
            foreach (BraveRel.Model.FloorDetailDraft item in list)
            {
                byPage.Items.Add(item);
            }
            // RecordCount holds the DAL's count, which is reported apart from the page rows
            // themselves.
            byPage.RecordCount = Counts;
            return byPage;
        }



        /// <summary>
        /// 获取商品详情
        /// </summary>
        /// <param name="ProductId">楼层明细ID</param>
        /// <returns></returns>
        public virtual RetData ProductInforString(long ProductId)
        {
            // Returns the DAL's RetData as is.
            return dal.ProductInforString(ProductId);
        }

        #endregion  ExtensionMethod
    }
}
