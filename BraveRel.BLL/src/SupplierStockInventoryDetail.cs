/*
 * Gives business-layer access to supplier stock inventory detail rows by forwarding existence
 * checks, writes, deletes and queries to one DAL object made in a constructor. Save picks Update
 * or Add after asking Exists about the model's Id on the caller's transaction. Query methods that
 * return models feed their DataTable through DataTableToList, which fills id, quantity and remark
 * properties from each row. GetPageData wraps one page of converted rows together with the count
 * the paged query reports. Any SqlTransaction passed in is only handed on; this class does not
 * finish it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SupplierStockInventoryDetail 的摘要说明。
	/// </summary>
	public class SupplierStockInventoryDetail
	{
        /// <summary>
        /// Readonly, so after construction every call goes to this same DAL instance.
        /// </summary>
        private readonly BraveRel.DAL.SupplierStockInventoryDetail dal = null;
		/// <summary>
		/// Relies on the DAL's parameterless constructor.
		/// </summary>
		public SupplierStockInventoryDetail()
		{
            this.dal = new BraveRel.DAL.SupplierStockInventoryDetail();
		} 

        
        /// <summary>
        /// dbName is handed to the DAL constructor without any check here.
        /// </summary>
        public SupplierStockInventoryDetail(string dbName)
        {
            this.dal = new BraveRel.DAL.SupplierStockInventoryDetail(dbName);
        }
		#region  基本方法	
	
		/// <summary>
		/// 记录是否存在
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
            // tran is optional; the non-transactional Save reaches this method with null.
            return this.dal.Exists(Id, tran);
		}
        /// <summary>
        /// 记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is forwarded unchanged, so its SQL must be valid for the DAL's query.
            return this.dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierStockInventoryDetail model)
        {
            // Calls the two-argument Save with a null transaction.
            return this.Save(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierStockInventoryDetail model, SqlTransaction tran)
        {
            // Insert-or-update decided by the stored Id: true leads to Update and false leads to
            // Add, with tran shared by the check and the write. Example: a new model with a fresh
            // Id gets Exists false, then Add(model, tran). Overriding Exists, Update or Add in a
            // subclass also changes what Save does.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            return this.Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInventoryDetail model)
		{
            return this.dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInventoryDetail model, SqlTransaction tran)
        {
            return this.dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierStockInventoryDetail model)
		{
            return this.dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockInventoryDetail model, SqlTransaction tran)
        {
            return this.dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where travel to the DAL as SQL text supplied by the caller.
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
            // ids arrives as one string whose format the DAL defines.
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
        /// Runs the condition delete on the caller's transaction and returns the DAL's int, not a
        /// bool.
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
        public virtual BraveRel.Model.SupplierStockInventoryDetail GetModel(Guid Id)
        {

            // Loads straight from the DAL and does not pass through DataTableToList.
            return this.dal.GetModel(Id);
        }
        /// <summary>
        /// 获得一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockInventoryDetail GetModel(string strWhere)
        {
            // Builds models for all matching rows and then keeps only the first, in the order the
            // DAL returned them.
            List<BraveRel.Model.SupplierStockInventoryDetail> modelList = this.GetModelList(strWhere);

            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // No matching row gives null.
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
            return this.dal.GetList(top, fileNames, strWhere, orderBy);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventoryDetail> GetModelList()
        {
            // Uses the DAL directly, not this.GetList, so an override of GetList is not seen by
            // any GetModelList overload.
            DataTable dt = this.dal.GetList("");
            return this.DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventoryDetail> GetModelList(string strWhere)
        {
            DataTable dt = this.dal.GetList(strWhere);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventoryDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = this.dal.GetList(top, fileNames, strWhere, orderBy);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventoryDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = this.dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventoryDetail> DataTableToList(DataTable dt)
        {
            // An empty table yields an empty list, never null; passing a null dt throws at
            // dt.Rows.
            List<BraveRel.Model.SupplierStockInventoryDetail> modelList = new List<BraveRel.Model.SupplierStockInventoryDetail>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierStockInventoryDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierStockInventoryDetail();
                    // NULL columns turn into "" through DBNull.ToString(), so the property is
                    // skipped and keeps its default. A column absent from dt makes the indexer
                    // throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    if (dt.Rows[n]["RowNo"].ToString() != "")
                    {
                        model.RowNo = int.Parse(dt.Rows[n]["RowNo"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        // long.Parse throws on text with a fraction or outside the Int64 range,
                        // which aborts the conversion of all remaining rows.
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["OldQty"].ToString() != "")
                    {
                        // decimal.Parse follows the current culture. The three quantities are read
                        // as stored and are not checked against each other here.
                        model.OldQty = decimal.Parse(dt.Rows[n]["OldQty"].ToString());
                    }
                    if (dt.Rows[n]["NewQty"].ToString() != "")
                    {
                        model.NewQty = decimal.Parse(dt.Rows[n]["NewQty"].ToString());
                    }
                    if (dt.Rows[n]["ModifyQty"].ToString() != "")
                    {
                        model.ModifyQty = decimal.Parse(dt.Rows[n]["ModifyQty"].ToString());
                    }
                    // Copied without a check, so NULL becomes an empty string.
                    model.Remark = dt.Rows[n]["Remark"].ToString();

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
			// Calls the virtual GetList(string) with an empty condition, so a subclass override is
			// honoured.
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
            // fldName goes to the DAL with the paging arguments and is not interpreted here.
            return this.dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierStockInventoryDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Fills Items with the converted rows of the requested page and sets RecordCount from
            // the out count, which is not recomputed from Items.
            PageData<BraveRel.Model.SupplierStockInventoryDetail> items = new PageData<BraveRel.Model.SupplierStockInventoryDetail>();
            int count = 0;
            // Goes through the virtual GetList, so overrides take effect here.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);

            List<BraveRel.Model.SupplierStockInventoryDetail> cols = this.DataTableToList(dt);

            foreach (BraveRel.Model.SupplierStockInventoryDetail col in cols)
            {
                // Items must already be created by PageData, or Add throws NullReferenceException.
                items.Items.Add(col);
            }
            items.RecordCount = count;
            return items;
        }
		#endregion  扩展方法
	}
}
