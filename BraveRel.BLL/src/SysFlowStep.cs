/*
 * Business-layer wrapper for SysFlowStep rows keyed by Guid: each data call goes to one DAL object
 * fixed at construction. The logic done here is Save's add-or-update choice, GetModel(string)
 * keeping the first converted row, DataTableToList turning DataTable rows into models, and
 * GetPageData packing a page with its total count. Each model-returning method passes the DAL's
 * table through DataTableToList, which here accepts a null table and returns an empty list.
 * Members are virtual and several call others through this, so overriding one member can change
 * the methods built on it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Comm;
using BraveRel.WeixinSDK;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SysFlowStep 的摘要说明。
	/// </summary>
	public class SysFlowStep
	{
		/// <summary>
		/// Readonly and assigned in both constructors, so it is set before any member runs and
		/// never replaced; all members delegate to it.
		/// </summary>
		private readonly BraveRel.DAL.SysFlowStep dal=null;
		/// <summary>
		/// 初始化SysFlowStep业务逻辑类
		/// </summary>
		public SysFlowStep()
		{
			dal = new BraveRel.DAL.SysFlowStep();
		}

        public SysFlowStep(string dbName)
        {
            // dbName goes to the DAL constructor unchanged; what it selects is decided there.
            dal = new BraveRel.DAL.SysFlowStep(dbName);
        }

		#region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="Id"></param>
		public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
        {
			// Keys here are Guids; tran may be left out and is then null, and it reaches the DAL
			// unchanged.
			return dal.Exists(Id, tran);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
       public virtual bool Exists(string where)
        {
            // The where text is forwarded as is; this overload has no transaction parameter.
            return dal.Exists(where);

        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Save(BraveRel.Model.SysFlowStep model)
        {
            // Runs Save with a null transaction, so the existence check and the write are each
            // sent to the DAL with tran null.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Save(BraveRel.Model.SysFlowStep model, SqlTransaction tran)
        {
            // Only model.Id decides the path: an Id already in the table means Update, and any
            // other Id means Add. The existence check goes through Exists(Guid), which is given
            // tran, so tran covers the check and the write.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SysFlowStep model)
        {
            return dal.Add(model);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Add(BraveRel.Model.SysFlowStep model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SysFlowStep model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Update(BraveRel.Model.SysFlowStep model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings reach the DAL unchanged; nothing here builds or checks them.
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id)
        {
			return dal.Delete(Id);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="tran">事务</param>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// ids is one string whose format the DAL defines; it is not split or validated here.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete, returns an int, taken straight from the DAL.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SysFlowStep GetModel(System.Guid Id)
        {
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体，不为0则返回第一个，否则返回null
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual BraveRel.Model.SysFlowStep GetModel(string strWhere)
        {
            // Converts every row matching strWhere and returns the first, or null when none match,
            // so callers must test for null. The whole result set is read and converted even
            // though only one model is kept.
            List<BraveRel.Model.SysFlowStep> data = GetModelList(strWhere);
            if (data.Count > 0)
            {
                return data[0];
            }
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
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SysFlowStep> GetModelList()
        {
            // Goes to dal.GetList directly, not this.GetList, so an override of GetList(string)
            // leaves this method unchanged.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.SysFlowStep> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SysFlowStep> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            // Each column DataTableToList reads must be in the returned table, because the DataRow
            // indexer throws ArgumentException on a missing column name.
            return DataTableToList(dt);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns>数据列表</returns>
        public virtual List<BraveRel.Model.SysFlowStep> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the DAL through the out parameter; only the rows of the
            // returned table are converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 将Table转为List
		/// </summary>
        /// <param name="dt">数据集</param>
        /// <returns>数据列表</returns>
        public virtual List<BraveRel.Model.SysFlowStep> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SysFlowStep> modelList = new List<BraveRel.Model.SysFlowStep>();
            // A null table, or a null Rows collection, yields a count of 0 and so an empty list
            // instead of an exception.
            int rowsCount = dt == null || dt.Rows == null ? 0 : dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SysFlowStep model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SysFlowStep();
                    // ToString turns a DBNull cell into "", so a null Id is skipped and the model
                    // keeps its initial value; non-empty text that is not a Guid makes Guid.Parse
                    // throw and aborts the whole list.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Text columns are copied with no empty check, so a DBNull cell becomes ""
                    // rather than null.
                    model.StepValue = dt.Rows[n]["StepValue"].ToString();
                    model.StepName = dt.Rows[n]["StepName"].ToString();
                    if (dt.Rows[n]["StepIndex"].ToString() != "")
                    {
                        // int.Parse throws on non-numeric text and on values outside the int
                        // range, for example "3000000000", which is above 2147483647.
                        model.StepIndex = int.Parse(dt.Rows[n]["StepIndex"].ToString());
                    }
                    model.StepDesc = dt.Rows[n]["StepDesc"].ToString();
                    model.FlowType = dt.Rows[n]["FlowType"].ToString();
                    if (dt.Rows[n]["IsEnabled"].ToString() != "")
                    {
                        // True only for "1" or "true" in any casing; "0", "false" or any other
                        // non-empty text gives false. A Boolean cell prints as "True", which
                        // passes after ToLower.
                        if ((dt.Rows[n]["IsEnabled"].ToString() == "1") || (dt.Rows[n]["IsEnabled"].ToString().ToLower() == "true"))
                        {
                            model.IsEnabled = true;
                        }
                        else
                        {
                            model.IsEnabled = false;
                        }
                    }
                    if (dt.Rows[n]["DataState"].ToString() != "")
                    {
                        model.DataState = int.Parse(dt.Rows[n]["DataState"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the cell holds a DateTime, it is printed and parsed back with the
                        // current culture; the default text has no fractional seconds, so
                        // 08:00:00.500 is read as 08:00:00.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["CreateId"].ToString() != "")
                    {
                        model.CreateId = Guid.Parse(dt.Rows[n]["CreateId"].ToString());
                    }
                    model.CreateName = dt.Rows[n]["CreateName"].ToString();
                    if (dt.Rows[n]["LastUpdateDate"].ToString() != "")
                    {
                        model.LastUpdateDate = DateTime.Parse(dt.Rows[n]["LastUpdateDate"].ToString());
                    }
                    if (dt.Rows[n]["LastUpdateId"].ToString() != "")
                    {
                        model.LastUpdateId = Guid.Parse(dt.Rows[n]["LastUpdateId"].ToString());
                    }
                    model.LastUpdateName = dt.Rows[n]["LastUpdateName"].ToString();
                    modelList.Add(model);
                }
            }
            // Models follow the table's row order.
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Uses the virtual GetList(string), so an override of it changes this result too,
            // unlike GetModelList() which calls the DAL directly.
            return GetList("");
        }
        #endregion  BasicMethod
		#region  ExtensionMethod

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
            // Returns the DAL's table as is, with fldName passed through; nothing converts it
            // here, so its columns need not match DataTableToList.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns>数据列表</returns>
        public virtual PageData<BraveRel.Model.SysFlowStep> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // pageData.Items must already be a collection after construction, because items are
            // added to it below without creating it.
            PageData<BraveRel.Model.SysFlowStep> pageData = new PageData<BraveRel.Model.SysFlowStep>();
            int Counts = 0;
            // The 0 above is always overwritten: the DAL must assign Counts, an out parameter,
            // before it returns. GetList and DataTableToList are both virtual calls here.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SysFlowStep> list = DataTableToList(dt);
            foreach (BraveRel.Model.SysFlowStep item in list)
            {
                pageData.Items.Add(item);
            }
            // The total comes from the DAL's count, not from the number of items copied, so it is
            // independent of the page size.
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  ExtensionMethod

    }
}
