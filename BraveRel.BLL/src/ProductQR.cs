using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// ///
    /// ProductQR类
	///
	public class ProductQR
	{
		/// <summary>
		/// Business wrapper around the matching data-access object. Unlike the Guid-keyed classes,
		/// this record is keyed by a long Id.
		/// </summary>
		private readonly BraveRel.DAL.ProductQR dal;

		public ProductQR()
		{
			dal = new BraveRel.DAL.ProductQR();
		}
		/// <summary>
		/// dbName goes unchanged to the data-access constructor, which selects the database.
		/// </summary>
		public ProductQR(string dbName) 
		{
			dal = new BraveRel.DAL.ProductQR(dbName);
        }

		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="Id"></param>
		/// <returns></returns>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="where"></param>
		/// <returns></returns>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool Save(BraveRel.Model.ProductQR model)
		{
			// Forwards a null transaction to the two-argument Save, so both forms follow one code
			// path.
			return Save(model, null);
		}

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.ProductQR model, SqlTransaction tran)
		{
			// Picks update or insert by whether a row with this long Id exists. The existence check
			// is given tran too, so it sees rows written earlier in that transaction. Exists,
			// Update and Add are virtual, so subclass overrides apply.
			if(Exists(model.Id, tran))
				return Update(model, tran);
			else
				return Add(model, tran);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool Add(BraveRel.Model.ProductQR model)
		{
			return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.ProductQR model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool Update(BraveRel.Model.ProductQR model)
		{
			return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Update(BraveRel.Model.ProductQR model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="setAttSql">set子语句</param>
		/// <param name="where">更新条件，不要带where</param>
		/// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">set子语句</param>
        /// <returns></returns>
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

        /// <summary>
        /// 删除一条数据
        /// </summary>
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
		/// <returns>影响行数</returns>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        /// <returns>影响行数</returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="Id"></param>
		/// <returns></returns>
		public virtual BraveRel.Model.ProductQR GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual BraveRel.Model.ProductQR GetModel(string strWhere)
		{
            // Builds a model for every matching row, then returns the first in the order the query
            // returned them. Returns null when there is no match.
            List<BraveRel.Model.ProductQR> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
			
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <returns></returns>
		public virtual List<BraveRel.Model.ProductQR> GetModelList()
		{
			// Calls the data-access object directly rather than the virtual GetList, so overrides
			// of GetList(string) do not apply.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductQR> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.ProductQR> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must include every column DataTableToList reads by name, or the DataRow
            // indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        
        /// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere"></param>
		/// <param name="orderBy">排序</param>
		/// <param name="pageSize">页码大小</param>
		/// <param name="pageIndex">第几页（0表示第一页）</param>
		/// <param name="Counts">输出：数据总行数</param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductQR> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 转换
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductQR> DataTableToList(DataTable dt)
		{
            // Zero rows give an empty list, never null. dt must not be null.
            List<BraveRel.Model.ProductQR> modelList = new List<BraveRel.Model.ProductQR>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.ProductQR model;
                for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.ProductQR();
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						// A database null turns into an empty string through ToString and is
						// skipped. Non-numeric text throws FormatException, and text beyond the
						// long range throws OverflowException.
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["AffiliationId"].ToString() != "")
					{
						model.AffiliationId = System.Guid.Parse(dt.Rows[n]["AffiliationId"].ToString());
					}
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// DateTime.Parse uses the current culture, as does the ToString it reads
						// from.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// Read without the empty check, so a database null gives an empty string, not
					// null.
					model.Remark=dt.Rows[n]["Remark"].ToString();

					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得全部数据列表
		/// </summary>
		/// <returns></returns>
		public virtual DataTable GetAllList()
		{
			// Routed through the virtual GetList, so an override of it also changes this result.
			return GetList("");
		}

		/// <summary>
        /// 获得分页数据列表
		/// </summary>
		/// <param name="strWhere"></param>
		/// <param name="orderBy"></param>
		/// <param name="pageSize"></param>
		/// <param name="pageIndex"></param>
		/// <param name="Counts"></param>
		/// <returns></returns>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductQR> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ProductQR> m_Page_Entity = new BraveRel.Model.PageData<BraveRel.Model.ProductQR>();
            int tempRowCount = 0;
            // Both GetList and DataTableToList are virtual, so subclass overrides decide what this
            // page contains.
            DataTable tb = GetList(strWhere, orderBy, pageSize, pageIndex, out tempRowCount);
            List<BraveRel.Model.ProductQR> ls = DataTableToList(tb);
            foreach (BraveRel.Model.ProductQR model in ls)
            {
                m_Page_Entity.Items.Add(model);
            }
            // RecordCount is the count from the out parameter of the paged query, not Items.Count.
            // The two can differ.
            m_Page_Entity.RecordCount = tempRowCount;
            return m_Page_Entity;
        }
	}
}
