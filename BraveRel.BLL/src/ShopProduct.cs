/*
 * Business-layer access to rows that link a shop and a manufacturer to a product, each with an
 * order index, a creation time and a release flag. Calls are passed to a DAL object of the same
 * name, and DataTable results are mapped into models by DataTableToList. Writes have overloads
 * taking a SqlTransaction, forwarded unchanged so the caller decides when to commit or roll back.
 * Save asks Exists about the Id and then picks Update or Add, and the single-model, list and paged
 * reads all map rows through DataTableToList. Every member is virtual, so a subclass can override
 * one step and the methods here that call it pick up the change.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL{
	/// <summary>
	/// ShopProduct
	/// </summary>
	public class ShopProduct
	{
		/// <summary>
		/// Made once per instance; it is the only state the class keeps.
		/// </summary>
		private readonly BraveRel.DAL.ShopProduct dal=new BraveRel.DAL.ShopProduct();
		public ShopProduct()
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
		public virtual bool Save(BraveRel.Model.ShopProduct model)
		{
			// Shorthand for Save(model, tran) with tran null.
			return Save(model, null);;
		}

		/// <summary>
		/// 添加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopProduct model, SqlTransaction tran)
		{
			// The Id alone chooses Update or Add. The check is the virtual Exists(long) and runs on
			// tran.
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
		public virtual bool Add(BraveRel.Model.ShopProduct model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopProduct model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopProduct model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopProduct model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}

	    /// <summary>
	    /// 根据条件更新数据
	    /// </summary>
	    public virtual bool Update(string setAttSql, string where)
	    {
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
	    /// Removes one row by Id through the DAL; the overload after it does the same on tran.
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
			// Gives back the DAL's int unchanged.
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
		public virtual BraveRel.Model.ShopProduct GetModel(long Id)
		{
			return dal.GetModel( Id);
		}

		/// <summary>
		/// 返回满足条件的第一个实体类
		/// </summary>
		public virtual BraveRel.Model.ShopProduct GetModel(string strWhere)
		{
			// Maps all matching rows and keeps the first; returns null when the list is empty.
			var list = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.ShopProduct> GetModelList()
		{
			// Goes to dal directly instead of the virtual GetList(string), so an override of that
			// overload is not used here.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopProduct> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ShopProduct> GetModelList(int top,string fileNames,string strWhere,string orderBy)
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
		public virtual List<BraveRel.Model.ShopProduct> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopProduct> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ShopProduct> modelList = new List<BraveRel.Model.ShopProduct>();
			// An empty table returns an empty list.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ShopProduct model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ShopProduct();
					// DBNull becomes "" under ToString, so the empty check leaves the field at its
					// default. Non-numeric text would make long.Parse throw and stop the mapping
					// of every row.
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
						model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["ProductId"].ToString()!="")
					{
						// ShopId, ManufacturersId and ProductId are only copied; nothing here
						// checks that they refer to existing rows.
						model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// The cell is parsed back from text with DateTime.Parse, which uses the
						// current culture.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Release is true for "1" or "true" in any casing and false for any other
						// non-empty text such as "0"; it is left at its default when the cell is
						// empty.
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
			// Uses the virtual GetList(string), unlike GetModelList(), so an override of
			// GetList(string) affects this method.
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
        public virtual PageData<BraveRel.Model.ShopProduct> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pd = new PageData<BraveRel.Model.ShopProduct>();
            var count = 0;
            // count is filled through the out parameter, separately from the rows returned in dt.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            var list = DataTableToList(dt);
            foreach (var item in list)
            {
                pd.Items.Add(item);
            }
            // Set from the out count rather than from list.Count, so it may exceed the number of
            // Items on this page.
            pd.RecordCount = count;
            return pd;
        }
		#endregion  BasicMethod
	}
}
