/*
 * Reads and writes purchase-order rows by passing each call to one data-layer object, which is
 * chosen when the instance is built and can be tied to a named database. Most operations come in
 * two forms, one without and one with a SqlTransaction. Save decides between insert and update by
 * first checking whether the long Id exists. Typed reads all go through DataTableToList, which
 * turns DataTable rows into models. Paged reads report a total through an out parameter, and
 * GetPageData copies that total into the PageData it returns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 采购订单操作
	/// </summary>
	public class PurchaseOrders
	{
		/// <summary>
		/// Set once in a constructor and readonly after that, so every call on this instance goes
		/// to the same data-layer object and, after the dbName constructor, to the same database
		/// name.
		/// </summary>
		private readonly BraveRel.DAL.PurchaseOrders dal;
        /// <summary>
        /// BLL
        /// </summary>
		public PurchaseOrders()
        {
            this.dal = new BraveRel.DAL.PurchaseOrders();
        }
        /// <summary>
        /// BLL
        /// </summary>
        /// <param name="dbName">数据库名</param>
        public PurchaseOrders(string dbName)
        {
            // dbName is passed to the data layer as given; this class never reads it.
            this.dal = new BraveRel.DAL.PurchaseOrders(dbName);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id">编号</param>
        /// <returns>是否存在</returns>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so callers outside a transaction can pass only the Id.
			return dal.Exists(Id, tran);
		}

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>是否存在</returns>
        public virtual bool Exists(string where)
        {
            // The condition-based check has no transaction overload, unlike the Id-based one
            // above.
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>是否成功</returns>
        public virtual bool Save(BraveRel.Model.PurchaseOrders model)
        {
            // Passing null sends the one-argument Save down the same Exists-then-write path that
            // the transactional overload uses.
            return Save(model, null);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">模型</param>
        /// <param name="tran">事务</param>
        /// <returns>是否成功</returns>
        public virtual bool Save(BraveRel.Model.PurchaseOrders model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. An Id with a stored row is overwritten, and any other Id is inserted.
            if (Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PurchaseOrders model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.PurchaseOrders model, SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PurchaseOrders model)
		{
            return dal.Update(model);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PurchaseOrders model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where go to the data layer exactly as given; nothing here checks or
			// rewrites them.
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql,where,tran);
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
            return dal.Delete(Id,tran);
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
		/// 根据条件，删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int as it is, unlike the bool results of Delete and
            // DeleteList.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PurchaseOrders GetModel(long Id)
		{
			// Goes straight to the data layer and does not use DataTableToList.
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PurchaseOrders GetModel(string strWhere)
		{
			// Loads every matching row and keeps only the first, so the row returned depends on
			// the order the data layer gives back; when nothing matches, the result is null rather
			// than an exception.
			List<BraveRel.Model.PurchaseOrders> modelList = this.GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}else{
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere,orderBy);
		}

		public virtual List<BraveRel.Model.PurchaseOrders> GetModelList()
		{
			// Calls dal.GetList directly, not this.GetList, so a subclass override of GetList is
			// skipped here, while GetAllList does go through the override.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		public virtual List<BraveRel.Model.PurchaseOrders> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		public virtual List<BraveRel.Model.PurchaseOrders> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// DataTableToList reads each mapped column by name, so the columns that fileNames
			// selects must include all of them; DataRow's string indexer throws when a column is
			// missing.
			DataTable dt = dal.GetList(top, fileNames, strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.PurchaseOrders> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
            // Counts is set by the data layer, not taken from dt.Rows.Count.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 将DataTable转成列表数据
		/// </summary>
		public virtual List<BraveRel.Model.PurchaseOrders> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.PurchaseOrders> modelList = new List<BraveRel.Model.PurchaseOrders>();
			// dt must not be null. An empty table skips the loop and returns an empty list, never
			// null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.PurchaseOrders model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.PurchaseOrders();
					// Every column is read through ToString, which turns DBNull into an empty
					// string. Empty values are skipped, so the property keeps the value the
					// model's constructor gave it. Non-empty text that does not parse throws
					// FormatException.
					if(dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["OrderState"].ToString() != "")
					{
						model.OrderState = int.Parse(dt.Rows[n]["OrderState"].ToString());
					}
					if(dt.Rows[n]["DeliveryDate"].ToString() != "")
					{
						// DateTime.Parse uses the current culture, so the column's text must be
						// readable in that culture.
						model.DeliveryDate = DateTime.Parse(dt.Rows[n]["DeliveryDate"].ToString());
					}
					// Text columns are copied without the empty check, so a database null becomes
					// "" rather than null.
					model.Creater= dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString() != "")
					{
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Modifier= dt.Rows[n]["Modifier"].ToString();
					if(dt.Rows[n]["ModifierDate"].ToString() != "")
					{
						model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// Guid.Parse accepts the standard forms, with or without hyphens and
						// braces, and throws on anything else.
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["SupplierId"].ToString() != "")
					{
						model.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
					}
					model.PONo= dt.Rows[n]["PONo"].ToString();
					if(dt.Rows[n]["PODate"].ToString() != "")
					{
						model.PODate = DateTime.Parse(dt.Rows[n]["PODate"].ToString());
					}
					model.Buyer= dt.Rows[n]["Buyer"].ToString();
					if(dt.Rows[n]["Release"].ToString() != "")
					{
						// Only "1" or "true" in any casing counts as true. For example, "True" is
						// lowercased to "true" and gives true, while "0", "False" or "yes" all
						// give false. An empty value leaves Release unchanged.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					model.Remark= dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["CreaterId"].ToString() != "")
					{
						model.CreaterId = Guid.Parse(dt.Rows[n]["CreaterId"].ToString());
					}

					modelList.Add(model);
				}
			}
			return modelList;
		}

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public virtual DataTable GetAllList()
		{
            // Goes through the virtual GetList with an empty condition, so a subclass override
            // applies here.
            return GetList("");
		}
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总行数</param>
        /// <returns>数据行的列表</returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        /// <param name="fldName">字段名</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总行数</param>
        /// <returns>数据行的列表</returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The result stays a raw DataTable and is never mapped, so fldName need not select
            // every model column.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得查询分页数据(对象)
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <returns>数据行的列表</returns>
        public virtual PageData<BraveRel.Model.PurchaseOrders> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.PurchaseOrders> pageData = new PageData<BraveRel.Model.PurchaseOrders>();
            int Counts = 0;
            // Calls this.GetList and this.DataTableToList, so subclass overrides of either one
            // shape the page.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var lst = this.DataTableToList(dt);
            foreach (var v in lst)
            {
                pageData.Items.Add(v);
            }
            // RecordCount takes the data layer's count, not lst.Count, so it can be larger than
            // the number of items on this page.
            pageData.RecordCount = Counts;
            return pageData;
        }
    }
}
