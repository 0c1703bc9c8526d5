/*
 * Passes records of customers taking part in a live session between callers and one data access
 * object in dal. Writes and lookups forward to the DAL. Save runs an existence check and then an
 * update or insert, using one optional transaction for both. Reads return a DataTable or go
 * through DataTableToList. That method maps each row onto a LiveCustomer with a bool online flag,
 * two int counters, a GUID and two timestamps. GetModel(string) and GetPageData are built on the
 * converted list, and every member is virtual.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.CSharp; 
using System.Data.SqlClient;   
namespace BraveRel.BLL
{
	/// <summary>
	/// 参加直播的用户
	/// </summary>
	public class LiveCustomer
	{
		/// <summary>
		/// Serves the parameterless constructor; the dbName constructor replaces it, which readonly
		/// allows only during construction.
		/// </summary>
		private readonly BraveRel.DAL.LiveCustomer dal=new BraveRel.DAL.LiveCustomer();
		public LiveCustomer()
		{}
        public LiveCustomer(string dbName)
        {
            dal = new BraveRel.DAL.LiveCustomer(dbName);
        }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The optional tran lets Save run this check inside the transaction that its update or
			// insert will use.
			return dal.Exists(Id, tran);
		}	
        /// <summary>
        /// 根据条件判断是否存在该数据
        /// </summary>
        /// <param name="where">条件，注意不要加 WHERE</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
		/// <summary>
		/// 保存记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.LiveCustomer model)
		{
            // Forwards with a null transaction, so the tran overloads handle every save.
            return Save(model, null);
		}

        /// <summary>
        /// 保存记录（事务专用）
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveCustomer model, SqlTransaction tran)
        {
            // With model.Id = 3 already present, Update(model, tran) runs; otherwise Add(model,
            // tran) inserts. The bool from whichever ran is returned.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveCustomer model)
		{
			return dal.Add(model);
		}
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveCustomer model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveCustomer model)
		{
			return dal.Update(model);
		}
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveCustomer model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are SQL text forwarded without changes.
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
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is forwarded as one string.
			return dal.DeleteList(ids );
		}
        /// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			return dal.DeleteList(ids ,tran);
		}
        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // The DAL's int result is returned as is.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LiveCustomer GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LiveCustomer GetModel(string strWhere)
        {
            // Returns the first model converted for the condition, or null when nothing matches.
            List<BraveRel.Model.LiveCustomer> models = this.GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// 为了兼容老系统
        /// </summary>
        /// <param name="strWhere">条件，注意不要加 WHERE</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// 为了兼容老系统
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LiveCustomer> GetModelList()
		{
			// Uses the same empty condition as GetAllList, then converts to models.
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LiveCustomer> GetModelList(string strWhere)
		{
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveCustomer> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must cover every column DataTableToList reads, from Id through CreateTime.
            // The DataRow indexer throws ArgumentException for a name the table lacks.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.LiveCustomer> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL through out and returned untouched.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveCustomer> DataTableToList(DataTable dt)
		{
			// A table with no rows gives an empty list, not null.
			List<BraveRel.Model.LiveCustomer> modelList = new List<BraveRel.Model.LiveCustomer>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LiveCustomer model;
                for (int n = 0; n < rowsCount; n++)
				{
				    model = new BraveRel.Model.LiveCustomer();
					// A NULL column's DBNull.ToString() is empty, so its property keeps the
					// model's default. Malformed text makes the parse throw FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["LiveId"].ToString()!="")
					{
						model.LiveId= long.Parse(dt.Rows[n]["LiveId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["IsOnLine"].ToString()!="")
					{
						// A value of "1", or "true" in any letter case, gives true; any other
						// non-empty text gives false. A bit column read as True yields the text
						// "True", which lowercases to "true", so it becomes true; a 0 gives "0" or
						// "False" and becomes false. A NULL leaves the model's default.
						if (dt.Rows[n]["IsOnLine"].ToString() == "1" || dt.Rows[n]["IsOnLine"].ToString().ToLower() == "true")
						{
							model.IsOnLine = true;
						}
						else
						{
							model.IsOnLine = false;
						}
					}
					if(dt.Rows[n]["FabulousNumber"].ToString()!="")
					{
						// int.Parse throws OverflowException for values beyond int.MaxValue, so
						// counts larger than 2147483647 cannot be loaded.
						model.FabulousNumber= int.Parse(dt.Rows[n]["FabulousNumber"].ToString());
					}
					if(dt.Rows[n]["LastBeginTime"].ToString()!="")
					{
						// DateTime.Parse reads the text in the current culture's format.
						model.LastBeginTime= DateTime.Parse(dt.Rows[n]["LastBeginTime"].ToString());
					}
					if(dt.Rows[n]["WatchLengthTime"].ToString()!="")
					{
						// Same int range rule as FabulousNumber.
						model.WatchLengthTime= int.Parse(dt.Rows[n]["WatchLengthTime"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						model.CreateTime= DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
						// A model is added for every row, whatever columns were NULL.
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
           // Calls the virtual GetList, so overrides apply.
           return this.GetList("");
        }
        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The paging values are not checked here.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LiveCustomer> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LiveCustomer> pageData = new BraveRel.Model.PageData<BraveRel.Model.LiveCustomer>();

            int Counts = 0;
            // Goes through this.GetList so overrides apply; the out argument overwrites the
            // initial 0.
            DataTable DT = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.LiveCustomer> list = this.DataTableToList(DT);
            foreach (BraveRel.Model.LiveCustomer model in list)
            {
                // Relies on PageData having created Items, since models are added to it directly.
                pageData.Items.Add(model);
            }

            // RecordCount takes the DAL's Counts, not list.Count.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
