/*
 * Business-layer access to return-bill records that passes each call to one data-layer object and
 * adds three things on top. Save chooses between Update and Add by checking whether the Id already
 * exists, handing the same transaction to the check and to the write. DataTableToList turns
 * data-layer rows into ReturnBill models column by column, and the single-model, model-list and
 * paged methods all route their tables through it. GetPageData pairs one page of models with the
 * total record count the data layer reports.
 */
using BraveRel.Model;
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
namespace BraveRel.BLL
{
	/// <summary>
	/// ReturnBill
	/// </summary>
    public class ReturnBill
	{
        /// <summary>
        /// Set once by either constructor and never replaced; every data operation in the class
        /// goes through it.
        /// </summary>
        private readonly BraveRel.DAL.ReturnBill dal;
		public ReturnBill()
		{
            this.dal = new BraveRel.DAL.ReturnBill();
		}
        /// <summary>
        /// dbName goes to the data layer unchanged; the parameterless constructor leaves the data
        /// layer to its own default.
        /// </summary>
        public ReturnBill(string dbName)
        {
            this.dal = new BraveRel.DAL.ReturnBill(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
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
		public virtual bool Save(BraveRel.Model.ReturnBill model)
		{
			// Passes a null transaction down to Exists and then to Update or Add.
			return Save(model, null);
		}

		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.ReturnBill model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Upsert keyed on Id: an Id the data layer reports as existing is updated, and any
			// other Id is inserted. Exists, Update and Add are all virtual and all receive tran,
			// so an override of any of them changes how Save behaves.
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
		public virtual bool Add(BraveRel.Model.ReturnBill model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.ReturnBill model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReturnBill model)
		{
			return dal.Update(model);
		}
	    /// <summary>
	    /// 更新一条数据
	    /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnBill model, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Delete(long Id)
		{
			
			return dal.Delete(Id);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual BraveRel.Model.ReturnBill GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体，根据条件
        /// </summary>
        public virtual BraveRel.Model.ReturnBill GetModel(string strWhere)
        {
            // Goes through the virtual GetModelList(string) and DataTableToList, so every matching
            // row is mapped before the first, in the data layer's order, is returned; no match
            // gives null.
            List<BraveRel.Model.ReturnBill> modelList = GetModelList(strWhere);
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,  string fileNames,string strWhere,string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
		}
       /// <summary>
		/// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ReturnBill> GetModelList()
       {
           // Calls the data layer directly with an empty condition, so an override of
           // GetList(string) does not affect this method, unlike GetAllList.
           DataTable dt = dal.GetList("");
           return DataTableToList(dt);
       }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.ReturnBill> GetModelList(string strWhere)
        {
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.ReturnBill> GetModelList(int top,  string fileNames,string strWhere,string orderBy)
        {
			// fileNames limits the columns returned, but DataTableToList reads every mapped column
			// by name, so a field list missing any of them makes it throw ArgumentException.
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
        public virtual List<BraveRel.Model.ReturnBill> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 将实体转成列表,里面已经包含了DataTable中的数据
		/// </summary>
		/// <param name="dt">数据表</param>
		/// <returns>实体列表</returns>
        public virtual List<BraveRel.Model.ReturnBill> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.ReturnBill> modelList = new List<BraveRel.Model.ReturnBill>();
			// A null table throws here; an empty table skips the loop and yields an empty list.
			// Rows are mapped in table order.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
			    foreach (DataRow drRow in dt.Rows)
			    {
			        var model = new BraveRel.Model.ReturnBill();
			        // A DBNull value turns into "" through ToString, so the property keeps its
			        // model default; text that does not parse throws FormatException or
			        // OverflowException and aborts the whole list.
			        if (drRow["Id"].ToString() != "")
			        {
			            model.Id = long.Parse(drRow["Id"].ToString());
			        }
			        // String columns are copied without the empty check, so a null ReturnNo
			        // becomes "" rather than null; the same holds for the note, logistics, contact
			        // and name columns below.
			        model.ReturnNo = drRow["ReturnNo"].ToString();
			        if (drRow["ManufacturersId"].ToString() != "")
			        {
			            // Guid columns are parsed from their text form; CustomerId and the
			            // operator, creator, updater and staff ids below follow the same rule.
			            model.ManufacturersId = Guid.Parse(drRow["ManufacturersId"].ToString());
			        }
			        if (drRow["CustomerId"].ToString() != "")
			        {
			            model.CustomerId = Guid.Parse(drRow["CustomerId"].ToString());
			        }
			        if (drRow["AddType"].ToString() != "")
			        {
			            model.AddType = int.Parse(drRow["AddType"].ToString());
			        }
			        if (drRow["IsRelevanceOrder"].ToString() != "")
			        {
			            // Boolean text is true only for "1" or a case-insensitive "true"; any
			            // other non-empty text, such as "0", "False" or "Y", gives false, while an
			            // empty value leaves the default.
			            if ((drRow["IsRelevanceOrder"].ToString() == "1") || (drRow["IsRelevanceOrder"].ToString().ToLower() == "true"))
			            {
			                model.IsRelevanceOrder = true;
			            }
			            else
			            {
			                model.IsRelevanceOrder = false;
			            }
			        }
			        if (drRow["IsBack"].ToString() != "")
			        {
			            if ((drRow["IsBack"].ToString() == "1") || (drRow["IsBack"].ToString().ToLower() == "true"))
			            {
			                model.IsBack = true;
			            }
			            else
			            {
			                model.IsBack = false;
			            }
			        }
			        if (drRow["ApprovedPriceTotal"].ToString() != "")
			        {
			            // decimal.Parse uses the current culture, the same culture ToString used
			            // to format the column value.
			            model.ApprovedPriceTotal = decimal.Parse(drRow["ApprovedPriceTotal"].ToString());
			        }
			        if (drRow["InStockOperId"].ToString() != "")
			        {
			            model.InStockOperId = Guid.Parse(drRow["InStockOperId"].ToString());
			        }
			        model.InStockOperName = drRow["InStockOperName"].ToString();
			        model.ExternalNote = drRow["ExternalNote"].ToString();
			        model.InternalNote = drRow["InternalNote"].ToString();
			        if (drRow["SendCargoDate"].ToString() != "")
			        {
			            // Dates round-trip through current-culture text, and the default text form
			            // carries no fractions of a second, so those are lost; CreateDate and
			            // LastUpdateDate below do the same.
			            model.SendCargoDate = DateTime.Parse(drRow["SendCargoDate"].ToString());
			        }
			        model.LogisticsCompany = drRow["LogisticsCompany"].ToString();
			        model.LogisticsNo = drRow["LogisticsNo"].ToString();
			        model.ReturnLinkman = drRow["ReturnLinkman"].ToString();
			        model.ReturnPhone = drRow["ReturnPhone"].ToString();
			        model.ReturnAddress = drRow["ReturnAddress"].ToString();
			        if (drRow["DataState"].ToString() != "")
			        {
			            // DataState, RefundState and FlowState are read as plain ints; any int
			            // text is taken as is.
			            model.DataState = int.Parse(drRow["DataState"].ToString());
			        }
			        if (drRow["RefundState"].ToString() != "")
			        {
			            model.RefundState = int.Parse(drRow["RefundState"].ToString());
			        }
			        if (drRow["FlowState"].ToString() != "")
			        {
			            model.FlowState = int.Parse(drRow["FlowState"].ToString());
			        }
			        if (drRow["CreateDate"].ToString() != "")
			        {
			            model.CreateDate = DateTime.Parse(drRow["CreateDate"].ToString());
			        }
			        if (drRow["CreateId"].ToString() != "")
			        {
			            model.CreateId = Guid.Parse(drRow["CreateId"].ToString());
			        }
			        model.CreateName = drRow["CreateName"].ToString();
			        if (drRow["LastUpdateDate"].ToString() != "")
			        {
			            model.LastUpdateDate = DateTime.Parse(drRow["LastUpdateDate"].ToString());
			        }
			        if (drRow["LastUpdateId"].ToString() != "")
			        {
			            model.LastUpdateId = Guid.Parse(drRow["LastUpdateId"].ToString());
			        }
			        model.LastUpdateName = drRow["LastUpdateName"].ToString();
			        if (drRow["CustomerStaffId"].ToString() != "")
			        {
			            model.CustomerStaffId = Guid.Parse(drRow["CustomerStaffId"].ToString());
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
			// Goes through the virtual GetList(string) with an empty condition, so it follows any
			// override of that method.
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
            // Counts and the page's rows both come from this one data-layer call.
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
            // No model-list version takes fldName; because DataTableToList needs every mapped
            // column, a narrowed field list has to be read from this table directly.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.ReturnBill> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ReturnBill> pageData = new PageData<Model.ReturnBill>();
            int Counts = 0;
            // Calls the virtual paged GetList and DataTableToList, so overrides of either change
            // what the page holds.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ReturnBill> items = DataTableToList(dt);
            foreach (var item in items)
            {
                pageData.Items.Add(item);
            }
            // RecordCount is the data layer's total and Items holds only this page; 45 records
            // with pageSize 20 put 20 items on the first page and leave a caller to work out three
            // pages.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  ExtensionMethod
	}
}
