/*
 * Business-layer access to merge output rows, which are keyed by a Guid Id rather than a number.
 * Each call is forwarded to a BraveRel.DAL.MergeOutput created in the constructor, and most writes
 * also accept a SqlTransaction. Save checks Exists for the model's Guid on the same transaction
 * and then calls Update or Add. Model list queries and GetPageData convert the DAL's DataTables
 * through DataTableToList, which parses the three Guid columns, the long ids, the counters, the
 * flags and the dates of each row. Members are virtual and call one another through this, so
 * overriding Exists, Update, Add, GetList(string) or DataTableToList changes Save, GetAllList or
 * the model lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	//MergeOutput
	public class MergeOutput
	{
        /// <summary>
        /// Assigned once by a constructor and used by every method.
        /// </summary>
        private readonly BraveRel.DAL.MergeOutput dal;
		public MergeOutput()
		{
            dal = new BraveRel.DAL.MergeOutput();
		}
        /// <summary>
        /// dbName is passed to the DAL constructor unchanged.
        /// </summary>
        public MergeOutput(string dbName)
		{
            dal = new BraveRel.DAL.MergeOutput(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so plain callers and the one-argument Save use the same
			// method.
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
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MergeOutput model)
        {
            // A null tran is passed on to Exists and to the chosen write.
            return Save(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MergeOutput model, SqlTransaction tran)
        {
            // Insert-or-update by Guid Id. The existence check is given tran too, so it sees rows
            // written earlier in that transaction.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            else
                return Add(model, tran);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MergeOutput model)
		{
			// The insert runs without a transaction from this layer; use the tran overload to
			// group it with other writes.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MergeOutput model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MergeOutput model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MergeOutput model,SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

		/// <summary>
		/// 更新一条记数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where are raw SQL fragments handed on unchanged.
			return dal.Update(setAttSql, where);
		}

        /// <summary>
        /// 更新一条记数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			// Deletes by the Guid key; the flag is the DAL's result.
			return dal.Delete(Id);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id,SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is a single string whose format is set by the DAL.
            return dal.DeleteList(ids );
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran );
        }

		/// <summary>
		/// 批量删除一批数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int result.
			return dal.DeleteByWhere(where);
		}
        /// <summary>
        /// 批量删除一批数据
        /// </summary>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MergeOutput GetModel(Guid Id)
        {

            // Mapping is done by the DAL here, not by DataTableToList.
            return dal.GetModel(Id);
        }

		/// <summary>
		/// 得到一个对象实体，根据查询条件
		/// </summary>
		public virtual BraveRel.Model.MergeOutput GetModel(string strWhere)
		{
			// Only the first matching row is kept, in the DAL's row order.
			List<BraveRel.Model.MergeOutput> list= GetModelList(strWhere);
            // No match gives null.
            if (list.Count > 0)
                return list[0];
            else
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
		public virtual List<BraveRel.Model.MergeOutput> GetModelList()
		{
            // Calls the DAL directly, so an override of GetList(string) does not apply here.
            DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MergeOutput> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.MergeOutput> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// fileNames must keep every column DataTableToList reads, or the row indexer throws
			// ArgumentException.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MergeOutput> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 转换DataTable  to List<T>
        /// </summary>
        public virtual List<BraveRel.Model.MergeOutput> DataTableToList(DataTable dt)
        {
            // An empty table gives an empty list; a null dt throws NullReferenceException.
            List<BraveRel.Model.MergeOutput> modelList = new List<BraveRel.Model.MergeOutput>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MergeOutput model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MergeOutput();


                    // NULL columns read as "" through DBNull.ToString() and are skipped, leaving
                    // model defaults. Guid.Parse throws FormatException on text that is not a
                    // Guid.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // CustomerId follows the same Guid rule; a NULL value leaves the model's
                    // default.
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Copied without a check, so a NULL MergeOutputNo becomes "".
                    model.MergeOutputNo = dt.Rows[n]["MergeOutputNo"].ToString();
                    if (dt.Rows[n]["ReceiveAddressId"].ToString() != "")
                    {
                        // The two id columns go through long.Parse, which throws on non-integer or
                        // out-of-range text.
                        model.ReceiveAddressId = long.Parse(dt.Rows[n]["ReceiveAddressId"].ToString());
                    }
                    if (dt.Rows[n]["LogisticsCompanyId"].ToString() != "")
                    {
                        model.LogisticsCompanyId = long.Parse(dt.Rows[n]["LogisticsCompanyId"].ToString());
                    }
                    if (dt.Rows[n]["MergeOutputSource"].ToString() != "")
                    {
                        // Parsed as an int; which values are meaningful is not checked here.
                        model.MergeOutputSource = int.Parse(dt.Rows[n]["MergeOutputSource"].ToString());
                    }
                    if (dt.Rows[n]["IsMergeOutput"].ToString() != "")
                    {
                        // Only "1", or "true" in any case, gives true. A bit column's "True"
                        // matches after ToLower, and "0" or "False" gives false.
                        if ((dt.Rows[n]["IsMergeOutput"].ToString() == "1") || (dt.Rows[n]["IsMergeOutput"].ToString().ToLower() == "true"))
                        {
                            model.IsMergeOutput = true;
                        }
                        else
                        {
                            model.IsMergeOutput = false;
                        }
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // String round trip through DateTime.Parse in the current culture, which
                        // loses fractions of a second.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Same "1"/"true" rule as IsMergeOutput.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // Communication, Creater and Remark are plain text, and NULL becomes "".
                    model.Communication = dt.Rows[n]["Communication"].ToString();
                    if (dt.Rows[n]["PrintCount"].ToString() != "")
                    {
                        // PrintCount is an int parse, so a NULL value leaves the default and
                        // decimal text throws.
                        model.PrintCount = int.Parse(dt.Rows[n]["PrintCount"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            // Rows keep the table's order.
            return modelList;
        }

        #endregion  BasicMethod
    
		#region  ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Uses the virtual GetList(string) with an empty filter.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public  virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paging arguments are passed to the DAL without checks.
            return dal.GetList(strWhere,  orderBy,  pageSize,  pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public  virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName,strWhere,  orderBy,  pageSize,  pageIndex, out Counts);
        }

        /// <summary>
        /// Builds one page from the virtual paged GetList and DataTableToList, appending the models
        /// in table order.
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MergeOutput> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.MergeOutput> ret = new BraveRel.Model.PageData<Model.MergeOutput>();
            // The initial 0 is never read; the out argument replaces it.
            int rowsCount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out rowsCount);
            List<BraveRel.Model.MergeOutput> list = this.DataTableToList(dt);
            foreach (BraveRel.Model.MergeOutput item in list)
            {
                // Appends to the existing Items collection of the new PageData, which must be
                // non-null.
                ret.Items.Add(item);
            }
            // Set from the DAL's out value, so it need not match the number of items copied.
            ret.RecordCount = rowsCount;
            return ret; 
            
        }
		#endregion  ExtensionMethod
	}
}
