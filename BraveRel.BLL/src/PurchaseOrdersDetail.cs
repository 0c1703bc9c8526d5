/*
 * Reads and writes purchase-order detail rows keyed by Guid, passing every call to one data-layer
 * object that is fixed at construction. Most operations come in two forms, one without and one
 * with a SqlTransaction. Save checks for the Guid before choosing between update and insert, and
 * passes the same transaction to both steps. DataTableToList turns detail rows into models,
 * parsing prices, quantities and the conversion value as decimal and most identifiers as long.
 * GetModel(string), GetModelList and GetPageData all rely on that mapping, and the paged forms
 * return a count through an out parameter.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 采购订单明细操作
	/// </summary>
	public class PurchaseOrdersDetail
	{
		/// <summary>
		/// Readonly and assigned only in the constructors, so an instance never switches data layer
		/// or database.
		/// </summary>
		private readonly BraveRel.DAL.PurchaseOrdersDetail dal;
        /// <summary>
        /// BLL
        /// </summary>
		public PurchaseOrdersDetail()
        {
            this.dal = new BraveRel.DAL.PurchaseOrdersDetail();
        }
        /// <summary>
        /// BLL
        /// </summary>
        /// <param name="dbName">数据库名</param>
        public PurchaseOrdersDetail(string dbName)
        {
            // The database name is passed through without being checked here.
            this.dal = new BraveRel.DAL.PurchaseOrdersDetail(dbName);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id">编号</param>
        /// <returns>是否存在</returns>
        public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
		{
			// The key is a Guid here, and an omitted tran is null.
			return dal.Exists(Id, tran);
		}

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>是否存在</returns>
        public virtual bool Exists(string where)
        {
            // This check has no transaction form, so it can't take part in a caller's transaction
            // the way the Guid overload can.
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>是否成功</returns>
        public virtual bool Save(BraveRel.Model.PurchaseOrdersDetail model)
        {
            // Null selects the two-argument Save with no transaction, so both overloads follow one
            // path.
            return Save(model, null);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">模型</param>
        /// <param name="tran">事务</param>
        /// <returns>是否成功</returns>
        public virtual bool Save(BraveRel.Model.PurchaseOrdersDetail model, SqlTransaction tran)
        {
            // Rows are keyed by Guid here. The existence check is given tran too, so it sees rows
            // written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PurchaseOrdersDetail model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.PurchaseOrdersDetail model, SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PurchaseOrdersDetail model)
		{
            return dal.Update(model);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PurchaseOrdersDetail model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// Both strings reach the data layer unchanged; this method adds no condition of its
			// own.
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql,where,tran);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Guid Id)
		{			
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is forwarded as a single string; its format is whatever the data layer expects.
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

		/// <summary>
		/// 根据条件，删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
        {
            // The int comes straight from the data layer, while the Delete overloads return bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PurchaseOrdersDetail GetModel(System.Guid Id)
		{
			// Fetched by the data layer directly, without passing through DataTableToList.
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PurchaseOrdersDetail GetModel(string strWhere)
		{
			// Every matching row is loaded and mapped before the first is taken; with no match the
			// result is null.
			List<BraveRel.Model.PurchaseOrdersDetail> modelList = this.GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}else{
				return null;
			}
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
			return dal.GetList(top, fileNames, strWhere,orderBy);
		}

		public virtual List<BraveRel.Model.PurchaseOrdersDetail> GetModelList()
		{
			// Goes to dal.GetList, not this.GetList, so a subclass override of GetList is not used
			// by this method.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		public virtual List<BraveRel.Model.PurchaseOrdersDetail> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		public virtual List<BraveRel.Model.PurchaseOrdersDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// Every column mapped below must be among those fileNames selects, or DataRow's string
			// indexer throws when DataTableToList reaches the missing one.
			DataTable dt = dal.GetList(top, fileNames, strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.PurchaseOrdersDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
            // Counts is filled by the data layer and may differ from the row count of dt.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 将DataTable转成列表数据
		/// </summary>
		public virtual List<BraveRel.Model.PurchaseOrdersDetail> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.PurchaseOrdersDetail> modelList = new List<BraveRel.Model.PurchaseOrdersDetail>();
			// A null dt throws here. Zero rows give an empty list.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.PurchaseOrdersDetail model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.PurchaseOrdersDetail();
					// DBNull.ToString() is "", so a null column is skipped and keeps the model's
					// default. Non-empty text that fails to parse throws FormatException.
					if(dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["MarketPrice"].ToString() != "")
					{
						// decimal.Parse uses the current culture. For example, "12.50" gives
						// 12.50m where '.' is the decimal separator, but throws FormatException in
						// a culture that uses ','.
						model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
					}
					if(dt.Rows[n]["MinUnitQty"].ToString() != "")
					{
						model.MinUnitQty = decimal.Parse(dt.Rows[n]["MinUnitQty"].ToString());
					}
					if(dt.Rows[n]["MinUnitID"].ToString() != "")
					{
						// long.Parse throws OverflowException for values outside the long range
						// and FormatException for text with a decimal point, such as "3.0".
						model.MinUnitID = long.Parse(dt.Rows[n]["MinUnitID"].ToString());
					}
					// Copied without the empty check, so a null MinUnitName becomes "".
					model.MinUnitName= dt.Rows[n]["MinUnitName"].ToString();
					if(dt.Rows[n]["MinUnitPrice"].ToString() != "")
					{
						model.MinUnitPrice = decimal.Parse(dt.Rows[n]["MinUnitPrice"].ToString());
					}
					if(dt.Rows[n]["MultiUnitConversion"].ToString() != "")
					{
						model.MultiUnitConversion = decimal.Parse(dt.Rows[n]["MultiUnitConversion"].ToString());
					}
					model.Remark= dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["POId"].ToString() != "")
					{
						model.POId = long.Parse(dt.Rows[n]["POId"].ToString());
					}
					if(dt.Rows[n]["OrderNo"].ToString() != "")
					{
						model.OrderNo = long.Parse(dt.Rows[n]["OrderNo"].ToString());
					}
					if(dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if(dt.Rows[n]["Qty"].ToString() != "")
					{
						model.Qty = decimal.Parse(dt.Rows[n]["Qty"].ToString());
					}
					if(dt.Rows[n]["Price"].ToString() != "")
					{
						model.Price = decimal.Parse(dt.Rows[n]["Price"].ToString());
					}
					if(dt.Rows[n]["UnitId"].ToString() != "")
					{
						model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
					}
					// Like MinUnitName, UnitName turns a database null into "".
					model.UnitName= dt.Rows[n]["UnitName"].ToString();
					if(dt.Rows[n]["CostPrice"].ToString() != "")
					{
						model.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
					}

					// The list keeps the row order of dt.
					modelList.Add(model);
				}
			}
			return modelList;
		}

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public virtual DataTable GetAllList()
		{
            // Calls the virtual GetList, so an override is honoured here, unlike in the
            // parameterless GetModelList.
            return GetList("");
		}
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总行数</param>
        /// <returns>数据行的列表</returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        /// <param name="fldName">字段名</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总行数</param>
        /// <returns>数据行的列表</returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The rows stay unmapped, so the chosen fields need not match the model's columns.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得查询分页数据(对象)
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <returns>数据行的列表</returns>
        public virtual PageData<BraveRel.Model.PurchaseOrdersDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.PurchaseOrdersDetail> pageData = new PageData<BraveRel.Model.PurchaseOrdersDetail>();
            int Counts = 0;
            // Both this.GetList and this.DataTableToList are virtual, so an override of either
            // changes the page.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var lst = this.DataTableToList(dt);
            foreach (var v in lst)
            {
                // Models are added one at a time in the same order as the table rows.
                pageData.Items.Add(v);
            }
            // RecordCount is the data layer's count, which can exceed the number of Items on this
            // page.
            pageData.RecordCount = Counts;
            return pageData;
        }
    }
}
