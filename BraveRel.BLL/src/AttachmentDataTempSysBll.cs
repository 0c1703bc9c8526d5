/*
 * Business-layer wrapper for AttachmentDataTempSys records. Most methods hand their arguments
 * unchanged to one AttachmentDataTempSysDal instance and return its result. The methods that
 * return entities turn the DataTable from the DAL into a list through DataTableToList. Save chains
 * Exists and then Update or Add, passing one transaction through all of them. GetModel by
 * condition and GetPageData build on GetModelList and the paged GetList.
 */
using System;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace BraveRel.BLL
{
	/// <summary>
	/// AttachmentDataTempSys
	/// </summary>
	public class AttachmentDataTempSysBll
	{
		/// <summary>
		/// The one DAL object that every data-access call in this class goes through; it is built
		/// without arguments when the Bll instance is created.
		/// </summary>
		private readonly AttachmentDataTempSysDal dal = new AttachmentDataTempSysDal();

		/// <summary>
		/// 存在性判断
		/// </summary>
		/// <param name="Id">主键</param>
		/// <returns>存在返回 true 不存在返回 false</returns>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
            // The transaction is optional here, so Save can pass its own tran (possibly null) into
            // the existence check.
            return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 存在性判断
		/// </summary>
		/// <param name="where">条件</param>
		/// <returns>存在返回 true 不存在返回 false</returns>
		public virtual bool Exists(string where)
		{
            return dal.Exists(where);
		}


		/// <summary>
		/// 保存（实体中主键有值执行Update 无值则添加Insert）
		/// </summary>
		/// <param name="model">AttachmentDataTempSys</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool Save(AttachmentDataTempSys model)
		{
			// Passes a null transaction into the two-argument Save, so Exists and whichever write
			// follows both receive null.
			return Save(model, null);
		}
		/// <summary>
		/// 保存（实体中主键有值执行Update 无值则添加Insert）
		/// 含事务
		/// </summary>
		/// <param name="tran">数据库事务</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool Save(AttachmentDataTempSys model, SqlTransaction tran)
		{
            // The branch depends on whether a row with model.Id is found, not on whether Id is
            // set. The same tran goes to Exists and to the write, so both calls share the caller's
            // transaction when one is given.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            // Reached only when no row with model.Id exists; the insert keeps the Id already on
            // the model.
            return Add(model, tran);
		}





		/// <summary>
		/// 写入数据库
		/// </summary>
		public virtual bool Add(AttachmentDataTempSys model)
		{
            return dal.Add(model);
		}

		/// <summary>
		/// 写入数据库
		/// </summary>
		/// <param name="tran">数据库事务</param>
		public virtual bool Add(AttachmentDataTempSys model, SqlTransaction tran)
		{
            return dal.Add(model, tran);
		}


		/// <summary>
		/// 修改数据库记录
		/// </summary>
		public virtual bool Update(AttachmentDataTempSys model)
		{
            return dal.Update(model);
		}
		/// <summary>
		/// 修改数据库记录
		/// </summary>
		/// <param name="tran">数据库事务</param>
		public virtual bool Update(AttachmentDataTempSys model, SqlTransaction tran)
 		{
            return dal.Update(model, tran);
		}
		/// <summary>
		/// 修改部分数据库记录
		/// </summary>
		/// <param name="setAttSql">要修改的sql语句,例如：Userpass='123',age=18</param>
		/// <param name="where">条件</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool Update(string setAttSql, string where)
		{
            // setAttSql is a SET-clause fragment such as the one in the summary, and where is a
            // raw condition; both pass to the DAL as written.
            return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 修改部分数据库记录
		/// </summary>
		/// <param name="setAttSql">要修改的sql语句,例如：Userpass='123',age=18</param>
		/// <param name="where">条件</param>
		/// <param name="tran">数据库事务</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
            return dal.Update(setAttSql, where, tran);
		}


		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="Id">主键</param>
		public virtual bool Delete(Guid Id)
		{
            return dal.Delete(Id);
		}
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="Id">主键</param>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
            return dal.Delete(Id, tran);
		}

		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="ids">ID集合 格式如：“1,2,4”</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool DeleteList(string ids)
		{
            // ids is the comma-separated string from the summary, passed through without parsing
            // or checking.
            return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="ids">ID集合 格式如：“1,2,4”</param>
		/// <param name="tran">数据库事务</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            return dal.DeleteList(ids, tran);
		}

		/// <summary>
		/// 根据自定义条件删除数据
		/// </summary>
		/// <param name="where">自定义条件</param>
		///<returns>影响行数</returns> 
		public virtual int DeleteByWhere(string where)
		{
            return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据自定义条件删除数据
		/// </summary>
		/// <param name="where">自定义条件</param>
		/// <param name="tran">数据库事务</param>
		///<returns>影响行数</returns> 
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
            return dal.DeleteByWhere(where, tran);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual AttachmentDataTempSys GetModel(Guid Id)
		{
            return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual AttachmentDataTempSys GetModel(string strWhere)
		{
            // Returns the first mapped entity, or null when the condition matches no rows. Which
            // row counts as first is whatever order the DAL's GetList returns.
            List<AttachmentDataTempSys> models = GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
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
		public virtual List<AttachmentDataTempSys> GetModelList()
		{
            // An empty condition goes to the DAL, the same call GetAllList makes, and every
            // returned row is mapped.
            DataTable dt = dal.GetList("");
            return this.DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<AttachmentDataTempSys> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
            return this.DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<AttachmentDataTempSys> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return this.DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<AttachmentDataTempSys> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // The DAL assigns Counts through the out parameter before mapping, so the caller gets
            // the total even when the mapped list is empty.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return this.DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<AttachmentDataTempSys> DataTableToList(DataTable dt)
		{
            // Maps rows in order to new entities, so a table with zero rows yields an empty list.
            // Columns are read by name, so each of Id, ManufacturersId, SaveName, OldName, Size,
            // Category, ItemId, OrderIndex and Release must be in the table, or the row indexer
            // throws.
            List<AttachmentDataTempSys> modelList = new List<AttachmentDataTempSys>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                AttachmentDataTempSys model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new AttachmentDataTempSys();
                    // A database NULL turns into an empty string through ToString, so this test
                    // leaves the property at its default for NULL. Any other text goes to
                    // Guid.Parse, which throws on a malformed value.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                // Text columns are copied without a test, so a NULL SaveName, OldName or ItemId
                // becomes an empty string, not null.
                model.SaveName = dt.Rows[n]["SaveName"].ToString();
                model.OldName = dt.Rows[n]["OldName"].ToString();
                    if(dt.Rows[n]["Size"].ToString()!="")
                    {
                // Size, Category, OrderIndex and Release go through long.Parse. A value of 2048
                // becomes 2048L, and text that is not an integer within the long range throws.
                model.Size = long.Parse(dt.Rows[n]["Size"].ToString());
                    }
                    if(dt.Rows[n]["Category"].ToString()!="")
                    {
                model.Category = long.Parse(dt.Rows[n]["Category"].ToString());
                    }
                model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    if(dt.Rows[n]["OrderIndex"].ToString()!="")
                    {
                model.OrderIndex = long.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                model.Release = long.Parse(dt.Rows[n]["Release"].ToString());
                    }

                    // Every row adds exactly one entity, so the list count equals dt.Rows.Count.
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
            // Delegates to GetList with an empty condition, which reaches dal.GetList("").
            return this.GetList("");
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
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
		/// 分页获取数据列表
		/// </summary>   
		public virtual PageData<AttachmentDataTempSys> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
            // Runs the paged GetList, maps its rows, copies them into pageData.Items in order, and
            // sets RecordCount from the out parameter. For pageSize 10 and pageIndex 2, Items
            // holds whatever rows the DAL returns for that page, while RecordCount holds the total
            // the DAL reports, for example 35.
            PageData<AttachmentDataTempSys> pageData = new PageData<AttachmentDataTempSys>();
            int Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var allList = DataTableToList(dt);
            foreach (var model in allList)
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the DAL's total count, not Items.Count.
            pageData.RecordCount = Counts;
            return pageData;
		}

	}
}
