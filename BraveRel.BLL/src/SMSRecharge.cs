/*
 * Passes reads and writes of SMS recharge records to one data-access object in dal and converts
 * the tables it returns into model lists. Save picks Update or Add after an Exists check, and
 * gives one transaction to the check and the write. DataTableToList parses each row field by field
 * and skips empty cells. GetModelList, GetModel(string) and GetPageData all reuse it, while
 * GetModel(Guid) and the DataTable methods return the data layer's result as it comes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SMSRecharge 的摘要说明。
	/// </summary>
	public class SMSRecharge
	{
		/// <summary>
		/// One data-access object per instance, built by the field initializer and never replaced
		/// because it is readonly.
		/// </summary>
		private readonly BraveRel.DAL.SMSRecharge dal=new BraveRel.DAL.SMSRecharge();
		public SMSRecharge()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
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
		/// 保存一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SMSRecharge model)
		{
               // A null transaction, so the check and the write are not bound to any caller's
               // transaction.
               return  Save(model,null);
		}
		/// <summary>
		/// 保存一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SMSRecharge model,SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. An Id already stored leads to Update, and any other Id leads to Add.
			if(Exists(model.Id, tran))
			{
				return Update(model,tran);
			}
			else
			{
				return Add(model,tran);
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SMSRecharge model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SMSRecharge model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSRecharge model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSRecharge model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 批量更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The update text and condition go to the data layer as given; nothing here checks or
            // builds them.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 批量更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
        }


		/// <summary>
		/// 删除一条记录
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		public virtual bool Delete(Guid Id,SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// The count of affected rows comes from the data layer as an int, where the other
			// delete methods return bool.
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SMSRecharge GetModel(Guid Id)
		{
			
			// A direct key lookup in the data layer; it does not pass through DataTableToList.
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SMSRecharge GetModel(string strWhere)
		{
            // Converts all matching rows and keeps only the first, so which row wins depends on
            // the order the data layer returns; an empty result gives null.
            List<BraveRel.Model.SMSRecharge> arrModel = GetModelList(strWhere);
            if (arrModel.Count > 0)
                return arrModel[0];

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
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SMSRecharge> GetModelList()
		{
			// An empty condition string is passed; its meaning is left to the data layer.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SMSRecharge> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.SMSRecharge> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}


		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SMSRecharge> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is set by the data layer and returned as is.
			DataTable dt=dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 将DataTable转换为实体列表
        /// </summary>
        /// <param name="dt">DataTable</param>
        public virtual List<BraveRel.Model.SMSRecharge> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SMSRecharge> modelList = new List<BraveRel.Model.SMSRecharge>();
			// dt must not be null, since dt.Rows is read at once; zero rows returns an empty list.
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.SMSRecharge model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.SMSRecharge();
					// Database nulls turn into empty strings under ToString, so this check keeps
					// the default Guid for them; malformed text throws out of the whole method.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// No empty check for text, so a null order number arrives as an empty string.
					model.SMSOrderNo=dt.Rows[n]["SMSOrderNo"].ToString();
					if(dt.Rows[n]["RechargeMoney"].ToString()!="")
					{
						// Parsed with the current culture; a value such as "100.00" needs a dot as
						// decimal separator there.
						model.RechargeMoney=decimal.Parse(dt.Rows[n]["RechargeMoney"].ToString());
					}
					if(dt.Rows[n]["RechargeQty"].ToString()!="")
					{
						// int.Parse throws on text with a fraction or outside the int range,
						// ending the conversion of every row.
						model.RechargeQty=int.Parse(dt.Rows[n]["RechargeQty"].ToString());
					}
					model.Creater=dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreatedDate"].ToString()!="")
					{
						// Date text is parsed with the current culture, the same one that
						// formatted the cell.
						model.CreatedDate=DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
					}
					if(dt.Rows[n]["State"].ToString()!="")
					{
						// State and InvoiceState are kept as plain ints; no range is checked here.
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
					if(dt.Rows[n]["InvoiceState"].ToString()!="")
					{
						model.InvoiceState=int.Parse(dt.Rows[n]["InvoiceState"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Only "1" or a case-insensitive "true" set true; "0", "false" or any
						// other non-empty text set false, and an empty cell leaves the default.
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
			// Equivalent to GetList(""); returns a DataTable, not models.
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
            // fldName is forwarded with the other paging arguments unchanged.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.SMSRecharge> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.SMSRecharge> pageData = new PageData<BraveRel.Model.SMSRecharge>();
            int Counts = 0;
            // Counts is the total the data layer reports, stored as RecordCount below, independent
            // of how many rows this page holds.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.SMSRecharge item in DataTableToList(dt))
            {
                // Relies on Items already existing on a new PageData, since it is not set here.
                pageData.Items.Add(item);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }

		#endregion  BasicMethod
	}
}
