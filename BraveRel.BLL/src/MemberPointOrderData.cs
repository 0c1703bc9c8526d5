/*
 * Business-layer wrapper over the same-named DAL class for point-order records, holding one DAL
 * instance in a field. Most members forward their arguments straight to that instance, with an
 * optional SqlTransaction so a caller can group several calls in one transaction. Save combines
 * Exists with either Update or Add. The list-returning members turn the DAL's DataTable into model
 * objects through DataTableToList, and GetModel(string) and GetPageData build on those. Every
 * public member is virtual, so a subclass override of Exists, Update, Add, GetList or
 * DataTableToList also changes the members here that reach them through this.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// MemberPointOrderData
	/// </summary>
	public class MemberPointOrderData
	{
		/// <summary>
		/// The initializer runs before either constructor body, so the string constructor first
		/// builds a default DAL and then replaces it. The readonly field still allows that
		/// assignment inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.MemberPointOrderData dal=new BraveRel.DAL.MemberPointOrderData();
	    public MemberPointOrderData()
		{ }
	    /// <summary>
	    /// dbName is handed to the DAL constructor unchanged, and the DAL decides what it selects.
	    /// </summary>
	    public MemberPointOrderData(string dbName)
        {
            dal = new BraveRel.DAL.MemberPointOrderData(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, which is also what Save(model) passes down when no
			// transaction is in use.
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
		/// 增加一条数据 如果存在则Update
		/// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointOrderData model)
		{
            // A null transaction flows on to Exists and to whichever of Update or Add runs, so
            // none of them is tied to a transaction.
            return this.Save(model, null);
		}
        /// <summary>
        /// 增加一条数据 如果存在则Update
        /// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointOrderData model, SqlTransaction tran)
        {
                // This is an upsert keyed on Id alone, and the check and the write share tran, so
                // a given transaction covers both. For example, Id 42 found gives Update(model,
                // tran), and not found gives Add(model, tran). The bool returned is whatever that
                // call returned.
                if (this.Exists(model.Id, tran))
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
		public virtual bool Add(BraveRel.Model.MemberPointOrderData model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MemberPointOrderData model, SqlTransaction tran)
        {
             return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointOrderData model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointOrderData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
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
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MemberPointOrderData GetModel(long Id)
		{
            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MemberPointOrderData GetModel(string strWhere)
        {
            // Every matching row is fetched and converted, but only the first is kept, so the
            // result depends on the row order the DAL returns. No match gives null rather than an
            // exception.
            List<BraveRel.Model.MemberPointOrderData> li = GetModelList(strWhere);
            if (li.Count > 0)
                return li[0];
            return null;
        }
        /// <summary>
        /// 列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 列表
        /// </summary>
        public virtual List<BraveRel.Model.MemberPointOrderData> GetModelList()
        {
            // The DAL is called directly with an empty condition, so a subclass override of
            // GetList(string) is bypassed here, unlike in GetAllList.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointOrderData> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointOrderData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every model column by name, and a DataRow indexer throws
            // ArgumentException for a missing column. For this overload to succeed, fileNames must
            // therefore select all of those columns.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointOrderData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL and handed back to the caller unchanged.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointOrderData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.MemberPointOrderData> modelList = new List<BraveRel.Model.MemberPointOrderData>();
			// An empty table skips the loop and yields an empty list, not null. A null table
			// throws NullReferenceException here.
			int rowsCount=dt.Rows.Count; 
			if(rowsCount>0)
			{
				BraveRel.Model.MemberPointOrderData model;
					for (int n=0;n<rowsCount;n++)
					{
                        model = new BraveRel.Model.MemberPointOrderData();
						// Each typed column is read as text, and DBNull becomes an empty string,
						// so the property keeps its default instead of being parsed. Non-empty
						// text that does not parse, such as "abc" for Id, throws FormatException
						// and aborts the whole list.
						if(dt.Rows[n]["Id"].ToString()!="")
						{
							model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
						}
                        if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                        {
                            // The Guid goes through its text form and back, so Guid.Parse receives
                            // the standard hyphenated form that Guid.ToString produces.
                            model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                        }
                        if (dt.Rows[n]["CustomerId"].ToString() != "")
                        {
                            model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                        }
						// Text columns are copied with no empty check, so a database NULL arrives
						// as an empty string, never null.
						model.OrderNo=dt.Rows[n]["OrderNo"].ToString();
						if(dt.Rows[n]["OrderState"].ToString()!="")
						{
							model.OrderState=int.Parse(dt.Rows[n]["OrderState"].ToString());
						}
						if(dt.Rows[n]["OrderPoint"].ToString()!="")
						{
							model.OrderPoint=int.Parse(dt.Rows[n]["OrderPoint"].ToString());
						}
						if(dt.Rows[n]["ReceiveAddressId"].ToString()!="")
						{
							model.ReceiveAddressId=long.Parse(dt.Rows[n]["ReceiveAddressId"].ToString());
						}
						if(dt.Rows[n]["OrderSource"].ToString()!="")
						{
							model.OrderSource=int.Parse(dt.Rows[n]["OrderSource"].ToString());
						}
						if(dt.Rows[n]["Release"].ToString()!="")
						{
							// Only "1" or any casing of "true" gives true. Other text such as "0"
							// or "False" gives false, and NULL leaves the default.
							if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
							{
							model.Release=true;
							}
							else
							{
								model.Release=false;
							}
						}
						model.Creater=dt.Rows[n]["Creater"].ToString();
						if(dt.Rows[n]["CreateTime"].ToString()!="")
						{
							// ToString and DateTime.Parse both use the current culture, so the
							// value round-trips under one thread's settings. Fractional seconds
							// are lost, because the default ToString pattern prints none.
							model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
						}
						model.Remark=dt.Rows[n]["Remark"].ToString();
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
			// This goes through this.GetList, so a subclass override of the one-argument GetList
			// applies here, unlike in GetModelList().
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize, int pageIndex, out int Counts)
		{
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        /// <summary>
        /// 以制定字段查询
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual BraveRel.Model.PageData<BraveRel.Model.MemberPointOrderData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.MemberPointOrderData> res = new PageData<BraveRel.Model.MemberPointOrderData>();

            int Counts = 0;

            // The paged overload fills Items with the rows the DAL returns for the requested page.
            // RecordCount takes whatever count the DAL reports through Counts.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            foreach (BraveRel.Model.MemberPointOrderData item in DataTableToList(dt))
            {
                // Items are added one by one to the PageData's own collection rather than
                // replacing it with the converted list.
                res.Items.Add(item);
            }
            res.RecordCount = Counts;
            return res;
        }
	   #endregion  BasicMethod
	}
}
