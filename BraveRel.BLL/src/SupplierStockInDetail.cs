/*
 * Wraps a DAL object for supplier stock-in detail rows and exposes existence checks, inserts,
 * updates, deletes and queries, most of which pass their arguments straight through. Each instance
 * holds one DAL object, built once in a constructor and used by every call. Save chooses between
 * Update and Add by first asking Exists about the model's Id on the same transaction. Query
 * results arrive as DataTables. DataTableToList turns each row into a model, and GetModel(string),
 * the GetModelList overloads and GetPageData all rely on it. Transaction overloads hand the
 * caller's SqlTransaction to the DAL unchanged, and this class never commits or rolls it back.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SupplierStockInDetail 的摘要说明。
	/// </summary>
	public class SupplierStockInDetail
	{
        /// <summary>
        /// Readonly and assigned only in the constructors, so whatever the chosen DAL constructor
        /// set up stays in use for the object's whole lifetime.
        /// </summary>
        private readonly BraveRel.DAL.SupplierStockInDetail dal = null;
		/// <summary>
		/// Uses the DAL's parameterless constructor.
		/// </summary>
		public SupplierStockInDetail()
		{
            this.dal = new BraveRel.DAL.SupplierStockInDetail();
		} 

        
        /// <summary>
        /// dbName goes straight to the DAL constructor; this class neither inspects nor validates
        /// it.
        /// </summary>
        public SupplierStockInDetail(string dbName)
        {
            this.dal = new BraveRel.DAL.SupplierStockInDetail(dbName);
        }
		#region  基本方法	
	
		/// <summary>
		/// 记录是否存在
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
            // tran defaults to null, which is also what Save passes when the caller supplies no
            // transaction.
            return this.dal.Exists(Id, tran);
		}
        /// <summary>
        /// 记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text reaches the DAL exactly as given; this class adds no escaping or
            // checking.
            return this.dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierStockInDetail model)
        {
            // Forwards to the transactional overload with null in place of a transaction.
            return this.Save(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierStockInDetail model, SqlTransaction tran)
        {
            // Upsert: if a row with model.Id exists it is updated, otherwise the model is
            // inserted, with the check and the write on the same tran. Because Exists, Update and
            // Add are called through virtual methods, a subclass overriding any of them changes
            // Save too. Example: a model whose Id is not stored makes Exists return false, so
            // Add(model, tran) runs and its result is returned.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            return this.Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInDetail model)
		{
            return this.dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInDetail model, SqlTransaction tran)
        {
            return this.dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierStockInDetail model)
		{
            return this.dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockInDetail model, SqlTransaction tran)
        {
            return this.dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are SQL text fragments that the caller builds; they are
            // forwarded without change.
            return this.dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return this.dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {

            return this.dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return this.dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is handed over as a single string in whatever format the DAL expects.
            return this.dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return this.dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.dal.DeleteByWhere(where);
        }

        /// <summary>
        /// Same as the overload above, but it runs on the caller's transaction. It returns the
        /// DAL's int rather than a bool like the other deletes.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return this.dal.DeleteByWhere(where, tran);
        }

		#endregion  基本方法

		#region  扩展方法

        /// <summary>
        /// 获得一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockInDetail GetModel(Guid Id)
        {

            // Goes straight to the DAL, unlike GetModel(string), which builds models through
            // DataTableToList.
            return this.dal.GetModel(Id);
        }
        /// <summary>
        /// 获得一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockInDetail GetModel(string strWhere)
        {
            // Converts every matching row and keeps only the first, so a loose condition still
            // builds the whole list. Which row counts as first depends on the order the DAL
            // returns.
            List<BraveRel.Model.SupplierStockInDetail> modelList = this.GetModelList(strWhere);

            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // No match gives null rather than an exception, so callers must check the result.
                return null;
            }
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            return this.dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
            // top, fileNames and orderBy are forwarded as they are; nothing here limits or checks
            // them.
            return this.dal.GetList(top, fileNames, strWhere, orderBy);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInDetail> GetModelList()
        {
            // Calls the DAL directly rather than this.GetList, so a subclass override of GetList
            // does not affect any GetModelList overload.
            DataTable dt = this.dal.GetList("");
            return this.DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.SupplierStockInDetail> GetModelList(string strWhere)
        {
            DataTable dt = this.dal.GetList(strWhere);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = this.dal.GetList(top, fileNames, strWhere, orderBy);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = this.dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInDetail> DataTableToList(DataTable dt)
        {
            // The list exists even for an empty table, so the result is never null. A null dt
            // throws NullReferenceException at dt.Rows.
            List<BraveRel.Model.SupplierStockInDetail> modelList = new List<BraveRel.Model.SupplierStockInDetail>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierStockInDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierStockInDetail();
                    // DBNull.ToString() yields an empty string, so a NULL column leaves the
                    // property at its default instead of failing to parse. A column missing from
                    // the table makes the row indexer throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Non-empty text that is not a valid GUID makes Guid.Parse throw
                        // FormatException, which aborts the whole conversion.
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    if (dt.Rows[n]["RowNo"].ToString() != "")
                    {
                        // int.Parse rejects a fraction or a value outside Int32; for example,
                        // "3.0" throws.
                        model.RowNo = int.Parse(dt.Rows[n]["RowNo"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["SpectId"].ToString() != "")
                    {
                        model.SpectId = long.Parse(dt.Rows[n]["SpectId"].ToString());
                    }
                    if (dt.Rows[n]["Qty"].ToString() != "")
                    {
                        // decimal.Parse follows the current culture, so the decimal separator in
                        // the column text must match it.
                        model.Qty = decimal.Parse(dt.Rows[n]["Qty"].ToString());
                    }
                    if (dt.Rows[n]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(dt.Rows[n]["Price"].ToString());
                    }
                    // Assigned without a check, so NULL becomes an empty string rather than null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["IsCustomized"].ToString() != "")
                    {
                        // "1" or "true" in any casing gives true. Other non-empty text such as "0"
                        // or "False" gives false. NULL leaves the default.
                        if ((dt.Rows[n]["IsCustomized"].ToString() == "1") || (dt.Rows[n]["IsCustomized"].ToString().ToLower() == "true"))
                        {
                            model.IsCustomized = true;
                        }
                        else
                        {
                            model.IsCustomized = false;
                        }
                    }
                    // As with Remark, NULL becomes an empty string here.
                    model.CustomContent = dt.Rows[n]["CustomContent"].ToString();
                    if (dt.Rows[n]["CustomeOutQty"].ToString() != "")
                    {
                        model.CustomeOutQty = decimal.Parse(dt.Rows[n]["CustomeOutQty"].ToString());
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
			// Goes through the virtual GetList(string) with an empty condition, whereas
			// GetModelList() calls the DAL directly.
			return this.GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            return this.dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded along with the paging arguments; this class does not interpret
            // it.
            return this.dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierStockInDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds the page object, fills Items from the converted rows, and sets RecordCount
            // from the out value of the paged query rather than from Items.Count.
            PageData<BraveRel.Model.SupplierStockInDetail> items = new PageData<BraveRel.Model.SupplierStockInDetail>();
            int count = 0;
            // Uses the virtual GetList, so subclass overrides apply here, unlike in GetModelList.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);

            List<BraveRel.Model.SupplierStockInDetail> cols = this.DataTableToList(dt);

            foreach (BraveRel.Model.SupplierStockInDetail col in cols)
            {
                // Items must already exist on a new PageData, or this line throws
                // NullReferenceException.
                items.Items.Add(col);
            }
            items.RecordCount = count;
            return items;
        }
		#endregion  扩展方法
	}
}
