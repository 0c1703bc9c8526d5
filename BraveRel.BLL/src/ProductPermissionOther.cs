using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// ///
    /// ProductPermissionOther类
	///
	public class ProductPermissionOther
	{
		/// <summary>
		/// Business wrapper around the matching data-access object. Every query and write below
		/// goes to this one instance, which is fixed when the object is built.
		/// </summary>
		private readonly BraveRel.DAL.ProductPermissionOther dal;

		public ProductPermissionOther()
		{
			dal = new BraveRel.DAL.ProductPermissionOther();
		}
		/// <summary>
		/// dbName is passed unchanged to the data-access constructor, which decides which database
		/// is used.
		/// </summary>
		public ProductPermissionOther(string dbName) 
		{
			dal = new BraveRel.DAL.ProductPermissionOther(dbName);
        }

		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="Id"></param>
		/// <returns></returns>
		public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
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
		public virtual bool Save(BraveRel.Model.ProductPermissionOther model)
		{
			// Passes a null transaction into the two-argument overload, so an override of that
			// overload also governs this one.
			return Save(model, null);
		}

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.ProductPermissionOther model, SqlTransaction tran)
		{
			// Chooses update or insert by whether a row with this Id already exists. The existence
			// check is given tran too, so it sees rows written earlier in that transaction. Exists,
			// Update and Add are virtual, so subclass overrides take part in this decision.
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
		public virtual bool Add(BraveRel.Model.ProductPermissionOther model)
		{
			return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.ProductPermissionOther model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool Update(BraveRel.Model.ProductPermissionOther model)
		{
			return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Update(BraveRel.Model.ProductPermissionOther model, SqlTransaction tran)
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
		public virtual bool Delete(System.Guid Id)
		{
			
			return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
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
		public virtual BraveRel.Model.ProductPermissionOther GetModel(System.Guid Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual BraveRel.Model.ProductPermissionOther GetModel(string strWhere)
		{
            // Loads every matching row and keeps only the first, in whatever order the query
            // returns. An empty result gives null rather than throwing.
            List<BraveRel.Model.ProductPermissionOther> list = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.ProductPermissionOther> GetModelList()
		{
			// Calls the data-access object directly, so an override of GetList(string) does not
			// change this list.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductPermissionOther> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.ProductPermissionOther> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every column by name, so fileNames must include all of them.
            // The DataRow indexer throws ArgumentException for a column the table lacks.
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
		public virtual List<BraveRel.Model.ProductPermissionOther> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 转换
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductPermissionOther> DataTableToList(DataTable dt)
		{
            // An empty table gives an empty list, never null. dt itself must not be null.
            List<BraveRel.Model.ProductPermissionOther> modelList = new List<BraveRel.Model.ProductPermissionOther>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.ProductPermissionOther model;
                for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.ProductPermissionOther();
					// A database null turns into an empty string through ToString, so this check
					// leaves the property at its default instead of failing in Parse. Non-empty
					// text that is not a valid Guid throws FormatException.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if (dt.Rows[n]["AreaId"].ToString() != "")
					{
						// long.Parse throws OverflowException for text outside the long range and
						// FormatException for non-numeric text. The same holds for int.Parse on
						// the int columns below.
						model.AreaId = long.Parse(dt.Rows[n]["AreaId"].ToString());
					}
					if (dt.Rows[n]["LevelId"].ToString() != "")
					{
						model.LevelId = long.Parse(dt.Rows[n]["LevelId"].ToString());
					}
					if (dt.Rows[n]["ItemId"].ToString() != "")
					{
						model.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
					}
					if (dt.Rows[n]["Type"].ToString() != "")
					{
						model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if (dt.Rows[n]["PermissionType"].ToString() != "")
					{
						model.PermissionType = int.Parse(dt.Rows[n]["PermissionType"].ToString());
					}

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
			// Goes through the virtual GetList, so an override of it also changes this result.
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductPermissionOther> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ProductPermissionOther> m_Page_Entity = new BraveRel.Model.PageData<BraveRel.Model.ProductPermissionOther>();
            int tempRowCount = 0;
            // GetList and DataTableToList are both virtual, so subclass overrides shape the page
            // built here.
            DataTable tb = GetList(strWhere, orderBy, pageSize, pageIndex, out tempRowCount);
            List<BraveRel.Model.ProductPermissionOther> ls = DataTableToList(tb);
            foreach (BraveRel.Model.ProductPermissionOther model in ls)
            {
                m_Page_Entity.Items.Add(model);
            }
            // RecordCount is the count the data-access object returns through the out parameter,
            // not Items.Count, and the two can differ.
            m_Page_Entity.RecordCount = tempRowCount;
            return m_Page_Entity;
        }
	}
}
