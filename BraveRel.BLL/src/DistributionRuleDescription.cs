/*
 * Passes every read and write for DistributionRuleDescription rows to one data-access object, and
 * turns the DataTable results it returns into model objects. The list, single-item and page
 * methods all run their table through DataTableToList, which reads each column by name. Save
 * chooses between Update and Add by first calling Exists on the model's Id, and passes the
 * caller's transaction to both steps. GetModel by where clause and GetPageData are built on the
 * list methods, not on separate data-layer calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	public class DistributionRuleDescription
	{
		/// <summary>
		/// Set by a constructor and readonly after that, so each instance sends all its work to the
		/// same data-access object for its whole life.
		/// </summary>
		private readonly BraveRel.DAL.DistributionRuleDescription dal;
        public DistributionRuleDescription() 
        {
           dal = new BraveRel.DAL.DistributionRuleDescription();
        }
        /// <summary>
        /// dbName goes straight to the data-access constructor, so this instance can work against a
        /// database other than the default one.
        /// </summary>
        public DistributionRuleDescription(string dbName) 
        {
           dal = new BraveRel.DAL.DistributionRuleDescription(dbName);
        }
		/// <summary>
		/// A null tran runs the check outside any transaction; Save passes its own tran here so
		/// that the check and the write that follows share one transaction.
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
		/// The same as the two-argument Save with a null transaction.
		/// </summary>
		public virtual bool	Save(BraveRel.Model.DistributionRuleDescription model)
		{
            return Save(model, null);
		}

        /// <summary>
        /// Upserts by Id: if a row with model.Id exists the model goes to Update, otherwise to Add,
        /// and the result of that call is returned. A model whose Id has no matching row, such as a
        /// new one, is always added. Exists, Update and Add are all virtual, so a subclass that
        /// overrides any of them also changes what Save does.
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionRuleDescription model, SqlTransaction tran)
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

		public virtual  bool Add(BraveRel.Model.DistributionRuleDescription model)
		{
			return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.DistributionRuleDescription model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		public virtual bool	Update(BraveRel.Model.DistributionRuleDescription model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.DistributionRuleDescription model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// setAttSql and where are passed to the data layer exactly as given.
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

        public virtual bool Delete(Int64 Id,SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// ids is passed on as one string; splitting it is left to the data layer.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {

            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

        /// <summary>
        /// Unlike Delete and DeleteList this returns the int given by the data layer, not a bool.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		public virtual BraveRel.Model.DistributionRuleDescription GetModel(Int64 Id)
		{
			
			return dal.GetModel(Id);
			
		}

        /// <summary>
        /// Reads and maps every row that matches strWhere, then keeps only the first. No match
        /// gives null. If the clause matches three rows, all three are mapped and the model from
        /// row 0 is returned, so which row wins depends on the order the data layer returns.
        /// </summary>
        public virtual BraveRel.Model.DistributionRuleDescription GetModel(string strWhere)
        {
            List<BraveRel.Model.DistributionRuleDescription> ret = this.GetModelList(strWhere);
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
        /// An empty where clause is passed, so the result holds whatever rows the data layer
        /// returns with no filter.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionRuleDescription> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.DistributionRuleDescription> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.DistributionRuleDescription> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere,orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Counts is filled in by the data layer; the list holds only the rows of the requested
        /// page.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionRuleDescription> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Builds one model per row, in table order. A null table gives an empty list. Indexing a
        /// column name that the table does not have throws, so every column read below must be
        /// present even if all its values are empty.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionRuleDescription> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.DistributionRuleDescription> modelList = new List<BraveRel.Model.DistributionRuleDescription>();
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionRuleDescription model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DistributionRuleDescription();
                    // A NULL cell becomes "" through ToString, so an empty check like this one
                    // leaves the property at its default. Non-empty text that does not parse
                    // throws, and the whole list is lost.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Guid.Parse throws FormatException on text that is not a GUID.
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Text columns skip the empty check, so a NULL cell becomes an empty string,
                    // not null.
                    model.Title= dt.Rows[n]["Title"].ToString();
                    if (dt.Rows[n]["ImgSource"].ToString() != "")
                    {
                        model.ImgSource = int.Parse(dt.Rows[n]["ImgSource"].ToString());
                    }
                    model.ImgPath= dt.Rows[n]["ImgPath"].ToString();
                    model.DescriptionContent= dt.Rows[n]["DescriptionContent"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1", or "true" in any letter case, gives true. Any other non-empty
                        // value, such as "0", "False" or "yes", gives false.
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
                        // DateTime.Parse reads the text using the current thread culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Modifier= dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }

		/// <summary>
		/// Calls the virtual GetList(string) with an empty clause, so an override of that method
		/// changes this one too.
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
		/// Fetches one page and wraps it. Items gets the mapped rows of that page, and RecordCount
		/// gets Counts as the data layer reports it, which is not the same as the number of items.
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.DistributionRuleDescription> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.DistributionRuleDescription> page = new BraveRel.Model.PageData<BraveRel.Model.DistributionRuleDescription>();
			int Counts = 0;
			// Goes through the virtual paged GetList, so an override of that method also feeds
			// this page.
			DataTable dtReturn = this.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            foreach (BraveRel.Model.DistributionRuleDescription model in this.DataTableToList(dtReturn))
            {
				page.Items.Add(model);
			}
			page.RecordCount = Counts;
			return page;
		}
	}
}
