using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// ///
    /// ProductPriceParentChange类
	///
	public class ProductPriceParentChange
	{
		/// <summary>
		/// Business wrapper around the matching data-access object. All reads and writes go through
		/// this single instance, which is set in the constructor.
		/// </summary>
		private readonly BraveRel.DAL.ProductPriceParentChange dal;

		public ProductPriceParentChange()
		{
			dal = new BraveRel.DAL.ProductPriceParentChange();
		}
		/// <summary>
		/// dbName is passed as is to the data-access constructor, which picks the database.
		/// </summary>
		public ProductPriceParentChange(string dbName) 
		{
			dal = new BraveRel.DAL.ProductPriceParentChange(dbName);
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
		public virtual bool Save(BraveRel.Model.ProductPriceParentChange model)
		{
			// Sends a null transaction down the two-argument overload, so both Save forms share
			// one code path.
			return Save(model, null);
		}

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.ProductPriceParentChange model, SqlTransaction tran)
		{
			// Decides between update and insert by checking whether this Id exists. The existence
			// check is given tran too, so it sees rows written earlier in that transaction. Exists,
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
		public virtual bool Add(BraveRel.Model.ProductPriceParentChange model)
		{
			return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.ProductPriceParentChange model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool Update(BraveRel.Model.ProductPriceParentChange model)
		{
			return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Update(BraveRel.Model.ProductPriceParentChange model, SqlTransaction tran)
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
		public virtual BraveRel.Model.ProductPriceParentChange GetModel(System.Guid Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual BraveRel.Model.ProductPriceParentChange GetModel(string strWhere)
		{
            // Every matching row is loaded and turned into a model before the first one is taken,
            // in the order the query returns them. No match gives null.
            List<BraveRel.Model.ProductPriceParentChange> list = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.ProductPriceParentChange> GetModelList()
		{
			// Bypasses the virtual GetList and calls the data-access object directly, so overrides
			// of GetList(string) do not apply here.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductPriceParentChange> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.ProductPriceParentChange> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The column list in fileNames must cover every column DataTableToList reads by name,
            // or the DataRow indexer throws ArgumentException.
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
		public virtual List<BraveRel.Model.ProductPriceParentChange> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 转换
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductPriceParentChange> DataTableToList(DataTable dt)
		{
            // A table with no rows yields an empty list, never null. Passing a null table is not
            // allowed.
            List<BraveRel.Model.ProductPriceParentChange> modelList = new List<BraveRel.Model.ProductPriceParentChange>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.ProductPriceParentChange model;
                for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.ProductPriceParentChange();
					// A database null comes back from ToString as an empty string, so this test
					// keeps the default value instead of letting Parse throw. Malformed Guid text
					// still throws FormatException.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["Type"].ToString() != "")
					{
						model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if (dt.Rows[n]["OldPrice"].ToString() != "")
					{
						// decimal.Parse and the ToString before it both follow the current
						// culture, so the price round-trips only while both run under the same
						// culture.
						model.OldPrice = decimal.Parse(dt.Rows[n]["OldPrice"].ToString());
					}
					if (dt.Rows[n]["NewPrice"].ToString() != "")
					{
						model.NewPrice = decimal.Parse(dt.Rows[n]["NewPrice"].ToString());
					}
					if (dt.Rows[n]["IsUpdate"].ToString() != "")
					{
						// A bit column reads back as "True" or "False", so the text is lowered
						// before comparing, and "1" is accepted too. Any other non-empty text, for
						// example "0", sets false. An empty value leaves the default.
						if ((dt.Rows[n]["IsUpdate"].ToString() == "1") || (dt.Rows[n]["IsUpdate"].ToString().ToLower() == "true"))
						{
							model.IsUpdate = true;
						}
						else
						{
							model.IsUpdate = false;
						}
					}
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// DateTime.Parse uses the current culture, as does the ToString it reads
						// from.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// Assigned without the empty check, so a database null becomes an empty
					// string, not null.
					model.Creater=dt.Rows[n]["Creater"].ToString();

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
			// Routed through the virtual GetList, so an override of that method also changes this
			// result.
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductPriceParentChange> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ProductPriceParentChange> m_Page_Entity = new BraveRel.Model.PageData<BraveRel.Model.ProductPriceParentChange>();
            int tempRowCount = 0;
            // Uses the virtual GetList and DataTableToList, so subclass overrides decide what this
            // page holds.
            DataTable tb = GetList(strWhere, orderBy, pageSize, pageIndex, out tempRowCount);
            List<BraveRel.Model.ProductPriceParentChange> ls = DataTableToList(tb);
            foreach (BraveRel.Model.ProductPriceParentChange model in ls)
            {
                m_Page_Entity.Items.Add(model);
            }
            // RecordCount comes from the out parameter of the paged query, not from Items.Count.
            // The two can differ.
            m_Page_Entity.RecordCount = tempRowCount;
            return m_Page_Entity;
        }
	}
}
