/*
 * Forwards each data operation on StockInventoryDetail records to a single
 * BraveRel.DAL.StockInventoryDetail object kept in dal, and its transaction overloads pass their
 * SqlTransaction on unchanged. Save checks Exists and then calls Update or Add. The string form of
 * GetModel returns the first model of a filtered list. DataTableToList converts DAL result tables
 * into line models with a row number, product and three decimal quantities, and every
 * model-returning or PageData method goes through it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL {
	/// <summary>
	/// 业务逻辑类StockInventoryDetail 的摘要说明。
	/// </summary>
	public class StockInventoryDetail
	{
		/// <summary>
		/// Fixed at construction: a default DAL without arguments, or one built from dbName. The
		/// methods share it and keep no other state.
		/// </summary>
		private readonly BraveRel.DAL.StockInventoryDetail dal;
		public StockInventoryDetail()
		{
            dal = new BraveRel.DAL.StockInventoryDetail();
		}
        public StockInventoryDetail(string dbName) {
            dal = new BraveRel.DAL.StockInventoryDetail(dbName);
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

        public virtual bool Save(BraveRel.Model.StockInventoryDetail model) {
            // Calls Save(model, tran) with tran null, so both Save forms use one decision path.
            return Save(model, null);
        }

        /// <summary>
        /// Calls Update when a row with model.Id already exists and Add otherwise, and returns that
        /// call's result. The existence check is given tran too, so it sees rows written earlier in
        /// that transaction.
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockInventoryDetail model, System.Data.SqlClient.SqlTransaction tran) {
            // The choice of write depends only on whether model.Id is found; the other fields of
            // model play no part in it.
            if (Exists(model.Id, tran)) {
                return Update(model, tran);
            } else {
                return Add(model, tran);
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.StockInventoryDetail model)
		{
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.StockInventoryDetail model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.StockInventoryDetail model)
		{
			return dal.Update(model);
		}

        public virtual bool Update(BraveRel.Model.StockInventoryDetail model, System.Data.SqlClient.SqlTransaction tran) {
            return dal.Update(model, tran);
        }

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

        /// <summary>
        /// The ids string goes to the DAL as is, and its format is not checked here.
        /// </summary>
        public virtual bool DeleteList(string ids) {
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran) {
            return dal.DeleteList(ids, tran);
        }
        public virtual int DeleteByWhere(string where) {
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran) {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.StockInventoryDetail GetModel(System.Guid Id)
		{
			
			return dal.GetModel(Id);
		}
        public virtual BraveRel.Model.StockInventoryDetail GetModel(string strWhere) {
            // All matching rows are fetched and converted before the first is taken, so a broad
            // filter converts every row it matches. An empty list yields null.
            List<BraveRel.Model.StockInventoryDetail> ls = this.GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.StockInventoryDetail> GetModelList() {
            // The filter is an empty string, the same value that GetAllList hands to GetList.
            DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockInventoryDetail> GetModelList(string strWhere) {
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockInventoryDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy) {
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
            return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.StockInventoryDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts) 
		{
			DataTable dt = dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 将DataTable转换成List集合
		/// </summary>
        public virtual List<BraveRel.Model.StockInventoryDetail> DataTableToList(DataTable dt) {
            List<BraveRel.Model.StockInventoryDetail> modelList = new List<BraveRel.Model.StockInventoryDetail>();
		   // dt must not be null, since dt.Rows is read at once. Zero rows skips the loop and
		   // returns an empty list.
		   int rowsCount = dt.Rows.Count;
		   if(rowsCount>0)
		   {
               BraveRel.Model.StockInventoryDetail model;
				for (int n=0;n<rowsCount;n++)
				{
					model=new BraveRel.Model.StockInventoryDetail();
					// Each column is tested through ToString(), which is empty for DBNull, and is
					// left at the model default when empty. A column name missing from dt throws
					// ArgumentException on lookup.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["BillId"].ToString()!="")
					{
						model.BillId= Guid.Parse(dt.Rows[n]["BillId"].ToString());
					}
					if(dt.Rows[n]["RowNo"].ToString()!="")
					{
						// int.Parse for RowNo throws on text that is not a whole number or is out
						// of the int range.
						model.RowNo=int.Parse(dt.Rows[n]["RowNo"].ToString());
					}
					if(dt.Rows[n]["RoomId"].ToString()!="")
					{
						model.RoomId= Guid.Parse(dt.Rows[n]["RoomId"].ToString());
					}
					if(dt.Rows[n]["ProductId"].ToString()!="")
					{
						// ProductId is parsed as long, while the Id, BillId and RoomId columns
						// must hold GUID text for Guid.Parse.
						model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if(dt.Rows[n]["OldQty"].ToString()!="")
					{
						// decimal.Parse uses the current culture, the same culture the ToString in
						// this expression used, so a decimal column round-trips. For example, 12.5
						// becomes "12.5" and back under a culture with a dot separator.
						model.OldQty=decimal.Parse(dt.Rows[n]["OldQty"].ToString());
					}
					if(dt.Rows[n]["NewQty"].ToString()!="")
					{
						model.NewQty=decimal.Parse(dt.Rows[n]["NewQty"].ToString());
					}
					if(dt.Rows[n]["ModifyQty"].ToString()!="")
					{
						model.ModifyQty=decimal.Parse(dt.Rows[n]["ModifyQty"].ToString());
					}
					// Remark is copied without a check, giving an empty string for NULL.
					model.Remark= dt.Rows[n]["Remark"].ToString();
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

        public virtual PageData<BraveRel.Model.StockInventoryDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex) {
            PageData<BraveRel.Model.StockInventoryDetail> pageData = new PageData<BraveRel.Model.StockInventoryDetail>();
            int Counts = 0;
            // The 0 set above is always replaced, because GetList must assign its out parameter.
            // The same call also returns the page rows in dt.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.StockInventoryDetail> ls = DataTableToList(dt);
            foreach (BraveRel.Model.StockInventoryDetail item in ls) {
                pageData.Items.Add(item);
            }
            // RecordCount is the DAL's Counts value and is not derived from the items added above.
            pageData.RecordCount = Counts;

            return pageData;
        }

	}
}
