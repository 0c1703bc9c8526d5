/*
 * Business-layer wrapper over the same-named DAL class for point product label records, which
 * carry owner Guids, an agency flag, a name, a sort index and a release flag. Nearly all members
 * forward to one DAL object kept in the dal field, with SqlTransaction overloads so several calls
 * can run in one transaction. Save asks Exists about the model's Id and then runs either Update or
 * Add with the same transaction. List and single-model members convert DataTables through
 * DataTableToList, which GetModel(string) and GetPageData reuse. Every public member is virtual,
 * so overriding Exists, Update, Add, GetList or DataTableToList also alters the members here that
 * call them through this.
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
	/// MemberPointProductLabel
	/// </summary>
	public class MemberPointProductLabel
	{
		/// <summary>
		/// The initializer executes before a constructor body, so the dbName constructor creates a
		/// default DAL and then overwrites it. A readonly field may still be assigned in a
		/// constructor.
		/// </summary>
		private readonly BraveRel.DAL.MemberPointProductLabel dal=new BraveRel.DAL.MemberPointProductLabel();
	    public MemberPointProductLabel()
		{ }
	    public MemberPointProductLabel(string dbName)
        {
            // dbName reaches the DAL constructor as given.
            dal = new BraveRel.DAL.MemberPointProductLabel(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Omitting tran passes null, which is also what Save(model) supplies.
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
        public virtual bool Save(BraveRel.Model.MemberPointProductLabel model)
		{
            // Null is forwarded as the transaction, so the existence check and the following write
            // run without one.
            return this.Save(model, null);
		}
        /// <summary>
        /// 增加一条数据 如果存在则Update
        /// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointProductLabel model, SqlTransaction tran)
        {
                // The upsert is decided by Id only, and the check and the write share tran. For
                // example, Id 3 found runs Update(model, tran), and Id 3 missing runs Add(model,
                // tran). The returned bool comes from that call.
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
		public virtual bool Add(BraveRel.Model.MemberPointProductLabel model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MemberPointProductLabel model, SqlTransaction tran)
        {
             return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointProductLabel model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointProductLabel model, SqlTransaction tran)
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
		public virtual BraveRel.Model.MemberPointProductLabel GetModel(long Id)
		{
            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MemberPointProductLabel GetModel(string strWhere)
        {
            // Every matching row is converted, but only the first is returned, so the pick depends
            // on the DAL's row order. With no match the result is null.
            List<BraveRel.Model.MemberPointProductLabel> li = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.MemberPointProductLabel> GetModelList()
        {
            // This goes straight to dal.GetList, so an override of GetList(string) in a subclass
            // is skipped here, though GetAllList honours it.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointProductLabel> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointProductLabel> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Conversion indexes each model column by name, and a DataRow throws ArgumentException
            // for an unknown column. For this overload to succeed, fileNames must therefore select
            // all of them.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointProductLabel> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is produced by the DAL and returned unchanged.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }
        public virtual List<BraveRel.Model.MemberPointProductLabel> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.MemberPointProductLabel> modelList = new List<BraveRel.Model.MemberPointProductLabel>();
			// A table with no rows gives an empty list, never null. A null table fails with
			// NullReferenceException here.
			int rowsCount=dt.Rows.Count; 
			if(rowsCount>0)
			{
				BraveRel.Model.MemberPointProductLabel model;
					for (int n=0;n<rowsCount;n++)
					{
                        model = new BraveRel.Model.MemberPointProductLabel();
						// Typed columns are parsed from text, and DBNull reads as an empty string,
						// so such a property keeps its default. Text that cannot parse, such as
						// "abc" in OrderIndex, throws FormatException and no list is returned.
						if(dt.Rows[n]["Id"].ToString()!="")
						{
							model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
						}
                        if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                        {
                            model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                        }
                        if (dt.Rows[n]["CustomerId"].ToString() != "")
                        {
                            model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                        }
						if(dt.Rows[n]["IsAgency"].ToString()!="")
						{
							// "1" or any casing of "true" means true. Any other text, for example
							// "0" or "False", means false, and NULL leaves the default. Release
							// below follows the same rule.
							if((dt.Rows[n]["IsAgency"].ToString()=="1")||(dt.Rows[n]["IsAgency"].ToString().ToLower()=="true"))
							{
							model.IsAgency=true;
							}
							else
							{
								model.IsAgency=false;
							}
						}
						// Name is copied without an empty check, so a database NULL becomes an
						// empty string rather than null.
						model.Name=dt.Rows[n]["Name"].ToString();
						if(dt.Rows[n]["OrderIndex"].ToString()!="")
						{
							model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
						}
						if(dt.Rows[n]["Release"].ToString()!="")
						{
							if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
							{
							model.Release=true;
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
			// This calls this.GetList, so an override of the one-argument GetList is used here but
			// not by GetModelList().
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.MemberPointProductLabel> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.MemberPointProductLabel> res = new PageData<BraveRel.Model.MemberPointProductLabel>();

            int Counts = 0;

            // The paged query supplies the page. Items gets the rows the DAL returns for pageIndex
            // and pageSize, and RecordCount gets the count passed back through Counts.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            foreach (BraveRel.Model.MemberPointProductLabel item in DataTableToList(dt))
            {
                // Converted items are appended one at a time to the PageData's existing Items
                // collection rather than replacing it.
                res.Items.Add(item);
            }
            res.RecordCount = Counts;
            return res;
        }

	   #endregion  BasicMethod
	}
}
