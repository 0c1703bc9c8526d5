/*
 * Business layer for AIO floor rows. Each instance owns one data-access object fixed at
 * construction and forwards nearly every call to it. Save looks up model.Id and then updates or
 * inserts. The list readers, GetModel by filter and GetPageData all pass the DataTable they
 * receive through DataTableToList. That method parses Id, ManufacturersId, Type, TemplateId,
 * SortNumber and CreateTime, reads IsMainPage as a flag, and copies Name as text. Transactional
 * overloads let callers make these writes part of a SqlTransaction they supply.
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
	/// AIO楼层
	/// </summary>
	public class AIOFloor
	{
		/// <summary>
		/// Set only in a constructor, so every method on one instance talks to the same data-access
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.AIOFloor dal;
		public AIOFloor()
		{
			dal = new BraveRel.DAL.AIOFloor();
		}

		/// <summary>
		/// dbName is passed to the data-access constructor unchanged.
		/// </summary>
		public AIOFloor(string dbName)
		{
			dal = new BraveRel.DAL.AIOFloor(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The default null tran is what the one-argument Save relies on.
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
		public virtual bool Save(BraveRel.Model.AIOFloor model)
		{
			// Sends a null transaction, so the lookup and the write are not bound to any caller
			// transaction.
			return Save(model, null);
		}

		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AIOFloor model, SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if (Exists(model.Id, tran))
			{
				// The Id is already stored, so the model replaces that row via the virtual Update.
				return Update(model, tran);
			}
			else
			{
				// No stored row has this Id, so the model is inserted.
				return Add(model, tran);
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AIOFloor model)
		{
			return dal.Add(model);
		}
		public virtual bool Add(BraveRel.Model.AIOFloor model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AIOFloor model)
		{
			return dal.Update(model);
		}
		public virtual bool Update(BraveRel.Model.AIOFloor model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
		/// <summary>
		/// The SET text and filter pass through untouched; the caller must build valid fragments.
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
		/// ids is forwarded as one string whose layout the data layer defines.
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
		/// Gives back the data layer's int result rather than a bool.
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
		public virtual BraveRel.Model.AIOFloor GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
		public virtual BraveRel.Model.AIOFloor GetModel(string strWhere)
		{
			// Keeps the first of all matching rows; an empty result becomes null rather than an
			// exception.
			List<BraveRel.Model.AIOFloor> modelList = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.AIOFloor> GetModelList()
		{
			// Calls the data layer directly, bypassing any override of GetList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloor> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前TopNumber行记录
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloor> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// DataTableToList indexes each mapped column by name, so the chosen fields must still
			// include all of them.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页从数据库中获取数据
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloor> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is returned as the data layer set it.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// DataTable转成List
		/// </summary>
		public virtual List<BraveRel.Model.AIOFloor> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.AIOFloor> modelList = new List<BraveRel.Model.AIOFloor>();
			// Expects a non-null table, because Rows is read at once.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.AIOFloor model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.AIOFloor();
					// An empty string here means DBNull, so the property keeps the new model's
					// value; malformed text makes long.Parse throw.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["IsMainPage"].ToString() != "")
					{
						// True only for "1" or "true" in any case; other non-empty text such as
						// "0" sets false.
						if ((dt.Rows[n]["IsMainPage"].ToString() == "1") || (dt.Rows[n]["IsMainPage"].ToString().ToLower() == "true"))
						{
							model.IsMainPage = true;
						}
						else
						{
							model.IsMainPage = false;
						}
					}
					if (dt.Rows[n]["Type"].ToString() != "")
					{
						model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
					}
					// Copied without a check, so a DBNull name becomes an empty string.
					model.Name = dt.Rows[n]["Name"].ToString();
					if (dt.Rows[n]["TemplateId"].ToString() != "")
					{
						// Parsed as int under the same skip-if-empty rule; text outside the int
						// range makes int.Parse throw.
						model.TemplateId = int.Parse(dt.Rows[n]["TemplateId"].ToString());
					}
					if (dt.Rows[n]["SortNumber"].ToString() != "")
					{
						model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
					}
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// Round-trips through text using the current culture on both sides.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// Each row produces one model, even when all its cells were empty.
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
			// Uses the virtual GetList with an empty filter, so an override of GetList is
			// honoured.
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
			// Identical to the overload above except that fldName is forwarded too.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
		/// <summary>
		/// 分页获取键值数据
		/// </summary>
		public virtual PageData<BraveRel.Model.AIOFloor> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			// Items gets the converted page and RecordCount gets the reported Counts, which may be
			// larger than the page.
			PageData<BraveRel.Model.AIOFloor> pageData = new PageData<BraveRel.Model.AIOFloor>();
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			var list = DataTableToList(dt);
			foreach (var m in list)
			{
				pageData.Items.Add(m);
			}
			pageData.RecordCount = Counts;
			return pageData;
		}
		#endregion  BasicMethod

	}
}
