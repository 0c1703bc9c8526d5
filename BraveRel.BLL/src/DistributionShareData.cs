/*
 * Gives callers DistributionShareData models instead of raw rows by passing each call to a
 * data-access object and mapping the DataTable it returns. Reads take one of three forms: all
 * rows, filtered or top-N, or one page with a total count. Each of these forms ends in
 * DataTableToList. Save runs Exists, then either Update or Add, with the transaction the caller
 * gives it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	public class DistributionShareData
	{
		/// <summary>
		/// The only path to the database in this class; it is set once by a constructor.
		/// </summary>
		private readonly BraveRel.DAL.DistributionShareData dal;
        public DistributionShareData() 
        {
           dal = new BraveRel.DAL.DistributionShareData();
        }
        /// <summary>
        /// dbName is passed unchanged to the data-access object, which picks the target database
        /// from it.
        /// </summary>
        public DistributionShareData(string dbName) 
        {
           dal = new BraveRel.DAL.DistributionShareData(dbName);
        }
		/// <summary>
		/// tran defaults to null, so a caller that does not pass one runs the check outside a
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

		public virtual bool	Save(BraveRel.Model.DistributionShareData model)
		{
            return Save(model, null);
		}

        /// <summary>
        /// If a row with model.Id exists it is updated, otherwise the model is inserted; both the
        /// check and the write get the same tran. Since these three methods are virtual, an
        /// override of any one of them changes how Save behaves.
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionShareData model, SqlTransaction tran)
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

		public virtual  bool Add(BraveRel.Model.DistributionShareData model)
		{
			return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.DistributionShareData model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		public virtual bool	Update(BraveRel.Model.DistributionShareData model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.DistributionShareData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// The SET text and the condition are passed together to the data layer without change.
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
        /// Passes the id string and transaction to the data layer with no parsing here.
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
        /// Returns the data layer's int, unlike the bool returned by Delete.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		public virtual BraveRel.Model.DistributionShareData GetModel(Int64 Id)
		{
			
			return dal.GetModel(Id);
			
		}

        /// <summary>
        /// Maps every matching row through GetModelList and returns the first, or null when nothing
        /// matches. For example, two matching rows give the model built from row 0, in the order
        /// the data layer returns them.
        /// </summary>
        public virtual BraveRel.Model.DistributionShareData GetModel(string strWhere)
        {
            List<BraveRel.Model.DistributionShareData> ret = this.GetModelList(strWhere);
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
        /// An empty where clause is passed to ask the data layer for its unfiltered row set.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionShareData> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.DistributionShareData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.DistributionShareData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere,orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// The page's rows become the list, and the total count comes back through Counts.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionShareData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Maps rows to models in order, reading each column by name; a column missing from the
        /// table throws. All eight columns here are numeric, GUID or date values, so each one uses
        /// the empty-text check, and a NULL cell leaves that property at its default.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionShareData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.DistributionShareData> modelList = new List<BraveRel.Model.DistributionShareData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionShareData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DistributionShareData();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws on non-numeric text or a value outside the Int64
                        // range, and that ends the mapping of the whole table.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // AccountId below is parsed the same way; text that is not a GUID throws
                        // FormatException.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["AccountId"].ToString() != "")
                    {
                        model.AccountId = Guid.Parse(dt.Rows[n]["AccountId"].ToString());
                    }
                    if (dt.Rows[n]["DisLibraryId"].ToString() != "")
                    {
                        model.DisLibraryId = long.Parse(dt.Rows[n]["DisLibraryId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The text is parsed using the current thread culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        // Source and Type are parsed as 32-bit ints; a value outside that range
                        // throws OverflowException.
                        model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        model.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }

		/// <summary>
		/// Goes through the virtual GetList(string), so an override of that method also changes
		/// this one.
		/// </summary>
		public  virtual DataTable GetAllList()
		{
			return GetList("");
		}
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Passes fldName to the data layer along with the paging arguments.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
        }

		/// <summary>
		/// Builds a page from one paged query. Items holds the mapped rows of this page only, and
		/// RecordCount is the Counts value from the data layer. For example, a Counts of 25 with
		/// pageSize 10 still gives at most the rows the data layer returned for that page.
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.DistributionShareData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.DistributionShareData> page = new BraveRel.Model.PageData<BraveRel.Model.DistributionShareData>();
			int Counts = 0;
			// The paged GetList is virtual, so an override also feeds this method.
			DataTable dtReturn = this.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            foreach (BraveRel.Model.DistributionShareData model in this.DataTableToList(dtReturn))
            {
				page.Items.Add(model);
			}
			page.RecordCount = Counts;
			return page;
		}
	}
}
