/*
 * Business-layer wrapper over one shop address table: each public method forwards to a
 * BraveRel.DAL.ShopAddress instance held in dal, and the list methods turn the DataTable it
 * returns into BraveRel.Model.ShopAddress objects through DataTableToList. Save picks between
 * Update and Add by first asking Exists about the model's Id. GetModel(string) and GetPageData
 * build on GetModelList and GetList, so both end in the same row conversion. Methods that take a
 * SqlTransaction hand it to the data layer unchanged, so callers can group several writes in one
 * transaction.
 */
using System;
using BraveRel.DAL;
using System.Data;
using System.Collections.Generic;
namespace BraveRel.BLL{
	/// <summary>
	/// 用户店铺地址表 业务逻辑类
	/// </summary>
	public class ShopAddress
	{
		/// <summary>
		/// Set only by the two constructors and never replaced, so every call on one instance goes
		/// to the same data-layer object.
		/// </summary>
		private readonly BraveRel.DAL.ShopAddress dal;
		/// <summary>
		/// 数据层实例化
		/// </summary>
		public ShopAddress()
		{
			dal=new BraveRel.DAL.ShopAddress();
		}
        /// <summary>
        /// 数据层实例化
        /// </summary>
        public ShopAddress(string dbName)
        {
            // dbName is passed through unchanged; the parameterless constructor leaves the choice
            // of database to the data layer.
            dal=new BraveRel.DAL.ShopAddress(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在Id
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran defaults to null, so a plain Exists(Id) call reaches the data layer with no
			// transaction.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在此条件数据
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}
		/// <summary>
		/// 存在更新不存在添加一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopAddress model)
		{
			// Calls the transaction overload with tran set to null, so Save ends in Add(model,
			// null) or Update(model, null), never in the single-argument Add or Update; overriding
			// only those leaves Save unchanged.
			return Save(model,null);
		}
		/// <summary>
		/// 存在更新不存在添加一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopAddress model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Upsert by Id. The existence check is given tran too, so it sees rows written earlier
			// in that transaction. Exists, Update and Add are virtual, so overriding any of them
			// changes what Save does.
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
		public virtual bool Add(BraveRel.Model.ShopAddress model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopAddress model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopAddress model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopAddress model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
                
        /// <summary>
        /// 根据条件更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the data layer as given, with no checks in this class.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 根据条件更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}

        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete and DeleteList, this returns the data layer's int rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShopAddress GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
		public virtual BraveRel.Model.ShopAddress GetModel(string strWhere)
		{
			// Goes through the virtual GetModelList(string), so every matching row is fetched and
			// converted before only the first is kept; with two matches, the one the data layer
			// listed first wins.
			List<Model.ShopAddress> ls = GetModelList(strWhere);
			if (ls.Count>0)
			{
				return ls[0];
			}
            // No match gives null rather than an empty model, so callers must check the result.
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
		public virtual List<BraveRel.Model.ShopAddress> GetModelList()
		{
			// Calls dal.GetList directly with an empty filter, not the virtual GetList(string), so
			// an override of GetList does not change this list.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopAddress> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ShopAddress> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopAddress> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
		/// 将对象转换为实体
		/// </summary>
		public virtual List<BraveRel.Model.ShopAddress> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ShopAddress> modelList = new List<BraveRel.Model.ShopAddress>();
            // A null table gives an empty list instead of an exception, so the list methods never
            // return null and GetModel can test Count directly.
            if (dt == null)
            {
                return modelList;
            }
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ShopAddress model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ShopAddress();
					// A database null becomes an empty string through ToString, so this test
					// leaves Id at its default for such a cell; non-empty text that is not a whole
					// number makes long.Parse throw FormatException.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse throws on non-empty text that is not a GUID.
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Text columns are copied with no empty check, so a database null becomes an
					// empty string, not null; Longitude and Latitude stay text.
					model.ShopName= dt.Rows[n]["ShopName"].ToString();
					model.Address= dt.Rows[n]["Address"].ToString();
					model.Longitude= dt.Rows[n]["Longitude"].ToString();
					model.Latitude= dt.Rows[n]["Latitude"].ToString();
					model.Description= dt.Rows[n]["Description"].ToString();
					if (dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// Rows are added in table order, so list position matches the row order of dt.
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
			// Goes through the virtual GetList(string) with an empty filter, unlike
			// GetModelList(), which calls the data layer directly.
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
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        #endregion

        /// <summary>
        /// 分页获取分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ShopAddress> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ShopAddress> page = new BraveRel.Model.PageData<BraveRel.Model.ShopAddress>();
            int Counts;
            // Uses the virtual GetList and DataTableToList, so overriding either changes what the
            // page holds.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var list = DataTableToList(dt);
            foreach (var item in list)
            {
                page.Items.Add(item);
            }
            // RecordCount comes from the Counts out value the data layer wrote, not from
            // Items.Count.
            page.RecordCount = Counts;
            return page;
        }
	}
}
