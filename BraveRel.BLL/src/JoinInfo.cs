/*
 * Business-layer class for join-application records. It wraps one DAL object, made either with the
 * DAL's default setup or with a given dbName. Reads come back as DataTable objects, and
 * DataTableToList turns each row into a model that GetModelList, GetModel by condition and
 * GetPageData return. Save checks Exists under the caller's transaction and then updates or adds.
 * Methods are virtual and call one another, so an override affects those callers too.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类JoinInfo 的摘要说明。

	/// </summary>
	public class JoinInfo
	{
		/// <summary>
		/// Set by whichever constructor runs and used by every method afterwards.
		/// </summary>
		private readonly BraveRel.DAL.JoinInfo dal;
		
		public JoinInfo()
		{
			dal = new BraveRel.DAL.JoinInfo();
		}
		public JoinInfo(string dbName)
		{
			// dbName is passed to the DAL constructor; what it selects is decided there.
			dal = new BraveRel.DAL.JoinInfo(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录


		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// The default null tran runs the check on its own; pass the write's transaction to
			// keep both in one unit.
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
		public virtual bool Save(BraveRel.Model.JoinInfo model)
		{
			// Runs Save with no transaction.
			return Save(model, null);
		}

		/// <summary>
		/// 保存一条数据

		/// </summary>
		public virtual bool Save(BraveRel.Model.JoinInfo model, SqlTransaction tran)
		{
			// An Id found by Exists is updated; otherwise the model is added, each time with the
			// same tran. Save dispatches through the virtual Exists, Update and Add.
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
		public virtual bool Add(BraveRel.Model.JoinInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据

		/// </summary>
		public virtual bool Add(BraveRel.Model.JoinInfo model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 修改一条数据


		/// </summary>
		public virtual bool Update(BraveRel.Model.JoinInfo model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 修改一条数据


		/// </summary>
		public virtual bool Update(BraveRel.Model.JoinInfo model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		/// <summary>
		/// 更新一条数据

		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// The SET text and condition are forwarded untouched, with no checking in this class.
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
			// The DAL's int result is returned as is.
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
		public virtual BraveRel.Model.JoinInfo GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据条件
		/// </summary>
		public virtual BraveRel.Model.JoinInfo GetModel(string strWhere)
		{
			// All rows matching strWhere are converted, then only the first is returned, in the
			// order the DAL supplies.
			List<BraveRel.Model.JoinInfo> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				// Null means nothing matched.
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
		public virtual List<BraveRel.Model.JoinInfo> GetModelList()
		{
			// Bypasses this class's GetList(string), so an override of it does not affect this
			// method, whereas GetAllList goes through that virtual method.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表


		/// </summary>
		public virtual List<BraveRel.Model.JoinInfo> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据


		/// </summary>
		public virtual List<BraveRel.Model.JoinInfo> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// fileNames must include every column DataTableToList reads by name, or the conversion
			// throws.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表

		/// </summary>
		public virtual List<BraveRel.Model.JoinInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 把表转换成列表


		/// </summary>
		public virtual List<BraveRel.Model.JoinInfo> DataTableToList(DataTable dt)
		{
			// Always returns a list; zero rows give an empty one.
			List<BraveRel.Model.JoinInfo> modelList = new List<BraveRel.Model.JoinInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.JoinInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.JoinInfo();
					// DBNull.ToString is empty, so NULL keys are skipped and the model keeps its
					// default. Non-empty text that is not a Guid makes Guid.Parse throw
					// FormatException.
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
					if (dt.Rows[n]["ProposerId"].ToString() != "")
					{
						model.ProposerId = Guid.Parse(dt.Rows[n]["ProposerId"].ToString());
					}
					// Mobile is stored as a long, so the text must be an integer. For example,
					// "13800000000" parses, while "138-0000-0000" throws FormatException.
					if (dt.Rows[n]["Mobile"].ToString() != "")
					{
						model.Mobile = long.Parse(dt.Rows[n]["Mobile"].ToString());
					}
					// The following text columns are copied directly, so NULL becomes an empty
					// string.
					model.Phone = dt.Rows[n]["Phone"].ToString();
					model.CompanyName = dt.Rows[n]["CompanyName"].ToString();
					model.Email = dt.Rows[n]["Email"].ToString();
					model.Linkman = dt.Rows[n]["Linkman"].ToString();
					model.Job = dt.Rows[n]["Job"].ToString();
					model.Address = dt.Rows[n]["Address"].ToString();
					model.JoinCause = dt.Rows[n]["JoinCause"].ToString();
					model.Remark = dt.Rows[n]["Remark"].ToString();
					model.CompanyWebsite = dt.Rows[n]["CompanyWebsite"].ToString();
					model.Referrer = dt.Rows[n]["Referrer"].ToString();
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// DateTime.Parse reads the text using the current thread culture.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
			// An empty condition sent through the virtual GetList(string).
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
			// Forwards fldName along with the paging arguments to the DAL.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		#endregion  BasicMethod

		#region ExtensionMethod
		/// <summary>
		/// 分页获取视图记录列表

		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.JoinInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			// Puts one page of converted rows into Items and the DAL's total into RecordCount.
			BraveRel.Model.PageData<BraveRel.Model.JoinInfo> model = new BraveRel.Model.PageData<BraveRel.Model.JoinInfo>();
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize,pageIndex, out Counts);
			foreach (BraveRel.Model.JoinInfo m in DataTableToList(dt))
			{
				model.Items.Add(m);
			}
			// Counts comes from the DAL through the out parameter and is not derived from Items.
			model.RecordCount = Counts;
			return model;
		}

		#endregion  ExtensionMethod
	}
}
