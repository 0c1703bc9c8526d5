/*
 * Gives the business layer access to rows keyed by a long Id. Each row carries a manufacturer
 * Guid, product and level ids, order and release flags, an order price, order-count limits, two
 * price-name flags and a price-record Guid. Each operation forwards to a single DAL object chosen
 * at construction, and Save, Add, Update, Delete, DeleteList and DeleteByWhere also come in
 * overloads that take a transaction. Reads come back as DataTables, and DataTableToList turns them
 * into models, reading flags from "1" or any casing of "true". Save and GetPageData combine these
 * calls, and every member is virtual, so overriding one step also changes the combined methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;   
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// Product_level_mid_Wait
	/// </summary>
	public class Product_level_mid_Wait
	{
		/// <summary>
		/// Assigned only in a constructor. Every read and write on this instance goes through it.
		/// </summary>
		private readonly BraveRel.DAL.Product_level_mid_Wait dal;
        public Product_level_mid_Wait()
		{
            dal = new BraveRel.DAL.Product_level_mid_Wait();
        }
        /// <summary>
        /// dbcon
        /// </summary>
        public Product_level_mid_Wait(string dbName)
        {
            // dbName is handed to the DAL constructor without any checking here.
            dal = new BraveRel.DAL.Product_level_mid_Wait(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// With the default null tran, the check runs without a transaction. Save passes its
			// own tran so the check sees that transaction's writes.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The condition string reaches the DAL untouched, so its content is entirely the
			// caller's.
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(Model.Product_level_mid_Wait model)
		{
            // Forwards with a null transaction, so Exists and the following write are independent
            // DAL calls.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(Model.Product_level_mid_Wait model, SqlTransaction tran)
        {
            // Upsert keyed on Id: a stored Id is updated and any other Id is inserted. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Both branches call the virtual tran overloads, so a subclass overriding Add or
                // Update changes Save's behaviour too.
                return Add(model, tran);
            }
        }

		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.Product_level_mid_Wait model)
		{
			return dal.Add(model);
		}
		/// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.Product_level_mid_Wait model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.Product_level_mid_Wait model)
		{
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.Product_level_mid_Wait model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

		/// <summary>
		/// 更新部分数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return dal.Update(setAttSql, where);
		}
        /// <summary>
        /// 更新部分数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Both strings go to the DAL verbatim. Only its bool result comes back.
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
            // ids arrives as a single string and is forwarded without parsing.
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the DAL's int, unlike the bool-returning deletes.
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual Model.Product_level_mid_Wait GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 根据条件，得到一个对象实体
        /// </summary>
        public virtual Model.Product_level_mid_Wait GetModel(string strWhere)
        {
            // Fetches the whole matching list through the virtual GetModelList(string) and keeps
            // element 0, so with several matches the DAL's row order decides which one is
            // returned. No match gives null.
            List<BraveRel.Model.Product_level_mid_Wait> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<Model.Product_level_mid_Wait> GetModelList()
		{
			// Bypasses this.GetList by calling the DAL directly, so overriding GetList(string)
			// does not affect this overload.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<Model.Product_level_mid_Wait> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<Model.Product_level_mid_Wait> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
            // Each column that DataTableToList reads must be among fileNames, because a DataRow
            // lookup by an absent column name throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
		}
        public virtual List<Model.Product_level_mid_Wait> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL and is returned as is.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 从DataTable中获得数据实体。
		/// </summary>
        public virtual List<Model.Product_level_mid_Wait> DataTableToList(DataTable dt)
		{
            List<Model.Product_level_mid_Wait> modelList = new List<Model.Product_level_mid_Wait>();
			// dt is used without a null check, so a null table throws here.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				 BraveRel.Model.Product_level_mid_Wait model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.Product_level_mid_Wait();
					// DBNull.ToString() is an empty string, so NULL columns are skipped and keep
					// the model's default value.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// Guid columns are rebuilt from their text form. Malformed text throws
						// FormatException and abandons the whole list.
						model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["LevelId"].ToString() != "")
					{
						model.LevelId = long.Parse(dt.Rows[n]["LevelId"].ToString());
					}
					if (dt.Rows[n]["IsOrder"].ToString() != "")
					{
						// "1", "True" and "true" all give true because of the ToLower comparison.
						// Non-empty text such as "0", "False" or "yes" gives false, and an empty
						// or NULL column leaves the property untouched.
						if ((dt.Rows[n]["IsOrder"].ToString() == "1") || (dt.Rows[n]["IsOrder"].ToString().ToLower() == "true"))
						{
							model.IsOrder = true;
						}
						else
						{
							model.IsOrder = false;
						}
					}
					if (dt.Rows[n]["OrderPrice"].ToString() != "")
					{
						// decimal.Parse uses the current culture. A decimal value's ToString uses
						// the same culture, so a stored 12.50 comes back as 12.50.
						model.OrderPrice = decimal.Parse(dt.Rows[n]["OrderPrice"].ToString());
					}
					if (dt.Rows[n]["MinOrderCount"].ToString() != "")
					{
						// MinOrderCount and MaxOrderCount are copied independently. Nothing here
						// relates one to the other.
						model.MinOrderCount = decimal.Parse(dt.Rows[n]["MinOrderCount"].ToString());
					}
					if (dt.Rows[n]["MaxOrderCount"].ToString() != "")
					{
						model.MaxOrderCount = decimal.Parse(dt.Rows[n]["MaxOrderCount"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
					if (dt.Rows[n]["IsAllowPriceName"].ToString() != "")
					{
						// Same flag rule as IsOrder: only "1" or a case-insensitive "true" sets
						// true.
						if ((dt.Rows[n]["IsAllowPriceName"].ToString() == "1") || (dt.Rows[n]["IsAllowPriceName"].ToString().ToLower() == "true"))
						{
							model.IsAllowPriceName = true;
						}
						else
						{
							model.IsAllowPriceName = false;
						}
					}
					if (dt.Rows[n]["CustomAllowPriceName"].ToString() != "")
					{
						// Parsed by the same rule as the other flags, independently of
						// IsAllowPriceName.
						if ((dt.Rows[n]["CustomAllowPriceName"].ToString() == "1") || (dt.Rows[n]["CustomAllowPriceName"].ToString().ToLower() == "true"))
						{
							model.CustomAllowPriceName = true;
						}
						else
						{
							model.CustomAllowPriceName = false;
						}
					}
					if (dt.Rows[n]["ProductPriceRecordId"].ToString() != "")
					{
						// A second Guid column, parsed like ManufacturersId. A bad value here also
						// aborts the conversion.
						model.ProductPriceRecordId = new Guid(dt.Rows[n]["ProductPriceRecordId"].ToString());
					}

					// Models are added in row order, preserving the DAL's ordering.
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
			// Routed through the virtual GetList(string), so overriding that method also changes
			// this one.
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
            // fldName is forwarded with the paging arguments. This overload returns only the
            // DataTable, not models.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Product_level_mid_Wait> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.Product_level_mid_Wait> pData = new BraveRel.Model.PageData<BraveRel.Model.Product_level_mid_Wait>();

            int count = 0;
            // Calls the virtual paged GetList, so an override there reaches GetPageData. The paged
            // GetModelList overload still calls the DAL directly.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.Product_level_mid_Wait> dataList = this.DataTableToList(dt);
            foreach (BraveRel.Model.Product_level_mid_Wait data in dataList)
            {
                // Items receives every converted row in table order.
                pData.Items.Add(data);
            }
            // RecordCount is the DAL's out count, kept apart from the number of rows in Items.
            pData.RecordCount = count;
            return pData;
        }

		#endregion  BasicMethod
	}
}
