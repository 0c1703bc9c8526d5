/*
 * Gives callers district records as BraveRel.Model.District objects or as DataTables by forwarding
 * each call to the one BraveRel.DAL.District held in dal. Reads come back as DataTables, and
 * DataTableToList turns them into models for GetModel(string), the GetModelList overloads and
 * GetPageData. Save asks Exists first and then calls Update or Add. Overloads that take a
 * SqlTransaction pass it to the data layer so a caller can group several calls in one transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 行政区
	/// </summary>
	public class District
	{
		/// <summary>
		/// Assigned once in a constructor and read-only after that; every database call made by
		/// this class goes through this instance.
		/// </summary>
		private readonly BraveRel.DAL.District dal;
		public District()
		{
            dal = new BraveRel.DAL.District();
		}

        /// <summary>
        /// Passes dbName on to the data-layer constructor instead of using its parameterless one.
        /// </summary>
        public District(string dbName)
        {
            dal = new BraveRel.DAL.District(dbName);
        }
		#region  BasicMethod

		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
		public virtual bool Exists(string  where)
		{
			return dal.Exists(where);
		}

        public virtual bool Save(BraveRel.Model.District model) 
        {
            // Takes the same Exists-then-write path as the two-argument overload, with tran set to
            // null.
            return Save(model, null);
        }
        /// <summary>
        /// Save picks Update or Add from the virtual Exists(long), which runs on tran as the write
        /// that follows does. Overriding Exists, Update or Add in a subclass changes what Save
        /// does.
        /// </summary>
        public virtual bool Save(BraveRel.Model.District model, SqlTransaction tran) 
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


		public virtual bool Add(BraveRel.Model.District model)
		{
            return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.District model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		public virtual bool Update(BraveRel.Model.District model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.District model, SqlTransaction tran)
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

		public virtual bool Delete(long Id)
		{
			
			return dal.Delete(Id);
		}

        public virtual bool Delete(long Id, SqlTransaction tran)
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

		public virtual int DeleteByWhere(string  where)
		{
			return dal.DeleteByWhere(where);
		}

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		public virtual BraveRel.Model.District GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}


		/// <summary>
		/// Fetches every matching row through GetModelList and keeps only the first, in the order
		/// the data layer returns them. Returns null when nothing matches, so callers must check
		/// the result before using it.
		/// </summary>
		public virtual BraveRel.Model.District GetModel(string strWhere)
		{
			List<BraveRel.Model.District> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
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

		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		public virtual List<BraveRel.Model.District> GetModelList()
		{
			// Reads straight from dal with an empty filter instead of calling the virtual GetList,
			// so a subclass override of GetList has no effect here.
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.District> GetModelList(string strWhere)
		{
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.District> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt=dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.District> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt=dal.GetList(strWhere,orderBy,pageSize,pageIndex, out Counts);
			return DataTableToList(dt);
		}

	
		/// <summary>
		/// Builds one model per row, in row order; an empty table gives an empty list, not null.
		/// Each column named below must exist in dt, or the row indexer throws. A DBNull cell's
		/// ToString is an empty string, so numbers are parsed only from non-empty text. For
		/// example, Id "12", Parent DBNull and Type "2" give Id 12 and Type 2, and Parent keeps the
		/// value a new model starts with.
		/// </summary>
		public virtual List<BraveRel.Model.District> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.District> modelList = new List<BraveRel.Model.District>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.District model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.District();
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						// long.Parse throws on text that is not a number or is outside the long
						// range, and that aborts the whole conversion.
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					model.AreaName = dt.Rows[n]["AreaName"].ToString();
					if(dt.Rows[n]["Parent"].ToString()!="")
					{
						model.Parent=long.Parse(dt.Rows[n]["Parent"].ToString());
					}
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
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
			// Goes through the virtual GetList(string) with an empty filter, unlike
			// GetModelList(), so an override of GetList changes this result.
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
        /// Gets one page through the virtual five-argument GetList, maps it with DataTableToList
        /// and copies the models into pagedata.Items. RecordCount is the total that the data layer
        /// reports through Counts, not the number of rows on this page.
        /// </summary>
        public virtual PageData<BraveRel.Model.District> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.District> pagedata = new PageData<BraveRel.Model.District>();
            int recordCount = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            foreach (var m in DataTableToList(dt))
            {
                pagedata.Items.Add(m);
            }
            pagedata.RecordCount = recordCount;
            return pagedata;
        }
		#endregion  BasicMethod
		#region  ExtensionMethod

		#endregion  ExtensionMethod
	}
}
