/*
 * Sends the basic data operations for shop visit records to a data-access object and maps the rows
 * it returns into model objects. Save checks Exists and then calls Update or Add. Each
 * transaction-taking method passes the caller's SqlTransaction on unchanged, and the caller keeps
 * control of committing it. The list queries either return the DataTable itself or convert it with
 * DataTableToList. That conversion is the only one in these files that accepts a null table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
	/// 业务逻辑类WXSmallShopVisitRecent 的摘要说明。
	/// </summary>
	public class WXSmallShopVisitRecent
	{
		/// <summary>
		/// The initializer runs first. The dbName constructor then overwrites this object with one
		/// built for that database name, which a readonly field allows inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.WXSmallShopVisitRecent dal=new BraveRel.DAL.WXSmallShopVisitRecent();
        public WXSmallShopVisitRecent()
		{}
        public WXSmallShopVisitRecent(string dbName)
        {
            dal = new BraveRel.DAL.WXSmallShopVisitRecent(dbName);
        }
        #region  基本方法

        /// <summary>
        /// tran is optional, so Save can call this with a null transaction.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
    {
            return dal.Exists(Id, tran);
    }


    public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

	    /// <summary>
	    /// 保存数据，存在则更新，不存在则插入一条记录
	    /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallShopVisitRecent model)
	    {
		    // Sends a null transaction. A null model throws NullReferenceException when model.Id
		    // is read.
		    return Save(model, null);
	    }

    /// <summary>
    /// 保存数据，存在则更新，不存在则插入一条记录
    /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallShopVisitRecent model, SqlTransaction tran)
    {
	    // The existence check is given tran too, so it sees rows written earlier in that
	    // transaction. A model whose Id matches no row, including a default Id, is inserted.
	    if (Exists(model.Id, tran))
	    {
		    // These are virtual calls, so a subclass that overrides Update or Add changes how Save
		    // writes.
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
	public virtual bool Add(BraveRel.Model.WXSmallShopVisitRecent model)
	{
		return dal.Add(model);
	}

	/// <summary>
	/// 增加一条数据
	/// </summary>
	public virtual bool Add(BraveRel.Model.WXSmallShopVisitRecent model,SqlTransaction tran)
	{
		return dal.Add(model,tran);
	}

	/// <summary>
	/// 更新一条数据
	/// </summary>
	public virtual bool Update(BraveRel.Model.WXSmallShopVisitRecent model)
	{
		return dal.Update(model);
	}

	public virtual bool Update(BraveRel.Model.WXSmallShopVisitRecent model,SqlTransaction tran)
	{
		return dal.Update(model,tran);
	}


	/// <summary>
	/// 修改一条数据
	/// </summary>
	public virtual bool Update(string setAttSql,string where)
	{
		// Takes raw assignment and condition strings and passes them to the data layer as given.
		return dal.Update(setAttSql,where);
	}
    /// <summary>
    /// 修改一条数据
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
	public virtual bool Delete(long Id,SqlTransaction tran)
	{
		return dal.Delete(Id,tran);
	}

	/// <summary>
	/// 批量删除数据
	/// </summary>
	public virtual bool DeleteList(string ids)
	{
		// The id list is a single string, passed on without any parsing here.
		return dal.DeleteList(ids);
	}

	/// <summary>
	/// 批量删除数据
	/// </summary>
	public virtual bool DeleteList(string ids,SqlTransaction tran)
	{
		return dal.DeleteList(ids,tran);
	}

	/// <summary>
	/// 根据条件删除，并返回删除记录数
	/// </summary>
	public virtual int DeleteByWhere(string where)
	{
			// The int result is the data layer's count of deleted rows, not a success flag.
			return dal.DeleteByWhere(where);
	}

	/// <summary>
	/// 根据条件删除，并返回删除记录数
	/// </summary>
	public virtual int DeleteByWhere(string where,SqlTransaction tran)
	{
			return dal.DeleteByWhere(where,tran);
	}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WXSmallShopVisitRecent GetModel(long Id)
		{
			
			// The data layer handles this directly, so the result for a missing Id is whatever it
			// returns.
			return dal.GetModel(Id);
		}

	/// <summary>
	/// 得到一个对象实体，不存在则返回空
	/// </summary>
	public virtual BraveRel.Model.WXSmallShopVisitRecent GetModel(string strWhere)
	{
		// Reads all matching rows and returns the first one, in data-layer order. No match gives
		// null, and two or more matches still give one model.
		List<BraveRel.Model.WXSmallShopVisitRecent> modelList = GetModelList(strWhere);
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
    /// 获得数据列表
    /// </summary>
    public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
    {
        return dal.GetList(top, fileNames, strWhere, orderBy);
    }

		public virtual List<BraveRel.Model.WXSmallShopVisitRecent> GetModelList()
	{
		DataTable dt = dal.GetList("");
		return DataTableToList(dt);
	}

	/// <summary>
	///  获取实体对象列表
	/// </summary>
    public virtual List<BraveRel.Model.WXSmallShopVisitRecent> GetModelList(string strWhere)
	{
		// Like GetModelList() above, but filtered by the given condition.
		DataTable dt = dal.GetList(strWhere);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 获得实体对象列表
	/// </summary>
    public virtual List<BraveRel.Model.WXSmallShopVisitRecent> GetModelList(int top, string fileNames, string strWhere, string orderBy)
	{
		DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 获取实体对象列表，分页
	/// </summary>
    public virtual List<BraveRel.Model.WXSmallShopVisitRecent> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	{
		DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 实体对象列表，DataTable转成List
	/// </summary>
    public virtual List<BraveRel.Model.WXSmallShopVisitRecent> DataTableToList(DataTable dt)
	{
        List<BraveRel.Model.WXSmallShopVisitRecent> modelList = new List<BraveRel.Model.WXSmallShopVisitRecent>();
        // A null table returns an empty list, the same result as a table with no rows.
        if (dt == null)
            return modelList;
		int rowsCount = dt.Rows.Count;
		if (rowsCount > 0)
		{
			BraveRel.Model.WXSmallShopVisitRecent model;
            for (int n = 0; n < rowsCount; n++)
            {
                model = new BraveRel.Model.WXSmallShopVisitRecent();
                // DBNull.ToString returns an empty string, so a NULL column skips its parse and
                // the property stays at its default. For example, a NULL ShopId with Id 7 gives a
                // model with Id 7 and ShopId at its default.
                if (dt.Rows[n]["Id"].ToString() != "")
                {
                    model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                }
                if (dt.Rows[n]["ShopId"].ToString() != "")
                {
                    // Int64.Parse throws on text that is not a whole number within long's range,
                    // and that ends the whole conversion.
                    model.ShopId = Int64.Parse(dt.Rows[n]["ShopId"].ToString());
                }
                if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                {
                    model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                }
                if (dt.Rows[n]["AccountId"].ToString() != "")
                {
                    // Guid.Parse throws FormatException on a malformed value, so one bad row stops
                    // the conversion of all rows.
                    model.AccountId = Guid.Parse(dt.Rows[n]["AccountId"].ToString());
                }
                // Plain string columns get no check, so a NULL is stored as an empty string.
                model.WxOpenId = dt.Rows[n]["WxOpenId"].ToString();
                if (dt.Rows[n]["Type"].ToString() != "")
                {
                    // Type is kept as a plain int, and nothing here gives its values a meaning.
                    model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                }
                model.Remark = dt.Rows[n]["Remark"].ToString();
                if (dt.Rows[n]["CreateTime"].ToString() != "")
                {
                    model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                }
                if (dt.Rows[n]["UpdateTime"].ToString() != "")
                {
                    // DateTime.Parse uses the current culture, the same culture ToString used to
                    // produce the text.
                    model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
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
		// Calls the virtual GetList(string), so an override there changes this result.
		return GetList("");
	}

		
	/// <summary>
	/// 分页获取数据列表
	/// </summary>
	public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	{
		// Counts is set only by the data layer, and GetPageData treats it as the record count.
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
	/// Runs the paged query, converts the rows, and copies them into a new PageData together with
	/// the count.
	/// </summary>
	public virtual PageData<BraveRel.Model.WXSmallShopVisitRecent> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
	{
		PageData<BraveRel.Model.WXSmallShopVisitRecent> model = new PageData<BraveRel.Model.WXSmallShopVisitRecent>();
		int RecordCount;
		DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);
		List<BraveRel.Model.WXSmallShopVisitRecent> _models= DataTableToList(dt);
		foreach (BraveRel.Model.WXSmallShopVisitRecent t in _models)
		{
			// Rows are added in the order DataTableToList returned them.
			model.Items.Add(t);
		}
		// Comes from the out count of the paged query, not from the number of items added.
		model.RecordCount = RecordCount;
		return model;
	}
	#endregion


	}
}
