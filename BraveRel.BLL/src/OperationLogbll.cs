/*
 * Business layer for back-office operation log rows, holding one DAL OperationLog created in the
 * constructor. Most methods forward to that object, and overloads that take a SqlTransaction let
 * the call join the caller's transaction. Save chooses between Add and Update from an existence
 * check. The list methods turn DataTable results into OperationLog models through DataTableToList,
 * and GetPageData packs one page of models with the count from the paged query.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
    /// 后台系统操作日志表业务处理类
	/// </summary>
	public class OperationLogbll
	{
		private readonly BraveRel.DAL.OperationLog dal;
		public OperationLogbll()
		{
			dal=new BraveRel.DAL.OperationLog();
		}
		/// <summary>
        /// 是否存在该记录
		/// </summary>
		/// <param name="Id">主键ID</param>
		/// <returns>true表示存在，false表示不存在</returns>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so callers outside a transaction can omit it; it is forwarded
			// as given.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 判断记录是否存在
		/// </summary>
		/// <returns>已存在记录返回true，否则返回false</returns>
		public virtual bool Exists(string where)
		{
			// where is a raw SQL condition string passed through to the data-access layer.
			return dal.Exists(where);
		}

		/// <summary>
		/// 保存或更新一条记录
		/// </summary>
		/// <param name="model"></param>
		/// <returns>是否成功</returns>
        public virtual bool Save(OperationLog model)
		{
			// Passes a null transaction, so the existence check and the update inside Save run
			// without one.
			return Save(model, null);
		}

		/// <summary>
		/// 保存或更新一条记录
		/// </summary>
		/// <param name="model"></param>
		/// <param name="tran"></param>
		/// <returns>是否成功</returns>
        public virtual bool Save(OperationLog model, SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. The result decides between Add and Update.
			if (!Exists(model.Id, tran))
			{
				return Add(model, tran);
			}
			return Update(model, tran);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(OperationLog model)
		{
			return true;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(OperationLog model, SqlTransaction tran)
		{
			return true;
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(OperationLog model)
		{
			// The overloads below come in pairs, with and without a SqlTransaction; each forwards
			// to the matching data-access method and returns its result.
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(OperationLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql is a raw SET fragment and where is a raw condition, both passed through as
            // text.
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
        public virtual bool Delete(Guid Id)
		{
			
			return dal.Delete(Id);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}

		/// <summary>
		/// 批量删除记录
		/// </summary>
		/// <param name="ids"></param>
		/// <returns></returns>
		public virtual bool DeleteList(string ids)
		{
            // ids is a single string passed through as given; its expected format is set by the
            // data-access method.
            return dal.DeleteList(ids);
		}

		/// <summary>
		/// 批量删除记录
		/// </summary>
		/// <param name="ids"></param>
		/// <returns></returns>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            return dal.DeleteList(ids, tran);
		}

        /// <summary>
        /// 按条件删除记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data-access method's int result rather than a bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 按条件删除记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual OperationLog GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体(按指定条件查询)
		/// </summary>
        public virtual OperationLog GetModel(string strWhere)
		{
            // Runs the same query as GetModelList and keeps the first row's model, returning null
            // when nothing matches; which row comes first depends on the order the query returns.
            List<OperationLog> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
			{
				return modelList[0];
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

		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
            return dal.GetList(top,fileNames, strWhere, orderBy);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<OperationLog> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<OperationLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<OperationLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<OperationLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data-access paged query alongside the page rows; this method
            // only maps the rows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据表对象转换
        /// </summary>
        public virtual List<OperationLog> DataTableToList(DataTable dt)
        {
            // Always returns a list, empty when the table has no rows; a null table would throw
            // when Rows is read.
            List<OperationLog> modelList = new List<OperationLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                OperationLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new OperationLog();
                    // Guid, int and DateTime columns are parsed only when their text is non-empty,
                    // so a DBNull, whose ToString is empty, leaves the model's default; text that
                    // does not parse makes Parse throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // String columns are copied as text, so a DBNull becomes an empty string;
                    // every named column must exist in the table or the indexer throws.
                    model.ManufacturersName = dt.Rows[n]["ManufacturersName"].ToString();
                    model.Position = dt.Rows[n]["Position"].ToString();
                    model.Action = dt.Rows[n]["Action"].ToString();
                    model.ActionName = dt.Rows[n]["ActionName"].ToString();
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    model.Message = dt.Rows[n]["Message"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the column holds a DateTime, both ToString and Parse use the
                        // current culture's general pattern, so the value round-trips to the
                        // second and any fraction of a second is lost.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
            return GetList("");
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public virtual PageData<OperationLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<OperationLog> pageData = new PageData<OperationLog>();
            int Counts = 0;
            // Counts comes back from the paged query and becomes RecordCount, while the items are
            // the mapped rows of the fetched page.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<OperationLog> modelList = this.DataTableToList(dt);
            foreach (OperationLog model in modelList)
            {
                // Copies each model into the Items collection of the new PageData instead of
                // replacing that collection.
                pageData.Items.Add(model);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }
	}
}
