/*
 * Business-layer access to ProductPriceRecord rows. Nearly every method passes its arguments
 * unchanged to the DAL object in dal, including any SqlTransaction. Save first calls Exists, then
 * picks Update or Add. The list and model readers fetch a DataTable from the DAL and turn it into
 * models through DataTableToList, and GetModel(string) and GetPageData are built on those readers.
 * The only state is dal, which is set once in whichever constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// ///
    /// ProductPriceRecord类
	///
	public class ProductPriceRecord
	{
		/// <summary>
		/// Every data call goes through this object; it is readonly and assigned only in the
		/// constructors, so one instance stays bound to one DAL for its lifetime.
		/// </summary>
		private readonly BraveRel.DAL.ProductPriceRecord dal;

		public ProductPriceRecord()
		{
			dal = new BraveRel.DAL.ProductPriceRecord();
		}
		/// <summary>
		/// dbName is handed to the DAL constructor, which decides what it selects; the
		/// parameterless constructor leaves that choice to the DAL's default.
		/// </summary>
		public ProductPriceRecord(string dbName) 
		{
			dal = new BraveRel.DAL.ProductPriceRecord(dbName);
        }

		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="Id"></param>
		/// <returns></returns>
		public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so callers outside a transaction pass only the Id; Save
			// passes its own transaction here so the check runs alongside the later write.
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
		public virtual bool Save(BraveRel.Model.ProductPriceRecord model)
		{
			// Routes through the two-argument Save with a null transaction, so the Exists, Update
			// or Add choice lives in one place and subclass overrides of that overload also cover
			// this call.
			return Save(model, null);
		}

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.ProductPriceRecord model, SqlTransaction tran)
		{
			// Updates when a row with this Id exists and inserts otherwise. The existence check is
			// given tran too, so it sees rows written earlier in that transaction. All three calls
			// are virtual, so subclass overrides join the decision.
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
		public virtual bool Add(BraveRel.Model.ProductPriceRecord model)
		{
			return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.ProductPriceRecord model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool Update(BraveRel.Model.ProductPriceRecord model)
		{
			return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Update(BraveRel.Model.ProductPriceRecord model, SqlTransaction tran)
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
			// Both strings are passed to the DAL as given; per the parameter note, where holds
			// only the condition, without the where keyword.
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
			// The returned int is the DAL's affected-row count, so 0 means nothing matched rather
			// than a failure signal.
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
		public virtual BraveRel.Model.ProductPriceRecord GetModel(System.Guid Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual BraveRel.Model.ProductPriceRecord GetModel(string strWhere)
		{
            // Goes through the virtual GetModelList, so overrides apply; no ordering is passed, so
            // when several rows match, the result is whichever row the DAL lists first.
            List<BraveRel.Model.ProductPriceRecord> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                // An empty result gives null rather than a blank model, so callers must check
                // before use.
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
		public virtual List<BraveRel.Model.ProductPriceRecord> GetModelList()
		{
			// Uses the same empty filter string as GetAllList but returns models instead of a
			// DataTable.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductPriceRecord> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.ProductPriceRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every column by name, so fileNames must include all of them or
            // the conversion throws for the first missing column.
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
		public virtual List<BraveRel.Model.ProductPriceRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is set by the DAL before conversion; if a row fails to parse, the exception
			// reaches the caller and the list is lost.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 转换
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductPriceRecord> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.ProductPriceRecord> modelList = new List<BraveRel.Model.ProductPriceRecord>();
			// dt must not be null; a table with zero rows skips the loop and yields an empty list,
			// never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.ProductPriceRecord model;
                for (int n = 0; n < rowsCount; n++)
				{
                    // A new instance per row keeps rows from sharing one object in the returned
                    // list.
                    model = new BraveRel.Model.ProductPriceRecord();
					// A database NULL arrives as DBNull, whose ToString is empty, so the field
					// keeps the model's default; non-empty text that doesn't parse throws
					// FormatException.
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
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["Type"].ToString() != "")
					{
						model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if (dt.Rows[n]["OperationType"].ToString() != "")
					{
						model.OperationType = int.Parse(dt.Rows[n]["OperationType"].ToString());
					}
					if (dt.Rows[n]["UpdateType"].ToString() != "")
					{
						model.UpdateType = int.Parse(dt.Rows[n]["UpdateType"].ToString());
					}
					if (dt.Rows[n]["PriceLevelId"].ToString() != "")
					{
						model.PriceLevelId = long.Parse(dt.Rows[n]["PriceLevelId"].ToString());
					}
					if (dt.Rows[n]["PriceCustomerId"].ToString() != "")
					{
						model.PriceCustomerId = System.Guid.Parse(dt.Rows[n]["PriceCustomerId"].ToString());
					}
					if (dt.Rows[n]["OldPrice"].ToString() != "")
					{
						model.OldPrice = decimal.Parse(dt.Rows[n]["OldPrice"].ToString());
					}
					if (dt.Rows[n]["NewPrice"].ToString() != "")
					{
						model.NewPrice = decimal.Parse(dt.Rows[n]["NewPrice"].ToString());
					}
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// DateTime.Parse reads with the current culture, matching the culture
						// ToString used, so a DateTime column round-trips on the same thread.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// Assigned without the empty check, so a NULL Creater becomes an empty string
					// rather than null.
					model.Creater=dt.Rows[n]["Creater"].ToString();
					if (dt.Rows[n]["Source"].ToString() != "")
					{
						model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
					}
					if (dt.Rows[n]["IsRead"].ToString() != "")
					{
						// Accepts "1" or any casing of "true": a bit column gives a Boolean whose
						// ToString is "True", which lowercases to "true" and sets true; "0" or
						// "False" gives false, and an empty value leaves the default.
						if ((dt.Rows[n]["IsRead"].ToString() == "1") || (dt.Rows[n]["IsRead"].ToString().ToLower() == "true"))
						{
							model.IsRead = true;
						}
						else
						{
							model.IsRead = false;
						}
					}
					if (dt.Rows[n]["EffectTime"].ToString() != "")
					{
						model.EffectTime = DateTime.Parse(dt.Rows[n]["EffectTime"].ToString());
					}
					if (dt.Rows[n]["EffectState"].ToString() != "")
					{
						model.EffectState = int.Parse(dt.Rows[n]["EffectState"].ToString());
					}

					// Models are added in the table's row order, so any ordering the DAL applied
					// is kept.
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
			// Calls the virtual GetList rather than dal directly, so an override of
			// GetList(string) also changes this method.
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
            // fldName is forwarded as its own first argument to the DAL; GetPageData does not use
            // this overload.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductPriceRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ProductPriceRecord> m_Page_Entity = new BraveRel.Model.PageData<BraveRel.Model.ProductPriceRecord>();
            int tempRowCount = 0;
            // The virtual five-argument GetList and DataTableToList run here, so subclass
            // overrides of either shape the page.
            DataTable tb = GetList(strWhere, orderBy, pageSize, pageIndex, out tempRowCount);
            List<BraveRel.Model.ProductPriceRecord> ls = DataTableToList(tb);
            foreach (BraveRel.Model.ProductPriceRecord model in ls)
            {
                m_Page_Entity.Items.Add(model);
            }
            // RecordCount takes the DAL's total count, not ls.Count: if 45 rows match and the
            // third page of 20 comes back, Items gets 5 models while RecordCount is 45.
            m_Page_Entity.RecordCount = tempRowCount;
            return m_Page_Entity;
        }
	}
}
