/*
 * Business-layer wrapper for presale campaign rows keyed by a long Id. Each method passes its
 * arguments and optional SqlTransaction to a single DAL object chosen in the constructor. Save
 * checks Exists first and then calls either Update or Add. Query results come back as DataTables
 * or as typed lists built by DataTableToList, which turns text into numbers, Guids, dates and
 * flags and tolerates one optional column. GetModel(string), the GetModelList overloads and
 * GetPageData all depend on that mapper, and because every method is virtual, overriding the
 * mapper changes all of them.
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
	///预售活动表
	/// </summary>
	public class SalesPresell
	{
		/// <summary>
		/// Readonly and set only by a constructor, so every call on an instance uses the same DAL
		/// object.
		/// </summary>
		readonly BraveRel.DAL.SalesPresell dal = null;
		public SalesPresell()
		{
			dal = new BraveRel.DAL.SalesPresell();
		}

        public SalesPresell(string dbName)
        {
            // dbName goes unchanged to the DAL constructor; nothing here validates it.
            dal = new BraveRel.DAL.SalesPresell(dbName);
        }
		#region  ExtensionMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// A null tran, the default, is also what Save(model) passes through to this check.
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
		public virtual bool Save(BraveRel.Model.SalesPresell model)
		{
			// Runs the upsert with no transaction: Exists, then Update or Add, each with a null
			// tran.
			return Save(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SalesPresell model, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Add(BraveRel.Model.SalesPresell model)
		{
			// Skips the Exists check that Save performs and calls the DAL's Add directly.
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SalesPresell model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SalesPresell model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SalesPresell model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
		/// <summary>
		/// 根据条件SET到字段的值，计算出更新sql语句。更新多条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where reach the DAL unchanged; the bool comes from the DAL.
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
			// The ids string is passed through as is; its format is whatever the DAL expects.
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
			// The int result comes from the DAL unchanged; Delete and DeleteList return bool
			// instead.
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
		public virtual BraveRel.Model.SalesPresell GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据条件查询单个
		/// </summary>
		public virtual BraveRel.Model.SalesPresell GetModel(string strWhere)
		{
			// Maps every matching row and then keeps the first, with no ordering applied, so a
			// filter that matches many rows still reads them all.
			List<BraveRel.Model.SalesPresell> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				// An empty result gives null, so callers must check for null before use.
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
		public virtual List<BraveRel.Model.SalesPresell> GetModelList()
		{
			// Uses dal.GetList directly instead of the virtual GetList, so an override of GetList
			// does not affect this list.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SalesPresell> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SalesPresell> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SalesPresell> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is set by the DAL; only the returned page of rows is mapped.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 从DataTable中获取List
		/// </summary>
		public virtual List<BraveRel.Model.SalesPresell> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SalesPresell> modelList = new List<BraveRel.Model.SalesPresell>();
            // A null table or a null row collection gives an empty list instead of throwing.
            if (dt == null || dt.Rows == null)
                return modelList;
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.SalesPresell model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.SalesPresell();
					// DBNull prints as an empty string, so every != "" test leaves the property at
					// the model's default for SQL NULL. Text that fails to parse throws and aborts
					// mapping of the whole table.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
					model.Title = dt.Rows[n]["Title"].ToString();
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["UnitId"].ToString() != "")
					{
						model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
					}
					if (dt.Rows[n]["Conversion"].ToString() != "")
					{
						// decimal.Parse uses the current culture, matching the text the row's own
						// ToString produced in that culture.
						model.Conversion = decimal.Parse(dt.Rows[n]["Conversion"].ToString());
					}
					if (dt.Rows[n]["StartTime"].ToString() != "")
					{
						// DateTime.Parse also uses the current culture. If the column holds
						// DateTime values, the default ToString drops fractions of a second, so
						// 10:15:30.750 comes back as 10:15:30.
						model.StartTime = DateTime.Parse(dt.Rows[n]["StartTime"].ToString());
					}
					if (dt.Rows[n]["EndTime"].ToString() != "")
					{
						model.EndTime = DateTime.Parse(dt.Rows[n]["EndTime"].ToString());
					}
					if (dt.Rows[n]["PresellPrice"].ToString() != "")
					{
						model.PresellPrice = decimal.Parse(dt.Rows[n]["PresellPrice"].ToString());
					}
					if (dt.Rows[n]["OpenType"].ToString() != "")
					{
						model.OpenType = int.Parse(dt.Rows[n]["OpenType"].ToString());
					}
					if (dt.Rows[n]["IsOpen"].ToString() != "")
					{
						// Flags count as true for "1" or for any casing of "true". Any other
						// non-empty text, such as "0" or "False", gives false, and an empty value
						// leaves the default. A bit column prints as "True", which lowercases to
						// "true".
						if ((dt.Rows[n]["IsOpen"].ToString() == "1") || (dt.Rows[n]["IsOpen"].ToString().ToLower() == "true"))
						{
							model.IsOpen = true;
						}
						else
						{
							model.IsOpen = false;
						}
					}
					// LevelIds, AttributionAreaIds and CustomerIds stay raw strings with no
					// splitting here; NULL becomes an empty string.
					model.LevelIds = dt.Rows[n]["LevelIds"].ToString();
					model.AttributionAreaIds = dt.Rows[n]["AttributionAreaIds"].ToString();
					model.CustomerIds = dt.Rows[n]["CustomerIds"].ToString();
					if (dt.Rows[n]["PrevueTime"].ToString() != "")
					{
						model.PrevueTime = DateTime.Parse(dt.Rows[n]["PrevueTime"].ToString());
					}
					if (dt.Rows[n]["TotalNumber"].ToString() != "")
					{
						model.TotalNumber = decimal.Parse(dt.Rows[n]["TotalNumber"].ToString());
					}
					if (dt.Rows[n]["SoldQty"].ToString() != "")
					{
						model.SoldQty = decimal.Parse(dt.Rows[n]["SoldQty"].ToString());
					}
					if (dt.Rows[n]["BrushesQty"].ToString() != "")
					{
						model.BrushesQty = decimal.Parse(dt.Rows[n]["BrushesQty"].ToString());
					}
					if (dt.Rows[n]["VirtualQty"].ToString() != "")
					{
						model.VirtualQty = decimal.Parse(dt.Rows[n]["VirtualQty"].ToString());
					}
					if (dt.Rows[n]["MinOrderCount"].ToString() != "")
					{
						model.MinOrderCount = decimal.Parse(dt.Rows[n]["MinOrderCount"].ToString());
					}
					if (dt.Rows[n]["MaxOrderCount"].ToString() != "")
					{
						model.MaxOrderCount = decimal.Parse(dt.Rows[n]["MaxOrderCount"].ToString());
					}
					if (dt.Rows[n]["PaymentMethod"].ToString() != "")
					{
						model.PaymentMethod = int.Parse(dt.Rows[n]["PaymentMethod"].ToString());
					}
					if (dt.Rows[n]["EarnestMoney"].ToString() != "")
					{
						model.EarnestMoney = decimal.Parse(dt.Rows[n]["EarnestMoney"].ToString());
					}
					if (dt.Rows[n]["TailingPeriod"].ToString() != "")
					{
						model.TailingPeriod = int.Parse(dt.Rows[n]["TailingPeriod"].ToString());
					}
					if (dt.Rows[n]["IsRefundable"].ToString() != "")
					{
						// IsRefundable follows the same "1"/"true" rule as IsOpen.
						if ((dt.Rows[n]["IsRefundable"].ToString() == "1") || (dt.Rows[n]["IsRefundable"].ToString().ToLower() == "true"))
						{
							model.IsRefundable = true;
						}
						else
						{
							model.IsRefundable = false;
						}
					}
					if (dt.Rows[n]["DeliveryDays"].ToString() != "")
					{
						model.DeliveryDays = int.Parse(dt.Rows[n]["DeliveryDays"].ToString());
					}
					if (dt.Rows[n]["State"].ToString() != "")
					{
						model.State = int.Parse(dt.Rows[n]["State"].ToString());
					}
					if (dt.Rows[n]["ApplyTo"].ToString() != "")
					{
						model.ApplyTo = int.Parse(dt.Rows[n]["ApplyTo"].ToString());
					}
					if (dt.Rows[n]["Type"].ToString() != "")
					{
						model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// Creator and Verifier are copied as text without the empty check; NULL
					// becomes an empty string.
					model.Creator = dt.Rows[n]["Creator"].ToString();
					if (dt.Rows[n]["UpdateTime"].ToString() != "")
					{
						model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
					}
					model.Verifier = dt.Rows[n]["Verifier"].ToString();
					if (dt.Rows[n]["VerifierDate"].ToString() != "")
					{
						model.VerifierDate = DateTime.Parse(dt.Rows[n]["VerifierDate"].ToString());
					}
					if (dt.Rows[n]["ShipmentsStartTime"].ToString() != "")
					{
						model.ShipmentsStartTime = DateTime.Parse(dt.Rows[n]["ShipmentsStartTime"].ToString());
					}
					if (dt.Rows[n]["ShipmentsEndTime"].ToString() != "")
					{
						model.ShipmentsEndTime = DateTime.Parse(dt.Rows[n]["ShipmentsEndTime"].ToString());
					}
					if (dt.Rows[n]["OrderIndex"].ToString() != "")
					{
						model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if (dt.Rows[n]["AutoCancelType"].ToString() != "")
					{
						model.AutoCancelType = int.Parse(dt.Rows[n]["AutoCancelType"].ToString());
					}
					if (dt.Rows[n]["IsAcross"].ToString() != "")
					{
						// IsAcross uses the same flag rule as well.
						if ((dt.Rows[n]["IsAcross"].ToString() == "1") || (dt.Rows[n]["IsAcross"].ToString().ToLower() == "true"))
						{
							model.IsAcross = true;
						}
						else
						{
							model.IsAcross = false;
						}
					}
					if (dt.Rows[n]["IsAgencyOpen"].ToString() != "")
					{
						// IsAgencyOpen is read with int.Parse rather than the flag rule, so its
						// column must hold a number such as 0 or 1.
						model.IsAgencyOpen = int.Parse(dt.Rows[n]["IsAgencyOpen"].ToString());
					}
					model.AgencyIds = dt.Rows[n]["AgencyIds"].ToString();
					if (dt.Rows[n]["PointThreshold"].ToString() != "")
					{
						model.PointThreshold = int.Parse(dt.Rows[n]["PointThreshold"].ToString());
					}
					// Only this column is checked with Columns.Contains, so a query that leaves
					// out CustomerScope still maps and the property keeps its default. Every other
					// column named here must be present, or the DataRow indexer throws
					// ArgumentException.
					if (dt.Columns.Contains("CustomerScope"))
					{
						model.CustomerScope = dt.Rows[n]["CustomerScope"].ToString();
					}

					// One model per row, in table row order.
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
			// Calls the virtual GetList with an empty filter, so an override of GetList changes
			// this result too.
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
			// fldName is passed ahead of the filter and is not interpreted here.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		/// <summary>
		/// 按分页获取数据列表
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.SalesPresell> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.SalesPresell> result = new BraveRel.Model.PageData<BraveRel.Model.SalesPresell>();
			int Counts = 0;
			// Both GetList and DataTableToList are virtual here, so their overrides shape the
			// page.
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			List<BraveRel.Model.SalesPresell> modelList = DataTableToList(dt);
			foreach (BraveRel.Model.SalesPresell md in modelList)
			{
				// Items is used straight after construction, so this expects PageData to create a
				// non-null Items collection.
				result.Items.Add(md);
			}
			// RecordCount is the DAL's Counts, not the number of items on this page.
			result.RecordCount = Counts;
			return result;
		}
		#endregion  ExtensionMethod
	}
}
