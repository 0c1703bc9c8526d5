/*
 * Manages return purchase orders by routing existence checks, saves, updates, deletes and queries
 * through a DAL object that each instance creates in its constructor. The single readonly DAL
 * field is the only path to the database. Save checks Exists on the model's long Id and then calls
 * Update or Add, using the same transaction throughout. Query results come back either as raw
 * DataTables or as model lists built by DataTableToList, which parses long, int, Guid, decimal,
 * date and two bool columns. GetModel(string) keeps the first mapped match, and GetPageData wraps
 * one mapped page with the count the DAL reports.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类ReturnPurchaseOrders 的摘要说明。
	/// </summary>
	public class ReturnPurchaseOrders
	{
		/// <summary>
		/// Assigned once in a constructor; every member uses this instance for all database work.
		/// </summary>
		private readonly BraveRel.DAL.ReturnPurchaseOrders dal;
		public ReturnPurchaseOrders()
		{
			dal=new BraveRel.DAL.ReturnPurchaseOrders();
		}
		 /// <summary>
		 /// dbName is passed to the DAL constructor unchanged, and its meaning is decided there.
		 /// </summary>
		 public  ReturnPurchaseOrders(string dbName)
        {
             dal=new BraveRel.DAL.ReturnPurchaseOrders( dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// If tran is left at its default, null is what the DAL receives.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string @where)
		{
			return dal.Exists(@where);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnPurchaseOrders model)
		{
			// Calls the full Save with null, so the existence check and the write both get a null
			// transaction.
			return Save(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnPurchaseOrders model, SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. Exists, Update and Add are virtual, so overriding any of them changes
			// what Save does.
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
		public virtual bool Add(BraveRel.Model.ReturnPurchaseOrders model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReturnPurchaseOrders model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual  bool Update(BraveRel.Model.ReturnPurchaseOrders model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnPurchaseOrders model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
           /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // The SET text, the filter and the transaction are all passed to the DAL exactly as
            // received.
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
        public virtual bool Delete(long Id, SqlTransaction tran)
        {

            return dal.Delete(Id, tran);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids )
		{
			// The ids string is forwarded whole; the DAL splits it.
			return dal.DeleteList(ids);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids , tran);
        }
        /// <summary>
        /// 根据where删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int, not a bool like Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据where删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        
      
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReturnPurchaseOrders GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReturnPurchaseOrders GetModel(string strWhere)
        {
            // Materializes every matching order through the virtual GetModelList and then takes
            // the first. With several matches, the DAL's row order decides which one is returned
            // and the rest are discarded.
            List<BraveRel.Model.ReturnPurchaseOrders> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            // Returns null when no row matches.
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnPurchaseOrders> GetModelList()
		{
			// Calls the DAL directly, so an override of GetList(string) is ignored here, while
			// GetAllList does pick it up.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnPurchaseOrders> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ReturnPurchaseOrders> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
	    /// <summary>
        /// 根据分页获得数据列表
	    /// </summary>
	    public virtual List<BraveRel.Model.ReturnPurchaseOrders> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	    {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
	    }

        /// <summary>
        /// Maps rows to models in table order. An empty table gives an empty list, never null, and
        /// a null dt throws at dt.Rows. Every column below is read by name, so a table lacking any
        /// of them throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.ReturnPurchaseOrders> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ReturnPurchaseOrders> modelList = new List<BraveRel.Model.ReturnPurchaseOrders>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                for (int n = 0; n < rowsCount; n++)
                {
                    BraveRel.Model.ReturnPurchaseOrders model = new BraveRel.Model.ReturnPurchaseOrders();
                    // A NULL cell is DBNull, whose ToString is empty, so the column is skipped and
                    // the property keeps its constructor default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(dt.Rows[n]["OrderState"].ToString());
                    }
                    // Release and IsRelevanceOrder use the same rule: empty leaves the default in
                    // place, "1" or any casing of "true" gives true, and any other text gives
                    // false.
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A bit column prints as "True", and ToLower makes it match "true"; an
                        // integer 0 prints as "0" and falls through to false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // Text columns are copied without the empty check, so NULL becomes an empty
                    // string, never null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Dates go through their default text form, which has only whole seconds,
                        // so 14:05:07.900 comes back as 14:05:07.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException for text that is not a Guid, which
                        // ends the whole conversion. The same applies to CustomerId, SupplierId
                        // and CreaterId.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }
                    if (dt.Rows[n]["ReturnDate"].ToString() != "")
                    {
                        model.ReturnDate = DateTime.Parse(dt.Rows[n]["ReturnDate"].ToString());
                    }
                    model.ReturnNo = dt.Rows[n]["ReturnNo"].ToString();
                    model.Agent = dt.Rows[n]["Agent"].ToString();
                    if (dt.Rows[n]["IsRelevanceOrder"].ToString() != "")
                    {
                        // "1" counts as true in addition to the case-insensitive "true"; for
                        // example, "TRUE" becomes "true" after ToLower and matches.
                        if ((dt.Rows[n]["IsRelevanceOrder"].ToString() == "1") || (dt.Rows[n]["IsRelevanceOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsRelevanceOrder = true;
                        }
                        else
                        {
                            model.IsRelevanceOrder = false;
                        }
                    }
                    if (dt.Rows[n]["ApprovedPriceTotal"].ToString() != "")
                    {
                        // ToString and decimal.Parse both use the current culture, so a total such
                        // as 1234.50 comes back the same only if the culture is the same for both
                        // calls.
                        model.ApprovedPriceTotal = decimal.Parse(dt.Rows[n]["ApprovedPriceTotal"].ToString());
                    }
                    if (dt.Rows[n]["CreaterId"].ToString() != "")
                    {
                        model.CreaterId = Guid.Parse(dt.Rows[n]["CreaterId"].ToString());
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
			// Calls the virtual GetList(string) with an empty filter, so an override of it changes
			// this result.
			return GetList("");
		}
        /// <summary>
        /// 分页查询数据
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
        /// 分页查询数据
        /// </summary>
        public virtual  PageData<BraveRel.Model.ReturnPurchaseOrders> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ReturnPurchaseOrders> pd = new PageData<BraveRel.Model.ReturnPurchaseOrders>();
            int totalCount = 0;
            // Uses the virtual paged GetList, which the paged GetModelList skips by calling the
            // DAL directly.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.ReturnPurchaseOrders> items = DataTableToList(dt);
            foreach (BraveRel.Model.ReturnPurchaseOrders item in items)
            {
                pd.Items.Add(item);
            }
            // RecordCount is the DAL's out count, not items.Count, and it is set after the items
            // are copied into pd.
            pd.RecordCount = totalCount;
            return pd;
        }
		#endregion  BasicMethod
	}
}
