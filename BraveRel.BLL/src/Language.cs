/*
 * Business-layer wrapper for Language records keyed by a 64-bit Code. Every call forwards to a
 * BraveRel.DAL.Language instance made in the constructor, and writes have overloads with and
 * without a SqlTransaction. DataTableToList turns the data layer's DataTable into Language models,
 * and the list, single-model and paged readers all run through it. Every member is virtual, and
 * the composite methods call other members through this object, so a subclass override of a basic
 * method also changes Save, GetModel by condition, GetAllList and GetPageData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// Language
	/// </summary>
	public class Language
	{
		/// <summary>
		/// Readonly and assigned once per constructor, so each method uses this same instance.
		/// </summary>
		private readonly BraveRel.DAL.Language dal;
		public Language()
		{
			dal = new BraveRel.DAL.Language();
		}
	    /// <summary>
	    /// dbName goes to the data-layer constructor, which decides how it is used.
	    /// </summary>
	    public Language(string dbName)
	    {
	        dal = new BraveRel.DAL.Language(dbName);
	    }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Code, SqlTransaction tran = null)
		{
			// Takes Code, the key of this record type. tran defaults to null.
			return dal.Exists(Code, tran);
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
        public virtual bool Save(BraveRel.Model.Language model)
		{
		    // With a null transaction, this layer runs the existence check and the write outside
		    // any transaction.
		    return Save(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.Language model, SqlTransaction tran)
        {
            // Records here are keyed by Code, not Id. An existing Code goes to Update and any other
            // goes to Add. The existence check is given tran too, and virtual overrides of Exists,
            // Update and Add are the ones used.
            if (Exists(model.Code, tran))
                return Update(model, tran);
            return Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Language model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Language model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Language model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Language model, SqlTransaction tran)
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
            // The SET text and the condition pass through unchanged together with tran, so the
            // change joins the caller's transaction.
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Code)
        {
            // Deletes by Code, and the bool comes straight from the data layer.
            return dal.Delete(Code);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Code, SqlTransaction tran)
        {
            return dal.Delete(Code, tran);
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
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Language GetModel(Int64 Code)
		{
			return dal.GetModel(Code);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.Language GetModel(string strWhere)
		{
			// Maps every row the condition matches, then keeps only the first. With no match the
			// result is null.
			List<BraveRel.Model.Language> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
			{
				return modelList[0];
			}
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Language> GetModelList()
		{
		   // Goes to dal directly with an empty condition, so it skips any subclass override of
		   // GetList(string), unlike GetAllList.
		   DataTable dt =dal.GetList("");
           return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.Language> GetModelList(string strWhere)
		{
			DataTable dt =dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Language> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Code, TitleCN, TitleEN, PageId, Remark and Type by name.
            // fileNames must name all six, or the row indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取分页的实体类的集合
        /// </summary>
        public virtual List<BraveRel.Model.Language> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer sets Counts for the same query, and this method passes it out
            // unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Language> DataTableToList(DataTable dt)
		{
		    List<BraveRel.Model.Language> modelList = new List<BraveRel.Model.Language>();
		    // A null table gives an empty list instead of an exception, so the list readers and
		    // GetPageData return empty when the data layer returns null.
		    if (dt == null)
		    {
		        return modelList;
		    }
		    int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.Language model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.Language();
					// DBNull prints as an empty string, so Code, PageId and Type are parsed only
					// from non-empty cells and otherwise keep their defaults. Non-numeric text
					// throws FormatException, and a value outside the int range in PageId or Type
					// throws OverflowException.
					if(dt.Rows[n]["Code"].ToString()!="")
					{
						model.Code=long.Parse(dt.Rows[n]["Code"].ToString());
					}
					// Text columns are copied as they are, and a DBNull cell yields the empty
					// string, not null.
					model.TitleCN=dt.Rows[n]["TitleCN"].ToString();
					model.TitleEN=dt.Rows[n]["TitleEN"].ToString();
					if(dt.Rows[n]["PageId"].ToString()!="")
					{
						model.PageId=int.Parse(dt.Rows[n]["PageId"].ToString());
					}
					model.Remark=dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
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
			// Routes through the virtual GetList(string), so a subclass override is honoured.
			return GetList("");
		}

		/// <summary>
        /// 获取分页实体列表
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            
        }
        /// <summary>
        /// 获取分页实体列表
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
		/// 获得PageData数据列表
		/// </summary>
	    public virtual PageData<BraveRel.Model.Language> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
	    {
            PageData<BraveRel.Model.Language> pageData = new PageData<BraveRel.Model.Language>();
            int Counts;
            // Uses this.GetList and this.DataTableToList, so overrides of either apply, and a null
            // table gives an empty Items list.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach(BraveRel.Model.Language  model in  this.DataTableToList( dt ) )
            {
                pageData.Items.Add(model);
            }
            // RecordCount carries the Counts from the paged query, not the number of items on this
            // page.
            pageData.RecordCount = Counts;
            return pageData;
	    }
        #endregion

    }
}
