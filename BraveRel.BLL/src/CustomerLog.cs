/*
 * Gives the business layer access to customer operation log rows keyed by a long Id, handing each
 * database call to a BraveRel.DAL.customerLog held in dal. Save asks Exists about the model's Id
 * with the given transaction, then sends the model to Update or Add with that same transaction.
 * The list and paging methods fetch a DataTable from the data layer and convert it with
 * DataTableToList, which parses each row's column text into a BraveRel.Model.customerLog.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 客户操作记录表
	/// </summary>
	public class customerLog
	{
		/// <summary>
		/// Assigned once by whichever constructor runs; every data method goes through it.
		/// </summary>
		private readonly BraveRel.DAL.customerLog dal;
        public customerLog()
		{
            dal = new BraveRel.DAL.customerLog();
		}
        public customerLog(string dbName)
        {
            // dbName goes unchanged to the data-layer constructor.
            dal = new BraveRel.DAL.customerLog(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is optional. Save passes its own tran here, so the check and the write that
			// follows are given the same transaction object.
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
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.customerLog model)
		{
            // Forwards with a null transaction, so the check and the write both receive null for
            // tran.
            return Save(model, null);
		}
        /// <summary>
        ///带事务的，增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.customerLog model, SqlTransaction tran)
        {
            // Exists, Update and Add are virtual, so a subclass that overrides any of them changes
            // how Save chooses and writes.
            if (Exists(model.Id, tran))
            {
                //该记录已经存在，则更新该记录
                return Update(model, tran);
            }
            else
            {
                //该记录不存在，则增加一条该记录
                return Add(model, tran);
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.customerLog model)
		{
            // Inserts without checking Exists first.
            return dal.Add(model);
		}
        /// <summary>
        /// 带事务的，增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.customerLog model,SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.customerLog model)
		{
            return dal.Update(model);
		}
        /// <summary>
        /// 带事务的，更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(BraveRel.Model.customerLog model,SqlTransaction tran)
        {
            // Save calls this after Exists has found model.Id, using the same tran.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据 where
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The rows changed are chosen by the where text, not by a model Id.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 带事务的，更新一条数据 where
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
        }
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			// Calls the one-argument data-layer Delete, while the overload below passes tran.
			return dal.Delete(Id);
		}
        /// <summary>
        /// 带事务的，删除一条数据
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is passed as one string, and its expected format is set by the data layer.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 带事务的，批量删除数据
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件语句删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the int from the data layer instead of a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 带事务的，根据条件语句，删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.customerLog GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.customerLog GetModel(string strWhere)
        {
            // Converts every matching row before taking the first, and returns null when nothing
            // matches.
            List<BraveRel.Model.customerLog> ls = GetModelList(strWhere);
            if (ls.Count > 0)
                return ls[0];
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
		public virtual List<BraveRel.Model.customerLog> GetModelList()
		{
			// Same as GetModelList(string) with an empty condition string.
			DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.customerLog> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.customerLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据分页
        /// </summary>
        public virtual List<BraveRel.Model.customerLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer's out parameter sets Counts before conversion.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 根据DataTable返回实体列表
		/// </summary>
		public virtual List<BraveRel.Model.customerLog> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.customerLog> modelList = new List<BraveRel.Model.customerLog>();
			// dt is read immediately, so the table must not be null; a null dt throws
			// NullReferenceException here. A table with zero rows returns an empty list.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
			    BraveRel.Model.customerLog model;
				for (int n = 0; n < rowsCount; n++)
				{
				    // A new model for each row keeps one row's values from carrying into the next.
				    model = new BraveRel.Model.customerLog();
					// A database null reads as an empty string and leaves Id unset. Non-numeric
					// text, or a value beyond the long range, makes long.Parse throw and ends the
					// conversion.
					if(dt.Rows[n]["Id"].ToString() != "")
					{
					    model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					// Guid.Parse throws FormatException on text that is not a GUID, which aborts
					// the whole list.
					if(dt.Rows[n]["AffidataId"].ToString() != "")
					{
					    model.AffidataId = Guid.Parse(dt.Rows[n]["AffidataId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString() != "")
					{
					    model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// Text columns are copied with ToString(), so a null cell becomes an empty
					// string.
					model.behavior = dt.Rows[n]["behavior"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString() != "")
					{
					    // A DateTime cell goes to text and back through the current culture, and
					    // the default text form drops fractions of a second.
					    model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Creater = dt.Rows[n]["Creater"].ToString();
					model.Remark = dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["release"].ToString() != "")
					{
						// "1" or any casing of "true", such as a bit cell that reads "True", sets
						// release to true. Any other non-empty text, such as "0", sets false, and
						// an empty cell leaves release unset.
						if((dt.Rows[n]["release"].ToString()=="1")||(dt.Rows[n]["release"].ToString().ToLower()=="true"))
						{
						    model.release = true;
						}
						else
						{
						    model.release = false;
						}
					}
					// Rows are appended in table order.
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
			// Same as GetList(string) with an empty condition string.
			return GetList("");
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize,int pageIndex ,out int Counts)
		{
			// pageSize and pageIndex are passed through without checks.
			return dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
		}
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName picks the fields, and the table is returned without conversion.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.customerLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
            Model.PageData<BraveRel.Model.customerLog> pageData = new Model.PageData<BraveRel.Model.customerLog>();
            // The out call below always assigns counts, so this 0 never reaches RecordCount.
            int counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            // Models are appended to the page's existing Items collection in row order.
            foreach (BraveRel.Model.customerLog model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount comes from the paged query's out value, not from Items.Count.
            pageData.RecordCount = counts;
            return pageData;
		}

		#endregion  BasicMethod
	}
}
