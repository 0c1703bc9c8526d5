/*
 * Business-layer access to order log records. Each call is forwarded to a DAL.OrderLog object, and
 * the DataTables it returns are converted into Model.OrderLog lists. Save checks the Id with
 * Exists and then calls Update or Add under the same transaction. The list, single-model, top-N
 * and paged reads pass their rows through DataTableToList, which maps columns by name and leaves a
 * property at its default when its cell is empty or null.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 订单日志实体
	/// </summary>
	public class OrderLog
	{
		/// <summary>
		/// The DAL object that every method delegates to; the dbName constructor replaces it.
		/// </summary>
		private readonly BraveRel.DAL.OrderLog dal=new BraveRel.DAL.OrderLog();
        public OrderLog()
        { }
        public OrderLog(string dbName)
        {
            this.dal = new DAL.OrderLog(dbName);
        }
        #region  BasicMethod
        public  virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        
        /// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.OrderLog model)
        {
            // Runs the insert-or-update choice without a transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.OrderLog model, SqlTransaction tran)
        {
            // Exists and the write that follows share tran. An Id already stored is updated, and
            // any other Id is inserted.
            if (this.Exists(model.Id, tran))
            {
                return  Update(model, tran);
            }
            else
            {
                return  Add(model, tran); ;
            }
        }
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.OrderLog model)
		{
			return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.OrderLog model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.OrderLog model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.OrderLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids );
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        public virtual int DeleteByWhere(string @where)
        {
            return dal.DeleteByWhere(@where);
        }
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(@where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
		public virtual BraveRel.Model.OrderLog GetModel(Int64 Id)
		{
			// The DAL fetches and builds this model by Id without using DataTableToList.
			return dal.GetModel(Id);
		}
        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.OrderLog GetModel(string strWhere)
		{
			// Loads and maps all matches and returns the first, or null when nothing matches.
			List<BraveRel.Model.OrderLog> modelList = GetModelList(strWhere);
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
        /// 获得数据列表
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
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.OrderLog> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
        /// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.OrderLog> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.OrderLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // This top-N read maps through this class's own DataTableToList, so an override of it
            // applies here, and the result is a List.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public virtual List<BraveRel.Model.OrderLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }


        /// <summary>
        /// 将DataTable转换成List实体列表
        /// </summary>
        public virtual List<BraveRel.Model.OrderLog> DataTableToList(DataTable dt)
        {
            // A null dt throws at dt.Rows, and an empty table gives an empty list. Every column
            // named below must be in the table, or the row indexer throws.
            List<BraveRel.Model.OrderLog> modelList = new List<BraveRel.Model.OrderLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderLog();
                    // Empty text, which is also what a DBNull cell gives, skips the parse and
                    // leaves the default. Malformed numbers make long.Parse throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // In this mapping ManufacturersId is parsed as a long, so a cell holding
                        // GUID text would throw FormatException.
                        model.ManufacturersId = long.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Behavior and LogContent are copied as text; null cells become empty strings.
                    model.Behavior = dt.Rows[n]["Behavior"].ToString();
                    model.LogContent = dt.Rows[n]["LogContent"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or "true" in any case set true, for example "True" from a bit
                        // column; any other non-empty text sets false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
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
			// Forwards an empty condition to the single-argument GetList.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out Int32 Counts)
		{
			// Counts is filled with the total that the DAL reports, while the table holds only the
			// requested page.
			return dal.GetList( strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// Runs the paged query, maps the page's rows into Items, and sets RecordCount from the
        /// DAL's count rather than from Items.Count.
        /// </summary>
        public virtual PageData<BraveRel.Model.OrderLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.OrderLog> pageIndexData = new PageData<BraveRel.Model.OrderLog>();

            int count = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);

            foreach (var item in this.DataTableToList(dt))
            {
                pageIndexData.Items.Add(item);
            }

            pageIndexData.RecordCount = count;

            return pageIndexData;
        }

		#endregion  BasicMethod

	}
}
