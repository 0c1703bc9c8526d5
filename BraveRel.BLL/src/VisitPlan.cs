/*
 * Business-layer wrapper for visit plan rows. Every query, write and delete is handed to a DAL
 * VisitPlan object that the constructor creates once, optionally for a named database. The
 * transaction-taking overloads pass the caller's SqlTransaction along unchanged. Save asks Exists
 * about the model's Int64 Id and then calls Update or Add. The list methods send the DAL's
 * DataTable through DataTableToList, which maps each row column by column onto a Model.VisitPlan,
 * and GetModel(string) and GetPageData are built on those list paths.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类VisitPlan 的摘要说明
	/// </summary>
	public class VisitPlan
	{
		/// <summary>
		/// Readonly and set by whichever constructor runs; every data access in this class goes
		/// through this one instance.
		/// </summary>
		private readonly BraveRel.DAL.VisitPlan dal;

        //定义保存数据数据连接字符串的存储变量
        public string _dbName = "";
		#region 类构造
		public VisitPlan()
		{
            dal = new BraveRel.DAL.VisitPlan();
		}

        //带数据连接参数构造的函数
        public VisitPlan(string dbName)
        {
            // _dbName only records the name. Queries use the dal built on the next line, which
            // receives the same dbName. With the parameterless constructor the field keeps its
            // initial value.
            this._dbName = dbName;//参数赋值,1.保存当前的数据库连接参数
            dal = new BraveRel.DAL.VisitPlan(dbName);
        }
		#endregion
		#region  常用方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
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
		/// 操作的整体require
		/// </summary>
		public virtual bool Save(BraveRel.Model.VisitPlan model)
		{
			// Passing a null transaction means the existence check and the write both go through
			// the tran-taking overloads with tran null.
			return Save(model,null);
		}
		/// <summary>
		/// 操作的整体require
		/// </summary>
		public virtual bool Save(BraveRel.Model.VisitPlan model,SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. The Id alone decides between insert and update.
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
		public virtual bool Add(BraveRel.Model.VisitPlan model)
		{
			return dal.Add(model);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitPlan model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitPlan model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitPlan model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}


		/// <summary>
		/// 批量更新数据的sql
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 批量更新数据的sql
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
		/// 根据条件去删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件去删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.VisitPlan GetModel(Int64 Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.VisitPlan GetModel(string strWhere)
		{
			// Loads and converts every row matching strWhere, then keeps the first in whatever
			// order the DAL returns them. It returns null when nothing matches, so callers must
			// check. Because this goes through the virtual GetModelList(string), an override of
			// that method changes this result too.
			List<BraveRel.Model.VisitPlan> li = GetModelList(strWhere);
			if (li.Count > 0)
				return li[0];
			return null;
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
		public virtual List<BraveRel.Model.VisitPlan> GetModelList()
		{
			// Calls dal directly, whereas GetAllList goes through this class's virtual
			// GetList(string), so an override of GetList affects only the latter.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.VisitPlan> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.VisitPlan> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// DataTableToList reads every column below by name. If fileNames narrows the selected
			// fields, the DataRow indexer there throws ArgumentException.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.VisitPlan> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 将数据库获取的
		/// </summary>
		public virtual List<BraveRel.Model.VisitPlan> DataTableToList(DataTable dt)
		{
			// A null table yields an empty list, so callers never get null back.
			List<BraveRel.Model.VisitPlan> modelList = new List<BraveRel.Model.VisitPlan>();
			if (dt == null)
			{
				return modelList;
			}
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.VisitPlan model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.VisitPlan();
					// A database NULL arrives as DBNull, whose ToString() is empty, so each check
					// below leaves the property at its default instead of parsing. Any non-empty
					// text that is not a valid number, Guid or date makes Parse throw
					// FormatException, which aborts the whole conversion.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
					{
						model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
					}
					if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if (dt.Rows[n]["VisitTime"].ToString() != "")
					{
						// Dates make a round trip through text. ToString and DateTime.Parse both
						// use the current culture, and the default text form drops fractional
						// seconds.
						model.VisitTime = DateTime.Parse(dt.Rows[n]["VisitTime"].ToString());
					}
					// Text columns are copied without a check, so a NULL becomes an empty string
					// here, not null.
					model.PlanContent = dt.Rows[n]["PlanContent"].ToString();
					if (dt.Rows[n]["IsRemind"].ToString() != "")
					{
						// Only "1" or "true" in any letter case give true; a bit column arrives as
						// "True", which ToLower turns into "true". Any other non-empty text, such
						// as "0" or "yes", gives false.
						if ((dt.Rows[n]["IsRemind"].ToString() == "1") || (dt.Rows[n]["IsRemind"].ToString().ToLower() == "true"))
						{
							model.IsRemind = true;
						}
						else
						{
							model.IsRemind = false;
						}
					}
					if (dt.Rows[n]["RemindTime"].ToString() != "")
					{
						model.RemindTime = DateTime.Parse(dt.Rows[n]["RemindTime"].ToString());
					}
					if (dt.Rows[n]["RemindInterval"].ToString() != "")
					{
						// RemindInterval and IntervalUnit use int.Parse, so a stored value outside
						// the Int32 range throws OverflowException.
						model.RemindInterval = int.Parse(dt.Rows[n]["RemindInterval"].ToString());
					}
					if (dt.Rows[n]["IntervalUnit"].ToString() != "")
					{
						model.IntervalUnit = int.Parse(dt.Rows[n]["IntervalUnit"].ToString());
					}
					if (dt.Rows[n]["VisitCustomerId"].ToString() != "")
					{
						model.VisitCustomerId = Guid.Parse(dt.Rows[n]["VisitCustomerId"].ToString());
					}
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if (dt.Rows[n]["UpdateTime"].ToString() != "")
					{
						model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
					}
					if (dt.Rows[n]["LastRemindTime"].ToString() != "")
					{
						model.LastRemindTime = DateTime.Parse(dt.Rows[n]["LastRemindTime"].ToString());
					}
					if (dt.Rows[n]["Creater"].ToString() != "")
					{
						model.Creater = Guid.Parse(dt.Rows[n]["Creater"].ToString());
					}
					if (dt.Rows[n]["Modifier"].ToString() != "")
					{
						model.Modifier = Guid.Parse(dt.Rows[n]["Modifier"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
					if (dt.Rows[n]["IsVisit"].ToString() != "")
					{
						// IsVisit is an int, not a bool, so it is parsed as a number and the
						// "1"/"true" handling above does not apply.
						model.IsVisit = int.Parse(dt.Rows[n]["IsVisit"].ToString());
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

		public virtual PageData<BraveRel.Model.VisitPlan> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			PageData<BraveRel.Model.VisitPlan> pageData = new PageData<BraveRel.Model.VisitPlan>();
			int Counts = 0;
			// Counts is an out argument, so the 0 it starts with is always replaced by what the
			// paged query reports. The virtual GetList and DataTableToList are used, so overrides
			// of either shape the page.
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			foreach (BraveRel.Model.VisitPlan model in DataTableToList(dt))
			{
				// Items is filled right after construction, so PageData must create its list
				// itself.
				pageData.Items.Add(model);
			}
			// RecordCount is taken from the query's Counts rather than from the number of items
			// added above.
			pageData.RecordCount = Counts;
			return pageData;
		}
		#endregion
	}
}
