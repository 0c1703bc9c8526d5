/*
 * Business-layer wrapper for visit record rows, which are keyed by a Guid Id. Every call is passed
 * to a DAL VisitRecords object that the constructor builds once, optionally for a named database,
 * and the transaction-taking overloads hand the caller's SqlTransaction straight through. Save
 * asks Exists about the Id and then calls Update or Add. Query methods either return the DAL's
 * DataTables or feed them to DataTableToList, which maps each row onto a Model.VisitRecords, and
 * GetModel(string) and GetPageData reuse those list paths.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类VisitRecords 的摘要说明
	/// </summary>
	public class VisitRecords
	{
		/// <summary>
		/// Readonly and set by the constructor that runs; all reads and writes below go through
		/// this one instance.
		/// </summary>
		private readonly BraveRel.DAL.VisitRecords dal;

        //定义保存数据数据连接字符串的存储变量
        public string _dbName = "";
		#region 类构造
		public VisitRecords()
		{
            dal = new BraveRel.DAL.VisitRecords();
		}

        //带数据连接参数构造的函数
        public VisitRecords(string dbName)
        {
            // _dbName only records the name; queries use the dal created on the next line with the
            // same dbName.
            this._dbName = dbName;//参数赋值,1.保存当前的数据库连接参数
            dal = new BraveRel.DAL.VisitRecords(dbName);
        }
		#endregion
		#region  常用方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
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
		public virtual bool Save(BraveRel.Model.VisitRecords model)
		{
			// With a null transaction, Save(model, tran) calls Exists, Update and Add with tran
			// null.
			return Save(model,null);
		}
		/// <summary>
		/// 操作的整体require
		/// </summary>
		public virtual bool Save(BraveRel.Model.VisitRecords model,SqlTransaction tran)
		{
			// Records are keyed by a Guid Id. The existence check is given tran too, so it sees
			// rows written earlier in that transaction.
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
		public virtual bool Add(BraveRel.Model.VisitRecords model)
		{
			return dal.Add(model);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitRecords model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitRecords model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitRecords model, SqlTransaction tran)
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
		public virtual BraveRel.Model.VisitRecords GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.VisitRecords GetModel(string strWhere)
		{
			// Returns the first match in the DAL's row order, or null when none matches. All
			// matching rows are still loaded and converted before the first is taken.
			List<BraveRel.Model.VisitRecords> li = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.VisitRecords> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.VisitRecords> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.VisitRecords> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// DataTableToList reads each column below by name, so a fileNames list that leaves one
			// out makes the DataRow indexer throw ArgumentException.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.VisitRecords> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 将数据库获取的
		/// </summary>
		public virtual List<BraveRel.Model.VisitRecords> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.VisitRecords> modelList = new List<BraveRel.Model.VisitRecords>();
			// A null table gives an empty list, never null.
			if (dt == null)
			{
				return modelList;
			}
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.VisitRecords model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.VisitRecords();
					// Empty text means a DBNull column, whose ToString() is empty, and the
					// property then keeps its default value. Non-empty text that Guid.Parse cannot
					// read throws FormatException and stops the conversion of the whole table.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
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
						model.VisitTime = DateTime.Parse(dt.Rows[n]["VisitTime"].ToString());
					}
					// VisitAddress and VisitImg are copied as text with no check, so a NULL
					// becomes an empty string.
					model.VisitAddress = dt.Rows[n]["VisitAddress"].ToString();
					model.VisitImg = dt.Rows[n]["VisitImg"].ToString();
					if (dt.Rows[n]["VisitState"].ToString() != "")
					{
						// VisitState is an int, so int.Parse throws on non-numeric text or on
						// values beyond the Int32 range.
						model.VisitState = int.Parse(dt.Rows[n]["VisitState"].ToString());
					}
					if (dt.Rows[n]["SignbackTime"].ToString() != "")
					{
						// As with the other dates, the value passes through culture-dependent
						// text, and the default form of DateTime.ToString() drops fractional
						// seconds.
						model.SignbackTime = DateTime.Parse(dt.Rows[n]["SignbackTime"].ToString());
					}
					if (dt.Rows[n]["PlanId"].ToString() != "")
					{
                        // PlanId is parsed as Int64, the same type VisitPlan uses for its Id,
                        // while this record's own Id is a Guid.
                        model.PlanId = Int64.Parse(dt.Rows[n]["PlanId"].ToString());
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
						// "1" or "true" in any letter case sets true; other non-empty text, such
						// as "0" or "False", sets false.
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
					if (dt.Rows[n]["PlanTime"].ToString() != "")
					{
						model.PlanTime = DateTime.Parse(dt.Rows[n]["PlanTime"].ToString());
					}
					// Remark, like the other text fields, turns NULL into an empty string.
					model.Remark = dt.Rows[n]["Remark"].ToString();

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
			// Goes through this class's virtual GetList(string), unlike GetModelList(), which
			// calls dal directly.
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
			// The table is returned as is, not run through DataTableToList, so a narrow fldName
			// list does not trip the by-name column reads.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		public virtual PageData<BraveRel.Model.VisitRecords> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			PageData<BraveRel.Model.VisitRecords> pageData = new PageData<BraveRel.Model.VisitRecords>();
			int Counts = 0;
			// Counts must be assigned by the paged query because it is an out argument, and it
			// becomes RecordCount. The rows pass through the virtual DataTableToList.
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			foreach (BraveRel.Model.VisitRecords model in DataTableToList(dt))
			{
				pageData.Items.Add(model);
			}
			pageData.RecordCount = Counts;
			return pageData;
		}
		#endregion
	}
}
