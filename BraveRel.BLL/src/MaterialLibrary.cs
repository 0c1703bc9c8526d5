/*
 * Wraps the data-access object of the same name for material-library records and turns the
 * DataTables it returns into lists of model objects. Every query overload ends either in a raw
 * DataTable or in DataTableToList, which builds one model per row by reading columns by name. Save
 * first asks Exists for the model's Id and then calls Update or Add, passing the same optional
 * SqlTransaction to both steps. GetPageData runs the paged GetList, converts its rows, and stores
 * them with the total count that the data layer reports.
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
    public class MaterialLibrary
    {
        /// <summary>
        /// Every method here delegates to this object. It is readonly, so whichever constructor ran
        /// fixes it for the life of the instance.
        /// </summary>
        private readonly BraveRel.DAL.MaterialLibrary dal;
        public MaterialLibrary()
        {
            dal = new BraveRel.DAL.MaterialLibrary();
        }

       /// <summary>
       /// Passes dbName unchanged to the data layer. The parameterless constructor leaves the
       /// database choice to the data layer's own default.
       /// </summary>
       public MaterialLibrary( string dbName)
        {
            dal = new BraveRel.DAL.MaterialLibrary( dbName);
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

        public virtual bool Save(BraveRel.Model.MaterialLibrary model)
        {
            return Save(model, null);
        }
        /// <summary>
        /// Upsert keyed only on model.Id. If Exists finds the Id, Update rewrites the whole model;
        /// otherwise Add inserts it. The check and the write are two separate data-layer calls, and
        /// only a shared tran keeps them in one transaction. A model whose Id was never set keeps
        /// its default of 0, so it is updated only if a row with Id 0 exists.
        /// </summary>
        public virtual bool Save(BraveRel.Model.MaterialLibrary model, SqlTransaction tran)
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

        public virtual bool Add(BraveRel.Model.MaterialLibrary model)
        {
            return dal.Add(model);
        }

        public virtual bool Add(BraveRel.Model.MaterialLibrary model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        public virtual bool Update(BraveRel.Model.MaterialLibrary model)
        {
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.MaterialLibrary model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// Both strings go to the data layer unchanged, and this layer performs no checks on them.
        /// </summary>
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

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


        public virtual BraveRel.Model.MaterialLibrary GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// Loads every row that matches strWhere and keeps only the first. With several matches,
        /// the result depends on the order the data layer returns rows in. With no match, the
        /// method returns null.
        /// </summary>
        public virtual BraveRel.Model.MaterialLibrary  GetModel(string strWhere)
        {
            List<BraveRel.Model.MaterialLibrary> modelList = GetModelList(strWhere);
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
        /// Calls the data layer directly with an empty filter instead of going through this class's
        /// virtual GetList. An override of GetList(string) therefore does not change this result.
        /// </summary>
        public virtual List<BraveRel.Model.MaterialLibrary> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MaterialLibrary> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.MaterialLibrary> GetModelList(int top ,string fileNames,string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MaterialLibrary> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Reads each column by name, so dt must contain every column used below, or indexing
        /// throws. Reading Rows on a null dt throws NullReferenceException here. A DBNull value
        /// becomes an empty string through ToString, so for the checked columns an empty value
        /// leaves the model's default in place and skips parsing.
        /// </summary>
        public virtual List<BraveRel.Model.MaterialLibrary> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.MaterialLibrary> modelList = new List<BraveRel.Model.MaterialLibrary>();
           int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MaterialLibrary model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MaterialLibrary();
                     // Example: a DBNull Id turns into "", the branch is skipped, and Id stays 0.
                     // A non-numeric text value makes long.Parse throw FormatException, which
                     // aborts the whole list.
                     if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Text columns skip the empty check, so DBNull becomes an empty string rather
                    // than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                     if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId =   Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                     if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId =   Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                     if (dt.Rows[n]["ImgSource"].ToString() != "")
                    {
                        model.ImgSource = int.Parse(dt.Rows[n]["ImgSource"].ToString());
                    }
                    model.ImgPath = dt.Rows[n]["ImgPath"].ToString();
                    model.QRCodePath = dt.Rows[n]["QRCodePath"].ToString();
                    model.MaterialContent = dt.Rows[n]["MaterialContent"].ToString();
                    model.MaterialContent2 = dt.Rows[n]["MaterialContent2"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                     if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // ToString formats the stored DateTime in the current culture and Parse
                        // reads it back the same way. Fractions of a second that the general
                        // format does not print are lost.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                     if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                     if (dt.Rows[n]["QRSource"].ToString() != "")
                    {
                        model.QRSource = int.Parse(dt.Rows[n]["QRSource"].ToString());
                    }
                    model.QRItemId = dt.Rows[n]["QRItemId"].ToString();
                    model.CompositePath = dt.Rows[n]["CompositePath"].ToString();
                     if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    // A bit column prints as "True" or "False", which is why the value is
                    // lowercased before comparing; "1" covers numeric storage. Example: "True"
                    // gives true, while "0" or "False" gives false.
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
                     if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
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
            // Goes through the virtual GetList(string) with an empty filter, so an override of
            // that method changes this one too.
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
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MaterialLibrary> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Example: if the data layer reports 35 matching rows and returns 10 of them, Items
            // receives those 10 models and RecordCount is set to 35.
            BraveRel.Model.PageData<BraveRel.Model.MaterialLibrary> pageModel = new BraveRel.Model.PageData<BraveRel.Model.MaterialLibrary>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.MaterialLibrary> modelList = DataTableToList(dt);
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
