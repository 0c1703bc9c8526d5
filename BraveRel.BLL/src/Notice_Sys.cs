/*
 * Serves Notice_Sys records from one fixed database through a business-layer object that mostly
 * forwards calls to a data-access object. Save decides between Update and Add by first asking
 * Exists about the Guid key. Read methods either hand back the DAL's DataTable or pass it through
 * DataTableToList, which turns each row into a Notice_Sys model. GetModel(string) and GetPageData
 * build on that list. A SqlTransaction given to any overload is forwarded as is and never
 * committed or rolled back here.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{	
	/// <summary>
	/// 系统公告业务逻辑层
	/// </summary>
	public class Notice_Sys
	{
		private readonly BraveRel.DAL.Notice_Sys dal;
		/// <summary>
		/// Only this parameterless constructor exists, and it always gives the DAL the same fixed
		/// database name, so every instance targets one database.
		/// </summary>
		public Notice_Sys()
		{
            dal = new BraveRel.DAL.Notice_Sys("WelleLixDB_Sys");
        }

        #region  BasicMethod

        /// <summary>
        /// The key is a Guid here, so Exists, Delete and GetModel take a Guid rather than a long.
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		public virtual bool Save(BraveRel.Model.Notice_Sys model)
		{
			// With a null transaction, the existence check and the write that follows each run on
			// their own.
			return Save(model, null);
		}
		/// <summary>
		/// Insert-or-update keyed on model.Id. The existence check is given tran too, so it sees
		/// rows written earlier in that transaction.
		/// </summary>
		public virtual bool Save(BraveRel.Model.Notice_Sys model, SqlTransaction tran)
		{
			// All three calls are virtual, so a subclass overriding Exists, Update or Add also
			// changes Save.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);	
			}
			else
			{
				return Add(model, tran);
			}
		}

		public virtual bool Add(BraveRel.Model.Notice_Sys model)
		{
			return dal.Add(model);
		}

		public virtual bool Add(BraveRel.Model.Notice_Sys model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		public virtual bool Update(BraveRel.Model.Notice_Sys model)
		{
			return dal.Update(model);
		}

		public virtual bool Update(BraveRel.Model.Notice_Sys model, SqlTransaction tran)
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
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}

		public virtual bool Delete(Guid Id, SqlTransaction tran)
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
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        public virtual BraveRel.Model.Notice_Sys GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// Loads every matching row as a model and keeps the first, in DAL row order; with no match
        /// it returns null.
        /// </summary>
        public virtual BraveRel.Model.Notice_Sys GetModel(string strWhere)
        {
            List<BraveRel.Model.Notice_Sys> models = GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }	

		/// <summary>
		/// Reads through dal.GetList instead of the virtual GetList, so overriding GetList leaves
		/// the model-list overloads unchanged.
		/// </summary>
		public virtual List<BraveRel.Model.Notice_Sys> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        public virtual List<BraveRel.Model.Notice_Sys> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.Notice_Sys> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.Notice_Sys> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Converts rows to models one by one. An empty table gives an empty list, and a null one
        /// throws at dt.Rows. Any column named below but absent from the table makes the row
        /// indexer throw ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.Notice_Sys> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.Notice_Sys> modelList = new List<BraveRel.Model.Notice_Sys>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Notice_Sys model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.Notice_Sys();
                    // A DBNull Id prints as an empty string and is skipped, leaving the property
                    // at its default; malformed text makes Guid.Parse throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Text columns skip the empty check, so a DBNull Title, Content, Creater or
                    // Remark arrives as an empty string, never null.
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.Content = dt.Rows[n]["Content"].ToString();
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text with the current culture, so the cell's
                        // string form must match that culture's date format.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or "true", ignoring case, make Release true; a bool column
                        // prints "True" and passes after ToLower, while "0" or any other non-empty
                        // text gives false.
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
        /// Goes through the virtual GetList, so it picks up an override that GetModelList() would
        /// miss.
        /// </summary>
        public virtual DataTable GetAllList()
        {
            return GetList("");
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// RecordCount is filled from the DAL's out count, independent of how many models reach
        /// Items from the returned page.
        /// </summary>
        public virtual PageData<BraveRel.Model.Notice_Sys> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.Notice_Sys> result = new PageData<BraveRel.Model.Notice_Sys>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.Notice_Sys> models = DataTableToList(dt);
            foreach (BraveRel.Model.Notice_Sys r in models)
            {
                result.Items.Add(r);
            }
            result.RecordCount = Counts;
            return result;
        }
		#endregion  BasicMethod
	}
}
