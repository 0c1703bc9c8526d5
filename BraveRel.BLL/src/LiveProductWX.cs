/*
 * Forwards storage calls for LiveProductWX records to the dal field and turns the DataTables it
 * returns into LiveProductWX models. Save is the only method that combines calls: it asks Exists,
 * passing its transaction, and then calls Update or Add. Reads that return models go through
 * DataTableToList, and GetPageData wraps one page of them together with the total count from the
 * DAL. Every public method is virtual, so a subclass can replace any step, including the ones Save
 * calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// LiveProductWX
	/// </summary>
	public class LiveProductWX
	{
		/// <summary>
		/// All methods share this one instance. It is built with the DAL's parameterless
		/// constructor and replaced by the dbName constructor.
		/// </summary>
		private readonly BraveRel.DAL.LiveProductWX dal=new BraveRel.DAL.LiveProductWX();
        public LiveProductWX()
        { }
        public LiveProductWX(string dbName)
        {
            dal = new BraveRel.DAL.LiveProductWX(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The optional tran lets Save run this check inside its transaction; callers outside a
			// transaction can omit it.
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
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.LiveProductWX model)
		{
            // Saves with a null transaction, so Exists, Update and Add all run without one.
            return Save(model, null);
		}

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveProductWX model, SqlTransaction tran)
        {
            // Upsert by Id: a row with this Id is updated, any other Id is inserted. The existence
            // check is given tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                // For example, Id 12 found gives Update(model, tran), and Id 13 not found gives
                // Add(model, tran); Save returns that call's bool.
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
		public virtual bool Add(BraveRel.Model.LiveProductWX model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveProductWX model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveProductWX model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveProductWX model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings go to the DAL unchanged: setAttSql holds the assignments and where
            // holds the filter.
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
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int, not a bool like Delete.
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
		public virtual BraveRel.Model.LiveProductWX GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LiveProductWX GetModel(string strWhere)
        {
            // Keeps only the first model built from the filtered rows; no ordering is given, so
            // the DAL query decides which row is first.
            List<BraveRel.Model.LiveProductWX> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                // An empty result gives null, not an exception.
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
		public virtual List<BraveRel.Model.LiveProductWX> GetModelList()
		{
			// An empty filter string is forwarded unchanged.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveProductWX> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveProductWX> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得分页列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveProductWX> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere , orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 把 DataTable中数据转成List
		/// </summary>
		public virtual List<BraveRel.Model.LiveProductWX> DataTableToList(DataTable dt)
		{
            // Starts empty, so a table with no rows yields an empty list; dt must not be null.
            List<BraveRel.Model.LiveProductWX> modelList = new List<BraveRel.Model.LiveProductWX>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LiveProductWX model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LiveProductWX();
					// ToString on a DBNull cell gives "", so null columns are skipped and the
					// model keeps its defaults. Each column named below must be present in dt, or
					// the indexer throws.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ProductId"].ToString()!="")
					{
						model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if(dt.Rows[n]["GoodsId"].ToString()!="")
					{
						// GoodsId, AuditId and AuditState are read with int.Parse, which throws on
						// text that is not a number or lies outside the int range; the throw ends
						// the whole conversion.
						model.GoodsId=int.Parse(dt.Rows[n]["GoodsId"].ToString());
					}
					if(dt.Rows[n]["AuditId"].ToString()!="")
					{
						model.AuditId=int.Parse(dt.Rows[n]["AuditId"].ToString());
					}
					if(dt.Rows[n]["AuditState"].ToString()!="")
					{
						model.AuditState=int.Parse(dt.Rows[n]["AuditState"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Release is true for "1" or any casing of "true"; any other non-empty
						// text, such as "0" or "False", sets false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
                            model.Release = true;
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
			// Same rows as GetList(""), left as a DataTable.
			return GetList("");
		}

		/// <summary>
		/// 分页查询获得列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// The DAL fills Counts, which is passed back unchanged.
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
        public virtual PageData<BraveRel.Model.LiveProductWX> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.LiveProductWX>();
            var counts = 0;
            // The out argument overwrites counts' starting 0.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.LiveProductWX> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.LiveProductWX live in modelList)
            {
                // A new PageData must already hold a non-null Items. RecordCount holds the DAL's
                // total, which can exceed Items.Count: for example, 10 items shown out of 57.
                pageData.Items.Add(live);
            }
            pageData.RecordCount = counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
