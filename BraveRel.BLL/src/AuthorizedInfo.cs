/*
 * Wraps DAL.AuthorizedInfo in a business layer over one DAL object fixed at construction, mostly
 * by passing calls straight through. Save chooses Update or Add by checking Exists first.
 * GetModel(string), the GetModelList overloads and GetPageData turn DataTable results into
 * Model.AuthorizedInfo objects through DataTableToList. That mapping reads fourteen named columns,
 * from Id through SupplierId, so any query whose result feeds it must return all of them. Because
 * the methods are virtual and several call each other, overriding one of them, such as
 * GetModelList, also changes the methods built on it, such as GetModel(string).
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// AuthorizedInfo
	/// </summary>
	public class AuthorizedInfo
	{
        /// <summary>
        /// The parameterless form builds the DAL with its own default constructor; the dbName form
        /// passes the name on, and that is the only difference.
        /// </summary>
        public AuthorizedInfo()
		{
            dal = new DAL.AuthorizedInfo();
		}

        public AuthorizedInfo(string dbName)
        {
            dal = new DAL.AuthorizedInfo(dbName);
        }
		
		
		
		/// <summary>
		/// Assigned only in the constructors and read by every method, so one instance always talks
		/// to a single DAL object.
		/// </summary>
		private readonly DAL.AuthorizedInfo dal;

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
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
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AuthorizedInfo model)
		{	
			// Delegates with a null transaction, so both the existence check and the write run
			// outside any transaction.
			return Save(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AuthorizedInfo model,SqlTransaction tran)
		{
            // An existing Id goes to Update and a new one goes to Add. The existence check is given
            // tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {//已存在更新
                return Update(model, tran);
            }
            else
            {//不存在添加
                return Add(model, tran);
            }
		}



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AuthorizedInfo model)
		{
			
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.AuthorizedInfo model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AuthorizedInfo model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AuthorizedInfo model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新一条语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded untouched; the result is whatever bool the DAL reports.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        ///更新一条语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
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
        public virtual bool Delete(long Id, SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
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
			return dal.DeleteList(ids,tran);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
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
		public virtual BraveRel.Model.AuthorizedInfo GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AuthorizedInfo GetModel(string strWhere)
        {
            // Runs the full list query and returns only the first model; with two matches the
            // second is discarded, and with none the result is null.
            List<BraveRel.Model.AuthorizedInfo> models = GetModelList(strWhere);
            if (models.Count > 0) {
                return models[0];
            }
            else { return null; }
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
        public virtual List<BraveRel.Model.AuthorizedInfo> GetModelList()
		{
			// An empty where string is passed, as GetAllList also does.
			DataTable ds = dal.GetList("");
            return DataTableToList(ds);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.AuthorizedInfo> GetModelList(string strWhere)
		{
			DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.AuthorizedInfo> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// The DataTable must still contain every column DataTableToList reads by name; if
			// fileNames leads to a result without one of them, the indexer throws
			// ArgumentException.
			DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual List<BraveRel.Model.AuthorizedInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is set by the DAL call and passed back unchanged; only the rows are
			// converted.
			DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
		}
		/// <summary>
		/// 数据表转内存对象
		/// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.AuthorizedInfo> DataTableToList(DataTable dt)
        {
            // A fresh list is built on each call and filled in row order; with zero rows the loop
            // is skipped and the empty list is returned.
            List<BraveRel.Model.AuthorizedInfo> modelList = new List<BraveRel.Model.AuthorizedInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.AuthorizedInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.AuthorizedInfo();
                    // NULL values print as an empty string through DBNull.ToString, so the guard
                    // leaves the property at its default; other text must be a valid number or
                    // long.Parse throws FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // String columns are copied without a check, so a NULL NickName, Mobile,
                    // Photo, OpenId, UnionId or WXPubNum becomes an empty string.
                    model.NickName = dt.Rows[n]["NickName"].ToString();
                    model.Mobile = dt.Rows[n]["Mobile"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // A datetime value's ToString and DateTime.Parse both use the current
                        // culture, so they agree within one process; text in another format throws
                        // FormatException.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Photo = dt.Rows[n]["Photo"].ToString();
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // All four Guid columns, ManufacturersId, CustomerId, StaffId and
                        // SupplierId, follow the same rule: NULL leaves the default Guid, and
                        // hyphenated Guid text parses back to its value.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["StaffId"].ToString() != "")
                    {
                        model.StaffId = Guid.Parse(dt.Rows[n]["StaffId"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    model.OpenId = dt.Rows[n]["OpenId"].ToString();
                    model.UnionId = dt.Rows[n]["UnionId"].ToString();
                    if (dt.Rows[n]["IsWXConcern"].ToString() != "")
                    {
                        // Read with long.Parse rather than as a bool, so this column must hold
                        // integer text such as 0 or 1.
                        model.IsWXConcern = long.Parse(dt.Rows[n]["IsWXConcern"].ToString());
                    }
                    model.WXPubNum = dt.Rows[n]["WXPubNum"].ToString();
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
        public virtual DataTable GetAllList()
		{
			// Goes through the virtual GetList(string), so an override of that overload also
			// changes what this returns.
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
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.AuthorizedInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.AuthorizedInfo> pageData = new BraveRel.Model.PageData<BraveRel.Model.AuthorizedInfo>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Converted models are added to pageData.Items in row order.
            foreach (BraveRel.Model.AuthorizedInfo model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount takes the DAL's Counts, not the number of items added, so the two can
            // differ.
            pageData.RecordCount = Counts;
            return pageData;
        }

		#endregion  BasicMethod
	}
}
