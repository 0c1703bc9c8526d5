/*
 * Business-layer access to name/value entries tied to a shop, each carrying an order index and a
 * release flag. Calls go to a DAL object of the same name, and DataTable results are mapped to
 * models row by row in DataTableToList. Write methods come in pairs with and without a
 * SqlTransaction, which is forwarded unchanged so the caller controls commit and rollback. Save
 * checks by Id whether the row exists before choosing Add or Update, and the list, single-model
 * and paging reads all end in DataTableToList. Every member is virtual, letting a subclass replace
 * one step such as the row mapping.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL{
	/// <summary>
	/// ShopCustomData
	/// </summary>
	public class ShopCustomData
	{
		/// <summary>
		/// Created with each instance and never replaced; it is the only state the class holds.
		/// </summary>
		private readonly BraveRel.DAL.ShopCustomData dal=new BraveRel.DAL.ShopCustomData();
		public ShopCustomData()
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
		public virtual bool Save(BraveRel.Model.ShopCustomData model)
		{
			// Same as Save(model, tran) with tran null, which also matches the default tran of
			// Exists.
			return Save(model, null);;
		}

		/// <summary>
		/// 添加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopCustomData model, SqlTransaction tran)
		{
			// Decided by Id only. A stored Id means Update and any other means Add. The existence
			// check is the virtual Exists(long) and is given tran.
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
		public virtual bool Add(BraveRel.Model.ShopCustomData model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopCustomData model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopCustomData model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopCustomData model, SqlTransaction tran)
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
	    /// Removes one row by Id through the DAL and passes back its bool; the transaction overload
	    /// below does the same inside tran.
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
			// ids is handed to the DAL unchanged; this layer does no splitting or checking of the
			// list.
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
		public virtual BraveRel.Model.ShopCustomData GetModel(long Id)
		{
			return dal.GetModel( Id);
		}

		/// <summary>
		/// 返回满足条件的第一个实体类
		/// </summary>
		public virtual BraveRel.Model.ShopCustomData GetModel(string strWhere)
		{
			// Reads and maps every matching row, then keeps the first; an empty result gives null.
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
		public virtual List<BraveRel.Model.ShopCustomData> GetModelList()
		{
			// Uses dal.GetList directly, so overriding GetList(string) in a subclass has no effect
			// on this list.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopCustomData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ShopCustomData> GetModelList(int top,string fileNames,string strWhere,string orderBy)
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
		public virtual List<BraveRel.Model.ShopCustomData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopCustomData> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ShopCustomData> modelList = new List<BraveRel.Model.ShopCustomData>();
			// With no rows the loop never runs and an empty list comes back.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ShopCustomData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ShopCustomData();
					// A DBNull cell reads as "" after ToString, so the numeric field keeps its
					// default. Non-empty text that is not a whole number in the range of long
					// makes long.Parse throw and aborts the whole mapping.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ShopId"].ToString()!="")
					{
						model.ShopId=long.Parse(dt.Rows[n]["ShopId"].ToString());
					}
					// Name and Value are copied as text, with a database NULL becoming "".
					model.Name=dt.Rows[n]["Name"].ToString();
					model.Value=dt.Rows[n]["Value"].ToString();
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						// OrderIndex must fit in an int. Text such as "3" gives 3, while an empty
						// cell leaves the model's default.
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Only "1" or "true" in any casing sets Release to true. "0", "false" or
						// other non-empty text sets false, and an empty cell leaves the default
						// untouched.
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
			// Calls the virtual GetList(string) rather than the DAL, so an override of that
			// overload is honoured here.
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
        public virtual PageData<BraveRel.Model.ShopCustomData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pd = new PageData<BraveRel.Model.ShopCustomData>();
            var count = 0;
            // The out parameter returns the DAL's total count alongside the rows in dt.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            var list = DataTableToList(dt);
            foreach (var item in list)
            {
                pd.Items.Add(item);
            }
            // Set from the out count, not from list.Count, so it can be larger than the number of
            // Items added above.
            pd.RecordCount = count;
            return pd;
        }
		#endregion  BasicMethod
	}
}
