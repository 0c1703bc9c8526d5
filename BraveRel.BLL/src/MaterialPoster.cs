/*
 * Wraps the data-access object of the same name for poster records, each holding an AffidataId
 * GUID, type and use-state codes, an image name, two flags, and creation details. Queries either
 * return raw DataTables or map rows to models through DataTableToList, where empty column values
 * leave model defaults and non-empty values are parsed. Save chooses between Update and Add by
 * asking Exists for the model's Id and threads an optional SqlTransaction through both calls.
 * GetPageData joins the paged query, the row conversion, and the reported total into a single
 * PageData result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.BLL
{
    public class MaterialPoster
    {
        /// <summary>
        /// This instance is fixed at construction. The parameterless constructor uses the data
        /// layer's default database, and the other uses dbName.
        /// </summary>
        private readonly BraveRel.DAL.MaterialPoster dal;
        public MaterialPoster()
        {
            dal = new BraveRel.DAL.MaterialPoster();
        }

       public MaterialPoster( string dbName)
        {
            dal = new BraveRel.DAL.MaterialPoster( dbName);
        }

        #region  BasicMethod
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.MaterialPoster model)
        {
            return Save(model, null);
        }
        /// <summary>
        /// A first save creates the row. A later save with the same Id overwrites it in full
        /// through Update(model, tran). Exists and the write use one transaction only when tran is
        /// not null.
        /// </summary>
        public virtual bool Save(BraveRel.Model.MaterialPoster model, SqlTransaction tran)
        {
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }

        public virtual bool Add(BraveRel.Model.MaterialPoster model)
        {
            return dal.Add(model);
        }

        public virtual bool Add(BraveRel.Model.MaterialPoster model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        public virtual bool Update(BraveRel.Model.MaterialPoster model)
        {
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.MaterialPoster model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }

        /// <summary>
        /// ids is passed through as one string, so its format is whatever the data layer expects.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


        public virtual BraveRel.Model.MaterialPoster GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// Returns the first poster among all rows matching strWhere, or null when there is none.
        /// No ordering is passed, so with several matches the choice rests on the data layer's row
        /// order.
        /// </summary>
        public virtual BraveRel.Model.MaterialPoster  GetModel(string strWhere)
        {
            List<BraveRel.Model.MaterialPoster> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            return null;
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// top, fileNames, strWhere and orderBy are forwarded as given. Any column list in
        /// fileNames must still include every column that DataTableToList reads if the result is
        /// later converted, as GetModelList(int, string, string, string) does.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top,fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.MaterialPoster> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MaterialPoster> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.MaterialPoster> GetModelList(int top ,string fileNames,string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MaterialPoster> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Reading Rows on a null dt throws NullReferenceException. An empty table returns an empty
        /// list. Each row yields one poster, and a failed Guid.Parse, int.Parse or DateTime.Parse
        /// on any row throws, so no partial list is returned.
        /// </summary>
        public virtual List<BraveRel.Model.MaterialPoster> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.MaterialPoster> modelList = new List<BraveRel.Model.MaterialPoster>();
           int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MaterialPoster model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MaterialPoster();
                     if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                     // Example: a DBNull AffidataId gives "", so the branch is skipped and
                     // AffidataId stays at its default. A malformed non-empty value makes
                     // Guid.Parse throw FormatException.
                     if (dt.Rows[n]["AffidataId"].ToString() != "")
                    {
                        model.AffidataId =   Guid.Parse(dt.Rows[n]["AffidataId"].ToString());
                    }
                     if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                     if (dt.Rows[n]["UseState"].ToString() != "")
                    {
                        model.UseState = int.Parse(dt.Rows[n]["UseState"].ToString());
                    }
                    // There are three outcomes. DBNull leaves IsOnlyQRCode at its default; "1" or
                    // any casing of "true" sets true; every other non-empty value, such as "0" or
                    // "False", sets false.
                    if (dt.Rows[n]["IsOnlyQRCode"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsOnlyQRCode"].ToString() == "1") || (dt.Rows[n]["IsOnlyQRCode"].ToString().ToLower() == "true"))
                        {
                            model.IsOnlyQRCode = true;
                        }
                        else
                        {
                            model.IsOnlyQRCode = false;
                        }
                    }
                     if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                     // The DateTime goes through its current-culture string form and back, so
                     // precision below what that form prints is lost.
                     if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    // Release follows the same rule as IsOnlyQRCode: DBNull keeps the default, "1"
                    // or "true" in any case sets true, and anything else sets false.
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // fldName is forwarded ahead of the other paging arguments. Rows from this overload
            // are not passed to DataTableToList here, so they need not contain the converter's
            // columns.
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MaterialPoster> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Counts starts at 0 and is overwritten by the out argument of the paged GetList.
            // Example: a page of 10 rows out of 35 gives 10 Items and a RecordCount of 35.
            BraveRel.Model.PageData<BraveRel.Model.MaterialPoster> pageModel = new BraveRel.Model.PageData<BraveRel.Model.MaterialPoster>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.MaterialPoster> modelList = DataTableToList(dt);
            foreach (var m in modelList)
            {
                pageModel.Items.Add(m);
            }
            pageModel.RecordCount = Counts;
            return pageModel;
        }

        #endregion  BasicMethod
    }
}
