/*
 * Gives callers a business-layer object for MultiLevelUnit records whose methods mostly forward
 * straight to one data-access object. Writes reach the DAL either directly or through Save, which
 * checks for the Id and then picks Update or Add. Reads come back as raw DataTables or as typed
 * lists. Every typed list, including the paged result of GetPageData, is built by DataTableToList.
 * Overloads taking a SqlTransaction pass it on unchanged; nothing here commits or rolls it back,
 * so that stays with the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{	
	/// <summary>
	/// 业务逻辑层
	/// </summary>
	public class MultiLevelUnit
	{
		/// <summary>
		/// Set once by a constructor and used by every method, so one instance always works through
		/// the same DAL configuration.
		/// </summary>
		private readonly BraveRel.DAL.MultiLevelUnit dal;
		public MultiLevelUnit()
		{
		    dal = new BraveRel.DAL.MultiLevelUnit();
		}

		/// <summary>
		/// dbName goes straight to the DAL constructor; the parameterless constructor leaves the
		/// choice to the DAL's default.
		/// </summary>
		public MultiLevelUnit(string dbName)
		{
			dal = new BraveRel.DAL.MultiLevelUnit(dbName);
		}

		#region  BasicMethod

		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		public virtual bool Save(BraveRel.Model.MultiLevelUnit model)
		{
			// Passing null makes both the existence check and the chosen write run without a
			// transaction.
			return Save(model, null);
		}
		/// <summary>
		/// Insert-or-update keyed on model.Id. The existence check is given tran too, so it sees
		/// rows written earlier in that transaction.
		/// </summary>
		public virtual bool Save(BraveRel.Model.MultiLevelUnit model, SqlTransaction tran)
		{
			// Exists, Update and Add are virtual, so overriding any of them in a subclass changes
			// what Save does too.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);	
			}
			else
			{
				return Add(model, tran);
			}
		}

		public virtual bool Add(BraveRel.Model.MultiLevelUnit model)
		{
			return dal.Add(model);
		}

		public virtual bool Add(BraveRel.Model.MultiLevelUnit model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		public virtual bool Update(BraveRel.Model.MultiLevelUnit model)
		{
			return dal.Update(model);
		}

		public virtual bool Update(BraveRel.Model.MultiLevelUnit model, SqlTransaction tran)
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
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        public virtual BraveRel.Model.MultiLevelUnit GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// Takes the first model in the order the DAL returned rows; no match gives null instead of
        /// an exception.
        /// </summary>
        public virtual BraveRel.Model.MultiLevelUnit GetModel(string strWhere)
        {
            List<BraveRel.Model.MultiLevelUnit> models = GetModelList(strWhere);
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
		/// These overloads call dal.GetList directly, not this class's virtual GetList, so an
		/// override of GetList does not reach them.
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelUnit> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        public virtual List<BraveRel.Model.MultiLevelUnit> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// If fileNames leaves out Id, ManuUnitId, CustomerId, OrderIndex or Release, the DataRow
        /// indexer in DataTableToList throws ArgumentException for the missing column.
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelUnit> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MultiLevelUnit> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Builds one new model per row in table order; an empty table yields an empty list, and a
        /// null table throws at dt.Rows.
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelUnit> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.MultiLevelUnit> modelList = new List<BraveRel.Model.MultiLevelUnit>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MultiLevelUnit model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MultiLevelUnit();
                    // DBNull.ToString gives an empty string, so a null cell is skipped and the
                    // property keeps its default; text that is not a valid number or Guid makes
                    // Parse throw and stops the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManuUnitId"].ToString() != "")
                    {
                        model.ManuUnitId = long.Parse(dt.Rows[n]["ManuUnitId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or "true" in any letter case count as true: a bit column read
                        // as a bool prints "True", which ToLower turns into "true", while "0" or
                        // "False" give false.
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
        /// Unlike GetModelList(), this goes through the virtual GetList, so it follows an override
        /// of GetList(string).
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
        /// Items gets only the models built from the returned table, while RecordCount takes the
        /// count the DAL reports through Counts, so the two come from separate sources.
        /// </summary>
        public virtual PageData<BraveRel.Model.MultiLevelUnit> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.MultiLevelUnit> result = new PageData<BraveRel.Model.MultiLevelUnit>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.MultiLevelUnit> models = DataTableToList(dt);
            foreach (BraveRel.Model.MultiLevelUnit r in models)
            {
                result.Items.Add(r);
            }
            result.RecordCount = Counts;
            return result;
        }
		#endregion  BasicMethod
	}
}
