/*
 * Gives the business layer access to visit record rows through one DAL.FloorArticleVisitRecord per
 * instance. Exists, Add, Update and the delete methods forward straight to the DAL, most with an
 * optional SqlTransaction, and Save chooses Update or Add by checking Exists on the model's Id
 * under the same transaction. Reads return the DAL's DataTable or convert it with DataTableToList
 * into Model.FloorArticleVisitRecord objects carrying two GUID fields, ItemId, VisitDate,
 * VisitTime, Source and Release. GetModel(string) and GetPageData reuse that conversion, one for a
 * single match and the other for a page paired with the DAL's count.
 */
using System;
using System.Data;
using System.Collections.Generic;

using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// FloorArticleVisitRecord
    /// </summary>
    public class FloorArticleVisitRecord
    {
        /// <summary>
        /// Assigned once in a constructor and read-only, so every method uses the same DAL object.
        /// </summary>
        private readonly BraveRel.DAL.FloorArticleVisitRecord dal;
        public FloorArticleVisitRecord()
        {
            dal = new BraveRel.DAL.FloorArticleVisitRecord();
        }
        /// <summary>
        /// dbName goes to the DAL constructor unchanged; the other constructor uses the DAL's
        /// default constructor.
        /// </summary>
        public FloorArticleVisitRecord(string dbName)
        {
            dal = new BraveRel.DAL.FloorArticleVisitRecord(dbName);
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
        /// There is no transaction overload, so this check can't be given a caller's transaction.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorArticleVisitRecord model)
        {
            // Passes a null transaction, so the Exists check and the chosen write both get tran as
            // null.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorArticleVisitRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The Id alone chooses the branch: an existing Id updates that row, and any other Id
            // adds a new one. The existence check is given tran too, so it sees rows written
            // earlier in that transaction.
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
        public virtual bool Add(BraveRel.Model.FloorArticleVisitRecord model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorArticleVisitRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorArticleVisitRecord model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorArticleVisitRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// Caller-built SQL fragments, forwarded to the DAL without checks.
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
            // ids reaches the DAL as a single string that this layer does not parse.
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
            // Returns the DAL's int result instead of a bool.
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
        public virtual BraveRel.Model.FloorArticleVisitRecord GetModel(long Id)
        {

            // The DAL returns the model itself, so the rules in DataTableToList don't apply here.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorArticleVisitRecord GetModel(string strWhere)
        {
            // All matching rows are converted before the first is taken, so a broad filter costs a
            // full conversion.
            List<BraveRel.Model.FloorArticleVisitRecord> list = GetModelList(strWhere);
            // DataTableToList here returns a list or throws, never null, so only Count needs
            // testing.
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
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleVisitRecord> GetModelList()
        {
            // Uses the DAL directly, so an override of GetList(string) has no effect here.
            System.Data.DataTable ds = dal.GetList("");
            return
              DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleVisitRecord> GetModelList(string strWhere)
        {
            System.Data.DataTable ds = dal.GetList(strWhere);
            return
              DataTableToList(ds);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleVisitRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The returned table must hold every column DataTableToList reads, or indexing the row
            // throws ArgumentException during conversion.
            System.Data.DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);

            return
              DataTableToList(ds);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleVisitRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL call; the list reflects only the rows of the table that
            // call returned.
            System.Data.DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return
              DataTableToList(ds);
        }

        /// <summary>
        /// dt is read at once and must not be null; zero rows give an empty list, otherwise one
        /// model per row in row order. An exception from any parse stops the whole conversion with
        /// no partial result.
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleVisitRecord> DataTableToList(System.Data.DataTable dt)
        {
            System.Collections.Generic.List<BraveRel.Model.FloorArticleVisitRecord> modelList = new System.Collections.Generic.List<Model.FloorArticleVisitRecord>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.FloorArticleVisitRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FloorArticleVisitRecord();
                    // DBNull gives "" through ToString, so a NULL Id leaves the default in place.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        // CustomerId is parsed like ManufacturersId; text that isn't a GUID throws
                        // FormatException.
                        model.CustomerId = System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        // ItemId is parsed as long; non-numeric text throws FormatException.
                        model.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    if (dt.Rows[n]["VisitDate"].ToString() != "")
                    {
                        // VisitDate and VisitTime are parsed separately, each with DateTime.Parse
                        // under the current culture, so a NULL in one leaves only that property at
                        // its default.
                        model.VisitDate = DateTime.Parse(dt.Rows[n]["VisitDate"].ToString());
                    }
                    if (dt.Rows[n]["VisitTime"].ToString() != "")
                    {
                        model.VisitTime = DateTime.Parse(dt.Rows[n]["VisitTime"].ToString());
                    }
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        // Source must parse as an int; text outside the int range throws
                        // OverflowException.
                        model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any casing gives true, so a bit column's "True" matches
                        // after ToLower; other non-empty text such as "0" gives false.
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

        public virtual System.Data.DataTable GetAllList()
        {
            // Routes through the virtual GetList(string) with an empty filter string, so an
            // override of that method applies here.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取列表数据
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded first; otherwise this matches the five-argument overload.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual BraveRel.Model.PageData<BraveRel.Model.FloorArticleVisitRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.FloorArticleVisitRecord> pageData = new Model.PageData<Model.FloorArticleVisitRecord>();
            // Initial value only; the out argument of GetList replaces it.
            int count = 0;
            // Built on the virtual GetList and DataTableToList, so overriding either changes this
            // page.
            System.Data.DataTable ds = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            foreach (BraveRel.Model.FloorArticleVisitRecord model in DataTableToList(ds))
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the DAL's count, not computed from the items added.
            pageData.RecordCount = count;
            return pageData;
        }

        #endregion
    }
}
