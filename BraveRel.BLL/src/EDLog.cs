/*
 * Gives callers record-entry log rows as BraveRel.Model.EDLog objects or DataTables, with each
 * call handed to a BraveRel.DAL.EDLog kept in dal. DataTables returned by the data layer go
 * through DataTableToList to become models. GetModel(string), the GetModelList overloads and
 * GetPageData are built on that conversion. Save calls Exists and then Update or Add. Transaction
 * overloads forward the given SqlTransaction so a caller can group several writes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 快递录单记录表
	/// </summary>
	public class EDLog
	{
        /// <summary>
        /// Set by whichever constructor runs and read-only after that; all data-layer traffic of
        /// this object uses it.
        /// </summary>
        private readonly BraveRel.DAL.EDLog dal;

        public EDLog()
		{
            dal = new BraveRel.DAL.EDLog();
		}

        /// <summary>
        /// Hands dbName to the data-layer constructor rather than using the parameterless one.
        /// </summary>
        public EDLog(string dbName)
        {
            dal = new BraveRel.DAL.EDLog(dbName);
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

        public virtual bool Save(BraveRel.Model.EDLog model) 
        {
            // Follows the two-argument Save with a null transaction.
            return Save(model, null);
        }
        /// <summary>
        /// The Exists check runs on tran, as the chosen Update or Add does. Exists, Update and Add
        /// are virtual, so a subclass can change which path Save takes.
        /// </summary>
        public virtual bool Save(BraveRel.Model.EDLog model, SqlTransaction tran) 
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


		public virtual bool Add(BraveRel.Model.EDLog model)
		{
            return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.EDLog model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		public virtual bool Update(BraveRel.Model.EDLog model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.EDLog model, SqlTransaction tran)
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

		public virtual BraveRel.Model.EDLog GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}


		/// <summary>
		/// Reads all matching rows through GetModelList and returns the first in data-layer order,
		/// or null when none match.
		/// </summary>
		public virtual BraveRel.Model.EDLog GetModel(string strWhere)
		{
			List<BraveRel.Model.EDLog> modelList = GetModelList(strWhere);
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

		public virtual List<BraveRel.Model.EDLog> GetModelList()
		{
			// Uses dal directly with an empty filter, not the virtual GetList, so overriding
			// GetList does not change this list.
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDLog> GetModelList(string strWhere)
		{
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDLog> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt=dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}


		public virtual List<BraveRel.Model.EDLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt=dal.GetList(strWhere,orderBy,pageSize,pageIndex, out Counts);
			return DataTableToList(dt);
		}

	
		/// <summary>
		/// Turns each row into a model, keeping row order; an empty table yields an empty list.
		/// Every column read here must exist in dt. A DBNull cell's ToString is empty, so Guid,
		/// date and integer fields are set only from non-empty text and otherwise keep the new
		/// model's starting value. The text fields are copied as they are, so a DBNull cell becomes
		/// an empty string. For example, PayType "2" gives 2, and a DBNull PrintTime leaves
		/// PrintTime unset.
		/// </summary>
		public virtual List<BraveRel.Model.EDLog> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.EDLog> modelList = new List<BraveRel.Model.EDLog>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.EDLog model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.EDLog();
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						// new Guid throws FormatException on text that is not a Guid, and that
						// aborts the conversion of all rows.
						model.Id= new Guid(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						model.QuarazoDataId= new Guid(dt.Rows[n]["QuarazoDataId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId= new Guid(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["PrintTime"].ToString()!="")
					{
						// DateTime.Parse depends on the current culture, so a stored date string
						// can parse differently, or fail, on machines with other regional
						// settings.
						model.PrintTime=DateTime.Parse(dt.Rows[n]["PrintTime"].ToString());
					}
					if(dt.Rows[n]["PayType"].ToString()!="")
					{
						model.PayType=int.Parse(dt.Rows[n]["PayType"].ToString());
					}
					model.OrderId = dt.Rows[n]["OrderId"].ToString();
					model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
					model.StockNo = dt.Rows[n]["StockNo"].ToString();
					model.LogisticsCompany = dt.Rows[n]["LogisticsCompany"].ToString();
					model.Description = dt.Rows[n]["Description"].ToString();
					model.MarkDestination = dt.Rows[n]["MarkDestination"].ToString();
					model.LogisticCode = dt.Rows[n]["LogisticCode"].ToString();
					model.KDNOrderCode = dt.Rows[n]["KDNOrderCode"].ToString();
					model.OrderCode = dt.Rows[n]["OrderCode"].ToString();
					model.SubOrderCodes = dt.Rows[n]["SubOrderCodes"].ToString();
					if(dt.Rows[n]["PrintType"].ToString()!="")
					{
						// int.Parse throws on text that is not an integer or is outside the int
						// range.
						model.PrintType=int.Parse(dt.Rows[n]["PrintType"].ToString());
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
			// Routes through the virtual GetList(string) with an empty filter, so a subclass
			// override applies.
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
			// Passes fldName and the paging arguments to the data layer and returns its total
			// through Counts.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// Gets one page through the virtual five-argument GetList, converts it, and adds each
        /// model to pagedata.Items. RecordCount is the data layer's total across all pages, not
        /// this page's size.
        /// </summary>
        public virtual PageData<BraveRel.Model.EDLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.EDLog> pagedata = new PageData<BraveRel.Model.EDLog>();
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
