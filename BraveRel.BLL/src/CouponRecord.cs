/*
 * Business-layer access to coupon history records. Every call is forwarded to one
 * BraveRel.DAL.CouponRecord held in dal. Read methods get a DataTable from the data layer and,
 * where a model is wanted, run it through DataTableToList to fill BraveRel.Model.CouponRecord
 * objects. Save first asks Exists whether the model's ID is present, then calls Update or Add with
 * the same optional transaction. GetPageData wraps the paged query, the conversion and the
 * reported total into a PageData. Transaction overloads only pass the SqlTransaction along, and
 * the caller keeps ownership of committing or rolling it back.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 优惠券历史记录表
	/// </summary>
	public class CouponRecord
	{
		/// <summary>
		/// This is set once in a constructor and never reassigned, because it is readonly. All
		/// persistence goes through it.
		/// </summary>
		private readonly BraveRel.DAL.CouponRecord dal;
        public CouponRecord()
		{
            dal = new BraveRel.DAL.CouponRecord();
		}
        public CouponRecord(string dbName)
		{
            // dbName is handed unchanged to the data-layer constructor. The parameterless
            // constructor calls the data layer's parameterless one.
            dal = new BraveRel.DAL.CouponRecord(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long ID, SqlTransaction tran = null)
		{
			return dal.Exists(ID, tran);
		}
        public virtual bool Exists(string where)
		{
            // The where text is forwarded as given, and nothing here checks it.
            return dal.Exists(where);
		}

		/// <summary>
		/// 保存实体信息
		/// </summary>
        public virtual bool Save(BraveRel.Model.CouponRecord model)
        {
            // A null transaction makes Save's Exists, Update and Add calls run without one.
            return this.Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.CouponRecord model, SqlTransaction tran)
		{
			// The ID decides the path: an existing ID is updated and a missing one is inserted.
			// Both the check and the write receive tran. Since the three methods are virtual,
			// overriding any of them changes how Save behaves.
			if (Exists(model.ID, tran))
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
        public virtual bool Add(BraveRel.Model.CouponRecord model)
		{
            return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.CouponRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.CouponRecord model)
		{
            return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.CouponRecord model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // Both fragments go to the data layer verbatim. This layer adds nothing to them.
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
 
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long ID)
		{
			return dal.Delete(ID);
		}

        public virtual bool Delete(long ID, SqlTransaction tran)
        {
            return dal.Delete(ID,tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual bool DeleteList(string ids)
		{
            return dal.DeleteList(ids);
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        public virtual int DeleteByWhere(string where)
        {
            // This returns the int reported by the data layer, while the ID-based deletes return
            // bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where , SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CouponRecord GetModel(long ID)
		{
            return dal.GetModel(ID);
		}
        public virtual BraveRel.Model.CouponRecord GetModel(string strWhere)
        {
            // All matching rows are converted and only the first is returned. With several matches
            // the result order decides which one is returned, and with none the method returns
            // null.
            List<BraveRel.Model.CouponRecord> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                return ls[0];
            }
            else
            {
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.CouponRecord> GetModelList()
		{
			// dal.GetList is called directly here, so an overridden GetList on this class is not
			// used. GetAllList, by contrast, goes through it.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.CouponRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(获取前N个满足条件的例子)
        /// </summary>
        public virtual List<BraveRel.Model.CouponRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.CouponRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the data layer untouched, and only the returned page is
            // converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 得到数据表转换成实体列表
		/// </summary>
        public virtual List<BraveRel.Model.CouponRecord> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.CouponRecord> modelList = new List<BraveRel.Model.CouponRecord>();
			// A table with no rows gives an empty list, not null. Passing a null table throws
			// NullReferenceException.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.CouponRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.CouponRecord();
					// DBNull.ToString gives an empty string, so null cells are skipped and the
					// property keeps its default. Malformed non-empty text makes the Parse call
					// throw. A missing column makes the indexer throw. Either way, no list is
					// returned.
					if(dt.Rows[n]["ID"].ToString()!="")
					{
						model.ID=long.Parse(dt.Rows[n]["ID"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["CouponId"].ToString()!="")
					{
						model.CouponId=long.Parse(dt.Rows[n]["CouponId"].ToString());
					}
					if(dt.Rows[n]["State"].ToString()!="")
					{
						// State is read as int. int.Parse throws OverflowException if the text is
						// outside the Int32 range.
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
					if(dt.Rows[n]["OrderId"].ToString()!="")
					{
						model.OrderId=long.Parse(dt.Rows[n]["OrderId"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// For DateTime columns the value makes a round trip through
						// current-culture text in the default format, which shows whole seconds.
						// Any fraction of a second is therefore not kept.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["UseTime"].ToString()!="")
					{
						// UseTime follows the same rule: a null cell leaves the model's UseTime at
						// its default value.
						model.UseTime=DateTime.Parse(dt.Rows[n]["UseTime"].ToString());
					}
					// Remark is copied without a check, so a null cell becomes an empty string
					// rather than null.
					model.Remark=dt.Rows[n]["Remark"].ToString();

					// Models are appended in row order, one per row.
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
			// This routes through this.GetList with an empty condition, so subclass overrides of
			// GetList apply.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // Paging arguments are passed through with no range checks here.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName travels with the paging arguments. The result stays a DataTable because the
            // chosen fields may not match the model.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.CouponRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CouponRecord> pageDate = new PageData<BraveRel.Model.CouponRecord>();
            // The out argument replaces this 0 with the count reported by the paged query.
            int Counts = 0;
            DataTable dt = GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            // Items receives the converted page in order. RecordCount is taken from Counts, not
            // from Items.Count, so it can differ from the number of items on the page.
            foreach (BraveRel.Model.CouponRecord model in DataTableToList(dt))
            {
                pageDate.Items.Add(model);
            }
            pageDate.RecordCount = Counts;
            return pageDate;
        }
		#endregion
	}
}
