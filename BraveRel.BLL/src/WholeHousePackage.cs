/*
 * Forwards WholeHousePackage operations from virtual business methods to a single data-access
 * object, giving each write a plain form and a form that takes a SqlTransaction. Queries return
 * the data layer's DataTable or turn it into model objects with DataTableToList, which the
 * model-returning reads and GetPageData share. Save uses Exists to choose between Update and Add.
 * The dal field chosen by the constructor is the only shared state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// Every public method is virtual, so a subclass can replace any step, including those Save and
    /// GetAllList call internally.
    /// </summary>
    public class WholeHousePackage
	{
        /// <summary>
        /// Read-only and set only by the constructors, so one instance always reaches one
        /// data-access object.
        /// </summary>
        private readonly BraveRel.DAL.WholeHousePackage dal;
	    public WholeHousePackage()
        {
            dal = new BraveRel.DAL.WholeHousePackage();
        }
        /// <summary>
        /// dbName is not checked here; it is handed directly to the data-access constructor.
        /// </summary>
        public WholeHousePackage(string dbName)
        {
            dal = new BraveRel.DAL.WholeHousePackage(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// Omitting tran checks with a null transaction; Save supplies one when it has it.
			return dal.Exists(Id, tran);
		}

		//是否存在符合条件的记录
        public virtual bool Exists(string where)
        {
            // Only Exists(long) takes a transaction; this condition-based check has no such
            // overload.
            return dal.Exists( where);
        }
        //保存一条数据（存在则更新，否则增加）
        public virtual bool Save(BraveRel.Model.WholeHousePackage model)
        {
            // Hands a null transaction to the full Save, so the plain and transactional forms
            // share one insert-or-update path.
            return Save(model, null);
        }

        //保存一条数据（存在则更新，否则增加）
        public virtual bool Save(BraveRel.Model.WholeHousePackage model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. Id alone decides between insert and update.
            return Exists(model.Id, tran) ? Update(model, tran) : Add(model, tran);
        }

	    /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WholeHousePackage model)
		{
		    return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHousePackage model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WholeHousePackage model)
		{
		    return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHousePackage model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
        /// <summary>
        /// setAttSql and where reach the data layer exactly as written, so the caller is
        /// responsible for both fragments.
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
		public virtual BraveRel.Model.WholeHousePackage GetModel(long Id)
		{
			return dal.GetModel( Id);
		}

        //根据条件获取一个对象实体
        public virtual BraveRel.Model.WholeHousePackage GetModel(string strWhere)
        {
            // Converts every row the condition matches before taking the first, so narrow
            // conditions are cheaper.
            List<BraveRel.Model.WholeHousePackage> list = GetModelList(strWhere);
            // An empty match yields null instead of throwing.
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
        /// top, fileNames and orderBy are interpreted by the data layer; nothing is checked here.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.WholeHousePackage> GetModelList()
        {
            // Calls dal directly instead of the virtual GetList, so overrides of GetList(string)
            // do not affect it, while GetAllList does go through them.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WholeHousePackage> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WholeHousePackage> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Counts is produced by the data layer and returned with the converted rows of the
        /// requested page.
        /// </summary>
        public virtual List<BraveRel.Model.WholeHousePackage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 把DataTable转成 List集合, 存在一定的开销, 在大数据量下无优势, 这里只作为辅助功能提供
        /// </summary>
        public virtual List<BraveRel.Model.WholeHousePackage> DataTableToList(DataTable dt)
        {
            // Made before any row is read, so an empty table returns an empty list rather than
            // null.
            List<BraveRel.Model.WholeHousePackage> modelList = new List<BraveRel.Model.WholeHousePackage>();
            // Reading Rows fails at once if dt is null, and the indexers below throw if a named
            // column is missing.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WholeHousePackage model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WholeHousePackage();
                                        // DBNull turns into an empty string, so null columns are
                                        // skipped and the property keeps the model's default
                                        // value.
                                        if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ProductAreaId"].ToString() != "")
                    {
                        // Text that is not a whole number makes long.Parse throw FormatException.
                        model.ProductAreaId = long.Parse(dt.Rows[n]["ProductAreaId"].ToString());
                    }
                    // Copied without a null check since DBNull already gives an empty string, so
                    // Name is never null here.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for a value such as 3000000000 that
                        // exceeds the int range.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["IsShowOriginalPrice"].ToString() != "")
                    {
                        // Handles both numeric and text forms: "1", "True" or "true" gives true,
                        // while "0", "False" or any other non-empty text gives false.
                        if ((dt.Rows[n]["IsShowOriginalPrice"].ToString() == "1") || (dt.Rows[n]["IsShowOriginalPrice"].ToString().ToLower() == "true"))
                        {
                            model.IsShowOriginalPrice = true;
                        }
                        else
                        {
                            model.IsShowOriginalPrice = false;
                        }
                    }
                    // Stored as the raw column text; any structure inside ProductStr is not parsed
                    // at this layer.
                    model.ProductStr = dt.Rows[n]["ProductStr"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads with the current culture, the same culture DataRow
                        // used when turning the date into text.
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
			// Uses the virtual GetList, so an override of GetList(string) changes this result.
			return GetList("");
		}

        //分页获取数据列表
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The paging arguments reach the data layer unchanged, so its rule for the first page
            // index applies.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        //分组获取数据列表
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // fldName is forwarded as given with the paging arguments for the grouped query.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
        }

        //分页获取数据列表
        public virtual BraveRel.Model.PageData<BraveRel.Model.WholeHousePackage> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.WholeHousePackage> pageData = new BraveRel.Model.PageData<BraveRel.Model.WholeHousePackage>();
            int out_Counts = 0;
            // The virtual paged GetList is used, so overriding it also changes GetPageData.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex,out out_Counts);
            List<BraveRel.Model.WholeHousePackage> list = DataTableToList(dt);
            foreach (BraveRel.Model.WholeHousePackage wholehousepackage in list)
            {
                pageData.Items.Add(wholehousepackage);
            }
            // RecordCount is taken from Counts rather than Items.Count; with Counts of 12 and 3
            // rows returned, Items has 3 and RecordCount is 12.
            pageData.RecordCount = out_Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
