/*
 * Business-layer access to SMS log records: every persistence call is forwarded to one DAL object
 * held in a readonly field, and overloads that take a SqlTransaction pass it through unchanged.
 * Save first checks whether the record's Id exists, then chooses between Update and Add. Reads
 * either return the DAL's DataTable as it is or turn it into model objects through
 * DataTableToList. GetPageData joins the paged DataTable read, that conversion and the DAL's out
 * count into one PageData. DataTableToList reads every column by name, so any table handed to it
 * must carry all of those columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
    /// 短信日志
    /// </summary>
    public class SMSLog_Sys
    {
        /// <summary>
        /// Created once per instance and shared by every method. The class keeps no other state, so
        /// its behaviour is that of this DAL instance.
        /// </summary>
        private readonly BraveRel.DAL.SMSLog_Sys dal=new BraveRel.DAL.SMSLog_Sys();
        #region 【基本方法】
            #region 增、删、改、查
                /// <summary>
		        /// 是否存在记录
		        /// </summary>
		        /// <param name="Id"></param>
		        /// <returns></returns>
		        public virtual bool Exists(Guid Id, SqlTransaction tran = null){return dal.Exists(Id, tran);}
		        /// <summary>
		        /// 是否存在记录
		        /// </summary>
		        /// <param name="where"></param>
		        /// <returns></returns>
		        public virtual bool Exists(string where){return dal.Exists(where);}
                /// <summary>
		        /// 保存记录
		        /// </summary>
		        /// <param name="model"></param>
		        /// <returns></returns>
		        public virtual bool Save(BraveRel.Model.SMSLog_Sys model)
		        {
		            // Passing null runs the existence check and the chosen Add or Update through
		            // the transaction overloads, but with no open transaction.
		            return Save(model, null);
		        }
		        /// <summary>
		        /// 保存记录
		        /// </summary>
		        /// <param name="model"></param>
		        /// <param name="tran"></param>
		        /// <returns></returns>
		        public virtual bool Save(BraveRel.Model.SMSLog_Sys model, SqlTransaction tran)
		        {
		            // The record's Id alone picks the path: a matching row means Update, none means
		            // Add. The existence check is given tran too, so it sees rows written earlier
		            // in that transaction.
		            if (Exists(model.Id, tran))
		            {
		                //如果已经存在记录，则执行update操作
			            return Update(model,tran);
		            }
		            else
		            {
		                // The bool from Add or Update is returned directly, so Save reports
		                // whatever the chosen write reported.
		                return Add(model,tran);
		            }
		        }
		        /// <summary>
		        /// 增加记录
		        /// </summary>
		        public virtual bool Add(BraveRel.Model.SMSLog_Sys model)
		        {
			        return dal.Add(model);
		        }
		        /// <summary>
		        /// 增加记录
		        /// </summary>
		        public virtual bool Add(BraveRel.Model.SMSLog_Sys model, SqlTransaction tran)
		        {
			        return dal.Add(model,tran);
		        }
		        /// <summary>
		        /// 修改记录
		        /// </summary>
		        public virtual bool Update(BraveRel.Model.SMSLog_Sys model)
		        {
			        return dal.Update(model);
		        }
		        /// <summary>
		        /// 修改记录
		        /// </summary>
		        public virtual bool Update(BraveRel.Model.SMSLog_Sys model, SqlTransaction tran)
		        {
			        return dal.Update(model,tran);
		        }
		        /// <summary>
		        /// 修改记录
		        /// </summary>
		        /// <param name="setAttSql">要修改的属性集，如：Age=30,Name='tom'</param>
		        /// <param name="where">修改条件，如：Id=12</param>
		        /// <returns></returns>
		        public virtual bool Update(string setAttSql, string where)
		        {
			        // Both setAttSql and where are raw SQL text handed to the DAL unchanged.
			        // Nothing here quotes them, validates them or checks them for emptiness, so
			        // callers must supply ready fragments as shown in the parameter notes.
			        return dal.Update(setAttSql, where);
		        }
		        /// <summary>
		        /// 修改记录
		        /// </summary>
        		/// <param name="setAttSql">要修改的属性集，如：Age=30,Name='tom'</param>
		        /// <param name="where">修改条件，如：Id=12</param>
		        /// <returns></returns>
		        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		        {
			        // This matches the two-argument form, except that the DAL runs the update
			        // inside tran.
			        return dal.Update(setAttSql, where, tran);
		        }
		        /// <summary>
		        /// 删除记录
		        /// </summary>
		        /// <param name="Id"></param>
		        /// <returns></returns>
		        public virtual bool Delete(Guid Id){return dal.Delete(Id);}
		        /// <summary>
		        /// 删除记录
		        /// </summary>
		        /// <param name="Id"></param>
		        /// <returns></returns>
		        public virtual bool Delete(Guid Id, SqlTransaction tran){return dal.Delete(Id,tran);}
		        /// <summary>
		        /// 批量删除数据
		        /// </summary>
		        /// <param name="ids">ID数组</param>
		        /// <returns></returns>
		        public virtual bool DeleteList(string ids)
		        {
			        // The ids value is one string rather than an array, and it reaches the DAL
			        // unchanged. Its expected layout is whatever the DAL builds its delete from.
			        return dal.DeleteList(ids);
		        }
				/// <summary>
		        /// 批量删除数据
		        /// </summary>
		        /// <param name="ids">ID数组</param>
		        /// <returns></returns>
		        public virtual bool DeleteList(string ids, SqlTransaction tran)
		        {
			        return dal.DeleteList(ids, tran);
		        }
		        /// <summary>
		        /// 删除指定条件的数据
		        /// </summary>
		        public virtual int DeleteByWhere(string where)
		        {
			        // Unlike the other deletes, this returns an int taken straight from the DAL
			        // rather than a bool.
			        return dal.DeleteByWhere(where);
		        }
				/// <summary>
		        /// 删除指定条件的数据
		        /// </summary>
		        public virtual int DeleteByWhere(string where, SqlTransaction tran)
		        {
			        return dal.DeleteByWhere(where, tran);
		        }

		        /// <summary>
		        /// 获取实体
		        /// </summary>
		        /// <param name="Id"></param>
		        /// <returns></returns>
		        public virtual BraveRel.Model.SMSLog_Sys GetModel(Guid Id)
		        {
		            // This goes directly to the DAL's own single-record lookup without
		            // DataTableToList, unlike the overload that takes a condition.
		            return dal.GetModel(Id);
		        }
				/// <summary>
		        /// 获取实体
		        /// </summary>
		        /// <param name="strWhere">查询条件</param>
		        /// <returns></returns>
		        public virtual BraveRel.Model.SMSLog_Sys GetModel(string strWhere)
		        {
			        // Every row matching strWhere is fetched and mapped before one is picked. No
			        // ordering is passed, so when several rows match, the result is whichever row
			        // the DAL's table lists first. For 3 matching rows, 3 models are built and
			        // only the first is kept.
			        List<BraveRel.Model.SMSLog_Sys> modelList=GetModelList(strWhere);
			        // When nothing matches, the result is null rather than an exception, so
			        // callers must check it.
			        return modelList.Count>0?modelList[0]:null;
		        }
				/// <summary>
				/// 获取记录列表
				/// </summary>
				/// <param name="strWhere"></param>
				/// <returns></returns>
				public virtual DataTable GetList(string strWhere)
				{
					return dal.GetList(strWhere);
				}
				/// <summary>
				/// 获取记录列表
				/// </summary>
                /// <param name="top">Top条数</param>
                /// <param name="fileNames">返回列名，为空返回所有列名</param>
				/// <param name="strWhere">查询条件</param>
				/// <param name="orderBy">排序</param>
				/// <returns></returns>
				public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
				{
					return dal.GetList(top, fileNames, strWhere, orderBy);
				}
		        /// <summary>
		        /// 获取记录列表
		        /// </summary>
		        public virtual List<BraveRel.Model.SMSLog_Sys> GetModelList()
		        {
					// This uses the same empty condition that GetAllList passes, then maps the
					// whole result.
					DataTable dt=dal.GetList("");
			        return DataTableToList(dt);
		        }
		        /// <summary>
		        /// 获取记录列表
		        /// </summary>
		        public virtual List<BraveRel.Model.SMSLog_Sys> GetModelList(string strWhere)
		        {
					DataTable dt=dal.GetList(strWhere);
			        return DataTableToList(dt);
		        }
				/// <summary>
				/// 获取记录列表
				/// </summary>
				/// <param name="top">Top条数</param>
                /// <param name="fileNames">返回列名，为空返回所有列名</param>
				/// <param name="strWhere">查询条件</param>
				/// <param name="orderBy">排序</param>
				/// <returns></returns>
				public virtual List<BraveRel.Model.SMSLog_Sys> GetModelList(int top, string fileNames, string strWhere,  string orderBy)
				{
					// A table with a reduced fileNames column list still goes through
					// DataTableToList, which indexes every column by name. A table lacking any of
					// those columns makes the row indexer throw.
					DataTable dt=dal.GetList(top, fileNames, strWhere, orderBy);
					return DataTableToList(dt);
				}
				/// <summary>
				/// 分页获取数据列表
				/// </summary>
                public virtual List<BraveRel.Model.SMSLog_Sys> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
				{
					// The DAL call assigns Counts, and it is handed back unchanged. Nothing here
					// checks pageSize or pageIndex.
					DataTable dt=dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			        return DataTableToList(dt);
				}
				/// <summary>
		        /// 数据表DataTable转对象实体
		        /// </summary>
		        public virtual List<BraveRel.Model.SMSLog_Sys> DataTableToList(DataTable dt)
		        {
			        // The list is created before any check, so a table with no rows yields an
			        // empty list and never null.
			        List<BraveRel.Model.SMSLog_Sys> modelList = new List<BraveRel.Model.SMSLog_Sys>();
			        // The dt argument must not be null, because reading Rows on a null table
			        // throws NullReferenceException.
			        int rowsCount = dt.Rows.Count;
			        if (rowsCount > 0)
			        {
			            BraveRel.Model.SMSLog_Sys model;
                        for (int n = 0; n < rowsCount; n++)
                        {
				            model = new BraveRel.Model.SMSLog_Sys();
                            // A database NULL arrives as DBNull, whose ToString is empty. The
                            // guard then skips parsing and leaves the property at whatever the new
                            // model holds.
                            if(dt.Rows[n]["Id"].ToString()!="")
                            {
				                // If the text is not a GUID, new Guid throws FormatException,
				                // which aborts the whole conversion and not just this row.
				                model.Id= new Guid(dt.Rows[n]["Id"].ToString());
                            }
                            if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                            {
				                model.ManufacturersId= new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                            }
                            if(dt.Rows[n]["CustomerId"].ToString()!="")
                            {
				                model.CustomerId= new Guid(dt.Rows[n]["CustomerId"].ToString());
                            }
                            if(dt.Rows[n]["SendTime"].ToString()!="")
                            {
				                // The value is printed with the current culture's general format
				                // and parsed back with the same culture. That format drops
				                // fractional seconds, so 12:00:00.750 comes back as 12:00:00.
				                model.SendTime= Convert.ToDateTime(dt.Rows[n]["SendTime"].ToString());
                            }
                            // String columns skip the empty check, so a NULL becomes an empty
                            // string rather than null. Later code cannot tell the two apart.
                            model.SendContent=dt.Rows[n]["SendContent"].ToString();
                            model.Received=dt.Rows[n]["Received"].ToString();
                            model.Result=dt.Rows[n]["Result"].ToString();
                            if(dt.Rows[n]["State"].ToString()!="")
                            {
				                // int.Parse throws on text that is not a whole number within Int32
				                // range; for example, 3000000000 raises OverflowException.
				                model.State=int.Parse(dt.Rows[n]["State"].ToString());
                            }
                            if(dt.Rows[n]["Times"].ToString()!="")
                            {
				                model.Times=int.Parse(dt.Rows[n]["Times"].ToString());
                            }
                            model.Description=dt.Rows[n]["Description"].ToString();
                            model.ActionCode=dt.Rows[n]["ActionCode"].ToString();
                            model.ActionName=dt.Rows[n]["ActionName"].ToString();

                            // One model is built per row and added in row order, so the list keeps
                            // the DAL's ordering.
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
					// This calls the class's virtual GetList, so an override of GetList(string)
					// also changes what this method returns.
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
					// The fldName value chooses what the DAL returns. The result stays a DataTable
					// and is not mapped to models.
					return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
				}

				/// <summary>
				/// 获取指定页的数据
				/// </summary>
                public virtual PageData<BraveRel.Model.SMSLog_Sys> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
				{
				    PageData<BraveRel.Model.SMSLog_Sys> pageData = new PageData<BraveRel.Model.SMSLog_Sys>();
				    int RecordCount = 0;
				    //调用分页方法取得数据
				    DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);

				    // The page goes through the virtual GetList and DataTableToList, so overrides
				    // of either shape the page. Models are copied into Items one by one in row
				    // order.
				    foreach (BraveRel.Model.SMSLog_Sys m in DataTableToList(dt))
				    {
				        pageData.Items.Add(m);
				    }
				    // RecordCount is the DAL's out value, not Items.Count, so it can be larger
				    // than the number of models on this page.
				    pageData.RecordCount = RecordCount;

				    return pageData;
				}

                #endregion 增、删、改、查
        #endregion 【基本方法】
    }
}
