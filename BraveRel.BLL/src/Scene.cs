/*
 * Business-layer access to scene records: every call is handed to a DAL object created in the
 * constructor, and an optional SqlTransaction is passed through so several writes can share one
 * transaction. Save chooses insert or update by first asking Exists for the key. Query methods
 * either return the DAL's DataTable unchanged or turn its rows into model objects with
 * DataTableToList. GetModel(string), the GetModelList overloads and GetPageData all build on that
 * mapping.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 活动场馆BLL
    /// </summary>
    public class Scene
    {
        /// <summary>
        /// Set once in a constructor and used by every data method, so which database a call
        /// reaches depends on the constructor that ran.
        /// </summary>
        private readonly BraveRel.DAL.Scene dal;

        /// <summary>
        /// 构造方法
        /// </summary>
        public Scene()
        {
            dal = new BraveRel.DAL.Scene();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public Scene( string dbName )
        {
            // The name is passed unchanged to the DAL constructor, which decides how it picks the
            // database.
            dal = new BraveRel.DAL.Scene(dbName);
        }

        #region 基本方法===========================

        /// <summary>
        /// 根据Id判断某条记录是否存在
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // When tran is null the DAL also gets null, so the check runs outside any transaction.
            return dal.Exists(Id, tran);

        }

        /// <summary>
        /// 根据条件判断记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
             return dal.Exists(where);
        }

        /// <summary>
        /// 保存 - 新增/更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.Scene model)
        {
            // Passing null means both the existence check and the write run without a transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 保存 - 新增/更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.Scene model, SqlTransaction tran)
        {
            // Insert-or-update by key. The existence check is given tran too, so it sees rows
            // written earlier in that transaction. Exists, Update and Add are virtual, so
            // overriding any of them changes how Save behaves.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.Scene model)
        {          
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.Scene model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.Scene model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.Scene model, SqlTransaction tran)
        {           
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 按条件更新一条或多条记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded as raw strings; their syntax is whatever the DAL
            // builds into its statement, and the bool is the DAL's result.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 按条件更新一条或多条记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        ///// <summary>
        ///// 删除一批数据
        ///// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids goes to the DAL as one string; its separator and format are set there and are
            // not checked here.
            return dal.DeleteList(ids);
        }
        ///// <summary>
        ///// 删除一批数据
        ///// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
             // The count comes straight from the DAL; where is not inspected here, so an empty or
             // broad condition reaches the DAL as given.
             return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
             return dal.DeleteByWhere(where, tran);
        }
        #endregion  基本方法============================


        #region 查询===============================

        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public virtual BraveRel.Model.Scene GetModel(Guid Id)
        {   
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Scene GetModel(string strWhere)
        {
            // Every matching row is mapped before the first is taken, so a loose condition loads
            // the whole result; which row comes first follows the DAL's query order, and null is
            // returned when nothing matches.
            List<BraveRel.Model.Scene> list = GetModelList(strWhere);
            if(list.Count>0){
                return list[0];
            }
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
        public virtual List<BraveRel.Model.Scene> GetModelList()
        {
            // Calls the DAL directly rather than the virtual GetList(string), so an override of
            // that overload does not affect this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Scene> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Scene> GetModelList(string strWhere,Guid mid)
        {
            // mid is passed as is to a DAL overload; no extra filtering happens here.
            DataTable dt = dal.GetList(strWhere,mid);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.Scene> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads fixed column names through the DataRow string indexer, which
            // throws ArgumentException when a column is absent, so a column list that leaves out
            // any mapped column makes this call fail.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Scene> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL call before the rows are mapped; the list holds only the
            // rows in the DAL's table.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DateTable中的数据加载到List
        /// </summary>
        public virtual List<BraveRel.Model.Scene> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.Scene> models = new List<BraveRel.Model.Scene>();
            // A null table or null Rows counts as zero rows, so an empty list comes back instead
            // of an exception.
            int rowsCount = dt == null || dt.Rows == null ? 0 : dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Scene model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.Scene();
						
                     // DBNull.ToString() gives an empty string, so a null column skips the
                     // assignment and the property keeps the model's default; non-empty text that
                     // is not a valid Guid makes Guid.Parse throw FormatException.
                     if(dt.Rows[n]["Id"].ToString()!="")
                	{
					model.Id= Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
                     if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                	{
					model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
                     if(dt.Rows[n]["AffiliationId"].ToString()!="")
                	{
					model.AffiliationId= Guid.Parse(dt.Rows[n]["AffiliationId"].ToString());
					}
					if(dt.Rows[n]["IsSystem"].ToString()!="")
					{
						// "1" or any casing of "true" sets true; a bit column read as bool prints
						// "True", which lowercases to "true". Any other non-empty value, such as
						// "0" or "False", sets false.
						if((dt.Rows[n]["IsSystem"].ToString()=="1")||(dt.Rows[n]["IsSystem"].ToString().ToLower()=="true"))
						{
						model.IsSystem=true;
						}
						else
						{
						model.IsSystem=false;
						}
					}
					// Text is copied without a check: a null column becomes an empty string, never
					// null.
					model.Name=dt.Rows[n]["Name"].ToString();
                     if(dt.Rows[n]["Parent"].ToString()!="")
                	{
					model.Parent= Guid.Parse(dt.Rows[n]["Parent"].ToString());
					}
                     if(dt.Rows[n]["OrderIndex"].ToString()!="")
                	{
					// int.Parse throws on text such as "3.5" or on a value outside the Int32
					// range.
					model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
                     if(dt.Rows[n]["LevelNum"].ToString()!="")
                	{
					model.LevelNum=int.Parse(dt.Rows[n]["LevelNum"].ToString());
					}
                     if(dt.Rows[n]["CreaTime"].ToString()!="")
                	{
					// The date goes through ToString and DateTime.Parse under the current culture;
					// the default format has no fractional seconds, so 12:30:45.678 comes back as
					// 12:30:45.
					model.CreaTime=DateTime.Parse(dt.Rows[n]["CreaTime"].ToString());
					}

                    // A parse failure in any row throws out of the loop, so the caller receives no
                    // partial list.
                    models.Add(model);
                }
            }
            return models;
        }

        /// <summary>
        /// 获得动态数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string) with an empty condition, so an override of
            // that overload changes this method too; what an empty condition selects is decided by
            // the DAL.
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
        /// 按条件分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
             return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 返回 PageData<BraveRel.Model.Scene> 对象实体
        /// </summary>
        public virtual PageData<BraveRel.Model.Scene> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.Scene> result = new PageData<BraveRel.Model.Scene>();

            int count = 0;
            // count is filled by the paging call and copied to RecordCount unchanged.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.Scene> list = DataTableToList(dt);
            foreach (BraveRel.Model.Scene model in list)
            {
                // Items keep the row order of the page the DAL returned.
                result.Items.Add(model);
            }
            result.RecordCount = count;

            return result;
        }
        #endregion  查询==============================

    }
}
