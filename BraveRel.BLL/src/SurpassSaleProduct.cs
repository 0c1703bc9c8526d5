/*
 * Business-layer wrapper for SurpassSaleProduct rows: each data call is forwarded to one DAL
 * object chosen at construction. The only logic of its own is the add-or-update choice in Save,
 * the first-row pick in GetModel(string), the row-to-model conversion in DataTableToList and the
 * assembly of PageData. The list methods fetch a DataTable from the DAL and pass it through
 * DataTableToList, so that method's column rules apply to each of them. Every member is virtual,
 * and Save, GetModel(string), GetAllList and GetPageData call other members through this, so a
 * subclass override of those members changes their paths too.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SurpassSaleProduct 的摘要说明。
	/// </summary>
	public class SurpassSaleProduct
	{
		/// <summary>
		/// Set only in the constructors and readonly afterwards, so one instance talks to one DAL
		/// object for its whole life. Both constructors assign it, so it is non-null whenever a
		/// member runs.
		/// </summary>
		private readonly BraveRel.DAL.SurpassSaleProduct dal=null;
		/// <summary>
		/// 初始化SurpassSaleProduct业务逻辑类
		/// </summary>
		public SurpassSaleProduct()
		{
			// The DAL class's own parameterless constructor decides which database this instance
			// reaches.
			dal = new BraveRel.DAL.SurpassSaleProduct();
		}

        /// <summary>
        /// Same as the parameterless constructor except that dbName is handed to the DAL
        /// constructor unchanged, and the DAL decides what the name selects.
        /// </summary>
        public SurpassSaleProduct(string dbName)
        {
            dal = new BraveRel.DAL.SurpassSaleProduct(dbName);
        }

		#region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="Id"></param>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
			// tran defaults to null, so callers without a transaction can leave it out; the value
			// is passed through unchanged.
			return dal.Exists(Id, tran);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
       public virtual bool Exists(string where)
        {
            // where is a condition string forwarded as is; this overload takes no transaction.
            return dal.Exists(where);

        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Save(BraveRel.Model.SurpassSaleProduct model)
        {
            // Passes a null transaction, so the Exists check and the Update or Add that follows
            // both receive null for tran.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Save(BraveRel.Model.SurpassSaleProduct model, SqlTransaction tran)
        {
            // The choice rests only on model.Id: an Id the table already holds is updated, any
            // other is added. The existence check is given tran too, so it sees rows written
            // earlier in that transaction. Overrides of Exists, Update or Add change this path too.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SurpassSaleProduct model)
        {
            return dal.Add(model);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Add(BraveRel.Model.SurpassSaleProduct model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SurpassSaleProduct model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Update(BraveRel.Model.SurpassSaleProduct model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the DAL exactly as passed; nothing here builds or checks
            // them, and the bool result is the DAL's.
            return dal.Update(setAttSql, where);
        }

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
        /// <param name="Id"></param>
        /// <param name="tran">事务</param>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// ids is passed as one string whose format is whatever the DAL's DeleteList expects, since
        /// nothing here splits or checks it.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result unchanged, unlike the bool-returning Delete and
            // DeleteList.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SurpassSaleProduct GetModel(long Id)
        {
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体，不为0则返回第一个，否则返回null
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual BraveRel.Model.SurpassSaleProduct GetModel(string strWhere)
        {
            // Loads and converts every row matching strWhere, then keeps only the first, in the
            // order the DAL returned them; with no rows it returns null, so callers must test for
            // null. Because GetModelList is virtual, an override of it changes what this returns.
            List<BraveRel.Model.SurpassSaleProduct> data = GetModelList(strWhere);
            if (data.Count > 0)
            {
                return data[0];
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
        public virtual List<BraveRel.Model.SurpassSaleProduct> GetModelList()
        {
            // Calls dal.GetList directly rather than this.GetList, so an override of
            // GetList(string) does not affect this method, while GetAllList does go through it.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.SurpassSaleProduct> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SurpassSaleProduct> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            // Every column DataTableToList reads (Id, ManufacturersId, AffiliationId, ProductId,
            // CreateTime, Remark, Release) must be in the table the DAL returns, because the
            // DataRow indexer throws ArgumentException for an unknown column name.
            return DataTableToList(dt);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns>数据列表</returns>
        public virtual List<BraveRel.Model.SurpassSaleProduct> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL through the out parameter and handed to the caller
            // unchanged; only the returned rows are converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 将Table转为List
		/// </summary>
        /// <param name="dt">数据集</param>
        /// <returns>数据列表</returns>
        public virtual List<BraveRel.Model.SurpassSaleProduct> DataTableToList(DataTable dt)
        {
            // dt must not be null: Rows.Count is read at once, so a null table throws
            // NullReferenceException here instead of giving the empty list that SysNotice's
            // conversion returns.
            List<BraveRel.Model.SurpassSaleProduct> modelList = new List<BraveRel.Model.SurpassSaleProduct>(); int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SurpassSaleProduct model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SurpassSaleProduct();
                    // A DBNull cell turns into "" through ToString, so this test skips the parse
                    // and the property keeps the value a new model starts with. Non-empty text
                    // that is not a valid long makes long.Parse throw, which stops the conversion
                    // of every row.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws on malformed text, so one bad row fails the whole
                        // list.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["AffiliationId"].ToString() != "")
                    {
                        model.AffiliationId = Guid.Parse(dt.Rows[n]["AffiliationId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the cell holds a DateTime, it round-trips through current-culture
                        // text whose default format has no fractional seconds, so a stored
                        // 10:15:30.750 comes back as 10:15:30.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Remark is copied as text with no empty check, so a DBNull cell becomes an
                    // empty string rather than null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or any casing of "true" gives true; any other non-empty text,
                        // such as "0", "False" or "yes", gives false. A Boolean cell prints as
                        // "True", which ToLower turns into "true".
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
            // Models keep the table's row order; a table with no rows gives an empty, non-null
            // list.
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string) with an empty condition string, so an
            // override of that method applies here.
            return GetList("");
        }
        #endregion  BasicMethod
		#region  ExtensionMethod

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
            // fldName and the paging values pass to the DAL unchanged; the table is returned
            // without conversion, so its columns need not match what DataTableToList reads.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns>数据列表</returns>
        public virtual PageData<BraveRel.Model.SurpassSaleProduct> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items must already exist on a new PageData, since the loop below adds to it without
            // creating it.
            PageData<BraveRel.Model.SurpassSaleProduct> pageData = new PageData<BraveRel.Model.SurpassSaleProduct>();
            int Counts = 0;
            // Uses the virtual GetList and DataTableToList, so overrides of either change the
            // page. The starting 0 of Counts is always replaced, because the DAL must assign an
            // out parameter before returning.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SurpassSaleProduct> list = DataTableToList(dt);
            foreach (BraveRel.Model.SurpassSaleProduct item in list)
            {
                pageData.Items.Add(item);
            }
            // RecordCount is taken from the DAL's Counts, not from the number of items copied
            // above.
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  ExtensionMethod
    }
}
