/*
 * Wraps a ProSKURecharge data-access object keyed by a Guid Id, forwarding existence checks,
 * writes, deletes and queries to it almost unchanged. DataTableToList turns each row of a result
 * table into a model by column name. It parses GUIDs, ints, a decimal and dates from their text,
 * and it copies the text columns as they are, including the name and order-number columns. Save
 * calls Exists to choose Update or Add, and GetPageData joins the paged GetList, DataTableToList
 * and a PageData. Overloads with a SqlTransaction pass it through, and every member is virtual.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	
	/// <summary>
	/// BLL:ProSKURecharge
	/// </summary>
	public class ProSKURecharge
	{
		/// <summary>
		/// This data-access object is built in the constructor and shared by every call on the
		/// instance.
		/// </summary>
		private readonly BraveRel.DAL.ProSKURecharge dal;
		public ProSKURecharge()
		{
			dal =new BraveRel.DAL.ProSKURecharge();
		}

		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran is optional, and null goes to the DAL when it is omitted.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}
		/// <summary>
		/// 添加或更新数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProSKURecharge model)
		{
			// Uses a null transaction, so the existence check and the write run as separate calls
			// here.
			return Save(model, null);
		}


        /// <summary>
        /// 添加或更新数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProSKURecharge model, System.Data.SqlClient.SqlTransaction tran)
		{
			// The choice rests only on model.Id. Exists runs on tran too, as a call separate from
			// the write. Overrides of Exists, Update or Add change this behaviour.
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
		public virtual bool Add(BraveRel.Model.ProSKURecharge model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProSKURecharge model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The caller keeps control of tran, because this class never commits or rolls it back.
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProSKURecharge model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProSKURecharge model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are raw caller text, forwarded unchanged to the DAL.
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
			// ids is forwarded as one string and is not split or checked here.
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
            // Gives back the DAL's int count as it is received.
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
		public virtual BraveRel.Model.ProSKURecharge GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// Maps every matching row and returns the first, or null if none match. Without an order,
        /// the DAL decides which row is first.
        /// </summary>
        public virtual BraveRel.Model.ProSKURecharge GetModel(string strWhere)
        {
            List<BraveRel.Model.ProSKURecharge> objList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.ProSKURecharge> GetModelList()
        {
            // An empty condition gives the unfiltered list, converted to models.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProSKURecharge> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProSKURecharge> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProSKURecharge> GetModelList( string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL's out parameter and is set before the rows are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize,pageIndex, out Counts);
            return DataTableToList(dt);
        }      
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProSKURecharge> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ProSKURecharge> modelList = new List<BraveRel.Model.ProSKURecharge>();
			// dt must not be null, because Rows is read at once. With zero rows the loop is
			// skipped and an empty list comes back.
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.ProSKURecharge model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProSKURecharge();
					// Every column is read by name, so any table passed in must contain all of
					// them, including CustomerName, ManufacturersName and TransactionId. A missing
					// column makes the DataRow indexer throw. Typed columns are parsed only when
					// their text is non-empty.
					if(dt.Rows[n]["Id"].ToString()!="")
				{
					model.Id= Guid.Parse(dt.Rows[n]["Id"].ToString());
				}
					if(dt.Rows[n]["RechargeBatchId"].ToString()!="")
				{
					model.RechargeBatchId= Guid.Parse(dt.Rows[n]["RechargeBatchId"].ToString());
				}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
				}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
				{
					model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
				}
					if(dt.Rows[n]["InvoiceRecordId"].ToString()!="")
				{
					model.InvoiceRecordId= Guid.Parse(dt.Rows[n]["InvoiceRecordId"].ToString());
				}
					// ProSKUOrderNo is copied with no empty check, so a null cell becomes an empty
					// string.
					model.ProSKUOrderNo=dt.Rows[n]["ProSKUOrderNo"].ToString();
					if(dt.Rows[n]["RechargeMoney"].ToString()!="")
				{
					// decimal.Parse reads the cell's text under the current culture, so for a
					// value such as 12.50 the text must use that culture's decimal separator.
					model.RechargeMoney=decimal.Parse(dt.Rows[n]["RechargeMoney"].ToString());
				}
					if(dt.Rows[n]["RechargeQty"].ToString()!="")
				{
					model.RechargeQty=int.Parse(dt.Rows[n]["RechargeQty"].ToString());
				}
					model.Creater=dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreatedDate"].ToString()!="")
				{
					model.CreatedDate=DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
				}
					if(dt.Rows[n]["State"].ToString()!="")
				{
					// State, InvoiceState and PurchaseMethod are kept as plain ints. This code
					// gives them no meaning, and int.Parse throws on non-integer text.
					model.State=int.Parse(dt.Rows[n]["State"].ToString());
				}
					if(dt.Rows[n]["InvoiceState"].ToString()!="")
				{
					model.InvoiceState=int.Parse(dt.Rows[n]["InvoiceState"].ToString());
				}
				if(dt.Rows[n]["Release"].ToString()!="")
				{
					// "1" or any casing of "true" gives true, while other non-empty text such as
					// "0" gives false.
					if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
					{
					model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
					if(dt.Rows[n]["PurchaseMethod"].ToString()!="")
				{
					model.PurchaseMethod=int.Parse(dt.Rows[n]["PurchaseMethod"].ToString());
				}
					if(dt.Rows[n]["EffectiveTimeBegin"].ToString()!="")
				{
					// Both ends of the effective period are parsed from text with DateTime.Parse
					// under the current culture.
					model.EffectiveTimeBegin=DateTime.Parse(dt.Rows[n]["EffectiveTimeBegin"].ToString());
				}
					if(dt.Rows[n]["EffectiveTimeEnd"].ToString()!="")
				{
					model.EffectiveTimeEnd=DateTime.Parse(dt.Rows[n]["EffectiveTimeEnd"].ToString());
				}
					model.Remark=dt.Rows[n]["Remark"].ToString();
					// OriginalRechargeId is left at its default when the cell is empty and is
					// parsed only when the cell has text.
					if(dt.Rows[n]["OriginalRechargeId"].ToString()!="")
				{
					model.OriginalRechargeId= Guid.Parse(dt.Rows[n]["OriginalRechargeId"].ToString());
				}
					// The two name columns and TransactionId are copied as text, so null cells
					// become empty strings.
					model.CustomerName=dt.Rows[n]["CustomerName"].ToString();
					model.ManufacturersName=dt.Rows[n]["ManufacturersName"].ToString();
					model.TransactionId=dt.Rows[n]["TransactionId"].ToString();
					// Adds one model per row, in table order.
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
			// Returns the raw unfiltered table through the virtual GetList(string).
			return GetList("");
		}
		#endregion  BasicMethod
		#region  ExtensionMethod	
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList( string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList( strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Works like the previous paged overload, with fldName handed to the DAL first.
            return dal.GetList( fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.ProSKURecharge> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.ProSKURecharge> obj = new BraveRel.Model.PageData<BraveRel.Model.ProSKURecharge>();
			// The out argument of the next call always overwrites this 0.
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			// Uses the virtual GetList and DataTableToList, so overrides of either one change the
			// page contents.
			foreach (BraveRel.Model.ProSKURecharge model in DataTableToList(dt))
			{
                obj.Items.Add(model);			
			}
            // RecordCount is taken from the DAL's count, not from the number of Items added.
            obj.RecordCount = Counts;
			return obj;
		}
		#endregion  ExtensionMethod
	}
}
