/*
 * Business-layer front for AIOFileRecord rows. Each instance owns one data-access object, and
 * almost every call is forwarded to it unchanged. Save checks whether model.Id exists and then
 * chooses Update or Add. Every list and single-model reader turns the DataTable it gets into typed
 * models through DataTableToList. That conversion parses Id and AIOFileId as long, ManufacturersId
 * as Guid, IsUpdate as a flag and CreateTime as a date, and copies SerialNumber and FileName as
 * text. Overloads that take a SqlTransaction let a caller group several of these writes with its
 * own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
	public class AIOFileRecord
	{
		/// <summary>
		/// Assigned only in a constructor, so the target database stays fixed for the life of the
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.AIOFileRecord dal;
		public AIOFileRecord()
		{
			dal = new BraveRel.DAL.AIOFileRecord();
		}

		/// <summary>
		/// dbName goes straight to the data-access constructor, which decides what it selects.
		/// </summary>
		public AIOFileRecord(string dbName)
		{
			dal = new BraveRel.DAL.AIOFileRecord(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// With tran left null, the check is not bound to any caller transaction.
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
		public virtual bool Save(BraveRel.Model.AIOFileRecord model)
		{
			// Forwards with a null transaction, so the check and the write are not joined to a
			// caller's transaction.
			return Save(model, null);
		}

		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AIOFileRecord model, SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if (Exists(model.Id, tran))
			{
				// An existing row with this Id is overwritten through the virtual Update.
				return Update(model, tran);
			}
			else
			{
				// Any Id with no stored row is inserted instead.
				return Add(model, tran);
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AIOFileRecord model)
		{
			return dal.Add(model);
		}
		public virtual bool Add(BraveRel.Model.AIOFileRecord model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AIOFileRecord model)
		{
			return dal.Update(model);
		}
		public virtual bool Update(BraveRel.Model.AIOFileRecord model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
		/// <summary>
		/// Both SQL fragments pass through untouched; forming them correctly is the caller's job.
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
		/// The ids string is forwarded as is; the data layer defines how it is split.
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
		/// Yields the data layer's int result, while the other delete methods yield bool.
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
		public virtual BraveRel.Model.AIOFileRecord GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
		public virtual BraveRel.Model.AIOFileRecord GetModel(string strWhere)
		{
			// Reads all matching rows and returns the first; if nothing matches the result is
			// null.
			List<BraveRel.Model.AIOFileRecord> modelList = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.AIOFileRecord> GetModelList()
		{
			// Uses the data layer directly, so overriding GetList here changes nothing for this
			// call.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.AIOFileRecord> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前TopNumber行记录
		/// </summary>
		public virtual List<BraveRel.Model.AIOFileRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// The returned table must hold every column DataTableToList reads by name, or a
			// missing one makes the row indexer throw.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页从数据库中获取数据
		/// </summary>
		public virtual List<BraveRel.Model.AIOFileRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts comes back from the data layer unchanged; only the rows are converted.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// DataTable转成List
		/// </summary>
		public virtual List<BraveRel.Model.AIOFileRecord> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.AIOFileRecord> modelList = new List<BraveRel.Model.AIOFileRecord>();
			// dt must not be null, since Rows is read before any check.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.AIOFileRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.AIOFileRecord();
					// A DBNull cell prints as an empty string, so the property keeps the value the
					// new model gave it; non-numeric text makes long.Parse throw.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Copied without a check, so a null column becomes an empty string.
					model.SerialNumber = dt.Rows[n]["SerialNumber"].ToString();
					// The file link is parsed as a long under the same empty-means-skip rule.
					if (dt.Rows[n]["AIOFileId"].ToString() != "")
					{
						model.AIOFileId = long.Parse(dt.Rows[n]["AIOFileId"].ToString());
					}
					model.FileName = dt.Rows[n]["FileName"].ToString();
					if (dt.Rows[n]["IsUpdate"].ToString() != "")
					{
						// Only "1" or "true" in any case gives true; any other non-empty value
						// gives false.
						if ((dt.Rows[n]["IsUpdate"].ToString() == "1") || (dt.Rows[n]["IsUpdate"].ToString().ToLower() == "true"))
						{
							model.IsUpdate = true;
						}
						else
						{
							model.IsUpdate = false;
						}
					}
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// Parsed with the current culture, which also produced the text when the
						// cell held a DateTime.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// One model is added per row even if all its cells were empty.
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
			// Routes through the virtual GetList with an empty filter, so overrides of GetList
			// apply here.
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
			// fldName is the only extra argument and reaches the data layer unchanged.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
		/// <summary>
		/// 分页获取键值数据
		/// </summary>
		public virtual PageData<BraveRel.Model.AIOFileRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			// Copies the converted page into Items and stores the data layer's Counts in
			// RecordCount, so the count can exceed the page size.
			PageData<BraveRel.Model.AIOFileRecord> pageData = new PageData<BraveRel.Model.AIOFileRecord>();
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
