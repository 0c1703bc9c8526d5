/*
 * Serves balance records as BraveRel.Model.EDBalance objects or DataTables by passing each call on
 * to a BraveRel.DAL.EDBalance held in dal and keyed by Guid. Query methods get DataTables from the
 * data layer, and DataTableToList turns them into models. GetModel(string), the GetModelList
 * overloads and GetPageData are all built on that step. Save uses the virtual Exists to choose
 * between Update and Add. Overloads that take a SqlTransaction hand it to the data layer so a
 * caller can group several writes together.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 快递余额表
	/// </summary>
	public class EDBalance
	{
		/// <summary>
		/// Created once by the only constructor and never replaced, so every data call of this
		/// instance goes to the same data-layer object.
		/// </summary>
		private readonly BraveRel.DAL.EDBalance dal;
		public EDBalance()
		{
			dal=new BraveRel.DAL.EDBalance();
		}
		#region  BasicMethod

		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
		public virtual bool Exists(string  where)
		{
			return dal.Exists(where);
		}

        public virtual bool Save(BraveRel.Model.EDBalance model) 
        {
            // Takes the same path as the two-argument Save, with tran passed as null.
            return Save(model, null);
        }
        /// <summary>
        /// Exists is checked on tran and decides between Update and Add, which run on tran too.
        /// Both branches call virtual members, so overrides change Save's outcome.
        /// </summary>
        public virtual bool Save(BraveRel.Model.EDBalance model, SqlTransaction tran) 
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


		public virtual bool Add(BraveRel.Model.EDBalance model)
		{
            return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.EDBalance model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        public virtual bool Update(BraveRel.Model.EDBalance model)
        {
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.EDBalance model, SqlTransaction tran)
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

		public virtual int DeleteByWhere(string  where)
		{
			return dal.DeleteByWhere(where);
		}

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		public virtual BraveRel.Model.EDBalance GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}


		/// <summary>
		/// Converts every matching row, then returns only the first, in data-layer order. An empty
		/// result gives null, not an exception.
		/// </summary>
		public virtual BraveRel.Model.EDBalance GetModel(string strWhere)
		{
			List<BraveRel.Model.EDBalance> modelList = GetModelList(strWhere);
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

		public virtual List<BraveRel.Model.EDBalance> GetModelList()
		{
			// Calls dal with an empty filter directly, so an override of the virtual
			// GetList(string) is bypassed here.
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDBalance> GetModelList(string strWhere)
		{
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDBalance> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt=dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDBalance> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt=dal.GetList(strWhere,orderBy,pageSize,pageIndex, out Counts);
			return DataTableToList(dt);
		}

	
		/// <summary>
		/// Maps rows to models in order; an empty table gives an empty list. Every column read
		/// below must exist in dt, or the indexer throws. DBNull cells turn into empty strings
		/// through ToString, so each typed field is set only when its text is non-empty and
		/// otherwise keeps the new model's starting value. Creater and Modifier get an empty
		/// string, not null, for a DBNull cell.
		/// </summary>
		public virtual List<BraveRel.Model.EDBalance> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.EDBalance> modelList = new List<BraveRel.Model.EDBalance>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.EDBalance model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.EDBalance();
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						// new Guid throws FormatException on text that is not a Guid, and that
						// stops the whole conversion.
						model.Id= new Guid(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId= new Guid(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["InvoiceRecordId"].ToString()!="")
					{
						model.InvoiceRecordId= new Guid(dt.Rows[n]["InvoiceRecordId"].ToString());
					}
					if(dt.Rows[n]["TotalQty"].ToString()!="")
					{
						// TotalQty and SurplusQty use int.Parse, which throws on text that is not
						// an integer or is outside the int range.
						model.TotalQty=int.Parse(dt.Rows[n]["TotalQty"].ToString());
					}
					if(dt.Rows[n]["SurplusQty"].ToString()!="")
					{
						model.SurplusQty=int.Parse(dt.Rows[n]["SurplusQty"].ToString());
					}
					model.Creater = dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreatedDate"].ToString()!="")
					{
						// DateTime.Parse reads the text with the current culture, so the same
						// stored value can parse differently or fail on machines with different
						// regional settings.
						model.CreatedDate=DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
					}
					model.Modifier = dt.Rows[n]["Modifier"].ToString();
					if(dt.Rows[n]["ModifierDate"].ToString()!="")
					{
						model.ModifierDate=DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Only "1" or "true" in any letter case sets true. Any other non-empty
						// text, such as "0" or "yes", sets false. An empty cell leaves Release
						// untouched.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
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
			// Calls the virtual GetList(string) with an empty filter, so a subclass override of
			// GetList applies here.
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
			// fldName is passed to the data layer along with the other paging arguments, and
			// Counts comes back from it unchanged.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// Loads one page through the virtual paged GetList and converts it with DataTableToList,
        /// adding each model to pagedata.Items. RecordCount holds the total that the data layer
        /// reports, which can be larger than the page's item count.
        /// </summary>
        public virtual PageData<BraveRel.Model.EDBalance> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.EDBalance> pagedata = new PageData<BraveRel.Model.EDBalance>();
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
