/*
 * Gives WholeHouseImage records a business-layer front over one data-access object, forwarding
 * existence checks, writes, deletes and queries, and offering each write with or without a
 * SqlTransaction. Query results come back as DataTables or, via DataTableToList, as model lists,
 * which the single-record, list and paged methods all build on. Save picks Update or Add after an
 * Exists check. The dal field set in a constructor is the only state the methods share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 整屋动画表操作
	/// </summary>
    public class WholeHouseImage
	{
        /// <summary>
        /// Fixed at construction; every method on this instance forwards to this same object.
        /// </summary>
        private readonly BraveRel.DAL.WholeHouseImage dal;
	    public WholeHouseImage()
        {
            dal = new BraveRel.DAL.WholeHouseImage();
        }
        /// <summary>
        /// The database choice is left wholly to the data-access constructor that receives dbName.
        /// </summary>
        public WholeHouseImage(string dbName)
        {
            dal = new BraveRel.DAL.WholeHouseImage(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran is optional; passing nothing runs the check with a null transaction.
			return dal.Exists(Id, tran);
		}

		//是否存在符合条件的记录
        public virtual bool Exists(string where)
        {
            return dal.Exists( where);
        }
        //保存一条数据（存在则更新，否则增加）
        public virtual bool Save(BraveRel.Model.WholeHouseImage model)
        {
            // Supplies null for the transaction and reuses the two-argument Save, so both forms
            // follow one path.
            return Save(model, null);
        }

        //保存一条数据（存在则更新，否则增加）
        public virtual bool Save(BraveRel.Model.WholeHouseImage model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. An Id that matches no row leads to an insert.
            return Exists(model.Id, tran) ? Update(model, tran) : Add(model, tran);
        }

	    /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WholeHouseImage model)
		{
		    return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseImage model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WholeHouseImage model)
		{
		    return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseImage model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
        /// <summary>
        /// Both SQL fragments are passed through untouched, so building a valid set clause and
        /// condition is the caller's job.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        { return dal.Update(setAttSql, where); }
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
		public virtual BraveRel.Model.WholeHouseImage GetModel(long Id)
		{
			return dal.GetModel( Id);
		}

        //根据条件获取一个对象实体
        public virtual BraveRel.Model.WholeHouseImage GetModel(string strWhere)
        {
            // Builds the whole matching list just to return its first element, so the cost grows
            // with the number of rows the condition matches.
            List<BraveRel.Model.WholeHouseImage> list = GetModelList(strWhere);
            // Returns null, not an exception, when nothing matches.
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
        /// The column list and top count are interpreted by the data layer; this method only
        /// forwards them.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.WholeHouseImage> GetModelList()
        {
            // Bypasses the virtual GetList and calls dal directly, so overriding GetList(string)
            // leaves this method unaffected.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WholeHouseImage> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WholeHouseImage> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// The out Counts value is set by the data layer and returned next to the converted page.
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseImage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 把DataTable转成 List集合, 存在一定的开销, 在大数据量下无优势, 这里只作为辅助功能提供
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseImage> DataTableToList(DataTable dt)
        {
            // Returned as is when the table is empty, so the result is an empty list, never null.
            List<BraveRel.Model.WholeHouseImage> modelList = new List<BraveRel.Model.WholeHouseImage>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WholeHouseImage model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WholeHouseImage();
                                        // A DBNull value prints as an empty string, so null
                                        // columns are skipped and keep the model's defaults, while
                                        // malformed numbers make long.Parse throw.
                                        if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["WId"].ToString() != "")
                    {
                        model.WId = long.Parse(dt.Rows[n]["WId"].ToString());
                    }
                    // DBNull becomes an empty string here, so SaveName and OldName are never null
                    // after conversion.
                    model.SaveName = dt.Rows[n]["SaveName"].ToString();
                    model.OldName = dt.Rows[n]["OldName"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // int.Parse throws on text outside the int range, for example 3000000000.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed with the current culture, matching the culture DataRow used to
                        // turn the value into text.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }

					modelList.Add(model);
				}
			}
			return modelList;
		}
        
        //获得数据列表
		public virtual DataTable GetAllList()
		{
			// Routed through the virtual GetList, so an override of GetList(string) also shapes
			// this result.
			return GetList("");
		}

        //分页获取数据列表
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Page size and index go to the data layer unchanged, and its convention for the first
            // page index applies.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        //分组获取数据列表
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // The grouping field name is forwarded without checks alongside the paging arguments.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
        }

        //分页获取数据列表
        public virtual BraveRel.Model.PageData<BraveRel.Model.WholeHouseImage> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Each call creates its own PageData, so nothing is shared between results.
            BraveRel.Model.PageData<BraveRel.Model.WholeHouseImage> pageData = new BraveRel.Model.PageData<BraveRel.Model.WholeHouseImage>();
            int out_Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex,out out_Counts);
            List<BraveRel.Model.WholeHouseImage> list = DataTableToList(dt);
            foreach (BraveRel.Model.WholeHouseImage wholehouseimage in list)
            {
                pageData.Items.Add(wholehouseimage);
            }
            // Set from Counts, not from the number of items: with Counts of 23 and 5 rows
            // returned, Items holds 5 and RecordCount is 23.
            pageData.RecordCount = out_Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
