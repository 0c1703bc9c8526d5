/*
 * Business-layer class for join-introduction records keyed by a 64-bit Id. It forwards every
 * database operation to one DAL object, made either with the DAL's default setup or with a dbName.
 * DataTable results from the DAL go through DataTableToList, which returns an empty list for a
 * null table, and the model-returning methods build on that. Save checks Exists with the caller's
 * transaction before choosing Update or Add. All methods are virtual and call each other, so
 * overrides reach their callers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类JoinIntroduce 的摘要说明。

	/// </summary>
	public class JoinIntroduce
	{
		/// <summary>
		/// Created by either constructor and used by all methods.
		/// </summary>
		private readonly BraveRel.DAL.JoinIntroduce dal;
		
		public JoinIntroduce()
		{
			dal = new BraveRel.DAL.JoinIntroduce();
		}
		public JoinIntroduce(string dbName)
		{
			// The dbName is handed to the DAL; its effect is defined there.
			dal = new BraveRel.DAL.JoinIntroduce(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录


		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// Same key type as the model's Id; tran may be null, which runs the check on its own.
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
		public virtual bool Save(BraveRel.Model.JoinIntroduce model)
		{
			// Calls Save with a null transaction.
			return Save(model, null);
		}

		/// <summary>
		/// 保存一条数据

		/// </summary>
		public virtual bool Save(BraveRel.Model.JoinIntroduce model, SqlTransaction tran)
		{
			// Chooses Update for a stored Id and Add otherwise, passing the same tran to both
			// calls. Because Exists, Update and Add are virtual, overrides of them are what run
			// here.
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
		public virtual bool Add(BraveRel.Model.JoinIntroduce model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据

		/// </summary>
		public virtual bool Add(BraveRel.Model.JoinIntroduce model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 修改一条数据


		/// </summary>
		public virtual bool Update(BraveRel.Model.JoinIntroduce model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 修改一条数据


		/// </summary>
		public virtual bool Update(BraveRel.Model.JoinIntroduce model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		/// <summary>
		/// 更新一条数据

		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where pass through unchanged.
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
		public virtual bool Delete(Int64 Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据


		/// </summary>
		public virtual bool Delete(Int64 Id, SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}
		/// <summary>
		/// 批量删除数据

		/// </summary>
		public virtual bool DeleteList(string ids)
		{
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
			// Returns the DAL's int result.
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
		public virtual BraveRel.Model.JoinIntroduce GetModel(Int64 Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据条件
		/// </summary>
		public virtual BraveRel.Model.JoinIntroduce GetModel(string strWhere)
		{
			// Converts every match and returns the first in DAL order.
			List<BraveRel.Model.JoinIntroduce> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				// Null is returned when no row matches.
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
		public virtual List<BraveRel.Model.JoinIntroduce> GetModelList()
		{
			// Calls the DAL directly, so an override of GetList(string) is not used here;
			// GetAllList does call that virtual method.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表


		/// </summary>
		public virtual List<BraveRel.Model.JoinIntroduce> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据


		/// </summary>
		public virtual List<BraveRel.Model.JoinIntroduce> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// DataTableToList reads Id, ParentManufacturersId, ManufacturersId, JoinContent,
			// CreateTime and Creator, so fileNames must include them all.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表

		/// </summary>
		public virtual List<BraveRel.Model.JoinIntroduce> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 把表转换成列表


		/// </summary>
		public virtual List<BraveRel.Model.JoinIntroduce> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.JoinIntroduce> modelList = new List<BraveRel.Model.JoinIntroduce>();
			// A null table gives an empty list rather than an exception, so GetPageData and the
			// GetModelList overloads return an empty result when the DAL hands back null.
			if (dt == null)
			{
				return modelList;
			}
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.JoinIntroduce model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.JoinIntroduce();
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						// The key is parsed as a long; a NULL Id is skipped and the model keeps
						// its default.
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ParentManufacturersId"].ToString() != "")
					{
						// Both manufacturer keys are parsed only when present; malformed Guid text
						// throws FormatException.
						model.ParentManufacturersId = Guid.Parse(dt.Rows[n]["ParentManufacturersId"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// JoinContent and Creator are copied directly, so NULL becomes an empty
					// string.
					model.JoinContent = dt.Rows[n]["JoinContent"].ToString();
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// DateTime.Parse uses the current thread culture.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Creator = dt.Rows[n]["Creator"].ToString();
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
			// Passes an empty condition through the virtual GetList(string).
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
			// fldName is sent to the DAL with the paging arguments.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		#endregion  BasicMethod

		#region ExtensionMethod
		/// <summary>
		/// 分页获取视图记录列表

		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.JoinIntroduce> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			// Fills Items with one page of models and RecordCount with the DAL's count.
			BraveRel.Model.PageData<BraveRel.Model.JoinIntroduce> model = new BraveRel.Model.PageData<BraveRel.Model.JoinIntroduce>();
			int Counts = 0;
			// Because DataTableToList tolerates a null table, a null page gives no items, while
			// RecordCount still takes whatever Counts the DAL set.
			DataTable dt = GetList(strWhere, orderBy, pageSize,pageIndex, out Counts);
			foreach (BraveRel.Model.JoinIntroduce m in DataTableToList(dt))
			{
				model.Items.Add(m);
			}
			model.RecordCount = Counts;
			return model;
		}

		#endregion  ExtensionMethod
	}
}
