/*
 * Wraps one DAL.FloorArticle per instance, following the same pattern as the floor class:
 * existence checks, inserts, updates and deletes are forwarded to the DAL, most with an optional
 * SqlTransaction, and Save chooses Update or Add from Exists on the model's Id. Reads either
 * return the DAL's DataTable or convert it with DataTableToList into Model.FloorArticle objects,
 * and empty or NULL columns leave defaults in place. GetModel(string) takes the first converted
 * row, and GetPageData packs a converted page together with the DAL's count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// FloorArticle
    /// </summary>
    public class FloorArticle
    {
        /// <summary>
        /// Created once per instance and never reassigned, so all calls share this DAL object.
        /// </summary>
        private readonly BraveRel.DAL.FloorArticle dal;
        public FloorArticle()
        {
            dal = new BraveRel.DAL.FloorArticle();
        }
        /// <summary>
        /// The dbName argument goes to the DAL constructor unchanged.
        /// </summary>
        public FloorArticle(string dbName)
        {
            dal = new BraveRel.DAL.FloorArticle(dbName);
        }
        #region 基本方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// No transaction overload exists for this check, so it can't be given a caller's
        /// transaction.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorArticle model)
        {
            // Passes tran as null, so both the existence check and the write it chooses receive a
            // null transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorArticle model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Only the Id decides: an existing Id is updated and any other Id is inserted. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorArticle model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorArticle model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorArticle model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorArticle model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// Both arguments are caller-built SQL fragments forwarded untouched to the DAL.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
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
            // ids reaches the DAL as one string that this layer does not parse.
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
        /// 动态条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result, unlike the bool returned by Delete.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 动态条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion

        #region 简单方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorArticle GetModel(long Id)
        {

            // The DAL builds this model itself; DataTableToList is not involved.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorArticle GetModel(string strWhere)
        {
            // Every matching row is converted before the first is kept, so a wide filter still
            // pays for converting all of them.
            List<BraveRel.Model.FloorArticle> list = GetModelList(strWhere);
            // No null test is needed: DataTableToList here either throws or returns a list,
            // possibly empty.
            if (list.Count > 0)
            { return list[0]; }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticle> GetModelList()
        {
            // Calls the DAL directly, so an override of GetList(string) is bypassed here.
            System.Data.DataTable ds = dal.GetList("");
            return
                DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticle> GetModelList(string strWhere)
        {
            System.Data.DataTable ds = dal.GetList(strWhere);
            return
              DataTableToList(ds);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticle> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The returned table must carry every column DataTableToList reads, because indexing a
            // row by a missing column name throws ArgumentException.
            System.Data.DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);

            return
              DataTableToList(ds);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticle> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL call; the list holds only the rows of the table it
            // returned.
            System.Data.DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return
              DataTableToList(ds);
        }

        /// <summary>
        /// dt must not be null, since its Rows are read at once; a table with no rows yields an
        /// empty list, otherwise one model per row in row order.
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticle> DataTableToList(System.Data.DataTable dt)
        {
            System.Collections.Generic.List<BraveRel.Model.FloorArticle> modelList = new System.Collections.Generic.List<Model.FloorArticle>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.FloorArticle model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FloorArticle();
                    // DBNull turns into "" through ToString, so a NULL Id is skipped and stays at
                    // its default; non-numeric text throws FormatException out of the whole
                    // conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException for text that isn't a GUID, and no
                        // partial list is returned.
                        model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Text fields take ToString directly, so a NULL Title, CoverImg or Description
                    // becomes "" rather than null.
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.CoverImg = dt.Rows[n]["CoverImg"].ToString();
                    model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed with DateTime.Parse under the current culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any casing sets true; a bit column's "True" matches
                        // after ToLower, and other non-empty text such as "0" sets false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["TypeId"].ToString() != "")
                    {
                        // TypeId is parsed as long, so text beyond the long range throws
                        // OverflowException.
                        model.TypeId = long.Parse(dt.Rows[n]["TypeId"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                  

                    modelList.Add(model);
                }
            }
            return modelList;
        }

        public virtual System.Data.DataTable GetAllList()
        {
            // Routes through the virtual GetList(string) with an empty filter string, so overrides
            // of that method apply here.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts carries whatever count the DAL reports with the table.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取列表数据
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded to the DAL as an extra leading argument; otherwise this matches
            // the five-argument overload.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual BraveRel.Model.PageData<BraveRel.Model.FloorArticle> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.FloorArticle> pageData = new Model.PageData<Model.FloorArticle>();
            // Initial value only; the out argument of GetList replaces it.
            int count = 0;
            System.Data.DataTable ds = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            // Uses the virtual GetList and DataTableToList, so overrides of either change the page
            // built here.
            foreach (BraveRel.Model.FloorArticle model in DataTableToList(ds))
            {
                pageData.Items.Add(model);
            }
            // RecordCount comes from the DAL's count, not from the number of items added.
            pageData.RecordCount = count;
            return pageData;
        }

        #endregion
    }
}
