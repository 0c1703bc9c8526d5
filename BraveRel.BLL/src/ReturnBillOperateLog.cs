/*
 * Business-layer access to return-bill operation log records, with nearly every method passing its
 * arguments unchanged to one data-layer object, and most write and delete methods also taking an
 * optional SqlTransaction. Queries come back from the data layer as DataTable rows.
 * DataTableToList turns those rows into model objects, and GetModel(string), the GetModelList
 * overloads and GetPageData all build on it. Save chooses between insert and update. Condition,
 * field and ordering strings are forwarded as given, so their syntax is whatever the data layer
 * expects.
 */
using BraveRel.Model;
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
namespace BraveRel.BLL
{
	/// <summary>
	/// ReturnBillOperateLog
	/// </summary>
    public class ReturnBillOperateLog
	{
        /// <summary>
        /// Every public method routes through this single data-layer instance, so which database a
        /// BLL object talks to is fixed when it is constructed.
        /// </summary>
        private readonly BraveRel.DAL.ReturnBillOperateLog dal;
		public ReturnBillOperateLog()
		{
            this.dal = new BraveRel.DAL.ReturnBillOperateLog();
		}
        public ReturnBillOperateLog(string dbName)
        {
            // The dbName is only handed to the data-layer constructor; this class does nothing
            // else with it.
            this.dal = new BraveRel.DAL.ReturnBillOperateLog(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id)
		{
			return dal.Exists(Id);
		}

        /// <summary>
        /// 是否存在该记录 根据条件
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnBillOperateLog model)
		{
			// Passing a null transaction makes Save take its Exists-then-write path below rather
			// than the transactional path.
			return Save(model, null);
		}

		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.ReturnBillOperateLog model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Inside a transaction no Exists check is made: Update is tried first, and Add runs
			// only when Update returns false, thanks to the short-circuiting of the or operator.
			if (tran != null)
			{
				return Update(model, tran) || Add(model, tran);
			}
			// Outside a transaction the decision comes from a separate Exists query on model.Id,
			// then exactly one of Update or Add runs, each given the null transaction.
			if (Exists(model.Id))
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
		public virtual bool Add(BraveRel.Model.ReturnBillOperateLog model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.ReturnBillOperateLog model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReturnBillOperateLog model)
		{
			return dal.Update(model);
		}
	    /// <summary>
	    /// 更新一条数据
	    /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnBillOperateLog model, System.Data.SqlClient.SqlTransaction tran)
	    {
	        return dal.Update(model, tran);
	    }
		/// <summary>
		/// 更新一条数据 根据SQL语句更新
		/// </summary>
        public virtual bool Update(string setAttSql, string where)
		{
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据 根据SQL语句更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Delete(Guid Id, System.Data.SqlClient.SqlTransaction tran)
        {

            return dal.Delete(Id, tran);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids );
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件进行删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件进行删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReturnBillOperateLog GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体，根据条件
        /// </summary>
        public virtual BraveRel.Model.ReturnBillOperateLog GetModel(string strWhere)
        {
            // Builds the full list for the condition and keeps only its first element, so when
            // several rows match, the one returned depends on the row order the data layer
            // produces.
            List<BraveRel.Model.ReturnBillOperateLog> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // An empty result gives null rather than an exception, so callers must check for
                // null.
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
		public virtual DataTable GetList(int top,  string fileNames,string strWhere,string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
		}
       /// <summary>
		/// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ReturnBillOperateLog> GetModelList()
       {
           // Passes an empty condition string to the same data-layer query that
           // GetModelList(string) uses.
           DataTable dt = dal.GetList("");
           return DataTableToList(dt);
       }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.ReturnBillOperateLog> GetModelList(string strWhere)
        {
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.ReturnBillOperateLog> GetModelList(int top,  string fileNames,string strWhere,string orderBy)
        {
			DataTable dt=dal.GetList(top,fileNames,strWhere,orderBy);
            return DataTableToList(dt);
		}
        /// <summary>
        /// 按搜索条件和分页获取数据列表
        /// </summary>
        /// <param name="strWhere">查询条件如:" 字段1= xx "（不要带where）</param>
        /// <param name="orderBy">排序规则:如 " 字段1 asc,字段2 desc"</param>
        /// <param name="pageSize">页大小:指示每页的记录数</param>
        /// <param name="pageIndex">页索引:指示当前要显示第几页</param>
        /// <param name="Counts">返回记录总数</param>
        public virtual List<BraveRel.Model.ReturnBillOperateLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 将实体转成列表,里面已经包含了DataTable中的数据
		/// </summary>
		/// <param name="dt">数据表</param>
		/// <returns>实体列表</returns>
        public virtual List<BraveRel.Model.ReturnBillOperateLog> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.ReturnBillOperateLog> modelList = new List<BraveRel.Model.ReturnBillOperateLog>();
			// An empty table skips the loop and yields an empty list, never null; a null dt would
			// throw here.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
			    foreach (DataRow drRow in dt.Rows)
			    {
			        var model = new BraveRel.Model.ReturnBillOperateLog();
			        // A database null reads back as an empty string through ToString, so each
			        // empty check leaves that property at whatever the model's constructor set,
			        // instead of letting the parse throw.
			        if (drRow["Id"].ToString() != "")
			        {
			            // Non-empty text that is not a valid GUID makes Guid.Parse throw a
			            // FormatException, which aborts the whole conversion.
			            model.Id = Guid.Parse(drRow["Id"].ToString());
			        }
			        if (drRow["ReturnBillId"].ToString() != "")
			        {
			            // ReturnBillId is read as a long, so a value outside the long range throws
			            // an OverflowException.
			            model.ReturnBillId = long.Parse(drRow["ReturnBillId"].ToString());
			        }
			        if (drRow["OperateId"].ToString() != "")
			        {
			            model.OperateId = Guid.Parse(drRow["OperateId"].ToString());
			        }
			        // The text columns are copied without a check, so a database null becomes an
			        // empty string rather than null.
			        model.OperateName = drRow["OperateName"].ToString();
			        if (drRow["OperateDate"].ToString() != "")
			        {
			            // DateTime.Parse reads the text with the current culture's format, so the
			            // parsed date follows the thread culture of the running process.
			            model.OperateDate = DateTime.Parse(drRow["OperateDate"].ToString());
			        }
			        if (drRow["Category"].ToString() != "")
			        {
			            // Category and DataState are parsed as int; a non-numeric value throws,
			            // and a value beyond the int range overflows.
			            model.Category = int.Parse(drRow["Category"].ToString());
			        }
			        model.LogNote = drRow["LogNote"].ToString();
			        if (drRow["DataState"].ToString() != "")
			        {
			            model.DataState = int.Parse(drRow["DataState"].ToString());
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
			// Same as GetList with an empty condition, returning the raw DataTable rather than
			// model objects.
			return GetList("");
		}

		#endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
        /// 按搜索条件和分页获取数据列表
        /// </summary>
        /// <param name="strWhere">查询条件如:" 字段1= xx "（不要带where）</param>
        /// <param name="orderBy">排序规则:如 " 字段1 asc,字段2 desc"</param>
        /// <param name="pageSize">页大小:指示每页的记录数</param>
        /// <param name="pageIndex">页索引:指示当前要显示第几页</param>
        /// <param name="Counts">返回记录总数</param>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts receives the total number of matching records across all pages, while the
            // returned table holds only the requested page.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 按搜索条件和分页获取数据列表
        /// </summary>
        /// <param name="fldName">要返回的字段名、空字符串为所有</param>
        /// <param name="strWhere">查询条件如:" 字段1= xx "（不要带where）</param>
        /// <param name="orderBy">排序规则:如 " 字段1 asc,字段2 desc"</param>
        /// <param name="pageSize">页大小:指示每页的记录数</param>
        /// <param name="pageIndex">页索引:指示当前要显示第几页</param>
        /// <param name="Counts">返回记录总数</param>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Same as the overload above, except fldName limits which columns come back; an empty
            // string means all fields.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.ReturnBillOperateLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ReturnBillOperateLog> pageData = new PageData<Model.ReturnBillOperateLog>();
            int Counts = 0;
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // DataTableToList reads the Id, ReturnBillId, OperateId and other columns by name, so
            // this page must include them.
            List<BraveRel.Model.ReturnBillOperateLog> items = DataTableToList(dt);
            foreach (var item in items)
            {
                // Items are added one by one to the collection that the PageData object already
                // exposes.
                pageData.Items.Add(item);
            }
            // RecordCount holds the overall match count from the paged query, not Items.Count; for
            // example, 45 matches with pageSize 20 and pageIndex 3 gives 5 items but a RecordCount
            // of 45, if pages are numbered from 1.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  ExtensionMethod
	}
}
