/*
 * Serves the shipment-data records through a business layer. Each existence check, insert, update,
 * delete and query is forwarded to one data-access object fixed at construction, optionally within
 * a caller's SqlTransaction. Save routes to update or insert based on Exists. The list queries and
 * GetModel(string) turn DataTable rows into models through DataTableToList, which parses each
 * column and leaves empty cells at their defaults. GetPageData joins one converted page with the
 * record count the paged query reports. All members are virtual, and calls made through this pick
 * up overrides.
 */
using System; 
using System.Data; 
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 出货数据
	/// </summary>
	public class OutputData
	{
		/// <summary>
		/// Set only by the constructors and never reassigned, so one instance always forwards to
		/// the same data-access object.
		/// </summary>
		private readonly BraveRel.DAL.OutputData dal=null;
		/// <summary>
		/// 构造
		/// </summary>
		public OutputData()
		{ dal=new BraveRel.DAL.OutputData(); }


        /// <summary>
        /// dbName reaches the data-access constructor unchanged; nothing here validates it.
        /// </summary>
        public OutputData(string dbName)
		{dal=new BraveRel.DAL.OutputData(dbName); }
		#region  基本方法
		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="Id">记录Id</param>
		/// <returns>是否存在</returns>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// tran is optional and handed on as given; Save passes its own transaction here.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="where">条件</param>
		/// <returns>是否存在</returns>
		public virtual bool Exists(string where)
		{
			// The where text is passed through verbatim, with no checking in this layer.
			return dal.Exists(where);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.OutputData model)
        {
            // Uses a null transaction, so the existence check and the write run as separate calls
            // from this side.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.OutputData model, SqlTransaction tran)
        {
            // Id alone decides between update and insert. The existence check is given tran too, so
            // it sees rows written earlier in that transaction. Overriding Exists, Add or Update
            // changes Save.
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
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.OutputData model)
		{
			// Save never calls this overload, so an override here does not change Save's insert
			// path.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OutputData model, SqlTransaction tran)
        {
            // The insert that Save performs when no row has model.Id.
            return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.OutputData model)
		{
			// Save does not use this overload; it calls the transactional Update.
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OutputData model, SqlTransaction tran)
        {
            // Reached from Save when Exists finds model.Id; the bool comes from the DAL unchanged.
            return dal.Update(model, tran);
		}

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        /// <param name="setAttSql">需要更新的字段及数值</param>
        /// <param name="where">更新条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded as given and can update several rows in one call.
            return dal.Update(setAttSql, @where);
        }
        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        /// <param name="setAttSql">需要更新的字段及数值</param>
        /// <param name="where">更新条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, @where, tran);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id">记录Id</param>
        public virtual bool Delete(long Id)
        {
            // Deletes by Id with no existence check first; the DAL's bool is returned directly.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id">记录Id</param>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">Ids列表：格式：('999999','88888')</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            // The ids argument is one preformatted string, passed through without parsing.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">Ids列表：格式：('999999','88888')</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 按条件删除一条或多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int as is, unlike the bool results of the other deletes.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除一条或多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


        /// <summary>
        /// 获得数据实体
        /// </summary>
        /// <param name="Id">记录Id</param>
        /// <returns>数据实体</returns>
        public virtual BraveRel.Model.OutputData GetModel(Int64 Id)
        {
            // Uses the DAL's lookup directly, so an override of DataTableToList does not affect
            // it.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 获得一条数据实体
        /// </summary>
        public virtual BraveRel.Model.OutputData GetModel(string strWhere)
        {
            // Converts every matching row, then keeps the first in the DAL's order. It goes
            // through this.GetModelList, so overrides there change the result.
            List<BraveRel.Model.OutputData> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            // No match gives null, which callers must handle.
            return null;
        }

		/// <summary>
	    /// 获得数据数据列表
		/// </summary>
		/// <param name="strWhere">where 条件</param>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// 获得数据数据列表
        /// </summary>
        /// <param name="top"></param>
        /// <param name="fileNames">指定字段序列</param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames narrows the columns, so the table can lack ones DataTableToList reads.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.OutputData> GetModelList()
        {
            // Calls dal.GetList directly rather than the virtual GetList, so overriding
            // GetList(string) affects GetAllList but not this.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.OutputData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.OutputData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every model column by name, and a missing column makes
            // DataRow's indexer throw ArgumentException, so fileNames must cover them all.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据集体列表,注意：结果集中返回“序号”字段
        /// </summary>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.OutputData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL. The 序号 column is not read by the converter, so it is not
            // carried into the models.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable数据实例转换为本地的实例结果集
        /// </summary>
        public virtual List<BraveRel.Model.OutputData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.OutputData> modelList = new List<BraveRel.Model.OutputData>();
            // dt must not be null; reading Rows on null throws NullReferenceException before any
            // row is processed.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OutputData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OutputData();
                    // DBNull becomes "" through ToString, so non-text columns are parsed only when
                    // non-empty and otherwise keep the model defaults.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["OrderCount"].ToString() != "")
                    {
                        // decimal.Parse uses the current thread culture; "3.5" reads as 3.5 only
                        // where "." is the decimal separator.
                        model.OrderCount = decimal.Parse(dt.Rows[n]["OrderCount"].ToString());
                    }
                    if (dt.Rows[n]["OutputCount"].ToString() != "")
                    {
                        model.OutputCount = decimal.Parse(dt.Rows[n]["OutputCount"].ToString());
                    }
                    // IsAllOutput is read from its own column, not derived by comparing
                    // OutputCount with OrderCount, so the model reflects whatever the row stores
                    // even if the counts disagree.
                    if (dt.Rows[n]["IsAllOutput"].ToString() != "")
                    {
                     // "1" or any casing of "true" sets true, as with a bit cell read as "True".
                     // Any other non-empty text, such as "0", sets false.
                     if ((dt.Rows[n]["IsAllOutput"].ToString()=="1")||(dt.Rows[n]["IsAllOutput"].ToString().ToLower()=="true"))
                     {
                    model.IsAllOutput= true;
                     }
                     else
                     {
                   model.IsAllOutput= false;
                     }
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                     if ((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                     {
                    model.Release= true;
                     }
                     else
                     {
                   model.Release= false;
                     }
                    }
                    // Same flag rule for IsGift; an empty cell leaves the default untouched.
                    if (dt.Rows[n]["IsGift"].ToString() != "")
                    {
                     if ((dt.Rows[n]["IsGift"].ToString()=="1")||(dt.Rows[n]["IsGift"].ToString().ToLower()=="true"))
                     {
                    model.IsGift= true;
                     }
                     else
                     {
                   model.IsGift= false;
                     }
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["ReceiveAddressCustomerId"].ToString() != "")
                    {
                        model.ReceiveAddressCustomerId = Guid.Parse(dt.Rows[n]["ReceiveAddressCustomerId"].ToString());
                    }
                    if (dt.Rows[n]["StockInDetailId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException if StockInDetailId holds text that is
                        // not a GUID.
                        model.StockInDetailId = Guid.Parse(dt.Rows[n]["StockInDetailId"].ToString());
                    }
                    // CustomSpecs is copied without the empty check, so DBNull yields "" rather
                    // than null.
                    model.CustomSpecs = dt.Rows[n]["CustomSpecs"].ToString();
                    modelList.Add(model);
                }
            }
            // An empty table returns an empty list, never null.
            return modelList;
        }
        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual DataTable GetAllList ()
        {
            // Goes through the virtual GetList, so an override of GetList(string) changes this
            // result.
            return GetList("");
        }


        /// <summary>
        /// 分页获取数据集体列表,注意：结果集中返回“序号”字段
        /// </summary>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);           
        }
        /// <summary>
        /// 分页获取数据集体列表
        /// </summary>
        /// <param name="fldName">需要返回的列</param>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy,int pageSize,int pageIndex, out int Counts)
        {
            // Only the fldName columns are returned; DataTableToList needs every column it reads.
            return dal.GetList(fldName,strWhere,orderBy,pageSize,pageIndex, out Counts);
        }
        #endregion

        /// <summary>
        /// Returns one page of models with a total. It runs the paged GetList, converts its rows
        /// and copies each into a new PageData. Both calls go through this.
        /// </summary>
        public virtual PageData<BraveRel.Model.OutputData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.OutputData> pageData=new PageData<BraveRel.Model.OutputData>();

            // The 0 is replaced by the out argument of GetList.
            int counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            foreach (BraveRel.Model.OutputData entity in DataTableToList(dt))
            {
                pageData.Items.Add(entity);
            }
            // RecordCount is the count the paged query reports, not Items.Count, so it can be
            // larger than the page, for example 45 against 10 items.
            pageData.RecordCount = counts;

            return pageData;
        }
  
	}
}
