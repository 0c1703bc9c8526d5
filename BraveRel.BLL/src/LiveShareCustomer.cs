/*
 * Forwards storage calls for LiveShareCustomer records to the dal field and maps the DataTables it
 * returns onto models. A record has no single Id here. Exists and Save identify it by LiveId,
 * ShareUserId, CustomerId and Type, while Delete and GetModel take only the first three. Save asks
 * Exists, passing its transaction, and then calls Update or Add; list reads and GetPageData
 * convert rows through DataTableToList. All public methods are virtual, so an override of Exists,
 * Update or Add also changes what Save does.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// LiveShareCustomer
	/// </summary>
	public class LiveShareCustomer
	{
		/// <summary>
		/// One DAL instance is shared by every method; the dbName constructor replaces the one this
		/// initializer builds.
		/// </summary>
		private readonly BraveRel.DAL.LiveShareCustomer dal=new BraveRel.DAL.LiveShareCustomer();
        public LiveShareCustomer()
        { }
        public LiveShareCustomer(string dbName)
        {
            dal = new BraveRel.DAL.LiveShareCustomer(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long LiveId,Guid ShareUserId,Guid CustomerId,int Type, SqlTransaction tran = null)
		{
			// All four values and the optional tran go to the DAL as given, so two records that
			// differ only in Type count as different here.
			return dal.Exists(LiveId,ShareUserId,CustomerId,Type, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

		/// <summary>
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.LiveShareCustomer model)
		{
            // A null transaction means each of the later calls runs on its own.
            return Save(model, null);
		}

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveShareCustomer model, SqlTransaction tran)
        {
            // The same four values decide between update and insert. The existence check is given
            // tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.LiveId, model.ShareUserId, model.CustomerId, model.Type, tran))
            {
                // For example, LiveId 4 with the same two Guids and Type 1 already stored gives
                // Update(model, tran). The same values with Type 2 and no such row give Add(model,
                // tran).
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
		public virtual bool Add(BraveRel.Model.LiveShareCustomer model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveShareCustomer model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveShareCustomer model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveShareCustomer model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the DAL as raw text; the caller writes the assignments and
            // the filter.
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
		public virtual bool Delete(long LiveId,Guid ShareUserId,Guid CustomerId)
		{
			
			// Takes three key values, without Type; how rows that share these three values but
			// differ in Type are handled is left to the DAL.
			return dal.Delete(LiveId,ShareUserId,CustomerId);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long LiveId, Guid ShareUserId, Guid CustomerId, SqlTransaction tran)
        {

            return dal.Delete(LiveId, ShareUserId, CustomerId, tran);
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
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Passes the DAL's int back unchanged, unlike the bool from Delete.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LiveShareCustomer GetModel(long LiveId,Guid ShareUserId,Guid CustomerId)
		{
			
			// Like Delete, this lookup takes no Type argument.
			return dal.GetModel(LiveId,ShareUserId,CustomerId);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LiveShareCustomer GetModel(string strWhere)
        {
            // Keeps the first model converted from the matching rows; no order is given, so the
            // DAL query decides which row that is.
            List<BraveRel.Model.LiveShareCustomer> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                // No matching row gives null.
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
            return dal.GetList(top,fileNames, strWhere,orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveShareCustomer> GetModelList()
		{
			// Forwards an empty filter string, as GetAllList does.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveShareCustomer> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveShareCustomer> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得分页列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveShareCustomer> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere , orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 把 DataTable中数据转成List
		/// </summary>
		public virtual List<BraveRel.Model.LiveShareCustomer> DataTableToList(DataTable dt)
		{
            // Begins empty, so zero rows give an empty list; a null dt throws at dt.Rows.
            List<BraveRel.Model.LiveShareCustomer> modelList = new List<BraveRel.Model.LiveShareCustomer>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LiveShareCustomer model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LiveShareCustomer();
					// DBNull cells read as "" through ToString, so those fields keep their
					// defaults. Each column named here must exist in dt, or the indexer throws.
					if(dt.Rows[n]["LiveId"].ToString()!="")
					{
						model.LiveId=long.Parse(dt.Rows[n]["LiveId"].ToString());
					}
					if(dt.Rows[n]["ShareUserId"].ToString()!="")
					{
						// Guid.Parse throws FormatException for text that is not a Guid, which
						// ends the whole conversion.
						model.ShareUserId=Guid.Parse(dt.Rows[n]["ShareUserId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// CreateTime is turned into text and parsed back, both in the current
						// culture.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
			// Same rows as GetList with an empty filter, returned as a DataTable.
			return GetList("");
		}

		/// <summary>
		/// 分页查询获得列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// The DAL sets Counts, and it is returned untouched.
			return dal.GetList(strWhere , orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页查询获得列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页查询获得列表
        /// </summary>
        public virtual PageData<BraveRel.Model.LiveShareCustomer> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.LiveShareCustomer>();
            var counts = 0;
            // The out argument replaces counts' starting 0.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.LiveShareCustomer> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.LiveShareCustomer live in modelList)
            {
                // A new PageData must already hold a non-null Items. RecordCount is the DAL total,
                // so it may exceed the items on this page: for example, 20 items out of 45.
                pageData.Items.Add(live);
            }
            pageData.RecordCount = counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
