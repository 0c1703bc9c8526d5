/*
 * Puts a virtual business-layer surface over one WholeHouseProduct data-access object, forwarding
 * checks, writes, deletes and queries, with every write available with or without a
 * SqlTransaction. Rows from the data layer become model objects through DataTableToList, which the
 * single-record, list and paged reads rely on. Save chooses Update or Add from an Exists check.
 * The constructor-chosen dal object is the only state the methods share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    public class WholeHouseProduct
	{
        /// <summary>
        /// Never reassigned after construction, so every call on an instance uses this one
        /// data-access object.
        /// </summary>
        private readonly BraveRel.DAL.WholeHouseProduct dal;
	    public WholeHouseProduct()
        {
            dal = new BraveRel.DAL.WholeHouseProduct();
        }
        /// <summary>
        /// dbName is forwarded unchecked to the data-access constructor, which decides what it
        /// means.
        /// </summary>
        public WholeHouseProduct(string dbName)
        {
            dal = new BraveRel.DAL.WholeHouseProduct(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// If no transaction is passed, the check runs with a null one.
			return dal.Exists(Id, tran);
		}

		//是否存在符合条件的记录
        public virtual bool Exists(string where)
        {
            // This condition-based Exists has no transaction overload; the text is forwarded as
            // given.
            return dal.Exists( where);
        }
        //保存一条数据（存在则更新，否则增加）
        public virtual bool Save(BraveRel.Model.WholeHouseProduct model)
        {
            // Passes null as the transaction so both Save forms share the same insert-or-update
            // path.
            return Save(model, null);
        }

        //保存一条数据（存在则更新，否则增加）
        public virtual bool Save(BraveRel.Model.WholeHouseProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. Exists, Update and Add are virtual, so overriding any of them changes
            // how Save behaves.
            return Exists(model.Id, tran) ? Update(model, tran) : Add(model, tran);
        }

	    /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WholeHouseProduct model)
		{
		    return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WholeHouseProduct model)
		{
		    return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
        public virtual bool Update(string setAttSql, string where)
        { return dal.Update(setAttSql, where); }
        /// <summary>
        /// setAttSql and where go to the data layer unchanged with the transaction; the caller
        /// builds both fragments.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        { return dal.Update(setAttSql, where, tran); }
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
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        
        /// <summary>
        /// 根据条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WholeHouseProduct GetModel(long Id)
		{
			return dal.GetModel( Id);
		}

        //根据条件获取一个对象实体
        public virtual BraveRel.Model.WholeHouseProduct GetModel(string strWhere)
        {
            // Every matching row is converted before the first is returned, so cost follows the
            // size of the match.
            List<BraveRel.Model.WholeHouseProduct> list = GetModelList(strWhere);
            // Gives null when nothing matches, so callers must test the result.
            return list.Count > 0 ? list[0] : null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// The top count, column list and order text are left to the data layer to interpret.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.WholeHouseProduct> GetModelList()
        {
            // Calls dal directly, bypassing the virtual GetList, so overriding GetList(string)
            // does not change this method, unlike GetAllList.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WholeHouseProduct> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WholeHouseProduct> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Counts comes back from the data layer next to the converted models of one page.
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseProduct> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 把DataTable转成 List集合, 存在一定的开销, 在大数据量下无优势, 这里只作为辅助功能提供
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseProduct> DataTableToList(DataTable dt)
        {
            // Exists before the row check, so an empty table returns an empty list and never null.
            List<BraveRel.Model.WholeHouseProduct> modelList = new List<BraveRel.Model.WholeHouseProduct>();
            // A null dt fails here on Rows, and a missing column makes the DataRow indexer throw
            // further down.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WholeHouseProduct model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WholeHouseProduct();
                                        // DBNull prints as an empty string, so a null column is
                                        // skipped and keeps the model's default; non-numeric text
                                        // still throws in long.Parse.
                                        if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["WId"].ToString() != "")
                    {
                        model.WId = long.Parse(dt.Rows[n]["WId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        // Each numeric key column is checked and parsed separately, so a null in
                        // one does not stop the others from being set.
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for values beyond the int range, such
                        // as 3000000000.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed under the current culture, the same one DataRow used to turn the
                        // value into text.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Copied directly since DBNull already becomes an empty string, so Creater is
                    // never null here.
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["IsOther"].ToString() != "")
                    {
                        // "1" or "True" in any letter case sets true; "0", "False" or any other
                        // non-empty text sets false.
                        if ((dt.Rows[n]["IsOther"].ToString() == "1") || (dt.Rows[n]["IsOther"].ToString().ToLower() == "true"))
                        {
                            model.IsOther = true;
                        }
                        else
                        {
                            model.IsOther = false;
                        }
                    }

					modelList.Add(model);
				}
			}
			return modelList;
		}
        
        //获得数据列表
		public virtual DataTable GetAllList()
		{
			// Goes through the virtual GetList, so overriding GetList(string) changes this result.
			return GetList("");
		}

        //分页获取数据列表
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The paging arguments pass unchanged, and the data layer's first-page convention
            // applies.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        //分组获取数据列表
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // fldName travels with the paging arguments to the data layer's grouped query without
            // checks.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
        }

        //分页获取数据列表
        public virtual BraveRel.Model.PageData<BraveRel.Model.WholeHouseProduct> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.WholeHouseProduct> pageData = new BraveRel.Model.PageData<BraveRel.Model.WholeHouseProduct>();
            int out_Counts = 0;
            // Uses the virtual paged GetList, so an override also alters what GetPageData returns.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex,out out_Counts);
            List<BraveRel.Model.WholeHouseProduct> list = DataTableToList(dt);
            foreach (BraveRel.Model.WholeHouseProduct wholehouseproduct in list)
            {
                pageData.Items.Add(wholehouseproduct);
            }
            // Taken from Counts, not from Items.Count: with Counts of 30 and 10 rows returned,
            // Items holds 10 and RecordCount is 30.
            pageData.RecordCount = out_Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
