/*
 * Business-layer access to member point slide show rows. Each call is forwarded to a
 * BraveRel.DAL.MemberPointSlideShow created in the constructor, and most writes have a
 * SqlTransaction overload. Save picks between Update and Add by first asking Exists about the
 * model's Id on the same transaction. The list-returning model queries and GetPageData turn the
 * DAL's DataTables into models through DataTableToList. Members are virtual and call each other
 * through this, so overriding Exists, Update or Add changes Save, and overriding GetList(string)
 * or DataTableToList changes GetAllList or the model lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	//MemberPointSlideShow
	public class MemberPointSlideShow
	{
        /// <summary>
        /// Set once by a constructor and never replaced; every method forwards to it.
        /// </summary>
        private readonly BraveRel.DAL.MemberPointSlideShow dal;
		public MemberPointSlideShow()
		{
            dal = new BraveRel.DAL.MemberPointSlideShow();
		}
        /// <summary>
        /// dbName goes straight to the DAL constructor without checks.
        /// </summary>
        public MemberPointSlideShow(string dbName)
		{
            dal = new BraveRel.DAL.MemberPointSlideShow(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, which is what the one-argument Save passes down; the string
			// overload below has no transaction form.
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
        public virtual bool Save(BraveRel.Model.MemberPointSlideShow model)
        {
            // A null tran flows through to Exists and to whichever write follows.
            return Save(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointSlideShow model, SqlTransaction tran)
        {
            // Insert-or-update by Id. The existence check is given tran too, so it sees rows
            // written earlier in that transaction.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            else
                return Add(model, tran);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MemberPointSlideShow model)
		{
			// Without tran, transaction handling is left to the DAL; use the tran overload to
			// group this insert with other writes.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MemberPointSlideShow model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointSlideShow model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointSlideShow model,SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

		/// <summary>
		/// 更新一条记数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// Both fragments are raw SQL text passed through unchanged.
			return dal.Update(setAttSql, where);
		}

        /// <summary>
        /// 更新一条记数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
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
        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string in whatever format the DAL expects.
            return dal.DeleteList(ids );
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran );
        }

		/// <summary>
		/// 批量删除一批数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int result rather than a flag.
			return dal.DeleteByWhere(where);
		}
        /// <summary>
        /// 批量删除一批数据
        /// </summary>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MemberPointSlideShow GetModel(long Id)
        {

            // Bypasses DataTableToList; mapping is done inside the DAL.
            return dal.GetModel(Id);
        }

		/// <summary>
		/// 得到一个对象实体，根据查询条件
		/// </summary>
		public virtual BraveRel.Model.MemberPointSlideShow GetModel(string strWhere)
		{
			// Keeps the first matching row only, in the order the DAL returns them, because no
			// ordering is added here.
			List<BraveRel.Model.MemberPointSlideShow> list= GetModelList(strWhere);
            // No match returns null, not an exception.
            if (list.Count > 0)
                return list[0];
            else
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
		public virtual List<BraveRel.Model.MemberPointSlideShow> GetModelList()
		{
            // Calls the DAL directly, so an override of GetList(string) does not reach this list.
            DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MemberPointSlideShow> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.MemberPointSlideShow> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// fileNames must still include every column DataTableToList reads, or the indexer
			// throws ArgumentException.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MemberPointSlideShow> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 转换DataTable  to List<T>
        /// </summary>
        public virtual List<BraveRel.Model.MemberPointSlideShow> DataTableToList(DataTable dt)
        {
            // The result is never null; a table with no rows yields an empty list.
            List<BraveRel.Model.MemberPointSlideShow> modelList = new List<BraveRel.Model.MemberPointSlideShow>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MemberPointSlideShow model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MemberPointSlideShow();


                    // NULL columns read as "" through DBNull.ToString() and are skipped, leaving
                    // model defaults. A column missing from dt makes the indexer throw
                    // ArgumentException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["IsLink"].ToString() != "")
                    {
                        // Only "1", or "true" in any case, gives true. "True" from a bit column
                        // matches after ToLower, and other non-empty text such as "0" gives false.
                        if ((dt.Rows[n]["IsLink"].ToString() == "1") || (dt.Rows[n]["IsLink"].ToString().ToLower() == "true"))
                        {
                            model.IsLink = true;
                        }
                        else
                        {
                            model.IsLink = false;
                        }
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        // long.Parse throws on non-integer or out-of-range text.
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    // Copied without a check, so a NULL ImgName becomes "".
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // OrderIndex is parsed as an int; a decimal such as "1.0" throws
                        // FormatException.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Round trip through ToString and DateTime.Parse in the current culture,
                        // which drops fractions of a second.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Same "1"/"true" rule as IsLink.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // A NULL Remark becomes "" as well.
                    model.Remark = dt.Rows[n]["Remark"].ToString();

                    modelList.Add(model);
                }
            }
            // The list keeps the table's row order.
            return modelList;
        }

        #endregion  BasicMethod
    
		#region  ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Routes through the virtual GetList(string) with an empty filter.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public  virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paging values reach the DAL unchecked.
            return dal.GetList(strWhere,  orderBy,  pageSize,  pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public  virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName,strWhere,  orderBy,  pageSize,  pageIndex, out Counts);
        }

        /// <summary>
        /// Fetches one page through the virtual GetList, maps it with the virtual DataTableToList,
        /// and copies the models into a new PageData.
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MemberPointSlideShow> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.MemberPointSlideShow> ret = new BraveRel.Model.PageData<Model.MemberPointSlideShow>();
            int rowsCount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out rowsCount);
            List<BraveRel.Model.MemberPointSlideShow> list = this.DataTableToList(dt);
            foreach (BraveRel.Model.MemberPointSlideShow item in list)
            {
                // Relies on ret.Items being non-null after construction.
                ret.Items.Add(item);
            }
            // The DAL's out count, not the number of items on this page.
            ret.RecordCount = rowsCount;
            return ret; 
            
        }
		#endregion  ExtensionMethod
	}
}
