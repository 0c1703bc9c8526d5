/*
 * Gives the business layer access to rows keyed by a long Id that link a manufacturer Guid, a WId,
 * a product and a level with a discount ratio, an order price and a release flag. All work is
 * delegated to one DAL object built in the constructor, with optional SqlTransaction overloads for
 * existence checks and writes. DataTableToList rebuilds models from query results, skipping NULL
 * columns and treating "1" or any casing of "true" as a true flag. Save picks Update or Add after
 * Exists, and GetPageData pairs the paged GetList with DataTableToList. Every member is virtual,
 * so overriding a step alters the methods built on it.
 */
using System;
using System.Data;
using System.Data.SqlClient;   
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// Product_level_wholehouse_mid
	/// </summary>
	public class Product_level_wholehouse_mid
	{
		/// <summary>
		/// Readonly and set in a constructor. All methods on the instance share this one DAL
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.Product_level_wholehouse_mid dal;
        public Product_level_wholehouse_mid()
		{
            dal = new BraveRel.DAL.Product_level_wholehouse_mid();
        }
        /// <summary>
        /// dbcon
        /// </summary>
        public Product_level_wholehouse_mid(string dbName)
        {
            // dbName is passed to the DAL constructor unchanged.
            dal = new BraveRel.DAL.Product_level_wholehouse_mid(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is optional and defaults to null. Save supplies its own tran so the check
			// matches the later write.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The condition goes to the DAL exactly as the caller wrote it.
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(Model.Product_level_wholehouse_mid model)
		{
            // Uses a null transaction, so the existence check and the insert or update run as
            // separate calls.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(Model.Product_level_wholehouse_mid model, SqlTransaction tran)
        {
            // An existing Id leads to an update, and any other Id to an insert. The existence check
            // is given tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Save reaches Add and Update through their virtual tran overloads, so overriding
                // either also redirects Save.
                return Add(model, tran);
            }
        }

		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.Product_level_wholehouse_mid model)
		{
			return dal.Add(model);
		}
		/// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.Product_level_wholehouse_mid model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.Product_level_wholehouse_mid model)
		{
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.Product_level_wholehouse_mid model, SqlTransaction tran)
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
            // setAttSql and where are forwarded as raw text.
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
            // ids is one string, forwarded without splitting.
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
            // Returns the DAL's int result, not a bool.
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual Model.Product_level_wholehouse_mid GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 根据条件，得到一个对象实体
        /// </summary>
        public virtual Model.Product_level_wholehouse_mid GetModel(string strWhere)
        {
            // Materialises every match through the virtual GetModelList(string) and returns only
            // the first, or null when the list is empty.
            List<BraveRel.Model.Product_level_wholehouse_mid> list = GetModelList(strWhere);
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
        public virtual List<Model.Product_level_wholehouse_mid> GetModelList()
		{
			// Goes to the DAL directly, so an override of GetList(string) is not used here.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<Model.Product_level_wholehouse_mid> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<Model.Product_level_wholehouse_mid> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
            // DataTableToList looks up every column it reads by name. A fileNames list that leaves
            // one out causes DataRow indexing to throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
		}
        public virtual List<Model.Product_level_wholehouse_mid> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL and returned unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 从DataTable中获得数据实体。
		/// </summary>
        public virtual List<Model.Product_level_wholehouse_mid> DataTableToList(DataTable dt)
		{
            List<Model.Product_level_wholehouse_mid> modelList = new List<Model.Product_level_wholehouse_mid>();
			// dt must be non-null, since Rows is read without a check.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				 BraveRel.Model.Product_level_wholehouse_mid model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.Product_level_wholehouse_mid();
					// A NULL column becomes an empty string through DBNull.ToString(), so it is
					// skipped and the property keeps its default.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// The manufacturer Guid is rebuilt from text. Malformed text throws
						// FormatException and no list is returned.
						model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["WId"].ToString() != "")
					{
						// WId is a long like ProductId and LevelId. Invalid or overflowing text
						// throws and abandons the whole conversion.
						model.WId = long.Parse(dt.Rows[n]["WId"].ToString());
					}
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["LevelId"].ToString() != "")
					{
						model.LevelId = long.Parse(dt.Rows[n]["LevelId"].ToString());
					}
					if (dt.Rows[n]["DiscountRatio"].ToString() != "")
					{
						// decimal.Parse and the stored value's ToString share the current culture,
						// so a ratio of 0.85 becomes "0.85" and parses back to 0.85.
						model.DiscountRatio = decimal.Parse(dt.Rows[n]["DiscountRatio"].ToString());
					}
					if (dt.Rows[n]["OrderPrice"].ToString() != "")
					{
						model.OrderPrice = decimal.Parse(dt.Rows[n]["OrderPrice"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						// Only "1" or a case-insensitive "true" sets true. "0", "False" or other
						// non-empty text sets false, and NULL leaves the default.
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
					// Rows are added in table order, so the list keeps the DAL's ordering.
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
			// Calls the virtual GetList(string), so a subclass override applies here.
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
            // Forwards fldName and the paging arguments, returning the raw DataTable.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Product_level_wholehouse_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.Product_level_wholehouse_mid> pData = new BraveRel.Model.PageData<BraveRel.Model.Product_level_wholehouse_mid>();

            int count = 0;
            // Uses this.GetList, so an override of the paged GetList changes GetPageData but not
            // the paged GetModelList, which calls the DAL directly.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.Product_level_wholehouse_mid> dataList = this.DataTableToList(dt);
            foreach (BraveRel.Model.Product_level_wholehouse_mid data in dataList)
            {
                // Each converted row is copied into Items in order.
                pData.Items.Add(data);
            }
            // RecordCount holds the DAL's out count, independent of how many rows Items contains.
            pData.RecordCount = count;
            return pData;
        }

		#endregion  BasicMethod
	}
}
