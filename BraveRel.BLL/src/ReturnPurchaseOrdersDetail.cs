/*
 * Business-layer wrapper for return-order detail rows keyed by a Guid Id. Almost every method
 * forwards its arguments unchanged to one DAL object built in the constructor, and an optional
 * SqlTransaction passes through so several writes can share one transaction. Save asks Exists
 * first and then calls either Update or Add. Reads return raw DataTables or typed lists;
 * GetModel(string), the GetModelList overloads and GetPageData all send their tables through the
 * one mapper, DataTableToList. Every method is virtual, so a subclass that replaces one step, such
 * as the mapper, changes the composite methods that call it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// <summary>
	///退货单明细
	/// </summary>
	public class ReturnPurchaseOrdersDetail
	{
		/// <summary>
		/// Assigned only in a constructor and readonly after that, so every call on an instance
		/// goes to the same DAL object.
		/// </summary>
		readonly BraveRel.DAL.ReturnPurchaseOrdersDetail dal = null;
		public ReturnPurchaseOrdersDetail()
		{
			dal = new BraveRel.DAL.ReturnPurchaseOrdersDetail();
		}

        public ReturnPurchaseOrdersDetail(string dbName)
        {
            // dbName is handed straight to the DAL constructor; this class neither reads nor
            // checks it.
            dal = new BraveRel.DAL.ReturnPurchaseOrdersDetail(dbName);
        }
		#region  ExtensionMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran defaults to null, which is also what the transaction-less Save overload passes
			// down.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text goes to the DAL as is; this layer adds nothing to it.
			return dal.Exists(where);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnPurchaseOrdersDetail model)
		{
			// Passes a null transaction, so the Exists check and whichever write follows both run
			// without one.
			return Save(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnPurchaseOrdersDetail model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Save is an upsert keyed on model.Id: an existing row is updated, otherwise a new one
			// is added. The existence check is given tran too, so it sees rows written earlier in
			// that transaction. Exists, Update and Add are virtual, so an override of any of them
			// changes what Save does.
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
		public virtual bool Add(BraveRel.Model.ReturnPurchaseOrdersDetail model)
		{
			// Unlike Save, this calls the DAL's Add directly, with no Exists check first.
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReturnPurchaseOrdersDetail model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReturnPurchaseOrdersDetail model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReturnPurchaseOrdersDetail model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
		/// <summary>
		/// 根据条件SET到字段的值，计算出更新sql语句。更新多条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// Both setAttSql and where are forwarded unchanged, and the bool result is whatever
			// the DAL reports.
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 根据条件SET到字段的值，计算出更新sql语句。更新多条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(setAttSql, where, tran);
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
		public virtual bool Delete(System.Guid Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}
		/// <summary>
		/// 删除一批数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is one string handed to the DAL as is; its format is set by the DAL, not here.
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 删除一批数据
		/// </summary>
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			 return dal.DeleteList(ids, tran);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int result unchanged, while Delete and DeleteList return bool.
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReturnPurchaseOrdersDetail GetModel(System.Guid Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据条件查询单个
		/// </summary>
		public virtual BraveRel.Model.ReturnPurchaseOrdersDetail GetModel(string strWhere)
		{
			// Loads and maps every row matching strWhere before keeping only the first, so a broad
			// filter costs a full read. No ordering is applied, so the row that comes first is
			// whichever the query returns first.
			List<BraveRel.Model.ReturnPurchaseOrdersDetail> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				// No match gives null rather than an exception, so callers must check for null.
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
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnPurchaseOrdersDetail> GetModelList()
		{
			// Calls dal.GetList directly rather than this class's virtual GetList, so an override
			// of GetList does not reach this method.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnPurchaseOrdersDetail> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnPurchaseOrdersDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnPurchaseOrdersDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// The DAL fills Counts alongside the page of rows; only the rows are mapped here.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 从DataTable中获取List
		/// </summary>
		public virtual List<BraveRel.Model.ReturnPurchaseOrdersDetail> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ReturnPurchaseOrdersDetail> modelList = new List<BraveRel.Model.ReturnPurchaseOrdersDetail>();
			// An empty table gives an empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ReturnPurchaseOrdersDetail model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ReturnPurchaseOrdersDetail();
					// DBNull.ToString() yields an empty string, so each != "" test skips SQL NULLs
					// and leaves that property at the model's default. A non-empty value that
					// fails to parse throws and stops the whole mapping.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = new Guid(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ApprovedPrice"].ToString() != "")
					{
						// decimal.Parse with no culture argument uses the current thread culture.
						// A decimal read from the row and turned to text by ToString in that same
						// culture, such as 12.50, parses back to 12.50.
						model.ApprovedPrice = decimal.Parse(dt.Rows[n]["ApprovedPrice"].ToString());
					}
					if (dt.Rows[n]["UnitId"].ToString() != "")
					{
						model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
					}
					if (dt.Rows[n]["MinUnitID"].ToString() != "")
					{
						model.MinUnitID = long.Parse(dt.Rows[n]["MinUnitID"].ToString());
					}
					// String columns skip the empty check, so a NULL MinUnitName becomes an empty
					// string, not null.
					model.MinUnitName = dt.Rows[n]["MinUnitName"].ToString();
					if (dt.Rows[n]["MultiUnitConversion"].ToString() != "")
					{
						model.MultiUnitConversion = decimal.Parse(dt.Rows[n]["MultiUnitConversion"].ToString());
					}
					if (dt.Rows[n]["MinUnitQty"].ToString() != "")
					{
						model.MinUnitQty = decimal.Parse(dt.Rows[n]["MinUnitQty"].ToString());
					}
					if (dt.Rows[n]["MinUnitPrice"].ToString() != "")
					{
						model.MinUnitPrice = decimal.Parse(dt.Rows[n]["MinUnitPrice"].ToString());
					}
					model.Remark = dt.Rows[n]["Remark"].ToString();
					if (dt.Rows[n]["ReturnId"].ToString() != "")
					{
						model.ReturnId = long.Parse(dt.Rows[n]["ReturnId"].ToString());
					}
					if (dt.Rows[n]["POId"].ToString() != "")
					{
						model.POId = long.Parse(dt.Rows[n]["POId"].ToString());
					}
					if (dt.Rows[n]["OrderNo"].ToString() != "")
					{
						// OrderNo is parsed as an int, so text outside the int range throws
						// OverflowException.
						model.OrderNo = int.Parse(dt.Rows[n]["OrderNo"].ToString());
					}
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["RoomId"].ToString() != "")
					{
						model.RoomId = new Guid(dt.Rows[n]["RoomId"].ToString());
					}
					if (dt.Rows[n]["Qty"].ToString() != "")
					{
						model.Qty = decimal.Parse(dt.Rows[n]["Qty"].ToString());
					}
					if (dt.Rows[n]["MarketPrice"].ToString() != "")
					{
						model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
					}
					if (dt.Rows[n]["Price"].ToString() != "")
					{
						model.Price = decimal.Parse(dt.Rows[n]["Price"].ToString());
					}

					// Each row yields exactly one model, kept in table row order.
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
			// Goes through the virtual GetList with an empty filter, so an override of GetList
			// also changes this method.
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
			// fldName is an extra argument placed before the filter; this layer does not interpret
			// it.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		/// <summary>
		/// 按分页获取数据列表
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.ReturnPurchaseOrdersDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.ReturnPurchaseOrdersDetail> result = new BraveRel.Model.PageData<BraveRel.Model.ReturnPurchaseOrdersDetail>();
			int Counts = 0;
			// Uses the virtual GetList and DataTableToList, so an override of either one shapes
			// the page.
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			List<BraveRel.Model.ReturnPurchaseOrdersDetail> modelList = DataTableToList(dt);
			foreach (BraveRel.Model.ReturnPurchaseOrdersDetail md in modelList)
			{
				// result.Items is used right after construction, so this code expects PageData to
				// supply a non-null Items collection.
				result.Items.Add(md);
			}
			// RecordCount takes Counts from the DAL, not the number of items on this page.
			result.RecordCount = Counts;
			return result;
		}
		#endregion  ExtensionMethod
	}
}
