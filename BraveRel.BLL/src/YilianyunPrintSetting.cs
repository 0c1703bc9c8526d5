/*
 * Forwards persistence of print-setting rows to one data-access object and parses its DataTable
 * results into model objects, turning a flag column into a bool along the way. Writes take an
 * optional SqlTransaction that is passed through as given, and Save combines the update and insert
 * calls into one upsert. Every read passes through a data-layer GetList overload and then
 * DataTableToList, which GetModel(string) and GetPageData reuse. The only state is the data-access
 * object picked by the constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	///YilianyunPrintSetting
	/// </summary>
	public class YilianyunPrintSetting
	{
        /// <summary>
        /// Assigned once in a constructor: the no-argument one uses the data layer's own default,
        /// and the other passes dbName on.
        /// </summary>
        private readonly BraveRel.DAL.YilianyunPrintSetting dal;
        #region  BasicMethod

        public YilianyunPrintSetting()
        {    dal = new BraveRel.DAL.YilianyunPrintSetting();    }
        public YilianyunPrintSetting(string dbName)
        {   dal = new BraveRel.DAL.YilianyunPrintSetting(dbName);    }

        /// <summary>
        /// Unlike Exists in the print-record class, this takes no transaction, and Save below does
        /// not call it.
        /// </summary>
        public virtual bool Exists(long Id)
        {
            return dal.Exists(Id);
        }

        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.YilianyunPrintSetting model)
        {
            // With null as tran, Update(model, null) is tried first and Add(model, null) runs only
            // if it returns false.
            return Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.YilianyunPrintSetting model, SqlTransaction tran)
        {
            // Id alone decides insert versus update. An existing Id overwrites that row and any
            // other Id adds a new one. The update is tried first and the insert follows only when
            // no row was updated; both run inside tran.
            if (Update(model, tran))
            {
                return true;
            }
            else
            {
                return Add(model, tran);
            }
        }		
        public virtual bool Add(BraveRel.Model.YilianyunPrintSetting model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.YilianyunPrintSetting model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        public virtual bool Update(BraveRel.Model.YilianyunPrintSetting model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.YilianyunPrintSetting model, SqlTransaction tran)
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
            return dal.Delete(Id, tran);
        }

        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

		public virtual int DeleteByWhere(string where)
		{    return dal.DeleteByWhere(where);      }
        
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{    return dal.DeleteByWhere(where, tran);      }

        public virtual BraveRel.Model.YilianyunPrintSetting GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }
        
        public virtual BraveRel.Model.YilianyunPrintSetting GetModel(string strWhere)
        {
            // Every matching row is read and converted before the first is taken; no match gives
            // null.
            List<BraveRel.Model.YilianyunPrintSetting> model = GetModelList(strWhere);
            if (model.Count <= 0)
            {	return null;	}
            else
            {  return model[0];	}
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.YilianyunPrintSetting> GetModelList()
        {
            DataTable DT = dal.GetList("");
            return DataTableToList(DT);
        }
        public virtual List<BraveRel.Model.YilianyunPrintSetting> GetModelList(string strWhere)
        {
            DataTable DT = dal.GetList(strWhere);
            return DataTableToList(DT);
        }
        /// <summary>
        /// The table from this query is parsed by DataTableToList, so fileNames must keep every
        /// column that method reads.
        /// </summary>
        public virtual List<BraveRel.Model.YilianyunPrintSetting> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable DT = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(DT);
        }

        public virtual List<BraveRel.Model.YilianyunPrintSetting> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the data layer through out, and the list covers only one
            // page.
            DataTable DT = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(DT);
        }

        /// <summary>
        /// Builds one model per row, looking each column up by name. A missing column throws
        /// ArgumentException, and a null dt throws before the loop starts.
        /// </summary>
        public virtual List<BraveRel.Model.YilianyunPrintSetting> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.YilianyunPrintSetting> modelList = new List<BraveRel.Model.YilianyunPrintSetting>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.YilianyunPrintSetting model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.YilianyunPrintSetting();
                    // DBNull becomes an empty string through ToString, so NULL in Id,
                    // QuarazoDataId, IsDefault or CreateTime leaves the model's initial value in
                    // place.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // QuarazoDataId must be text the Guid constructor accepts; otherwise
                    // FormatException stops the whole list.
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = new Guid(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    // Machine_Code and PrintName are copied as text, and NULL becomes an empty
                    // string.
                    model.Machine_Code = dt.Rows[n]["Machine_Code"].ToString();
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        // Only "1" or any casing of "true" gives true. An int column holding 1 and
                        // a bit column whose ToString is "True" both pass, while "0", "False" or
                        // "yes" give false.
                        if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    model.PrintName = dt.Rows[n]["PrintName"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed under the current culture, the same culture that produced the
                        // text through ToString.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }


                    modelList.Add(model);
                }
            }
            return modelList;
        }

        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string) with an empty filter, so an override of
            // that overload also changes this result.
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
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.YilianyunPrintSetting> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.YilianyunPrintSetting> listData = new PageData<BraveRel.Model.YilianyunPrintSetting>();
            int Counts = 0;
            // The initial 0 is always replaced, because the callee must assign an out argument.
            DataTable list = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.YilianyunPrintSetting> modelList = DataTableToList(list);
            foreach (var model in modelList)
            {
                // Items must already exist once PageData is constructed; models are added in row
                // order.
                listData.Items.Add(model);
            }
            // RecordCount is the data layer's total, which can exceed Items.Count when only one
            // page is loaded.
            listData.RecordCount = Counts;
            return listData;
        }

        #endregion  BasicMethod
	}
}
