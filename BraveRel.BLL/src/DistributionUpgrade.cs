/*
 * Maps DistributionUpgrade rows between the data-access object and model objects. All storage work
 * is passed to the data-access object held in dal. Reads return either the raw DataTable or a list
 * built by DataTableToList, which parses each column by name. Save is an upsert keyed on Id: it
 * calls Exists first, then Update or Add, with the caller's transaction passed through every step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	public class DistributionUpgrade
	{
		/// <summary>
		/// Chosen at construction and readonly, so each instance keeps using the same data-access
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.DistributionUpgrade dal;
        public DistributionUpgrade() 
        {
           dal = new BraveRel.DAL.DistributionUpgrade();
        }
        /// <summary>
        /// dbName is passed straight to the data-access constructor to choose a database other than
        /// the default.
        /// </summary>
        public DistributionUpgrade(string dbName) 
        {
           dal = new BraveRel.DAL.DistributionUpgrade(dbName);
        }
		/// <summary>
		/// Called by Save with Save's own transaction, so that the check and the write share that
		/// transaction.
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

		/// <summary>
		/// Delegates to the two-argument Save with no transaction.
		/// </summary>
		public virtual bool	Save(BraveRel.Model.DistributionUpgrade model)
		{
            return Save(model, null);
		}

        /// <summary>
        /// An existing Id leads to Update, and any other Id leads to Add; the chosen call's result
        /// is returned. Exists, Update and Add are virtual, so overriding any one of them changes
        /// this choice or the write.
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionUpgrade model, SqlTransaction tran)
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

		public virtual  bool Add(BraveRel.Model.DistributionUpgrade model)
		{
			return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.DistributionUpgrade model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		public virtual bool	Update(BraveRel.Model.DistributionUpgrade model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.DistributionUpgrade model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// Both SQL fragments and the transaction go to the data layer unchanged.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }


		public virtual bool Delete(Int64 Id)
		{
			
			return dal.Delete(Id);
		}

        public virtual bool Delete(Int64 Id,SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        public virtual bool DeleteList(string ids)
        {

            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// The int comes from the data layer, unlike the bool from Delete.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		public virtual BraveRel.Model.DistributionUpgrade GetModel(Int64 Id)
		{
			
			return dal.GetModel(Id);
			
		}

        /// <summary>
        /// Maps all matching rows and returns the first, or null when none match. Three matches
        /// still cost three mapped models, and which one comes first depends on the data layer's
        /// row order.
        /// </summary>
        public virtual BraveRel.Model.DistributionUpgrade GetModel(string strWhere)
        {
            List<BraveRel.Model.DistributionUpgrade> ret = this.GetModelList(strWhere);
            if (ret.Count <= 0)
            {
                return null;
            }
            else {
                return ret[0];
            }
        }
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int  top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// An empty clause asks the data layer for its unfiltered rows.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionUpgrade> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.DistributionUpgrade> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.DistributionUpgrade> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere,orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.DistributionUpgrade> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// A null table gives an empty list; otherwise there is one model per row, in order. Each
        /// column is read by name, and a missing column throws. An empty cell (a NULL cell becomes
        /// "" through ToString) leaves that property at its default, while a malformed value throws
        /// and the whole list is lost.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionUpgrade> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.DistributionUpgrade> modelList = new List<BraveRel.Model.DistributionUpgrade>();
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionUpgrade model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DistributionUpgrade();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Guid.Parse throws FormatException on text that is not a GUID.
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Rows[n]["LevelId"].ToString() != "")
                    {
                        model.LevelId = long.Parse(dt.Rows[n]["LevelId"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["Amount"].ToString() != "")
                    {
                        // decimal.Parse uses the current thread culture, so the decimal separator
                        // must match it: "12.50" parses as twelve and a half under a culture that
                        // uses "." but fails or misreads under one that uses ",".
                        model.Amount = decimal.Parse(dt.Rows[n]["Amount"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    // Remark has no empty check, so a NULL cell becomes an empty string.
                    model.Remark= dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1", or "true" in any letter case, gives true; other non-empty text
                        // such as "0" or "False" gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.Creater= dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // This parse also follows the current thread culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }

		/// <summary>
		/// Calls the virtual GetList(string) with an empty clause.
		/// </summary>
		public  virtual DataTable GetAllList()
		{
			return GetList("");
		}
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
        }

		/// <summary>
		/// Fills Items with the mapped rows of one page, and sets RecordCount to the total the data
		/// layer reports through Counts, not to Items.Count.
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.DistributionUpgrade> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.DistributionUpgrade> page = new BraveRel.Model.PageData<BraveRel.Model.DistributionUpgrade>();
			int Counts = 0;
			// Goes through the virtual paged GetList, so an override of that method also changes
			// this page.
			DataTable dtReturn = this.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            foreach (BraveRel.Model.DistributionUpgrade model in this.DataTableToList(dtReturn))
            {
				page.Items.Add(model);
			}
			page.RecordCount = Counts;
			return page;
		}
	}
}
