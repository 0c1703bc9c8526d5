/*
 * Wraps a BraveRel.DAL.StockInventory object held in dal and passes each query, insert, update and
 * delete through to it. It adds three pieces of logic of its own: Save chooses between Update and
 * Add by asking Exists first, GetModel(string) reduces a list query to its first result, and
 * DataTableToList turns the DataTable rows the DAL returns into StockInventory models. Every
 * method that returns models or a PageData ends in DataTableToList, so its column handling decides
 * how stored values reach callers. Overloads with a SqlTransaction parameter hand the same tran
 * straight on, so a caller can group several calls in one transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL {
	/// <summary>
	/// 业务逻辑类StockInventory 的摘要说明。
	/// </summary>
	public class StockInventory
	{
		/// <summary>
		/// Assigned once by whichever constructor runs: the parameterless one builds a default DAL
		/// object, and the other passes dbName on unchanged. Every data call of this instance goes
		/// through this one object.
		/// </summary>
		private readonly BraveRel.DAL.StockInventory dal;
		public StockInventory()
		{
            dal = new BraveRel.DAL.StockInventory();
		}
        public StockInventory(string dbName) {
            dal = new BraveRel.DAL.StockInventory(dbName);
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

        public virtual bool Save(BraveRel.Model.StockInventory model) {
            // Delegates with tran set to null, so the check and the write go through the
            // transaction-taking overloads of Exists, Update and Add rather than through
            // Add(model) or Update(model).
            return Save(model, null);
        }

        /// <summary>
        /// Calls Update when a row with model.Id already exists and Add otherwise, and returns that
        /// call's result. The existence check is given tran too, so it sees rows written earlier in
        /// that transaction.
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockInventory model, System.Data.SqlClient.SqlTransaction tran) {
            // Exists, Update and Add are virtual and called on this instance, so a subclass that
            // overrides any of them also changes what Save does.
            if (Exists(model.Id, tran)) {
                return Update(model, tran);
            } else {
                return Add(model, tran);
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.StockInventory model)
		{
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.StockInventory model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.StockInventory model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.StockInventory model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// Both SQL fragments reach the DAL unchanged, with no model involved; the bool returned is
        /// the DAL's own result.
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
        /// Unlike Delete, this returns the DAL's int result instead of a bool.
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
        public virtual BraveRel.Model.StockInventory GetModel(System.Guid Id)
		{
			
			return dal.GetModel(Id);
		}
        public virtual BraveRel.Model.StockInventory GetModel(string strWhere) {
            // Converts every row matching strWhere and then keeps only ls[0]. A filter matching
            // three rows builds three models and returns the first; no match gives null rather
            // than an exception.
            List<BraveRel.Model.StockInventory> ls = this.GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.StockInventory> GetModelList() {
            DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockInventory> GetModelList(string strWhere) {
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockInventory> GetModelList(int top, string fileNames, string strWhere, string orderBy) {
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
            return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockInventory> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts) 
		{
			// Counts is whatever the DAL writes to its out parameter, and this method passes it
			// back untouched.
			DataTable dt = dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 将DataTable转换成List集合
		/// </summary>
        public virtual List<BraveRel.Model.StockInventory> DataTableToList(DataTable dt) {
            List<BraveRel.Model.StockInventory> modelList = new List<BraveRel.Model.StockInventory>();
		   // A null dt throws NullReferenceException here. A table with no rows skips the loop, so
		   // the method returns an empty list and never null.
		   int rowsCount = dt.Rows.Count;
		   if(rowsCount>0)
		   {
               BraveRel.Model.StockInventory model;
				for (int n=0;n<rowsCount;n++)
				{
					model=new BraveRel.Model.StockInventory();
					// Every column is read by name, so a table lacking any of them makes the row
					// indexer throw ArgumentException. A database NULL arrives as DBNull, whose
					// ToString() is empty, so these empty checks leave the property at its default
					// instead of parsing an empty string.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						// Guid.Parse throws FormatException on text that is not a GUID, which
						// stops the whole conversion, not just this row.
						model.Id= Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["RoomId"].ToString()!="")
					{
						model.RoomId= Guid.Parse(dt.Rows[n]["RoomId"].ToString());
					}
					// Text columns skip the empty check, so a NULL becomes an empty string, never
					// null.
					model.Remark= dt.Rows[n]["Remark"].ToString();
					model.InventoryMan= dt.Rows[n]["InventoryMan"].ToString();
					model.CreateMan= dt.Rows[n]["CreateMan"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// DateTime.Parse reads with the current culture, the same one ToString
						// used in this expression, so a DateTime column converts back; text in
						// another format can throw.
						model.CreateTime= DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
					// "1" or any casing of "true" gives true ("True" lowers to "true"). Any other
					// non-empty text, such as "0" or "False", gives false.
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
					model.BillName= dt.Rows[n]["BillName"].ToString();
					if(dt.Rows[n]["BillTypeId"].ToString()!="")
					{
						// int.Parse throws on text such as "1.5" or on numbers outside the int
						// range.
						model.BillTypeId=int.Parse(dt.Rows[n]["BillTypeId"].ToString());
					}
					if(dt.Rows[n]["BillStatusId"].ToString()!="")
					{
						model.BillStatusId=int.Parse(dt.Rows[n]["BillStatusId"].ToString());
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

        public virtual PageData<BraveRel.Model.StockInventory> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex) {
            PageData<BraveRel.Model.StockInventory> pageData = new PageData<BraveRel.Model.StockInventory>();
            int Counts = 0;
            // The paged GetList fills both dt and Counts in one call. The rows are then converted
            // and appended one by one to pageData.Items.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.StockInventory> ls = DataTableToList(dt);
            foreach (BraveRel.Model.StockInventory item in ls) {
                pageData.Items.Add(item);
            }
            // RecordCount comes from Counts as the DAL reported it, not from the number of items
            // added above.
            pageData.RecordCount = Counts;

            return pageData;
        }

	}
}
