/*
 * Passes storage operations for template records to a data-access object and turns the DataTable
 * rows it returns into model objects. Save first checks Exists and then calls either Update or
 * Add. Each overload that takes a SqlTransaction passes it through unchanged, and commit or
 * rollback is left to the caller. Query methods either return the table as it is or convert it
 * with DataTableToList, and GetPageData adds the count from the paged query to the converted page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
	/// 业务逻辑类WXTemplate 的摘要说明。
	/// </summary>
	public class WXTemplate
	{
		/// <summary>
		/// The field initializer runs before the constructor body, so a dbName constructor call
		/// replaces this default data-access object with one for that database.
		/// </summary>
		private readonly BraveRel.DAL.WXTemplate dal=new BraveRel.DAL.WXTemplate();
        public WXTemplate()
		{}
        public WXTemplate(string dbName)
        {
            dal = new BraveRel.DAL.WXTemplate(dbName);
        }
        #region  基本方法

        /// <summary>
        /// tran defaults to null, which matches what the one-argument Save passes.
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
        public virtual bool Save(BraveRel.Model.WXTemplate model)
	    {
		    // Null transaction. A null model fails with NullReferenceException once Save reads
		    // model.Id.
		    return Save(model, null);
	    }

    /// <summary>
    /// 保存数据，存在则更新，不存在则插入一条记录
    /// </summary>
        public virtual bool Save(BraveRel.Model.WXTemplate model, SqlTransaction tran)
    {
	    // The existence check is given tran too, so it sees rows written earlier in that
	    // transaction. An Id matching no row, default included, leads to an insert.
	    if (Exists(model.Id, tran))
	    {
		    // A virtual dispatch, so a subclass override of Update or Add takes part in Save.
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
	public virtual bool Add(BraveRel.Model.WXTemplate model)
	{
		return dal.Add(model);
	}

	/// <summary>
	/// 增加一条数据
	/// </summary>
	public virtual bool Add(BraveRel.Model.WXTemplate model,SqlTransaction tran)
	{
		return dal.Add(model,tran);
	}

	/// <summary>
	/// 更新一条数据
	/// </summary>
	public virtual bool Update(BraveRel.Model.WXTemplate model)
	{
		return dal.Update(model);
	}

	public virtual bool Update(BraveRel.Model.WXTemplate model,SqlTransaction tran)
	{
		return dal.Update(model,tran);
	}


	/// <summary>
	/// 修改一条数据
	/// </summary>
	public virtual bool Update(string setAttSql,string where)
	{
		// Both strings reach the data layer unchanged, and the method adds no checks of its own.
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
		// The ids string is not split or checked here.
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
			// Returns the number of deleted rows given by the data layer.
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
		public virtual BraveRel.Model.WXTemplate GetModel(long Id)
		{
			
			// Read through the data layer without DataTableToList, so the data layer sets the
			// result for an Id with no row.
			return dal.GetModel(Id);
		}

	/// <summary>
	/// 得到一个对象实体，不存在则返回空
	/// </summary>
	public virtual BraveRel.Model.WXTemplate GetModel(string strWhere)
	{
		// Fetches every match and returns the first in the order the data layer gave. It returns
		// null when there is no match.
		List<BraveRel.Model.WXTemplate> modelList = GetModelList(strWhere);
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

		public virtual List<BraveRel.Model.WXTemplate> GetModelList()
	{
		DataTable dt = dal.GetList("");
		return DataTableToList(dt);
	}

	/// <summary>
	///  获取实体对象列表
	/// </summary>
    public virtual List<BraveRel.Model.WXTemplate> GetModelList(string strWhere)
	{
		DataTable dt = dal.GetList(strWhere);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 获得实体对象列表
	/// </summary>
    public virtual List<BraveRel.Model.WXTemplate> GetModelList(int top, string fileNames, string strWhere, string orderBy)
	{
		DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 获取实体对象列表，分页
	/// </summary>
    public virtual List<BraveRel.Model.WXTemplate> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	{
		DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 实体对象列表，DataTable转成List
	/// </summary>
    public virtual List<BraveRel.Model.WXTemplate> DataTableToList(DataTable dt)
	{
        // There is no null check on dt, so a null table throws NullReferenceException at dt.Rows.
        List<BraveRel.Model.WXTemplate> modelList = new List<BraveRel.Model.WXTemplate>();
		int rowsCount = dt.Rows.Count;
		if (rowsCount > 0)
		{
			BraveRel.Model.WXTemplate model;
            for (int n = 0; n < rowsCount; n++)
            {
                model = new BraveRel.Model.WXTemplate();
                // A NULL column turns into an empty string through DBNull.ToString, so the parse
                // is skipped and the property keeps its default. For example, Id 3 with a NULL
                // Template_type gives a model with Id 3 and Template_type at its default.
                if (dt.Rows[n]["Id"].ToString() != "")
                {
                    model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                }
                if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                {
                    // A value that is not a GUID makes Guid.Parse throw FormatException, which
                    // stops the conversion of every row.
                    model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                }
                // Text columns are copied directly, so a NULL becomes an empty string. A column
                // missing from the table throws ArgumentException.
                model.AppId = dt.Rows[n]["AppId"].ToString();
                model.Template_id = dt.Rows[n]["Template_id"].ToString();
                model.Template_id_short = dt.Rows[n]["Template_id_short"].ToString();
                if (dt.Rows[n]["Template_type"].ToString() != "")
                {
                    model.Template_type = int.Parse(dt.Rows[n]["Template_type"].ToString());
                }
                model.TemplateContent = dt.Rows[n]["TemplateContent"].ToString();
                model.Remark = dt.Rows[n]["Remark"].ToString();
                if (dt.Rows[n]["CreateTime"].ToString() != "")
                {
                    // The text comes from ToString under the current culture and is parsed back
                    // under the same culture.
                    model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
		// Calls the virtual GetList(string), so overriding it changes this result.
		return GetList("");
	}

		
	/// <summary>
	/// 分页获取数据列表
	/// </summary>
	public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	{
		// Counts is filled by the data layer and becomes GetPageData's RecordCount.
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
	/// Calls the virtual GetList and DataTableToList, so overriding either changes what each page
	/// holds.
	/// </summary>
	public virtual PageData<BraveRel.Model.WXTemplate> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
	{
		PageData<BraveRel.Model.WXTemplate> model = new PageData<BraveRel.Model.WXTemplate>();
		int RecordCount;
		DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);
		List<BraveRel.Model.WXTemplate> _models= DataTableToList(dt);
		foreach (BraveRel.Model.WXTemplate t in _models)
		{
			model.Items.Add(t);
		}
		// Taken from the paged query's out count, not from Items.Count.
		model.RecordCount = RecordCount;
		return model;
	}
	#endregion


	}
}
