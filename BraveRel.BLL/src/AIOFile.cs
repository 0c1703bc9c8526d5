/*
 * Business-layer front for AIOFile records, sitting between callers and the data-access class of
 * the same name. Each instance creates its own data-access object and passes most calls straight
 * to it. The layer adds logic in three places. Save checks whether model.Id exists and then
 * updates or inserts. The list, single-model and paging readers all turn the returned DataTable
 * into typed models through one shared DataTableToList. GetPageData packs one page and the total
 * count together. Every public method is virtual, so an override of Exists, Add, Update, GetList
 * or DataTableToList also changes the methods here that call it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
	public class AIOFile
	{
		/// <summary>
		/// Set once by a constructor and never replaced, so every call on this object goes to the
		/// same data-access object and database.
		/// </summary>
		private readonly BraveRel.DAL.AIOFile dal;
		public AIOFile()
		{
			dal = new BraveRel.DAL.AIOFile();
		}

		/// <summary>
		/// dbName is handed to the data layer, which picks the database from it; the parameterless
		/// constructor leaves that choice to the data layer.
		/// </summary>
		public AIOFile(string dbName)
		{
			dal = new BraveRel.DAL.AIOFile(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, and the one-argument Save passes null down, so this check
			// then runs without a caller's transaction.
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
		public virtual bool Save(BraveRel.Model.AIOFile model)
		{
			// Passes a null transaction, so neither the existence check nor the write is tied to a
			// transaction from the caller.
			return Save(model, null);
		}

		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AIOFile model, SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if (Exists(model.Id, tran))
			{
				// A row with model.Id is already stored, so the whole model overwrites it through
				// the virtual Update.
				return Update(model, tran);
			}
			else
			{
				// No row has this Id, for example a model never saved before, so it is inserted
				// instead.
				return Add(model, tran);
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AIOFile model)
		{
			return dal.Add(model);
		}
		public virtual bool Add(BraveRel.Model.AIOFile model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		public virtual bool RunExecuteSql(string sql)
		{
			// The SQL text goes to the data layer exactly as given; this layer neither inspects
			// nor limits it.
			return dal.RunExecuteSql(sql);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AIOFile model)
		{
			return dal.Update(model);
		}
		public virtual bool Update(BraveRel.Model.AIOFile model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where reach the data layer unchanged, so the caller is responsible for
			// building both fragments.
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
		public virtual bool DeleteList(string ids)
		{
			// ids is one string passed through as is; its expected layout is decided by the data
			// layer.
			return dal.DeleteList(ids);
		}
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}
		public virtual int DeleteByWhere(string where)
		{
			// Returns the int the data layer gives back, unlike Delete and DeleteList, which
			// return bool.
			return dal.DeleteByWhere(where);
		}
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AIOFile GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
		public virtual BraveRel.Model.AIOFile GetModel(string strWhere)
		{
			// Loads every row that matches and keeps only the first. With three matches it returns
			// index 0 in whatever order the data layer produced, and with none it returns null
			// instead of throwing.
			List<BraveRel.Model.AIOFile> modelList = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.AIOFile> GetModelList()
		{
			// Calls the data layer directly rather than the virtual GetList, so an override of
			// GetList does not affect this method.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.AIOFile> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前TopNumber行记录
		/// </summary>
		public virtual List<BraveRel.Model.AIOFile> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// DataTableToList reads each mapped column by name, so the table returned for this
			// field list must still contain all of them, or indexing a missing column throws.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页从数据库中获取数据
		/// </summary>
		public virtual List<BraveRel.Model.AIOFile> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is filled by the data layer and handed back untouched; only the rows are
			// converted.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// DataTable转成List
		/// </summary>
		public virtual List<BraveRel.Model.AIOFile> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.AIOFile> modelList = new List<BraveRel.Model.AIOFile>();
			// A null table gives an empty list rather than an exception, so callers can always
			// iterate the result.
			if (dt == null)
			{
				return modelList;
			}
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.AIOFile model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.AIOFile();
					// ToString turns a DBNull cell into an empty string, so this test skips null
					// columns and leaves the property as the new model set it. Non-empty text that
					// is not a valid long makes long.Parse throw.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						// A cell reads as true only for "1" or "true" in any letter case. Any
						// other non-empty text, such as "0" or "False", sets false.
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// The cell is turned into text and parsed back with the current culture;
						// for a DateTime column both steps use that same culture.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if (dt.Rows[n]["SortNumber"].ToString() != "")
					{
						model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
					}
					if (dt.Rows[n]["Type"].ToString() != "")
					{
						model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// Guid.Parse throws FormatException if the text is not a recognised Guid
						// form.
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// String columns skip the empty check, so a DBNull cell becomes an empty
					// string here, never null.
					model.ModuleCode = dt.Rows[n]["ModuleCode"].ToString();
					model.FileName = dt.Rows[n]["FileName"].ToString();
					model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
					model.ImgPath = dt.Rows[n]["ImgPath"].ToString();
					if (dt.Rows[n]["IsFirstImgPath"].ToString() != "")
					{
						if ((dt.Rows[n]["IsFirstImgPath"].ToString() == "1") || (dt.Rows[n]["IsFirstImgPath"].ToString().ToLower() == "true"))
						{
							model.IsFirstImgPath = true;
						}
						else
						{
							model.IsFirstImgPath = false;
						}
					}
					model.Remark = dt.Rows[n]["Remark"].ToString();
					if (dt.Rows[n]["IsUpdate"].ToString() != "")
					{
						if ((dt.Rows[n]["IsUpdate"].ToString() == "1") || (dt.Rows[n]["IsUpdate"].ToString().ToLower() == "true"))
						{
							model.IsUpdate = true;
						}
						else
						{
							model.IsUpdate = false;
						}
					}
					// The model is added even when every column was empty, so the list always has
					// exactly one entry per table row.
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
			// Goes through the virtual GetList with an empty filter, so unlike GetModelList() it
			// picks up any override of GetList.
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
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
		/// <summary>
		/// 分页获取键值数据
		/// </summary>
		public virtual PageData<BraveRel.Model.AIOFile> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			// Fills Items with the converted page and sets RecordCount from the Counts the data
			// layer reports, not from the size of Items.
			PageData<BraveRel.Model.AIOFile> pageData = new PageData<BraveRel.Model.AIOFile>();
			// The 0 is overwritten by the out argument before it is ever read.
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			var list = DataTableToList(dt);
			foreach (var m in list)
			{
				// Relies on the PageData constructor having created Items; Add is called on it
				// directly.
				pageData.Items.Add(m);
			}
			pageData.RecordCount = Counts;
			return pageData;
		}
		#endregion  BasicMethod

	}
}
