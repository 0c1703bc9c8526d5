/*
 * Provides a layer over a ProSKUBalance data-access object for existence checks, insert-or-update,
 * deletes and queries, and most methods pass their arguments to it unchanged. Queries return
 * either the DAL's DataTable or a list of models that DataTableToList builds by reading each row
 * by column name and parsing the typed columns. Save calls Exists first and then Update or Add,
 * and GetPageData chains the paged GetList and DataTableToList into a PageData. Overloads that
 * take a SqlTransaction pass it through so several writes can share one transaction, and every
 * member is virtual so a subclass can replace any step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	
	/// <summary>
	/// BLL:ProSKUBalance
	/// </summary>
	public class ProSKUBalance
	{
		/// <summary>
		/// Created once in the constructor and readonly afterwards, so every call on one instance
		/// goes through the same data-access object.
		/// </summary>
		private readonly BraveRel.DAL.ProSKUBalance dal;
		public ProSKUBalance()
		{
			// No data-access object is injected, so each new ProSKUBalance builds its own.
			dal =new BraveRel.DAL.ProSKUBalance();
		}

		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran defaults to null, so existence can be checked outside any transaction, and the
			// value reaches the DAL unchanged.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text goes to the DAL unchanged and forms the whole condition, because this
			// layer neither builds nor alters it.
			return dal.Exists(where);
		}
		/// <summary>
		/// 添加或更新数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProSKUBalance model)
		{
			// Passes a null transaction, so the Exists check and the write that follows run as
			// separate calls with no shared transaction here.
			return Save(model, null);
		}


        /// <summary>
        /// 添加或更新数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProSKUBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Insert or update is decided on Id alone. Exists is given tran too, though the check
			// and the write are two separate calls. Exists, Update and Add are virtual, so
			// overriding any of them changes what Save does.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);
			}
			else
			{
				return Add(model, tran);
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProSKUBalance model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProSKUBalance model, System.Data.SqlClient.SqlTransaction tran)
        {
            // This class never commits or rolls back tran, so whoever created the transaction
            // decides its outcome.
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProSKUBalance model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProSKUBalance model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The set text and the condition are both raw strings written by the caller and
            // forwarded as they are.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>

        public virtual bool Delete(Guid Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is a single string, not a list, and nothing here splits or checks it, so its
			// format is whatever the DAL expects.
			return dal.DeleteList(ids );
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        //按条件删除数据
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int as received, whereas DeleteList returns a bool.
            return dal.DeleteByWhere(where);
        }

        //按条件删除数据
        public virtual int DeleteByWhere(string where,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProSKUBalance GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// Reads and maps every matching row through GetModelList and then keeps only the first. No
        /// order is given, so the DAL decides which row that is, and null comes back when nothing
        /// matches.
        /// </summary>
        public virtual BraveRel.Model.ProSKUBalance GetModel(string strWhere)
        {
            List<BraveRel.Model.ProSKUBalance> objList = GetModelList(strWhere);
            if (objList.Count > 0)
            {
                return objList[0];
            }
            return null;

        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProSKUBalance> GetModelList()
        {
            // An empty condition asks the DAL for the unfiltered list, as GetAllList does, but
            // here the rows come back as models.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProSKUBalance> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProSKUBalance> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProSKUBalance> GetModelList( string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts through its out parameter before any row is mapped, so the count
            // is available even when the page is empty.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize,pageIndex, out Counts);
            return DataTableToList(dt);
        }      
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProSKUBalance> DataTableToList(DataTable dt)
		{
			// The list starts empty and is returned even when dt is null or has no rows, so
			// callers get an empty list rather than null.
			List<BraveRel.Model.ProSKUBalance> modelList = new List<BraveRel.Model.ProSKUBalance>();
			if (dt != null && dt.Rows.Count>0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					BraveRel.Model.ProSKUBalance model = new BraveRel.Model.ProSKUBalance();
					// Each typed column is parsed only when its text is non-empty, and a DBNull
					// cell gives "" from ToString, so its property keeps its default. Text that
					// Guid.Parse, int.Parse or DateTime.Parse cannot read throws and ends the
					// conversion of the whole table.
					if(dr["Id"].ToString()!="")
				{
					model.Id= Guid.Parse(dr["Id"].ToString());
				}
					if(dr["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(dr["ManufacturersId"].ToString());
				}
					if(dr["CustomerId"].ToString()!="")
				{
					model.CustomerId= Guid.Parse(dr["CustomerId"].ToString());
				}
					if(dr["InvoiceRecordId"].ToString()!="")
				{
					model.InvoiceRecordId= Guid.Parse(dr["InvoiceRecordId"].ToString());
				}
					if(dr["TotalQty"].ToString()!="")
				{
					model.TotalQty=int.Parse(dr["TotalQty"].ToString());
				}
					if(dr["SurplusQty"].ToString()!="")
				{
					model.SurplusQty=int.Parse(dr["SurplusQty"].ToString());
				}
					// Text columns skip the empty check, so a null cell becomes an empty string
					// rather than leaving the property at its default.
					model.Creater=dr["Creater"].ToString();
					if(dr["CreatedDate"].ToString()!="")
				{
					// The date travels as text: the cell's ToString form is read back with
					// DateTime.Parse under the current culture.
					model.CreatedDate=DateTime.Parse(dr["CreatedDate"].ToString());
				}
					model.Modifier=dr["Modifier"].ToString();
					if(dr["ModifierDate"].ToString()!="")
				{
					model.ModifierDate=DateTime.Parse(dr["ModifierDate"].ToString());
				}
				if(dr["Release"].ToString()!="")
				{
					// Gives true for "1" or for any casing of "true", such as "True" from a bit
					// column, and false for any other non-empty text such as "0" or "False".
					if((dr["Release"].ToString()=="1")||(dr["Release"].ToString().ToLower()=="true"))
					{
					model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
				if(dr["IsAllowSelfPurchase"].ToString()!="")
				{
					if((dr["IsAllowSelfPurchase"].ToString()=="1")||(dr["IsAllowSelfPurchase"].ToString().ToLower()=="true"))
					{
					model.IsAllowSelfPurchase=true;
					}
					else
					{
						model.IsAllowSelfPurchase=false;
					}
				}
				if(dr["IsAllowUploadPro"].ToString()!="")
				{
					if((dr["IsAllowUploadPro"].ToString()=="1")||(dr["IsAllowUploadPro"].ToString().ToLower()=="true"))
					{
					model.IsAllowUploadPro=true;
					}
					else
					{
						model.IsAllowUploadPro=false;
					}
				}
					// Every row of dt yields exactly one model, kept in table order.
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
			// Returns the raw table, not models, and goes through the virtual GetList, so an
			// override of that method applies here too.
			return GetList("");
		}
		#endregion  BasicMethod
		#region  ExtensionMethod	
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList( string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is whatever the DAL writes to its out parameter, and this method only
            // forwards it.
            return dal.GetList( strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Works like the previous overload, with fldName handed to the DAL as the first
            // argument.
            return dal.GetList( fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.ProSKUBalance> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.ProSKUBalance> obj = new BraveRel.Model.PageData<BraveRel.Model.ProSKUBalance>();
			// The starting 0 is always replaced, because the out call must assign Counts.
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			// Uses the virtual GetList and DataTableToList, so overriding either one changes what
			// the page holds, and models are added in table order.
			foreach (BraveRel.Model.ProSKUBalance model in DataTableToList(dt))
			{
                obj.Items.Add(model);			
			}
            // RecordCount is set from the DAL's count, separately from Items, not from the number
            // of rows that were mapped.
            obj.RecordCount = Counts;
			return obj;
		}
		#endregion  ExtensionMethod
	}
}
