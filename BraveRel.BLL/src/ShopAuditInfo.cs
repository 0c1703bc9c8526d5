/*
 * Business-layer wrapper for the audit records of a shop. Each query or write is handed to a DAL
 * object of the same name, and rows that come back as a DataTable are turned into model objects by
 * DataTableToList. Many methods have a twin that takes a SqlTransaction and passes it straight
 * through, so several writes can share one transaction the caller owns. Save asks Exists before
 * choosing an insert or an update, and GetModel(string), the GetModelList overloads and
 * GetPageData all route their rows through DataTableToList. All members are virtual, so a subclass
 * can replace one step, such as the existence check or the row mapping, and the callers inside the
 * class pick up the change.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL{
	/// <summary>
	/// ShopAuditInfo
	/// </summary>
	public class ShopAuditInfo
	{
		/// <summary>
		/// One DAL instance is made when the business object is constructed; it is the only state
		/// the class keeps.
		/// </summary>
		private readonly BraveRel.DAL.ShopAuditInfo dal=new BraveRel.DAL.ShopAuditInfo();
		public ShopAuditInfo()
		{}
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
		/// 添加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopAuditInfo model)
		{
			// Delegates to Save(model, tran) with tran null, the same value the optional tran of
			// Exists defaults to.
			return Save(model, null);;
		}

		/// <summary>
		/// 添加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopAuditInfo model, SqlTransaction tran)
		{
			// The Id alone picks the branch: an Id already stored is updated, and any other Id is
			// inserted. The check goes through the virtual Exists(long), which is given tran.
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
		public virtual bool Add(BraveRel.Model.ShopAuditInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopAuditInfo model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopAuditInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopAuditInfo model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}

	    /// <summary>
	    /// 根据条件更新数据
	    /// </summary>
	    public virtual bool Update(string setAttSql, string where)
	    {
	        // setAttSql and where are passed to the DAL as given; this layer adds no checks of its
	        // own.
	        return dal.Update(setAttSql, where);
	    }

	    /// <summary>
	    /// 根据条件更新数据
	    /// </summary>
	    public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
	    {
	        return dal.Update(setAttSql, where,tran);
	    }

	    /// <summary>
	    /// Removes one row by Id through the DAL and returns the DAL's bool unchanged; the overload
	    /// below does the same on tran.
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

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}

	    /// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShopAuditInfo GetModel(long Id)
		{
			return dal.GetModel( Id);
		}

		/// <summary>
		/// 返回满足条件的第一个实体类
		/// </summary>
		public virtual BraveRel.Model.ShopAuditInfo GetModel(string strWhere)
		{
			// Loads and maps every matching row before keeping the first, so a broad condition
			// reads the whole match; which row is first depends on the order the DAL returns.
			var list = GetModelList(strWhere);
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopAuditInfo> GetModelList()
		{
			// Calls dal.GetList directly rather than the virtual GetList(string), so an override
			// of GetList(string) does not change this result, unlike GetAllList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopAuditInfo> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ShopAuditInfo> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获取分页列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <param name="orderBy">排序</param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="pageIndex">页索引</param>
		/// <param name="Counts">总条数</param>
		public virtual List<BraveRel.Model.ShopAuditInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			// Counts comes straight from the DAL; only the rows in dt are mapped to models.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopAuditInfo> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ShopAuditInfo> modelList = new List<BraveRel.Model.ShopAuditInfo>();
			// An empty table skips the loop and yields an empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ShopAuditInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ShopAuditInfo();
					// A DBNull cell becomes "" under ToString, so a NULL column leaves the model's
					// default in place. Any other text must parse, or long.Parse throws and the
					// whole list call fails.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ShopId"].ToString()!="")
					{
						model.ShopId=long.Parse(dt.Rows[n]["ShopId"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse throws FormatException for text that is not in a Guid format.
						model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Text columns are copied without a check, so a database NULL arrives on the
					// model as "" rather than null.
					model.Title=dt.Rows[n]["Title"].ToString();
					model.Description=dt.Rows[n]["Description"].ToString();
					model.ImgName1=dt.Rows[n]["ImgName1"].ToString();
					model.ImgName2=dt.Rows[n]["ImgName2"].ToString();
					model.ImgName3=dt.Rows[n]["ImgName3"].ToString();
					model.ImgName4=dt.Rows[n]["ImgName4"].ToString();
					model.ImgName5=dt.Rows[n]["ImgName5"].ToString();
					model.Remark=dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// The cell is turned into text and read back by DateTime.Parse, which uses
						// the current culture.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Release is true for "1" or any casing of "true". Any other non-empty
						// text, such as "0" or "False", gives false, and an empty cell leaves the
						// default.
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
			// Goes through the virtual GetList(string), so an override of that method also changes
			// this result.
			return GetList("");
		}

		/// <summary>
		/// 获取分页列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <param name="orderBy">排序</param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="pageIndex">页索引</param>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
	    /// <summary>
	    /// 获取分页列表
	    /// </summary>
	    /// <param name="fldName">选中字段</param>
	    /// <param name="strWhere">查询条件</param>
	    /// <param name="orderBy">排序</param>
	    /// <param name="pageSize">分页大小</param>
	    /// <param name="pageIndex">页索引</param>
	    /// <param name="Counts">总条数</param>
	    public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	    {
	        return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
	    }
        public virtual PageData<BraveRel.Model.ShopAuditInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pd = new PageData<BraveRel.Model.ShopAuditInfo>();
            var count = 0;
            // count is filled through the DAL's out parameter, separately from the rows returned
            // in dt.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            var list = DataTableToList(dt);
            // Items are added in the order the rows come back, so the page keeps the DAL's
            // ordering.
            foreach (var item in list)
            {
                pd.Items.Add(item);
            }
            // Taken from the out count and not from list.Count, so it can be larger than the
            // number of Items on this page.
            pd.RecordCount = count;
            return pd;
        }
		#endregion  BasicMethod
	}
}
