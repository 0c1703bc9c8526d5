/*
 * Business-layer wrapper over the same-named DAL class for point-order detail records, whose rows
 * carry order, product, point, quantity and unit columns. Almost every member forwards to the
 * single DAL instance in the dal field, with optional SqlTransaction overloads so callers can
 * share one transaction across calls. Save first asks Exists for the model's Id and then chooses
 * Update or Add. Model-returning members convert the DAL's DataTable with DataTableToList, and
 * GetModel(string) and GetPageData sit on top of those. Because every public member is virtual,
 * overriding Exists, Update, Add, GetList or DataTableToList in a subclass also changes Save,
 * GetAllList, GetModel(string) and GetPageData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// MemberPointOrderDetail
	/// </summary>
	public class MemberPointOrderDetail
	{
		/// <summary>
		/// Field initializers run before constructor bodies, so the dbName constructor builds one
		/// default DAL and then swaps in its own. Assigning a readonly field is still allowed
		/// inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.MemberPointOrderDetail dal=new BraveRel.DAL.MemberPointOrderDetail();
	    public MemberPointOrderDetail()
		{ }
	    public MemberPointOrderDetail(string dbName)
        {
            // dbName is passed through untouched, and its meaning lies in the DAL constructor.
            dal = new BraveRel.DAL.MemberPointOrderDetail(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// With tran omitted the DAL receives null, the same value the one-argument Save
			// forwards.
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
		/// 增加一条数据 如果存在则Update
		/// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointOrderDetail model)
		{
            // The transaction is null, and it travels on to Exists and to Update or Add, so the
            // whole save runs outside any transaction.
            return this.Save(model, null);
		}
        /// <summary>
        /// 增加一条数据 如果存在则Update
        /// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointOrderDetail model, SqlTransaction tran)
        {
                // The choice between insert and update rests only on Id, and the same tran is
                // given to the check and to the write. For example, Id 7 present calls
                // Update(model, tran), and Id 7 absent calls Add(model, tran). The result is that
                // call's bool.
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
		public virtual bool Add(BraveRel.Model.MemberPointOrderDetail model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MemberPointOrderDetail model, SqlTransaction tran)
        {
             return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointOrderDetail model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointOrderDetail model, SqlTransaction tran)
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
            return dal.Update(setAttSql, where, tran);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return dal.Delete(Id);
		}
        public virtual bool Delete(long Id, SqlTransaction tran)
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
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MemberPointOrderDetail GetModel(long Id)
		{
            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MemberPointOrderDetail GetModel(string strWhere)
        {
            // All matching rows are loaded and converted before the first is picked, so which row
            // wins follows the DAL's row order. An empty result returns null.
            List<BraveRel.Model.MemberPointOrderDetail> li = GetModelList(strWhere);
            if (li.Count > 0)
                return li[0];
            return null;
        }
        /// <summary>
        /// 列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 列表
        /// </summary>
        public virtual List<BraveRel.Model.MemberPointOrderDetail> GetModelList()
        {
            // This calls dal.GetList directly, so an override of GetList(string) is not used here,
            // while GetAllList does use it.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointOrderDetail> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointOrderDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Each model column is looked up by name during conversion, and a DataRow indexer
            // throws ArgumentException for an absent column. A fileNames list that leaves any of
            // them out therefore makes this overload throw.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointOrderDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts, and it passes back to the caller as is.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointOrderDetail> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.MemberPointOrderDetail> modelList = new List<BraveRel.Model.MemberPointOrderDetail>();
			// With no rows the loop is skipped and an empty list comes back, not null. Passing a
			// null table throws NullReferenceException at this line.
			int rowsCount=dt.Rows.Count; 
			if(rowsCount>0)
			{
				BraveRel.Model.MemberPointOrderDetail model;
					for (int n=0;n<rowsCount;n++)
					{
                        model = new BraveRel.Model.MemberPointOrderDetail();
						// Typed columns go through their text form, where DBNull becomes an empty
						// string, so an empty value leaves the property at its default.
						// Unparseable text, for example "x" in OrderId, throws FormatException and
						// no list is returned.
						if(dt.Rows[n]["Id"].ToString()!="")
						{
							model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
						}
						if(dt.Rows[n]["OrderId"].ToString()!="")
						{
							model.OrderId=long.Parse(dt.Rows[n]["OrderId"].ToString());
						}
						if(dt.Rows[n]["ProductId"].ToString()!="")
						{
							model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
						}
						if(dt.Rows[n]["Point"].ToString()!="")
						{
							model.Point=int.Parse(dt.Rows[n]["Point"].ToString());
						}
						if(dt.Rows[n]["OrderCount"].ToString()!="")
						{
							// decimal.Parse and the cell's ToString both use the current culture,
							// so a value such as 2.5 round-trips under one culture setting. The
							// same holds for UnitCount and Conversion.
							model.OrderCount=decimal.Parse(dt.Rows[n]["OrderCount"].ToString());
						}
						if(dt.Rows[n]["IsGift"].ToString()!="")
						{
							// True only for "1" or "true" in any casing, so "0", "False" or "yes"
							// become false. A NULL keeps the default.
							if((dt.Rows[n]["IsGift"].ToString()=="1")||(dt.Rows[n]["IsGift"].ToString().ToLower()=="true"))
							{
							model.IsGift=true;
							}
							else
							{
								model.IsGift=false;
							}
						}
						if(dt.Rows[n]["OldPoint"].ToString()!="")
						{
							model.OldPoint=int.Parse(dt.Rows[n]["OldPoint"].ToString());
						}
						if(dt.Rows[n]["UnitId"].ToString()!="")
						{
							model.UnitId=long.Parse(dt.Rows[n]["UnitId"].ToString());
						}
						if(dt.Rows[n]["UnitCount"].ToString()!="")
						{
							model.UnitCount=decimal.Parse(dt.Rows[n]["UnitCount"].ToString());
						}
						if(dt.Rows[n]["Conversion"].ToString()!="")
						{
							model.Conversion=decimal.Parse(dt.Rows[n]["Conversion"].ToString());
						}
						if(dt.Rows[n]["OrderIndex"].ToString()!="")
						{
							model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
						}
						if(dt.Rows[n]["State"].ToString()!="")
						{
							model.State=int.Parse(dt.Rows[n]["State"].ToString());
						}
						// Remark is copied without an empty check, so NULL arrives as an empty
						// string rather than null.
						model.Remark=dt.Rows[n]["Remark"].ToString();
						if(dt.Rows[n]["Release"].ToString()!="")
						{
							if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
							{
							model.Release=true;
							}
							else
							{
								model.Release=false;
							}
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
			// This is routed through this.GetList, so a subclass override of the one-argument
			// GetList takes effect, unlike in GetModelList().
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize, int pageIndex, out int Counts)
		{
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        /// <summary>
        /// 以制定字段查询
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual BraveRel.Model.PageData<BraveRel.Model.MemberPointOrderDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.MemberPointOrderDetail> res = new PageData<BraveRel.Model.MemberPointOrderDetail>();

            int Counts = 0;

            // The paged query fills the page. Items gets the rows the DAL returns for pageIndex
            // and pageSize, and RecordCount gets the count it reports in Counts.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            foreach (BraveRel.Model.MemberPointOrderDetail item in DataTableToList(dt))
            {
                // Items are appended to the collection the PageData object already holds instead
                // of replacing it.
                res.Items.Add(item);
            }
            res.RecordCount = Counts;
            return res;
        }
	   #endregion  BasicMethod
	}
}
