/*
 * Business-layer wrapper for product sales records keyed by a long Id, forwarding nearly every
 * call unchanged to one DAL object built in the constructor. Writes can take a SqlTransaction, and
 * Save picks Update or Add after an Exists check. Reads return DataTables or, through
 * DataTableToList, typed lists; GetModel(string), the GetModelList overloads and GetPageData all
 * rely on that mapper.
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
	///商品销售记录
	/// </summary>
	public class SalesRecord
	{
		/// <summary>
		/// Readonly after construction, so the instance always talks to the same DAL object.
		/// </summary>
		readonly BraveRel.DAL.SalesRecord dal = null;
		public SalesRecord()
		{
			dal = new BraveRel.DAL.SalesRecord();
		}

        public SalesRecord(string dbName)
        {
            // dbName is handed to the DAL constructor unchanged.
            dal = new BraveRel.DAL.SalesRecord(dbName);
        }
		#region  ExtensionMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran defaults to null, which is what Save(model) ends up passing here.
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
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SalesRecord model)
		{
			// Uses a null transaction for both the Exists check and the write that follows.
			return Save(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SalesRecord model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Save is an upsert keyed on model.Id: an existing row is updated, otherwise a new one
			// is added. The existence check is given tran too, so it sees rows written earlier in
			// that transaction. Overriding Exists, Update or Add changes what Save does.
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
		public virtual bool Add(BraveRel.Model.SalesRecord model)
		{
			// Calls the DAL's Add directly, without the Exists check that Save makes.
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SalesRecord model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SalesRecord model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SalesRecord model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
		/// <summary>
		/// 根据条件SET到字段的值，计算出更新sql语句。更新多条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// Both strings go to the DAL unchanged; the bool comes from the DAL.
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
		public virtual bool Delete(long Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}
		/// <summary>
		/// 删除一批数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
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
			// Returns the DAL's int unchanged, unlike the bool-returning Delete methods.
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
		public virtual BraveRel.Model.SalesRecord GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据条件查询单个
		/// </summary>
		public virtual BraveRel.Model.SalesRecord GetModel(string strWhere)
		{
			// Reads and maps every matching row, then keeps the first; with no ordering, which row
			// is first depends on the query.
			List<BraveRel.Model.SalesRecord> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				// No match returns null instead of throwing.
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
		public virtual List<BraveRel.Model.SalesRecord> GetModelList()
		{
			// Goes straight to dal.GetList, so an override of this class's GetList does not reach
			// it.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SalesRecord> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SalesRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SalesRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 从DataTable中获取List
		/// </summary>
		public virtual List<BraveRel.Model.SalesRecord> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SalesRecord> modelList = new List<BraveRel.Model.SalesRecord>();
			// An empty table gives an empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.SalesRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.SalesRecord();
					// DBNull prints as an empty string, so each != "" test leaves the default in
					// place for SQL NULL. Unparseable text throws and stops the whole mapping.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// ManufacturersId and CustomerId are parsed as Guids from the text the row
						// produces.
						model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
					}
					if (dt.Rows[n]["SalesType"].ToString() != "")
					{
						model.SalesType = int.Parse(dt.Rows[n]["SalesType"].ToString());
					}
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["OrderId"].ToString() != "")
					{
						model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
					}
					if (dt.Rows[n]["CreaTime"].ToString() != "")
					{
						// DateTime.Parse uses the current culture. If CreaTime holds DateTime
						// values, the default ToString drops fractions of a second, so
						// 09:00:05.400 returns as 09:00:05.
						model.CreaTime = DateTime.Parse(dt.Rows[n]["CreaTime"].ToString());
					}
					if (dt.Rows[n]["Source"].ToString() != "")
					{
						model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
					}

					// Each row yields one model, in table row order.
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
			// Uses the virtual GetList with an empty filter, so an override of GetList changes
			// this result.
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
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		/// <summary>
		/// 按分页获取数据列表
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.SalesRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.SalesRecord> result = new BraveRel.Model.PageData<BraveRel.Model.SalesRecord>();
			int Counts = 0;
			// Both GetList and DataTableToList are virtual, so their overrides shape the page.
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			List<BraveRel.Model.SalesRecord> modelList = DataTableToList(dt);
			foreach (BraveRel.Model.SalesRecord md in modelList)
			{
				result.Items.Add(md);
			}
			// RecordCount holds the DAL's Counts, not the number of items on this page.
			result.RecordCount = Counts;
			return result;
		}
		#endregion  ExtensionMethod
	}
}
