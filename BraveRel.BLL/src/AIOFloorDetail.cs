/*
 * Business layer for AIO floor detail rows, each linked to a floor through a FloorId. An instance
 * creates one data-access object and forwards nearly every call to it. Save tests model.Id for
 * existence and then updates or adds. The readers return raw DataTables or convert them into typed
 * models with DataTableToList. That conversion parses Id and FloorId as long, Type and SortNumber
 * as int and IsLogo as a flag, and copies ItemId, ImgName, LinkUrl and ImgText as text.
 * GetPageData bundles one page of models with the reported total.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// AIO楼层编辑类
	/// </summary>
	public class AIOFloorDetail
	{
		/// <summary>
		/// Fixed at construction; every call from this instance uses it.
		/// </summary>
		private readonly BraveRel.DAL.AIOFloorDetail dal;
		public AIOFloorDetail()
		{
			dal = new BraveRel.DAL.AIOFloorDetail();
		}

		/// <summary>
		/// The name is handed to the data-access constructor, which decides how it is used.
		/// </summary>
		public AIOFloorDetail(string dbName)
		{
			dal = new BraveRel.DAL.AIOFloorDetail(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is null by default, as it is when the one-argument Save calls in.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}


		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AIOFloorDetail model)
		{
			// A null transaction is passed, so this save is not joined to any caller transaction.
			return Save(model, null);
		}

		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AIOFloorDetail model, SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if (Exists(model.Id, tran))
			{
				// A row already holds this Id, so the model overwrites it via the virtual Update.
				return Update(model, tran);
			}
			else
			{
				// The Id is not stored yet, so the model is inserted as a new row.
				return Add(model, tran);
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AIOFloorDetail model)
		{
			return dal.Add(model);
		}
		public virtual bool Add(BraveRel.Model.AIOFloorDetail model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AIOFloorDetail model)
		{
			return dal.Update(model);
		}
		public virtual bool Update(BraveRel.Model.AIOFloorDetail model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
		/// <summary>
		/// setAttSql and where are handed on unchanged; their SQL must be correct as written by the
		/// caller.
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql, where);
		}
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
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
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}
		/// <summary>
		/// The single ids string is forwarded; the data layer decides its format.
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}
		/// <summary>
		/// Returns the data layer's int instead of a success flag.
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AIOFloorDetail GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
		public virtual BraveRel.Model.AIOFloorDetail GetModel(string strWhere)
		{
			// Every match is loaded but only the first is returned; no match gives null.
			List<BraveRel.Model.AIOFloorDetail> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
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
		/// 得到前TopNumber行记录
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloorDetail> GetModelList()
		{
			// Bypasses the virtual GetList by going straight to the data layer.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloorDetail> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前TopNumber行记录
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloorDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// The field list must keep every column DataTableToList reads, or the row indexer
			// throws on the missing name.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页从数据库中获取数据
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloorDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// The data layer sets Counts, and it is returned without change.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// DataTable转成List
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloorDetail> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.AIOFloorDetail> modelList = new List<BraveRel.Model.AIOFloorDetail>();
			// A null dt is not handled; Rows is dereferenced immediately.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.AIOFloorDetail model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.AIOFloorDetail();
					// DBNull prints as an empty string, so the property keeps its default;
					// malformed digits make long.Parse throw.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					// The floor link is read as a long under the same skip-if-empty rule.
					if (dt.Rows[n]["FloorId"].ToString() != "")
					{
						model.FloorId = long.Parse(dt.Rows[n]["FloorId"].ToString());
					}
					// Text columns are copied directly, so DBNull becomes an empty string, never
					// null.
					model.ItemId = dt.Rows[n]["ItemId"].ToString();
					model.ImgName = dt.Rows[n]["ImgName"].ToString();
					model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
					if (dt.Rows[n]["Type"].ToString() != "")
					{
						model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
					}
					model.ImgText = dt.Rows[n]["ImgText"].ToString();
					if (dt.Rows[n]["IsLogo"].ToString() != "")
					{
						// Only "1" or "true" in any letter case counts as true; other non-empty
						// text gives false.
						if ((dt.Rows[n]["IsLogo"].ToString() == "1") || (dt.Rows[n]["IsLogo"].ToString().ToLower() == "true"))
						{
							model.IsLogo = true;
						}
						else
						{
							model.IsLogo = false;
						}
					}
					if (dt.Rows[n]["SortNumber"].ToString() != "")
					{
						// Text that is not a valid int makes int.Parse throw.
						model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
					}
					// One model per row, whether or not any cell held a value.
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
			// Calls the virtual GetList with an empty filter, so overrides of GetList apply.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Differs from the overload above only by forwarding fldName.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
		/// <summary>
		/// 分页获取键值数据
		/// </summary>
		public virtual PageData<BraveRel.Model.AIOFloorDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			PageData<BraveRel.Model.AIOFloorDetail> pageData = new PageData<BraveRel.Model.AIOFloorDetail>();
			int Counts = 0;
			// The out argument overwrites the initial 0 before it is read.
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			var list = DataTableToList(dt);
			foreach (var m in list)
			{
				pageData.Items.Add(m);
			}
			// RecordCount takes the data layer's Counts, not the number of models added to Items.
			pageData.RecordCount = Counts;
			return pageData;
		}
		#endregion  BasicMethod

	}
}
