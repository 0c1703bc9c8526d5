/*
 * Business-layer class for image-search recharge records that passes every database call to one
 * DAL object created in the constructor. Reads come back from the DAL as DataTable objects.
 * DataTableToList turns each row into a model, and GetModelList, GetModel by condition and
 * GetPageData are built on it. Save picks Update or Add by first calling Exists with the same
 * transaction. All methods are virtual and several call one another, so overriding one in a
 * subclass also changes the methods that call it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类ImageSearchRecharge 的摘要说明。

	/// </summary>
	public class ImageSearchRecharge
	{
		/// <summary>
		/// The only state the class holds; it is created once per instance and used by every
		/// method.
		/// </summary>
		private readonly BraveRel.DAL.ImageSearchRecharge dal;
		
		public ImageSearchRecharge()
		{
			dal = new BraveRel.DAL.ImageSearchRecharge();
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录


		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// With the default null tran the check runs outside any transaction; passing the
			// transaction of a later Add or Update keeps the check and the write in one unit.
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
		public virtual bool Save(BraveRel.Model.ImageSearchRecharge model)
		{
			// Passes a null transaction, so the existence check and the write each run without
			// one.
			return Save(model, null);
		}

		/// <summary>
		/// 保存一条数据

		/// </summary>
		public virtual bool Save(BraveRel.Model.ImageSearchRecharge model, SqlTransaction tran)
		{
			// Upsert by key: an Id already stored is updated, a new one is inserted. The check and
			// the write are two separate calls that get the same tran. Because Exists, Update and
			// Add are virtual, overrides of them are what Save actually runs.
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
		public virtual bool Add(BraveRel.Model.ImageSearchRecharge model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据

		/// </summary>
		public virtual bool Add(BraveRel.Model.ImageSearchRecharge model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 修改一条数据


		/// </summary>
		public virtual bool Update(BraveRel.Model.ImageSearchRecharge model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 修改一条数据


		/// </summary>
		public virtual bool Update(BraveRel.Model.ImageSearchRecharge model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		/// <summary>
		/// 更新一条数据

		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where are handed on unchanged; this layer does no checking of them.
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 更新一条数据

		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			return dal.Update(setAttSql, where, tran);
		}
		/// <summary>
		/// 删除一条数据


		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据


		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}
		/// <summary>
		/// 批量删除数据

		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is passed as one string; its expected format is set by the DAL.
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据

		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}


		/// <summary>
		/// 批量删除数据

		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Unlike DeleteList, this returns an int from the DAL rather than a bool.
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 批量删除数据

		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}

		/// <summary>
		/// 得到一个对象实体


		/// </summary>
		public virtual BraveRel.Model.ImageSearchRecharge GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据条件
		/// </summary>
		public virtual BraveRel.Model.ImageSearchRecharge GetModel(string strWhere)
		{
			// Loads every row that matches strWhere and keeps only the first. If three rows match,
			// modelList.Count is 3 and the row the DAL returned first wins.
			List<BraveRel.Model.ImageSearchRecharge> modelList = GetModelList(strWhere);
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
		/// 获得前几行数据


		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表


		/// </summary>
		public virtual List<BraveRel.Model.ImageSearchRecharge> GetModelList()
		{
			// Calls the DAL directly with an empty condition instead of this class's
			// GetList(string). An override of GetList(string) therefore does not affect this
			// method, while GetAllList does go through it.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表


		/// </summary>
		public virtual List<BraveRel.Model.ImageSearchRecharge> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据


		/// </summary>
		public virtual List<BraveRel.Model.ImageSearchRecharge> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// DataTableToList reads every column by name, so fileNames must select all of those
			// columns or the conversion throws.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表

		/// </summary>
		public virtual List<BraveRel.Model.ImageSearchRecharge> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 把表转换成列表


		/// </summary>
		public virtual List<BraveRel.Model.ImageSearchRecharge> DataTableToList(DataTable dt)
		{
			// The result is a new list, left empty when dt has no rows.
			List<BraveRel.Model.ImageSearchRecharge> modelList = new List<BraveRel.Model.ImageSearchRecharge>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ImageSearchRecharge model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ImageSearchRecharge();
					// A database NULL arrives as DBNull, whose ToString is empty, so the check
					// keeps the model's default instead of parsing. A non-empty value that is not
					// a valid Guid makes Guid.Parse throw FormatException.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// Text columns are copied without a check, so NULL becomes an empty string.
					model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
					if (dt.Rows[n]["RechargeMoney"].ToString() != "")
					{
						// decimal.Parse here and DateTime.Parse below read the text using the
						// current thread culture.
						model.RechargeMoney = decimal.Parse(dt.Rows[n]["RechargeMoney"].ToString());
					}
					if (dt.Rows[n]["RechargeQty"].ToString() != "")
					{
						model.RechargeQty = int.Parse(dt.Rows[n]["RechargeQty"].ToString());
					}
					model.Creater = dt.Rows[n]["Creater"].ToString();
					if (dt.Rows[n]["CreatedDate"].ToString() != "")
					{
						model.CreatedDate = DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
					}
					if (dt.Rows[n]["State"].ToString() != "")
					{
						model.State = int.Parse(dt.Rows[n]["State"].ToString());
					}
					if (dt.Rows[n]["InvoiceState"].ToString() != "")
					{
						model.InvoiceState = int.Parse(dt.Rows[n]["InvoiceState"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						// "1", or "true" in any letter case, gives true. Any other non-empty text,
						// such as "0" or "False", gives false, and an empty value leaves the
						// default.
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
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
			// Goes through the virtual GetList(string) with an empty condition.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表

		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out  Counts);
		}

		/// <summary>
		/// 分页获取数据列表

		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// fldName is forwarded to the DAL together with the paging arguments.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		#endregion  BasicMethod

		#region ExtensionMethod
		/// <summary>
		/// 分页获取视图记录列表

		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.ImageSearchRecharge> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			// Builds one page: Items receives the converted rows of the requested page and
			// RecordCount the count the DAL reports.
			BraveRel.Model.PageData<BraveRel.Model.ImageSearchRecharge> model = new BraveRel.Model.PageData<BraveRel.Model.ImageSearchRecharge>();
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize,pageIndex, out Counts);
			foreach (BraveRel.Model.ImageSearchRecharge m in DataTableToList(dt))
			{
				model.Items.Add(m);
			}
			// Counts is taken as the DAL returns it through the out parameter, separate from how
			// many rows this page holds.
			model.RecordCount = Counts;
			return model;
		}

		#endregion  ExtensionMethod
	}
}
