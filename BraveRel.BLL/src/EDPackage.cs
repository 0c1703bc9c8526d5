/*
 * Handles label package records as BraveRel.Model.EDPackage objects or DataTables, forwarding each
 * call to a BraveRel.DAL.EDPackage stored in dal and keyed by Guid. Reads come back as DataTables,
 * and DataTableToList converts them into models for GetModel(string), the GetModelList overloads
 * and GetPageData. Save checks Exists and then runs Update or Add. Overloads that take a
 * SqlTransaction pass it to the data layer so a caller can group several calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 快递面单套餐
	/// </summary>
	public class EDPackage
	{
		/// <summary>
		/// Created once in the only constructor; every database call of this object goes through
		/// this instance.
		/// </summary>
		private readonly BraveRel.DAL.EDPackage dal;
		public EDPackage()
		{
			dal=new BraveRel.DAL.EDPackage();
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

        public virtual bool Save(BraveRel.Model.EDPackage model) 
        {
            // Same path as the two-argument Save, with the transaction passed as null.
            return Save(model, null);
        }
        /// <summary>
        /// Exists runs on tran and chooses Update or Add, which run on tran too. All three calls
        /// are virtual, so subclass overrides change Save.
        /// </summary>
        public virtual bool Save(BraveRel.Model.EDPackage model, SqlTransaction tran) 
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


		public virtual bool Add(BraveRel.Model.EDPackage model)
		{
            return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.EDPackage model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		public virtual bool Update(BraveRel.Model.EDPackage model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.EDPackage model, SqlTransaction tran)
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

		public virtual BraveRel.Model.EDPackage GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}


		/// <summary>
		/// Converts every matching row and returns only the first, in data-layer order; null means
		/// no row matched.
		/// </summary>
		public virtual BraveRel.Model.EDPackage GetModel(string strWhere)
		{
			List<BraveRel.Model.EDPackage> modelList = GetModelList(strWhere);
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

		public virtual List<BraveRel.Model.EDPackage> GetModelList()
		{
			// Calls dal directly with an empty filter, so an override of the virtual
			// GetList(string) is not used here.
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDPackage> GetModelList(string strWhere)
		{
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDPackage> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt=dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDPackage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt=dal.GetList(strWhere,orderBy,pageSize,pageIndex, out Counts);
			return DataTableToList(dt);
		}

	
		/// <summary>
		/// Maps rows to models in order; an empty table gives an empty list. Each column read below
		/// must exist in dt, or the indexer throws. DBNull cells turn into empty strings through
		/// ToString, so typed fields are parsed only from non-empty text and otherwise keep the new
		/// model's starting value. PackageName, PackageContent, Creater and Modifier get an empty
		/// string instead of null.
		/// </summary>
		public virtual List<BraveRel.Model.EDPackage> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.EDPackage> modelList = new List<BraveRel.Model.EDPackage>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.EDPackage model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.EDPackage();
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						// new Guid throws FormatException on text that is not a Guid, which stops
						// the conversion of the whole table.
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
					model.PackageName = dt.Rows[n]["PackageName"].ToString();
					model.PackageContent = dt.Rows[n]["PackageContent"].ToString();
					if(dt.Rows[n]["EDMoney"].ToString()!="")
					{
						// decimal.Parse uses the current culture, so "12.50" gives 12.50 where '.'
						// is the decimal separator but can fail or mean something else under other
						// regional settings.
						model.EDMoney=decimal.Parse(dt.Rows[n]["EDMoney"].ToString());
					}
					if(dt.Rows[n]["EDQty"].ToString()!="")
					{
						model.EDQty=int.Parse(dt.Rows[n]["EDQty"].ToString());
					}
					if(dt.Rows[n]["SortNumber"].ToString()!="")
					{
						// EDQty and SortNumber come from int.Parse, which throws on text that is
						// not an integer or is outside the int range.
						model.SortNumber=int.Parse(dt.Rows[n]["SortNumber"].ToString());
					}
					model.Creater = dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreatedDate"].ToString()!="")
					{
						// DateTime.Parse reads the text with the current culture, so results can
						// differ between machines.
						model.CreatedDate=DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
					}
					model.Modifier = dt.Rows[n]["Modifier"].ToString();
					if(dt.Rows[n]["ModifierDate"].ToString()!="")
					{
						model.ModifierDate=DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// True only for "1" or "true" in any letter case. Other non-empty text
						// such as "0" or "no" gives false, and an empty cell leaves Release as it
						// was.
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
			// Goes through the virtual GetList(string) with an empty filter, so a subclass
			// override of GetList applies.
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
			// fldName goes to the data layer together with the paging arguments, and Counts is
			// returned from there.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// Fetches one page through the virtual paged GetList, converts it with DataTableToList and
        /// adds the models to pagedata.Items. RecordCount takes the total the data layer reports,
        /// not the page's length.
        /// </summary>
        public virtual PageData<BraveRel.Model.EDPackage> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.EDPackage> pagedata = new PageData<BraveRel.Model.EDPackage>();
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
