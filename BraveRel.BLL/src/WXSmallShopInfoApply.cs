/*
 * Passes each create, read, update and delete request for shop application records to a
 * data-access object, then turns the DataTable rows it returns into model objects. Save first asks
 * Exists and then calls either Update or Add. Every method that takes a SqlTransaction passes it
 * on unchanged, so a caller can group several calls in one transaction that it commits or rolls
 * back itself. The query methods come in pairs: one returns the raw DataTable and the other runs
 * it through DataTableToList. GetPageData combines the paged query and that conversion into one
 * PageData result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
	/// 业务逻辑类WXSmallShopInfoApply 的摘要说明。
	/// </summary>
	public class WXSmallShopInfoApply
	{
		/// <summary>
		/// The field initializer runs before either constructor body. The parameterless constructor
		/// keeps this default data-access object, and the dbName constructor replaces it, which
		/// readonly still allows inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.WXSmallShopInfoApply dal=new BraveRel.DAL.WXSmallShopInfoApply();
        public WXSmallShopInfoApply()
		{}
        public WXSmallShopInfoApply(string dbName)
        {
            dal = new BraveRel.DAL.WXSmallShopInfoApply(dbName);
        }
        #region  基本方法

        /// <summary>
        /// The transaction defaults to null, so Save can pass its own transaction straight through
        /// even when it has none.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
    {
            return dal.Exists(Id, tran);
    }


    /// <summary>
    /// The condition text goes to the data layer unchanged, and this overload takes no transaction.
    /// </summary>
    public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

	    /// <summary>
	    /// 保存数据，存在则更新，不存在则插入一条记录
	    /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallShopInfoApply model)
	    {
		    // Passes a null transaction. A null model throws NullReferenceException when the
		    // two-argument Save reads model.Id.
		    return Save(model, null);
	    }

    /// <summary>
    /// 保存数据，存在则更新，不存在则插入一条记录
    /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallShopInfoApply model, SqlTransaction tran)
    {
	    // The existence check is given tran too, so it sees rows written earlier in that
	    // transaction. A model whose Id matches no row is inserted, not updated. This includes an
	    // Id left at its default.
	    if (Exists(model.Id, tran))
	    {
		    // Exists, Update and Add are virtual calls, so overriding any of them in a subclass
		    // also changes what Save does.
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
	public virtual bool Add(BraveRel.Model.WXSmallShopInfoApply model)
	{
		return dal.Add(model);
	}

	/// <summary>
	/// 增加一条数据
	/// </summary>
	public virtual bool Add(BraveRel.Model.WXSmallShopInfoApply model,SqlTransaction tran)
	{
		return dal.Add(model,tran);
	}

	/// <summary>
	/// 更新一条数据
	/// </summary>
	public virtual bool Update(BraveRel.Model.WXSmallShopInfoApply model)
	{
		return dal.Update(model);
	}

	public virtual bool Update(BraveRel.Model.WXSmallShopInfoApply model,SqlTransaction tran)
	{
		return dal.Update(model,tran);
	}


	/// <summary>
	/// 修改一条数据
	/// </summary>
	public virtual bool Update(string setAttSql,string where)
	{
		// Unlike Update(model), this takes the assignment list and the condition as two strings
		// and passes both on unchanged. The bool comes straight from the data layer.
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
		// ids is one string passed on as is, so its format is whatever the data layer accepts.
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
			// Returns a row count instead of a bool, so a caller can tell zero matches apart from
			// several.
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
		public virtual BraveRel.Model.WXSmallShopInfoApply GetModel(long Id)
		{
			
			// Goes straight to the data layer without DataTableToList, so the data layer decides
			// what comes back for an unknown Id.
			return dal.GetModel(Id);
		}

	/// <summary>
	/// 得到一个对象实体，不存在则返回空
	/// </summary>
	public virtual BraveRel.Model.WXSmallShopInfoApply GetModel(string strWhere)
	{
		// Loads every matching row and keeps only the first. No order is passed, so the first row
		// is simply the first one the data layer returns. A condition matching three rows still
		// yields one model, and a condition matching none yields null.
		List<BraveRel.Model.WXSmallShopInfoApply> modelList = GetModelList(strWhere);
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

		public virtual List<BraveRel.Model.WXSmallShopInfoApply> GetModelList()
	{
		// Passes the same empty condition string that GetAllList passes, but maps the result to
		// models.
		DataTable dt = dal.GetList("");
		return DataTableToList(dt);
	}

	/// <summary>
	///  获取实体对象列表
	/// </summary>
    public virtual List<BraveRel.Model.WXSmallShopInfoApply> GetModelList(string strWhere)
	{
		DataTable dt = dal.GetList(strWhere);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 获得实体对象列表
	/// </summary>
    public virtual List<BraveRel.Model.WXSmallShopInfoApply> GetModelList(int top, string fileNames, string strWhere, string orderBy)
	{
		DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 获取实体对象列表，分页
	/// </summary>
    public virtual List<BraveRel.Model.WXSmallShopInfoApply> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	{
		DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		return DataTableToList(dt);
	}

	/// <summary>
	/// 实体对象列表，DataTable转成List
	/// </summary>
    public virtual List<BraveRel.Model.WXSmallShopInfoApply> DataTableToList(DataTable dt)
	{
        // dt must not be null: dt.Rows is read without a check, so a null table throws
        // NullReferenceException.
        List<BraveRel.Model.WXSmallShopInfoApply> modelList = new List<BraveRel.Model.WXSmallShopInfoApply>();
		int rowsCount = dt.Rows.Count;
		if (rowsCount > 0)
		{
			BraveRel.Model.WXSmallShopInfoApply model;
            for (int n = 0; n < rowsCount; n++)
            {
                model = new BraveRel.Model.WXSmallShopInfoApply();
                // Each typed column is first turned into text. A database NULL arrives as DBNull,
                // whose ToString returns an empty string, so the parse is skipped and the property
                // keeps its default. For example, a row with Id 42 and a NULL AuditState gives a
                // model with Id 42 and AuditState as on a new instance.
                if (dt.Rows[n]["Id"].ToString() != "")
                {
                    model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                }
                if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                {
                    // Guid.Parse throws FormatException on text that is not a GUID, which stops
                    // the whole conversion, not just this row.
                    model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                }
                if (dt.Rows[n]["CustomerId"].ToString() != "")
                {
                    model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                }
                // Text columns are copied without a check, so a NULL becomes an empty string, not
                // null. A column name the table lacks throws ArgumentException from the row
                // indexer.
                model.ShopName = dt.Rows[n]["ShopName"].ToString();
                model.ShopAddress = dt.Rows[n]["ShopAddress"].ToString();
                model.Longitude = dt.Rows[n]["Longitude"].ToString();
                model.Latitude = dt.Rows[n]["Latitude"].ToString();
                model.BusinessHours = dt.Rows[n]["BusinessHours"].ToString();
                model.Phone = dt.Rows[n]["Phone"].ToString();
                model.Linkman = dt.Rows[n]["Linkman"].ToString();
                if (dt.Rows[n]["CreateTime"].ToString() != "")
                {
                    // DateTime.Parse reads back the text that ToString just produced, and both use
                    // the current thread culture.
                    model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                }
                model.Auditor = dt.Rows[n]["Auditor"].ToString();
                if (dt.Rows[n]["AuditState"].ToString() != "")
                {
                    // AuditState is kept as a plain int, and this code gives no meaning to its
                    // values.
                    model.AuditState = int.Parse(dt.Rows[n]["AuditState"].ToString());
                }
                if (dt.Rows[n]["AuditTime"].ToString() != "")
                {
                    model.AuditTime = DateTime.Parse(dt.Rows[n]["AuditTime"].ToString());
                }
                model.Reason = dt.Rows[n]["Reason"].ToString();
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
		// Calls the virtual GetList(string), so overriding that method changes this result too.
		return GetList("");
	}

		
	/// <summary>
	/// 分页获取数据列表
	/// </summary>
	public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	{
		// The data layer fills Counts, and GetPageData uses it as the record count.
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
	/// Uses the virtual GetList and DataTableToList, so overriding either changes what a page
	/// contains.
	/// </summary>
	public virtual PageData<BraveRel.Model.WXSmallShopInfoApply> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
	{
		PageData<BraveRel.Model.WXSmallShopInfoApply> model = new PageData<BraveRel.Model.WXSmallShopInfoApply>();
		int RecordCount;
		DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);
		List<BraveRel.Model.WXSmallShopInfoApply> _models= DataTableToList(dt);
		foreach (BraveRel.Model.WXSmallShopInfoApply t in _models)
		{
			// Items are added one at a time, in the row order of the data table.
			model.Items.Add(t);
		}
		// RecordCount is taken from the paged query's out count, not from Items.Count.
		model.RecordCount = RecordCount;
		return model;
	}
	#endregion


	}
}
