/*
 * Gives business code access to ChangeOrderExpand records keyed by a long OrderId. Each operation
 * is forwarded to one DAL.ChangeOrderExpand, created in the constructor, and most writes have an
 * overload that takes a SqlTransaction so callers can group them. Save chooses update or insert
 * through the class's own virtual methods. Reads either return the DAL's DataTable as is or pass
 * it through DataTableToList, which maps each row into a Model.ChangeOrderExpand. GetModel(string)
 * and GetPageData are built on that mapping.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	/// ChangeOrderExpand
	/// </summary>
	public class ChangeOrderExpand
	{
		/// <summary>
		/// Set once in a constructor and used by every method. Being readonly, it keeps the
		/// database target chosen at construction for the life of the instance.
		/// </summary>
		private readonly BraveRel.DAL.ChangeOrderExpand dal;
		public ChangeOrderExpand()
		{
            // Uses the DAL's parameterless constructor, so the connection is whatever that DAL
            // picks by default.
            dal = new BraveRel.DAL.ChangeOrderExpand();
		}

        public ChangeOrderExpand(string dbName)
        {
            // dbName is only handed on to the DAL; this class never reads it itself.
            dal = new BraveRel.DAL.ChangeOrderExpand(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long OrderId, SqlTransaction tran = null)
		{
			// tran defaults to null, so a one-argument call checks outside any transaction.
			return dal.Exists(OrderId, tran);
		}

       /// <summary>
       /// 是否存在该记录
       /// </summary>
       /// <param name="where"></param>
       /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // The where text goes to the DAL unchanged; this layer adds nothing to it.
            return dal.Exists(where);
        }


        public virtual bool Save(BraveRel.Model.ChangeOrderExpand model)
        {
            // Passes a null transaction, so both the existence check and the write run without
            // one.
            return Save(model, null);
        }

        public virtual bool Save(BraveRel.Model.ChangeOrderExpand model, SqlTransaction tran)
        {
            // Chooses Update or Add by OrderId. The existence check goes through Exists(long),
            // which is given tran as the write is. Every method here is virtual, so an override of
            // Exists, Update or Add changes what Save does.
            if (Exists(model.OrderId, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ChangeOrderExpand model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ChangeOrderExpand model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ChangeOrderExpand model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ChangeOrderExpand model,SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the DAL unchanged, so which rows and columns change is
            // decided there.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long OrderId)
		{
			
			return dal.Delete(OrderId);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long OrderId, SqlTransaction tran)
        {
            return dal.Delete(OrderId, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
		{
			// ids is a single string passed on untouched; its expected format is set by the DAL.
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
        /// 根据条件删除一条或多条数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete, this returns the DAL's int result rather than a bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除一条或多条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ChangeOrderExpand GetModel(long OrderId)
		{
			
			return dal.GetModel(OrderId);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ChangeOrderExpand GetModel(string strWhere)
		{
            // Goes through the virtual GetModelList(string), so every matching row is loaded and
            // mapped before the first is taken. Which row comes first depends on the order of the
            // DAL's table.
            System.Collections.Generic.List<BraveRel.Model.ChangeOrderExpand> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // No match gives null rather than an exception, so callers must check the result.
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
        /// 获得指定字段名
        /// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.ChangeOrderExpand> GetModelList()
		{
			// Calls dal.GetList directly with an empty filter instead of this.GetList, so an
			// override of GetList does not change this method, unlike GetAllList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.ChangeOrderExpand> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得指定字段名
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.ChangeOrderExpand> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.ChangeOrderExpand> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.ChangeOrderExpand> DataTableToList(DataTable dt)
		{
			// Returns an empty list, never null, when there are no rows. dt itself must not be
			// null, because dt.Rows is read without a check.
			System.Collections.Generic.List<BraveRel.Model.ChangeOrderExpand> modelList = new System.Collections.Generic.List<BraveRel.Model.ChangeOrderExpand>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ChangeOrderExpand model;
				// Every column named below is read by name, and the indexer throws
				// ArgumentException if it is missing. A table from GetList(top, fileNames, ...)
				// therefore maps only if it holds all of these columns.
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ChangeOrderExpand();
					// A database NULL arrives as DBNull, whose ToString is empty, so the property
					// keeps its default. Any other text must parse as a long or long.Parse throws.
					if(dt.Rows[n]["OrderId"].ToString()!="")
					{
						model.OrderId=long.Parse(dt.Rows[n]["OrderId"].ToString());
					}
					if(dt.Rows[n]["OrderCustomerId"].ToString()!="")
					{
						model.OrderCustomerId= Guid.Parse(dt.Rows[n]["OrderCustomerId"].ToString());
					}
					if(dt.Rows[n]["OrderReceiveAddressId"].ToString()!="")
					{
						model.OrderReceiveAddressId=long.Parse(dt.Rows[n]["OrderReceiveAddressId"].ToString());
					}
					// String columns are copied without a check, so a NULL becomes an empty string
					// rather than null.
					model.ShopId=dt.Rows[n]["ShopId"].ToString();
					model.ShopName=dt.Rows[n]["ShopName"].ToString();
					model.ShopAddress=dt.Rows[n]["ShopAddress"].ToString();
					model.ShopPrincipal=dt.Rows[n]["ShopPrincipal"].ToString();
					model.PrincipalPhone=dt.Rows[n]["PrincipalPhone"].ToString();
					model.ShopGuideId=dt.Rows[n]["ShopGuideId"].ToString();
					model.ShopGuideName=dt.Rows[n]["ShopGuideName"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// The date cell is turned into text and parsed back, so both steps use the
						// current culture's date format.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Creater=dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["UpdateTime"].ToString()!="")
					{
						model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
					}
					model.Modifier=dt.Rows[n]["Modifier"].ToString();

					modelList.Add(model);
				}
			}
			return modelList;
		}

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through this.GetList, so an override of GetList(string) also changes what this
            // returns.
            return GetList("");
        }
        /// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.ChangeOrderExpand> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ChangeOrderExpand> p = new PageData<BraveRel.Model.ChangeOrderExpand>();
            int Counts = 0;
            // Uses the class's own virtual GetList and DataTableToList, so overrides of either
            // change the page. The initial 0 in Counts is always replaced, because the out call
            // must assign it.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var lst = this.DataTableToList(dt);
            foreach (var item in lst)
            {
                p.Items.Add(item);
            }
            // RecordCount is taken from the DAL's Counts, separately from how many items were
            // copied into this page.
            p.RecordCount = Counts;
            return p;
        }
		#endregion  BasicMethod
	}
}
