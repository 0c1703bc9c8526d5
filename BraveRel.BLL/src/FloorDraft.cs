/*
 * Business layer for draft floors. One DAL FloorDraft instance, fixed at construction, serves
 * every call. The class adds the insert-or-update choice in Save, a raw SQL pass-through in
 * InsertExecuteSql, and the mapping of rows to Model.FloorDraft. GetFloorDraftList reads the same
 * DAL table but maps it to Model.Floor through DataTableHelper, and GetFloorDraftModel builds an
 * Id filter on top of it, so draft rows can be returned as Floor objects. Paged queries return the
 * DAL's count through an out parameter, which GetPageData stores next to the items in a PageData
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类FloorDraft 的摘要说明。
    /// </summary>
    public partial class FloorDraft
    {
        /// <summary>
        /// Set by a constructor and never reassigned; all data access goes through this instance
        /// and its database.
        /// </summary>
        private readonly BraveRel.DAL.FloorDraft dal;
        public FloorDraft()
        {
            // The parameterless DAL constructor picks the database.
            dal = new BraveRel.DAL.FloorDraft();
        }

        public FloorDraft(string dbName)
        {
            // Binds this instance to the database named by dbName.
            dal = new BraveRel.DAL.FloorDraft(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran defaults to null and is forwarded unchanged.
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
        public virtual bool Save(BraveRel.Model.FloorDraft model)
        {
            // Supplies a null transaction, so the check and the write below are independent DAL
            // calls.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorDraft model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Upsert by Id: the same tran reaches both Exists and the Update or Add that follows,
            // so a caller's transaction covers both. An Id not found in the table leads to Add.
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
        /// Forwards the SQL text untouched and returns the DAL's bool; nothing here inspects it.
        /// </summary>
        public virtual bool InsertExecuteSql(string sql)
        {
            return dal.InsertExecuteSql(sql);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorDraft model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorDraft model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorDraft model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorDraft model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where travel to the DAL as text; their required form is defined there.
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
            // The whole ids string is forwarded; its format belongs to the DAL.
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
            // Returns the DAL's int result instead of a bool.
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
        public virtual BraveRel.Model.FloorDraft GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorDraft GetModel(string strWhere)
        {
            // Unlike the sibling business classes, the result is checked for null as well, so a
            // null table from the DAL gives null here instead of an exception.
            List<BraveRel.Model.FloorDraft> list = GetModelList(strWhere);

            if (list != null && list.Count > 0)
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
        public virtual List<BraveRel.Model.FloorDraft> GetModelList()
        {
            // Uses an empty filter string, the same as GetAllList.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDraft> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 根据 ID 获得草稿楼层
        /// </summary>
        /// <param name="id">楼层ID</param>
        /// <returns>楼层</returns>
        public virtual BraveRel.Model.Floor GetFloorDraftModel(long id)
        {
            // Builds the filter from the numeric id: for id 7 the text is "Id=7". Because id is a
            // long, the text holds only digits and an optional minus sign.
            IList<BraveRel.Model.Floor> list = GetFloorDraftList(string.Format("Id={0}", id));

            // Returns the first Floor in the DAL's row order, or null when the list is null or
            // empty.
            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }


        /// <summary>
        /// 根据特定SQL 获得楼层列表
        /// </summary>
        /// <param name="whereSql">SQL</param>
        /// <returns>楼层列表</returns>
        public virtual IList<BraveRel.Model.Floor> GetFloorDraftList(string whereSql)
        {
            // Reads the same DAL GetList as the FloorDraft queries but maps the rows to
            // Model.Floor through DataTableHelper instead of DataTableToList below.
            return DataTableHelper.DataTableToList<BraveRel.Model.Floor>(dal.GetList(whereSql));
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDraft> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDraft> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts; only the current page is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据List
        /// </summary>
        public virtual List<BraveRel.Model.FloorDraft> DataTableToList(DataTable dt)
        {
            // A null table returns null; an empty table returns an empty list.
            if (dt == null)
            {
                return null;
            }

            List<BraveRel.Model.FloorDraft> modelList = new List<BraveRel.Model.FloorDraft>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.FloorDraft model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FloorDraft();
                    // Every column read here must exist in dt, since none is guarded by
                    // Columns.Contains. NULL cells come back as DBNull, which prints as the empty
                    // string, so the field keeps its model default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Guid.Parse accepts the standard textual forms of a Guid and throws
                    // FormatException on anything else.
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["FloorClass"].ToString() != "")
                    {
                        model.FloorClass = int.Parse(dt.Rows[n]["FloorClass"].ToString());
                    }
                    // FloorName, Alignment, ImgUrl and LinkUrl are copied as text, so NULL becomes
                    // the empty string.
                    model.FloorName = dt.Rows[n]["FloorName"].ToString();
                    // Flag columns become true only for "1" or a case-insensitive "true". A bit
                    // column read as bool prints "True", which lowercases to "true". Any other
                    // non-empty text, such as "0" or "False", gives false, and NULL leaves the
                    // default.
                    if (dt.Rows[n]["IsShowFloorName"].ToString() != "")
                    {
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
                    // Same rule as IsShowFloorName: "1" or "true" in any case gives true, other
                    // text gives false, and NULL is skipped.
                    if (dt.Rows[n]["IsShowFloor"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsShowFloor"].ToString() == "1") || (dt.Rows[n]["IsShowFloor"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloor = true;
                        }
                        else
                        {
                            model.IsShowFloor = false;
                        }
                    }
                    // int.Parse throws FormatException if TemplateId holds non-numeric text.
                    if (dt.Rows[n]["TemplateId"].ToString() != "")
                    {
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
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    // DateTime.Parse reads the text form of the cell with the current culture, so
                    // the date layout must match that culture.
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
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
                    // ParameterFloorId is parsed as a long and skipped when NULL.
                    if (dt.Rows[n]["ParameterFloorId"].ToString() != "")
                    {
                        model.ParameterFloorId = long.Parse(dt.Rows[n]["ParameterFloorId"].ToString());
                    }
                    // Uses the same "1" or case-insensitive "true" rule as the other flags.
                    if (dt.Rows[n]["IsSameManuShopTemplate"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSameManuShopTemplate"].ToString() == "1") || (dt.Rows[n]["IsSameManuShopTemplate"].ToString().ToLower() == "true"))
                        {
                            model.IsSameManuShopTemplate = true;
                        }
                        else
                        {
                            model.IsSameManuShopTemplate = false;
                        }
                    }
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
            // fldName goes to the DAL with the paging arguments; what it selects is decided there.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.FloorDraft> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.FloorDraft> byPage = new PageData<BraveRel.Model.FloorDraft>();
            int Counts = 0;
            // Counts starts at 0 and is replaced by the DAL's out value.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.FloorDraft> list = DataTableToList(dt);
            // Copies each model into byPage.Items in row order; a null table from GetList would
            // leave nothing to enumerate and throw.
            foreach (BraveRel.Model.FloorDraft item in list)
            {
                byPage.Items.Add(item);
            }
            // RecordCount holds the DAL's count, kept apart from the page items.
            byPage.RecordCount = Counts;
            return byPage;
        }



        #endregion  ExtensionMethod
    }
}
