/*
 * Business-layer wrapper for transaction request records keyed by a Guid Id. It forwards inserts,
 * updates, deletes and queries to the BraveRel.DAL.TransactionRequestRecord in dal, and
 * DataTableToList maps the returned DataTables to models. This class offers no Exists by id and no
 * Save, so callers choose Add or Update themselves. The mapper fills defaults for some empty
 * columns, setting Sence to -1 and PayAmount to 0, and stores PayType as 1 or 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
	public class TransactionRequestRecord 
	{
		/// <summary>
		/// Fixed at construction, so every call goes to this one DAL object.
		/// </summary>
		private readonly BraveRel.DAL.TransactionRequestRecord dal;
		public TransactionRequestRecord()
		{
			this.dal = new BraveRel.DAL.TransactionRequestRecord();
		}
		/// <summary>
		/// 数据库链接
		/// </summary>
		/// <param name="dbName"></param>
		public TransactionRequestRecord(string dbName)
		{
			// dbName goes to the DAL unchanged.
			this.dal = new BraveRel.DAL.TransactionRequestRecord(dbName);
		}	
		
		#region  BasicMethod

		
		/// <summary>
		/// 是否存指定条件的记录 
		/// </summary>
		public virtual bool Exists(string where)
		{
			// Only the where-string form of Exists is offered in this class.
			return dal.Exists(where);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.TransactionRequestRecord model)
		{
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.TransactionRequestRecord model, SqlTransaction tran)
		{
			// tran is passed through; this class neither opens nor ends it.
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.TransactionRequestRecord model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.TransactionRequestRecord model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		/// <summary>
		/// 更新记录 -- 设置更新内容
		/// </summary>
        public virtual bool Update(string setAttSql, string where)
		{
			// The set and where texts are forwarded as given, without a transaction.
			return dal.Update(setAttSql,where);
		}
		/// <summary>
		/// 更新记录 -- 设置更新内容
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			return dal.Update(setAttSql,where,tran);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid Id)
		{
			// Passes an explicit null to the DAL's two-argument Delete, so this overload runs
			// without a transaction.
			return dal.Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is forwarded as one string.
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
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int result.
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.TransactionRequestRecord GetModel(Guid Id,Guid ManufacturersId,Guid QuarazoDataId,Guid CustomerId,long OrderId,System.String PayMemtNo,DateTime CreateTime,System.String PayId, bool PayType, System.String Remark)
        {
			// All ten arguments go to the DAL in the same order; how they are used to find the row
			// is decided there.
			return dal.GetModel(Id,ManufacturersId,QuarazoDataId,CustomerId,OrderId,PayMemtNo,CreateTime,PayId,PayType,Remark);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.TransactionRequestRecord GetModel(string strWhere)
		{
			// Every matching row is mapped before the first is taken. Returns null when nothing
			// matches.
			List<BraveRel.Model.TransactionRequestRecord> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 得到数据集DataTable行数 列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// Top数量 得到数据集DataTable行数 列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.TransactionRequestRecord> GetModelList()
		{
			// No filter text is passed, so no where condition is added here.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.TransactionRequestRecord> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.TransactionRequestRecord> GetModelList(int top,string fileNames, string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表，分页器
		/// </summary>
        public virtual List<BraveRel.Model.TransactionRequestRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // The DAL fills Counts; this method maps only the returned rows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 数据表转换数据集DataTable -> List
		/// </summary>
        public virtual List<BraveRel.Model.TransactionRequestRecord> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.TransactionRequestRecord> modelList = new List<BraveRel.Model.TransactionRequestRecord>();
			// dt must be non-null; an empty table returns an empty list.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.TransactionRequestRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.TransactionRequestRecord();
                    if (dt.Rows[n]["Id"].ToString() != "")
					{
						// Id is a Guid here, so non-empty text must be in Guid format, or new Guid
						// throws FormatException.
						model.Id = new Guid(dt.Rows[n]["Id"].ToString());
					}
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
					{
						model.QuarazoDataId = new Guid(dt.Rows[n]["QuarazoDataId"].ToString());
					}
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
					}
                    if (dt.Rows[n]["OrderId"].ToString() != "")
					{
						// Convert.ToInt64 runs only on non-empty text; for example, "1024" gives
						// 1024. A NULL value leaves OrderId unset.
						model.OrderId = Convert.ToInt64(dt.Rows[n]["OrderId"].ToString());
					}
                    model.PayMemtNo = dt.Rows[n]["PayMemtNo"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// DateTime.Parse reads the column's ToString text using the current
						// culture settings.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
                    model.PayId = dt.Rows[n]["PayId"].ToString();
                    if (dt.Rows[n]["PayType"].ToString() != "")
					{
						// PayType is stored on the model as a number. "1", or "true" in any case,
						// gives 1, and any other non-empty value, such as "0" or "false", gives 0.
						// NULL leaves PayType unset.
						if ((dt.Rows[n]["PayType"].ToString()=="1")||(dt.Rows[n]["PayType"].ToString().ToLower()=="true"))
						{
                            model.PayType = 1;
						}
						else
						{
                            model.PayType = 0;
						}
					}
                    model.PayDes = dt.Rows[n]["PayDes"].ToString();
                    if (dt.Rows[n]["Sence"].ToString() != "")
                    {
                        // Unlike most fields here, Sence is always assigned. Non-empty text is
                        // converted to int; for example, "2" gives 2.
                        model.Sence = Convert.ToInt32(dt.Rows[n]["Sence"].ToString());
                    }
                    else
                    {
                        // A NULL Sence becomes -1, so after mapping a NULL column and a stored -1
                        // look the same.
                        model.Sence = -1;
                    }
                    if (dt.Rows[n]["PayAmount"].ToString() != "")
                    {
                        // Convert.ToDecimal parses the text with the current culture; for example,
                        // "12.50" gives 12.50 where '.' is the decimal separator.
                        model.PayAmount = Convert.ToDecimal(dt.Rows[n]["PayAmount"].ToString());
                    }
                    else
                    {
                        // A NULL PayAmount becomes 0, the same value a stored zero produces.
                        model.PayAmount = 0;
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
			// Shortcut for the unfiltered DataTable query.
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
			// fldName is passed on unchanged with the paging arguments.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		#endregion  BasicMethod
        public virtual PageData<BraveRel.Model.TransactionRequestRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.TransactionRequestRecord> pageData = new PageData<Model.TransactionRequestRecord>();
            int Counts = 0;
            // Uses the virtual GetList on this, so a subclass override also changes GetPageData.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.TransactionRequestRecord> lst = this.DataTableToList(dt);
            foreach (var item in lst)
            {
                pageData.Items.Add(item);
            }
            // RecordCount is the Counts value from the DAL, not the number of mapped items.
            pageData.RecordCount = Counts;
            return pageData;
        }
	}
}
