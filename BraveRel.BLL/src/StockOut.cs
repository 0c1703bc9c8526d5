/*
 * Exposes StockOut records through one BraveRel.DAL.StockOut object in dal, passing filters, SQL
 * fragments and any SqlTransaction on unchanged. Save looks up model.Id with Exists and then calls
 * Update or Add in the same transaction. Reads return either the DAL's DataTable or models built
 * by DataTableToList, which parses GUID, long, int, date and Release flag columns from their text
 * form. GetPageData combines a paged query with that conversion and the DAL's count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL {
	/// <summary>
	/// 业务逻辑类StockOut 的摘要说明。
	/// </summary>
	public class StockOut
	{
		/// <summary>
		/// Chosen by the constructor, with a default DAL or one built from dbName, and never
		/// replaced. Every data call uses it.
		/// </summary>
		private readonly BraveRel.DAL.StockOut dal;
		public StockOut()
		{
            dal = new BraveRel.DAL.StockOut();
		}
        public StockOut(string dbName) {
            dal = new BraveRel.DAL.StockOut(dbName);
        }

		/// <summary>
        /// 是否已存在该记录
		/// </summary>
        public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where) {
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.StockOut model) {
            // Uses the transactional Save with tran null instead of duplicating the Exists, Update
            // or Add choice.
            return Save(model, null);
        }

        /// <summary>
        /// Calls Update when a row with model.Id already exists and Add otherwise, and returns that
        /// call's result. The existence check is given tran too, so it sees rows written earlier in
        /// that transaction.
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockOut model, System.Data.SqlClient.SqlTransaction tran) {
            // Because the three calls are virtual, an override of Exists, Update or Add in a
            // subclass also redirects Save.
            if (Exists(model.Id, tran)) {
                return Update(model, tran);
            } else {
                return Add(model, tran);
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.StockOut model)
		{
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.StockOut model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.StockOut model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.StockOut model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// setAttSql and where are handed to the DAL exactly as received; no model or conversion is
        /// involved.
        /// </summary>
        public virtual bool Update(string setAttSql, string where) {
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(setAttSql, where, tran);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(System.Guid Id)
		{
			
			return dal.Delete(Id);
		}
        public virtual bool Delete(System.Guid Id, System.Data.SqlClient.SqlTransaction tran)
        {

            return dal.Delete(Id,tran);
        }

        public virtual bool DeleteList(string ids) {
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran) {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// Returns the DAL's int result, where Delete and DeleteList return bool.
        /// </summary>
        public virtual int DeleteByWhere(string where) {
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran) {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.StockOut GetModel(System.Guid Id)
		{
			
			return dal.GetModel(Id);
		}
        public virtual BraveRel.Model.StockOut GetModel(string strWhere) {
            // Builds the full list for strWhere and then returns ls[0]. Two matches give the first
            // one in the DAL's row order; none gives null.
            List<BraveRel.Model.StockOut> ls = this.GetModelList(strWhere);
            if (ls.Count <= 0)
                return null;
            else
                return ls[0];
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere) {
			return dal.GetList(strWhere);
		}
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy) {
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
        public virtual List<BraveRel.Model.StockOut> GetModelList() {
            // The empty string is the filter passed to the DAL, as in GetAllList.
            DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockOut> GetModelList(string strWhere) {
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockOut> GetModelList(int top, string fileNames, string strWhere, string orderBy) {
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
            return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockOut> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts) 
		{
			DataTable dt = dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 将DataTable转换成List集合
		/// </summary>
        public virtual List<BraveRel.Model.StockOut> DataTableToList(DataTable dt) {
            List<BraveRel.Model.StockOut> modelList = new List<BraveRel.Model.StockOut>();
		   // Reading dt.Rows throws on a null dt. A table with no rows returns an empty, non-null
		   // list.
		   int rowsCount = dt.Rows.Count;
		   if(rowsCount>0)
		   {
               BraveRel.Model.StockOut model;
				for (int n=0;n<rowsCount;n++)
				{
					model=new BraveRel.Model.StockOut();
					// DBNull converts to an empty string, so each empty check keeps the property
					// at its default instead of calling Parse on "". Columns are looked up by
					// name, and a missing one throws ArgumentException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["SupplierId"].ToString()!="")
					{
						model.SupplierId= Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
					}
					if(dt.Rows[n]["OrderId"].ToString()!="")
					{
						// OrderId and LogisticsId use long.Parse, which throws on text that is not
						// an integer or is beyond the long range.
						model.OrderId=long.Parse(dt.Rows[n]["OrderId"].ToString());
					}
					if(dt.Rows[n]["LogisticsId"].ToString()!="")
					{
						model.LogisticsId=long.Parse(dt.Rows[n]["LogisticsId"].ToString());
					}
					// ErpOutOrderNo, Remark and CreateMan take the text as is, so NULL becomes an
					// empty string.
					model.ErpOutOrderNo= dt.Rows[n]["ErpOutOrderNo"].ToString();
					model.Remark= dt.Rows[n]["Remark"].ToString();
					model.CreateMan= dt.Rows[n]["CreateMan"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// DateTime.Parse uses the current culture, matching how ToString formatted
						// the value in this expression.
						model.CreateTime= DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
					// Any casing of "true", or exactly "1", sets true. Other non-empty text such
					// as "0" sets false, and empty text leaves Release unset.
					if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
					{
						model.Release= true;
					}
					else
					{
						model.Release= false;
					}
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["BillId"].ToString()!="")
					{
						model.BillId= Guid.Parse(dt.Rows[n]["BillId"].ToString());
					}
					model.BillNo= dt.Rows[n]["BillNo"].ToString();
					if(dt.Rows[n]["BillDate"].ToString()!="")
					{
						model.BillDate= DateTime.Parse(dt.Rows[n]["BillDate"].ToString());
					}
					// int.Parse throws on text such as "2.0" or on values beyond the int range.
					if(dt.Rows[n]["BillTypeId"].ToString()!="")
					{
						model.BillTypeId=int.Parse(dt.Rows[n]["BillTypeId"].ToString());
					}
					if(dt.Rows[n]["BillStatusId"].ToString()!="")
					{
						model.BillStatusId=int.Parse(dt.Rows[n]["BillStatusId"].ToString());
					}
					if(dt.Rows[n]["RoomId"].ToString()!="")
					{
						model.RoomId= Guid.Parse(dt.Rows[n]["RoomId"].ToString());
					}
					modelList.Add(model);
				}
		   }
		   return modelList;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual DataTable GetAllList() {
			return GetList("");
		}
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) 
        {
			return dal.GetList( strWhere,  orderBy,  pageSize,  pageIndex, out Counts);
		}

        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) 
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual PageData<BraveRel.Model.StockOut> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex) {
            PageData<BraveRel.Model.StockOut> pageData = new PageData<BraveRel.Model.StockOut>();
            int Counts = 0;
            // The paged overload fills dt and Counts together. The converted models are then
            // copied into pageData.Items in list order.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.StockOut> ls = DataTableToList(dt);
            foreach (BraveRel.Model.StockOut item in ls) {
                pageData.Items.Add(item);
            }
            // RecordCount takes the DAL's Counts and is not the number of items just added.
            pageData.RecordCount = Counts;

            return pageData;
        }

	}
}
