/*
 * Wraps the data-access object of the same name for detail rows, each of which carries a
 * MaterialLibraryId, an image path and description, and a sort number. Reads either return
 * DataTables or pass through DataTableToList. Writes go straight to the data layer, and Save picks
 * Update or Add based on Exists. Unlike the other converters in this layer, DataTableToList here
 * accepts a null table and returns an empty list for it, so GetPageData yields no items when the
 * data layer returns no table.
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
    public class MaterialLibraryDetail
    {
        /// <summary>
        /// Set once by a constructor. The dbName overload sends every call from this instance to
        /// the database that name selects in the data layer.
        /// </summary>
        private readonly BraveRel.DAL.MaterialLibraryDetail dal;
        public MaterialLibraryDetail()
        {
            dal = new BraveRel.DAL.MaterialLibraryDetail();
        }

       public MaterialLibraryDetail( string dbName)
        {
            dal = new BraveRel.DAL.MaterialLibraryDetail( dbName);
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

        public virtual bool Save(BraveRel.Model.MaterialLibraryDetail model)
        {
            return Save(model, null);
        }
        /// <summary>
        /// With a non-null tran, the existence check and the following insert or update run in the
        /// same transaction. Save(model) passes null, so the two calls run independently.
        /// </summary>
        public virtual bool Save(BraveRel.Model.MaterialLibraryDetail model, SqlTransaction tran)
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

        public virtual bool Add(BraveRel.Model.MaterialLibraryDetail model)
        {
            return dal.Add(model);
        }

        public virtual bool Add(BraveRel.Model.MaterialLibraryDetail model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        public virtual bool Update(BraveRel.Model.MaterialLibraryDetail model)
        {
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.MaterialLibraryDetail model, SqlTransaction tran)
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

        /// <summary>
        /// Returns the int that the data layer reports, whereas Delete and DeleteList return bool.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


        public virtual BraveRel.Model.MaterialLibraryDetail GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// Converts every match and then discards all rows but the first. A strWhere that matches
        /// many detail rows still loads them all.
        /// </summary>
        public virtual BraveRel.Model.MaterialLibraryDetail  GetModel(string strWhere)
        {
            List<BraveRel.Model.MaterialLibraryDetail> modelList = GetModelList(strWhere);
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

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top,fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// Uses an empty filter through the data layer directly, not through the virtual
        /// GetList(string).
        /// </summary>
        public virtual List<BraveRel.Model.MaterialLibraryDetail> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MaterialLibraryDetail> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.MaterialLibraryDetail> GetModelList(int top ,string fileNames,string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MaterialLibraryDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Builds one detail model per row. Both Id and MaterialLibraryId are parsed as long, and
        /// SortNumber as int. Any non-empty value that does not parse throws FormatException and
        /// aborts the whole list.
        /// </summary>
        public virtual List<BraveRel.Model.MaterialLibraryDetail> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.MaterialLibraryDetail> modelList = new List<BraveRel.Model.MaterialLibraryDetail>();
            // This guard makes a null table produce an empty list instead of throwing.
            // GetModel(string) then returns null, and GetPageData returns a page with no items.
            if (dt == null)
                return modelList;
           int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MaterialLibraryDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MaterialLibraryDetail();
                     if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                     // A DBNull link leaves MaterialLibraryId at its default of 0 rather than
                     // marking it as missing.
                     if (dt.Rows[n]["MaterialLibraryId"].ToString() != "")
                    {
                        model.MaterialLibraryId = long.Parse(dt.Rows[n]["MaterialLibraryId"].ToString());
                    }
                    // ImgPath and ImgDescription are copied as text, so DBNull becomes an empty
                    // string.
                    model.ImgPath = dt.Rows[n]["ImgPath"].ToString();
                    model.ImgDescription = dt.Rows[n]["ImgDescription"].ToString();
                     // SortNumber is only copied here. The list keeps the order of the table's
                     // rows, and no sorting is applied in this method.
                     if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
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
            // Counts is an out value that the data layer sets to its total. This layer only
            // forwards it.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MaterialLibraryDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // RecordCount takes the total count while Items holds just the converted rows of one
            // page. With a null table, Items stays empty but RecordCount still takes the reported
            // count.
            BraveRel.Model.PageData<BraveRel.Model.MaterialLibraryDetail> pageModel = new BraveRel.Model.PageData<BraveRel.Model.MaterialLibraryDetail>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.MaterialLibraryDetail> modelList = DataTableToList(dt);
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
