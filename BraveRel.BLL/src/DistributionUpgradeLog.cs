/*
 * Turns DistributionUpgradeLog rows into typed models and passes storage calls to a data-access
 * object. Each list, single-item and page read goes through DataTableToList, which parses the
 * columns by name. Save checks Exists for the model's Id and then calls Update or Add, reusing the
 * given transaction. GetModel by where clause is the first item of GetModelList, and GetPageData
 * joins a mapped page with the data layer's total count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	public class DistributionUpgradeLog
	{
		/// <summary>
		/// Set once by a constructor; every method in this class reaches the database through this
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.DistributionUpgradeLog dal;
        public DistributionUpgradeLog() 
        {
           dal = new BraveRel.DAL.DistributionUpgradeLog();
        }
        /// <summary>
        /// The string is handed to the data-access constructor, which decides which database this
        /// instance uses.
        /// </summary>
        public DistributionUpgradeLog(string dbName) 
        {
           dal = new BraveRel.DAL.DistributionUpgradeLog(dbName);
        }
		/// <summary>
		/// With the default null tran the check runs outside any transaction.
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

		public virtual bool	Save(BraveRel.Model.DistributionUpgradeLog model)
		{
            return Save(model, null);
		}

        /// <summary>
        /// Upserts on Id: a row found by Exists means Update, otherwise Add, and the same tran goes
        /// to both calls. These are virtual calls, so a subclass that overrides one of them changes
        /// this method.
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionUpgradeLog model, SqlTransaction tran)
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

		public virtual  bool Add(BraveRel.Model.DistributionUpgradeLog model)
		{
			return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.DistributionUpgradeLog model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		public virtual bool	Update(BraveRel.Model.DistributionUpgradeLog model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.DistributionUpgradeLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// The SET text and the where text reach the data layer unaltered, along with tran.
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
        /// <summary>
        /// The id string is not parsed here; the data layer handles it.
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// Returns the data layer's int, unlike the bool from Delete and DeleteList.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		public virtual BraveRel.Model.DistributionUpgradeLog GetModel(Int64 Id)
		{
			
			return dal.GetModel(Id);
			
		}

        /// <summary>
        /// Maps all matching rows, then returns row 0's model, or null if none match. With several
        /// matches, which one is returned follows the data layer's ordering.
        /// </summary>
        public virtual BraveRel.Model.DistributionUpgradeLog GetModel(string strWhere)
        {
            List<BraveRel.Model.DistributionUpgradeLog> ret = this.GetModelList(strWhere);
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
        /// Passing "" asks the data layer for rows with no filter.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionUpgradeLog> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.DistributionUpgradeLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.DistributionUpgradeLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere,orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Counts comes from the data layer, and the list holds only that page's rows.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionUpgradeLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Null input gives an empty list. Otherwise each row becomes one model, with columns read
        /// by name; a column the table lacks throws. Non-text columns are parsed only when their
        /// text is non-empty, so a NULL cell leaves the default value, while text that does not
        /// parse throws and ends the whole mapping.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionUpgradeLog> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.DistributionUpgradeLog> modelList = new List<BraveRel.Model.DistributionUpgradeLog>();
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionUpgradeLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DistributionUpgradeLog();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException if the text is not a GUID.
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Rows[n]["DistributionId"].ToString() != "")
                    {
                        model.DistributionId = long.Parse(dt.Rows[n]["DistributionId"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        // Type and PaymentType are 32-bit ints; numbers outside that range throw
                        // OverflowException.
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["OldLevelId"].ToString() != "")
                    {
                        // OldLevelId and NewLevelId are both parsed as 64-bit integers.
                        model.OldLevelId = long.Parse(dt.Rows[n]["OldLevelId"].ToString());
                    }
                    if (dt.Rows[n]["NewLevelId"].ToString() != "")
                    {
                        model.NewLevelId = long.Parse(dt.Rows[n]["NewLevelId"].ToString());
                    }
                    if (dt.Rows[n]["PaymentType"].ToString() != "")
                    {
                        model.PaymentType = int.Parse(dt.Rows[n]["PaymentType"].ToString());
                    }
                    if (dt.Rows[n]["UpgradeAmount"].ToString() != "")
                    {
                        // Uses the current thread culture, so the decimal separator in the text
                        // must match it.
                        model.UpgradeAmount = decimal.Parse(dt.Rows[n]["UpgradeAmount"].ToString());
                    }
                    // Remark and Creater skip the empty check; a NULL cell becomes an empty
                    // string.
                    model.Remark= dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The date text is read using the current thread culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater= dt.Rows[n]["Creater"].ToString();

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
		/// Items gets the page's mapped rows, and RecordCount gets Counts from the data layer, so
		/// RecordCount can be larger than Items.Count.
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.DistributionUpgradeLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.DistributionUpgradeLog> page = new BraveRel.Model.PageData<BraveRel.Model.DistributionUpgradeLog>();
			int Counts = 0;
			// Calls the virtual paged GetList, so an override of it also feeds this method.
			DataTable dtReturn = this.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            foreach (BraveRel.Model.DistributionUpgradeLog model in this.DataTableToList(dtReturn))
            {
				page.Items.Add(model);
			}
			page.RecordCount = Counts;
			return page;
		}
	}
}
